/*
 * Builds the stored-procedure call for replies to incident contact forms, using the record in
 * Item. SQLParamters picks a procedure by operation. Besides insert, update, delete and filter, it
 * supports ResultUpdate, which names only the row ID and the reply result. Filter adds an SQLEx
 * condition built by GetFilterFields from Item.IID and Item.SQLEx. After the switch, the same
 * field set is added for every operation.
 */
using KernelDev.DataAccess;
using RuleDataAchieve;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 联系单回复表数据库访问类
    /// </summary>
    public class RDAHSPRIncidentReply
    {
        /// <summary>
        /// Shared record. SQLParamters reads it through Item and GetFilterFields reads it directly.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRIncidentReply mItem;
        public RDAHSPRIncidentReply()
        {
            // Starts as an empty record so field reads work before a caller assigns one. Assigning
            // null makes them throw.
            this.Item = new DBComTables.TELTEVIA.TbHSPRIncidentReply();
        }

        public DBComTables.TELTEVIA.TbHSPRIncidentReply Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder Sql = new StringBuilder("");
            DbParamters param = new DbParamters();
            string select;

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    param.CommandText = "Proc_HSPR_IncidentReply_Insert";
                    param.CommandType = CommandType.StoredProcedure;
                    // Insert leaves out @IID, while Update, ResultUpdate and Delete all name it.
                    param.ProcParamters = "@CommID,@IncidentID,@ReplyType,@ReplyManCode,@ReplyMan,@ReplyDate,@ReplyContent,@ServiceQuality,@ReplyWay,@ReplyResult,@ReplySituationCode";
                    break;
                case DbParamtersEnum.Update:
                    param.CommandText = "Proc_HSPR_IncidentReply_Update";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@IID,@CommID,@IncidentID,@ReplyType,@ReplyManCode,@ReplyMan,@ReplyDate,@ReplyContent,@ServiceQuality,@ReplyWay,@ReplyResult,@ReplySituationCode";
                    break;

                // ResultUpdate lists only @IID and @ReplyResult. The whole field set is still
                // added below.
                case DbParamtersEnum.ResultUpdate:
                    param.CommandText = "Proc_HSPR_IncidentReply_ResultUpdate";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@IID, @ReplyResult";
                    break;
                case DbParamtersEnum.Delete:
                    param.CommandText = "Proc_HSPR_IncidentReply_Delete";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    param.CommandText = "Proc_HSPR_IncidentReply_Filter";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@SQLEx";
                    select = this.GetFilterFields();
                    param.Add("SQLEx", select, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }

            // Added on every call, including UpdateState and unknown values, which set no
            // CommandText.
            param.Add("IID", this.Item.IID, SqlDbType.BigInt);
            param.Add("CommID", this.Item.CommID, SqlDbType.Int);
            param.Add("IncidentID", this.Item.IncidentID, SqlDbType.BigInt);
            param.Add("ReplyType", this.Item.ReplyType, 50);
            // RespondentsMan and IsDelete are added, though none of the ProcParamters lists above
            // name them.
            param.Add("RespondentsMan", this.Item.RespondentsMan, 20);
            param.Add("ReplyManCode", this.Item.ReplyManCode, 20);
            param.Add("ReplyMan", this.Item.ReplyMan, 20);
            param.Add("ReplyDate", this.Item.ReplyDate, SqlDbType.DateTime);
            param.Add("ReplyContent", this.Item.ReplyContent, 1000);
            param.Add("ServiceQuality", this.Item.ServiceQuality, 50);
            param.Add("IsDelete", this.Item.IsDelete, SqlDbType.SmallInt);

            param.Add("ReplyWay", this.Item.ReplyWay, 100);
            // ReplyResult is the one value ResultUpdate changes, and it is sent as Int.
            param.Add("ReplyResult", this.Item.ReplyResult, SqlDbType.Int);
            param.Add("ReplySituationCode", this.Item.ReplySituationCode, 100);
            return param;
        }
        /// <summary>
        /// 组合查询条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strFields = new StringBuilder("");
    
      
			// Zero skips the ID condition. Example: IID 9 gives " And IID='9'", followed by SQLEx
			// if it is not null. With IID 0 and SQLEx null the result is empty.
			if(mItem.IID!=0)
			{
				strFields.Append(@" And IID='"+ mItem.IID.ToString() + @"'"); 
			}

            if (mItem.SQLEx != null)
            {
                strFields.Append(mItem.SQLEx.ToString());
            }
            return strFields.ToString();
        }
    }
}
