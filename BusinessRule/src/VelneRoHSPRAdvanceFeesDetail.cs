/*
 * Stores, updates, deletes and queries advance fee detail rows for a partial VelneRo class, and
 * each method hands one parameter set to DAccess. The base insert, update, delete and filter
 * methods let an RDAHSPRAdvanceFeesDetail object build the SQL from a TbHSPRAdvanceFeesDetail
 * item, and the DbParamtersEnum value chosen selects the statement. The summary and multi-search
 * methods instead build stored procedure calls by hand. The paged methods differ only in the view
 * they pass to GetProcCutPages. Insert relies on the private GetMaxNum query to fill RecdID first,
 * and most methods call Dispose() after their database call, though the paged methods and
 * GetMaxNum do not.
 */
using System;
using System.Data;

using RuleDataAchieve;
using RuleDataAchieve.Charges;
using KernelDev.DataAccess;
using DBComTables.Charges;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 业主付费(数据入库)
        /// </summary>
        public void HSPR_AdvanceFeesDetail_Base_Insert(ref TbHSPRAdvanceFeesDetail Item)
        {
            // RecdID comes from the GetMaxNum query run for Item.CommID with an empty extra
            // condition, and is written into Item before the insert parameters are built. If that
            // query returns no row or an unconvertible value, the id is 0. Item is passed by ref,
            // so the caller's variable holds the assigned RecdID afterwards.
            long intMaxNo = this.HSPR_AdvanceFeesDetail_GetMaxNum(Item.CommID, "");
            Item.RecdID = intMaxNo;
            RDAHSPRAdvanceFeesDetail RDA = new RDAHSPRAdvanceFeesDetail();
            RDA.Item = Item;
            // The Insert mode makes the RDA object build the insert statement from the item, so
            // RecdID has to be set before this line runs.
            DbParamters nDbPar = RDA.SQLParamters(DbParamtersEnum.Insert);
            // Dispose() runs on this VelneRo instance only after the insert statement has
            // executed.
            DAccess.Excute(nDbPar); Dispose();
        }
        /// <summary>
        /// 费用明细表(数据更新)
        /// </summary>
        public void HSPR_AdvanceFeesDetail_Base_Update(ref TbHSPRAdvanceFeesDetail Item)
        {
            RDAHSPRAdvanceFeesDetail RDA = new RDAHSPRAdvanceFeesDetail();
            RDA.Item = Item;

            // Update follows the same RDA path as insert but uses DbParamtersEnum.Update and does
            // no id lookup, so the RecdID already in Item is used as it is.
            DbParamters nDbPar = RDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(nDbPar); Dispose();
        }
        /// <summary>
        /// 费用明细表-删除(数据删除)
        /// </summary>
        public void HSPR_AdvanceFeesDetail_Base_Delete(long RecdID)
        {
            RDAHSPRAdvanceFeesDetail RDA = new RDAHSPRAdvanceFeesDetail();
            // Only RecdID is set on the RDA object's own item before the Delete parameters are
            // built; this method fills in no other field.
            RDA.Item.RecdID = RecdID;

            DbParamters nDbPar = RDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(nDbPar); Dispose();
        }
        /// <summary>
        /// 基础过滤--费用明细表(费用)
        /// </summary>
        public DataTable HSPR_AdvanceFeesDetail_Base_Filter(ref TbHSPRAdvanceFeesDetail Item)
        {
            RDAHSPRAdvanceFeesDetail RDA = new RDAHSPRAdvanceFeesDetail();
            RDA.Item = Item;

            DbParamters nDbPar = RDA.SQLParamters(DbParamtersEnum.Filter);
            // The table is kept in a local before Dispose() runs, and that local is what the
            // caller gets back.
            DataTable ResultTable = DAccess.DataTable(nDbPar); Dispose(); return ResultTable;
        }
        /// <summary>
        /// 基础过滤--费用明细表(押金)
        /// </summary>
        public DataTable HSPR_FeesTDetail_Base_Filter(ref TbHSPRAdvanceFeesDetail Item)
        {
            RDAHSPRAdvanceFeesDetail RDA = new RDAHSPRAdvanceFeesDetail();
            RDA.Item = Item;

            // ListFilter is a different DbParamtersEnum mode on the same RDA class and item, so
            // this method and the Filter method above differ only in the query the RDA object
            // builds.
            DbParamters nDbPar = RDA.SQLParamters(DbParamtersEnum.ListFilter);
            DataTable ResultTable = DAccess.DataTable(nDbPar); Dispose(); return ResultTable;
        }
        /// 获得ID最大值
        /// strSQL 格式为 And  ....
        private long HSPR_AdvanceFeesDetail_GetMaxNum(int CommID, string strSQL)
        {
            // MaxNum starts at 0, and that is the value returned when the query yields no rows or
            // when its first cell cannot be converted.
            long MaxNum = 0;
            RDAHSPRAdvanceFeesDetail RDA = new RDAHSPRAdvanceFeesDetail();
            RDA.Item.CommID = CommID;
            // strSQL goes into SQLEx unchanged; the insert path passes an empty string here.
            RDA.Item.SQLEx = strSQL;
            DbParamters nDbPar = RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable T = DAccess.DataTable(nDbPar);
            if (T.Rows.Count > 0)
            {
                try
                {
                    // The first cell is read through ToString(). A DBNull cell gives an empty
                    // string, so Convert.ToInt64 throws FormatException, the empty catch swallows
                    // it, and MaxNum stays 0. A cell holding 57 gives 57.
                    MaxNum = Convert.ToInt64(T.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // The lookup table is disposed here, but unlike the public methods this one does not
            // call Dispose() on the instance.
            T.Dispose();
            return MaxNum;
        }

        /// <summary>
        /// 费用明细表
        /// </summary>
        public DataTable HSPR_AdvanceFeesDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // The paged listing reads this view and uses RecdID both as the key column with
            // Sort1OrderByDesc 1 and as the second sort field with flag 0.
            string FilesView = "view_HSPR_AdvanceFeesDetail_Filter";
            string FilesFields = "*";
            string ID1Name = "RecdID";
            int Sort1OrderByDesc = 1;
            string SQLEx1 = "";
            string Sort2OrderField = "RecdID";
            int Sort2OrderByDesc = 0;

            // The caller's condition is sent with a leading space, so "and CommID=5" becomes " and
            // CommID=5". A null SQLEx becomes just " ", because string concatenation treats null
            // as empty.
            SQLEx1 = " ";
            SQLEx1 += SQLEx;
            // GetProcCutPages takes Counts before pageCount and PageSize before PageNo, which is
            // the reverse of this method's own parameter order. Swapping either pair here would
            // mix up the totals or the paging.
            dt = GetProcCutPages(out Counts, out pageCount, FilesView, FilesFields, PageSize, PageNo, ID1Name,
                Sort1OrderByDesc, SQLEx1, Sort2OrderField, Sort2OrderByDesc);
            return dt;
        }

        /// <summary>
        /// 小计
        /// </summary>
        public DataTable HSPR_AdvanceFeesDetail_Summary(long RecdID)
        {
            // The summary comes from a stored procedure that takes RecdID as a BigInt;
            // ProcParamters lists the names in the same order as the Add calls.
            DbParamters sqlPr = new DbParamters();
            sqlPr.CommandText = "Proc_HSPR_AdvanceFeesDetail_Summary";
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
        public DataTable HSPR_AdvanceFeesDetail_Search_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // The paging call is the same as in HSPR_AdvanceFeesDetail_CutPage, except that it
            // reads the search filter view.
            string FilesView = "view_HSPR_AdvanceFeesDetail_SearchFilter";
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
        public DataTable HSPR_AdvanceFeesDetail_MultiSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize,
            string strFlag)
        {
            DataTable dt = null;
            // strFlag is appended to the view name, so a flag of "2" reads
            // view_HSPR_AdvanceFeesDetail_MultiSearchFilter2, while a null or empty flag reads the
            // base view.
            string FilesView = "view_HSPR_AdvanceFeesDetail_MultiSearchFilter" + strFlag;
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
        public DataTable HSPR_AdvanceFeesDetail_SearchFilter(string strSQL)
        {
            RDAHSPRAdvanceFeesDetail RDA = new RDAHSPRAdvanceFeesDetail();
            RDA.Item.SQLEx = strSQL;
            // Only SQLEx is set on the RDA item before the SearchFilter parameters are built.
            DbParamters nDbPar = RDA.SQLParamters(DbParamtersEnum.SearchFilter);
            DataTable ResultTable = DAccess.DataTable(nDbPar); Dispose(); return ResultTable;
        }

        /// <summary>
        /// 多功能筛选
        /// </summary>
        public DataTable HSPR_AdvanceFeesDetail_MultiSearchFilter(string SQLEx, string strFlag)
        {
            DbParamters sqlPr = new DbParamters();
            sqlPr.CommandText = "Proc_HSPR_AdvanceFeesDetail_MultiSearchFilter";
            sqlPr.CommandType = CommandType.StoredProcedure;
            sqlPr.ProcParamters = "@SQLEx,@Flag";
            // Here the third argument of Add is an int length, 4000 for SQLEx and 30 for Flag,
            // rather than the SqlDbType used in the summary call above.
            sqlPr.Add("SQLEx", SQLEx, 4000);
            sqlPr.Add("Flag", strFlag,30);

            DataTable ResultTable = DAccess.DataTable(sqlPr);
            Dispose();
            return ResultTable;
        }

        /// <summary>
        /// Pages the bill-use view with the same RecdID keys and sort flags as the other paged
        /// listings in this class.
        /// </summary>
        public DataTable HSPR_AdvanceFeesDetail_BillUse_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string FilesView = "view_HSPR_AdvanceFeesDetail_BillUseFilter";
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

    }
}
