/*
 * Runs paid-fee accounting in two parallel sets, one by customer and one by department. Each set
 * has an Init call, a Stat call, a paged result reader and a filtered result reader. Init and Stat
 * build a DbParamters for a stored procedure with the same five arguments, run it with
 * DAccess.Excute without reading any result, and then call Dispose(). Neither calls the other, so
 * running Init before Stat, and both before reading results, is left to the caller. The paged
 * readers go through GetProcCutPages and the filtered readers through DAccess.DataTable.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using RuleDataAchieve.HSPR;
using RuleDataAchieve;
using DBComTables;


namespace BusinessRule
{
    //***********已收费核算规则执行类********
    public partial class VelneRo
    {
        #region 已收费核算
        /// <summary>
        /// 已收费客户核算初始化
        /// </summary>
        /// <param name="UserCode">操作员编码</param>
        /// <param name="CommIDs">"项目编码"，用","隔开，最大长度为200</param>
        /// <param name="CommNames">"项目名称"，用","隔开，最大长度为500</param>
        /// <param name="FeesStartDate">收费开始时间</param>
        /// <param name="FeesEndDate">收费结束时间</param>
        public void HSPR_ContractFeesCompCust_Init(string UserCode, string CommIDs, string CommNames, string FeesStartDate, string FeesEndDate)
        {
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_ContractFeesCompCust_Init";
            pars.CommandType = CommandType.StoredProcedure;
            // These names must stay in the same order as the Add calls that follow, since both
            // describe the same five procedure arguments.
            pars.ProcParamters = "@UserCode,@CommIDs,@CommNames,@FeesStartDate,@FeesEndDate";

            pars.Add("UserCode", UserCode, 20);
            // The third argument 200 equals the documented length cap for CommIDs, and 500 on the
            // next line equals the cap for CommNames; a list such as "101,102" travels as one
            // string.
            pars.Add("CommIDs", CommIDs, 200);
            pars.Add("CommNames", CommNames, 500);
            // The dates arrive as strings but are declared DateTime, so each must be text that can
            // be converted to a date.
            pars.Add("FeesStartDate", FeesStartDate, SqlDbType.DateTime);
            pars.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);

            // Excute is used, so nothing the procedure returns is read here.
            DAccess.Excute(pars);

            Dispose();
        }

        /// <summary>
        /// 已收费客户核算
        /// </summary>
        /// <param name="UserCode">操作员编码</param>
        /// <param name="CommIDs">"项目编码"，用","隔开，最大长度为200</param>
        /// <param name="CommNames">"项目名称"，用","隔开，最大长度为500</param>
        /// <param name="FeesStartDate">收费开始时间</param>
        /// <param name="FeesEndDate">收费结束时间</param>
        public void HSPR_ContractFeesCompCust_Stat(string UserCode, string CommIDs, string CommNames, string FeesStartDate, string FeesEndDate)
        {
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_ContractFeesCompCust_Stat";
            pars.CommandType = CommandType.StoredProcedure;
            // Stat takes the same five arguments as Init, in the same order and with the same
            // sizes; only the procedure name differs.
            pars.ProcParamters = "@UserCode,@CommIDs,@CommNames,@FeesStartDate,@FeesEndDate";

            pars.Add("UserCode", UserCode, 20);
            pars.Add("CommIDs", CommIDs, 200);
            pars.Add("CommNames", CommNames, 500);
            pars.Add("FeesStartDate", FeesStartDate, SqlDbType.DateTime);
            pars.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);

            DAccess.Excute(pars);

            Dispose();
        }

        /// <summary>
        /// 已收费客户核算结果
        /// </summary>
        public DataTable HSPR_ContractFeesCompCustStat_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string ptbName = "View_HSPR_ContractFeesCompCustStat_Filter";
            string pfldName = "*";
            string pstrSortstr = "StatID";
            // Sorted and keyed by StatID with pOrderType 0; SQLEx is appended after a single
            // space, so an empty SQLEx sends just " ".
            int pOrderType = 0;
            string pstrWhere = "";
            string pMaxfldName = "StatID";
            int IsReCount = 0;
            pstrWhere = " ";
            pstrWhere += SQLEx;
            // Counts is the first out argument and pageCount the second, the reverse of this
            // method's signature; this reader does not call Dispose().
            dt = GetProcCutPages(out Counts, out pageCount, ptbName, pfldName, PageSize, PageNo, pstrSortstr, pOrderType, pstrWhere, pMaxfldName, IsReCount);
            return dt;
        }

        /// <summary>
        /// 根据核算结果，进行筛选，查询"已收费客户核算"结果
        /// </summary>
        public DataTable HSPR_ContractFeesCompCustStat_Filter(string SQLEx)
        {
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_ContractFeesCompCustStat_Filter";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@SQLEx";
            // The condition reaches the procedure as an NVarChar value, and the procedure's rows
            // come back as the returned table.
            pars.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(pars);
            Dispose();
            return dt;
        }

        #endregion

        #region 已收费部门核算

        /// <summary>
        /// 已收费部门核算初始化
        /// </summary>
        /// <param name="UserCode">操作员编码</param>
        /// <param name="CommIDs">"项目编码"，用","隔开，最大长度为200</param>
        /// <param name="CommNames">"项目名称"，用","隔开，最大长度为500</param>
        /// <param name="FeesStartDate">收费开始时间</param>
        /// <param name="FeesEndDate">收费结束时间</param>
        public void HSPR_ContractFeesCompDep_Init(string UserCode, string CommIDs, string CommNames, string FeesStartDate, string FeesEndDate)
        {
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_ContractFeesCompDep_Init";
            pars.CommandType = CommandType.StoredProcedure;
            // Same argument list, order and sizes as the customer Init; only the procedure name
            // differs.
            pars.ProcParamters = "@UserCode,@CommIDs,@CommNames,@FeesStartDate,@FeesEndDate";

            pars.Add("UserCode", UserCode, 20);
            pars.Add("CommIDs", CommIDs, 200);
            pars.Add("CommNames", CommNames, 500);
            pars.Add("FeesStartDate", FeesStartDate, SqlDbType.DateTime);
            pars.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);

            DAccess.Excute(pars);

            Dispose();
        }

        /// <summary>
        /// 已收费部门核算
        /// </summary>
        /// <param name="UserCode">操作员编码</param>
        /// <param name="CommIDs">"项目编码"，用","隔开，最大长度为200</param>
        /// <param name="CommNames">"项目名称"，用","隔开，最大长度为500</param>
        /// <param name="FeesStartDate">收费开始时间</param>
        /// <param name="FeesEndDate">收费结束时间</param>
        public void HSPR_ContractFeesCompDep_Stat(string UserCode, string CommIDs, string CommNames, string FeesStartDate, string FeesEndDate)
        {
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_ContractFeesCompDep_Stat";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@UserCode,@CommIDs,@CommNames,@FeesStartDate,@FeesEndDate";

            pars.Add("UserCode", UserCode, 20);
            pars.Add("CommIDs", CommIDs, 200);
            pars.Add("CommNames", CommNames, 500);
            pars.Add("FeesStartDate", FeesStartDate, SqlDbType.DateTime);
            pars.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);

            // As in the customer Stat, Dispose() is reached only if Excute returns without
            // throwing.
            DAccess.Excute(pars);

            Dispose();
        }

        /// <summary>
        /// 已收费部门核算结果
        /// </summary>
        public DataTable HSPR_ContractFeesCompDepStat_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string ptbName = "View_HSPR_ContractFeesCompDepStat_Filter";
            string pfldName = "*";
            string pstrSortstr = "StatID";
            // Department results use the same StatID sort and key, and the same pOrderType 0, as
            // the customer results.
            int pOrderType = 0;
            string pstrWhere = "";
            string pMaxfldName = "StatID";
            int IsReCount = 0;
            pstrWhere = " ";
            pstrWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ptbName, pfldName, PageSize, PageNo, pstrSortstr, pOrderType, pstrWhere, pMaxfldName, IsReCount);
            return dt;
        }

        /// <summary>
        /// 根据核算结果，进行筛选，查询"已收费部门核算"结果
        /// </summary>
        public DataTable HSPR_ContractFeesCompDepStat_Filter(string SQLEx)
        {
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_ContractFeesCompDepStat_Filter";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@SQLEx";
            pars.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(pars);
            Dispose();
            return dt;
        }

        #endregion

    }
}
