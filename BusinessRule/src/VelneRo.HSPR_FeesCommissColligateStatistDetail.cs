/*
 * Writes fee and commission statistic-detail entries by passing one shared filter set to a
 * matching stored procedure. All seven public methods on the partial VelneRo class follow the same
 * path: build a new DbParamters, name the procedure, mark the command as a stored procedure, list
 * the parameter placeholders, add each argument with a SQL type or an integer size, then hand the
 * bundle to DAccess.Excute. Nothing is returned, so any result stays on the database side. The
 * methods share no fields of their own, but each calls this.Dispose() after a normal execution, so
 * callers should treat every call as the last use of that instance unless Dispose is known to
 * leave it reusable.
 */
using System;

using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;


namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 应收调整统计明细录入入库

        #region 多缴录入入库

        /// <summary>
        /// Takes the filter set used by every method here: a community id, two user codes, two date
        /// ranges given as strings, customer and room ids, string lists of buildings, car parks and
        /// regions, type ids, state and flag integers, cost and standard ids, list, period and fee
        /// selectors, a statistic id and a memo. Nothing is checked or converted here, so zero ids,
        /// null strings or badly formed dates reach the stored procedure exactly as the caller
        /// passed them.
        /// </summary>
        public void HSPR_FeesCommissColligateStatistDetail_MultiPaidInsUpdate
        (Int32 CommID
        , String UserCode
        , String FeeDueDate1
        , String FeeDueDate2
        , String ChargeDate1
        , String ChargeDate2
        , Int64 CustID
        , Int64 RoomID
        , String BuildSNums
        , String CarparkIDs
        , String RegionSNums
        , Int64 CustTypeID
        , Int64 ChargeTypeID
        , Int32 RoomState
        , Int32 IsProperty
        , String OptUserCode
        , String OptCode
        , Int64 CostID
        , Int64 StanID
        , Int32 ListType
        , Int32 FeesDateType
        , String PeriodType
        , String FeesType
        , Int32 StatType
        , Int64 StatID
        , Int32 IsCommision
        , Int32 IsHis
        , Int32 IsLateFee
        , String DetailMemo
        )
        {
            // A new parameter bundle is built on each call and lives only in this method, so
            // values from one entry type can never carry over into the next call or into another
            // method.
            DbParamters dbParamters = new DbParamters();

            // The procedure name is this method's name with a Proc_ prefix; the link exists only
            // through this string, so renaming either the method or the procedure alone does not
            // update the other.
            dbParamters.CommandText = "Proc_HSPR_FeesCommissColligateStatistDetail_MultiPaidInsUpdate";

            // StoredProcedure marks CommandText as a procedure name rather than SQL text, in the
            // System.Data sense; without it the name alone would not be runnable as a statement.
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            // Placeholder list of 29 names, one for each Add call below; adding or removing a
            // parameter means changing this string, the Add calls and the procedure signature
            // together.
            dbParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee,@DetailMemo";
            // Names are added without the @ prefix that the placeholder list uses; tying each Add
            // to its placeholder is left to DbParamters.
            dbParamters.Add("CommID", CommID, SqlDbType.Int);
            // String arguments use the overload whose third argument is an integer rather than a
            // SqlDbType: 20 for the code-like strings, 2000 for the three list strings and 50 for
            // DetailMemo.
            dbParamters.Add("UserCode", UserCode, 20);
            // The four date bounds arrive as strings but are tagged SqlDbType.DateTime, so an
            // empty or unparseable value is handed on as it is; the method itself performs no date
            // conversion.
            dbParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dbParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            // The building, car-park and region selections are each one string and get 2000 as the
            // third argument, the largest figure in this method, since each may hold many entries.
            dbParamters.Add("BuildSNums", BuildSNums, 2000);
            dbParamters.Add("CarparkIDs", CarparkIDs, 2000);
            dbParamters.Add("RegionSNums", RegionSNums, 2000);
            dbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbParamters.Add("RoomState", RoomState, SqlDbType.BigInt);
            // Flags such as IsProperty are Int32 in C# but sent as SmallInt, whose range is -32768
            // to 32767; a value such as 40000 fits the C# parameter but not the SQL type.
            dbParamters.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            dbParamters.Add("OptUserCode", OptUserCode, 20);
            // OptCode is a string sent as UniqueIdentifier, so it is expected to hold GUID text in
            // the 8-4-4-4-12 hex-group form; other text cannot map to that SQL type.
            dbParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            dbParamters.Add("CostID", CostID, SqlDbType.BigInt);
            dbParamters.Add("StanID", StanID, SqlDbType.BigInt);
            dbParamters.Add("ListType", ListType, SqlDbType.SmallInt);
            dbParamters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbParamters.Add("PeriodType", PeriodType, 20);
            dbParamters.Add("FeesType", FeesType, 20);
            dbParamters.Add("StatType", StatType, SqlDbType.SmallInt);
            dbParamters.Add("StatID", StatID, SqlDbType.BigInt);
            dbParamters.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            dbParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);
            dbParamters.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            // DetailMemo is the last entry both here and in the placeholder list.
            dbParamters.Add("DetailMemo", DetailMemo, 50);

            // Excute runs the procedure; because the method returns void, anything it yields is
            // dropped here. An exception from it propagates to the caller and skips the Dispose
            // call below, as there is no try/finally.
            DAccess.Excute(dbParamters);
            // Dispose is called on this VelneRo instance, not on the local dbParamters, and only
            // after Excute has returned normally.
            this.Dispose();
        }
        #endregion

        #region 多预缴录入入库

        /// <summary>
        /// Same arguments, types and steps as the method above, aimed at a different procedure;
        /// only CommandText differs, so any change to the shared parameters has to be repeated in
        /// each of the seven methods.
        /// </summary>
        public void HSPR_FeesCommissColligateStatistDetail_MultiAdvancePaidInsUpdate
        (Int32 CommID
        , String UserCode
        , String FeeDueDate1
        , String FeeDueDate2
        , String ChargeDate1
        , String ChargeDate2
        , Int64 CustID
        , Int64 RoomID
        , String BuildSNums
        , String CarparkIDs
        , String RegionSNums
        , Int64 CustTypeID
        , Int64 ChargeTypeID
        , Int32 RoomState
        , Int32 IsProperty
        , String OptUserCode
        , String OptCode
        , Int64 CostID
        , Int64 StanID
        , Int32 ListType
        , Int32 FeesDateType
        , String PeriodType
        , String FeesType
        , Int32 StatType
        , Int64 StatID
        , Int32 IsCommision
        , Int32 IsHis
        , Int32 IsLateFee
        , String DetailMemo
        )
        {
            DbParamters dbParamters = new DbParamters();

            // Name follows the same Proc_ plus method-name pattern, so it must stay in step with
            // the procedure in the database.
            dbParamters.CommandText = "Proc_HSPR_FeesCommissColligateStatistDetail_MultiAdvancePaidInsUpdate";

            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            // Same 29 placeholders in the same order as the first method; the Add sequence below
            // mirrors it call for call.
            dbParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee,@DetailMemo";
            dbParamters.Add("CommID", CommID, SqlDbType.Int);
            dbParamters.Add("UserCode", UserCode, 20);
            dbParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dbParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbParamters.Add("BuildSNums", BuildSNums, 2000);
            dbParamters.Add("CarparkIDs", CarparkIDs, 2000);
            dbParamters.Add("RegionSNums", RegionSNums, 2000);
            dbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbParamters.Add("RoomState", RoomState, SqlDbType.BigInt);
            dbParamters.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            dbParamters.Add("OptUserCode", OptUserCode, 20);
            dbParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            dbParamters.Add("CostID", CostID, SqlDbType.BigInt);
            dbParamters.Add("StanID", StanID, SqlDbType.BigInt);
            dbParamters.Add("ListType", ListType, SqlDbType.SmallInt);
            dbParamters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbParamters.Add("PeriodType", PeriodType, 20);
            dbParamters.Add("FeesType", FeesType, 20);
            dbParamters.Add("StatType", StatType, SqlDbType.SmallInt);
            dbParamters.Add("StatID", StatID, SqlDbType.BigInt);
            dbParamters.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            dbParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);
            dbParamters.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            dbParamters.Add("DetailMemo", DetailMemo, 50);

            // Same execute-then-dispose order as above: if Excute throws, Dispose is not reached.
            DAccess.Excute(dbParamters);
            this.Dispose();
        }
        #endregion

        #region 多费用录入入库

        /// <summary>
        /// Same 29-argument filter set again; it differs from the two methods above only in the
        /// procedure it runs.
        /// </summary>
        public void HSPR_FeesCommissColligateStatistDetail_MultiExpenseInsUpdate
        (Int32 CommID
        , String UserCode
        , String FeeDueDate1
        , String FeeDueDate2
        , String ChargeDate1
        , String ChargeDate2
        , Int64 CustID
        , Int64 RoomID
        , String BuildSNums
        , String CarparkIDs
        , String RegionSNums
        , Int64 CustTypeID
        , Int64 ChargeTypeID
        , Int32 RoomState
        , Int32 IsProperty
        , String OptUserCode
        , String OptCode
        , Int64 CostID
        , Int64 StanID
        , Int32 ListType
        , Int32 FeesDateType
        , String PeriodType
        , String FeesType
        , Int32 StatType
        , Int64 StatID
        , Int32 IsCommision
        , Int32 IsHis
        , Int32 IsLateFee
        , String DetailMemo
        )
        {
            DbParamters dbParamters = new DbParamters();

            // The procedure name is the only thing telling this call apart from its neighbours at
            // the C# level.
            dbParamters.CommandText = "Proc_HSPR_FeesCommissColligateStatistDetail_MultiExpenseInsUpdate";

            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee,@DetailMemo";
            dbParamters.Add("CommID", CommID, SqlDbType.Int);
            dbParamters.Add("UserCode", UserCode, 20);
            dbParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dbParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbParamters.Add("BuildSNums", BuildSNums, 2000);
            dbParamters.Add("CarparkIDs", CarparkIDs, 2000);
            dbParamters.Add("RegionSNums", RegionSNums, 2000);
            dbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbParamters.Add("RoomState", RoomState, SqlDbType.BigInt);
            dbParamters.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            dbParamters.Add("OptUserCode", OptUserCode, 20);
            dbParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            dbParamters.Add("CostID", CostID, SqlDbType.BigInt);
            dbParamters.Add("StanID", StanID, SqlDbType.BigInt);
            dbParamters.Add("ListType", ListType, SqlDbType.SmallInt);
            dbParamters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbParamters.Add("PeriodType", PeriodType, 20);
            dbParamters.Add("FeesType", FeesType, 20);
            dbParamters.Add("StatType", StatType, SqlDbType.SmallInt);
            dbParamters.Add("StatID", StatID, SqlDbType.BigInt);
            dbParamters.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            dbParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);
            dbParamters.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            dbParamters.Add("DetailMemo", DetailMemo, 50);

            // Executes, then disposes this instance on a normal return; nothing is passed back to
            // the caller.
            DAccess.Excute(dbParamters);
            this.Dispose();
        }
        #endregion

        #region 多费用重算录入入库

        /// <summary>
        /// Shares its arguments with the method above; the two differ only by Redo in the procedure
        /// name, so which database logic runs depends on that name alone.
        /// </summary>
        public void HSPR_FeesCommissColligateStatistDetail_MultiExpenseRedoInsUpdate
        (Int32 CommID
        , String UserCode
        , String FeeDueDate1
        , String FeeDueDate2
        , String ChargeDate1
        , String ChargeDate2
        , Int64 CustID
        , Int64 RoomID
        , String BuildSNums
        , String CarparkIDs
        , String RegionSNums
        , Int64 CustTypeID
        , Int64 ChargeTypeID
        , Int32 RoomState
        , Int32 IsProperty
        , String OptUserCode
        , String OptCode
        , Int64 CostID
        , Int64 StanID
        , Int32 ListType
        , Int32 FeesDateType
        , String PeriodType
        , String FeesType
        , Int32 StatType
        , Int64 StatID
        , Int32 IsCommision
        , Int32 IsHis
        , Int32 IsLateFee
        , String DetailMemo
        )
        {
            DbParamters dbParamters = new DbParamters();

            // Keep this string matched to the procedure name; a typo fails only when the call
            // reaches the database.
            dbParamters.CommandText = "Proc_HSPR_FeesCommissColligateStatistDetail_MultiExpenseRedoInsUpdate";

            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee,@DetailMemo";
            dbParamters.Add("CommID", CommID, SqlDbType.Int);
            dbParamters.Add("UserCode", UserCode, 20);
            dbParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dbParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbParamters.Add("BuildSNums", BuildSNums, 2000);
            dbParamters.Add("CarparkIDs", CarparkIDs, 2000);
            dbParamters.Add("RegionSNums", RegionSNums, 2000);
            dbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbParamters.Add("RoomState", RoomState, SqlDbType.BigInt);
            dbParamters.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            dbParamters.Add("OptUserCode", OptUserCode, 20);
            dbParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            dbParamters.Add("CostID", CostID, SqlDbType.BigInt);
            dbParamters.Add("StanID", StanID, SqlDbType.BigInt);
            dbParamters.Add("ListType", ListType, SqlDbType.SmallInt);
            dbParamters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbParamters.Add("PeriodType", PeriodType, 20);
            dbParamters.Add("FeesType", FeesType, 20);
            dbParamters.Add("StatType", StatType, SqlDbType.SmallInt);
            dbParamters.Add("StatID", StatID, SqlDbType.BigInt);
            dbParamters.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            dbParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);
            dbParamters.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            dbParamters.Add("DetailMemo", DetailMemo, 50);

            // As in every method here, Dispose follows Excute only on a normal return.
            DAccess.Excute(dbParamters);
            this.Dispose();
        }
        #endregion

        #region 多收累录入入库

        /// <summary>
        /// Extends the shared filter set with AccountWay and SourceType, placed after IsLateFee and
        /// before DetailMemo, for 31 arguments in all; callers of this method cannot reuse the
        /// argument list of the others unchanged.
        /// </summary>
        public void HSPR_FeesCommissColligateStatistDetail_MultiPrecInsUpdate
        (Int32 CommID
        , String UserCode
        , String FeeDueDate1
        , String FeeDueDate2
        , String ChargeDate1
        , String ChargeDate2
        , Int64 CustID
        , Int64 RoomID
        , String BuildSNums
        , String CarparkIDs
        , String RegionSNums
        , Int64 CustTypeID
        , Int64 ChargeTypeID
        , Int32 RoomState
        , Int32 IsProperty
        , String OptUserCode
        , String OptCode
        , Int64 CostID
        , Int64 StanID
        , Int32 ListType
        , Int32 FeesDateType
        , String PeriodType
        , String FeesType
        , Int32 StatType
        , Int64 StatID
        , Int32 IsCommision
        , Int32 IsHis
        , Int32 IsLateFee
        , Int32 AccountWay
        , Int32 SourceType
        , String DetailMemo
        )
        {
            DbParamters dbParamters = new DbParamters();

            dbParamters.CommandText = "Proc_HSPR_FeesCommissColligateStatistDetail_MultiPrecInsUpdate";

            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            // Placeholder list of 31 names; AccountWay and SourceType sit between IsLateFee and
            // DetailMemo, at the same place as their Add calls below.
            dbParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee,@AccountWay,@SourceType,@DetailMemo";
            dbParamters.Add("CommID", CommID, SqlDbType.Int);
            dbParamters.Add("UserCode", UserCode, 20);
            dbParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dbParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbParamters.Add("BuildSNums", BuildSNums, 2000);
            dbParamters.Add("CarparkIDs", CarparkIDs, 2000);
            dbParamters.Add("RegionSNums", RegionSNums, 2000);
            dbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbParamters.Add("RoomState", RoomState, SqlDbType.BigInt);
            dbParamters.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            dbParamters.Add("OptUserCode", OptUserCode, 20);
            dbParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            dbParamters.Add("CostID", CostID, SqlDbType.BigInt);
            dbParamters.Add("StanID", StanID, SqlDbType.BigInt);
            dbParamters.Add("ListType", ListType, SqlDbType.SmallInt);
            dbParamters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbParamters.Add("PeriodType", PeriodType, 20);
            dbParamters.Add("FeesType", FeesType, 20);
            dbParamters.Add("StatType", StatType, SqlDbType.SmallInt);
            dbParamters.Add("StatID", StatID, SqlDbType.BigInt);
            dbParamters.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            dbParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);
            dbParamters.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            // Both extra values are Int32 sent as SmallInt, so the same -32768 to 32767 range
            // applies to them as to the other flags.
            dbParamters.Add("AccountWay", AccountWay, SqlDbType.SmallInt);
            dbParamters.Add("SourceType", SourceType, SqlDbType.SmallInt);
            dbParamters.Add("DetailMemo", DetailMemo, 50);

            // Runs the procedure, then disposes this instance when the call returns normally.
            DAccess.Excute(dbParamters);
            this.Dispose();
        }
        #endregion

        #region 多收累冲抵录入入库

        /// <summary>
        /// Adds IsAutoPrec to the shared filter set, after IsLateFee and before DetailMemo, for 30
        /// arguments; unlike the method above it takes no AccountWay or SourceType.
        /// </summary>
        public void HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetInsUpdate
        (Int32 CommID
        , String UserCode
        , String FeeDueDate1
        , String FeeDueDate2
        , String ChargeDate1
        , String ChargeDate2
        , Int64 CustID
        , Int64 RoomID
        , String BuildSNums
        , String CarparkIDs
        , String RegionSNums
        , Int64 CustTypeID
        , Int64 ChargeTypeID
        , Int32 RoomState
        , Int32 IsProperty
        , String OptUserCode
        , String OptCode
        , Int64 CostID
        , Int64 StanID
        , Int32 ListType
        , Int32 FeesDateType
        , String PeriodType
        , String FeesType
        , Int32 StatType
        , Int64 StatID
        , Int32 IsCommision
        , Int32 IsHis
        , Int32 IsLateFee
        , Int32 IsAutoPrec
        , String DetailMemo
        )
        {
            DbParamters dbParamters = new DbParamters();

            dbParamters.CommandText = "Proc_HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetInsUpdate";

            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            // Placeholder list of 30 names, with IsAutoPrec just before DetailMemo.
            dbParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee,@IsAutoPrec,@DetailMemo";
            dbParamters.Add("CommID", CommID, SqlDbType.Int);
            dbParamters.Add("UserCode", UserCode, 20);
            dbParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dbParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbParamters.Add("BuildSNums", BuildSNums, 2000);
            dbParamters.Add("CarparkIDs", CarparkIDs, 2000);
            dbParamters.Add("RegionSNums", RegionSNums, 2000);
            dbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbParamters.Add("RoomState", RoomState, SqlDbType.BigInt);
            dbParamters.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            dbParamters.Add("OptUserCode", OptUserCode, 20);
            dbParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            dbParamters.Add("CostID", CostID, SqlDbType.BigInt);
            dbParamters.Add("StanID", StanID, SqlDbType.BigInt);
            dbParamters.Add("ListType", ListType, SqlDbType.SmallInt);
            dbParamters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbParamters.Add("PeriodType", PeriodType, 20);
            dbParamters.Add("FeesType", FeesType, 20);
            dbParamters.Add("StatType", StatType, SqlDbType.SmallInt);
            dbParamters.Add("StatID", StatID, SqlDbType.BigInt);
            dbParamters.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            dbParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);
            dbParamters.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            // IsAutoPrec is an Int32 sent as SmallInt, so it shares the -32768 to 32767 range of
            // the other flags.
            dbParamters.Add("IsAutoPrec", IsAutoPrec, SqlDbType.SmallInt);
            dbParamters.Add("DetailMemo", DetailMemo, 50);

            // Same execute-then-dispose step as the other methods; an exception from Excute skips
            // Dispose.
            DAccess.Excute(dbParamters);
            this.Dispose();
        }
        #endregion

        #region 多收累冲抵作废录入入库

        /// <summary>
        /// Takes exactly the same 30 arguments as the method above, IsAutoPrec included, so the two
        /// are interchangeable in C#; only the procedure name, with Del added, decides the effect
        /// in the database.
        /// </summary>
        public void HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetDelInsUpdate
        (Int32 CommID
        , String UserCode
        , String FeeDueDate1
        , String FeeDueDate2
        , String ChargeDate1
        , String ChargeDate2
        , Int64 CustID
        , Int64 RoomID
        , String BuildSNums
        , String CarparkIDs
        , String RegionSNums
        , Int64 CustTypeID
        , Int64 ChargeTypeID
        , Int32 RoomState
        , Int32 IsProperty
        , String OptUserCode
        , String OptCode
        , Int64 CostID
        , Int64 StanID
        , Int32 ListType
        , Int32 FeesDateType
        , String PeriodType
        , String FeesType
        , Int32 StatType
        , Int64 StatID
        , Int32 IsCommision
        , Int32 IsHis
        , Int32 IsLateFee
        , Int32 IsAutoPrec
        , String DetailMemo
        )
        {
            DbParamters dbParamters = new DbParamters();

            // Procedure name differs from the one above only by Del before InsUpdate; passing the
            // wrong one compiles and runs, so take care when editing.
            dbParamters.CommandText = "Proc_HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetDelInsUpdate";

            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            // Same 30 placeholders as the method above, in the same order.
            dbParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee,@IsAutoPrec,@DetailMemo";
            dbParamters.Add("CommID", CommID, SqlDbType.Int);
            dbParamters.Add("UserCode", UserCode, 20);
            dbParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dbParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbParamters.Add("BuildSNums", BuildSNums, 2000);
            dbParamters.Add("CarparkIDs", CarparkIDs, 2000);
            dbParamters.Add("RegionSNums", RegionSNums, 2000);
            dbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbParamters.Add("RoomState", RoomState, SqlDbType.BigInt);
            dbParamters.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            dbParamters.Add("OptUserCode", OptUserCode, 20);
            dbParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            dbParamters.Add("CostID", CostID, SqlDbType.BigInt);
            dbParamters.Add("StanID", StanID, SqlDbType.BigInt);
            dbParamters.Add("ListType", ListType, SqlDbType.SmallInt);
            dbParamters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbParamters.Add("PeriodType", PeriodType, 20);
            dbParamters.Add("FeesType", FeesType, 20);
            dbParamters.Add("StatType", StatType, SqlDbType.SmallInt);
            dbParamters.Add("StatID", StatID, SqlDbType.BigInt);
            dbParamters.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            dbParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);
            dbParamters.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            dbParamters.Add("IsAutoPrec", IsAutoPrec, SqlDbType.SmallInt);
            dbParamters.Add("DetailMemo", DetailMemo, 50);

            // Last of the seven methods; like the others it returns nothing and calls Dispose on
            // this instance after a normal return from Excute.
            DAccess.Excute(dbParamters);
            this.Dispose();
        }
        #endregion
        #endregion
    }
}
