/*
 * Runs the database side of refund records by calling paging views, stored procedures and
 * per-table parameter builders through the shared DAccess object. Paged lists go through
 * GetProcCutPages, which gets a view name, its key and order columns, and a caller-supplied
 * condition fragment; it returns one page and fills the total and page counts. Single-record
 * insert, update, delete and filter calls hand an Item to an RDA* helper, which builds a
 * DbParamters for the chosen DbParamtersEnum operation. Other calls build the stored-procedure
 * parameters inline. Nearly every data method ends with this.Dispose(); the paging methods and the
 * two private GetMaxNum helpers do not. HSPR_OffsetPre_Base_Insert first reads the next key
 * through HSPR_OffsetPre_GetMaxNum and only then inserts.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using KernelDev;
using KernelDev.DataAccess;
using RuleDataAchieve;
using DBComTables;
using RuleDataAchieve.Charges;
using DBComTables.Charges;

namespace BusinessRule
{
    /// <summary>
    /// 根据业务层的设计业务执行类
    /// </summary>
    public partial class VelneRo
    {
        #region 实时退费

        /// <summary>
        /// Returns one page from view_HSPR_PreCostsDetail_Filter, keyed and ordered on RecdID. Both
        /// out values come from GetProcCutPages, and Counts is passed to it before pageCount. Every
        /// *_CutPage method in this class follows the same pattern and changes only the view, key,
        /// sort flag and order column.
        /// </summary>
        public DataTable HSPR_PreCostsDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable mydt = null;

            // The source handed to GetProcCutPages is a view name, not a stored procedure, even
            // though the variable is called procName.
            string procName = "view_HSPR_PreCostsDetail_Filter";
            string procParams = "*";
            // The key column and the order column are both RecdID here, and the sort flag is 1.
            // Other paging methods pass 0 with different columns.
            string strPrimary = "RecdID";
            int strSort = 1;
            string strWhere = "";
            string strOrder = "RecdID";
            int strGroup = 0;

            // strWhere starts as a single space so that SQLEx is joined after a separator. If
            // SQLEx is empty, the condition is just " ".
            strWhere = " ";

            // SQLEx is added exactly as given, so the caller must pass a complete, well-formed
            // condition fragment that the view's columns can satisfy.
            strWhere += SQLEx;

            //条件SQL
            mydt = this.GetProcCutPages(out Counts, out pageCount, procName, procParams, PageSize, PageNo, strPrimary, strSort, strWhere, strOrder, strGroup);


            return mydt;
        }

        /// <summary>
        /// Works like HSPR_PreCostsDetail_CutPage but reads view_HSPR_PreCostsDetail_BillUseFilter,
        /// with the same RecdID key, order and sort flag 1.
        /// </summary>
        public DataTable HSPR_PreCostsDetail_BillUse_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable mydt = null;

            string procName = "view_HSPR_PreCostsDetail_BillUseFilter";
            string procParams = "*";
            string strPrimary = "RecdID";
            int strSort = 1;
            string strWhere = "";
            string strOrder = "RecdID";
            int strGroup = 0;

            strWhere = " ";

            strWhere += SQLEx;

            //条件SQL
            mydt = this.GetProcCutPages(out Counts, out pageCount, procName, procParams, PageSize, PageNo, strPrimary, strSort, strWhere, strOrder, strGroup);


            return mydt;
        }

        /// <summary>
        /// Works like the two methods above but pages over view_HSPR_PreCostsDetail_ReceiveFilter,
        /// again keyed and ordered on RecdID.
        /// </summary>
        public DataTable HSPR_PreCostsDetail_Receive_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable mydt = null;

            string procName = "view_HSPR_PreCostsDetail_ReceiveFilter";
            string procParams = "*";
            string strPrimary = "RecdID";
            int strSort = 1;
            string strWhere = "";
            string strOrder = "RecdID";
            int strGroup = 0;

            strWhere = " ";

            strWhere += SQLEx;

            //条件SQL
            mydt = this.GetProcCutPages(out Counts, out pageCount, procName, procParams, PageSize, PageNo, strPrimary, strSort, strWhere, strOrder, strGroup);


            return mydt;
        }

        /// <summary>
        /// 退费作废
        /// </summary>
        /// <param name="RecdID"></param>
        public void HSPR_PreCostsDetail_Repeal(Int64 RecdID)
        {
            // The parameters are built by hand here rather than through an RDA* helper.
            // CommandText names the stored procedure, and CommandType marks it as one.
            KernelDev.DataAccess.DbParamters dbparams = new KernelDev.DataAccess.DbParamters();
            dbparams.CommandText = "Proc_HSPR_PreCostsDetail_Repeal";
            dbparams.CommandType = CommandType.StoredProcedure;
            // ProcParamters lists the procedure's parameter names with an @ prefix. Each name here
            // matches a later Add call, which uses the same name without the @.
            dbparams.ProcParamters = "@RecdID";

            // RecdID is sent as a SQL bigint, which fits the Int64 argument with no narrowing.
            dbparams.Add("RecdID", RecdID, System.Data.SqlDbType.BigInt);

            // Excute runs the procedure without reading any result, so the caller gets no sign of
            // how many rows the repeal touched.
            DAccess.Excute(dbparams);
            // The instance is disposed once the call is done, so each of these methods is meant to
            // run once per VelneRo object.
            this.Dispose();
        }

        /// <summary>
        /// 取结余发票
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_PreCostsDetail_ReceiveFilter(string SQLEx)
        {
            // Calls Proc_HSPR_PreCostsDetail_ReceiveFilter with the condition fragment as its only
            // parameter and returns the result set as a DataTable.
            KernelDev.DataAccess.DbParamters dbparams = new KernelDev.DataAccess.DbParamters();
            dbparams.CommandText = "Proc_HSPR_PreCostsDetail_ReceiveFilter";
            dbparams.CommandType = CommandType.StoredProcedure;
            dbparams.ProcParamters = "@SQLEx";

            // The size argument 200 * 5 gives the SQLEx parameter a declared length of 1000.
            dbparams.Add("SQLEx", SQLEx, 200 * 5);
            DataTable myDataTable = DAccess.DataTable(dbparams);
            this.Dispose();
            return myDataTable;
        }

        /// <summary>
        /// 检查退费作废
        /// </summary>
        /// <param name="RecdID"></param>
        public bool HSPR_PreCostsDetail_CheckRepeal(Int64 RecdID)
        {
            // Asks Proc_HSPR_PreCostsDetail_CheckRepeal for a count and returns true only when
            // that count is exactly 1.
            bool CanSavePre = false;
            // RecordCount starts at 1. So when the procedure returns no rows, or its first cell
            // cannot be parsed, the method falls through to true.
            int RecordCount = 1;
            KernelDev.DataAccess.DbParamters dbparams = new KernelDev.DataAccess.DbParamters();
            dbparams.CommandText = "Proc_HSPR_PreCostsDetail_CheckRepeal";
            dbparams.CommandType = CommandType.StoredProcedure;
            dbparams.ProcParamters = "@RecdID";

            dbparams.Add("RecdID", RecdID, System.Data.SqlDbType.BigInt);

            DataTable myDataTable = DAccess.DataTable(dbparams);

            // An empty result skips parsing and keeps the default of 1.
            if (myDataTable.Rows.Count > 0)
            {
                try
                {
                    // Reads only the first column of the first row. A DBNull cell becomes ""
                    // through ToString, Convert.ToInt32 throws on it, and the empty catch leaves
                    // RecordCount at 1.
                    RecordCount = Convert.ToInt32(myDataTable.Rows[0][0].ToString());
                }
                catch { }
            }
            // The table is released before the instance is disposed, because only the bool leaves
            // this method.
            myDataTable.Dispose();
            this.Dispose();
            // For example, a returned 1 gives true, while 0 or 2 gives false. A null or
            // non-numeric cell also gives true through the default.
            if (RecordCount == 1)
            {
                CanSavePre = true;
            }
            else
            {
                CanSavePre = false;
            }
            return CanSavePre;
        }
        #endregion

        #region 形成实时预退


        /// <summary>
        /// Inserts a TbHSPROffsetPre row whose key comes from HSPR_OffsetPre_GetMaxNum for
        /// Item.CommID, with an empty extra condition. Because Item is passed by ref, the caller's
        /// variable holds the new OffsetID afterwards, and the same value is returned.
        /// </summary>
        public Int64 HSPR_OffsetPre_Base_Insert(ref TbHSPROffsetPre Item)
        {
            //不支持多用户，所以获取最大ID的话，如果在大并发中很容易获取相同的ID
            Int64 tempID = HSPR_OffsetPre_GetMaxNum(Item.CommID, "");

            // The key must be set before the helper builds its Insert parameters, or the row would
            // be written with whatever OffsetID the caller had supplied.
            Item.OffsetID = tempID;

            RDAHSPROffsetPre myRuleDataAchieve = new RDAHSPROffsetPre();
            myRuleDataAchieve.Item = Item;
            // SQLParamters(DbParamtersEnum.Insert) builds the full insert call from the Item's
            // fields, so nothing else is added here.
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(dbparams);
            this.Dispose();
            // The return value is the ID that GetMaxNum produced. If GetMaxNum fell back to 0,
            // this is 0 as well.
            return tempID;
        }
        /// <summary>
        /// Sends every field of Item through the helper's Update parameters. Which row is matched
        /// depends on the key fields the caller left in Item.
        /// </summary>
        public void HSPR_OffsetPre_Base_Update(ref TbHSPROffsetPre Item)
        {
            RDAHSPROffsetPre myRuleDataAchieve = new RDAHSPROffsetPre();
            myRuleDataAchieve.Item = Item;
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(dbparams);
            this.Dispose();
        }

        /// <summary>
        /// 删除形成预退
        /// </summary>
        /// <param name="OffsetID"></param>
        public void HSPR_OffsetPre_Base_Delete(Int64 OffsetID)
        {
            // Only the key is set on the helper's own Item. Every other field keeps whatever the
            // new helper starts with, and the Delete parameters are built from that.
            RDAHSPROffsetPre myRuleDataAchieve = new RDAHSPROffsetPre();
            myRuleDataAchieve.Item.OffsetID = OffsetID;
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(dbparams);
            this.Dispose();
        }
        /// <summary>
        /// 查询预退信息
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_OffsetPre_Base_Filter(ref TbHSPROffsetPre Item)
        {
            // Filter parameters are built from the caller's whole Item, so the fields that are
            // filled in decide which rows come back.
            RDAHSPROffsetPre myRuleDataAchieve = new RDAHSPROffsetPre();
            myRuleDataAchieve.Item = Item;
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.Filter);

            DataTable myDataTable = DAccess.DataTable(dbparams);
            this.Dispose();
            return myDataTable;
        }

        /// <summary>
        /// Uses the helper's GetMaxNum operation, restricted to CommID plus the strSQL fragment,
        /// and returns the first cell as an Int64.
        /// </summary>
        private Int64 HSPR_OffsetPre_GetMaxNum(int CommID, string strSQL)
        {
            // 0 is the fallback result when there are no rows or the value cannot be parsed.
            Int64 tempID = 0;
            RDAHSPROffsetPre myRuleDataAchieve = new RDAHSPROffsetPre();
            myRuleDataAchieve.Item.CommID = CommID;
            myRuleDataAchieve.Item.SQLEx = strSQL;
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable myDataTable = DAccess.DataTable(dbparams);
            // With no rows the method returns 0, so a caller that uses the result directly as a
            // key gets 0.
            if (myDataTable.Rows.Count > 0)
            {
                try
                {
                    // A DBNull first cell turns into "", Convert.ToInt64("") throws
                    // FormatException, and the empty catch keeps tempID at 0.
                    tempID = Convert.ToInt64(myDataTable.Rows[0][0].ToString());
                }
                catch { }
            }
            // Only the table is disposed. The instance itself stays usable, so
            // HSPR_OffsetPre_Base_Insert can still build and run its insert after this call.
            myDataTable.Dispose();
            return tempID;
        }

        /// <summary>
        /// 取实时预退分页信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_OffsetPre_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages over view_HSPR_OffsetPre_Filter, keyed and ordered on OffsetID with sort flag
            // 1. Like the other paging methods, it does not dispose the instance.
            DataTable mydt = null;

            string procName = "view_HSPR_OffsetPre_Filter";
            string procParams = "*";
            string strPrimary = "OffsetID";
            int strSort = 1;
            string strWhere = "";
            string strOrder = "OffsetID";
            int strGroup = 0;

            strWhere = " ";

            strWhere += SQLEx;

            //条件SQL
            mydt = this.GetProcCutPages(out Counts, out pageCount, procName, procParams, PageSize, PageNo, strPrimary, strSort, strWhere, strOrder, strGroup);


            return mydt;
        }
        #endregion

        #region 实时预退明细
        /// <summary>
        /// 实时预退明细
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_OffsetPreDetail_Base_Insert(ref TbHSPROffsetPreDetail Item)
        {
            // Inserts a TbHSPROffsetPreDetail built entirely from the caller's Item. Unlike the
            // OffsetPre insert, no key is generated and nothing is returned.
            RDAHSPROffsetPreDetail myRuleDataAchieve = new RDAHSPROffsetPreDetail();
            myRuleDataAchieve.Item = Item;
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(dbparams);
            this.Dispose();
        }

        public void HSPR_OffsetPreDetail_Base_Update(ref TbHSPROffsetPreDetail Item)
        {
            // Update parameters are built from every field of Item, so the caller must leave the
            // key fields identifying the target row.
            RDAHSPROffsetPreDetail myRuleDataAchieve = new RDAHSPROffsetPreDetail();
            myRuleDataAchieve.Item = Item;
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(dbparams);
            this.Dispose();
        }


        /// <summary>
        /// 查询实时预退明细
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_OffsetPreDetail_Base_Filter(ref TbHSPROffsetPreDetail Item)
        {
            // Returns the detail rows that match the filled-in fields of Item, using the helper's
            // Filter operation.
            RDAHSPROffsetPreDetail myRuleDataAchieve = new RDAHSPROffsetPreDetail();
            myRuleDataAchieve.Item = Item;
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.Filter);

            DataTable myDataTable = DAccess.DataTable(dbparams);
            this.Dispose();
            return myDataTable;
        }

        /// <summary>
        /// 取实时预退明细分页信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_OffsetPreDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable mydt = null;

            string procName = "view_HSPR_OffsetPreDetail_Filter";
            string procParams = "*";
            // The key argument names two columns, PreDate then IID, as one comma-separated string,
            // while the order column is IID alone.
            string strPrimary = "PreDate,IID";
            // This method passes sort flag 0, unlike the 1 used by most paging methods in this
            // class.
            int strSort = 0;
            string strWhere = "";
            string strOrder = "IID";
            int strGroup = 0;

            strWhere = " ";

            strWhere += SQLEx;

            //条件SQL
            mydt = this.GetProcCutPages(out Counts, out pageCount, procName, procParams, PageSize, PageNo, strPrimary, strSort, strWhere, strOrder, strGroup);


            return mydt;
        }

        /// <summary>
        /// 取实时预退费用信息分页信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_OffsetPreDetail_Commiss_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable mydt = null;

            string procName = "view_HSPR_OffsetPreDetail_CommissFilter";
            string procParams = "*";
            // Both the key and the order column are PreDate, with sort flag 1.
            string strPrimary = "PreDate";
            int strSort = 1;
            string strWhere = "";
            string strOrder = "PreDate";
            int strGroup = 0;

            strWhere = " ";

            strWhere += SQLEx;

            //条件SQL
            mydt = this.GetProcCutPages(out Counts, out pageCount, procName, procParams, PageSize, PageNo, strPrimary, strSort, strWhere, strOrder, strGroup);


            return mydt;
        }

        /// <summary>
        /// 取实时预退费用信息
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_OffsetPreDetail_CommissFilter(string SQLEx)
        {
            // Calls Proc_HSPR_OffsetPreDetail_CommissFilter with a 1000-length condition parameter
            // and returns its rows unpaged.
            KernelDev.DataAccess.DbParamters dbparams = new KernelDev.DataAccess.DbParamters();
            dbparams.CommandText = "Proc_HSPR_OffsetPreDetail_CommissFilter";
            dbparams.CommandType = CommandType.StoredProcedure;
            dbparams.ProcParamters = "@SQLEx";

            dbparams.Add("SQLEx", SQLEx, 200 * 5);
            DataTable myDataTable = DAccess.DataTable(dbparams);
            this.Dispose();
            return myDataTable;
        }

        /// <summary>
        /// 预退作废
        /// </summary>
        /// <param name="IID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChangeMemo"></param>
        public void HSPR_OffsetPreDetail_Delete(Int64 IID, string UserCode, string ChangeMemo)
        {
            // Calls Proc_HSPR_OffsetPreDetail_Delete with the detail IID, the acting user code and
            // a change memo, so the procedure receives who made the change and why.
            KernelDev.DataAccess.DbParamters dbparams = new KernelDev.DataAccess.DbParamters();
            dbparams.CommandText = "Proc_HSPR_OffsetPreDetail_Delete";
            dbparams.CommandType = CommandType.StoredProcedure;
            dbparams.ProcParamters = "@IID,@UserCode,@ChangeMemo";

            dbparams.Add("IID", IID, System.Data.SqlDbType.BigInt);
            // UserCode is declared with length 20 and ChangeMemo with length 200. These are the
            // sizes the parameters are declared with.
            dbparams.Add("UserCode", UserCode, 20);
            dbparams.Add("ChangeMemo", ChangeMemo, 200);

            DAccess.Excute(dbparams);
            this.Dispose();
        }



        #endregion

        #region 形成实时退费

        /// <summary>
        /// Pages over view_HSPR_OffsetWaiv_Filter, keyed and ordered on OffsetID with sort flag 1.
        /// </summary>
        public DataTable HSPR_OffsetWaiv_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable mydt = null;

            string procName = "view_HSPR_OffsetWaiv_Filter";
            string procParams = "*";
            string strPrimary = "OffsetID";
            int strSort = 1;
            string strWhere = "";
            string strOrder = "OffsetID";
            int strGroup = 0;

            strWhere = " ";

            strWhere += SQLEx;

            //条件SQL
            mydt = this.GetProcCutPages(out Counts, out pageCount, procName, procParams, PageSize, PageNo, strPrimary, strSort, strWhere, strOrder, strGroup);


            return mydt;
        }
        #region 实时退费明细


        /// <summary>
        /// 实时退费明细
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_OffsetWaivDetail_Base_Insert(ref TbHSPROffsetWaivDetail Item)
        {
            // Inserts a TbHSPROffsetWaivDetail exactly as the caller filled it in. No key is
            // generated and nothing is returned.
            RDAHSPROffsetWaivDetail myRuleDataAchieve = new RDAHSPROffsetWaivDetail();
            myRuleDataAchieve.Item = Item;
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(dbparams);
            this.Dispose();
        }

        public void HSPR_OffsetWaivDetail_Base_Update(ref TbHSPROffsetWaivDetail Item)
        {
            // Update parameters come from all of Item's fields through the helper.
            RDAHSPROffsetWaivDetail myRuleDataAchieve = new RDAHSPROffsetWaivDetail();
            myRuleDataAchieve.Item = Item;
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(dbparams);
            this.Dispose();
        }


        /// <summary>
        /// 删除实时退费明细
        /// </summary>
        /// <param name="IID"></param>
        public void HSPR_OffsetWaivDetail_Base_Delete(Int64 IID)
        {
            RDAHSPROffsetWaivDetail myRuleDataAchieve = new RDAHSPROffsetWaivDetail();
            // Only IID is set before the Delete parameters are built, so IID is the only value
            // this method contributes to the delete.
            myRuleDataAchieve.Item.IID = IID;
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(dbparams);
            this.Dispose();
        }
        public DataTable HSPR_OffsetWaivDetail_Base_Filter(ref TbHSPROffsetWaivDetail Item)
        {
            // Uses the helper's Filter operation over the caller's Item.
            RDAHSPROffsetWaivDetail myRuleDataAchieve = new RDAHSPROffsetWaivDetail();
            myRuleDataAchieve.Item = Item;
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.Filter);

            DataTable myDataTable = DAccess.DataTable(dbparams);
            this.Dispose();
            return myDataTable;
        }

        public DataTable HSPR_OffsetWaivDetail_Base_FilterNEW(ref TbHSPROffsetWaivDetail Item)
        {
            RDAHSPROffsetWaivDetail myRuleDataAchieve = new RDAHSPROffsetWaivDetail();
            myRuleDataAchieve.Item = Item;
            // Differs from HSPR_OffsetWaivDetail_Base_Filter only in asking the helper for
            // SearchFilter instead of Filter, so the helper chooses a different query.
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.SearchFilter);

            DataTable myDataTable = DAccess.DataTable(dbparams);
            this.Dispose();
            return myDataTable;
        }

        /// <summary>
        /// 取实时退费明细分页信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_OffsetWaivDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable mydt = null;

            string procName = "view_HSPR_OffsetWaivDetail_Filter";
            string procParams = "*";
            // IID is both the key and the order column, with sort flag 0.
            string strPrimary = "IID";
            int strSort = 0;
            string strWhere = "";
            string strOrder = "IID";
            int strGroup = 0;

            strWhere = " ";

            strWhere += SQLEx;

            //条件SQL
            mydt = this.GetProcCutPages(out Counts, out pageCount, procName, procParams, PageSize, PageNo, strPrimary, strSort, strWhere, strOrder, strGroup);


            return mydt;
        }
        #endregion

        #endregion
        #region 退费票据

        /// <summary>
        /// 退费票据
        /// </summary>
        /// <param name="Item"></param>
        public Int64 HSPR_RefundFees_Base_Insert(ref TbHSPRRefundFees Item)
        {
            // Inserts a refund record and returns the RefundID that the insert procedure reports
            // through an output parameter. The returned ID is read from that parameter, not from
            // the result table.
            Int64 tempID = 0;
            RDAHSPRRefundFees myRuleDataAchieve = new RDAHSPRRefundFees();
            myRuleDataAchieve.Item = Item;
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.Insert);

            // PrepareCall loads the helper's insert call into DAccess. The output parameter is
            // registered afterwards, and only then does the parameterless DataTable() run the
            // call.
            DAccess.PrepareCall(dbparams);
            // @RefundID is registered as a bigint output. The size 0 is what is passed for this
            // fixed-size type.
            DAccess.RegisterOutParameter("@RefundID", System.Data.SqlDbType.BigInt, 0);
            // The parameterless DataTable() runs the call prepared above. It must come after
            // RegisterOutParameter and before GetInt64, so the output value exists when it is
            // read.
            DataTable myDataTable = DAccess.DataTable();

            // The output is read by name without the @ used when registering it.
            tempID = DAccess.GetInt64("RefundID");


            this.Dispose();
            return tempID;
        }

        public void HSPR_RefundFees_Base_Update(ref TbHSPRRefundFees Item)
        {
            // Update parameters are built from the whole TbHSPRRefundFees Item.
            RDAHSPRRefundFees myRuleDataAchieve = new RDAHSPRRefundFees();
            myRuleDataAchieve.Item = Item;
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(dbparams);
            this.Dispose();
        }

        /// <summary>
        /// 删除退费票据
        /// </summary>
        /// <param name="RefundID"></param>
        public void HSPR_RefundFees_Base_Delete(Int64 RefundID)
        {
            // Only RefundID is set before the helper builds its Delete call.
            RDAHSPRRefundFees myRuleDataAchieve = new RDAHSPRRefundFees();
            myRuleDataAchieve.Item.RefundID = RefundID;
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(dbparams);
            this.Dispose();
        }

        public void HSPR_RefundFees_Base_DeleteRefund(Int64 RefundID)
        {
            // Builds the same Delete call from RefundID as HSPR_RefundFees_Base_Delete.
            RDAHSPRRefundFees myRuleDataAchieve = new RDAHSPRRefundFees();
            myRuleDataAchieve.Item.RefundID = RefundID;
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(dbparams);
            this.Dispose();
        }

        public DataTable HSPR_RefundFees_Base_Filter(ref TbHSPRRefundFees Item)
        {
            // Filters refund records through the helper, based on the filled-in fields of Item.
            RDAHSPRRefundFees myRuleDataAchieve = new RDAHSPRRefundFees();
            myRuleDataAchieve.Item = Item;
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.Filter);

            DataTable myDataTable = DAccess.DataTable(dbparams);
            this.Dispose();
            return myDataTable;
        }

        /// <summary>
        /// 查询退费票据批量审核
        /// </summary>
        /// <param name="SQLEx"></param>
        public DataTable HSPR_RefundMultiAudit_filter(string SQLEx)
        {
            // Calls Proc_HSPR_RefundMultiAudit_Filter with the condition fragment and returns its
            // rows unpaged.
            KernelDev.DataAccess.DbParamters dbparams = new KernelDev.DataAccess.DbParamters();
            dbparams.CommandText = "Proc_HSPR_RefundMultiAudit_Filter";
            dbparams.CommandType = CommandType.StoredProcedure;
            dbparams.ProcParamters = "@SQLEx";

            // Here SQLEx is added with an explicit NVarChar type instead of the 1000 length used
            // by the other SQLEx calls.
            dbparams.Add("SQLEx", SQLEx, SqlDbType.NVarChar);

            DataTable myDataTable = DAccess.DataTable(dbparams);
            this.Dispose();
            return myDataTable;
        }

        /// <summary>
        /// Mirrors HSPR_OffsetPre_GetMaxNum for the refund helper. It returns 0 when there are no
        /// rows or the first cell cannot be parsed, and it does not dispose the instance.
        /// </summary>
        private Int64 HSPR_RefundFees_GetMaxNum(int CommID, string strSQL)
        {
            Int64 tempID = 0;
            RDAHSPRRefundFees myRuleDataAchieve = new RDAHSPRRefundFees();
            myRuleDataAchieve.Item.CommID = CommID;
            myRuleDataAchieve.Item.SQLEx = strSQL;
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable myDataTable = DAccess.DataTable(dbparams);
            if (myDataTable.Rows.Count > 0)
            {
                try
                {
                    tempID = Convert.ToInt64(myDataTable.Rows[0][0].ToString());
                }
                catch { }
            }
            myDataTable.Dispose();
            return tempID;
        }

        /// <summary>
        /// 取退费票据分页信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_RefundFees_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable mydt = null;

            // Pages over view_HSPR_RefundFees_Filter, keyed and ordered on RefundID with sort flag
            // 1.
            string procName = "view_HSPR_RefundFees_Filter";
            string procParams = "*";
            string strPrimary = "RefundID";
            int strSort = 1;
            string strWhere = "";
            string strOrder = "RefundID";
            int strGroup = 0;

            strWhere = " ";

            strWhere += SQLEx;

            //条件SQL
            mydt = this.GetProcCutPages(out Counts, out pageCount, procName, procParams, PageSize, PageNo, strPrimary, strSort, strWhere, strOrder, strGroup);


            return mydt;
        }
        /// <summary>
        /// 取退费票据金额分页信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_RefundFees_Commiss_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable mydt = null;

            // Same paging shape as HSPR_RefundFees_CutPage but over
            // view_HSPR_RefundFees_CommissFilter.
            string procName = "view_HSPR_RefundFees_CommissFilter";
            string procParams = "*";
            string strPrimary = "RefundID";
            int strSort = 1;
            string strWhere = "";
            string strOrder = "RefundID";
            int strGroup = 0;

            strWhere = " ";

            strWhere += SQLEx;

            //条件SQL
            mydt = this.GetProcCutPages(out Counts, out pageCount, procName, procParams, PageSize, PageNo, strPrimary, strSort, strWhere, strOrder, strGroup);


            return mydt;
        }

        /// <summary>
        /// 取退款总额
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="RecdID"></param>
        /// <param name="OffsetIID"></param>
        /// <returns></returns>
        public DataTable HSPR_RefundFees_FilterSum(int CommID, Int64 RecdID, Int64 OffsetIID)
        {
            // Calls Proc_HSPR_RefundFees_FilterSum with CommID as int and RecdID and OffsetIID as
            // bigint, and returns whatever totals table the procedure produces.
            KernelDev.DataAccess.DbParamters dbparams = new KernelDev.DataAccess.DbParamters();
            dbparams.CommandText = "Proc_HSPR_RefundFees_FilterSum";
            dbparams.CommandType = CommandType.StoredProcedure;
            dbparams.ProcParamters = "@CommID,@RecdID,@OffsetIID";
            dbparams.Add("CommID", CommID, SqlDbType.Int);
            dbparams.Add("RecdID", RecdID, SqlDbType.BigInt);
            dbparams.Add("OffsetIID", OffsetIID, SqlDbType.BigInt);

            DataTable myDataTable = DAccess.DataTable(dbparams);
            this.Dispose();
            return myDataTable;
        }

        /// <summary>
        /// 形成退费
        /// </summary>
        public void HSPR_RefundFees_Refund(
            int CommID,
            Int64 RecdID,
            decimal RefundAmount,
            DateTime RefundDate,
            string RefundMemo,
            string UserCode,
            string RefundBillSNum,
            string DrawMoneyMan,
            string DrawIdentityCard,
            DateTime DrawDate,
            string HandleMan,
            string AcceptMan)
        {
            // Passes all twelve arguments to Proc_HSPR_RefundFees_Refund in one call. Any checks
            // on amount or record state happen inside the procedure, not here.
            KernelDev.DataAccess.DbParamters dbparams = new KernelDev.DataAccess.DbParamters();
            dbparams.CommandText = "Proc_HSPR_RefundFees_Refund";
            dbparams.CommandType = CommandType.StoredProcedure;
            // The twelve names here match the Add calls that follow, one to one.
            dbparams.ProcParamters = "@CommID,@RecdID,@RefundAmount,@RefundDate,@RefundMemo,@UserCode,@RefundBillSNum,@DrawMoneyMan,@DrawIdentityCard,@DrawDate,@HandleMan,@AcceptMan";
            dbparams.Add("CommID", CommID, SqlDbType.Int);
            dbparams.Add("RecdID", RecdID, SqlDbType.BigInt);
            // The amount is sent as SqlDbType.Decimal with no precision or scale set in this code.
            dbparams.Add("RefundAmount", RefundAmount, SqlDbType.Decimal);
            dbparams.Add("RefundDate", RefundDate, SqlDbType.DateTime);
            // The string parameters are declared with these lengths: RefundMemo 30, UserCode 20,
            // and RefundBillSNum 50, with 50 also used for the draw and handling fields below.
            dbparams.Add("RefundMemo", RefundMemo, 30);
            dbparams.Add("UserCode", UserCode, 20);
            dbparams.Add("RefundBillSNum", RefundBillSNum, 50);

            dbparams.Add("DrawMoneyMan", DrawMoneyMan, 50);
            dbparams.Add("DrawIdentityCard", DrawIdentityCard, 50);
            dbparams.Add("DrawDate", DrawDate, 8);
            dbparams.Add("HandleMan", HandleMan, 50);
            dbparams.Add("AcceptMan", AcceptMan, 50);

            DAccess.Excute(dbparams);
            this.Dispose();
        }

        public void HSPR_BatchRefundSecFees_UpdateAudit(int CommID, int BusinessType,
            Int64 RefundID, Int64 FeesID, Int64 PrecID,
            string AuditUsercode, string UserRoles, int IsAudit)
        {
            // Calls Proc_HSPR_BatchRefundFees_SecUpdateAudit, which identifies the target through
            // CommID, BusinessType, RefundID, FeesID and PrecID, along with the auditor, roles and
            // audit flag.
            KernelDev.DataAccess.DbParamters dbparams = new KernelDev.DataAccess.DbParamters();
            dbparams.CommandText = "Proc_HSPR_BatchRefundFees_SecUpdateAudit";
            dbparams.CommandType = CommandType.StoredProcedure;
            dbparams.ProcParamters = "@CommID,@BusinessType,@RefundID,@FeesID,@PrecID,@AuditUsercode,@UserRoles,@IsAudit";
            dbparams.Add("CommID", CommID, SqlDbType.Int);
            dbparams.Add("BusinessType", BusinessType, SqlDbType.Int);
            dbparams.Add("RefundID", RefundID, SqlDbType.BigInt);
            dbparams.Add("FeesID", FeesID, SqlDbType.BigInt);
            dbparams.Add("PrecID", PrecID, SqlDbType.BigInt);

            dbparams.Add("AuditUsercode", AuditUsercode, 20);
            // UserRoles is declared with length 1000, and AuditUsercode above with length 20.
            dbparams.Add("UserRoles", UserRoles, 1000);
            // The audit flag is sent as smallint even though the C# argument is int.
            dbparams.Add("IsAudit", IsAudit, SqlDbType.SmallInt);

            DAccess.Excute(dbparams);
            this.Dispose();


           
        }

        /// <summary>
        ///  取最大退款单号
        /// </summary>
        /// <returns></returns>
        public string HSPR_RefundFeesBillsSign_GetMaxBillsSign(int CommID)
        {
            // Starts as "", and is then replaced by the @BillsSign output value read after the
            // call.
            string tempID = "";
            KernelDev.DataAccess.DbParamters dbparams = new KernelDev.DataAccess.DbParamters();
            dbparams.CommandText = "Proc_HSPR_RefundFeesBillsSign_GetMaxBillsSign";
            dbparams.CommandType = CommandType.StoredProcedure;
            dbparams.ProcParamters = "@CommID";
            dbparams.Add("CommID", CommID, SqlDbType.Int);


            // As with the refund insert, the call is prepared, the output is registered, the call
            // is run, and then the value is read. Changing this order would read the output before
            // it is set.
            DAccess.PrepareCall(dbparams);
            // @BillsSign is registered as a varchar output of length 30, so the bill sign returned
            // is at most 30 characters.
            DAccess.RegisterOutParameter("@BillsSign", System.Data.SqlDbType.VarChar, 30);
            DataTable myDataTable = DAccess.DataTable();

            // GetString reads the output by name without the @ prefix.
            tempID = DAccess.GetString("BillsSign");

            myDataTable.Dispose();
            this.Dispose();
            return tempID;
        }

        /// <summary>
        /// 实时退费打印，UpdateTimes
        /// </summary>
        /// <param name="RefundID"></param>
        /// <param name="UserCode"></param>
        public void HSPR_RefundFees_UpdateTimes(Int64 RefundID, string UserCode)
        {
            // Runs Proc_HSPR_RefundFees_UpdateTimes for one RefundID and the user code. It returns
            // nothing.
            KernelDev.DataAccess.DbParamters dbparams = new KernelDev.DataAccess.DbParamters();
            dbparams.CommandText = "Proc_HSPR_RefundFees_UpdateTimes";
            dbparams.CommandType = CommandType.StoredProcedure;
            dbparams.ProcParamters = "@RefundID,@UserCode";

            dbparams.Add("RefundID", RefundID, System.Data.SqlDbType.BigInt);
            // UserCode is typed as NVarChar here instead of being given a fixed length.
            dbparams.Add("UserCode", UserCode, System.Data.SqlDbType.NVarChar);

            DAccess.Excute(dbparams);
            this.Dispose();
        }

        /// <summary>
        /// 实时退费打印发票，UpdateTimes
        /// </summary>
        /// <param name="ReceID"></param>
        /// <param name="UserCode"></param>
        public void HSPR_RefundFeesReceipts_UpdateTimes(Int64 ReceID, string UserCode)
        {
            // Same shape as HSPR_RefundFees_UpdateTimes, but keyed by ReceID and sent to
            // Proc_HSPR_RefundFeesReceipts_UpdateTimes.
            KernelDev.DataAccess.DbParamters dbparams = new KernelDev.DataAccess.DbParamters();
            dbparams.CommandText = "Proc_HSPR_RefundFeesReceipts_UpdateTimes";
            dbparams.CommandType = CommandType.StoredProcedure;
            dbparams.ProcParamters = "@ReceID,@UserCode";

            dbparams.Add("ReceID", ReceID, System.Data.SqlDbType.BigInt);
            dbparams.Add("UserCode", UserCode, System.Data.SqlDbType.NVarChar);

            DAccess.Excute(dbparams);
            this.Dispose();
        }

        /// <summary>
        /// UpdateBatch
        /// </summary>
        /// <param name="BatchCode"></param>
        /// <param name="IsBatchDeal"></param>
        public void HSPR_RefundFees_UpdateBatch(string BatchCode, int IsBatchDeal)
        {
            // Runs Proc_HSPR_RefundFees_UpdateBatch with a batch code of declared length 40 and a
            // smallint IsBatchDeal flag.
            KernelDev.DataAccess.DbParamters dbparams = new KernelDev.DataAccess.DbParamters();
            dbparams.CommandText = "Proc_HSPR_RefundFees_UpdateBatch";
            dbparams.CommandType = CommandType.StoredProcedure;
            dbparams.ProcParamters = "@BatchCode,@IsBatchDeal";

            dbparams.Add("BatchCode", BatchCode, 40);
            dbparams.Add("IsBatchDeal", IsBatchDeal, System.Data.SqlDbType.SmallInt);

            DAccess.Excute(dbparams);
            this.Dispose();
        }

        /// <summary>
        /// 生成退费审核记录
        /// </summary>
        /// <param name="RecdID"></param>
        public void HSPR_RefundFees_InsertAudit(Int64 RecdID)
        {
            // Runs Proc_HSPR_RefundFees_InsertAudit for one RecdID. It takes no user or community
            // argument.
            KernelDev.DataAccess.DbParamters dbparams = new KernelDev.DataAccess.DbParamters();
            dbparams.CommandText = "Proc_HSPR_RefundFees_InsertAudit";
            dbparams.CommandType = CommandType.StoredProcedure;
            dbparams.ProcParamters = "@RecdID";

            dbparams.Add("RecdID", RecdID, System.Data.SqlDbType.BigInt);

            DAccess.Excute(dbparams);
            this.Dispose();
        }

        //UpdateAudit
        public void HSPR_RefundFees_UpdateAudit(int CommID, Int64 RefundID, string AuditUsercode, string UserRoles, int IsAudit)
        {
            // Sends the audit decision for one RefundID, with the auditor code (length 20), the
            // roles (length 1000) and IsAudit as smallint.
            KernelDev.DataAccess.DbParamters dbparams = new KernelDev.DataAccess.DbParamters();
            dbparams.CommandText = "Proc_HSPR_RefundFees_UpdateAudit";
            dbparams.CommandType = CommandType.StoredProcedure;
            dbparams.ProcParamters = "@CommID,@RefundID,@AuditUsercode,@UserRoles,@IsAudit";
            dbparams.Add("CommID", CommID, SqlDbType.Int);
            dbparams.Add("RefundID", RefundID, SqlDbType.BigInt);
            dbparams.Add("AuditUsercode", AuditUsercode, 20);
            dbparams.Add("UserRoles", UserRoles, 1000);
            dbparams.Add("IsAudit", IsAudit, SqlDbType.SmallInt);

            DAccess.Excute(dbparams);
            this.Dispose();
        }

        /// <summary>
        /// 取退费审核信息
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_RefundFeesAuditing_Filter(string SQLEx)
        {
            // Calls Proc_HSPR_RefundFeesAuditing_Filter with a 1000-length condition and returns
            // its rows unpaged.
            KernelDev.DataAccess.DbParamters dbparams = new KernelDev.DataAccess.DbParamters();
            dbparams.CommandText = "Proc_HSPR_RefundFeesAuditing_Filter";
            dbparams.CommandType = CommandType.StoredProcedure;
            dbparams.ProcParamters = "@SQLEx";

            dbparams.Add("SQLEx", SQLEx, 200 * 5);
            DataTable myDataTable = DAccess.DataTable(dbparams);
            this.Dispose();
            return myDataTable;
        }



        /// <summary>
        /// 退费批量审核
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="AuditUserCode"></param>
        public void HSPR_RefundFees_UpdateInitAudit(
            int CommID,
            string AuditUserCode
           )
        {
            // Calls Proc_HSPR_RefundFees_UpdateInitAudit with only CommID and the auditor code.
            // Which records it covers is decided inside the procedure.
            KernelDev.DataAccess.DbParamters dbparams = new KernelDev.DataAccess.DbParamters();
            dbparams.CommandText = "Proc_HSPR_RefundFees_UpdateInitAudit";
            dbparams.CommandType = CommandType.StoredProcedure;
            dbparams.ProcParamters = "@CommID,@AuditUserCode";
            dbparams.Add("CommID", CommID, SqlDbType.Int);
            dbparams.Add("AuditUserCode", AuditUserCode, 20);

            DAccess.Excute(dbparams);
            this.Dispose();
        }


        /// <summary>
        /// 取退费票据审核分页
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_RefundFees_Audit_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable mydt = null;

            // Pages over view_HSPR_RefundFees_Audit_Filter, keyed and ordered on RefundID with
            // sort flag 1.
            string procName = "view_HSPR_RefundFees_Audit_Filter";
            string procParams = "*";
            string strPrimary = "RefundID";
            int strSort = 1;
            string strWhere = "";
            string strOrder = "RefundID";
            int strGroup = 0;

            strWhere = " ";

            strWhere += SQLEx;

            //条件SQL
            mydt = this.GetProcCutPages(out Counts, out pageCount, procName, procParams, PageSize, PageNo, strPrimary, strSort, strWhere, strOrder, strGroup);


            return mydt;
        }
        #endregion
        #region 退费发票

        /// <summary>
        /// 退费发票
        /// </summary>
        /// <param name="Item"></param>
        public Int64 HSPR_RefundFeesReceipts_Insert(ref TbHSPRRefundFeesReceipts Item)
        {
            // Inserts a refund receipt through the helper's Insert call and returns the ReceID
            // reported by the @ReceID output parameter. It uses the same prepare, register, run
            // and read order as HSPR_RefundFees_Base_Insert.
            Int64 tempID = 0;
            RDAHSPRRefundFeesReceipts myRuleDataAchieve = new RDAHSPRRefundFeesReceipts();
            myRuleDataAchieve.Item = Item;
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.Insert);

            DAccess.PrepareCall(dbparams);
            // @ReceID is registered as a bigint output before the call runs. Without this,
            // GetInt64 below would have no value to read.
            DAccess.RegisterOutParameter("@ReceID", System.Data.SqlDbType.BigInt, 0);
            DataTable myDataTable = DAccess.DataTable();
            // Reads the output by name without the @, after the call has run.
            tempID = DAccess.GetInt64("ReceID");
            this.Dispose();
            return tempID;
        }

        public void HSPR_RefundFeesReceipts_Update(ref TbHSPRRefundFeesReceipts Item)
        {
            // Update parameters are built from all fields of the receipt Item.
            RDAHSPRRefundFeesReceipts myRuleDataAchieve = new RDAHSPRRefundFeesReceipts();
            myRuleDataAchieve.Item = Item;
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(dbparams);
            this.Dispose();
        }

        /// <summary>
        /// 删除退费发票
        /// </summary>
        /// <param name="ReceID"></param>
        public void HSPR_RefundFeesReceipts_Delete(Int64 ReceID)
        {
            // Only ReceID is set before the helper builds the Delete call.
            RDAHSPRRefundFeesReceipts myRuleDataAchieve = new RDAHSPRRefundFeesReceipts();
            myRuleDataAchieve.Item.ReceID = ReceID;
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(dbparams);
            this.Dispose();
        }

        public DataTable HSPR_RefundFeesReceipts_Filter(ref TbHSPRRefundFeesReceipts Item)
        {
            // Returns the receipts that match the filled-in fields of Item through the helper's
            // Filter operation.
            RDAHSPRRefundFeesReceipts myRuleDataAchieve = new RDAHSPRRefundFeesReceipts();
            myRuleDataAchieve.Item = Item;
            KernelDev.DataAccess.DbParamters dbparams = myRuleDataAchieve.SQLParamters(DbParamtersEnum.Filter);

            DataTable myDataTable = DAccess.DataTable(dbparams);
            this.Dispose();
            return myDataTable;
        }


        #endregion

    }
}
