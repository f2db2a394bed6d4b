/*
 * Builds stored-procedure calls for records linking a workflow node id to a level code, both held
 * in Item. SQLParamters names the procedure and parameter list per operation, then adds the node
 * id and level code; Filter also carries the caller's SQLEx text.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace RuleDataAchieve.OAWorkFlow
{
    public class RDAWorkFlowOprLevelTable
    {
        /// <summary>
        /// Backing field for Item, read by GetFilterFields.
        /// </summary>
        DBComTables.OAWorkFlow.TbWorkFlowOprLevelTable mItem;
        public RDAWorkFlowOprLevelTable()
        {
            // Empty entity so Item is non-null from construction.
            Item = new DBComTables.OAWorkFlow.TbWorkFlowOprLevelTable();
        }

        public DBComTables.OAWorkFlow.TbWorkFlowOprLevelTable Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        public KernelDev.DataAccess.DbParamters SQLParamters(RuleDataAchieve.DbParamtersEnum Type)
        {
            StringBuilder stb = new StringBuilder("");
            KernelDev.DataAccess.DbParamters dbP = new KernelDev.DataAccess.DbParamters();
            string CmdCondition = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbP.CommandText = "Proc_WorkFlow_OprLevelTable_Insert";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update take the same two names; the record has no separate id
                    // here.
                    dbP.ProcParamters = "@Tb_WorkFlow_FlowNode_InfoId,@LevelCode";
                    break;
                case DbParamtersEnum.Update:
                    dbP.CommandText = "Proc_WorkFlow_OprLevelTable_Update";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    dbP.ProcParamters = "@Tb_WorkFlow_FlowNode_InfoId,@LevelCode";
                    break;
                case DbParamtersEnum.Delete:
                    dbP.CommandText = "Proc_WorkFlow_OprLevelTable_Delete";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete passes only the node id, not the level code.
                    dbP.ProcParamters = "@Tb_WorkFlow_FlowNode_InfoId";
                    break;
                case DbParamtersEnum.Filter:
                    dbP.CommandText = "Proc_WorkFlow_OprLevelTable_Filter";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    dbP.ProcParamters = "@SQLEx";
                    // SQLEx is added only on Filter; a null Item.SQLEx becomes an empty string.
                    CmdCondition = GetFilterFields();
                    dbP.Add("SQLEx", CmdCondition, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    // UpdateState sets no procedure; only the two field parameters are returned.
                    break;
            }

            // Both fields are added for every Type.
            dbP.Add("Tb_WorkFlow_FlowNode_InfoId", Item.Tb_WorkFlow_FlowNode_InfoId, System.Data.SqlDbType.Int);
            dbP.Add("LevelCode", Item.LevelCode, 20);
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
