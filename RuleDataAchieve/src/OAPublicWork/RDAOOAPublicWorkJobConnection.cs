/*
 * Builds stored-procedure parameters for one job-connection record tied to a flow sort through
 * Tb_WorkFlow_FlowSort_InfoId. SQLParamters reads the current Item, sets the procedure and @-name
 * list for the requested Type, then adds all seventeen fields. GetFilterFields gives the Filter
 * case its @SQLEx text.
 */
using System;
using System.Text;
using System.Data;

using KernelDev.DataAccess;
using DBComTables.OAPublicWork;

namespace RuleDataAchieve.OAPublicWork
{
    public class RDAOOAPublicWorkJobConnection
    {
        #region Instance members

        private TbOAPublicWorkJobConnection mItem;
        /// <summary>
        /// An empty record is created here, so Item is set before any call to SQLParamters.
        /// </summary>
        public RDAOOAPublicWorkJobConnection()
        {
            Item = new TbOAPublicWorkJobConnection();
        }

        public TbOAPublicWorkJobConnection Item
        {
            get
            {
                return this.mItem;
            }
            set
            {
                this.mItem = value;
            }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters cps = new DbParamters();
            string sqlWhere = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    cps.CommandText = "Proc_OAPublicWork_JobConnection_Insert";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@WorkStartDate,@SendDepartment,@SendTime,@ReceiveDepartment,@IsReplay,@Nervous,@FileSource,@SendUser,@ReceiveUser,@ContactItems,@ItemContent,@InfoContent,@DocumentUrl,@FileCode";
                    break;
                case DbParamtersEnum.Update:
                    cps.CommandText = "Proc_OAPublicWork_JobConnection_Update";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@InfoId,@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@WorkStartDate,@SendDepartment,@SendTime,@ReceiveDepartment,@IsReplay,@Nervous,@FileSource,@SendUser,@ReceiveUser,@ContactItems,@ItemContent,@InfoContent,@DocumentUrl,@FileCode";
                    break;
                // Only @InfoId is listed for Delete, though the full set of values is still
                // attached.
                case DbParamtersEnum.Delete:
                    cps.CommandText = "Proc_OAPublicWork_JobConnection_Delete";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@InfoId";
                    break;
                case DbParamtersEnum.Filter:
                    cps.CommandText = "Proc_OAPublicWork_JobConnection_Filter";
                    cps.CommandType = CommandType.StoredProcedure;
                    cps.ProcParamters = "@SQLEx";
                    // @SQLEx is added here, ahead of the field values, so Filter yields 18
                    // parameters.
                    sqlWhere = GetFilterFields();
                    cps.Add("SQLEx", sqlWhere, 1000);
                    break;
                // UpdateState assigns no procedure, leaving only the field values in the result.
                case DbParamtersEnum.UpdateState:
                    break;
            }

            cps.Add("InfoId", this.Item.InfoId, SqlDbType.Int);
            cps.Add("Tb_WorkFlow_FlowSort_InfoId", this.Item.Tb_WorkFlow_FlowSort_InfoId, SqlDbType.Int);
            cps.Add("UserCode", this.Item.UserCode, 20);
            // WorkStartDate and SendTime are the two DateTime values; InfoContent is the one
            // SqlDbType.Text value.
            cps.Add("WorkStartDate", this.Item.WorkStartDate, SqlDbType.DateTime);
            cps.Add("SendDepartment", this.Item.SendDepartment, 500);
            cps.Add("SendTime", this.Item.SendTime, SqlDbType.DateTime);
            cps.Add("ReceiveDepartment", this.Item.ReceiveDepartment, 500);
            // Text fields such as IsReplay pass a number (50 here, up to 2000 for DocumentUrl)
            // where other adds pass an SqlDbType.
            cps.Add("IsReplay", this.Item.IsReplay, 50);
            cps.Add("Nervous", this.Item.Nervous, 20);
            cps.Add("FileSource", this.Item.FileSource, 100);
            cps.Add("SendUser", this.Item.SendUser, 50);
            cps.Add("ReceiveUser", this.Item.ReceiveUser, 100);
            cps.Add("ContactItems", this.Item.ContactItems, 500);
            cps.Add("ItemContent", this.Item.ItemContent, 1000);
            cps.Add("InfoContent", this.Item.InfoContent, SqlDbType.Text);
            cps.Add("DocumentUrl", this.Item.DocumentUrl, 2000);
            cps.Add("FileCode", this.Item.FileCode, 500);

            return cps;
        }

        /// <summary>
        /// Gives Item.SQLEx as a string, falling back to an empty string when it is null.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            if (this.mItem.SQLEx != null)
            { sb.Append(this.mItem.SQLEx.ToString()); }
            return sb.ToString();
        }

        #endregion
    }
}
