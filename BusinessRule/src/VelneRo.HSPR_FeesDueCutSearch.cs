/*
 * Wraps stored procedures and paged view queries for prepayment and waiver statistics, bank
 * deduction records and fee cut-off searches, and returns their rows or nothing. Each
 * stored-procedure wrapper builds a DbParamters object: it sets CommandText and CommandType, names
 * the parameters in ProcParamters, adds each value with a SqlDbType or a length, runs it through
 * DAccess.DataTable or DAccess.Excute, and calls Dispose before returning. The CutPage methods
 * pass no parameters. They fix a view, a sort field and a key field, and hand the caller's SQLEx,
 * with a space in front, to GetProcCutPages, which fills the page count and row count. None of
 * these methods keeps state between calls. A caller who wants a cut-off insert, statistics run and
 * update calls to cover the same scope must pass the same CommID, UserCode, FeeDueDate1,
 * FeeDueDate2 and CutEndDate to each.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using System.Data.OleDb;
using System.Data.Common;

namespace BusinessRule
{
	public partial class VelneRo
	{
        #region 预交余额统计分摊表

        /// <summary>
        /// 预交余额统计分摊表预交筛选
        /// </summary>
        public DataTable HSPR_FeesShareSplitChargeRateStatist_PrecFees_Filter(int CommID, long CustID, long RoomID, long CostID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2)
        {
            // The prepayment filter sends eight parameters. ProcParamters names them in the same
            // order as the Add calls below, so a parameter added to one list also has to be added
            // to the other.
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesShareSplitChargeRateStatist_PrecFees_Filter";
            dbpara.CommandType = CommandType.StoredProcedure;
            dbpara.ProcParamters = "@CommID,@CustID,@RoomID,@CostID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2";



            dbpara.Add("CommID", CommID, SqlDbType.Int);
            // The customer, room and cost keys are long values sent as BigInt, while CommID stays
            // an int sent as Int.
            dbpara.Add("CustID", CustID, SqlDbType.BigInt);
            dbpara.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbpara.Add("CostID", CostID, SqlDbType.BigInt);
            // The four date bounds go out as NVarChar text, exactly as the caller formatted them.
            // The cut-off methods further down type their date strings as DateTime instead.
            dbpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.NVarChar);
            dbpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.NVarChar);
            dbpara.Add("ChargeDate1", ChargeDate1, SqlDbType.NVarChar);
            dbpara.Add("ChargeDate2", ChargeDate2, SqlDbType.NVarChar);

            // The rows are read into dt before Dispose is called. This read-then-Dispose order is
            // repeated in every stored-procedure wrapper in this class.
            DataTable dt = DAccess.DataTable(dbpara);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 预交余额统计分摊表豁免筛选
        /// </summary>
        public DataTable HSPR_FeesShareSplitChargeRateStatist_WaivFees_Filter(int CommID, long CustID, long RoomID, long CostID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2)
        {
            // Mirrors the prepayment filter: the eight parameters have the same names, order and
            // types, and only the procedure name differs.
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesShareSplitChargeRateStatist_WaivFees_Filter";
            dbpara.CommandType = CommandType.StoredProcedure;
            dbpara.ProcParamters = "@CommID,@CustID,@RoomID,@CostID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2";


            // These Add calls must stay in step with the ProcParamters string above, exactly as in
            // the prepayment filter.
            dbpara.Add("CommID", CommID, SqlDbType.Int);
            dbpara.Add("CustID", CustID, SqlDbType.BigInt);
            dbpara.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbpara.Add("CostID", CostID, SqlDbType.BigInt);
            dbpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.NVarChar);
            dbpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.NVarChar);
            dbpara.Add("ChargeDate1", ChargeDate1, SqlDbType.NVarChar);
            dbpara.Add("ChargeDate2", ChargeDate2, SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(dbpara);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 预交余额统计分摊表统计
        /// </summary>
        public void HSPR_FeesShareSplitChargeRateStatist_UpdateStatist(int CommID, string UserCode)
        {
            // Runs the statistics update for a community and user through Excute. Nothing is
            // returned, so the caller gets no row count or status from this call.
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesShareSplitChargeRateStatist_UpdateStatist";
            dbpara.CommandType = CommandType.StoredProcedure;
            dbpara.ProcParamters = "@CommID,@UserCode";


            dbpara.Add("CommID", CommID, SqlDbType.Int);
            dbpara.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DAccess.Excute(dbpara);
            Dispose();
        }

        /// <summary>
        /// 预交余额统计分摊表费用截数查询
        /// </summary>
        public DataTable HSPR_FeesShareSplitChargeRateStatist_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // dt stays null only until GetProcCutPages assigns it. Whatever that call returns is
            // passed straight back.
            DataTable dt = null;

            // Pages over the statistics view. It selects every column, sorts on IID with order
            // flag 0, and uses IID as the key field with key order flag 0.
            string strTab = "view_HSPR_FeesShareSplitChargeRateStatist_Filter";
            string strFldSel = "*";
            string strOrderFld = "IID";
            int strOrder = 0;
            string strWhere = "";
            string strKeyID = "IID";
            int strKeyFldOrder = 0;


            // The space is added whatever SQLEx holds. An empty SQLEx gives a single space, and so
            // does a null one, because string concatenation treats null as empty.
            strWhere = " " + SQLEx;

            // GetProcCutPages takes Counts before pageCount and PageSize before PageNo, while this
            // method's signature lists pageCount first and PageNo before PageSize. Keep that
            // crossing when editing, or the totals and paging values will be swapped.
            dt = GetProcCutPages(out Counts, out pageCount, strTab, strFldSel, PageSize, PageNo, strOrderFld, strOrder, strWhere, strKeyID, strKeyFldOrder);
            return dt;

        }

        /// <summary>
        /// Passes the caller's SQLEx as the only parameter and returns the procedure's rows for the
        /// fee-date header.
        /// </summary>
        public DataTable HSPR_FeesShareSplitChargeRateStatist_FeesDateHead_Filter(string SQLEx)
        {
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesShareSplitChargeRateStatist_FeesDateHead_Filter";
            dbpara.CommandType = CommandType.StoredProcedure;

            dbpara.ProcParamters = "@SQLEx";
            // This Add overload takes the number 1000 where the other calls pass a SqlDbType. The
            // cut-off methods use the same form with 20, 30, 500 and 1000 for their string
            // parameters.
            dbpara.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dbpara);
            Dispose();
            return dt;
        }
        #endregion

        #region 客户银行扣款表

        /// <summary>
        /// 客户银行扣款表
        /// </summary>
        public DataTable HSPR_BankCustSurr_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages over the bank deduction view, keyed and sorted on SurrID.
            DataTable dt = null;

            string strTab = "view_HSPR_BankCustSurr_Filter";
            string strFldSel = "*";
            string strOrderFld = "SurrID";
            // This is the only CutPage method in the class that sets the sort-order flag to 1.
            // Every other one passes 0.
            int strOrder = 1;
            string strWhere = "";
            string strKeyID = "SurrID";
            int strKeyFldOrder = 0;

            // As in the other paged queries, the caller's condition is used as given, with only a
            // leading space added.
            strWhere = " " + SQLEx;

            // The out-parameters are passed in the same crossed order as in the statistics CutPage
            // method: Counts first, then pageCount.
            dt = GetProcCutPages(out Counts, out pageCount, strTab, strFldSel, PageSize, PageNo, strOrderFld, strOrder, strWhere, strKeyID, strKeyFldOrder);
            return dt;

        }

        /// <summary>
        /// 批量撤消
        /// </summary>
        public void HSPR_BankCustSurr_BatchCancel(int CommID)
        {
            // The batch cancel is scoped by CommID alone: no user, date or record key is sent, and
            // no result is read back.
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_BankCustSurr_BatchCancel";
            dbpara.CommandType = CommandType.StoredProcedure;

            dbpara.ProcParamters = "@CommID";
            dbpara.Add("CommID", CommID, SqlDbType.Int);

            DAccess.Excute(dbpara);
            Dispose();
        }

        /// <summary>
        /// Runs the bank deduction filter procedure with the caller's SQLEx as its one parameter,
        /// declared with length 1000.
        /// </summary>
        public DataTable HSPR_BankCustSurr_Filter(string SQLEx)
        {
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_BankCustSurr_Filter";
            dbpara.CommandType = CommandType.StoredProcedure;

            dbpara.ProcParamters = "@SQLEx";
            dbpara.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dbpara);
            Dispose();
            return dt;
        }
      #endregion



       

        #region 客户银行扣款明细表


        /// <summary>
        /// 客户银行扣款明细表
        /// </summary>
        public DataTable HSPR_BankCustDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages over the bank deduction detail view. It uses IID for both the sort field and
            // the key, with order flags 0, the same settings as the statistics CutPage.
            DataTable dt = null;

            string strTab = "view_HSPR_BankCustDetail_Filter";
            string strFldSel = "*";
            string strOrderFld = "IID";
            int strOrder = 0;
            string strWhere = "";
            string strKeyID = "IID";
            int strKeyFldOrder = 0;

            // SQLEx is passed through unchanged apart from the leading space.
            strWhere = " " + SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, strTab, strFldSel, PageSize, PageNo, strOrderFld, strOrder, strWhere, strKeyID, strKeyFldOrder);
            return dt;

        }

        #endregion




        #region 费用截数查询
        /// <summary>
        /// 费用截数查询 - 截数查询
        /// </summary>
        public DataTable HSPR_FeesDueCutSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages over the cut-off search view, keyed and sorted on StatID with order flags 0.
            DataTable dt = null;

            string strTab = "view_HSPR_FeesDueCutSearch_Filter";
            string strFldSel = "*";
            string strOrderFld = "StatID";
            int strOrder = 0;
            string strWhere = "";
            string strKeyID = "StatID";
            int strKeyFldOrder = 0;

            // An empty SQLEx still produces " ", so GetProcCutPages always receives a non-null
            // filter string from here.
            strWhere = " " + SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, strTab, strFldSel, PageSize, PageNo, strOrderFld, strOrder, strWhere, strKeyID, strKeyFldOrder);
            return dt;

        }


        /// <summary>
        /// 费用截数查询 存储过程 截数统计 数据来源 费用及其他费用表
        /// </summary>
        public void HSPR_FeesDueCutSearch_InsInitFees(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2,
            string strRegionSNums, string strCustTypeID, string strChargeTypeID, string strRoomState, string strRoomID, string strCustID, string strStanIDs, string strCarparkIDs,
            string strIsFreeze, string strOptCode, string strOptUserCode, int FeesDateType)
        {
            // Sends sixteen parameters to the cut-off insert procedure. The overload below calls
            // the same procedure with a seventeenth, PropertyRights, which this version leaves
            // out.
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesDueCutSearch_InsInitFees";
            dbpara.CommandType = CommandType.StoredProcedure;

            dbpara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@RoomID,@CustID,@StanIDs,@CarparkIDs,@IsFreeze,@OptCode,@OptUserCode,@FeesDateType";

            // The int-typed values use a SqlDbType. The string filters use the length overload, so
            // each ProcParamters entry pairs with exactly one Add call below.
            dbpara.Add("CommID", CommID, SqlDbType.Int);
            dbpara.Add("UserCode", UserCode, 20);
            // The date bounds arrive as strings but are declared as DateTime, so they have to be
            // text that converts to a date.
            dbpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            // The region, customer-type, charge-type, room-state, room and customer filters are
            // single strings with lengths from 30 to 500. StanIDs and CarparkIDs get 1000.
            dbpara.Add("RegionSNums", strRegionSNums, 500);
            dbpara.Add("CustTypeID", strCustTypeID, 30);
            dbpara.Add("ChargeTypeID", strChargeTypeID, 30);
            dbpara.Add("RoomState", strRoomState, 30);
            dbpara.Add("RoomID", strRoomID, 30);
            dbpara.Add("CustID", strCustID, 30);
            dbpara.Add("StanIDs", strStanIDs, 1000);
            dbpara.Add("CarparkIDs", strCarparkIDs, 1000);
            dbpara.Add("IsFreeze", strIsFreeze, 10);
            // OptCode is taken as a string but declared as UniqueIdentifier, so it has to hold
            // GUID text.
            dbpara.Add("OptCode", strOptCode, SqlDbType.UniqueIdentifier);
            dbpara.Add("OptUserCode", strOptUserCode, 20);
            // FeesDateType is an int in C# but is declared as SmallInt.
            dbpara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);


            // Excute reads no result, so the caller learns nothing from this call about the rows
            // the procedure affects.
            DAccess.Excute(dbpara);
            Dispose();
        }
        /// <summary>
        /// Same procedure and the same first sixteen parameters as the overload above, with
        /// PropertyRights appended last in both ProcParamters and the Add calls.
        /// </summary>
        public void HSPR_FeesDueCutSearch_InsInitFees(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2,
           string strRegionSNums, string strCustTypeID, string strChargeTypeID, string strRoomState, string strRoomID, string strCustID, string strStanIDs, string strCarparkIDs,
           string strIsFreeze, string strOptCode, string strOptUserCode, int FeesDateType, string propertyRights)
        {
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesDueCutSearch_InsInitFees";
            dbpara.CommandType = CommandType.StoredProcedure;

            dbpara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@RoomID,@CustID,@StanIDs,@CarparkIDs,@IsFreeze,@OptCode,@OptUserCode,@FeesDateType,@PropertyRights";

            dbpara.Add("CommID", CommID, SqlDbType.Int);
            dbpara.Add("UserCode", UserCode, 20);
            dbpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbpara.Add("RegionSNums", strRegionSNums, 500);
            dbpara.Add("CustTypeID", strCustTypeID, 30);
            dbpara.Add("ChargeTypeID", strChargeTypeID, 30);
            dbpara.Add("RoomState", strRoomState, 30);
            dbpara.Add("RoomID", strRoomID, 30);
            dbpara.Add("CustID", strCustID, 30);
            dbpara.Add("StanIDs", strStanIDs, 1000);
            dbpara.Add("CarparkIDs", strCarparkIDs, 1000);
            dbpara.Add("IsFreeze", strIsFreeze, 10);
            dbpara.Add("OptCode", strOptCode, SqlDbType.UniqueIdentifier);
            dbpara.Add("OptUserCode", strOptUserCode, 20);
            dbpara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            // PropertyRights is declared as VarChar with no length given, unlike the other string
            // parameters here.
            dbpara.Add("PropertyRights", propertyRights, SqlDbType.VarChar);

            DAccess.Excute(dbpara);
            Dispose();
        }



        /// <summary>
        /// 费用截数查询
        /// </summary>
        public DataTable HSPR_FeesDueCutSearch_Filter(string SQLEx)
        {
            // The cut-off search filter takes the caller's SQLEx as its one parameter and returns
            // the procedure's rows.
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesDueCutSearch_Filter";
            dbpara.CommandType = CommandType.StoredProcedure;

            dbpara.ProcParamters = "@SQLEx";
            dbpara.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(dbpara);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 费用截数查询 获取作债日期最小值
        /// </summary>
        public string HSPR_FeesDueCutSearch_FilterMinDueDate(int CommID, string UserCode)
        {
            // The result starts as an empty string and is returned unchanged when the procedure
            // yields no rows.
            string sFeesDate = "";

            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesDueCutSearch_FilterMinDueDate";
            dbpara.CommandType = CommandType.StoredProcedure;

            dbpara.ProcParamters = "@CommID,@UserCode";
            dbpara.Add("CommID", CommID, SqlDbType.Int);
            dbpara.Add("UserCode", UserCode, 20);

            DataTable dt = DAccess.DataTable(dbpara);
            // Only the first row is read. If three rows come back, the FeesDueDate of row 0 is
            // returned and the other two are ignored.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // A DBNull in FeesDueDate also becomes an empty string through ToString, so
                // callers get "" both when there are no rows and when the value is null.
                sFeesDate = dr["FeesDueDate"].ToString();
            }

            // Dispose runs here after the row has been read, matching the read-then-Dispose order
            // used in the other wrappers.
            Dispose();
            return sFeesDate;

        }





        /// <summary>
        /// 费用截数查询 存储过程 截数统计 数据来源 费用及其他费用表
        /// </summary>
        public void HSPR_FeesDueCutSearchSec_InsInitFees(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string MinDueDate, int FeesDateType, int MonthNum)
        {
            // Sends seven parameters to the second-stage cut-off insert. FeeDueDate1, FeeDueDate2
            // and MinDueDate are strings declared as DateTime, and FeesDateType and MonthNum are
            // ints.
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesDueCutSearchSec_InsInitFees";
            dbpara.CommandType = CommandType.StoredProcedure;

            dbpara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@MinDueDate,@FeesDateType,@MonthNum";

            dbpara.Add("CommID", CommID, SqlDbType.Int);
            dbpara.Add("UserCode", UserCode, 20);
            dbpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbpara.Add("MinDueDate", MinDueDate, SqlDbType.DateTime);
            // FeesDateType is declared as SmallInt here, as in the other cut-off calls, while
            // MonthNum is declared as Int.
            dbpara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbpara.Add("MonthNum", MonthNum, SqlDbType.Int);

            // Runs through Excute; no rows or status come back to the caller.
            DAccess.Excute(dbpara);
            Dispose();
        }




        /// <summary>
        /// 费用截数查询 - 作债 - 费用筛选
        /// </summary>
        public DataTable HSPR_FeesDueCutSearchSec_Filter(string SQLEx)
        {
            // The second-stage fee filter takes the caller's SQLEx as its one parameter, declared
            // with length 1000, and returns the procedure's rows.
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesDueCutSearchSec_Filter";
            dbpara.CommandType = CommandType.StoredProcedure;

            dbpara.ProcParamters = "@SQLEx";
            dbpara.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(dbpara);
            Dispose();
            return dt;
        }





        /// <summary>
        /// 费用截数查询 - 作债 - 开始截止天数计算
        /// </summary>
        public void HSPR_FeesDueCutSearchSec_Stat(int CommID, string UserCode)
        {
            // The start and end day calculation takes only CommID and UserCode: no dates are sent,
            // and the call returns nothing.
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesDueCutSearchSec_Stat";
            dbpara.CommandType = CommandType.StoredProcedure;

            dbpara.ProcParamters = "@CommID,@UserCode";
            dbpara.Add("CommID", CommID, SqlDbType.Int);
            dbpara.Add("UserCode", UserCode, 20);

            DAccess.Excute(dbpara);
            Dispose();
        }




        /// <summary>
        /// 费用截数查询 - 截数查询，科目查询
        /// </summary>
        public DataTable HSPR_FeesDueCutSearch_SumFilter(string SQLEx)
        {
            // The summary filter takes the caller's SQLEx as its one parameter, declared with
            // length 1000, and returns the procedure's rows.
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesDueCutSearch_SumFilter";
            dbpara.CommandType = CommandType.StoredProcedure;

            dbpara.ProcParamters = "@SQLEx";
            dbpara.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(dbpara);
            Dispose();
            return dt;
        }

        #endregion


        #region 费用截数日志查询
        /// <summary>
        /// 费用截数日志查询 - 截数查询
        /// </summary>
        public DataTable HSPR_FeesDueSecCutSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            // Pages over the cut-off log view, keyed and sorted on StatID with order flags 0, in
            // the same shape as the cut-off search paging.
            string strTab = "view_HSPR_FeesDueSecCutSearch_Filter";
            string strFldSel = "*";
            string strOrderFld = "StatID";
            int strOrder = 0;
            string strWhere = "";
            string strKeyID = "StatID";
            int strKeyFldOrder = 0;

            // The caller's condition gets the same leading space as in the other paged queries.
            strWhere = " " + SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, strTab, strFldSel, PageSize, PageNo, strOrderFld, strOrder, strWhere, strKeyID, strKeyFldOrder);
            return dt;

        }


        /// <summary>
        /// 费用截数日志查询 存储过程 截数统计 数据来源 费用及其他费用表
        /// </summary>
        public void HSPR_FeesDueSecCutSearch_InsInitFees(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate,
            string strRegionSNums, string strCustTypeID, string strChargeTypeID, string strRoomState, string strRoomID, string strCustID, string strStanIDs, string strCarparkIDs,
            string strIsFreeze, string strOptCode, string strOptUserCode, int FeesDateType)
        {
            // Matches the first cut-off insert except for CutEndDate. That parameter sits fifth,
            // right after FeeDueDate2, in both ProcParamters and the Add calls, and this method
            // has no PropertyRights variant.
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesDueSecCutSearch_InsInitFees";
            dbpara.CommandType = CommandType.StoredProcedure;

            dbpara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@RoomID,@CustID,@StanIDs,@CarparkIDs,@IsFreeze,@OptCode,@OptUserCode,@FeesDateType";

            dbpara.Add("CommID", CommID, SqlDbType.Int);
            dbpara.Add("UserCode", UserCode, 20);
            dbpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            // CutEndDate is a string declared as DateTime, like the two due-date bounds before it.
            dbpara.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            dbpara.Add("RegionSNums", strRegionSNums, 500);
            dbpara.Add("CustTypeID", strCustTypeID, 30);
            dbpara.Add("ChargeTypeID", strChargeTypeID, 30);
            dbpara.Add("RoomState", strRoomState, 30);
            dbpara.Add("RoomID", strRoomID, 30);
            dbpara.Add("CustID", strCustID, 30);
            dbpara.Add("StanIDs", strStanIDs, 1000);
            dbpara.Add("CarparkIDs", strCarparkIDs, 1000);
            dbpara.Add("IsFreeze", strIsFreeze, 10);
            // OptCode again has to be GUID text, because it is declared as UniqueIdentifier.
            dbpara.Add("OptCode", strOptCode, SqlDbType.UniqueIdentifier);
            dbpara.Add("OptUserCode", strOptUserCode, 20);
            dbpara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);


            DAccess.Excute(dbpara);
            Dispose();
        }


        /// <summary>
        /// 费用截数日志查询
        /// </summary>
        public DataTable HSPR_FeesDueSecCutSearch_Filter(string SQLEx)
        {
            // The cut-off log filter takes the caller's SQLEx as its one parameter, declared with
            // length 1000, and returns the procedure's rows.
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesDueSecCutSearch_Filter";
            dbpara.CommandType = CommandType.StoredProcedure;

            dbpara.ProcParamters = "@SQLEx";
            dbpara.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(dbpara);
            Dispose();
            return dt;
        }


        /// <summary>
        /// 费用截数查询 - 截数查询 统计
        /// </summary>
        public void HSPR_FeesDueSecCutSearch_UpdateStatist(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
            // The statistics update takes the date range and CutEndDate but no FeesDateType,
            // unlike the paid, advance, prepayment, offset and refund updates that follow.
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesDueSecCutSearch_UpdateStatist";
            dbpara.CommandType = CommandType.StoredProcedure;

            dbpara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            dbpara.Add("CommID", CommID, SqlDbType.Int);
            dbpara.Add("UserCode", UserCode, 20);
            dbpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbpara.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(dbpara);
            Dispose();
        }


        /// <summary>
        /// 费用截数查询 - 截数查询 收款更新
        /// </summary>
        public void HSPR_FeesDueSecCutSearch_PaidUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType)
        {
            // The paid update sends the same six parameters in the same order as the
            // advance-payment, prepayment and refund updates. Only the procedure name differs.
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesDueSecCutSearch_PaidUpdate";
            dbpara.CommandType = CommandType.StoredProcedure;

            dbpara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";

            dbpara.Add("CommID", CommID, SqlDbType.Int);
            dbpara.Add("UserCode", UserCode, 20);
            dbpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbpara.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            // FeesDateType is an int in C# and is declared as SmallInt, as in every cut-off method
            // in this class.
            dbpara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            DAccess.Excute(dbpara);
            Dispose();
        }




        /// <summary>
        /// 费用截数查询 - 截数查询 预付款抵扣更新
        /// </summary>
        public void HSPR_FeesDueSecCutSearch_AdvancePaidUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType)
        {
            // The advance-payment update has the same signature and parameters as the paid update
            // and calls its own procedure.
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesDueSecCutSearch_AdvancePaidUpdate";
            dbpara.CommandType = CommandType.StoredProcedure;

            dbpara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";

            dbpara.Add("CommID", CommID, SqlDbType.Int);
            dbpara.Add("UserCode", UserCode, 20);
            dbpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbpara.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            dbpara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            DAccess.Excute(dbpara);
            Dispose();
        }



        /// <summary>
        /// 费用截数查询 - 截数查询 预交冲销更新
        /// </summary>
        public void HSPR_FeesDueSecCutSearch_PrecPaidUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType)
        {
            // The prepayment write-off update uses the same six parameters as the paid update.
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesDueSecCutSearch_PrecPaidUpdate";
            dbpara.CommandType = CommandType.StoredProcedure;

            dbpara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";

            dbpara.Add("CommID", CommID, SqlDbType.Int);
            dbpara.Add("UserCode", UserCode, 20);
            dbpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbpara.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            dbpara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            DAccess.Excute(dbpara);
            Dispose();
        }




        /// <summary>
        /// 费用截数查询 - 截数查询 抵扣预收款更新
        /// </summary>
        public void HSPR_FeesDueSecCutSearch_OffsetPreUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType, int IsHis)
        {
            // The offset update adds IsHis, an int declared as SmallInt, after FeesDateType. The
            // three other offset methods share this seven-parameter layout.
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesDueSecCutSearch_OffsetPreUpdate";
            dbpara.CommandType = CommandType.StoredProcedure;

            dbpara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType,@IsHis";

            dbpara.Add("CommID", CommID, SqlDbType.Int);
            dbpara.Add("UserCode", UserCode, 20);
            dbpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbpara.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            dbpara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            // IsHis is last in both ProcParamters and the Add calls.
            dbpara.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DAccess.Excute(dbpara);
            Dispose();
        }




        /// <summary>
        /// 费用截数查询 - 截数查询 抵扣预收款删更新
        /// </summary>
        public void HSPR_FeesDueSecCutSearch_OffsetPreDelUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType, int IsHis)
        {
            // The offset delete update takes the same seven parameters as the offset update and
            // runs a separate procedure.
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesDueSecCutSearch_OffsetPreDelUpdate";
            dbpara.CommandType = CommandType.StoredProcedure;

            dbpara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType,@IsHis";

            dbpara.Add("CommID", CommID, SqlDbType.Int);
            dbpara.Add("UserCode", UserCode, 20);
            dbpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbpara.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            dbpara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbpara.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DAccess.Excute(dbpara);
            Dispose();
        }




        /// <summary>
        /// 费用截数查询 - 截数查询 费用豁免更新
        /// </summary>
        public void HSPR_FeesDueSecCutSearch_OffsetWaivUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType, int IsHis)
        {
            // The waiver offset update uses the same seven parameters, with IsHis last.
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesDueSecCutSearch_OffsetWaivUpdate";
            dbpara.CommandType = CommandType.StoredProcedure;

            dbpara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType,@IsHis";

            dbpara.Add("CommID", CommID, SqlDbType.Int);
            dbpara.Add("UserCode", UserCode, 20);
            dbpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbpara.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            dbpara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbpara.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DAccess.Excute(dbpara);
            Dispose();
        }




        /// <summary>
        /// 费用截数查询 - 截数查询 费用豁免删更新
        /// </summary>
        public void HSPR_FeesDueSecCutSearch_OffsetWaivDelUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType, int IsHis)
        {
            // The waiver offset delete update has the same parameter layout as the waiver offset
            // update.
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesDueSecCutSearch_OffsetWaivDelUpdate";
            dbpara.CommandType = CommandType.StoredProcedure;

            dbpara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType,@IsHis";

            dbpara.Add("CommID", CommID, SqlDbType.Int);
            dbpara.Add("UserCode", UserCode, 20);
            dbpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbpara.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            dbpara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbpara.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DAccess.Excute(dbpara);
            Dispose();
        }




        /// <summary>
        /// 费用截数查询 - 截数查询 退款更新
        /// </summary>
        public void HSPR_FeesDueSecCutSearch_RefundUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType)
        {
            // The refund update returns to the six-parameter layout with no IsHis.
            DbParamters dbpara = new DbParamters();
            dbpara.CommandText = "Proc_HSPR_FeesDueSecCutSearch_RefundUpdate";
            dbpara.CommandType = CommandType.StoredProcedure;

            dbpara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";

            dbpara.Add("CommID", CommID, SqlDbType.Int);
            dbpara.Add("UserCode", UserCode, 20);
            dbpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbpara.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            dbpara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            // Like the other updates, this runs through Excute and reads nothing back before
            // Dispose.
            DAccess.Excute(dbpara);
            Dispose();
        }
        #endregion


	}
}
