/*
 * Builds the stored-procedure call for one department and user approval-level row held in Item. A
 * caller fills Item, then calls SQLParamters with an operation kind and gets back a DbParamters
 * object. That object carries the procedure name, its @-name list and every field of Item. For
 * Filter, GetFilterFields turns Item.SQLEx into the @SQLEx text. Item must be non-null when either
 * method runs.
 */
using System;
using System.Text;
using DBComTables.OAWorkFlow;
using KernelDev.DataAccess;

namespace RuleDataAchieve.OAWorkFlow
{
    /// <summary>
    /// 部门及人员审批级别
    /// </summary>
    public class RDAWorkFlowDepartUserOprLevel
    {
        TbWorkFlowDepartUserOprLevel mItem;
        public RDAWorkFlowDepartUserOprLevel()
        {
            // Starts with an empty row so SQLParamters can read fields at once; setting Item to
            // null makes the later field reads throw a NullReferenceException.
            Item = new TbWorkFlowDepartUserOprLevel();
        }

       

        /// <summary>
        /// 部门及人员审批级别数据
        /// </summary>
        public TbWorkFlowDepartUserOprLevel Item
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

            // Each case picks a procedure and lists in ProcParamters the @-names it takes; Insert
            // omits @InfoId, Update puts it first, and Delete takes @InfoId alone.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_WorkFlow_DepartUserOprLevel_Insert";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@DepCode,@OprLevelCode,@UserCode";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_WorkFlow_DepartUserOprLevel_Update";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InfoId,@DepCode,@OprLevelCode,@UserCode";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_WorkFlow_DepartUserOprLevel_Delete";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InfoId";
                    break;
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_WorkFlow_DepartUserOprLevel_Filter";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    mFilterFields = GetFilterFields();
                    Paramters.Add("SQLEx", mFilterFields, 1000);
                    break;
                // UpdateState sets no CommandText or ProcParamters, and neither does a kind not
                // listed here; the result then carries only the field parameters added below.
                case DbParamtersEnum.UpdateState:

                    break;

            }


            // These four are added for every kind after the switch, so a Filter result holds SQLEx
            // first and then all fields; string fields pass a number where InfoId passes
            // SqlDbType.Int.
            Paramters.Add("InfoId", Item.InfoId, System.Data.SqlDbType.Int);
            Paramters.Add("DepCode", Item.DepCode, 100);
            Paramters.Add("OprLevelCode", Item.OprLevelCode, 100);
            Paramters.Add("UserCode", Item.UserCode, 100);
         
            return Paramters;
        }

        /// <summary>
        /// 获得过滤串
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder SBFields = new StringBuilder("");//SQL输入数据串

         

            // With SQLEx null the filter text is the empty string; otherwise it is SQLEx's
            // ToString text with nothing added before it.
            if (mItem.SQLEx != null)
            {
                SBFields.Append(this.mItem.SQLEx.ToString());
            }
            return SBFields.ToString();
        }

    }
}
