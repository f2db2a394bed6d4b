/*
 * Queries fee detail data for a partial VelneRo class and changes the cost type of a single fee
 * row. Filters go through an RDAHSPRFeesDetail object, paged listings through GetProcCutPages, and
 * searches and totals through stored procedure calls built by hand. Each paged method picks a view
 * name, in some cases with a flag appended, and passes the caller's condition text with a leading
 * space. The matching SumFilter methods send a condition and a flag to separate stored procedures.
 * A cost-type change uses two procedures: one reports an error message through an output
 * parameter, and the other returns its message as the first cell of its result.
 */
using System;
using System.Text;
using System.Data;

using DBComTables.Charges;
using RuleDataAchieve;
using RuleDataAchieve.Charges;
using KernelDev.DataAccess;
using DBComTables;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 基础过滤--费用明细表(费用)
        /// </summary>
        public DataTable HSPR_FeesDetail_Base_Filter(ref TbHSPRFeesDetail Item)
        {
            RDAHSPRFeesDetail RDA = new RDAHSPRFeesDetail();
            RDA.Item = Item;

            // The Filter mode of DbParamtersEnum makes the RDA object build the query from the
            // caller's Item; the table is captured before Dispose() runs.
            DbParamters nDbPar = RDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable ResultTable = DAccess.DataTable(nDbPar); Dispose(); return ResultTable;
        }
        /// <summary>
        /// 基础过滤--费用明细表(押金)
        /// </summary>
        public DataTable HSPR_FeesTDetail_Base_Filter(ref TbHSPRFeesDetail Item)
        {
            RDAHSPRFeesDetail RDA = new RDAHSPRFeesDetail();
            RDA.Item = Item;

            // ListFilter selects a different query than Filter on the same RDA class and item, and
            // that mode is the only difference between the two methods.
            DbParamters nDbPar = RDA.SQLParamters(DbParamtersEnum.ListFilter);
            DataTable ResultTable = DAccess.DataTable(nDbPar); Dispose(); return ResultTable;
        }
        /// 获得ID最大值
        /// strSQL 格式为 And  ....
        private long HSPR_FeesDetail_GetMaxNum(int CommID, string strSQL)
        {
            // MaxNum starts at 0, and that value is returned when the query has no rows or its
            // first cell does not convert.
            long MaxNum = 0;
            RDAHSPRFeesDetail RDA = new RDAHSPRFeesDetail();
            RDA.Item.CommID = CommID;
            RDA.Item.SQLEx = strSQL;
            DbParamters nDbPar = RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable T = DAccess.DataTable(nDbPar);
            if (T.Rows.Count > 0)
            {
                try
                {
                    // A DBNull first cell gives an empty string, which makes Convert.ToInt64 throw
                    // FormatException. The empty catch swallows the exception and leaves 0. A cell
                    // holding 120 yields 120.
                    MaxNum = Convert.ToInt64(T.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the lookup table is disposed here; this method does not call Dispose() on the
            // instance.
            T.Dispose();
            return MaxNum;
        }

        /// <summary>
        /// 费用明细表
        /// </summary>
        public DataTable HSPR_FeesDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // The main fee detail listing reads this view, with RecdID as the key column and as
            // the second sort field.
            string FilesView = "view_HSPR_FeesDetail_Filter";
            string FilesFields = "*";
            string ID1Name = "RecdID";
            int Sort1OrderByDesc = 1;
            string SQLEx1 = "";
            string Sort2OrderField = "RecdID";
            int Sort2OrderByDesc = 0;

            // The condition gets a leading space, so "and CommID=3" is sent as " and CommID=3",
            // and a null SQLEx is sent as " ".
            SQLEx1 = " ";
            SQLEx1 += SQLEx;
            // The argument order of GetProcCutPages differs from this method's own parameters:
            // Counts comes before pageCount, and PageSize before PageNo.
            dt = GetProcCutPages(out Counts, out pageCount, FilesView, FilesFields, PageSize, PageNo, ID1Name,
                Sort1OrderByDesc, SQLEx1, Sort2OrderField, Sort2OrderByDesc);
            return dt;
        }
        /// <summary>
        /// 费用明细表
        /// </summary>
        public DataTable HSPR_FeesDetail_Commiss_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // The paging is the same as in HSPR_FeesDetail_CutPage but runs over
            // view_HSPR_FeesDetail_CommissFilter.
            string FilesView = "view_HSPR_FeesDetail_CommissFilter";
            string FilesFields = "*";
            string ID1Name = "RecdID";
            int Sort1OrderByDesc = 1;
            string SQLEx1 = "";
            string Sort2OrderField = "RecdID";
            int Sort2OrderByDesc = 0;

            SQLEx1 = " ";
            SQLEx1 += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, FilesView, FilesFields, PageSize, PageNo, ID1Name,
                Sort1OrderByDesc, SQLEx1, Sort2OrderField, Sort2OrderByDesc);
            return dt;
        }

        /// <summary>
        /// 小计
        /// </summary>
        public DataTable HSPR_FeesDetail_Summary(long RecdID)
        {
            // Fetches the summary from a stored procedure keyed by a single RecdID, sent as
            // BigInt.
            DbParamters sqlPr = new DbParamters();
            sqlPr.CommandText = "Proc_HSPR_FeesDetail_Summary";
            sqlPr.CommandType = CommandType.StoredProcedure;
            sqlPr.ProcParamters = "@RecdID";
            sqlPr.Add("RecdID", RecdID, SqlDbType.BigInt);
            DataTable ResultTable = DAccess.DataTable(sqlPr);
            Dispose();
            return ResultTable;
        }

        /// <summary>
        /// 费用明细筛选
        /// </summary>
        public DataTable HSPR_FeesDetail_Search_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // The search listing pages this view with the same keys and sort flags as the main
            // listing.
            string FilesView = "view_HSPR_FeesDetail_SearchFilter";
            string FilesFields = "*";
            string ID1Name = "RecdID";
            int Sort1OrderByDesc = 1;
            string SQLEx1 = "";
            string Sort2OrderField = "RecdID";
            int Sort2OrderByDesc = 0;

            SQLEx1 = " ";
            SQLEx1 += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, FilesView, FilesFields, PageSize, PageNo, ID1Name,
                Sort1OrderByDesc, SQLEx1, Sort2OrderField, Sort2OrderByDesc);
            return dt;
        }

        /// <summary>
        /// 多功能筛选
        /// </summary>
        public DataTable HSPR_FeesDetail_MultiSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize,
            string strFlag)
        {
            DataTable dt = null;
            // strFlag is appended to the view name, so a flag of "1" reads
            // view_HSPR_FeesDetail_MultiSearchFilter1, and a null flag reads the base name.
            string FilesView = "view_HSPR_FeesDetail_MultiSearchFilter" + strFlag;
            string FilesFields = "*";
            string ID1Name = "RecdID";
            // Sort1OrderByDesc is 0 here, while the plain, Commiss, search and bill-use listings
            // in this file pass 1.
            int Sort1OrderByDesc = 0;
            string SQLEx1 = "";
            string Sort2OrderField = "RecdID";
            int Sort2OrderByDesc = 0;

            SQLEx1 = " ";
            SQLEx1 += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, FilesView, FilesFields, PageSize, PageNo, ID1Name,
                Sort1OrderByDesc, SQLEx1, Sort2OrderField, Sort2OrderByDesc);
            return dt;
        }

        /// <summary>
        /// 多功能筛选 应收预收未收
        /// </summary>
        public DataTable HSPR_PreCostsDetailRece_MultiSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize,
            string strFlag)
        {
            DataTable dt = null;
            // As in the multi-search above, the flag is appended to the view name and the first
            // sort flag is 0.
            string FilesView = "view_HSPR_PreCostsDetailRece_MultiSearchFilter" + strFlag;
            string FilesFields = "*";
            string ID1Name = "RecdID";
            int Sort1OrderByDesc = 0;
            string SQLEx1 = "";
            string Sort2OrderField = "RecdID";
            int Sort2OrderByDesc = 0;

            SQLEx1 = " ";
            SQLEx1 += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, FilesView, FilesFields, PageSize, PageNo, ID1Name,
                Sort1OrderByDesc, SQLEx1, Sort2OrderField, Sort2OrderByDesc);
            return dt;
        }

        /// <summary>
        /// 统收统退中 多功能筛选
        /// </summary>
        public DataTable HSPR_FeesReceipts_MultiSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize,
            string strFlag)
        {
            DataTable dt = null;
            string FilesView = "view_HSPR_FeesReceipts_MultiSearchFilter" + strFlag;
            string FilesFields = "*";
            // This listing uses ReceID instead of RecdID, both as the key column and as the second
            // sort field.
            string ID1Name = "ReceID";
            int Sort1OrderByDesc = 0;
            string SQLEx1 = "";
            string Sort2OrderField = "ReceID";
            int Sort2OrderByDesc = 0;

            SQLEx1 = " ";
            SQLEx1 += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, FilesView, FilesFields, PageSize, PageNo, ID1Name,
                Sort1OrderByDesc, SQLEx1, Sort2OrderField, Sort2OrderByDesc);
            return dt;
        }

        /// <summary>
        /// 多功能筛选合计项
        /// </summary>
        public DataTable HSPR_FeesDetail_MultiSearchSumFilter(string SQLEx, string Flag)
        {
            DbParamters sqlPr = new DbParamters();
            // Totals come from a separate stored procedure that takes the same SQLEx and Flag pair
            // as the multi-search, with lengths 4000 and 30.
            sqlPr.CommandText = "Proc_HSPR_FeesDetail_MultiSearchSumFilter";
            sqlPr.CommandType = CommandType.StoredProcedure;
            sqlPr.ProcParamters = "@SQLEx,@Flag";
            sqlPr.Add("SQLEx", SQLEx, 4000);
            sqlPr.Add("Flag", Flag, 30);

            DataTable ResultTable = DAccess.DataTable(sqlPr);
            Dispose();
            return ResultTable;
        }

        /// <summary>
        /// 多功能筛选应收预收未收合计项
        /// </summary>
        public DataTable HSPR_PreCostsDetailRece_MultiSearchSumFilter(string SQLEx, string Flag)
        {
            DbParamters sqlPr = new DbParamters();
            // Uses the same parameter pair and lengths as the sum filter above, sent to the
            // PreCostsDetailRece sum procedure.
            sqlPr.CommandText = "Proc_HSPR_PreCostsDetailRece_MultiSearchSumFilter";
            sqlPr.CommandType = CommandType.StoredProcedure;
            sqlPr.ProcParamters = "@SQLEx,@Flag";
            sqlPr.Add("SQLEx", SQLEx, 4000);
            sqlPr.Add("Flag", Flag, 30);

            DataTable ResultTable = DAccess.DataTable(sqlPr);
            Dispose();
            return ResultTable;
        }

        /// <summary>
        /// 统收统退中 多功能筛选合计项
        /// </summary>
        public DataTable HSPR_FeesReceipts_MultiSearchSumFilter(string SQLEx, string Flag)
        {
            DbParamters sqlPr = new DbParamters();
            // Sends the condition and flag to the FeesReceipts sum procedure, matching the
            // ReceID-keyed paged listing above.
            sqlPr.CommandText = "Proc_HSPR_FeesReceipts_MultiSearchSumFilter";
            sqlPr.CommandType = CommandType.StoredProcedure;
            sqlPr.ProcParamters = "@SQLEx,@Flag";
            sqlPr.Add("SQLEx", SQLEx, 4000);
            sqlPr.Add("Flag", Flag, 30);

            DataTable ResultTable = DAccess.DataTable(sqlPr);
            Dispose();
            return ResultTable;
        }

        /// <summary>
        /// 上月应收 多功能筛选
        /// </summary>
        public DataTable HSPR_PreCostsDetail_MultiSearchSumFilter(string SQLEx, string Flag)
        {
            DbParamters sqlPr = new DbParamters();
            // Sends the same SQLEx and Flag pair to the PreCostsDetail sum procedure, which is a
            // different procedure from the PreCostsDetailRece one above.
            sqlPr.CommandText = "Proc_HSPR_PreCostsDetail_MultiSearchSumFilter";
            sqlPr.CommandType = CommandType.StoredProcedure;
            sqlPr.ProcParamters = "@SQLEx,@Flag";
            sqlPr.Add("SQLEx", SQLEx, 4000);
            sqlPr.Add("Flag", Flag, 30);

            DataTable ResultTable = DAccess.DataTable(sqlPr);
            Dispose();
            return ResultTable;
        }

        /// <summary>
        /// Pages the bill-use view with RecdID keys and a first sort flag of 1.
        /// </summary>
        public DataTable HSPR_FeesDetail_BillUse_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string FilesView = "view_HSPR_FeesDetail_BillUseFilter";
            string FilesFields = "*";
            string ID1Name = "RecdID";
            int Sort1OrderByDesc = 1;
            string SQLEx1 = "";
            string Sort2OrderField = "RecdID";
            int Sort2OrderByDesc = 0;

            SQLEx1 = " ";
            SQLEx1 += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, FilesView, FilesFields, PageSize, PageNo, ID1Name,
                Sort1OrderByDesc, SQLEx1, Sort2OrderField, Sort2OrderByDesc);
            return dt;
        }

        /// <summary>
        /// 筛选
        /// </summary>
        public DataTable HSPR_FeesDetail_SearchFilter(string strSQL)
        {
            RDAHSPRFeesDetail RDA = new RDAHSPRFeesDetail();
            // Only SQLEx is set on the RDA item before the SearchFilter parameters are built.
            RDA.Item.SQLEx = strSQL;
            DbParamters nDbPar = RDA.SQLParamters(DbParamtersEnum.SearchFilter);
            DataTable ResultTable = DAccess.DataTable(nDbPar); Dispose(); return ResultTable;
        }

        /// <summary>
        /// 多功能筛选
        /// </summary>
        public DataTable HSPR_FeesDetail_MultiSearchFilter(string SQLEx, string strFlag)
        {
            DbParamters sqlPr = new DbParamters();
            // This is the unpaged counterpart of the multi-search listing: the flag goes to the
            // procedure as @Flag rather than being appended to a view name.
            sqlPr.CommandText = "Proc_HSPR_FeesDetail_MultiSearchFilter";
            sqlPr.CommandType = CommandType.StoredProcedure;
            sqlPr.ProcParamters = "@SQLEx,@Flag";
            sqlPr.Add("SQLEx", SQLEx, 4000);
            sqlPr.Add("Flag", strFlag, 30);

            DataTable ResultTable = DAccess.DataTable(sqlPr);
            Dispose();
            return ResultTable;
        }

        /// <summary>
        /// 多功能筛选中 应收预收未收
        /// </summary>
        public DataTable HSPR_PreCostsDetailRece_MultiSearchFilter(string SQLEx, string strFlag)
        {
            DbParamters sqlPr = new DbParamters();
            sqlPr.CommandText = "Proc_HSPR_PreCostsDetailRece_MultiSearchFilter";
            sqlPr.CommandType = CommandType.StoredProcedure;
            sqlPr.ProcParamters = "@SQLEx,@Flag";
            sqlPr.Add("SQLEx", SQLEx, 4000);
            sqlPr.Add("Flag", strFlag, 30);

            DataTable ResultTable = DAccess.DataTable(sqlPr);
            Dispose();
            return ResultTable;
        }

        /// <summary>
        /// Takes only the condition text and calls the PaidPrecAll filter procedure, without the
        /// Flag parameter the multi-search procedures receive.
        /// </summary>
        public DataTable HSPR_FeesDetailPaidPrecAllFilter(string SQLEx)
        {
            DbParamters sqlPr = new DbParamters();
            sqlPr.CommandText = "Proc_HSPR_FeesDetail_PaidPrecAllFilter";
            sqlPr.CommandType = CommandType.StoredProcedure;
            sqlPr.ProcParamters = "@SQLEx";
            sqlPr.Add("SQLEx", SQLEx, 4000);

            DataTable ResultTable = DAccess.DataTable(sqlPr);
            Dispose();
            return ResultTable;
        }

         /// <summary>
        /// 统收统退中 多功能筛选
        /// </summary>
        public DataTable HSPR_FeesReceipts_MultiSearchFilter(string SQLEx, string strFlag)
        {
            DbParamters sqlPr = new DbParamters();
            sqlPr.CommandText = "Proc_HSPR_FeesReceipts_MultiSearchFilter";
            sqlPr.CommandType = CommandType.StoredProcedure;
            sqlPr.ProcParamters = "@SQLEx,@Flag";
            sqlPr.Add("SQLEx", SQLEx, 4000);
            sqlPr.Add("Flag", strFlag, 30);

            DataTable ResultTable = DAccess.DataTable(sqlPr);
            Dispose();
            return ResultTable;
        }

        /// <summary>
        /// 共用-修改费用类型是否正确
        /// </summary>
        /// <param name="CommID">小区id</param>
        /// <param name="RecdID">费用明细id</param>
        /// <returns>null=费用类型正确,else=错误原因</returns>
        public string HSPR_FeesDetail_EditCostIsCheck(int CommID, long RecdID)
        {
            // backErrorMsg starts as an empty string but is replaced by whatever GetString reads
            // from @ErrorMsg.
            string backErrorMsg = "";
            DbParamters sqlPr = new DbParamters();
            sqlPr.CommandText = "Proc_HSPR_FeesDetail_EditCostIsCheck";
            sqlPr.CommandType = CommandType.StoredProcedure;
            sqlPr.ProcParamters = "@CommID,@RecdID";
            sqlPr.Add("CommID", CommID, SqlDbType.Int);
            sqlPr.Add("RecdID", RecdID, SqlDbType.BigInt);

            // The call is prepared first. Then @ErrorMsg is registered as an NVarChar(200) output
            // parameter, and then DataTable() with no argument runs the prepared call.
            DAccess.PrepareCall(sqlPr);
            DAccess.RegisterOutParameter("@ErrorMsg", SqlDbType.NVarChar, 200);
            DataTable ResultTable = DAccess.DataTable();
            // The message is read only after the procedure has run, because an output parameter
            // has no value before execution.
            backErrorMsg = DAccess.GetString("ErrorMsg");
            Dispose();
            return backErrorMsg;
        }

        /// <summary>
        /// 共用-修改费用程序
        /// </summary>
        /// <param name="CommID">小区id</param>
        /// <param name="RecdID">费用id</param>
        /// <returns>'' = 正常，else 报错</returns>
        public string HSPR_FeesDetail_EditCost(int CommID, long RecdID, long NewCostID)
        {
            string BackErrorMsg = "";
            DbParamters sqlPr = new DbParamters();
            sqlPr.CommandText = "Proc_HSPR_FeesDetail_EditCost";
            sqlPr.CommandType = CommandType.StoredProcedure;
            sqlPr.ProcParamters = "@CommID,@RecdID,@NewCostID";
            sqlPr.Add("CommID", CommID, SqlDbType.Int);
            sqlPr.Add("RecdID", RecdID, SqlDbType.BigInt);
            sqlPr.Add("NewCostID", NewCostID, SqlDbType.BigInt);
            // The procedure's answer is the first cell of its first row. With no rows the method
            // returns an empty string, and a DBNull cell also becomes empty through ToString().
            DataTable T = DAccess.DataTable(sqlPr);
            if (T.Rows.Count > 0)
            {
                BackErrorMsg = T.Rows[0][0].ToString();
            }
            // Both the result table and this instance are disposed before the message is returned.
            T.Dispose();
            Dispose();
            return BackErrorMsg;
        }
    }
}
