/*
 * Builds DbParamters for work-plan header rows in TbWorkPlanWorkPlanList. SQLParamters sets the
 * stored procedure and @ list for the requested operation, then adds all nine entity fields as
 * parameters. For Filter, GetFilterFields turns the numeric key and the caller's SQLEx into one
 * fragment sent as @SQLEx. Item must be filled before the call, because both methods read it
 * directly.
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
    /// Rda数据规则类：计划工作上报主表
    /// </summary>
    public class RDAWorkPlanWorkPlanList
    {


//-----------------------------公用属性操作------------------------------
        private TbWorkPlanWorkPlanList mItem;
        public RDAWorkPlanWorkPlanList()
        {
            // Starts with an empty entity so Item is never null unless a caller sets it so.
            Item = new TbWorkPlanWorkPlanList();
        }
        public TbWorkPlanWorkPlanList Item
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
            // There is no default branch, so an unlisted operation returns field parameters
            // without a CommandText.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    myPar.CommandText = "Proc_WorkPlan_WorkPlanList_Insert";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update share the same nine names; Delete needs only InfoId.
                    myPar.ProcParamters = "@InfoId,@WorkPlanUser,@WorkPlanMonth,@WorkPlanDepart,@WorkPlanName,@WorkStartDate,@WorkEndDate,@WorkEndImportant,@WorkTypeName";
                    break;
                case DbParamtersEnum.Update:
                    myPar.CommandText = "Proc_WorkPlan_WorkPlanList_Update";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@InfoId,@WorkPlanUser,@WorkPlanMonth,@WorkPlanDepart,@WorkPlanName,@WorkStartDate,@WorkEndDate,@WorkEndImportant,@WorkTypeName";
                    break;
                case DbParamtersEnum.Delete:
                    myPar.CommandText = "Proc_WorkPlan_WorkPlanList_Delete";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@InfoId";
                    break;
                case DbParamtersEnum.Filter://简单自定义条件查询
                    #region SQL语句支持
                    //拼写实体属性过滤条件
                    myPar.CommandText = "Proc_WorkPlan_WorkPlanList_Filter";
                    myPar.CommandType = System.Data.CommandType.StoredProcedure;
                    myPar.ProcParamters = "@SQLEx";

                    strFilter = GetFilterFields();
                    myPar.Add("SQLEx", strFilter, 1000);
                    #endregion
                    break;
            }
            #endregion
            // Added for every operation. InfoId is sent as BigInt, the two work dates as DateTime,
            // and the other fields as text with the given sizes.
            myPar.Add("InfoId", Item.InfoId, SqlDbType.BigInt);
            myPar.Add("WorkPlanUser", Item.WorkPlanUser, 20);
            myPar.Add("WorkPlanMonth", Item.WorkPlanMonth, 20);
            myPar.Add("WorkPlanDepart", Item.WorkPlanDepart, 20);
            myPar.Add("WorkPlanName", Item.WorkPlanName, 100);
            myPar.Add("WorkStartDate", Item.WorkStartDate, SqlDbType.DateTime);
            myPar.Add("WorkEndDate", Item.WorkEndDate, SqlDbType.DateTime);
            myPar.Add("WorkEndImportant", Item.WorkEndImportant, 20);
            myPar.Add("WorkTypeName", Item.WorkTypeName, 50);

            return myPar;
        }
        /// <summary>
        /// 构建查询过滤器
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strWhere = new StringBuilder("");


            // 0 means no key condition. InfoId 15 yields " And InfoId='15'"; the value is digits
            // only, so no quote doubling is applied.
            if (mItem.InfoId != 0)
            {
                strWhere.Append(" And InfoId='" + mItem.InfoId.ToString() + "'");
            }


            if (mItem.SQLEx != null)
            {
                // The caller's text follows the key condition verbatim and must supply its own "
                // And ".
                strWhere.Append(mItem.SQLEx.ToString());
            }

            return strWhere.ToString();
        }
    }
}
