/*
 * Builds stored-procedure calls for records linking a workflow instance id to a user code, with an
 * instance id and instance type code also carried in Item. SQLParamters picks the procedure and
 * parameter list per operation and adds every field. It has one operation beyond insert, update,
 * delete and filter: OAWorkFlowUpdate, which calls the same update procedure as Update but names
 * two more parameters.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace RuleDataAchieve.OAWorkFlow
{
    public class RDAWorkFlowWorkFlowOverNoticeUser
    {
        /// <summary>
        /// Backing field for Item, read by GetFilterFields.
        /// </summary>
        DBComTables.OAWorkFlow.TbWorkFlowWorkFlowOverNoticeUser mItem;
        public RDAWorkFlowWorkFlowOverNoticeUser()
        {
            // Empty entity so Item is non-null from construction.
            Item = new DBComTables.OAWorkFlow.TbWorkFlowWorkFlowOverNoticeUser();
        }

        public DBComTables.OAWorkFlow.TbWorkFlowWorkFlowOverNoticeUser Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// The result depends on Type and the current Item values; each call returns a new object.
        /// </summary>
        public KernelDev.DataAccess.DbParamters SQLParamters(RuleDataAchieve.DbParamtersEnum Type)
        {
            StringBuilder stb = new StringBuilder("");
            KernelDev.DataAccess.DbParamters dbP = new KernelDev.DataAccess.DbParamters();
            string CmdCondition = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbP.CommandText = "Proc_WorkFlow_WorkFlowOverNoticeUser_Insert";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert omits @InfoId; Update below adds it first.
                    dbP.ProcParamters = "@Tb_WorkFlow_Instance_InfoId,@Tb_Sys_User_UserCode";
                    break;
                case DbParamtersEnum.Update:
                    dbP.CommandText = "Proc_WorkFlow_WorkFlowOverNoticeUser_Update";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    dbP.ProcParamters = "@InfoId,@Tb_WorkFlow_Instance_InfoId,@Tb_Sys_User_UserCode";
                    break;
                case DbParamtersEnum.OAWorkFlowUpdate:
                    dbP.CommandText = "Proc_WorkFlow_WorkFlowOverNoticeUser_Update";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Same procedure as Update, with @InstanceId and
                    // @Tb_Dictionary_InstanceType_DictionaryCode added to the list.
                    dbP.ProcParamters = "@InfoId,@Tb_WorkFlow_Instance_InfoId,@Tb_Sys_User_UserCode,@InstanceId,@Tb_Dictionary_InstanceType_DictionaryCode";
                    break;
                case DbParamtersEnum.Delete:
                    dbP.CommandText = "Proc_WorkFlow_WorkFlowOverNoticeUser_Delete";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete is keyed by the workflow instance id, not by InfoId.
                    dbP.ProcParamters = "@Tb_WorkFlow_Instance_InfoId";
                    break;
                case DbParamtersEnum.Filter:
                    dbP.CommandText = "Proc_WorkFlow_WorkFlowOverNoticeUser_Filter";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    dbP.ProcParamters = "@SQLEx";
                    // SQLEx is added only here; a null Item.SQLEx gives an empty string.
                    CmdCondition = GetFilterFields();
                    dbP.Add("SQLEx", CmdCondition, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    // UpdateState sets no procedure; only field parameters are returned.
                    break;
            }

            dbP.Add("InfoId", Item.InfoId, System.Data.SqlDbType.Int);
            dbP.Add("Tb_WorkFlow_Instance_InfoId", Item.Tb_WorkFlow_Instance_InfoId, System.Data.SqlDbType.Int);
            dbP.Add("Tb_Sys_User_UserCode", Item.Tb_Sys_User_UserCode, 20);
            // InstanceId is passed as SqlDbType.Int here; it and the type code are added for every
            // Type, though only OAWorkFlowUpdate lists them.
            dbP.Add("InstanceId", Item.InstanceId, System.Data.SqlDbType.Int);
            dbP.Add("Tb_Dictionary_InstanceType_DictionaryCode", Item.Tb_Dictionary_InstanceType_DictionaryCode, 20);
            return dbP;
        }

        /// <summary>
        /// Returns Item.SQLEx as text, or an empty string when it is null.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder stb = new StringBuilder("");

            if (mItem.SQLEx != null)
            {
                stb.Append(mItem.SQLEx.ToString());
            }

            return stb.ToString();
        }
    }
}
