/*
 * Builds stored-procedure calls for approval operation records held in Item. SQLParamters sets the
 * procedure for Insert, Update or Filter and always adds the five record fields. This class has no
 * Delete case and adds no InfoId parameter. For Filter, GetFilterFields supplies the @SQLEx text.
 */
using System;
using System.Text;
using DBComTables.OAWorkFlow;
using KernelDev.DataAccess;
namespace RuleDataAchieve.OAWorkFlow
{
    /// <summary>
    /// 审批操作处理记录表
    /// </summary>
    public class RDAWorkFlowFlowRecord
    {
        TbWorkFlowFlowRecord mItem;
        public RDAWorkFlowFlowRecord()
        {
            // Gives the methods below a non-null record to read fields from; a null Item makes
            // them throw.
            Item = new TbWorkFlowFlowRecord();
        }

       
        /// <summary>
        /// 审批操作处理记录数据
        /// </summary>
        public TbWorkFlowFlowRecord Item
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

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_WorkFlow_FlowRecord_Insert";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@Tb_WorkFlow_FlowNode_InfoId,@UserCode,@RecordContent,@OprState,@WorkDate";
                    break;
                // Update names only @Tb_WorkFlow_FlowNode_InfoId and @OprState out of the five
                // fields added below.
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_WorkFlow_FlowRecord_Update";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@Tb_WorkFlow_FlowNode_InfoId,@OprState";
                    break;
                // Filter adds SQLEx before the fields; any other kind, Delete included, leaves
                // CommandText and ProcParamters unset.
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_WorkFlow_FlowRecord_Filter";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    mFilterFields = GetFilterFields();
                    Paramters.Add("SQLEx", mFilterFields, 1000);
                    break;

            }


            // Added for every kind; RecordContent passes 1000, and UserCode and OprState pass 20,
            // where the node id and WorkDate pass a SqlDbType.
            Paramters.Add("Tb_WorkFlow_FlowNode_InfoId", Item.Tb_WorkFlow_FlowNode_InfoId, System.Data.SqlDbType.Int);
            Paramters.Add("UserCode", Item.UserCode, 20);
            Paramters.Add("RecordContent", Item.RecordContent, 1000);
            Paramters.Add("OprState", Item.OprState, 20);
            Paramters.Add("WorkDate", Item.WorkDate, System.Data.SqlDbType.DateTime);
            return Paramters;
        }

        /// <summary>
        /// 获得过滤串
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder SBFields = new StringBuilder("");//SQL输入数据串

            
            // A null SQLEx yields the empty string; no field of Item becomes a condition here.
            if (mItem.SQLEx != null)
            {
                SBFields.Append(this.mItem.SQLEx.ToString());
            }
            return SBFields.ToString();
        }

    }
}
