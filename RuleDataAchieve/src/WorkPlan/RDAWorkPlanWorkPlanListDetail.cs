/*
 * Builds DbParamters for work-plan detail rows in TbWorkPlanWorkPlanListDetail, which refer to a
 * header through PlanInfoId. SQLParamters chooses a stored procedure and @ list for the operation
 * and then adds all thirteen entity fields as parameters. Filter passes the fragment from
 * GetFilterFields as @SQLEx. Item must be set before SQLParamters is called.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using System.Data.SqlClient;
using System.Data;
using DBComTables.WorkPlan;
using DBComTables.House;

namespace RuleDataAchieve.WorkPlan
{
    /// <summary>
    /// Rda数据规则类：计划工作明细表
    /// </summary>
    public class RDAWorkPlanWorkPlanListDetail
    {


//-----------------------------公用属性操作------------------------------
        private TbWorkPlanWorkPlanListDetail mItem;
        public RDAWorkPlanWorkPlanListDetail()
        {
            // A default empty entity keeps Item readable without a null check.
            Item = new TbWorkPlanWorkPlanListDetail();
        }
        public TbWorkPlanWorkPlanListDetail Item
        {
            set
            {
                mItem = value;
            }
            get
            {
                return mItem;
            }

        }

        /// <summary>
        /// SQL参数列表
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {

            StringBuilder strSQL = new StringBuilder("");
            DbParamters myPar = new DbParamters();
            string strFilter = "";

            #region 执行参数集
            // There is no default branch: for an unlisted operation, CommandText stays unset but
            // the field parameters are still added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    myPar.CommandText = "Proc_WorkPlan_WorkPlanListDetail_Insert";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update list the same thirteen names, including PlanInfoId, while
                    // Delete lists only DetailInfoId.
                    myPar.ProcParamters = "@DetailInfoId,@PlanInfoId,@Sort,@WorkPlanContent,@CompleteGoal,@StartDate,@EndDate,@LiabilityMan,@WorkPlanResult,@WorkPlanResultDate,@VerificationDate,@VerificationResult,@LiabilityManCode";
                    break;
                case DbParamtersEnum.Update:
                    myPar.CommandText = "Proc_WorkPlan_WorkPlanListDetail_Update";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@DetailInfoId,@PlanInfoId,@Sort,@WorkPlanContent,@CompleteGoal,@StartDate,@EndDate,@LiabilityMan,@WorkPlanResult,@WorkPlanResultDate,@VerificationDate,@VerificationResult,@LiabilityManCode";
                    break;
                case DbParamtersEnum.Delete:
                    myPar.CommandText = "Proc_WorkPlan_WorkPlanListDetail_Delete";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@DetailInfoId";
                    break;
                case DbParamtersEnum.Filter://简单自定义条件查询
                    #region SQL语句支持
                    //拼写实体属性过滤条件
                    myPar.CommandText = "Proc_WorkPlan_WorkPlanListDetail_Filter";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@SQLEx";

                    strFilter = GetFilterFields();
                    myPar.Add("SQLEx", strFilter, 1000);
                    #endregion
                    break;
            }
            #endregion
            // Added for every operation. The two ids are sent as BigInt and Sort as Int.
            // StartDate, EndDate and the other date-named fields use the text-size overload with
            // size 50 rather than a DateTime type.
            myPar.Add("DetailInfoId", Item.DetailInfoId, SqlDbType.BigInt);
            myPar.Add("PlanInfoId", Item.PlanInfoId, SqlDbType.BigInt);
            myPar.Add("Sort", Item.Sort, SqlDbType.Int);
            myPar.Add("WorkPlanContent", Item.WorkPlanContent, 100);
            myPar.Add("CompleteGoal", Item.CompleteGoal, 100);
            myPar.Add("StartDate", Item.StartDate, 50);
            myPar.Add("EndDate", Item.EndDate, 50);
            myPar.Add("LiabilityMan", Item.LiabilityMan, 100);
            myPar.Add("WorkPlanResult", Item.WorkPlanResult, 50);
            myPar.Add("WorkPlanResultDate", Item.WorkPlanResultDate, 50);
            myPar.Add("VerificationDate", Item.VerificationDate, 50);
            myPar.Add("VerificationResult", Item.VerificationResult, 50);
            myPar.Add("LiabilityManCode", Item.LiabilityManCode, 100);

            return myPar;
        }
        /// <summary>
        /// 构建查询过滤器
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strWhere = new StringBuilder("");


            // 0 means no key condition; DetailInfoId 8 gives " And DetailInfoId='8'", a quoted
            // number.
            if (mItem.DetailInfoId != 0)
            {
                strWhere.Append(" And DetailInfoId='" + mItem.DetailInfoId.ToString() + "'");
            }


            if (mItem.SQLEx != null)
            {
                // Appended unchanged after the key condition, so the text must begin with its own
                // connector.
                strWhere.Append(mItem.SQLEx.ToString());
            }

            return strWhere.ToString();
        }
    }
}
