/*
 * Builds the stored-procedure call for the reminder records of incident supervision, using the
 * record in Item. SQLParamters chooses the procedure and its parameter-name list by operation. For
 * Filter it adds an SQLEx condition produced by GetFilterFields from Item.InfoID and Item.SQLEx.
 * Every call then adds all seven record fields.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 事项服务监理催办处理单信息数据库访问类
    /// </summary>
    public class RDAHSPRIncidentRemindersInfo
    {
        /// <summary>
        /// Shared by SQLParamters, through Item, and by GetFilterFields, which reads it directly.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRIncidentRemindersInfo mItem;
        public RDAHSPRIncidentRemindersInfo()
        {
            // An empty record is created so fields can be read before the caller sets Item.
            // Setting Item to null makes later field reads throw.
            this.Item = new DBComTables.TELTEVIA.TbHSPRIncidentRemindersInfo();
        }

        public DBComTables.TELTEVIA.TbHSPRIncidentRemindersInfo Item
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
                    param.CommandText = "Proc_HSPR_IncidentRemindersInfo_Insert";
                    param.CommandType = CommandType.StoredProcedure;
                    // Insert and Update list the same seven names, so Insert also sends InfoID
                    // from Item.
                    param.ProcParamters = "@InfoID,@IncidentID,@CommID,@RemindersDate,@UserID,@UserName,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    param.CommandText = "Proc_HSPR_IncidentRemindersInfo_Update";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@InfoID,@IncidentID,@CommID,@RemindersDate,@UserID,@UserName,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    param.CommandText = "Proc_HSPR_IncidentRemindersInfo_Delete";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@InfoID";
                    break;
                case DbParamtersEnum.Filter:
                    param.CommandText = "Proc_HSPR_IncidentRemindersInfo_Filter";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@SQLEx";
                    select = this.GetFilterFields();
                    param.Add("SQLEx", select, 1000);
                    break;
                // UpdateState, like any value not handled here, leaves CommandText and
                // ProcParamters unset. It still returns the full set of fields.
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
         
            // Added on every call, whatever Type is.
            param.Add("InfoID", this.Item.InfoID, SqlDbType.BigInt);
            param.Add("IncidentID", this.Item.IncidentID, SqlDbType.BigInt);
            param.Add("CommID", this.Item.CommID, SqlDbType.Int);
            // RemindersDate is passed with the DateTime type.
            param.Add("RemindersDate", this.Item.RemindersDate, SqlDbType.DateTime);
            param.Add("UserID", this.Item.UserID, 50);
            param.Add("UserName", this.Item.UserName, 50);
            // IsDelete is typed Int here.
            param.Add("IsDelete", this.Item.IsDelete, SqlDbType.Int);
            return param;
        }
        /// <summary>
        /// 组合查询条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strFields = new StringBuilder("");
    
      
			// Zero skips the ID condition. Example: InfoID 7 with SQLEx " And CommID=2" gives "
			// And Tb_HSPR_IncidentRemindersInfo.InfoID='7' And CommID=2".
			if(mItem.InfoID!=0)
			{
				strFields.Append(@" And Tb_HSPR_IncidentRemindersInfo.InfoID='"+ mItem.InfoID.ToString() + @"'"); 
			}

            if (mItem.SQLEx != null)
            {
                strFields.Append(mItem.SQLEx.ToString());
            }
            return strFields.ToString();
        }
    }
}
