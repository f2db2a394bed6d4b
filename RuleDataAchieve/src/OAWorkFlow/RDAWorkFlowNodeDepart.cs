/*
 * Builds stored-procedure calls for rows linking a flow node to a department, using the two fields
 * of Item. SQLParamters picks the procedure by operation kind, and both fields are added for every
 * kind. There is no separate row id. Delete names only @Tb_WorkFlow_FlowNode_InfoId, and Filter
 * text comes only from SQLEx.
 */
using System;
using System.Text;
using DBComTables.OAWorkFlow;
using KernelDev.DataAccess;

namespace RuleDataAchieve.OAWorkFlow
{
    /// <summary>
    /// 节点审批部门
    /// </summary>
    public class RDAWorkFlowNodeDepart
    {
        TbWorkFlowNodeDepart mItem;
        public RDAWorkFlowNodeDepart()
        {
            // Gives the methods a non-null row to read; a null Item makes them throw.
            Item = new TbWorkFlowNodeDepart();
        }

        
        /// <summary>
        /// 节点审批部门数据
        /// </summary>
        public TbWorkFlowNodeDepart Item
        {
            get { return this.mItem; }
            set { this.mItem = value; }
        }


        /// <summary>
        /// 获得对应数据集
        /// </summary>
        /// <param name="Type">参数类别</param>
        /// <returns>对应数据集</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SBFields = new StringBuilder("");//SQL输入数据串

            DbParamters Paramters = new DbParamters();
            string mFilterFields = "";

            // Insert and Update send the same two names, node id then department code.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_WorkFlow_NodeDepart_Insert";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@Tb_WorkFlow_FlowNode_InfoId,@Tb_Sys_Department_DepCode";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_WorkFlow_NodeDepart_Update";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@Tb_WorkFlow_FlowNode_InfoId,@Tb_Sys_Department_DepCode";
                    break;
                // Delete names only the node id, so the department code added below is not in its
                // list.
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_WorkFlow_NodeDepart_Delete";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@Tb_WorkFlow_FlowNode_InfoId";
                    break;
                // SQLEx is added only for Filter, ahead of the two field parameters.
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_WorkFlow_NodeDepart_Filter";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    mFilterFields = GetFilterFields();
                    Paramters.Add("SQLEx", mFilterFields, 1000);
                    break;
                // UpdateState sets no procedure or list; the two field parameters are still
                // returned.
                case DbParamtersEnum.UpdateState:

                    break;

            }


            // The node id passes SqlDbType.Int and the department code passes 20.
            Paramters.Add("Tb_WorkFlow_FlowNode_InfoId", Item.Tb_WorkFlow_FlowNode_InfoId, System.Data.SqlDbType.Int);
            Paramters.Add("Tb_Sys_Department_DepCode", Item.Tb_Sys_Department_DepCode, 20);
            return Paramters;
        }

        /// <summary>
        /// 获得过滤串
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder SBFields = new StringBuilder("");//SQL输入数据串

            // No field of Item becomes a condition here; the text is SQLEx alone, or empty when
            // SQLEx is null.
            if (mItem.SQLEx != null)
            {
                SBFields.Append(this.mItem.SQLEx.ToString());
            }
            return SBFields.ToString();
        }

    }
}
