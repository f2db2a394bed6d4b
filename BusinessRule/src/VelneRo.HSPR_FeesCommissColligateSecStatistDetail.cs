/*
 * Runs a family of commission-related fee statistic stored procedures, one per public method, each
 * for a different kind of fee record such as receivable bills, penalty-receipt bills, prepayments,
 * prepayment offsets, carry-overs or refunds. Every method follows the same path: build a fresh
 * DbParamters object, set the procedure name and its @-name list, add each argument with a SQL
 * type, run it once through DAccess.Excute, then call Dispose on the current instance. All eight
 * share one 28-argument filter set; the prepayment method adds AccountWay and SourceType, and the
 * two offset methods add IsAutoPrec. No method calls another and none returns a value, so the
 * caller picks the variant matching the FeesType it wants counted.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 费用数据统计相关
        /// <summary>
        /// 确认统计应收欠费相关费用数据
        /// </summary>
        /// <param name="CommID">系统ID</param>
        /// <param name="UserCode">操作人ID</param>
        /// <param name="FeeDueDate1">费用起始日(开始)</param>
        /// <param name="FeeDueDate2">费用起始日(结束)</param>
        /// <param name="ChargeDate1">出账单日期(开始)</param>
        /// <param name="ChargeDate2">出账单日期(结束)</param>
        /// <param name="CustID">客户代码</param>
        /// <param name="RoomID">房号ID</param>
        /// <param name="BuildSNums">楼宇代码集</param>
        /// <param name="CarparkIDs">车位代码集</param>
        /// <param name="RegionSNums">住宅小区代码集</param>
        /// <param name="CustTypeID">客户性质代码</param>
        /// <param name="ChargeTypeID">房产性质代码</param>
        /// <param name="RoomState">房屋状态代码</param>
        /// <param name="IsProperty">物业收费模式（0是否1是）</param>
        /// <param name="OptUserCode">操作本次统计的操作人</param>
        /// <param name="OptCode">操作码(专门用于锁定数据不让其它人进行统计和刷新操作)</param>
        /// <param name="CostID">收费项目代码</param>
        /// <param name="StanID">收费标准代码</param>
        /// <param name="ListType">角度方式(1区域角度，2费用角度，3账龄角度)</param>
        /// <param name="FeesDateType">费用日期类型(1出账单日,2应收日,3费用起始日,4费用截止日,5费用起始月份,6费用截止月份,7交费日期,8交费月份,9出账单月份,10账龄周期,11账池日期,12冲账日期)</param>
        /// <param name="PeriodType">账池周期类型(1日,2月,3年,4季)，如果为12冲账日期，PeriodType=TPrecDate</param>
        /// <param name="FeesType">应统计的费用分类(TFees应收账单，TFeesRece交费收据,TPrec预收款,TPrecConst预收款冲账,TPrecTran预收款结转,TFeesTest测试,TFeesLateFee滞纳金,TFeesTmpBack临时退款,TPrecBack预收退款)</param>
        /// <param name="StatType">统计类型(1区域统计,2收费标准统计,3客户统计,4费用项目统计)(只是针对于费用账单的统计,对于其它统计类型2000无统计时,仍以收费标准来统计数据)</param>
        /// <param name="StatID">统计ID(根据分统计类型,填充相关的统计ID)</param>
        /// <param name="IsCommision">是否抽佣(1是,0否)</param>
        /// <param name="IsHis">是否历史数据(1是,0否)</param>
        /// <param name="IsLateFee">是否滞纳金账单(0不是,1是,2非滞纳金账单)</param>
        public void HSPR_FeesCommissColligateSecStatistDetail_MultiExpenseInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID, long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums,
                                long CustTypeID, long ChargeTypeID, int RoomState, int IsProperty, string OptUserCode, string OptCode, long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID,
                                int IsCommision, int IsHis, int IsLateFee)
        {
            // A new parameter object is built on every call, so no values from an earlier
            // statistic run can leak into this one. The method returns void, so nothing the
            // procedure produces comes back through this call.
            DbParamters PParam = new DbParamters();
            // This is the receivable-bill procedure; the seven methods that follow have the same
            // body shape and differ from this one in this name and, for three of them, in the
            // extra arguments appended at the end.
            PParam.CommandText = "Proc_HSPR_FeesCommissColligateSecStatistDetail_MultiExpenseInsUpdate";
            // With CommandType.StoredProcedure the text above is treated as the name of a
            // procedure to call, not as a SQL batch, which is why it holds only a name.
            PParam.CommandType = CommandType.StoredProcedure;
            // The list holds 28 @-prefixed names, and there are exactly 28 Add calls below, one
            // per name. Adding or dropping a filter means changing this string, the Add calls and
            // the method signature together, or the counts no longer line up.
            PParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee";

            // CommID is a C# int and goes out as Int, a 32-bit SQL integer, so every possible
            // value maps across without narrowing.
            PParam.Add("CommID", CommID, SqlDbType.Int);
            // Short text values use the Add overload that takes a number instead of a SqlDbType;
            // 20 is used for UserCode, OptUserCode, PeriodType and FeesType alike.
            PParam.Add("UserCode", UserCode, 20);
            // The four date bounds arrive as strings and are tagged DateTime here without being
            // parsed or checked in this method. A caller filtering on only one range still has to
            // supply all four strings.
            PParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PParam.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PParam.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // Customer and room ids are long in C# and BigInt in SQL, both 64-bit, so an id such
            // as 9000000000 that would overflow an int passes through unchanged.
            PParam.Add("CustID", CustID, SqlDbType.BigInt);
            PParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            // Each of the three code sets is a single string rather than a list, and each uses
            // 2000 where the short codes use 20. Nothing here splits or counts the codes; the
            // whole string is handed on as given.
            PParam.Add("BuildSNums", BuildSNums, 2000);
            PParam.Add("CarparkIDs", CarparkIDs, 2000);
            PParam.Add("RegionSNums", RegionSNums, 2000);
            PParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            PParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // RoomState is declared int but tagged BigInt; every int fits inside the 64-bit range,
            // so a state of 3, for example, simply goes out as the 64-bit value 3.
            PParam.Add("RoomState", RoomState, SqlDbType.BigInt);
            // Flags and mode codes go out as SmallInt, a 16-bit type covering -32768 to 32767. The
            // documented values, such as 0 or 1 here and 1 to 12 for FeesDateType, all fit, but an
            // int outside that range has no SmallInt form.
            PParam.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            PParam.Add("OptUserCode", OptUserCode, 20);
            // OptCode is a string yet tagged UniqueIdentifier, so the caller must pass text in
            // GUID form. Per the parameter notes it is the lock code for this run, so it is not an
            // arbitrary label.
            PParam.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            PParam.Add("CostID", CostID, SqlDbType.BigInt);
            PParam.Add("StanID", StanID, SqlDbType.BigInt);
            // ListType chooses the viewing angle (1 to 3) and FeesDateType chooses which date the
            // ranges and periods refer to; both are small codes and travel as SmallInt.
            PParam.Add("ListType", ListType, SqlDbType.SmallInt);
            PParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            // PeriodType is text rather than a number because, besides the codes 1 to 4, it can
            // hold the word TPrecDate when FeesDateType is 12. That word has nine characters, well
            // inside the 20 given here.
            PParam.Add("PeriodType", PeriodType, 20);
            // FeesType carries one class code; the longest documented ones, TFeesLateFee and
            // TFeesTmpBack, have 12 characters each, which fits within 20.
            PParam.Add("FeesType", FeesType, 20);
            // StatType and StatID form a pair: StatType picks the grouping, for example 3 for
            // customer statistics, and StatID holds the id belonging to that grouping, which is
            // why StatID is 64-bit like the other ids.
            PParam.Add("StatType", StatType, SqlDbType.SmallInt);
            PParam.Add("StatID", StatID, SqlDbType.BigInt);
            // IsLateFee, two lines down, takes three values (0, 1 and 2), so unlike IsCommision
            // and IsHis it cannot be filled from a boolean.
            PParam.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            PParam.Add("IsHis", IsHis, SqlDbType.SmallInt);
            PParam.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);

            // The procedure runs once with everything collected above. There is no try/finally, so
            // if this call throws, the Dispose below is never reached and the exception goes
            // straight to the caller.
            DAccess.Excute(PParam);

            // Dispose is called on this VelneRo object itself, not on the parameter object, and
            // only after a successful execute; any later call on the same instance therefore
            // happens after its own Dispose.
            this.Dispose();
        }

        /// <summary>
        /// 确认统计应收欠费相关费用数据(罚款收据对应的账单统计)
        /// </summary>
        /// <param name="CommID">系统ID</param>
        /// <param name="UserCode">操作人ID</param>
        /// <param name="FeeDueDate1">费用起始日(开始)</param>
        /// <param name="FeeDueDate2">费用起始日(结束)</param>
        /// <param name="ChargeDate1">出账单日期(开始)</param>
        /// <param name="ChargeDate2">出账单日期(结束)</param>
        /// <param name="CustID">客户代码</param>
        /// <param name="RoomID">房号ID</param>
        /// <param name="BuildSNums">楼宇代码集</param>
        /// <param name="CarparkIDs">车位代码集</param>
        /// <param name="RegionSNums">住宅小区代码集</param>
        /// <param name="CustTypeID">客户性质代码</param>
        /// <param name="ChargeTypeID">房产性质代码</param>
        /// <param name="RoomState">房屋状态代码</param>
        /// <param name="IsProperty">物业收费模式（0是否1是）</param>
        /// <param name="OptUserCode">操作本次统计的操作人</param>
        /// <param name="OptCode">操作码(专门用于锁定数据不让其它人进行统计和刷新操作)</param>
        /// <param name="CostID">收费项目代码</param>
        /// <param name="StanID">收费标准代码</param>
        /// <param name="ListType">角度方式(1区域角度，2费用角度，3账龄角度)</param>
        /// <param name="FeesDateType">费用日期类型(1出账单日,2应收日,3费用起始日,4费用截止日,5费用起始月份,6费用截止月份,7交费日期,8交费月份,9出账单月份,10账龄周期,11账池日期,12冲账日期)</param>
        /// <param name="PeriodType">账池周期类型(1日,2月,3年,4季)，如果为12冲账日期，PeriodType=TPrecDate</param>
        /// <param name="FeesType">应统计的费用分类(TFees应收账单，TFeesRece交费收据,TPrec预收款,TPrecConst预收款冲账,TPrecTran预收款结转,TFeesTest测试,TFeesLateFee滞纳金,TFeesTmpBack临时退款,TPrecBack预收退款)</param>
        /// <param name="StatType">统计类型(1区域统计,2收费标准统计,3客户统计,4费用项目统计)(只是针对于费用账单的统计,对于其它统计类型2000无统计时,仍以收费标准来统计数据)</param>
        /// <param name="StatID">统计ID(根据分统计类型,填充相关的统计ID)</param>
        /// <param name="IsCommision">是否抽佣(1是,0否)</param>
        /// <param name="IsHis">是否历史数据(1是,0否)</param>
        /// <param name="IsLateFee">是否滞纳金账单(0不是,1是,2非滞纳金账单)</param>
        public void HSPR_FeesCommissColligateSecStatistDetail_MultiExpenseRedoInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID, long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums,
                                long CustTypeID, long ChargeTypeID, int RoomState, int IsProperty, string OptUserCode, string OptCode, long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID,
                                int IsCommision, int IsHis, int IsLateFee)
        {
            // This takes the same 28 arguments as the receivable-bill method, for the bills linked
            // to penalty receipts named in its summary. Its body matches that method line for line
            // except for the procedure name, so the two are interchangeable at the call site apart
            // from which records get counted.
            DbParamters PParam = new DbParamters();
            // The Redo procedure name is the only thing that sets this method apart from the one
            // above; renaming either procedure in the database means changing only this string.
            PParam.CommandText = "Proc_HSPR_FeesCommissColligateSecStatistDetail_MultiExpenseRedoInsUpdate";
            PParam.CommandType = CommandType.StoredProcedure;
            // These are the same 28 names as the first method's list, and each has a matching Add
            // below, so the two methods stay aligned.
            PParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee";

            PParam.Add("CommID", CommID, SqlDbType.Int);
            PParam.Add("UserCode", UserCode, 20);
            // The dates again go in unparsed as DateTime-tagged strings; FeeDueDate1 and
            // FeeDueDate2 bound one range and ChargeDate1 and ChargeDate2 another, and the two
            // pairs are independent.
            PParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PParam.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PParam.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // The 64-bit customer and room ids keep their full range here, just as in the other
            // methods.
            PParam.Add("CustID", CustID, SqlDbType.BigInt);
            PParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            // The set strings keep the 2000 value; a caller building a long comma-style list of
            // building codes has that much more room than the 20 given to single codes.
            PParam.Add("BuildSNums", BuildSNums, 2000);
            PParam.Add("CarparkIDs", CarparkIDs, 2000);
            PParam.Add("RegionSNums", RegionSNums, 2000);
            PParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            PParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // RoomState is widened from int to BigInt, so the value goes through unchanged.
            PParam.Add("RoomState", RoomState, SqlDbType.BigInt);
            PParam.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            PParam.Add("OptUserCode", OptUserCode, 20);
            // OptCode must be GUID-form text; the same tagging applies in every method in this
            // region.
            PParam.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            PParam.Add("CostID", CostID, SqlDbType.BigInt);
            PParam.Add("StanID", StanID, SqlDbType.BigInt);
            PParam.Add("ListType", ListType, SqlDbType.SmallInt);
            PParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            PParam.Add("PeriodType", PeriodType, 20);
            PParam.Add("FeesType", FeesType, 20);
            // StatType goes out before StatID in the Add order, matching the pairing of grouping
            // kind and grouping id.
            PParam.Add("StatType", StatType, SqlDbType.SmallInt);
            PParam.Add("StatID", StatID, SqlDbType.BigInt);
            PParam.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            PParam.Add("IsHis", IsHis, SqlDbType.SmallInt);
            PParam.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);

            // Runs once; an exception here skips the Dispose that follows and reaches the caller.
            DAccess.Excute(PParam);

            // The instance disposes itself after the Redo run, exactly as in the receivable-bill
            // method.
            this.Dispose();
        }

        /// <summary>
        /// 确认统计应收欠费相关费用数据(预收款统计)
        /// </summary>
        /// <param name="CommID">系统ID</param>
        /// <param name="UserCode">操作人ID</param>
        /// <param name="FeeDueDate1">费用起始日(开始)</param>
        /// <param name="FeeDueDate2">费用起始日(结束)</param>
        /// <param name="ChargeDate1">出账单日期(开始)</param>
        /// <param name="ChargeDate2">出账单日期(结束)</param>
        /// <param name="CustID">客户代码</param>
        /// <param name="RoomID">房号ID</param>
        /// <param name="BuildSNums">楼宇代码集</param>
        /// <param name="CarparkIDs">车位代码集</param>
        /// <param name="RegionSNums">住宅小区代码集</param>
        /// <param name="CustTypeID">客户性质代码</param>
        /// <param name="ChargeTypeID">房产性质代码</param>
        /// <param name="RoomState">房屋状态代码</param>
        /// <param name="IsProperty">物业收费模式（0是否1是）</param>
        /// <param name="OptUserCode">操作本次统计的操作人</param>
        /// <param name="OptCode">操作码(专门用于锁定数据不让其它人进行统计和刷新操作)</param>
        /// <param name="CostID">收费项目代码</param>
        /// <param name="StanID">收费标准代码</param>
        /// <param name="ListType">角度方式(1区域角度，2费用角度，3账龄角度)</param>
        /// <param name="FeesDateType">费用日期类型(1出账单日,2应收日,3费用起始日,4费用截止日,5费用起始月份,6费用截止月份,7交费日期,8交费月份,9出账单月份,10账龄周期,11账池日期,12冲账日期)</param>
        /// <param name="PeriodType">账池周期类型(1日,2月,3年,4季)，如果为12冲账日期，PeriodType=TPrecDate</param>
        /// <param name="FeesType">应统计的费用分类(TFees应收账单，TFeesRece交费收据,TPrec预收款,TPrecConst预收款冲账,TPrecTran预收款结转,TFeesTest测试,TFeesLateFee滞纳金,TFeesTmpBack临时退款,TPrecBack预收退款)</param>
        /// <param name="StatType">统计类型(1区域统计,2收费标准统计,3客户统计,4费用项目统计)(只是针对于费用账单的统计,对于其它统计类型2000无统计时,仍以收费标准来统计数据)</param>
        /// <param name="StatID">统计ID(根据分统计类型,填充相关的统计ID)</param>
        /// <param name="IsCommision">是否抽佣(1是,0否)</param>
        /// <param name="IsHis">是否历史数据(1是,0否)</param>
        /// <param name="IsLateFee">是否滞纳金账单(0不是,1是,2非滞纳金账单)</param>
        /// <param name="AccountWay">记账方式(1根据收款日期,2根据到账日期)</param>
        /// <param name="SourceType">预收款账单性质(0所有预收款,1砍头预收款(跨账单封顶),2便民预收款,3砍头预收款(收据未封顶))</param>
        public void HSPR_FeesCommissColligateSecStatistDetail_MultiPrecInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID, long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums,
                                long CustTypeID, long ChargeTypeID, int RoomState, int IsProperty, string OptUserCode, string OptCode, long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID,
                                int IsCommision, int IsHis, int IsLateFee, int AccountWay, int SourceType)
        {
            // This is the prepayment variant and the only method here that accepts AccountWay and
            // SourceType, giving 30 parameters in all; the first 28 are the shared filter set.
            DbParamters PParam = new DbParamters();
            // The prepayment procedure is named here; the offset, carry-over, offset-statistic and
            // refund methods below each call a procedure of their own.
            PParam.CommandText = "Proc_HSPR_FeesCommissColligateSecStatistDetail_MultiPrecInsUpdate";
            PParam.CommandType = CommandType.StoredProcedure;
            // There are 30 names: the shared 28 in their usual order, then @AccountWay and
            // @SourceType. Putting the new ones at the end keeps the shared part identical to
            // every other method.
            PParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee,@AccountWay,@SourceType";

            PParam.Add("CommID", CommID, SqlDbType.Int);
            PParam.Add("UserCode", UserCode, 20);
            // The date strings are passed as-is; how a prepayment's date relates to these ranges
            // also depends on AccountWay below.
            PParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PParam.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PParam.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            PParam.Add("CustID", CustID, SqlDbType.BigInt);
            PParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            // The three set strings are passed unchanged with the 2000 value, as in the other
            // methods.
            PParam.Add("BuildSNums", BuildSNums, 2000);
            PParam.Add("CarparkIDs", CarparkIDs, 2000);
            PParam.Add("RegionSNums", RegionSNums, 2000);
            PParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            PParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            PParam.Add("RoomState", RoomState, SqlDbType.BigInt);
            PParam.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            PParam.Add("OptUserCode", OptUserCode, 20);
            // OptCode must again be GUID-form text.
            PParam.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            PParam.Add("CostID", CostID, SqlDbType.BigInt);
            PParam.Add("StanID", StanID, SqlDbType.BigInt);
            PParam.Add("ListType", ListType, SqlDbType.SmallInt);
            PParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            // With FeesDateType 12 this string would be TPrecDate, nine characters inside the 20
            // given.
            PParam.Add("PeriodType", PeriodType, 20);
            PParam.Add("FeesType", FeesType, 20);
            PParam.Add("StatType", StatType, SqlDbType.SmallInt);
            PParam.Add("StatID", StatID, SqlDbType.BigInt);
            PParam.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            PParam.Add("IsHis", IsHis, SqlDbType.SmallInt);
            PParam.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            // AccountWay picks which date a prepayment is booked by, 1 for the receipt date or 2
            // for the arrival date, so the same payment can land in a different date range
            // depending on this value. Both values fit easily in SmallInt.
            PParam.Add("AccountWay", AccountWay, SqlDbType.SmallInt);
            // SourceType 0 counts every prepayment kind, while 1 to 3 narrow the count to one
            // kind; passing 0 is how a caller avoids filtering by kind.
            PParam.Add("SourceType", SourceType, SqlDbType.SmallInt);

            // Runs once with all 30 parameters; if it throws, the following Dispose is skipped.
            DAccess.Excute(PParam);
            // This disposes the instance after the prepayment run, so this method also leaves the
            // object disposed when it returns normally.
            this.Dispose();
        }


        /// <summary>
        /// 确认统计应收欠费相关费用数据(预收款冲账统计)
        /// </summary>
        /// <param name="CommID">系统ID</param>
        /// <param name="UserCode">操作人ID</param>
        /// <param name="FeeDueDate1">费用起始日(开始)</param>
        /// <param name="FeeDueDate2">费用起始日(结束)</param>
        /// <param name="ChargeDate1">出账单日期(开始)</param>
        /// <param name="ChargeDate2">出账单日期(结束)</param>
        /// <param name="CustID">客户代码</param>
        /// <param name="RoomID">房号ID</param>
        /// <param name="BuildSNums">楼宇代码集</param>
        /// <param name="CarparkIDs">车位代码集</param>
        /// <param name="RegionSNums">住宅小区代码集</param>
        /// <param name="CustTypeID">客户性质代码</param>
        /// <param name="ChargeTypeID">房产性质代码</param>
        /// <param name="RoomState">房屋状态代码</param>
        /// <param name="IsProperty">物业收费模式（0是否1是）</param>
        /// <param name="OptUserCode">操作本次统计的操作人</param>
        /// <param name="OptCode">操作码(专门用于锁定数据不让其它人进行统计和刷新操作)</param>
        /// <param name="CostID">收费项目代码</param>
        /// <param name="StanID">收费标准代码</param>
        /// <param name="ListType">角度方式(1区域角度，2费用角度，3账龄角度)</param>
        /// <param name="FeesDateType">费用日期类型(1出账单日,2应收日,3费用起始日,4费用截止日,5费用起始月份,6费用截止月份,7交费日期,8交费月份,9出账单月份,10账龄周期,11账池日期,12冲账日期)</param>
        /// <param name="PeriodType">账池周期类型(1日,2月,3年,4季)，如果为12冲账日期，PeriodType=TPrecDate</param>
        /// <param name="FeesType">应统计的费用分类(TFees应收账单，TFeesRece交费收据,TPrec预收款,TPrecConst预收款冲账,TPrecTran预收款结转,TFeesTest测试,TFeesLateFee滞纳金,TFeesTmpBack临时退款,TPrecBack预收退款)</param>
        /// <param name="StatType">统计类型(1区域统计,2收费标准统计,3客户统计,4费用项目统计)(只是针对于费用账单的统计,对于其它统计类型2000无统计时,仍以收费标准来统计数据)</param>
        /// <param name="StatID">统计ID(根据分统计类型,填充相关的统计ID)</param>
        /// <param name="IsCommision">是否抽佣(1是,0否)</param>
        /// <param name="IsHis">是否历史数据(1是,0否)</param>
        /// <param name="IsLateFee">是否滞纳金账单(0不是,1是,2非滞纳金账单)</param>
        /// <param name="IsAutoPrec">是否自动账单预收冲账(10自动预收冲账,20手工预收冲账,60其它冲账)</param>
        public void HSPR_FeesCommissColligateSecStatistDetail_MultiPrecOffsetInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID, long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums,
                                long CustTypeID, long ChargeTypeID, int RoomState, int IsProperty, string OptUserCode, string OptCode, long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID,
                                int IsCommision, int IsHis, int IsLateFee, int IsAutoPrec)
        {
            // This is the prepayment-offset variant. It appends IsAutoPrec to the shared 28 for 29
            // parameters, and the PrecOffsetDel method below takes exactly the same 29 arguments.
            DbParamters PParam = new DbParamters();
            // The offset procedure name is the only thing, apart from the summary, that separates
            // this method from the PrecOffsetDel method below.
            PParam.CommandText = "Proc_HSPR_FeesCommissColligateSecStatistDetail_MultiPrecOffsetInsUpdate";
            PParam.CommandType = CommandType.StoredProcedure;
            // There are 29 names: the shared 28 and then @IsAutoPrec at the end, matching the 29
            // Add calls below.
            PParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee,@IsAutoPrec";

            PParam.Add("CommID", CommID, SqlDbType.Int);
            PParam.Add("UserCode", UserCode, 20);
            // The date bounds arrive as strings and are tagged DateTime; for offsets the
            // documented FeesDateType value 12 refers to the offset date.
            PParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PParam.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PParam.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            PParam.Add("CustID", CustID, SqlDbType.BigInt);
            PParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            PParam.Add("BuildSNums", BuildSNums, 2000);
            PParam.Add("CarparkIDs", CarparkIDs, 2000);
            PParam.Add("RegionSNums", RegionSNums, 2000);
            PParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            PParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            PParam.Add("RoomState", RoomState, SqlDbType.BigInt);
            PParam.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            PParam.Add("OptUserCode", OptUserCode, 20);
            // OptCode is GUID-form text, as in every method here.
            PParam.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            PParam.Add("CostID", CostID, SqlDbType.BigInt);
            PParam.Add("StanID", StanID, SqlDbType.BigInt);
            PParam.Add("ListType", ListType, SqlDbType.SmallInt);
            PParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            PParam.Add("PeriodType", PeriodType, 20);
            PParam.Add("FeesType", FeesType, 20);
            // StatType is only documented as applying to bill statistics; for other record kinds
            // the notes say counting falls back to the charge standard, but this method still
            // passes whatever value it is given.
            PParam.Add("StatType", StatType, SqlDbType.SmallInt);
            PParam.Add("StatID", StatID, SqlDbType.BigInt);
            PParam.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            PParam.Add("IsHis", IsHis, SqlDbType.SmallInt);
            PParam.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            // IsAutoPrec uses spaced codes, 10 for automatic, 20 for manual and 60 for other
            // offsets, rather than 0 and 1, so it is a category and not a yes/no flag. Even 60 is
            // far below the SmallInt limit of 32767.
            PParam.Add("IsAutoPrec", IsAutoPrec, SqlDbType.SmallInt);

            // Runs the offset procedure once; any exception here skips the Dispose that follows.
            DAccess.Excute(PParam);
            // The instance disposes itself after the offset run.
            this.Dispose();
        }

        /// <summary>
        /// 确认统计应收欠费相关费用数据(预收款抵消冲账统计)
        /// </summary>
        /// <param name="CommID">系统ID</param>
        /// <param name="UserCode">操作人ID</param>
        /// <param name="FeeDueDate1">费用起始日(开始)</param>
        /// <param name="FeeDueDate2">费用起始日(结束)</param>
        /// <param name="ChargeDate1">出账单日期(开始)</param>
        /// <param name="ChargeDate2">出账单日期(结束)</param>
        /// <param name="CustID">客户代码</param>
        /// <param name="RoomID">房号ID</param>
        /// <param name="BuildSNums">楼宇代码集</param>
        /// <param name="CarparkIDs">车位代码集</param>
        /// <param name="RegionSNums">住宅小区代码集</param>
        /// <param name="CustTypeID">客户性质代码</param>
        /// <param name="ChargeTypeID">房产性质代码</param>
        /// <param name="RoomState">房屋状态代码</param>
        /// <param name="IsProperty">物业收费模式（0是否1是）</param>
        /// <param name="OptUserCode">操作本次统计的操作人</param>
        /// <param name="OptCode">操作码(专门用于锁定数据不让其它人进行统计和刷新操作)</param>
        /// <param name="CostID">收费项目代码</param>
        /// <param name="StanID">收费标准代码</param>
        /// <param name="ListType">角度方式(1区域角度，2费用角度，3账龄角度)</param>
        /// <param name="FeesDateType">费用日期类型(1出账单日,2应收日,3费用起始日,4费用截止日,5费用起始月份,6费用截止月份,7交费日期,8交费月份,9出账单月份,10账龄周期,11账池日期,12冲账日期)</param>
        /// <param name="PeriodType">账池周期类型(1日,2月,3年,4季)，如果为12冲账日期，PeriodType=TPrecDate</param>
        /// <param name="FeesType">应统计的费用分类(TFees应收账单，TFeesRece交费收据,TPrec预收款,TPrecConst预收款冲账,TPrecTran预收款结转,TFeesTest测试,TFeesLateFee滞纳金,TFeesTmpBack临时退款,TPrecBack预收退款)</param>
        /// <param name="StatType">统计类型(1区域统计,2收费标准统计,3客户统计,4费用项目统计)(只是针对于费用账单的统计,对于其它统计类型2000无统计时,仍以收费标准来统计数据)</param>
        /// <param name="StatID">统计ID(根据分统计类型,填充相关的统计ID)</param>
        /// <param name="IsCommision">是否抽佣(1是,0否)</param>
        /// <param name="IsHis">是否历史数据(1是,0否)</param>
        /// <param name="IsLateFee">是否滞纳金账单(0不是,1是,2非滞纳金账单)</param>
        /// <param name="IsAutoPrec">是否自动账单预收冲账(10自动预收冲账,20手工预收冲账,60其它冲账)</param>
        public void HSPR_FeesCommissColligateSecStatistDetail_MultiPrecOffsetDelInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID, long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums,
                                long CustTypeID, long ChargeTypeID, int RoomState, int IsProperty, string OptUserCode, string OptCode, long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID,
                                int IsCommision, int IsHis, int IsLateFee, int IsAutoPrec)
        {
            // This is the counterpart of the offset method above, with the same 29 arguments in
            // the same order, summarised as prepayment offset-cancel statistics. Only the
            // procedure name differs, so both methods can be filled from the same argument values.
            DbParamters PParam = new DbParamters();
            // Only this procedure name, with its Del part, separates this method from the offset
            // method above.
            PParam.CommandText = "Proc_HSPR_FeesCommissColligateSecStatistDetail_MultiPrecOffsetDelInsUpdate";
            PParam.CommandType = CommandType.StoredProcedure;
            // These are the same 29 names as the offset method, with IsAutoPrec last.
            PParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee,@IsAutoPrec";

            PParam.Add("CommID", CommID, SqlDbType.Int);
            PParam.Add("UserCode", UserCode, 20);
            // The dates are tagged DateTime and left unparsed, as in every method in this region.
            PParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PParam.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PParam.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            PParam.Add("CustID", CustID, SqlDbType.BigInt);
            PParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            PParam.Add("BuildSNums", BuildSNums, 2000);
            PParam.Add("CarparkIDs", CarparkIDs, 2000);
            PParam.Add("RegionSNums", RegionSNums, 2000);
            PParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            PParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // RoomState is widened from int to BigInt.
            PParam.Add("RoomState", RoomState, SqlDbType.BigInt);
            PParam.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            PParam.Add("OptUserCode", OptUserCode, 20);
            // OptCode is passed as GUID-form text.
            PParam.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            PParam.Add("CostID", CostID, SqlDbType.BigInt);
            PParam.Add("StanID", StanID, SqlDbType.BigInt);
            PParam.Add("ListType", ListType, SqlDbType.SmallInt);
            PParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            PParam.Add("PeriodType", PeriodType, 20);
            PParam.Add("FeesType", FeesType, 20);
            PParam.Add("StatType", StatType, SqlDbType.SmallInt);
            PParam.Add("StatID", StatID, SqlDbType.BigInt);
            PParam.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            PParam.Add("IsHis", IsHis, SqlDbType.SmallInt);
            PParam.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            // IsAutoPrec uses the same three codes as in the offset method (10, 20 and 60), so a
            // caller selecting one category for both methods passes the same number to each.
            PParam.Add("IsAutoPrec", IsAutoPrec, SqlDbType.SmallInt);

            // Runs once; the call does not pass on whether any rows were counted.
            DAccess.Excute(PParam);
            // The instance disposes itself after the offset-cancel run.
            this.Dispose();
        }

        /// <summary>
        /// 确认统计应收欠费相关费用数据(预收款转结统计)
        /// </summary>
        /// <param name="CommID">系统ID</param>
        /// <param name="UserCode">操作人ID</param>
        /// <param name="FeeDueDate1">费用起始日(开始)</param>
        /// <param name="FeeDueDate2">费用起始日(结束)</param>
        /// <param name="ChargeDate1">出账单日期(开始)</param>
        /// <param name="ChargeDate2">出账单日期(结束)</param>
        /// <param name="CustID">客户代码</param>
        /// <param name="RoomID">房号ID</param>
        /// <param name="BuildSNums">楼宇代码集</param>
        /// <param name="CarparkIDs">车位代码集</param>
        /// <param name="RegionSNums">住宅小区代码集</param>
        /// <param name="CustTypeID">客户性质代码</param>
        /// <param name="ChargeTypeID">房产性质代码</param>
        /// <param name="RoomState">房屋状态代码</param>
        /// <param name="IsProperty">物业收费模式（0是否1是）</param>
        /// <param name="OptUserCode">操作本次统计的操作人</param>
        /// <param name="OptCode">操作码(专门用于锁定数据不让其它人进行统计和刷新操作)</param>
        /// <param name="CostID">收费项目代码</param>
        /// <param name="StanID">收费标准代码</param>
        /// <param name="ListType">角度方式(1区域角度，2费用角度，3账龄角度)</param>
        /// <param name="FeesDateType">费用日期类型(1出账单日,2应收日,3费用起始日,4费用截止日,5费用起始月份,6费用截止月份,7交费日期,8交费月份,9出账单月份,10账龄周期,11账池日期,12冲账日期)</param>
        /// <param name="PeriodType">账池周期类型(1日,2月,3年,4季)，如果为12冲账日期，PeriodType=TPrecDate</param>
        /// <param name="FeesType">应统计的费用分类(TFees应收账单，TFeesRece交费收据,TPrec预收款,TPrecConst预收款冲账,TPrecTran预收款结转,TFeesTest测试,TFeesLateFee滞纳金,TFeesTmpBack临时退款,TPrecBack预收退款)</param>
        /// <param name="StatType">统计类型(1区域统计,2收费标准统计,3客户统计,4费用项目统计)(只是针对于费用账单的统计,对于其它统计类型2000无统计时,仍以收费标准来统计数据)</param>
        /// <param name="StatID">统计ID(根据分统计类型,填充相关的统计ID)</param>
        /// <param name="IsCommision">是否抽佣(1是,0否)</param>
        /// <param name="IsHis">是否历史数据(1是,0否)</param>
        /// <param name="IsLateFee">是否滞纳金账单(0不是,1是,2非滞纳金账单)</param>
        public void HSPR_FeesCommissColligateSecStatistDetail_MultiPreCostsInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID, long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums,
                                long CustTypeID, long ChargeTypeID, int RoomState, int IsProperty, string OptUserCode, string OptCode, long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID,
                                int IsCommision, int IsHis, int IsLateFee)
        {
            // This is the carry-over variant, with exactly the shared 28 arguments and no
            // prepayment extras, even though it deals with prepayment carry-over.
            DbParamters PParam = new DbParamters();
            // The carry-over procedure is named here; its spelling, PreCosts, differs from the
            // Prec prefix the other prepayment procedures use.
            PParam.CommandText = "Proc_HSPR_FeesCommissColligateSecStatistDetail_MultiPreCostsInsUpdate";
            PParam.CommandType = CommandType.StoredProcedure;
            // These are the plain 28 names; unlike the other prepayment methods, nothing is
            // appended after @IsLateFee.
            PParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee";

            PParam.Add("CommID", CommID, SqlDbType.Int);
            PParam.Add("UserCode", UserCode, 20);
            // The date strings go to Add untouched and tagged DateTime.
            PParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PParam.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PParam.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            PParam.Add("CustID", CustID, SqlDbType.BigInt);
            PParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            // The building, carpark and region sets keep the 2000 value.
            PParam.Add("BuildSNums", BuildSNums, 2000);
            PParam.Add("CarparkIDs", CarparkIDs, 2000);
            PParam.Add("RegionSNums", RegionSNums, 2000);
            PParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            PParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            PParam.Add("RoomState", RoomState, SqlDbType.BigInt);
            PParam.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            PParam.Add("OptUserCode", OptUserCode, 20);
            // OptCode must be GUID-form text.
            PParam.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            PParam.Add("CostID", CostID, SqlDbType.BigInt);
            PParam.Add("StanID", StanID, SqlDbType.BigInt);
            PParam.Add("ListType", ListType, SqlDbType.SmallInt);
            // FeesDateType 10 selects the aging period, one of the twelve date kinds; all twelve
            // codes fit in SmallInt.
            PParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            PParam.Add("PeriodType", PeriodType, 20);
            PParam.Add("FeesType", FeesType, 20);
            PParam.Add("StatType", StatType, SqlDbType.SmallInt);
            PParam.Add("StatID", StatID, SqlDbType.BigInt);
            PParam.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            PParam.Add("IsHis", IsHis, SqlDbType.SmallInt);
            PParam.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);

            // Runs the carry-over procedure once.
            DAccess.Excute(PParam);
            // The instance disposes itself after the carry-over run, as in the other methods.
            this.Dispose();
        }


        /// <summary>
        /// 确认统计应收欠费相关费用数据(预收款抵消统计)
        /// </summary>
        /// <param name="CommID">系统ID</param>
        /// <param name="UserCode">操作人ID</param>
        /// <param name="FeeDueDate1">费用起始日(开始)</param>
        /// <param name="FeeDueDate2">费用起始日(结束)</param>
        /// <param name="ChargeDate1">出账单日期(开始)</param>
        /// <param name="ChargeDate2">出账单日期(结束)</param>
        /// <param name="CustID">客户代码</param>
        /// <param name="RoomID">房号ID</param>
        /// <param name="BuildSNums">楼宇代码集</param>
        /// <param name="CarparkIDs">车位代码集</param>
        /// <param name="RegionSNums">住宅小区代码集</param>
        /// <param name="CustTypeID">客户性质代码</param>
        /// <param name="ChargeTypeID">房产性质代码</param>
        /// <param name="RoomState">房屋状态代码</param>
        /// <param name="IsProperty">物业收费模式（0是否1是）</param>
        /// <param name="OptUserCode">操作本次统计的操作人</param>
        /// <param name="OptCode">操作码(专门用于锁定数据不让其它人进行统计和刷新操作)</param>
        /// <param name="CostID">收费项目代码</param>
        /// <param name="StanID">收费标准代码</param>
        /// <param name="ListType">角度方式(1区域角度，2费用角度，3账龄角度)</param>
        /// <param name="FeesDateType">费用日期类型(1出账单日,2应收日,3费用起始日,4费用截止日,5费用起始月份,6费用截止月份,7交费日期,8交费月份,9出账单月份,10账龄周期,11账池日期,12冲账日期)</param>
        /// <param name="PeriodType">账池周期类型(1日,2月,3年,4季)，如果为12冲账日期，PeriodType=TPrecDate</param>
        /// <param name="FeesType">应统计的费用分类(TFees应收账单，TFeesRece交费收据,TPrec预收款,TPrecConst预收款冲账,TPrecTran预收款结转,TFeesTest测试,TFeesLateFee滞纳金,TFeesTmpBack临时退款,TPrecBack预收退款)</param>
        /// <param name="StatType">统计类型(1区域统计,2收费标准统计,3客户统计,4费用项目统计)(只是针对于费用账单的统计,对于其它统计类型2000无统计时,仍以收费标准来统计数据)</param>
        /// <param name="StatID">统计ID(根据分统计类型,填充相关的统计ID)</param>
        /// <param name="IsCommision">是否抽佣(1是,0否)</param>
        /// <param name="IsHis">是否历史数据(1是,0否)</param>
        /// <param name="IsLateFee">是否滞纳金账单(0不是,1是,2非滞纳金账单)</param>
        public void HSPR_FeesCommissColligateSecStatistDetail_MultiPrecStatInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID, long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums,
                                long CustTypeID, long ChargeTypeID, int RoomState, int IsProperty, string OptUserCode, string OptCode, long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID,
                                int IsCommision, int IsHis, int IsLateFee)
        {
            // This is the offset-statistic variant, again with the plain 28 arguments and the same
            // body shape as the receivable-bill method.
            DbParamters PParam = new DbParamters();
            // The PrecStat procedure is named here; only this name separates the method from the
            // carry-over and refund methods around it.
            PParam.CommandText = "Proc_HSPR_FeesCommissColligateSecStatistDetail_MultiPrecStatInsUpdate";
            PParam.CommandType = CommandType.StoredProcedure;
            // The shared 28 names, in the same order as the first method's list.
            PParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee";

            PParam.Add("CommID", CommID, SqlDbType.Int);
            PParam.Add("UserCode", UserCode, 20);
            // The dates are unparsed strings tagged DateTime.
            PParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PParam.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PParam.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            PParam.Add("CustID", CustID, SqlDbType.BigInt);
            PParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            PParam.Add("BuildSNums", BuildSNums, 2000);
            PParam.Add("CarparkIDs", CarparkIDs, 2000);
            PParam.Add("RegionSNums", RegionSNums, 2000);
            PParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            PParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // RoomState goes through Int-to-BigInt widening unchanged.
            PParam.Add("RoomState", RoomState, SqlDbType.BigInt);
            PParam.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            PParam.Add("OptUserCode", OptUserCode, 20);
            // OptCode must be text in GUID form.
            PParam.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            PParam.Add("CostID", CostID, SqlDbType.BigInt);
            PParam.Add("StanID", StanID, SqlDbType.BigInt);
            PParam.Add("ListType", ListType, SqlDbType.SmallInt);
            PParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            PParam.Add("PeriodType", PeriodType, 20);
            PParam.Add("FeesType", FeesType, 20);
            PParam.Add("StatType", StatType, SqlDbType.SmallInt);
            // StatID is 64-bit, so it can hold any of the long ids it may stand for, such as a
            // customer or charge-standard id.
            PParam.Add("StatID", StatID, SqlDbType.BigInt);
            PParam.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            PParam.Add("IsHis", IsHis, SqlDbType.SmallInt);
            PParam.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);

            // Runs once; with no try/finally, a failure leaves the instance undisposed and reaches
            // the caller.
            DAccess.Excute(PParam);
            // The instance disposes itself after the offset-statistic run.
            this.Dispose();
        }

        /// <summary>
        /// 确认统计应收欠费相关费用数据(预收款退款统计)
        /// </summary>
        /// <param name="CommID">系统ID</param>
        /// <param name="UserCode">操作人ID</param>
        /// <param name="FeeDueDate1">费用起始日(开始)</param>
        /// <param name="FeeDueDate2">费用起始日(结束)</param>
        /// <param name="ChargeDate1">出账单日期(开始)</param>
        /// <param name="ChargeDate2">出账单日期(结束)</param>
        /// <param name="CustID">客户代码</param>
        /// <param name="RoomID">房号ID</param>
        /// <param name="BuildSNums">楼宇代码集</param>
        /// <param name="CarparkIDs">车位代码集</param>
        /// <param name="RegionSNums">住宅小区代码集</param>
        /// <param name="CustTypeID">客户性质代码</param>
        /// <param name="ChargeTypeID">房产性质代码</param>
        /// <param name="RoomState">房屋状态代码</param>
        /// <param name="IsProperty">物业收费模式（0是否1是）</param>
        /// <param name="OptUserCode">操作本次统计的操作人</param>
        /// <param name="OptCode">操作码(专门用于锁定数据不让其它人进行统计和刷新操作)</param>
        /// <param name="CostID">收费项目代码</param>
        /// <param name="StanID">收费标准代码</param>
        /// <param name="ListType">角度方式(1区域角度，2费用角度，3账龄角度)</param>
        /// <param name="FeesDateType">费用日期类型(1出账单日,2应收日,3费用起始日,4费用截止日,5费用起始月份,6费用截止月份,7交费日期,8交费月份,9出账单月份,10账龄周期,11账池日期,12冲账日期)</param>
        /// <param name="PeriodType">账池周期类型(1日,2月,3年,4季)，如果为12冲账日期，PeriodType=TPrecDate</param>
        /// <param name="FeesType">应统计的费用分类(TFees应收账单，TFeesRece交费收据,TPrec预收款,TPrecConst预收款冲账,TPrecTran预收款结转,TFeesTest测试,TFeesLateFee滞纳金,TFeesTmpBack临时退款,TPrecBack预收退款)</param>
        /// <param name="StatType">统计类型(1区域统计,2收费标准统计,3客户统计,4费用项目统计)(只是针对于费用账单的统计,对于其它统计类型2000无统计时,仍以收费标准来统计数据)</param>
        /// <param name="StatID">统计ID(根据分统计类型,填充相关的统计ID)</param>
        /// <param name="IsCommision">是否抽佣(1是,0否)</param>
        /// <param name="IsHis">是否历史数据(1是,0否)</param>
        /// <param name="IsLateFee">是否滞纳金账单(0不是,1是,2非滞纳金账单)</param>
        public void HSPR_FeesCommissColligateSecStatistDetail_MultiPrecReceInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID, long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums,
                                long CustTypeID, long ChargeTypeID, int RoomState, int IsProperty, string OptUserCode, string OptCode, long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID,
                                int IsCommision, int IsHis, int IsLateFee)
        {
            // This is the last variant, for prepayment refunds per its summary, taking the plain
            // 28 arguments like the receivable-bill method.
            DbParamters PParam = new DbParamters();
            // The PrecRece procedure is named here, which is the only thing that sets this
            // method's body apart from the PrecStat and PreCosts methods.
            PParam.CommandText = "Proc_HSPR_FeesCommissColligateSecStatistDetail_MultiPrecReceInsUpdate";
            PParam.CommandType = CommandType.StoredProcedure;
            // The same 28 names as the other plain variants, matching the Add calls one for one.
            PParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee";

            PParam.Add("CommID", CommID, SqlDbType.Int);
            PParam.Add("UserCode", UserCode, 20);
            // The four date strings are tagged DateTime without checks in this method.
            PParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PParam.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PParam.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            PParam.Add("CustID", CustID, SqlDbType.BigInt);
            PParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            // The set strings keep the 2000 value given to all three sets in every method here.
            PParam.Add("BuildSNums", BuildSNums, 2000);
            PParam.Add("CarparkIDs", CarparkIDs, 2000);
            PParam.Add("RegionSNums", RegionSNums, 2000);
            PParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            PParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            PParam.Add("RoomState", RoomState, SqlDbType.BigInt);
            PParam.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            PParam.Add("OptUserCode", OptUserCode, 20);
            // OptCode is passed as GUID-form text, the same in all eight methods.
            PParam.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            PParam.Add("CostID", CostID, SqlDbType.BigInt);
            PParam.Add("StanID", StanID, SqlDbType.BigInt);
            PParam.Add("ListType", ListType, SqlDbType.SmallInt);
            PParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            PParam.Add("PeriodType", PeriodType, 20);
            PParam.Add("FeesType", FeesType, 20);
            PParam.Add("StatType", StatType, SqlDbType.SmallInt);
            PParam.Add("StatID", StatID, SqlDbType.BigInt);
            PParam.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            PParam.Add("IsHis", IsHis, SqlDbType.SmallInt);
            // IsLateFee keeps its three-value meaning here too: 0, 1 or 2, passed as SmallInt.
            PParam.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);

            // Runs the refund procedure once with the 28 parameters.
            DAccess.Excute(PParam);
            // This disposes the instance after the refund run, completing the same build, execute
            // and dispose sequence every method in this region follows.
            this.Dispose();
        }
        #endregion
    }
}
