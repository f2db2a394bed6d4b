/*
 * Calls charge daily-report stored procedures and views through the shared DAccess object of this
 * partial class. Most methods fill a new DbParamters with a procedure name, a comma list of
 * parameter names and matching Add calls. They then either read a DataTable or execute without
 * reading a result, and call Dispose before returning. Report-receipt and receipt-history records
 * go through RDA objects, which turn an item plus an operation enum into the DbParamters. Paged
 * queries use GetProcCutPages over a view and do not call Dispose. Report_Receipt_Base_Insert runs
 * Report_Receipt_GetMaxNum before its own insert.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using System.Data.SqlClient;
using DBComTables.Charges;
using RuleDataAchieve.Charges;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 应收款日报表一 2013-10-14

        /// <summary>
        /// 应收款日报表 应收款汇总表(包括明细的过滤操作)
        /// </summary>
        /// <param name="CommID">社区标识</param>
        /// <param name="SearchUserCode">操作员工号</param>
        /// <param name="UserCode">发票归属者工号</param>
        /// <param name="CustTypeID">客户类型标识</param>
        /// <param name="ChargeTypeID">收费类型标识</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="FlagKeyAll">标记</param>
        /// <param name="BuildSNum">栋幢区域代码</param>
        /// <param name="RegionSNum">小区区域代码</param>
        /// <param name="RoomState">房间状态 1收费 2未收费 3全部</param>
        /// <returns>返回其明细</returns>
        public DataTable HSPR_FeesDailyReceDetail_RefundFilter(int CommID, string SearchUserCode, string UserCode, string ChargeMode,
            Int64 CustTypeID, Int64 ChargeTypeID, string StartDate, string EndDate
            , string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            // A new DbParamters is built on each call, so no parameter from an earlier report call
            // on the same instance can carry over into this one.
            DbParamters Paramters = new DbParamters();
            // The procedure name is fixed text: the method name with a Proc_ prefix, as in every
            // method here that names a procedure directly.
            Paramters.CommandText = "Proc_HSPR_FeesDailyReceDetail_RefundFilter";
            Paramters.CommandType = CommandType.StoredProcedure;
            // This string and the Add calls below name the same twelve parameters in the same
            // order, and the same pairing recurs in every twelve-argument report method in this
            // file.
            Paramters.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
            // Numeric identifiers carry an explicit SqlDbType. CommID, the two area codes and
            // RoomState are Int; CustTypeID and ChargeTypeID are BigInt, matching their Int64
            // arguments.
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            // The operator code and other short text values use the Add overload that takes a
            // number, 20 here, where the numeric arguments pass an SqlDbType.
            Paramters.Add("SearchUserCode", SearchUserCode, 20);
            Paramters.Add("UserCode", UserCode, 20);
            // ChargeMode is the only argument added with just a name and a value, with neither a
            // type nor a number.
            Paramters.Add("ChargeMode", ChargeMode);
            Paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // Both dates are the caller's strings, passed unparsed under SqlDbType.DateTime. No
            // format or order check between StartDate and EndDate happens in this method.
            Paramters.Add("StartDate", StartDate, SqlDbType.DateTime);
            Paramters.Add("EndDate", EndDate, SqlDbType.DateTime);
            Paramters.Add("FlagKeyAll", FlagKeyAll, 20);
            Paramters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Paramters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            // The documented values are 1, 2 or 3. Nothing here checks the range, so any other int
            // reaches the procedure unchanged.
            Paramters.Add("RoomState", RoomState, SqlDbType.Int);
            // This is the only database step. The table is held in dt before Dispose runs, and
            // that table is what the caller receives.
            DataTable dt = DAccess.DataTable(Paramters);
            // Dispose runs after the database call and before the return, as in every method here
            // that builds its own DbParamters. With no try/finally, an exception from the query
            // skips both Dispose and the return.
            Dispose();
            return dt;
        }


        /// <summary>
        /// 应收款日报表 应收款预收汇总表(包括明细的过滤操作)
        /// </summary>
        /// <param name="CommID">社区标识</param>
        /// <param name="SearchUserCode">操作员工号</param>
        /// <param name="UserCode">发票归属者工号</param>
        /// <param name="CustTypeID">客户类型标识</param>
        /// <param name="ChargeTypeID">收费类型标识</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="FlagKeyAll">标记</param>
        /// <param name="BuildSNum">栋幢区域代码</param>
        /// <param name="RegionSNum">小区区域代码</param>
        /// <param name="RoomState">房间状态 1收费 2未收费 3全部</param>
        /// <returns>返回其明细</returns>
        public DataTable HSPR_FeesDailyReceDetail_RefundPrecFilter(int CommID, string SearchUserCode, string UserCode, string ChargeMode,
            Int64 CustTypeID, Int64 ChargeTypeID, string StartDate, string EndDate
            , string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            DbParamters Paramters = new DbParamters();
            // The argument list, order and types are identical to
            // HSPR_FeesDailyReceDetail_RefundFilter; only the procedure name differs.
            Paramters.CommandText = "Proc_HSPR_FeesDailyReceDetail_RefundPrecFilter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("SearchUserCode", SearchUserCode, 20);
            Paramters.Add("UserCode", UserCode, 20);
            Paramters.Add("ChargeMode", ChargeMode);
            Paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Paramters.Add("StartDate", StartDate, SqlDbType.DateTime);
            Paramters.Add("EndDate", EndDate, SqlDbType.DateTime);
            Paramters.Add("FlagKeyAll", FlagKeyAll, 20);
            Paramters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Paramters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Paramters.Add("RoomState", RoomState, SqlDbType.Int);
            // The result comes back as one DataTable, with any filtering done by the procedure;
            // nothing is applied to the rows in this method.
            DataTable dt = DAccess.DataTable(Paramters);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 应收款日报表 应收款实收汇总表(包括明细的过滤操作)
        /// </summary>
        /// <param name="SQLEx">过滤条件</param>
        /// <returns>返回其明细</returns>
        public DataTable HSPR_FeesDailyReceDetail_Filter(string SQLEx)
        {
            DbParamters Paramters = new DbParamters();
            // This query takes one prebuilt condition string instead of separate filter arguments
            // like the two refund filters above.
            Paramters.CommandText = "Proc_HSPR_FeesDailyReceDetail_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            // The whole condition travels as one text parameter, added with the number 1000. The
            // string is passed exactly as the caller built it, with no check in this method.
            Paramters.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(Paramters);
            Dispose();
            return dt;
        }


        /// <summary>
        /// 应收款日报表 应收款实收汇总表(包括表的插入操作)
        /// </summary>
        /// <param name="CommID">社区标识</param>
        /// <param name="SearchUserCode">操作员工号</param>
        /// <param name="UserCode">发票归属者工号</param>
        /// <param name="CustTypeID">客户类型标识</param>
        /// <param name="ChargeTypeID">收费类型标识</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="FlagKeyAll">标记</param>
        /// <param name="BuildSNum">栋幢区域代码</param>
        /// <param name="RegionSNum">小区区域代码</param>
        /// <param name="RoomState">房间状态 1收费 2未收费 3全部</param>
        public void HSPR_FeesDailyReceDetail_PaidInsert(int CommID, string SearchUserCode, string UserCode, string ChargeMode,
            Int64 CustTypeID, Int64 ChargeTypeID, string StartDate, string EndDate
            , string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            DbParamters Paramters = new DbParamters();
            // This uses the same twelve arguments as the filter methods but is run through Excute,
            // so nothing comes back to the caller.
            Paramters.CommandText = "Proc_HSPR_FeesDailyReceDetail_PaidInsert";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("SearchUserCode", SearchUserCode, 20);
            Paramters.Add("UserCode", UserCode, 20);
            Paramters.Add("ChargeMode", ChargeMode);
            Paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Paramters.Add("StartDate", StartDate, SqlDbType.DateTime);
            Paramters.Add("EndDate", EndDate, SqlDbType.DateTime);
            Paramters.Add("FlagKeyAll", FlagKeyAll, 20);
            Paramters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Paramters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Paramters.Add("RoomState", RoomState, SqlDbType.Int);
            // Excute is used rather than DataTable because the method returns void. Any result set
            // or row count the procedure produces is not read here.
            DAccess.Excute(Paramters);
            Dispose();
        }


        /// <summary>
        /// 应收款日报表 应收款预收汇总表(包括表的插入操作)
        /// </summary>
        /// <param name="CommID">社区标识</param>
        /// <param name="SearchUserCode">操作员工号</param>
        /// <param name="UserCode">发票归属者工号</param>
        /// <param name="CustTypeID">客户类型标识</param>
        /// <param name="ChargeTypeID">收费类型标识</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="FlagKeyAll">标记</param>
        /// <param name="BuildSNum">栋幢区域代码</param>
        /// <param name="RegionSNum">小区区域代码</param>
        /// <param name="RoomState">房间状态 1收费 2未收费 3全部</param>
        /// <param name="IsHis">是否按时间段查询实时表或历史表的数据</param>
        public void HSPR_FeesDailyReceDetail_PaidPrecInsert(int CommID, string SearchUserCode, string UserCode, string ChargeMode,
            Int64 CustTypeID, Int64 ChargeTypeID, string StartDate, string EndDate
            , string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState, int IsHis)
        {
            DbParamters Paramters = new DbParamters();
            // This is one of two procedures in the file that take the extra IsHis argument; the
            // other is HSPR_FeesDailyReceDetail_PrecInsert.
            Paramters.CommandText = "Proc_HSPR_FeesDailyReceDetail_PaidPrecInsert";
            Paramters.CommandType = CommandType.StoredProcedure;
            // There are thirteen names: the shared twelve plus IsHis at the end, matching the
            // extra Add below.
            Paramters.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState,@IsHis";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("SearchUserCode", SearchUserCode, 20);
            Paramters.Add("UserCode", UserCode, 20);
            Paramters.Add("ChargeMode", ChargeMode);
            Paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Paramters.Add("StartDate", StartDate, SqlDbType.DateTime);
            Paramters.Add("EndDate", EndDate, SqlDbType.DateTime);
            Paramters.Add("FlagKeyAll", FlagKeyAll, 20);
            Paramters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Paramters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Paramters.Add("RoomState", RoomState, SqlDbType.Int);
            // IsHis arrives as an int and is declared SmallInt. Per the doc comment it selects
            // live or history data, and its value is not range-checked here.
            Paramters.Add("IsHis", IsHis, SqlDbType.SmallInt);
            DAccess.Excute(Paramters);
            Dispose();
        }

        /// <summary>
        /// 应收款日报表 预收收费
        /// </summary>
        /// <param name="CommID">社区标识</param>
        /// <param name="SearchUserCode">操作员工号</param>
        /// <param name="UserCode">发票归属者工号</param>
        /// <param name="CustTypeID">客户类型标识</param>
        /// <param name="ChargeTypeID">收费类型标识</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="FlagKeyAll">标记</param>
        /// <param name="BuildSNum">栋幢区域代码</param>
        /// <param name="RegionSNum">小区区域代码</param>
        /// <param name="RoomState">房间状态 1收费 2未收费 3全部</param>
        public void HSPR_FeesDailyReceDetail_AdvancePaidInsert(int CommID, string SearchUserCode, string UserCode, string ChargeMode,
           Int64 CustTypeID, Int64 ChargeTypeID, string StartDate, string EndDate
           , string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            DbParamters Paramters = new DbParamters();
            // This keeps the twelve-parameter shape of HSPR_FeesDailyReceDetail_PaidInsert without
            // IsHis. Its summary matches HSPR_FeesDailyReceDetail_PrecInsert, which does take
            // IsHis.
            Paramters.CommandText = "Proc_HSPR_FeesDailyReceDetail_AdvancePaidInsert";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("SearchUserCode", SearchUserCode, 20);
            Paramters.Add("UserCode", UserCode, 20);
            Paramters.Add("ChargeMode", ChargeMode);
            Paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Paramters.Add("StartDate", StartDate, SqlDbType.DateTime);
            Paramters.Add("EndDate", EndDate, SqlDbType.DateTime);
            Paramters.Add("FlagKeyAll", FlagKeyAll, 20);
            Paramters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Paramters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Paramters.Add("RoomState", RoomState, SqlDbType.Int);
            // The call executes without reading a result, like the other Insert methods in this
            // region.
            DAccess.Excute(Paramters);
            Dispose();
        }

        /// <summary>
        /// 应收款日报表 预收收费
        /// </summary>
        /// <param name="CommID">社区标识</param>
        /// <param name="SearchUserCode">操作员工号</param>
        /// <param name="UserCode">发票归属者工号</param>
        /// <param name="CustTypeID">客户类型标识</param>
        /// <param name="ChargeTypeID">收费类型标识</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="FlagKeyAll">标记</param>
        /// <param name="BuildSNum">栋幢区域代码</param>
        /// <param name="RegionSNum">小区区域代码</param>
        /// <param name="RoomState">房间状态 1收费 2未收费 3全部</param>
        /// <param name="IsHis">是否按时间段查询实时表或历史表的数据</param>
        public void HSPR_FeesDailyReceDetail_PrecInsert(int CommID, string SearchUserCode, string UserCode, string ChargeMode,
            Int64 CustTypeID, Int64 ChargeTypeID, string StartDate, string EndDate
            , string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState, int IsHis)
        {
            DbParamters Paramters = new DbParamters();
            // Apart from the procedure name, the parameter list, types and order are the same as
            // in HSPR_FeesDailyReceDetail_PaidPrecInsert, IsHis included.
            Paramters.CommandText = "Proc_HSPR_FeesDailyReceDetail_PrecInsert";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState,@IsHis";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("SearchUserCode", SearchUserCode, 20);
            Paramters.Add("UserCode", UserCode, 20);
            Paramters.Add("ChargeMode", ChargeMode);
            Paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Paramters.Add("StartDate", StartDate, SqlDbType.DateTime);
            Paramters.Add("EndDate", EndDate, SqlDbType.DateTime);
            Paramters.Add("FlagKeyAll", FlagKeyAll, 20);
            Paramters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Paramters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Paramters.Add("RoomState", RoomState, SqlDbType.Int);
            Paramters.Add("IsHis", IsHis, SqlDbType.SmallInt);
            DAccess.Excute(Paramters);
            Dispose();
        }

        /// <summary>
        /// 应收款日报表 退款
        /// </summary>
        /// <param name="CommID">社区标识</param>
        /// <param name="SearchUserCode">操作员工号</param>
        /// <param name="UserCode">发票归属者工号</param>
        /// <param name="CustTypeID">客户类型标识</param>
        /// <param name="ChargeTypeID">收费类型标识</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="FlagKeyAll">标记</param>
        /// <param name="BuildSNum">栋幢区域代码</param>
        /// <param name="RegionSNum">小区区域代码</param>
        /// <param name="RoomState">房间状态 1收费 2未收费 3全部</param>
        public void HSPR_FeesDailyReceDetail_RefundInsert(int CommID, string SearchUserCode, string UserCode, string ChargeMode,
            Int64 CustTypeID, Int64 ChargeTypeID, string StartDate, string EndDate
            , string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            DbParamters Paramters = new DbParamters();
            // This takes exactly the arguments of HSPR_FeesDailyReceDetail_RefundFilter in the
            // same order, but executes without reading a table.
            Paramters.CommandText = "Proc_HSPR_FeesDailyReceDetail_RefundInsert";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("SearchUserCode", SearchUserCode, 20);
            Paramters.Add("UserCode", UserCode, 20);
            Paramters.Add("ChargeMode", ChargeMode);
            Paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Paramters.Add("StartDate", StartDate, SqlDbType.DateTime);
            Paramters.Add("EndDate", EndDate, SqlDbType.DateTime);
            Paramters.Add("FlagKeyAll", FlagKeyAll, 20);
            Paramters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Paramters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Paramters.Add("RoomState", RoomState, SqlDbType.Int);
            DAccess.Excute(Paramters);
            Dispose();
        }

        /// <summary>
        /// 应收款日报表 退款
        /// </summary>
        /// <param name="CommID">社区标识</param>
        /// <param name="SearchUserCode">操作员工号</param>
        /// <param name="UserCode">发票归属者工号</param>
        /// <param name="CustTypeID">客户类型标识</param>
        /// <param name="ChargeTypeID">收费类型标识</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="FlagKeyAll">标记</param>
        /// <param name="BuildSNum">栋幢区域代码</param>
        /// <param name="RegionSNum">小区区域代码</param>
        /// <param name="RoomState">房间状态 1收费 2未收费 3全部</param>
        public void HSPR_FeesDailyReceDetail_RefundPrecInsert(int CommID, string SearchUserCode, string UserCode, string ChargeMode,
            Int64 CustTypeID, Int64 ChargeTypeID, string StartDate, string EndDate
            , string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            DbParamters Paramters = new DbParamters();
            // The parameters are those of HSPR_FeesDailyReceDetail_RefundPrecFilter, sent through
            // Excute instead of DataTable, so the caller gets no rows back.
            Paramters.CommandText = "Proc_HSPR_FeesDailyReceDetail_RefundPrecInsert";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("SearchUserCode", SearchUserCode, 20);
            Paramters.Add("UserCode", UserCode, 20);
            Paramters.Add("ChargeMode", ChargeMode);
            Paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Paramters.Add("StartDate", StartDate, SqlDbType.DateTime);
            Paramters.Add("EndDate", EndDate, SqlDbType.DateTime);
            Paramters.Add("FlagKeyAll", FlagKeyAll, 20);
            Paramters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Paramters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Paramters.Add("RoomState", RoomState, SqlDbType.Int);
            DAccess.Excute(Paramters);
            Dispose();
        }

        /// <summary>
        /// 应收款日报表 按栋过滤操作
        /// </summary>
        /// <param name="SQLEx">过滤条件</param>
        /// <returns>返回其明细</returns>
        public DataTable HSPR_FeesDailyRece_FilterBuild(string SQLEx)
        {
            DbParamters Paramters = new DbParamters();
            // This follows the same single-condition shape as HSPR_FeesDailyReceDetail_Filter,
            // with the condition text added with the number 1000.
            Paramters.CommandText = "Proc_HSPR_FeesDailyRece_FilterBuild";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            Paramters.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(Paramters);
            Dispose();
            return dt;
        }


        #endregion


        #region 应收账款日报表，发票归属者退款录入、查询、删除 2013-10-18

        /// <summary>
        /// 应收账款日报表，发票归属者退款录入
        /// </summary>
        /// <param name="CommID">社区标识</param>
        /// <param name="SearchUserCode">操作员工号</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        public void HSPR_FeesDailyRece_Bill_Insert(int CommID, string SearchUserCode, string StartDate, string EndDate,
            long BillTypeID, int BillNum, decimal BillAmount, int BillUseCase, int IsRevo, string BillsSigns)
        {
            DbParamters Paramters = new DbParamters();
            // There are ten parameters. Besides community, operator and the date range, this call
            // carries bill figures: type, count, amount, a use-case code, the IsRevo flag and a
            // signature text.
            Paramters.CommandText = "Proc_HSPR_FeesDailyRece_Bill_Insert";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@SearchUserCode,@StartDate,@EndDate,@BillTypeID,@BillNum,@BillAmount,@BillUseCase,@IsRevo,@BillsSigns";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("SearchUserCode", SearchUserCode, 20);
            Paramters.Add("StartDate", StartDate, SqlDbType.DateTime);
            Paramters.Add("EndDate", EndDate, SqlDbType.DateTime);
            Paramters.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            Paramters.Add("BillNum", BillNum, SqlDbType.Int);
            // BillAmount is declared Decimal with no precision or scale given in this call.
            Paramters.Add("BillAmount", BillAmount, SqlDbType.Decimal);
            Paramters.Add("BillUseCase", BillUseCase, SqlDbType.Int);
            // IsRevo, like IsHis elsewhere, goes as SmallInt from an int argument without a range
            // check.
            Paramters.Add("IsRevo", IsRevo, SqlDbType.SmallInt);
            // BillsSigns, here and in HSPR_FeesDailyCommiss_Bill_Insert, is the only text declared
            // NText. The other strings use the numeric overload.
            Paramters.Add("BillsSigns", BillsSigns, SqlDbType.NText);
            DAccess.Excute(Paramters);
            Dispose();
        }

        /// <summary>
        /// 应收账款日报表，发票归属者退款查询分页存储过程
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">过滤条件</param>
        /// <param name="PageNo">第几页</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns>返回其明细</returns>
        public DataTable HSPR_FeesDailyRece_Bill_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // No DbParamters is built here. Paging goes to GetProcCutPages with the view name, key
            // and sort settings below, and this method does not call Dispose.
            DataTable dt = null;
            string strTableNames = "view_HSPR_FeesDailyRece_Bill_Filter";
            string strGetFields = "*";
            string KeyField = "IID";
            // OrderType is 0 here, while Report_Receipt_CutPage passes 1; how the value is applied
            // is settled inside GetProcCutPages.
            int OrderType = 0;
            string strOrderS = "";
            string strOrder = "IID";
            int ShowColumns = 0;
            // strOrderS is set to empty, then replaced by a single space, and SQLEx is appended.
            // For example, "and CommID=5" is passed as " and CommID=5", and a null SQLEx leaves
            // just " " because string concatenation treats null as empty.
            strOrderS = " ";
            strOrderS += SQLEx;
            // The out arguments go in as Counts then pageCount, the reverse of this method's
            // signature, and PageSize comes before PageNo. Each binds by position to
            // GetProcCutPages, so this order, not the local names, decides which value lands
            // where.
            dt = GetProcCutPages(out Counts, out pageCount, strTableNames, strGetFields, PageSize, PageNo, KeyField, OrderType, strOrderS, strOrder, ShowColumns);
            return dt;
        }

        /// <summary>
        /// 应收账款日报表，发票归属者退款查询不分页存储过程
        /// </summary>
        /// <param name="SQLEx">过滤条件</param>
        /// <returns>返回其明细</returns>
        public DataTable HSPR_FeesDailyRece_Bill_Filter(string SQLEx)
        {
            DbParamters Paramters = new DbParamters();
            // This is the unpaged form of the bill query. It calls a procedure with the condition
            // string instead of reading the view through GetProcCutPages.
            Paramters.CommandText = "Proc_HSPR_FeesDailyRece_Bill_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            Paramters.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(Paramters);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 应收账款日报表，发票归属者退款删除
        /// </summary>
        /// <param name="CommID">社区标识IID</param>
        /// <param name="SearchUserCode">操作员工号</param>
        public void HSPR_FeesDailyRece_Bill_DeleteMain(int CommID, string SearchUserCode)
        {
            DbParamters Paramters = new DbParamters();
            // Only the community and operator codes are sent. Which rows the procedure removes is
            // decided there, and no count is returned to confirm it.
            Paramters.CommandText = "Proc_HSPR_FeesDailyRece_Bill_DeleteMain";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@SearchUserCode";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(Paramters);
            Dispose();
        }

        #endregion


        #region 应收账款日报表，交接报告 2013-11-2
        #region 交接报告设置 2013-11-4
        /// <summary>
        /// 交接报告设置，增加
        /// </summary>
        public void Report_Receipt_Base_Insert(ref TbReportReceipt Item)
        {
            // The number is fetched before the insert, with CommID and an empty condition. It is
            // written into Item.RepID as is, with no increment here, and becomes 0 when the query
            // yields no usable number.
            Int64 lMaxNum = Report_Receipt_GetMaxNum(Item.CommID, "");
            // Item is passed by ref, so the caller's variable shows the assigned RepID once the
            // call returns.
            Item.RepID = lMaxNum;
            RDAReportReceipt RDA = new RDAReportReceipt();
            // The RDA takes the caller's item, and the DbParamters it returns for the Insert enum
            // is executed unchanged, so no names or types are set in this method.
            RDA.Item = Item;
            DbParamters Paramters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(Paramters);
            // Dispose runs once, after both the GetMaxNum query and the insert; GetMaxNum itself
            // does not call it.
            Dispose();
        }


        /// <summary>
        /// 交接报告设置，修改
        /// </summary>
        public void Report_Receipt_Base_Update(ref TbReportReceipt Item)
        {

            // This takes the same route as the insert but with the Update enum and no RepID
            // assignment, so RepID is whatever the caller's item already holds.
            RDAReportReceipt RDA = new RDAReportReceipt();
            RDA.Item = Item;
            DbParamters Paramters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(Paramters);
            Dispose();
        }


        /// <summary>
        /// 交接报告设置，删除
        /// </summary>
        public void Report_Receipt_Base_Delete(Int64 RepID)
        {
            RDAReportReceipt RDA = new RDAReportReceipt();
            // Only RepID is set, on the Item that the new RDAReportReceipt already holds; every
            // other field keeps the value that object starts with.
            RDA.Item.RepID = RepID;
            DbParamters Paramters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(Paramters);
            Dispose();
        }

        /// <summary>
        /// 交接报告设置，按条件删除
        /// </summary>
        public void Report_Receipt_Base_DeleteAll(ref TbReportReceipt Item)
        {
            RDAReportReceipt RDA = new RDAReportReceipt();
            // Unlike Report_Receipt_Base_Delete, the whole caller item is handed over with the
            // DeleteAll enum rather than just RepID.
            RDA.Item = Item;
            DbParamters Paramters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.DeleteAll);
            DAccess.Excute(Paramters);
            Dispose();
        }

        /// <summary>
        /// 交接报告设置，不分页条件查询
        /// </summary>
        public DataTable Report_Receipt_Base_Filter(ref TbReportReceipt Item)
        {
            RDAReportReceipt RDA = new RDAReportReceipt();
            // The item is only copied into RDA.Item; this method does not assign to it, although
            // it is taken by ref.
            RDA.Item = Item;
            DbParamters Paramters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dtView = DAccess.DataTable(Paramters);
            Dispose();
            return dtView;
        }

        /// <summary>
        /// 内部调用 取得最大ID号
        /// </summary>
        /// <param name="strSQL">获取当前社区最大ID的条件</param>
        /// <returns>返回当前社区最大ID</returns>
        private Int64 Report_Receipt_GetMaxNum(int CommID, string strSQL)
        {
            // MaxNum starts at 0, which is also the result when the query returns no row or a
            // first cell that cannot be parsed.
            Int64 MaxNum = 0;
            RDAReportReceipt RDA = new RDAReportReceipt();
            // The new RDA's own Item is used, with only CommID and SQLEx set;
            // Report_Receipt_Base_Insert passes an empty strSQL.
            RDA.Item.CommID = CommID;
            RDA.Item.SQLEx = strSQL;
            DbParamters Paramters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable dtView = DAccess.DataTable(Paramters);

            if (dtView.Rows.Count > 0)
            {
                try
                {
                    // The first cell is read as text and parsed. A cell holding 57 yields 57,
                    // while a DBNull cell becomes an empty string: Convert.ToInt64 throws
                    // FormatException, the empty catch swallows it, and MaxNum stays 0.
                    MaxNum = Convert.ToInt64(dtView.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the DataTable is disposed. The instance-level Dispose is left out, so
            // Report_Receipt_Base_Insert runs its insert before its own Dispose.
            dtView.Dispose();
            return MaxNum;
        }


        /// <summary>
        /// 交接报告设置，分页查询
        /// </summary>
        public DataTable Report_Receipt_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // This uses the same paging route as HSPR_FeesDailyRece_Bill_CutPage, over the report
            // view keyed and sorted by RepID, with OrderType 1 instead of 0.
            string strTableNames = "view_Report_Receipt_Filter";
            string strGetFields = "*";
            string KeyField = "RepID";
            int OrderType = 1;
            string strOrderS = "";
            string strOrder = "RepID";
            int ShowColumns = 0;
            // The same single-space prefix goes before SQLEx as in the bill paging method, so " "
            // + SQLEx is the text that reaches GetProcCutPages.
            strOrderS = " ";
            strOrderS += SQLEx;
            // Counts and pageCount, and PageSize and PageNo, are again passed in reverse of the
            // signature's order, binding by position; no Dispose follows.
            dt = GetProcCutPages(out Counts, out pageCount, strTableNames, strGetFields, PageSize, PageNo, KeyField, OrderType, strOrderS, strOrder, ShowColumns);
            return dt;
        }



        /// <summary>
        /// 交接报告设置，按用户删除
        /// </summary>
        public void Report_Receipt_Base_DeleteMain(int CommID, string UserCode)
        {
            // The delete is built from the fresh RDA item with only CommID and UserCode set, using
            // the DeleteMain enum rather than a RepID.
            RDAReportReceipt RDA = new RDAReportReceipt();
            RDA.Item.CommID = CommID;
            RDA.Item.UserCode = UserCode;
            DbParamters Paramters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.DeleteMain);
            DAccess.Excute(Paramters);
            Dispose();
        }
        #endregion

        #region 交接发票历史表设置
        /// <summary>
        /// 交接发票历史表，增加
        /// </summary>
        public void HSPR_PrintReceiptsHis_Insert(ref TbHSPRPrintReceiptsHis Item)
        {
            // Unlike Report_Receipt_Base_Insert, no identity is fetched or assigned before
            // inserting; the item goes to RDAHSPRPrintReceiptsHis as the caller built it.
            RDAHSPRPrintReceiptsHis RDA = new RDAHSPRPrintReceiptsHis();
            RDA.Item = Item;
            DbParamters Paramters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(Paramters);
            Dispose();
        }


        /// <summary>
        /// 交接发票历史表，修改
        /// </summary>
        public void HSPR_PrintReceiptsHis_Update(ref TbHSPRPrintReceiptsHis Item)
        {

            // This follows the same update route as the report settings, through
            // RDAHSPRPrintReceiptsHis and the Update enum.
            RDAHSPRPrintReceiptsHis RDA = new RDAHSPRPrintReceiptsHis();
            RDA.Item = Item;
            DbParamters Paramters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(Paramters);
            Dispose();
        }


        /// <summary>
        /// 交接发票历史表，删除
        /// </summary>
        public void HSPR_PrintReceiptsHis_Delete(Int64 IID)
        {
            RDAHSPRPrintReceiptsHis RDA = new RDAHSPRPrintReceiptsHis();
            // Only IID is set, on the item the new RDAHSPRPrintReceiptsHis already holds, before
            // the Delete parameters are built.
            RDA.Item.IID = IID;
            DbParamters Paramters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(Paramters);
            Dispose();
        }

        /// <summary>
        /// 交接发票历史表，不分页条件查询
        /// </summary>
        public DataTable HSPR_PrintReceiptsHis_Filter(ref TbHSPRPrintReceiptsHis Item)
        {
            RDAHSPRPrintReceiptsHis RDA = new RDAHSPRPrintReceiptsHis();
            // The caller's item goes into the RDA and the Filter enum decides the query; the rows
            // come back as one DataTable.
            RDA.Item = Item;
            DbParamters Paramters = RDA.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dtView = DAccess.DataTable(Paramters);
            Dispose();
            return dtView;
        }
        #endregion

        #endregion


        #region 应收账款日报表，预收和实收 信息汇总 2013-11-19
        #region 预收发票归属者签章插入

        /// <summary>
        /// 应收账款日报表，发票归属者预收签章插入
        /// </summary>
        /// <param name="CommID">社区标识</param>
        /// <param name="SearchUserCode">操作员工号</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        public void HSPR_FeesDailyCommiss_Bill_Insert(int CommID, string SearchUserCode, string StartDate, string EndDate,
           long BillTypeID, int BillNum, decimal BillAmount, int BillUseCase, int IsRevo, string BillsSigns)
        {
            DbParamters Paramters = new DbParamters();
            // The ten-parameter layout and types are the same as in
            // HSPR_FeesDailyRece_Bill_Insert; only the procedure name differs.
            Paramters.CommandText = "Proc_HSPR_FeesDailyCommiss_Bill_Insert";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@SearchUserCode,@StartDate,@EndDate,@BillTypeID,@BillNum,@BillAmount,@BillUseCase,@IsRevo,@BillsSigns";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("SearchUserCode", SearchUserCode, 20);
            Paramters.Add("StartDate", StartDate, SqlDbType.DateTime);
            Paramters.Add("EndDate", EndDate, SqlDbType.DateTime);
            Paramters.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            Paramters.Add("BillNum", BillNum, SqlDbType.Int);
            Paramters.Add("BillAmount", BillAmount, SqlDbType.Decimal);
            Paramters.Add("BillUseCase", BillUseCase, SqlDbType.Int);
            Paramters.Add("IsRevo", IsRevo, SqlDbType.SmallInt);
            Paramters.Add("BillsSigns", BillsSigns, SqlDbType.NText);
            DAccess.Excute(Paramters);
            Dispose();
        }

        /// <summary>
        /// 应收账款日报表，发票归属者预收签章分页存储过程
        /// </summary>
        /// <returns>返回其明细</returns>
        public DataTable HSPR_FeesDailyCommiss_Bill_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // This mirrors HSPR_FeesDailyRece_Bill_CutPage apart from the view name: IID key and
            // sort, OrderType 0, the space-prefixed SQLEx, the positional argument order and no
            // Dispose call.
            string strTableNames = "view_HSPR_FeesDailyCommiss_Bill_Filter";
            string strGetFields = "*";
            string KeyField = "IID";
            int OrderType = 0;
            string strOrderS = "";
            string strOrder = "IID";
            int ShowColumns = 0;
            strOrderS = " ";
            strOrderS += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTableNames, strGetFields, PageSize, PageNo, KeyField, OrderType, strOrderS, strOrder, ShowColumns);
            return dt;
        }

        /// <summary>
        /// 应收账款日报表，发票归属者预收签章不分页存储过程
        /// </summary>
        /// <param name="SQLEx">过滤条件</param>
        /// <returns>返回其明细</returns>
        public DataTable HSPR_FeesDailyCommiss_Bill_Filter(string SQLEx)
        {
            DbParamters Paramters = new DbParamters();
            // This is the unpaged form of the call above, passing the condition text to a
            // procedure with the number 1000.
            Paramters.CommandText = "Proc_HSPR_FeesDailyCommiss_Bill_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            Paramters.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(Paramters);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 应收账款日报表，发票归属者预收签章删除
        /// </summary>
        /// <param name="CommID">社区标识IID</param>
        /// <param name="SearchUserCode">操作员工号</param>
        public void HSPR_FeesDailyCommiss_Bill_DeleteMain(int CommID, string SearchUserCode)
        {
            DbParamters Paramters = new DbParamters();
            // This has the same two-argument shape as HSPR_FeesDailyRece_Bill_DeleteMain, sent to
            // the preceding procedure set's delete.
            Paramters.CommandText = "Proc_HSPR_FeesDailyCommiss_Bill_DeleteMain";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@SearchUserCode";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(Paramters);
            Dispose();
        }

        #endregion

        #region 发票缴款表设置 2013-11-25

        /// <summary>
        /// 发票缴款，条件查询
        /// </summary>
        public DataTable HSPR_FeesPayment_Filter(string SQLEx)
        {
            DbParamters Paramters = new DbParamters();
            // This is another single-condition query, with the condition text added with 1000 like
            // the other filters here.
            Paramters.CommandText = "Proc_HSPR_FeesPayment_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            Paramters.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(Paramters);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 发票缴款，查询最后缴款日期
        /// </summary>
        public string HSPR_FeesPayment_LastPayDate(int CommID)
        {
            // This forwards IsAuditing 0 and an empty UserCode to the three-argument overload,
            // which runs the query and the Dispose.
            return HSPR_FeesPayment_LastPayDate(CommID, 0, "");
        }


        /// <summary>
        /// 发票缴款，按审核状态和操作员查询最后缴款日期
        /// </summary>
        public string HSPR_FeesPayment_LastPayDate(int CommID, int IsAuditing, string UserCode)
        {
            // The result starts empty and stays empty when the procedure returns no rows.
            string LastPayDate = "";

            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_FeesPayment_LastPayDate";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@IsAuditing,@UserCode";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            // IsAuditing is sent as SmallInt, and UserCode through the numeric Add overload with
            // 20, like the operator codes above.
            Paramters.Add("IsAuditing", IsAuditing, SqlDbType.SmallInt);
            Paramters.Add("UserCode", UserCode, 20);
            DataTable dt = DAccess.DataTable(Paramters);
            if (dt.Rows.Count > 0)
            {
                // Only the first cell of the first row is used, converted with ToString. A DBNull
                // cell also yields an empty string, and a DateTime cell is formatted in the
                // current culture.
                LastPayDate = dt.Rows[0][0].ToString();
            }
            // Dispose follows the read whether or not a row was found; the DataTable itself is not
            // disposed here.
            Dispose();

            return LastPayDate;
        }




        /// <summary>
        /// 发票缴款，查询最后期数
        /// </summary>
        public DataTable HSPR_FeesPayment_SearchNoPeriod(int CommID)
        {
            // The whole procedure result is returned rather than a single value, so the caller
            // reads whatever cells it needs.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_FeesPayment_SearchNoPeriod";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(Paramters);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 发票缴款，查询最后期数 根据操作员
        /// </summary>
        public DataTable HSPR_FeesPayment_SearchUserNoPeriod(int CommID, string UserCode)
        {
            DbParamters Paramters = new DbParamters();
            // This is HSPR_FeesPayment_SearchNoPeriod with UserCode added through the numeric
            // overload with 20.
            Paramters.CommandText = "Proc_HSPR_FeesPayment_SearchUserNoPeriod";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@UserCode";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("UserCode", UserCode, 20);
            DataTable dt = DAccess.DataTable(Paramters);
            Dispose();
            return dt;
        }
        #endregion
        #endregion
    }
}
