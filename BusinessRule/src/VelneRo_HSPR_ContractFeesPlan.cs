/*
 * Runs fee-plan accounting for a set of projects and a year. Init and Stat each send their
 * arguments to a stored procedure through DAccess.Excute and then call Dispose(). Results are read
 * back summarised by project or by department, either whole through a filter procedure or one page
 * at a time through GetProcCutPages. Init takes CommNames and a year; Stat drops CommNames and
 * adds a month. Neither call invokes the other, so the order of calls is the caller's to keep.
 */
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using RuleDataAchieve.HSPR;
using RuleDataAchieve;
using DBComTables;


namespace BusinessRule
{
    //*******收费计划核算/查询---规则执行类*******
    public partial class VelneRo
    {
        #region 收费计划核算

        /// <summary>
        ///  核算初始化
        /// </summary>
        /// <param name="UserCode">操作员编码</param>
        /// <param name="CommIDs">"项目编码"，用","隔开，最大长度为200，，最长20项目</param>
        /// <param name="CommNames">"项目名称"，用","隔开，最大长度为500，，最长20项目</param>
        /// <param name="ContSort">收费类型：1-正常收费；2-特批收费</param>
        /// <param name="StatYear">核算时间年</param>
        public void HSPR_ContractFeesPlan_Init(string UserCode, string CommIDs, string CommNames, int ContSort, int StatYear)
        {
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_ContractFeesPlan_Init";
            pars.CommandType = CommandType.StoredProcedure;
            // The five names here must match the five Add calls below, in order.
            pars.ProcParamters = "@UserCode,@CommIDs,@CommNames,@ContSort,@StatYear";

            pars.Add("UserCode", UserCode, 20);
            pars.Add("CommIDs", CommIDs, 200);
            pars.Add("CommNames", CommNames, 500);
            // ContSort and StatYear are sent as plain Int values and are not range-checked here,
            // so any int reaches the procedure.
            pars.Add("ContSort", ContSort, SqlDbType.Int);//收费类型：正常收费---特批收费
            pars.Add("StatYear", StatYear, SqlDbType.Int);//核算的年度

            DAccess.Excute(pars);

            Dispose();
        }

        /// <summary>
        /// 收费计划核算
        /// </summary>
        /// <param name="UserCode">操作员编码</param>
        /// <param name="CommIDs">"项目编码"，用","隔开，最大长度为200，，最长20项目</param>
        /// <param name="ContSort">收费类型：1-正常收费；2-特批收费</param>
        /// <param name="StatYear">核算时间年</param>
        /// <param name="StatMonth">核算时间月</param>
        public void HSPR_ContractFeesPlan_Stat(string UserCode, string CommIDs, int ContSort, int StatYear, int StatMonth)
        {
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_ContractFeesPlan_Stat";
            pars.CommandType = CommandType.StoredProcedure;
            // Stat's list has no @CommNames, so only CommIDs identifies the projects in this call.
            pars.ProcParamters = "@UserCode,@CommIDs,@ContSort,@StatYear,@StatMonth";

            pars.Add("UserCode", UserCode, 20);
            pars.Add("CommIDs", CommIDs, 200);
            pars.Add("ContSort", ContSort, SqlDbType.Int);//收费类型：正常收费---特批收费
            pars.Add("StatYear", StatYear, SqlDbType.Int);//核算的年度
            // StatMonth is not range-checked here; a value of 0 or 13 would reach the procedure
            // unchanged.
            pars.Add("StatMonth", StatMonth, SqlDbType.Int);//核算的月份

            DAccess.Excute(pars);

            Dispose();
        }

        /// <summary>
        /// 根据核算结果，进行筛选，查询按项目汇总结果
        /// </summary>
        public DataTable HSPR_ContractFeesPlanCommStat_Filter(string SQLEx)
        {
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_ContractFeesPlanCommStat_Filter";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@SQLEx";
            // SQLEx goes through the numeric overload with 1000, the same form the Init methods
            // use for their documented length caps, rather than with an SqlDbType as in the
            // paid-fee filters.
            pars.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(pars);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 根据核算结果，进行筛选，查询按部门汇总结果
        /// </summary>
        public DataTable HSPR_ContractFeesPlanDepStat_Filter(string SQLEx)
        {
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_ContractFeesPlanDepStat_Filter";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@SQLEx";
            pars.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(pars);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 收费计划核算_按项目汇总
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_ContractFeesPlanCommStat_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string ptbName = "View_HSPR_ContractFeesPlanCommStat_Filter";
            string pfldName = "*";
            string pstrSortstr = "StatID";
            // Sorted and keyed by StatID with pOrderType 0; the WHERE text is a space followed by
            // SQLEx.
            int pOrderType = 0;
            string pstrWhere = "";
            string pMaxfldName = "StatID";
            int IsReCount = 0;
            pstrWhere = " ";
            pstrWhere += SQLEx;
            // Counts fills first and pageCount second, the reverse of this method's parameters;
            // unlike the filter readers, no Dispose() follows.
            dt = GetProcCutPages(out Counts, out pageCount, ptbName, pfldName, PageSize, PageNo, pstrSortstr, pOrderType, pstrWhere, pMaxfldName, IsReCount);
            return dt;
        }

        /// <summary>
        /// 收费计划核算_按部门汇总
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_ContractFeesPlanDepStat_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string ptbName = "View_HSPR_ContractFeesPlanDepStat_Filter";
            string pfldName = "*";
            string pstrSortstr = "StatID";
            int pOrderType = 0;
            string pstrWhere = "";
            string pMaxfldName = "StatID";
            int IsReCount = 0;
            pstrWhere = " ";
            pstrWhere += SQLEx;
            // Department summary paging differs from the project summary paging only in the view
            // name.
            dt = GetProcCutPages(out Counts, out pageCount, ptbName, pfldName, PageSize, PageNo, pstrSortstr, pOrderType, pstrWhere, pMaxfldName, IsReCount);
            return dt;
        }
        #endregion
    }
}
