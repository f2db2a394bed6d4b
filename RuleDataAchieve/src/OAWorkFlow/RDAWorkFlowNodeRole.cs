/*
 * Builds stored-procedure calls for rows linking a flow node to a role, using the two fields of
 * Item. SQLParamters chooses the procedure by operation kind and adds both fields for every kind.
 * Delete names only @Tb_WorkFlow_FlowNode_InfoId. Filter text comes only from SQLEx through
 * GetFilterFields.
 */
using System;
using System.Text;
using DBComTables.OAWorkFlow;
using KernelDev.DataAccess;

namespace RuleDataAchieve.OAWorkFlow
{
    /// <summary>
    /// 节点审批角色
    /// </summary>
    public class RDAWorkFlowNodeRole
    {
       TbWorkFlowNodeRole mItem;
       public RDAWorkFlowNodeRole()
        {
            // Gives the methods a non-null row to read; a null Item makes them throw.
            Item = new TbWorkFlowNodeRole();
        }

        
        /// <summary>
        /// 节点审批角色数据
        /// </summary>
        public TbWorkFlowNodeRole Item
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

            // Insert and Update send the same two names, node id then role code.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_WorkFlow_NodeRole_Insert";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@Tb_WorkFlow_FlowNode_InfoId,@Tb_Sys_Role_RoleCode";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_WorkFlow_NodeRole_Update";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@Tb_WorkFlow_FlowNode_InfoId,@Tb_Sys_Role_RoleCode";
                    break;
                // Delete names only the node id; the role code is still added below but is not in
                // its list.
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_WorkFlow_NodeRole_Delete";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@Tb_WorkFlow_FlowNode_InfoId";
                    break;
                // SQLEx is added only for Filter, before the field parameters.
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_WorkFlow_NodeRole_Filter";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    mFilterFields = GetFilterFields();
                    Paramters.Add("SQLEx", mFilterFields, 1000);
                    break;
                // UpdateState sets no procedure or list; only the field parameters are returned.
                case DbParamtersEnum.UpdateState:

                    break;

            }


            // The node id passes SqlDbType.Int and the role code passes 20.
            Paramters.Add("Tb_WorkFlow_FlowNode_InfoId", Item.Tb_WorkFlow_FlowNode_InfoId, System.Data.SqlDbType.Int);
            Paramters.Add("Tb_Sys_Role_RoleCode", Item.Tb_Sys_Role_RoleCode, 20);
            return Paramters;
        }

        /// <summary>
        /// 获得过滤串
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder SBFields = new StringBuilder("");//SQL输入数据串

            // No field of Item becomes a condition; the text is SQLEx alone, or empty when SQLEx
            // is null.
            if (mItem.SQLEx != null)
            {
                SBFields.Append(this.mItem.SQLEx.ToString());
            }
            return SBFields.ToString();
        }
        
    }
}
