/*
 * Runs the daily fee settlement work as calls to named stored procedures and paged views. Most
 * methods build a new DbParamters, set the procedure name, list the @-prefixed parameter names in
 * ProcParamters, and add each value with Add. Row-returning calls then go through
 * DAccess.DataTable, while the four write calls (detail create, commission delete, daily update
 * and insert/update) go through DAccess.Excute. Every one of these calls Dispose before returning.
 * The three paged methods call no procedure directly: they pass a view name, key fields and a
 * where fragment to GetProcCutPages and do not call Dispose. No state passes between the methods
 * here, since each works only from its own arguments.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;



using RuleDataAchieve.Charges;
using RuleDataAchieve;

using DBComTables.Charges;
using DBComTables;


namespace BusinessRule
{
     public partial class VelneRo
     {
    #region 日结代码
        /// <summary>
        /// 收费日结方式预过滤
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDaily_ModeSecPreFilter(int CommID, string UserCode, string ChargeMode, Int64 CustTypeID, Int64 ChargeTypeID,
                                                 string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            // Uses the same parameter list as ModeRefundFilter below, so a change to one filter's
            // arguments usually has to be made in the other as well. Each call gets its own
            // DbParamters, so nothing from an earlier call leaks into this one.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_FeesDaily_ModeSecPreFilter";
            dbp.CommandType = CommandType.StoredProcedure;
            // Names the parameters that the Add calls below supply, with the @ prefix and in the
            // same order. Adding or removing a parameter means changing both this list and the Add
            // calls.
            dbp.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            // Here the third argument is the number 20 rather than a SqlDbType, and the same form
            // is used for every UserCode, FlagKeyAll, LogUserCode, SearchUserCode and Period value
            // in this file.
            dbp.Add("UserCode", UserCode, 20);
            // ChargeMode is added with only a name and a value, with no type or length. This
            // differs from every other parameter in this method.
            dbp.Add("ChargeMode", ChargeMode);
            dbp.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbp.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // The start and end dates arrive as strings but are declared as SqlDbType.DateTime, so
            // a caller must pass text that converts to a date. Note that the parameter name is
            // spelled StateDate here, while the create and statistics methods use StartDate.
            dbp.Add("StateDate", StateDate, SqlDbType.DateTime);
            dbp.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbp.Add("FlagKeyAll", FlagKeyAll, 20);
            dbp.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            dbp.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            dbp.Add("RoomState", RoomState, SqlDbType.Int);
            // DAccess.DataTable runs the procedure and returns its result set as a DataTable,
            // which this method hands back to the caller unchanged.
            DataTable dt = DAccess.DataTable(dbp);
            // Dispose is called once the result is in hand and before returning. If the data call
            // throws, control leaves before this line.
            Dispose();
            return dt;
        }

        /// <summary>
        /// 收费日结--按退款日期--预过滤
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDaily_ModeRefundFilter(int CommID, string UserCode, string ChargeMode, Int64 CustTypeID, Int64 ChargeTypeID, 
            string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            // Identical to ModeSecPreFilter except for the procedure name, with the same eleven
            // parameters in the same order and the same types.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_FeesDaily_ModeRefundFilter";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("ChargeMode", ChargeMode);
            dbp.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbp.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbp.Add("StateDate", StateDate, SqlDbType.DateTime);
            dbp.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbp.Add("FlagKeyAll", FlagKeyAll, 20);
            dbp.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            dbp.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            dbp.Add("RoomState", RoomState, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 收费日结--全部--预过滤
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDaily_ModeAllFilter(int CommID, string UserCode,string ChargeMode, Int64 CustTypeID, Int64 ChargeTypeID, 
            string StateDate, string EndDate, string FlagKeyAll)
        {
            // Sends only eight parameters. BuildSNum, RegionSNum and RoomState are not part of
            // this procedure's list, unlike the two mode filters above.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_FeesDaily_ModeAllFilter";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("ChargeMode", ChargeMode);
            dbp.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbp.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbp.Add("StateDate", StateDate, SqlDbType.DateTime);
            dbp.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbp.Add("FlagKeyAll", FlagKeyAll, 20);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }


        /// <summary>
        /// 收费日结-生成日汇总明细(清空)--收费
        /// </summary>
        /// <param name="UserCode"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        public void HSPR_FeesPaidDailyDetail_Create( int CommID, 
            string UserCode, String ChargeMode, Int64 CustTypeID, Int64 ChargeTypeID,
            string LogUserCode, string StartDate, string EndDate)
        {
            // A write call with no return value. It passes the filter values together with a
            // separate LogUserCode and then runs the procedure through Excute.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_FeesPaidDailyDetail_Create";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@LogUserCode,@StartDate,@EndDate";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("ChargeMode", ChargeMode);
            dbp.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbp.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // LogUserCode is a separate parameter from UserCode, so the user being filtered and
            // the user recorded can differ.
            dbp.Add("LogUserCode", LogUserCode, 20);
            dbp.Add("StartDate", StartDate, SqlDbType.DateTime);
            dbp.Add("EndDate", EndDate, SqlDbType.DateTime);
            // Excute runs the procedure without reading rows, so any result the procedure selects
            // is not returned to the caller.
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 收费日结---分页查询
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesPaidDailyDetail_CutPage(out int pageCount, out int Counts,
                                                   string SQLEx,
                                                   int PageNo, int PageSize)
        {

            // Builds the arguments for GetProcCutPages against
            // view_HSPR_FeesPaidDailyDetail_Filter. It selects every column and uses StatID both
            // as the ID field and as the main ID field.
            DataTable htResult = null;
            string tableName = "view_HSPR_FeesPaidDailyDetail_Filter";
            string fields = "*";
            string IDField = "StatID";
            // Orderby is 1 here but 0 in the two other paged methods. It is passed through as
            // given, and its effect depends on GetProcCutPages.
            int Orderby = 1;
            string strWhere = "";
            string MainIDField = "StatID";
            int Smart = 0;
            {
                // The fragment is prefixed with a single space and SQLEx is appended as-is. For
                // example, SQLEx " and CommID=5" gives "  and CommID=5". A null or empty SQLEx
                // leaves just " ", because concatenating null in C# adds nothing.
                strWhere = " ";
                strWhere += SQLEx;
            }
            // GetProcCutPages takes the total count first and the page count second, the reverse
            // of this method's own out parameters. The arguments are swapped here so that each
            // value lands in the right out parameter. PageSize is also passed before PageNo.
            htResult = GetProcCutPages(out Counts, out pageCount, tableName, fields, PageSize, PageNo, IDField, Orderby, strWhere, MainIDField, Smart);
            return htResult;
        }


        /// <summary>
        /// 收费日结--收费预过滤
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesPaidDailyDetail_Filter(ref DBComTables.Charges.TbHSPRFeesPaidDailyDetail Item)
        {
            // Wraps the caller's record in an RDAHSPRFeesPaidDailyDetail so that it can produce
            // the procedure parameters, instead of listing them inline like the other methods.
            RuleDataAchieve.Charges.RDAHSPRFeesPaidDailyDetail rdaItem = new RuleDataAchieve.Charges.RDAHSPRFeesPaidDailyDetail();
            rdaItem.Item=Item;
            // Asks the wrapper for the Filter variant of its parameters; the procedure name and
            // values come from that object. Item is passed by ref, but this method never reassigns
            // it.
            DbParamters dbp = rdaItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }


        /// <summary>
        /// 收费日结-收费预过滤——抵扣预交款
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDaily_OffsetPreStat(int CommID, string StartDate, string EndDate)
        {
            // Takes only the community ID and a date range, as do the next three methods. All four
            // send the same three parameters and differ only in the procedure they run.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_FeesDaily_OffsetPreStat";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@StartDate,@EndDate";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("StartDate", StartDate, SqlDbType.DateTime);
            dbp.Add("EndDate", EndDate, SqlDbType.DateTime);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }


        /// <summary>
        /// 收费日结-收费预过滤——预交款使用明细
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDaily_PreCostsDetailStat(int CommID, string StartDate, string EndDate)
        {
            // Uses the same three parameters as OffsetPreStat, with only the procedure name
            // changed.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_FeesDaily_PreCostsDetailStat";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@StartDate,@EndDate";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("StartDate", StartDate, SqlDbType.DateTime);
            dbp.Add("EndDate", EndDate, SqlDbType.DateTime);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }


        /// <summary>
        /// 收费日结-被抵消预收款纪录数查询
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDaily_ExpenseFilter(int CommID, string StartDate, string EndDate)
        {
            // Uses the same three-parameter shape as the two statistics methods above. Its result
            // is returned as a DataTable like theirs.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_FeesDaily_ExpenseFilter";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@StartDate,@EndDate";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("StartDate", StartDate, SqlDbType.DateTime);
            dbp.Add("EndDate", EndDate, SqlDbType.DateTime);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }



        /// <summary>
        /// 收费日结-把减免退款，损坏赔偿的抵扣账找回来——被抵消预收款纪录查找(针对查找期初余额表)
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDaily_RedoExpenseFilter(int CommID, string StartDate, string EndDate)
        {
            // Uses the same CommID and StartDate/EndDate parameters as ExpenseFilter, but a
            // different procedure.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_FeesDaily_RedoExpenseFilter";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@StartDate,@EndDate";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("StartDate", StartDate, SqlDbType.DateTime);
            dbp.Add("EndDate", EndDate, SqlDbType.DateTime);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }


        /// <summary>
        /// Passes SQLEx to the procedure as a parameter value with length 1000, rather than
        /// concatenating it into a where clause the way the paged methods do.
        /// </summary>
        public DataTable HSPR_FeesDailyCommiss_Filter(string SQLEx)
        {
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_FeesDailyCommiss_Filter";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@SQLEx";
            dbp.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }


        /// <summary>
        /// A write call that sends the community ID and the user code being searched, then runs
        /// through Excute with no result returned.
        /// </summary>
        public void HSPR_FeesDailyCommiss_DeleteMain(int CommID, string SearchUserCode)
        {
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_FeesDailyCommiss_DeleteMain";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@SearchUserCode";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(dbp);
            Dispose();
        }

        /// <summary>
        /// Takes exactly the same two parameters as DeleteMain and differs only in the procedure
        /// name. The file itself sets no required order between the two.
        /// </summary>
        public void HSPR_FeesDailyCommiss_UpdateDaily(int CommID, string SearchUserCode)
        {
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_FeesDailyCommiss_UpdateDaily";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@SearchUserCode";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(dbp);
            Dispose();
        }


        /// <summary>
        /// Pages over view_HSPR_FeesDailyCommiss_Filter. It builds the where fragment the same way
        /// as the fees detail pager: a space followed by SQLEx.
        /// </summary>
        public DataTable HSPR_FeesDailyCommiss_CutPage(out int pageCount, out int Counts,
                                                   string SQLEx,
                                                   int PageNo, int PageSize)
        {

            DataTable htResult = null;
            string tableName = "view_HSPR_FeesDailyCommiss_Filter";
            string fields = "*";
            // Uses different fields for the two keys: DailyOrder as the ID field and DailyID as
            // the main ID field. The other two pagers use the same field for both.
            string IDField = "DailyOrder";
            // Orderby 0, compared with 1 in HSPR_FeesPaidDailyDetail_CutPage.
            int Orderby = 0;
            string strWhere = "";
            string MainIDField = "DailyID";
            int Smart = 0;
            {
                strWhere = " ";
                strWhere += SQLEx;
            }
            htResult = GetProcCutPages(out Counts, out pageCount, tableName, fields, PageSize, PageNo, IDField, Orderby, strWhere, MainIDField, Smart);
            return htResult;
        }


        /// <summary>
        /// Pages over view_HSPR_FeesDailyUserCode_Filter, with DailyID as both the ID field and the
        /// main ID field.
        /// </summary>
        public DataTable HSPR_FeesDailyUserCode_CutPage(out int pageCount, out int Counts,
                                                   string SQLEx,
                                                   int PageNo, int PageSize)
        {

            DataTable htResult = null;
            string tableName = "view_HSPR_FeesDailyUserCode_Filter";
            string fields = "*";
            string IDField = "DailyID";
            int Orderby = 0;
            string strWhere = "";
            string MainIDField = "DailyID";
            int Smart = 0;
            {
                strWhere = " ";
                // The same concatenation as the other pagers: a null SQLEx gives " ", and anything
                // else is appended directly after the space.
                strWhere += SQLEx;
            }
            // As in the other pagers, Counts and pageCount are swapped to match GetProcCutPages'
            // argument order, and PageSize comes before PageNo.
            htResult = GetProcCutPages(out Counts, out pageCount, tableName, fields, PageSize, PageNo, IDField, Orderby, strWhere, MainIDField, Smart);
            return htResult;
        }

        /// <summary>
        /// The widest write call, with eighteen parameters. It combines the search scope (CommID,
        /// SearchUserCode, date range), one row's values (DailyType, CostID, Period, the three
        /// amounts, AccountWay) and the same filter fields that the prefilters take.
        /// </summary>
        public void HSPR_FeesDailyCommiss_InsUpdate(int CommID, string SearchUserCode, string StartDate, string EndDate,
            int DailyType, Int64 CostID, string Period,
            decimal PaidAmount, decimal PrecAmount, decimal LateFeeAmount, int AccountWay,
            String ChargeMode, string UserCode, Int64 CustTypeID, Int64 ChargeTypeID, int BuildSNum, int RegionSNum, int RoomState)
        {
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_FeesDailyCommiss_InsUpdate";
            dbp.CommandType = CommandType.StoredProcedure;
            // The name list is split across two string literals joined with +. Its order still
            // matches the Add calls below, with ChargeMode first on the second line.
            dbp.ProcParamters =
                "@CommID,@SearchUserCode,@StartDate,@EndDate,@DailyType,@CostID,@Period,@PaidAmount,@PrecAmount,@LateFeeAmount,@AccountWay," +
                "@ChargeMode,@UserCode,@CustTypeID,@ChargeTypeID,@BuildSNum,@RegionSNum,@RoomState";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("SearchUserCode", SearchUserCode, 20);
            dbp.Add("StartDate", StartDate, SqlDbType.DateTime);
            dbp.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbp.Add("DailyType", DailyType, SqlDbType.Int);
            dbp.Add("CostID", CostID, SqlDbType.BigInt);
            dbp.Add("Period", Period, 20);
            // The three amounts are sent as Decimal with no precision or scale given here.
            dbp.Add("PaidAmount", PaidAmount, SqlDbType.Decimal);
            dbp.Add("PrecAmount", PrecAmount, SqlDbType.Decimal);
            dbp.Add("LateFeeAmount", LateFeeAmount, SqlDbType.Decimal);
            // AccountWay is a C# int but is declared as SmallInt, so its value has to fit within
            // -32768 to 32767.
            dbp.Add("AccountWay", AccountWay, SqlDbType.SmallInt);
            dbp.Add("ChargeMode", ChargeMode);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbp.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbp.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            dbp.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            dbp.Add("RoomState", RoomState, SqlDbType.Int);

            // Runs through Excute, like the other write calls, and returns nothing.
            DAccess.Excute(dbp);
            Dispose();
        }

        /// <summary>
        /// 收费日结--按缴费日期--预过滤
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDailyCommiss_PaidFilter(int CommID, string UserCode, string ChargeMode, Int64 CustTypeID, Int64 ChargeTypeID, 
            string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState, string CostIDs)
        {
            // Takes the same eleven filter parameters as the mode prefilters plus a twelfth,
            // CostIDs. AdvancePaidFilter, RefundFilter and RefundWithholdFilter use this same
            // list.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_FeesDailyCommiss_PaidFilter";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState,@CostIDs";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("ChargeMode", ChargeMode);
            dbp.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbp.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbp.Add("StateDate", StateDate, SqlDbType.DateTime);
            dbp.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbp.Add("FlagKeyAll", FlagKeyAll, 20);
            dbp.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            dbp.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            dbp.Add("RoomState", RoomState, SqlDbType.Int);
            // CostIDs is a single string declared as NVarChar with no length given. The caller
            // passes it as one value, not as a list.
            dbp.Add("CostIDs", CostIDs, SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 收费日结--按预交款日期--预过滤
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDailyCommiss_PrecPaidFilter(int CommID, string UserCode, string ChargeMode, Int64 CustTypeID, Int64 ChargeTypeID,
            string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState, int IsHis, string CostIDs)
        {
            // Adds IsHis before CostIDs, giving thirteen parameters in total. PrecRefundFilter
            // uses exactly the same list.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_FeesDailyCommiss_PrecPaidFilter";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState,@IsHis,@CostIDs";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("ChargeMode", ChargeMode);
            dbp.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbp.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbp.Add("StateDate", StateDate, SqlDbType.DateTime);
            dbp.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbp.Add("FlagKeyAll", FlagKeyAll, 20);
            dbp.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            dbp.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            dbp.Add("RoomState", RoomState, SqlDbType.Int);
            // IsHis is an int declared as SmallInt, so it has the same -32768 to 32767 range as
            // AccountWay.
            dbp.Add("IsHis", IsHis, SqlDbType.SmallInt);
            dbp.Add("CostIDs", CostIDs, SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 收费日结--按预交款退款日期--预过滤
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDailyCommiss_PrecRefundFilter(int CommID, string UserCode, string ChargeMode, Int64 CustTypeID, Int64 ChargeTypeID,
            string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState, int IsHis, string CostIDs)
        {
            // Same parameters and order as PrecPaidFilter; only the procedure name differs.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_FeesDailyCommiss_PrecRefundFilter";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState,@IsHis,@CostIDs";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("ChargeMode", ChargeMode);
            dbp.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbp.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbp.Add("StateDate", StateDate, SqlDbType.DateTime);
            dbp.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbp.Add("FlagKeyAll", FlagKeyAll, 20);
            dbp.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            dbp.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            dbp.Add("RoomState", RoomState, SqlDbType.Int);
            dbp.Add("IsHis", IsHis, SqlDbType.SmallInt);
            dbp.Add("CostIDs", CostIDs, SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 收费日结--按损坏赔偿日期--预过滤
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDailyCommiss_AdvancePaidFilter(int CommID, string UserCode, string ChargeMode, Int64 CustTypeID, Int64 ChargeTypeID, 
            string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState, string CostIDs)
        {
            // Same twelve parameters as PaidFilter, ending in CostIDs, with a different procedure.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_FeesDailyCommiss_AdvancePaidFilter";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState,@CostIDs";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("ChargeMode", ChargeMode);
            dbp.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbp.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbp.Add("StateDate", StateDate, SqlDbType.DateTime);
            dbp.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbp.Add("FlagKeyAll", FlagKeyAll, 20);
            dbp.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            dbp.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            dbp.Add("RoomState", RoomState, SqlDbType.Int);
            dbp.Add("CostIDs", CostIDs, SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 收费日结--按补收费结转日期--预过滤
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDailyCommiss_RefundFilter(int CommID, string UserCode, string ChargeMode, Int64 CustTypeID, Int64 ChargeTypeID, 
            string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState, string CostIDs)
        {
            // Shares PaidFilter's twelve-parameter list. Only the procedure name sets it apart.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_FeesDailyCommiss_RefundFilter";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState,@CostIDs";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("ChargeMode", ChargeMode);
            dbp.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbp.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbp.Add("StateDate", StateDate, SqlDbType.DateTime);
            dbp.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbp.Add("FlagKeyAll", FlagKeyAll, 20);
            dbp.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            dbp.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            dbp.Add("RoomState", RoomState, SqlDbType.Int);
            dbp.Add("CostIDs", CostIDs, SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 收费日结--按违约金退款日期--预过滤
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDailyCommiss_RefundWithholdFilter(int CommID, string UserCode, string ChargeMode, Int64 CustTypeID, Int64 ChargeTypeID, 
            string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState, string CostIDs)
        {
            // Again the PaidFilter parameter list, run against
            // Proc_HSPR_FeesDailyCommiss_RefundWithholdFilter.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_FeesDailyCommiss_RefundWithholdFilter";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState,@CostIDs";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("ChargeMode", ChargeMode);
            dbp.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbp.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbp.Add("StateDate", StateDate, SqlDbType.DateTime);
            dbp.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbp.Add("FlagKeyAll", FlagKeyAll, 20);
            dbp.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            dbp.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            dbp.Add("RoomState", RoomState, SqlDbType.Int);
            dbp.Add("CostIDs", CostIDs, SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 收费日结--抵扣预交款--预过滤
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDailyCommiss_OffsetPreFilter(int CommID, string UserCode, string ChargeMode, Int64 CustTypeID, Int64 ChargeTypeID, 
            string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int IsHis)
        {
            // Drops RoomState and CostIDs and puts IsHis in RoomState's place at the end, giving
            // eleven parameters. OffsetPreDelFilter takes the same list.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_FeesDailyCommiss_OffsetPreFilter";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@IsHis";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("ChargeMode", ChargeMode);
            dbp.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbp.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbp.Add("StateDate", StateDate, SqlDbType.DateTime);
            dbp.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbp.Add("FlagKeyAll", FlagKeyAll, 20);
            dbp.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            dbp.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            dbp.Add("IsHis", IsHis, SqlDbType.SmallInt);
            // The result is read as a DataTable, and Dispose is called before it is returned, as
            // in the other single-call methods.
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 收费日结--预交款返还--预过滤
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDailyCommiss_OffsetPreDelFilter(int CommID, string UserCode, string ChargeMode, Int64 CustTypeID, Int64 ChargeTypeID,
            string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int IsHis)
        {
            // Identical in parameters and types to OffsetPreFilter; only the procedure name
            // differs.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_FeesDailyCommiss_OffsetPreDelFilter";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@IsHis";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("ChargeMode", ChargeMode);
            dbp.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbp.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbp.Add("StateDate", StateDate, SqlDbType.DateTime);
            dbp.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbp.Add("FlagKeyAll", FlagKeyAll, 20);
            dbp.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            dbp.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            dbp.Add("IsHis", IsHis, SqlDbType.SmallInt);
            // Like every non-paged read here, this returns the DataTable from DAccess after
            // Dispose has run.
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }
    #endregion        
    }
}
