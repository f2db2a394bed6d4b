/*
 * Builds stored-procedure calls for flow-node rows from the Item record. SQLParamters chooses the
 * procedure and its @-name list by operation kind, then adds all eighteen field parameters of Item
 * whatever the kind. OAWorkFlowUpdate is the only kind whose list also names @InstanceId and
 * @Tb_Dictionary_InstanceType_DictionaryCode, which the Insert and Update lists leave out. For
 * Filter, GetFilterFields builds the @SQLEx text from Item.InfoId and Item.SQLEx.
 */
using System;
using System.Text;
using DBComTables.OAWorkFlow;
using KernelDev.DataAccess;

namespace RuleDataAchieve.OAWorkFlow
{
    /// <summary>
    /// 流程节点表
    /// </summary>
    public class RDAWorkFlowFlowNode
    {
        TbWorkFlowFlowNode mItem;
        public RDAWorkFlowFlowNode()
        {
            // Gives SQLParamters and GetFilterFields a non-null row to read; assigning null to
            // Item makes both throw when they touch a field.
            Item = new TbWorkFlowFlowNode();
        }

       
        /// <summary>
        /// 流程节点数据
        /// </summary>
        public TbWorkFlowFlowNode Item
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

            // The Insert and Update lists differ only by the leading @InfoId, which Insert omits.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_WorkFlow_FlowNode_Insert";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@Tb_WorkFlow_Instance_InfoId,@FlowNodeName,@FlowSort,@TimeOutDay,@TimeOutDays,@Tb_Dictionary_NodeOprMethod_DictionaryCode,@Tb_Dictionary_NodeOprType_DictionaryCode,@JumpFlowSort,@IsUpdateFlow,@Tb_Dictionary_OprState_DictionaryCode,@IsPrint,@IsStartUser,@WorkFlowStartDate,@ReturnNode,@CheckLevel";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_WorkFlow_FlowNode_Update";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InfoId,@Tb_WorkFlow_Instance_InfoId,@FlowNodeName,@FlowSort,@TimeOutDay,@TimeOutDays,@Tb_Dictionary_NodeOprMethod_DictionaryCode,@Tb_Dictionary_NodeOprType_DictionaryCode,@JumpFlowSort,@IsUpdateFlow,@Tb_Dictionary_OprState_DictionaryCode,@IsPrint,@IsStartUser,@WorkFlowStartDate,@ReturnNode,@CheckLevel";
                    break;
                // OAWorkFlowUpdate sends the Update list plus @InstanceId and
                // @Tb_Dictionary_InstanceType_DictionaryCode, placed before @ReturnNode, to the
                // InsUpdate procedure.
                case DbParamtersEnum.OAWorkFlowUpdate:
                    Paramters.CommandText = "Proc_WorkFlow_FlowNode_InsUpdate";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InfoId,@Tb_WorkFlow_Instance_InfoId,@FlowNodeName,@FlowSort,@TimeOutDay,@TimeOutDays,@Tb_Dictionary_NodeOprMethod_DictionaryCode,@Tb_Dictionary_NodeOprType_DictionaryCode,@JumpFlowSort,@IsUpdateFlow,@Tb_Dictionary_OprState_DictionaryCode,@IsPrint,@IsStartUser,@WorkFlowStartDate,@InstanceId,@Tb_Dictionary_InstanceType_DictionaryCode,@ReturnNode,@CheckLevel";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_WorkFlow_FlowNode_Delete";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InfoId";
                    break;
                // SQLEx is added only in this case, so in a Filter result it comes before the
                // field parameters and is absent from every other kind's result.
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_WorkFlow_FlowNode_Filter";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    mFilterFields = GetFilterFields();
                    Paramters.Add("SQLEx", mFilterFields, 1000);
                    break;
                // UpdateState sets no procedure or name list, as does any kind not listed; only
                // the field parameters below are returned.
                case DbParamtersEnum.UpdateState:

                    break;

            }


            // Every kind gets these same eighteen parameters; ints, flags and the date go with a
            // SqlDbType, while the name and the dictionary codes pass a number (100 for
            // FlowNodeName, 20 for each code).
            Paramters.Add("InfoId", Item.InfoId, System.Data.SqlDbType.Int);
            Paramters.Add("Tb_WorkFlow_Instance_InfoId", Item.Tb_WorkFlow_Instance_InfoId, System.Data.SqlDbType.Int);
            Paramters.Add("FlowNodeName", Item.FlowNodeName, 100);
            Paramters.Add("FlowSort", Item.FlowSort, System.Data.SqlDbType.Int);
            Paramters.Add("TimeOutDay", Item.TimeOutDay, System.Data.SqlDbType.Int);
            Paramters.Add("TimeOutDays", Item.TimeOutDays, System.Data.SqlDbType.Int);
            Paramters.Add("Tb_Dictionary_NodeOprMethod_DictionaryCode", Item.Tb_Dictionary_NodeOprMethod_DictionaryCode, 20);
            Paramters.Add("Tb_Dictionary_NodeOprType_DictionaryCode", Item.Tb_Dictionary_NodeOprType_DictionaryCode, 20);
            Paramters.Add("JumpFlowSort", Item.JumpFlowSort, System.Data.SqlDbType.Int);
            Paramters.Add("IsUpdateFlow", Item.IsUpdateFlow, System.Data.SqlDbType.Int);
            Paramters.Add("Tb_Dictionary_OprState_DictionaryCode", Item.Tb_Dictionary_OprState_DictionaryCode, 20);
            Paramters.Add("IsPrint", Item.IsPrint, System.Data.SqlDbType.Int);
            Paramters.Add("IsStartUser", Item.IsStartUser, System.Data.SqlDbType.Int);
            Paramters.Add("WorkFlowStartDate", Item.WorkFlowStartDate, System.Data.SqlDbType.DateTime);
            // InstanceId and the instance-type code are named only in the OAWorkFlowUpdate list,
            // yet they are added for all kinds.
            Paramters.Add("InstanceId", Item.InstanceId, System.Data.SqlDbType.Int);
            Paramters.Add("Tb_Dictionary_InstanceType_DictionaryCode", Item.Tb_Dictionary_InstanceType_DictionaryCode, 20);
            Paramters.Add("ReturnNode", Item.ReturnNode, System.Data.SqlDbType.Int);
            Paramters.Add("CheckLevel", Item.CheckLevel, System.Data.SqlDbType.Int);
            return Paramters;
        }

        /// <summary>
        /// 获得过滤串
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder SBFields = new StringBuilder("");//SQL输入数据串

            // InfoId 0 adds no condition; InfoId 5 gives " And Tb_WorkFlow_FlowNode.InfoId='5'",
            // with the id quoted as text and prefixed with the table name.
            if (mItem.InfoId != 0)
            {
                SBFields.Append(" And Tb_WorkFlow_FlowNode.InfoId='" + this.mItem.InfoId.ToString() + "'");
            }

            // SQLEx text follows the InfoId condition; with InfoId 0 and SQLEx null the result is
            // the empty string.
            if (mItem.SQLEx != null)
            {
                SBFields.Append(this.mItem.SQLEx.ToString());
            }
            return SBFields.ToString();
        }

        


    }
}
