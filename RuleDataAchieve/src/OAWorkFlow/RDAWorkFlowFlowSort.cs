/*
 * Builds stored-procedure calls for flow-category rows from Item. SQLParamters picks the procedure
 * and @-name list by operation kind and then adds all twelve fields of Item. Pid, Sort, IsUpdate
 * and IsFlow go as ints and the rest with a numeric argument. For Filter, GetFilterFields makes
 * the @SQLEx text from InfoId and SQLEx.
 */
using System;
using System.Text;
using DBComTables.OAWorkFlow;
using KernelDev.DataAccess;
namespace RuleDataAchieve.OAWorkFlow
{
    /// <summary>
    /// 流程分类表
    /// </summary>
    public class RDAWorkFlowFlowSort
    {
        TbWorkFlowFlowSort mItem;
        public RDAWorkFlowFlowSort()
        {
            // Ensures a non-null row exists before any field is read; a null Item makes the later
            // reads throw.
            Item = new TbWorkFlowFlowSort();
        }

     
        /// <summary>
        /// 流程分类数据
        /// </summary>
        public TbWorkFlowFlowSort Item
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

            // Insert's list starts at @Pid; Update puts @InfoId in front of the same names, and
            // Delete takes @InfoId alone.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_WorkFlow_FlowSort_Insert";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@Pid,@FlowSortName,@IsUpdate,@IsFlow,@DocumentUrl,@Sort,@UseStartDate,@UseEndDate,@UseUserList,@UseUserNameList,@Filter";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_WorkFlow_FlowSort_Update";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InfoId,@Pid,@FlowSortName,@IsUpdate,@IsFlow,@DocumentUrl,@Sort,@UseStartDate,@UseEndDate,@UseUserList,@UseUserNameList,@Filter";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_WorkFlow_FlowSort_Delete";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InfoId";
                    break;
                // SQLEx is added here, ahead of the field parameters, and only for Filter.
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_WorkFlow_FlowSort_Filter";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    mFilterFields = GetFilterFields();
                    Paramters.Add("SQLEx", mFilterFields, 1000);
                    break;
                // UpdateState sets no procedure or name list; the result holds just the field
                // parameters.
                case DbParamtersEnum.UpdateState:

                    break;

            }


            // Added for every kind, so Delete and Filter results also carry all twelve fields.
            Paramters.Add("InfoId", Item.InfoId, System.Data.SqlDbType.Int);
            Paramters.Add("Pid", Item.Pid, System.Data.SqlDbType.Int);
            Paramters.Add("FlowSortName", Item.FlowSortName, 1000);
            Paramters.Add("IsUpdate", Item.IsUpdate, System.Data.SqlDbType.Int);
            Paramters.Add("IsFlow", Item.IsFlow, System.Data.SqlDbType.Int);
            Paramters.Add("Sort", Item.Sort, System.Data.SqlDbType.Int);
            Paramters.Add("DocumentUrl", Item.DocumentUrl, 1000);
            // UseStartDate and UseEndDate are passed with the numeric argument 1000, the same form
            // as the text fields.
            Paramters.Add("UseStartDate", Item.UseStartDate, 1000);
            Paramters.Add("UseEndDate", Item.UseEndDate, 1000);
            Paramters.Add("UseUserList", Item.UseUserList, 1000);
            Paramters.Add("UseUserNameList", Item.UseUserNameList, 1000);
            // Filter here is a field of Item passed with 36, separate from the Filter operation
            // kind.
            Paramters.Add("Filter", Item.Filter, 36);
            return Paramters;
        }

        /// <summary>
        /// 获得过滤串
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder SBFields = new StringBuilder("");//SQL输入数据串

            // InfoId 0 adds nothing; InfoId 7 gives " And InfoId= 7 ", unquoted and without a
            // table prefix, unlike the node and instance filters.
            if (mItem.InfoId != 0)
            {
                SBFields.Append(" And InfoId= " + mItem.InfoId.ToString()+" ");
            }


            // SQLEx follows any InfoId condition; with both absent the result is empty.
            if (mItem.SQLEx != null)
            {
                SBFields.Append(this.mItem.SQLEx.ToString());
            }
            return SBFields.ToString();
        }

    }
}
