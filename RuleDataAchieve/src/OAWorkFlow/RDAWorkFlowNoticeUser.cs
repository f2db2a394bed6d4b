/*
 * Builds stored-procedure calls for notice records made of a user code, a notice method code,
 * notice content, an instance id and an instance type code, all held in Item. SQLParamters selects
 * the procedure and parameter list per operation and adds every field; Filter also passes the
 * caller's SQLEx text.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace RuleDataAchieve.OAWorkFlow
{
    public class RDAWorkFlowNoticeUser
    {
        /// <summary>
        /// Backing field for Item, read by GetFilterFields.
        /// </summary>
        DBComTables.OAWorkFlow.TbWorkFlowNoticeUser mItem;
        public RDAWorkFlowNoticeUser()
        {
            // Empty entity so Item is non-null from the start.
            Item = new DBComTables.OAWorkFlow.TbWorkFlowNoticeUser();
        }

        public DBComTables.OAWorkFlow.TbWorkFlowNoticeUser Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// Each call builds a new DbParamters from the current Item values.
        /// </summary>
        public KernelDev.DataAccess.DbParamters SQLParamters(RuleDataAchieve.DbParamtersEnum Type)
        {
            StringBuilder stb = new StringBuilder("");
            KernelDev.DataAccess.DbParamters dbP = new KernelDev.DataAccess.DbParamters();
            string CmdCondition = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbP.CommandText = "Proc_WorkFlow_NoticeUser_Insert";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert omits @InfoId; Update adds it first to pick the row to change.
                    dbP.ProcParamters = "@Tb_Sys_User_UserCode,@Tb_Dictionary_NoticeMethod_DictionaryCode,@NoticeContent,@InstanceId,@Tb_Dictionary_InstanceType_DictionaryCode";
                    break;
                case DbParamtersEnum.Update:
                    dbP.CommandText = "Proc_WorkFlow_NoticeUser_Update";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    dbP.ProcParamters = "@InfoId,@Tb_Sys_User_UserCode,@Tb_Dictionary_NoticeMethod_DictionaryCode,@NoticeContent,@InstanceId,@Tb_Dictionary_InstanceType_DictionaryCode";
                    break;
                case DbParamtersEnum.Delete:
                    dbP.CommandText = "Proc_WorkFlow_NoticeUser_Delete";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only @InfoId, so the other fields do not select the row.
                    dbP.ProcParamters = "@InfoId";
                    break;
                case DbParamtersEnum.Filter:
                    dbP.CommandText = "Proc_WorkFlow_NoticeUser_Filter";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    dbP.ProcParamters = "@SQLEx";
                    // A null Item.SQLEx gives an empty SQLEx value.
                    CmdCondition = GetFilterFields();
                    dbP.Add("SQLEx", CmdCondition, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    // UpdateState sets no procedure; only field parameters are returned.
                    break;
            }

            // All six fields are added for every Type; ProcParamters decides which names each
            // procedure is given.
            dbP.Add("InfoId", Item.InfoId, System.Data.SqlDbType.Int);
            dbP.Add("Tb_Sys_User_UserCode", Item.Tb_Sys_User_UserCode, 20);
            dbP.Add("Tb_Dictionary_NoticeMethod_DictionaryCode", Item.Tb_Dictionary_NoticeMethod_DictionaryCode, 20);
            dbP.Add("NoticeContent", Item.NoticeContent, 2000);
            // InstanceId passes a number like the string fields, unlike InfoId, which goes as
            // SqlDbType.Int.
            dbP.Add("InstanceId", Item.InstanceId, 50);
            dbP.Add("Tb_Dictionary_InstanceType_DictionaryCode", Item.Tb_Dictionary_InstanceType_DictionaryCode, 50);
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
