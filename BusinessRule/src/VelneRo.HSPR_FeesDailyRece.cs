/*
 * Passes fee daily-receipt report work to SQL Server stored procedures, one procedure call per
 * method, each built as a DbParamters and run through DAccess. The twelve-filter "Insert" methods
 * and the "Filter" methods send the same filter set: community, search and user codes, charge
 * mode, customer and charge types, a date range, a flag key, building, region and room state. The
 * Insert methods only execute, and the Filter methods return a DataTable. The InsUpdate and
 * PerSurplusUpdate methods send values for a single ReceID, or a ReceID and RecdID pair. The
 * UpdateNew methods send just CommID, SNum, an IsHis flag in two cases, and SearchUserCode. Every
 * method sends SearchUserCode and calls Dispose after its database call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;

namespace BusinessRule
{
	/// <summary>
	/// 台湾物业系统
	/// 其中日报明细表的操作是回写操作
	/// </summary>
	public partial class VelneRo
	{
		#region 退款都预交预处理

        /// <summary>
        /// 收费日报表（退款预交还预处理）
        /// </summary>
        public void HSPR_FeesDailyRece_RefundPrecInsert(int CommID, string SearchUserCode, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StartDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            // Builds the description of one stored-procedure call. The twelve filter arguments are
            // passed through with no validation or defaulting here, so empty strings, zero IDs or
            // a StartDate later than EndDate reach the procedure exactly as given.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyRece_RefundPrecInsert";
            dbpts.CommandType = CommandType.StoredProcedure;
            // ProcParamters names the same twelve parameters as the Add calls below, each with an
            // @ prefix and in the same order. A parameter added to or removed from one list should
            // be changed in the other as well.
            dbpts.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            // SearchUserCode, UserCode and FlagKeyAll are each added with a size of 20, while
            // ChargeMode uses the two-argument Add with neither a type nor a size.
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            dbpts.Add("UserCode", UserCode, 20);
            dbpts.Add("ChargeMode", ChargeMode);
            dbpts.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbpts.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // StartDate and EndDate come in as strings but are declared as DateTime parameters, so
            // callers must pass text that can be read as a date.
            dbpts.Add("StartDate", StartDate, SqlDbType.DateTime);
            dbpts.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbpts.Add("FlagKeyAll", FlagKeyAll, 20);
            dbpts.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            dbpts.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            dbpts.Add("RoomState", RoomState, SqlDbType.Int);
            // Runs the procedure for its effect on the database; no result value is read back by
            // this method.
            DAccess.Excute(dbpts);
            // Dispose runs only after Excute returns normally, because there is no try/finally; an
            // exception from the call propagates before this line.
            Dispose();
        }
        #endregion
		#region 退款预交
        /// <summary>
        /// 收费日报表（退款预交）
        /// </summary>
        public void HSPR_FeesDailyRece_RefundInsert(int CommID, string SearchUserCode, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StartDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            // Has the same twelve-filter shape and parameter order as the refund pre-processing
            // method above, differing only in the procedure name. If one procedure's signature
            // changes, both parameter lists here need checking.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyRece_RefundInsert";
            dbpts.CommandType = CommandType.StoredProcedure;
            // The list matches the twelve Add calls below in both names and order.
            dbpts.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            dbpts.Add("UserCode", UserCode, 20);
            dbpts.Add("ChargeMode", ChargeMode);
            dbpts.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbpts.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbpts.Add("StartDate", StartDate, SqlDbType.DateTime);
            dbpts.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbpts.Add("FlagKeyAll", FlagKeyAll, 20);
            dbpts.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            dbpts.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            dbpts.Add("RoomState", RoomState, SqlDbType.Int);
            // Executes without reading a result, then disposes, as the other Insert methods do.
            DAccess.Excute(dbpts);
            Dispose();
        }
        #endregion
		#region 已付预交删除
        /// <summary>
        /// 收费日报表（已付预交删除）
        /// </summary>
        public void HSPR_FeesDailyRece_PaidDelInsert(int CommID, string SearchUserCode, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StartDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            // Is the third method with the identical twelve-filter signature, now calling the
            // PaidDelInsert procedure. Callers choose the report step by choosing the method,
            // since the arguments cannot tell them apart.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyRece_PaidDelInsert";
            dbpts.CommandType = CommandType.StoredProcedure;
            dbpts.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            dbpts.Add("UserCode", UserCode, 20);
            dbpts.Add("ChargeMode", ChargeMode);
            dbpts.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbpts.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbpts.Add("StartDate", StartDate, SqlDbType.DateTime);
            dbpts.Add("EndDate", EndDate, SqlDbType.DateTime);
            // FlagKeyAll is capped at a size of 20, the same as the two user codes above it.
            dbpts.Add("FlagKeyAll", FlagKeyAll, 20);
            dbpts.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            dbpts.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            dbpts.Add("RoomState", RoomState, SqlDbType.Int);
            DAccess.Excute(dbpts);
            Dispose();
        }
        #endregion
		#region 已付预交预处理删除
        /// <summary>
        /// 收费日报表（已付预交删除）
        /// </summary>
        public void HSPR_FeesDailyRece_AdvancePaidDelInsert(int CommID, string SearchUserCode, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StartDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            // Its summary text is the same as the PaidDelInsert method above, but it calls the
            // AdvancePaidDelInsert procedure, so the two methods are not interchangeable despite
            // the shared description.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyRece_AdvancePaidDelInsert";
            dbpts.CommandType = CommandType.StoredProcedure;
            dbpts.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            dbpts.Add("UserCode", UserCode, 20);
            dbpts.Add("ChargeMode", ChargeMode);
            dbpts.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbpts.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbpts.Add("StartDate", StartDate, SqlDbType.DateTime);
            dbpts.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbpts.Add("FlagKeyAll", FlagKeyAll, 20);
            dbpts.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            dbpts.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            dbpts.Add("RoomState", RoomState, SqlDbType.Int);
            // Runs the AdvancePaid variant of the delete step; the parameters bound are identical
            // to the PaidDel call.
            DAccess.Excute(dbpts);
            Dispose();
        }
        #endregion
		#region 已缴出帐删除
        /// <summary>
        /// 收费日报表（已缴出帐删除）
        /// </summary>
        public void HSPR_FeesDailyRece_BillUseDelInsert(int CommID, string SearchUserCode, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StartDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            // Uses the same twelve filters and calls the BillUseDelInsert procedure. Nothing in
            // this method ties its order to the other Insert methods; any required sequence rests
            // with the callers.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyRece_BillUseDelInsert";
            dbpts.CommandType = CommandType.StoredProcedure;
            dbpts.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            dbpts.Add("UserCode", UserCode, 20);
            dbpts.Add("ChargeMode", ChargeMode);
            dbpts.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbpts.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbpts.Add("StartDate", StartDate, SqlDbType.DateTime);
            dbpts.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbpts.Add("FlagKeyAll", FlagKeyAll, 20);
            dbpts.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            dbpts.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            dbpts.Add("RoomState", RoomState, SqlDbType.Int);
            DAccess.Excute(dbpts);
            Dispose();
        }
        #endregion
		#region 已缴预交删除
        /// <summary>
        /// 收费日报表（已缴预交还删除）
        /// </summary>
        public void HSPR_FeesDailyRece_PrecDelInsert(int CommID, string SearchUserCode, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StartDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            // Is the last of the six twelve-filter Insert methods and calls PrecDelInsert. Apart
            // from the procedure name, its body is identical to the five methods above.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyRece_PrecDelInsert";
            dbpts.CommandType = CommandType.StoredProcedure;
            dbpts.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            dbpts.Add("UserCode", UserCode, 20);
            dbpts.Add("ChargeMode", ChargeMode);
            dbpts.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbpts.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbpts.Add("StartDate", StartDate, SqlDbType.DateTime);
            dbpts.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbpts.Add("FlagKeyAll", FlagKeyAll, 20);
            dbpts.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            dbpts.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            dbpts.Add("RoomState", RoomState, SqlDbType.Int);
            // Executes and then disposes, with nothing returned to the caller.
            DAccess.Excute(dbpts);
            Dispose();
        }
        #endregion
		#region 临时表基础Sql
        /// <summary>
        /// 临时表基础Sql
        /// </summary>
        public void HSPR_FeesDailyRece_InsUpdate(int CommID, string SearchUserCode, long ReceID, int DailyType, int SNum, decimal ChargeAmount)
        {
            // Is a convenience overload that forwards every argument to the seven-argument version
            // with IsPrec fixed at 0. For example, InsUpdate(5, "U01", 1001, 2, 3, 150.00m) runs
            // the procedure with @CommID 5, @ReceID 1001, @DailyType 2, @SNum 3, @ChargeAmount
            // 150.00 and @IsPrec 0.
            HSPR_FeesDailyRece_InsUpdate(CommID, SearchUserCode, ReceID, DailyType, SNum, ChargeAmount, 0);
        }
        /// <summary>
        /// 临时表基础Sql
        /// </summary>
        public void HSPR_FeesDailyRece_InsUpdate(int CommID, string SearchUserCode, long ReceID, int DailyType, int SNum, decimal ChargeAmount, int IsPrec)
        {
            // Sends one amount for a single ReceID, keyed by CommID, SearchUserCode, DailyType and
            // SNum, to Proc_HSPR_FeesDailyRece_InsUpdate. Whether a row is inserted or updated is
            // decided by the procedure, not here.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyRece_InsUpdate";
            dbpts.CommandType = CommandType.StoredProcedure;
            // There are seven names, in the same order as the Add calls; IsPrec comes last.
            dbpts.ProcParamters = "@CommID,@SearchUserCode,@ReceID,@DailyType,@SNum,@ChargeAmount,@IsPrec";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            dbpts.Add("ReceID", ReceID, SqlDbType.BigInt);
            // DailyType is declared SmallInt, so the int argument must lie within -32768 to 32767.
            dbpts.Add("DailyType", DailyType, SqlDbType.SmallInt);
            dbpts.Add("SNum", SNum, SqlDbType.Int);
            // ChargeAmount is sent as Decimal with no precision or scale set in this call.
            dbpts.Add("ChargeAmount", ChargeAmount, SqlDbType.Decimal);
            // IsPrec is also SmallInt; the six-argument overload always sends 0 here.
            dbpts.Add("IsPrec", IsPrec, SqlDbType.SmallInt);
            DAccess.Excute(dbpts);
            Dispose();
        }
        #endregion
		#region 临时表明细Sql
        /// <summary>
        /// 临时表明细Sql
        /// </summary>
        public void HSPR_FeesDailyReceDetail_InsUpdate(int CommID, string SearchUserCode, long ReceID, long RecdID, int DailyType, int SNum, decimal ChargeAmount)
        {
            // Is the detail counterpart of the overload above: the same forwarding with IsPrec
            // fixed at 0, with RecdID passed through ahead of DailyType. For example, (5, "U01",
            // 1001, 77, 2, 3, 40.5m) reaches the procedure with @RecdID 77 and @IsPrec 0.
            HSPR_FeesDailyReceDetail_InsUpdate(CommID, SearchUserCode, ReceID, RecdID, DailyType, SNum, ChargeAmount, 0);
        }
        /// <summary>
        /// 临时表明细Sql
        /// </summary>
        public void HSPR_FeesDailyReceDetail_InsUpdate(int CommID, string SearchUserCode, long ReceID, long RecdID, int DailyType, int SNum, decimal ChargeAmount, int IsPrec)
        {
            // Carries both ReceID and RecdID. RecdID is fourth in the ProcParamters list and
            // fourth among the Add calls, so the two orders stay matched.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyReceDetail_InsUpdate";
            dbpts.CommandType = CommandType.StoredProcedure;
            dbpts.ProcParamters = "@CommID,@SearchUserCode,@ReceID,@RecdID,@DailyType,@SNum,@ChargeAmount,@IsPrec";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            dbpts.Add("ReceID", ReceID, SqlDbType.BigInt);
            dbpts.Add("RecdID", RecdID, SqlDbType.BigInt);
            // DailyType is SmallInt here, as in the base InsUpdate, which limits it to -32768 to
            // 32767.
            dbpts.Add("DailyType", DailyType, SqlDbType.SmallInt);
            dbpts.Add("SNum", SNum, SqlDbType.Int);
            dbpts.Add("ChargeAmount", ChargeAmount, SqlDbType.Decimal);
            dbpts.Add("IsPrec", IsPrec, SqlDbType.SmallInt);
            DAccess.Excute(dbpts);
            Dispose();
        }
        /// <summary>
        /// 更新精度修正
        /// </summary>
        public void HSPR_FeesDailyReceDetail_PerSurplusUpdate(int CommID, string SearchUserCode, long ReceID, long RecdID, int DailyType, decimal PerSurplus)
        {
            // Sends a PerSurplus decimal for one ReceID, RecdID and DailyType combination. Unlike
            // the detail InsUpdate, it passes no SNum and no IsPrec.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyReceDetail_PerSurplusUpdate";
            dbpts.CommandType = CommandType.StoredProcedure;
            dbpts.ProcParamters = "@CommID,@SearchUserCode,@ReceID,@RecdID,@DailyType,@PerSurplus";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            dbpts.Add("ReceID", ReceID, SqlDbType.BigInt);
            dbpts.Add("RecdID", RecdID, SqlDbType.BigInt);
            dbpts.Add("DailyType", DailyType, SqlDbType.SmallInt);
            // PerSurplus is bound as Decimal with no precision or scale given here, like
            // ChargeAmount above.
            dbpts.Add("PerSurplus", PerSurplus, SqlDbType.Decimal);
            DAccess.Excute(dbpts);
            Dispose();
        }
        #endregion
		#region 预交预处理明细SQL表筛选
        /// <summary>
        /// 预交预处理明细SQL表筛选
        /// </summary>
        public System.Data.DataTable HSPR_FeesDailyReceDetail_PaidFilter(int CommID, string SearchUserCode, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StartDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            // Takes the same twelve filters as the Insert methods but reads rows back instead of
            // only executing. The returned table's columns are whatever
            // Proc_HSPR_FeesDailyReceDetail_PaidFilter selects.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyReceDetail_PaidFilter";
            dbpts.CommandType = CommandType.StoredProcedure;
            dbpts.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            dbpts.Add("UserCode", UserCode, 20);
            dbpts.Add("ChargeMode", ChargeMode);
            dbpts.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbpts.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbpts.Add("StartDate", StartDate, SqlDbType.DateTime);
            dbpts.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbpts.Add("FlagKeyAll", FlagKeyAll, 20);
            dbpts.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            dbpts.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            dbpts.Add("RoomState", RoomState, SqlDbType.Int);
            // The table is held in a local before Dispose, so the reference can still be returned
            // after Dispose runs.
            System.Data.DataTable dt = DAccess.DataTable(dbpts);
            // Dispose runs before the return; callers receive the table object that
            // DAccess.DataTable produced.
            Dispose();
            return dt;
        }
        #endregion
		#region 预交更新语句
        /// <summary>
        /// 预交更新语句
        /// </summary>
        public void HSPR_FeesDailyRece_UpdateNew(int CommID, int SNum, string SearchUserCode)
        {
            // Sends only CommID, SNum and SearchUserCode, with no dates or filter keys. Which rows
            // change is decided inside the procedure from those three values.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyRece_UpdateNew";
            dbpts.CommandType = CommandType.StoredProcedure;
            dbpts.ProcParamters = "@CommID,@SNum,@SearchUserCode";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SNum", SNum, SqlDbType.Int);
            // SearchUserCode keeps the same size of 20 that the InsUpdate and filter methods use.
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(dbpts);
            Dispose();
        }
        /// <summary>
        /// 预交明细更新语句
        /// </summary>
        public void HSPR_FeesDailyReceDetail_UpdateNew(int CommID, int SNum, string SearchUserCode)
        {
            // Is the detail counterpart of the method above, with the same three parameters in the
            // same order; it calls the ReceDetail procedure.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyReceDetail_UpdateNew";
            dbpts.CommandType = CommandType.StoredProcedure;
            dbpts.ProcParamters = "@CommID,@SNum,@SearchUserCode";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SNum", SNum, SqlDbType.Int);
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(dbpts);
            Dispose();
        }
        /// <summary>
        /// 预交修正更新语句
        /// </summary>
        public void HSPR_FeesDailyReceDetail_PerSurplusUpdateNew(int CommID, string SearchUserCode)
        {
            // Sends no SNum, only CommID and SearchUserCode, so this correction call is not split
            // by SNum the way the two UpdateNew calls above are.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyReceDetail_PerSurplusUpdateNew";
            dbpts.CommandType = CommandType.StoredProcedure;
            dbpts.ProcParamters = "@CommID,@SearchUserCode";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(dbpts);
            Dispose();
        }
        #endregion
		#region 已缴预交
		#region 已缴预交主表更新语句
        /// <summary>
        /// 已缴预交主表更新语句
        /// </summary>
        public void HSPR_HSPR_FeesDailyRecePaidPrec_UpdateNew(int CommID, int SNum, int IsHis, string SearchUserCode)
        {
            // Adds IsHis between SNum and SearchUserCode and binds it as Int. The PaidPrec filter
            // methods further down bind IsHis as SmallInt.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyRecePaidPrec_UpdateNew";
            dbpts.CommandType = CommandType.StoredProcedure;
            dbpts.ProcParamters = "@CommID,@SNum,@IsHis,@SearchUserCode";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SNum", SNum, SqlDbType.Int);
            // IsHis is passed through unchanged; this method does not interpret its value.
            dbpts.Add("IsHis", IsHis, SqlDbType.Int);
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(dbpts);
            Dispose();
        }
        #endregion
		#region 已缴之预交明细表更新语句
        /// <summary>
        /// 已缴之预交明细表更新语句
        /// </summary>
        public void HSPR_FeesDailyReceDetailPaidPrec_UpdateNew(int CommID, int SNum, int IsHis, string SearchUserCode)
        {
            // Is the detail version of the PaidPrec update, with the same four parameters in the
            // same order, including IsHis as Int.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyReceDetailPaidPrec_UpdateNew";
            dbpts.CommandType = CommandType.StoredProcedure;
            dbpts.ProcParamters = "@CommID,@SNum,@IsHis,@SearchUserCode";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SNum", SNum, SqlDbType.Int);
            dbpts.Add("IsHis", IsHis, SqlDbType.Int);
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(dbpts);
            Dispose();
        }
        #endregion
		#region 已缴之预交明细表余额修正
        /// <summary>
        /// 已缴之预交明细表余额修正
        /// </summary>
        public void HSPR_FeesDailyReceDetailPaidPrec_PerSurplusUpdateNew(int CommID, string SearchUserCode)
        {
            // Is the balance-correction call for the PaidPrec detail rows. Like the other
            // PerSurplusUpdateNew methods, it sends only CommID and SearchUserCode and takes no
            // IsHis.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyReceDetailPaidPrec_PerSurplusUpdateNew";
            dbpts.CommandType = CommandType.StoredProcedure;
            dbpts.ProcParamters = "@CommID,@SearchUserCode";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(dbpts);
            Dispose();
        }
        #endregion
		#endregion
		#region 已缴预交预处理
		#region 已缴预交预处理主表更新语句
        /// <summary>
        /// 已缴预交预处理主表更新语句
        /// </summary>
        public void HSPR_FeesDailyReceAdvance_UpdateNew(int CommID, int SNum, string SearchUserCode)
        {
            // Is the main-table update for the Advance variant. It takes CommID, SNum and
            // SearchUserCode with no IsHis, unlike the PaidPrec updates.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyReceAdvance_UpdateNew";
            dbpts.CommandType = CommandType.StoredProcedure;
            dbpts.ProcParamters = "@CommID,@SNum,@SearchUserCode";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SNum", SNum, SqlDbType.Int);
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(dbpts);
            Dispose();
        }
        #endregion
		#region 已缴预交预处理之预交明细表更新语句
        /// <summary>
        /// 已缴预交预处理之预交明细表更新语句
        /// </summary>
        public void HSPR_FeesDailyReceDetailAdvance_UpdateNew(int CommID, int SNum, string SearchUserCode)
        {
            // Is the Advance detail update, with the same three parameters and order as the
            // Advance main-table update above.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyReceDetailAdvance_UpdateNew";
            dbpts.CommandType = CommandType.StoredProcedure;
            dbpts.ProcParamters = "@CommID,@SNum,@SearchUserCode";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SNum", SNum, SqlDbType.Int);
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(dbpts);
            Dispose();
        }
        #endregion
		#region 已缴预交预处理之预交明细表之余额修正
        /// <summary>
        /// 已缴预交预处理之预交明细表之余额修正
        /// </summary>
        public void HSPR_FeesDailyReceDetailAdvance_PerSurplusUpdateNew(int CommID, string SearchUserCode)
        {
            // Is the Advance balance correction, with only CommID and SearchUserCode, matching the
            // other PerSurplusUpdateNew methods.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyReceDetailAdvance_PerSurplusUpdateNew";
            dbpts.CommandType = CommandType.StoredProcedure;
            dbpts.ProcParamters = "@CommID,@SearchUserCode";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(dbpts);
            Dispose();
        }
		#endregion
        #endregion
		#region 已缴预交修改语句
		#region 已缴预交主表更新语句
        /// <summary>
        /// 已缴预交主表更新语句
        /// </summary>
        public void HSPR_HSPR_FeesDailyRecePrec_UpdateNew(int CommID, int SNum, string SearchUserCode)
        {
            // Calls Proc_HSPR_FeesDailyRecePrec_UpdateNew with three parameters. It has no IsHis,
            // which separates it from the PaidPrec update despite the shared summary text.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyRecePrec_UpdateNew";
            dbpts.CommandType = CommandType.StoredProcedure;
            dbpts.ProcParamters = "@CommID,@SNum,@SearchUserCode";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SNum", SNum, SqlDbType.Int);
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(dbpts);
            Dispose();
        }
        #endregion
		#region 已缴之预交明细表更新语句
        /// <summary>
        /// 已缴之预交明细表更新语句
        /// </summary>
        public void HSPR_FeesDailyReceDetailPrec_UpdateNew(int CommID, int SNum, string SearchUserCode)
        {
            // Is the Prec detail update, with the same three parameters in the same order as the
            // Prec main-table update above.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyReceDetailPrec_UpdateNew";
            dbpts.CommandType = CommandType.StoredProcedure;
            dbpts.ProcParamters = "@CommID,@SNum,@SearchUserCode";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SNum", SNum, SqlDbType.Int);
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(dbpts);
            Dispose();
        }
		#endregion
        #endregion
		#region 已缴预交
		#region 已缴预交SQL表筛选
        /// <summary>
        /// 已缴预交SQL表筛选
        /// </summary>
        public System.Data.DataTable HSPR_FeesDailyReceDetail_PaidPrecFilter(int CommID, string SearchUserCode, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StartDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState, int IsHis)
        {
            // Takes the twelve filters plus IsHis as a thirteenth parameter, appended last in both
            // ProcParamters and the Add calls. It returns the rows that
            // Proc_HSPR_FeesDailyReceDetail_PaidPrecFilter selects.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyReceDetail_PaidPrecFilter";
            dbpts.CommandType = CommandType.StoredProcedure;
            dbpts.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState,@IsHis";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            dbpts.Add("UserCode", UserCode, 20);
            dbpts.Add("ChargeMode", ChargeMode);
            dbpts.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbpts.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbpts.Add("StartDate", StartDate, SqlDbType.DateTime);
            dbpts.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbpts.Add("FlagKeyAll", FlagKeyAll, 20);
            dbpts.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            dbpts.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            dbpts.Add("RoomState", RoomState, SqlDbType.Int);
            // IsHis is bound as SmallInt here, so the int argument must lie within -32768 to
            // 32767.
            dbpts.Add("IsHis", IsHis, SqlDbType.SmallInt);
            // The table is read into a local before Dispose and returned afterwards, as in the
            // other filter methods.
            System.Data.DataTable dt = DAccess.DataTable(dbpts);
            Dispose();
            return dt;
        }
		#endregion
        #endregion
		#region 已缴预交预处理
        /// <summary>
        /// 已缴预交预处理
        /// </summary>
        public System.Data.DataTable HSPR_FeesDailyReceDetail_AdvancePaidFilter(int CommID, string SearchUserCode, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StartDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            // Is the Advance counterpart of PaidFilter, with the same twelve filters and no IsHis.
            // It returns the table produced by Proc_HSPR_FeesDailyReceDetail_AdvancePaidFilter.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyReceDetail_AdvancePaidFilter";
            dbpts.CommandType = CommandType.StoredProcedure;
            dbpts.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            dbpts.Add("UserCode", UserCode, 20);
            dbpts.Add("ChargeMode", ChargeMode);
            dbpts.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbpts.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbpts.Add("StartDate", StartDate, SqlDbType.DateTime);
            dbpts.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbpts.Add("FlagKeyAll", FlagKeyAll, 20);
            dbpts.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            dbpts.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            dbpts.Add("RoomState", RoomState, SqlDbType.Int);
            // The result is captured before Dispose so that it can be returned after Dispose runs.
            System.Data.DataTable dt = DAccess.DataTable(dbpts);
            Dispose();
            return dt;
        }
        #endregion
		#region 已缴预交
        /// <summary>
        /// 已缴预交
        /// </summary>
        public System.Data.DataTable HSPR_FeesDailyReceDetail_PrecFilter(int CommID, string SearchUserCode, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StartDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState, int IsHis)
        {
            // Has the same thirteen-parameter shape as PaidPrecFilter, including IsHis as SmallInt
            // in last place, but queries Proc_HSPR_FeesDailyReceDetail_PrecFilter.
            DbParamters dbpts = new DbParamters();
            dbpts.CommandText = "Proc_HSPR_FeesDailyReceDetail_PrecFilter";
            dbpts.CommandType = CommandType.StoredProcedure;
            dbpts.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState,@IsHis";
            dbpts.Add("CommID", CommID, SqlDbType.Int);
            dbpts.Add("SearchUserCode", SearchUserCode, 20);
            dbpts.Add("UserCode", UserCode, 20);
            dbpts.Add("ChargeMode", ChargeMode);
            dbpts.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbpts.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbpts.Add("StartDate", StartDate, SqlDbType.DateTime);
            dbpts.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbpts.Add("FlagKeyAll", FlagKeyAll, 20);
            dbpts.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            dbpts.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            dbpts.Add("RoomState", RoomState, SqlDbType.Int);
            // IsHis goes last, matching its position at the end of the ProcParamters list.
            dbpts.Add("IsHis", IsHis, SqlDbType.SmallInt);
            System.Data.DataTable dt = DAccess.DataTable(dbpts);
            // Dispose runs before the table is returned, matching the other filter methods.
            Dispose();
            return dt;
        }
        #endregion
	}
}
