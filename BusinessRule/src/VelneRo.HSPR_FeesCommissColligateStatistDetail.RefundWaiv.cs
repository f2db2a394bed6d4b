/*
 * Holds eight wrapper methods on the partial class VelneRo, each of which forwards the same 29
 * filter and option values to its own stored procedure and returns nothing. Every method builds a
 * fresh DbParamters and names a procedure, which is the method name with Proc_ in front. It marks
 * the command as a stored procedure, lists the parameter names, adds each argument with a
 * SqlDbType or a number, then hands the set to DAccess.Excute. No state passes between the
 * methods, and each call ends with this.Dispose(). The procedure name is the only difference among
 * them, so any change to the shared parameter list has to be made in all eight.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using RuleDataAchieve;


namespace BusinessRule
{
    public partial class VelneRo
    {

        /// <summary>
        /// Sends one set of statistic-detail filters to
        /// Proc_HSPR_FeesCommissColligateStatistDetail_MultiPreCostsInsUpdate and reads nothing
        /// back, so the caller never sees a result from the procedure. The 29 arguments map
        /// one-to-one onto the 29 Add calls below. Adding or renaming an argument means editing the
        /// signature, the ProcParamters string and the Add call together, and then doing the same
        /// in each sibling method, since they all share this exact signature.
        /// </summary>
        public void HSPR_FeesCommissColligateStatistDetail_MultiPreCostsInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID, long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, int IsProperty, string OptUserCode, string OptCode, long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID, int IsCommision, int IsHis, int IsLateFee, string DetailMemo)
        {

            // A new parameter set is built on every call, so no value from an earlier call is
            // carried into this one.
            DbParamters dpara = new DbParamters();
            // This procedure name is the only line that differs from the seven sibling methods.
            dpara.CommandText = "Proc_HSPR_FeesCommissColligateStatistDetail_MultiPreCostsInsUpdate";
            // StoredProcedure makes the command treat CommandText as the name of a procedure
            // rather than as SQL text.
            dpara.CommandType = CommandType.StoredProcedure;
            // Comma-separated list of 29 @-prefixed names, one for each Add call that follows.
            // Edit this string and the Add calls together whenever a parameter is added, removed
            // or renamed.
            dpara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee,@DetailMemo";
            // CommID is an int and goes as SqlDbType.Int. The long identifiers further down go as
            // BigInt, which holds any long value.
            dpara.Add("CommID", CommID, SqlDbType.Int);
            // String values use the overload that takes a number in place of a SqlDbType. That
            // number is 20 for the short codes, 2000 for the three plural-named strings, and 50
            // for DetailMemo.
            dpara.Add("UserCode", UserCode, 20);
            // The four date bounds arrive as strings but are declared SqlDbType.DateTime. Callers
            // must therefore pass text the database side can read as a date, because this method
            // does no parsing of its own.
            dpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dpara.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dpara.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            dpara.Add("CustID", CustID, SqlDbType.BigInt);
            dpara.Add("RoomID", RoomID, SqlDbType.BigInt);
            // BuildSNums, CarparkIDs and RegionSNums are each passed as one string with the larger
            // number 2000. Any splitting of their contents is left to the procedure.
            dpara.Add("BuildSNums", BuildSNums, 2000);
            dpara.Add("CarparkIDs", CarparkIDs, 2000);
            dpara.Add("RegionSNums", RegionSNums, 2000);
            dpara.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dpara.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // RoomState is an int in the signature but is declared BigInt. Every int fits, so for
            // example 3 is sent as the 64-bit value 3.
            dpara.Add("RoomState", RoomState, SqlDbType.BigInt);
            // IsProperty and the later int flags are declared SmallInt, whose range is -32768 to
            // 32767. A value of 1 fits, but 40000 would not, so callers must keep these values
            // inside that range.
            dpara.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            dpara.Add("OptUserCode", OptUserCode, 20);
            // OptCode is a string declared UniqueIdentifier, so it must be text in GUID form, such
            // as the output of Guid.ToString().
            dpara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            dpara.Add("CostID", CostID, SqlDbType.BigInt);
            dpara.Add("StanID", StanID, SqlDbType.BigInt);
            dpara.Add("ListType", ListType, SqlDbType.SmallInt);
            dpara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dpara.Add("PeriodType", PeriodType, 20);
            dpara.Add("FeesType", FeesType, 20);
            dpara.Add("StatType", StatType, SqlDbType.SmallInt);
            dpara.Add("StatID", StatID, SqlDbType.BigInt);
            dpara.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            dpara.Add("IsHis", IsHis, SqlDbType.SmallInt);
            dpara.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            // DetailMemo is the last parameter added. Like the other strings, it goes through the
            // numeric overload, here with 50.
            dpara.Add("DetailMemo", DetailMemo, 50);
            // Runs the procedure. The method returns void and uses no value from Excute. If Excute
            // throws, control leaves the method before the Dispose call below runs.
            DAccess.Excute(dpara);
            // Disposes this VelneRo instance at the end of every call that completes. Under the
            // usual Dispose contract, a caller should use a fresh instance for the next procedure
            // call rather than reuse this one.
            this.Dispose();
        }
        /// <summary>
        /// Takes the same arguments with the same types as the method above, but routes them to the
        /// MultiPrecStatInsUpdate procedure. Callers choose among these methods only by which
        /// procedure should receive the filters.
        /// </summary>
        public void HSPR_FeesCommissColligateStatistDetail_MultiPrecStatInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID, long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, int IsProperty, string OptUserCode, string OptCode, long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID, int IsCommision, int IsHis, int IsLateFee, string DetailMemo)
        {

            DbParamters dpara = new DbParamters();
            // Only this name sets the method apart. The parameter list and types below match the
            // first method and must stay in step with the parameters the procedure itself
            // declares.
            dpara.CommandText = "Proc_HSPR_FeesCommissColligateStatistDetail_MultiPrecStatInsUpdate";
            dpara.CommandType = CommandType.StoredProcedure;
            // Holds the same 29 names as the first method's list. A change made there must be
            // repeated here.
            dpara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee,@DetailMemo";
            dpara.Add("CommID", CommID, SqlDbType.Int);
            dpara.Add("UserCode", UserCode, 20);
            dpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dpara.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dpara.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            dpara.Add("CustID", CustID, SqlDbType.BigInt);
            dpara.Add("RoomID", RoomID, SqlDbType.BigInt);
            dpara.Add("BuildSNums", BuildSNums, 2000);
            dpara.Add("CarparkIDs", CarparkIDs, 2000);
            dpara.Add("RegionSNums", RegionSNums, 2000);
            dpara.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dpara.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dpara.Add("RoomState", RoomState, SqlDbType.BigInt);
            dpara.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            dpara.Add("OptUserCode", OptUserCode, 20);
            // OptCode again goes as UniqueIdentifier, so a string that is not in GUID form cannot
            // be sent as a valid value for it.
            dpara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            dpara.Add("CostID", CostID, SqlDbType.BigInt);
            dpara.Add("StanID", StanID, SqlDbType.BigInt);
            dpara.Add("ListType", ListType, SqlDbType.SmallInt);
            dpara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dpara.Add("PeriodType", PeriodType, 20);
            dpara.Add("FeesType", FeesType, 20);
            dpara.Add("StatType", StatType, SqlDbType.SmallInt);
            dpara.Add("StatID", StatID, SqlDbType.BigInt);
            dpara.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            dpara.Add("IsHis", IsHis, SqlDbType.SmallInt);
            dpara.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            dpara.Add("DetailMemo", DetailMemo, 50);
            // Makes one execution per call. Nothing in this method groups it with other calls, so
            // running several of these methods in a row links them only through whatever the
            // caller or DAccess does.
            DAccess.Excute(dpara);
            // After this call the instance is disposed. To run a second of these procedures, use a
            // new instance instead of calling another method on this one.
            this.Dispose();
        }
        /// <summary>
        /// Forwards the same 29 values to the MultiPrecReceInsUpdate procedure. Its body is
        /// identical to the methods above apart from the CommandText.
        /// </summary>
        public void HSPR_FeesCommissColligateStatistDetail_MultiPrecReceInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID, long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, int IsProperty, string OptUserCode, string OptCode, long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID, int IsCommision, int IsHis, int IsLateFee, string DetailMemo)
        {

            DbParamters dpara = new DbParamters();
            // The procedure name keeps the Proc_ prefix plus the method name, so the method and
            // the procedure can be found from each other by name.
            dpara.CommandText = "Proc_HSPR_FeesCommissColligateStatistDetail_MultiPrecReceInsUpdate";
            dpara.CommandType = CommandType.StoredProcedure;
            // Uses the same parameter-name string as in every sibling. The procedure must declare
            // each of these names.
            dpara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee,@DetailMemo";
            dpara.Add("CommID", CommID, SqlDbType.Int);
            dpara.Add("UserCode", UserCode, 20);
            dpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dpara.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dpara.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            dpara.Add("CustID", CustID, SqlDbType.BigInt);
            dpara.Add("RoomID", RoomID, SqlDbType.BigInt);
            dpara.Add("BuildSNums", BuildSNums, 2000);
            dpara.Add("CarparkIDs", CarparkIDs, 2000);
            dpara.Add("RegionSNums", RegionSNums, 2000);
            dpara.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dpara.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // As in the other methods, the int RoomState widens to BigInt without loss.
            dpara.Add("RoomState", RoomState, SqlDbType.BigInt);
            dpara.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            dpara.Add("OptUserCode", OptUserCode, 20);
            dpara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            dpara.Add("CostID", CostID, SqlDbType.BigInt);
            dpara.Add("StanID", StanID, SqlDbType.BigInt);
            dpara.Add("ListType", ListType, SqlDbType.SmallInt);
            dpara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dpara.Add("PeriodType", PeriodType, 20);
            dpara.Add("FeesType", FeesType, 20);
            dpara.Add("StatType", StatType, SqlDbType.SmallInt);
            dpara.Add("StatID", StatID, SqlDbType.BigInt);
            dpara.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            dpara.Add("IsHis", IsHis, SqlDbType.SmallInt);
            dpara.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            dpara.Add("DetailMemo", DetailMemo, 50);
            // The call blocks until Excute returns, and no result is kept.
            DAccess.Excute(dpara);
            this.Dispose();
        }
        /// <summary>
        /// Routes the shared 29 values to the MultiPrecRefundInsUpdate procedure and otherwise
        /// matches the other methods line for line.
        /// </summary>
        public void HSPR_FeesCommissColligateStatistDetail_MultiPrecRefundInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID, long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, int IsProperty, string OptUserCode, string OptCode, long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID, int IsCommision, int IsHis, int IsLateFee, string DetailMemo)
        {

            DbParamters dpara = new DbParamters();
            // Only this string differs from the other methods, so pick the method by the procedure
            // it names.
            dpara.CommandText = "Proc_HSPR_FeesCommissColligateStatistDetail_MultiPrecRefundInsUpdate";
            dpara.CommandType = CommandType.StoredProcedure;
            // The parameter names match the other methods exactly. A procedure expecting a
            // different set would not line up with what is added below.
            dpara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee,@DetailMemo";
            dpara.Add("CommID", CommID, SqlDbType.Int);
            dpara.Add("UserCode", UserCode, 20);
            dpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dpara.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dpara.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            dpara.Add("CustID", CustID, SqlDbType.BigInt);
            dpara.Add("RoomID", RoomID, SqlDbType.BigInt);
            dpara.Add("BuildSNums", BuildSNums, 2000);
            dpara.Add("CarparkIDs", CarparkIDs, 2000);
            dpara.Add("RegionSNums", RegionSNums, 2000);
            dpara.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dpara.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dpara.Add("RoomState", RoomState, SqlDbType.BigInt);
            dpara.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            dpara.Add("OptUserCode", OptUserCode, 20);
            dpara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            dpara.Add("CostID", CostID, SqlDbType.BigInt);
            dpara.Add("StanID", StanID, SqlDbType.BigInt);
            dpara.Add("ListType", ListType, SqlDbType.SmallInt);
            dpara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dpara.Add("PeriodType", PeriodType, 20);
            dpara.Add("FeesType", FeesType, 20);
            dpara.Add("StatType", StatType, SqlDbType.SmallInt);
            dpara.Add("StatID", StatID, SqlDbType.BigInt);
            // IsCommision, IsHis and IsLateFee are int flags declared SmallInt, so values must
            // stay within -32768 to 32767.
            dpara.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            dpara.Add("IsHis", IsHis, SqlDbType.SmallInt);
            dpara.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            dpara.Add("DetailMemo", DetailMemo, 50);
            // Any exception from Excute reaches the caller unchanged, because no try or catch
            // surrounds this call.
            DAccess.Excute(dpara);
            this.Dispose();
        }
        /// <summary>
        /// Sends the same values to the MultiRefundInsUpdate procedure. This name differs from the
        /// method above only by lacking Prec, so take care to call the intended one.
        /// </summary>
        public void HSPR_FeesCommissColligateStatistDetail_MultiRefundInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID, long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, int IsProperty, string OptUserCode, string OptCode, long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID, int IsCommision, int IsHis, int IsLateFee, string DetailMemo)
        {

            DbParamters dpara = new DbParamters();
            // Note the lack of Prec in this name compared with the MultiPrecRefundInsUpdate
            // procedure.
            dpara.CommandText = "Proc_HSPR_FeesCommissColligateStatistDetail_MultiRefundInsUpdate";
            dpara.CommandType = CommandType.StoredProcedure;
            // Carries the same 29-name list as the siblings. Editing one copy without the others
            // splits the set of methods.
            dpara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee,@DetailMemo";
            dpara.Add("CommID", CommID, SqlDbType.Int);
            dpara.Add("UserCode", UserCode, 20);
            dpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dpara.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dpara.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            dpara.Add("CustID", CustID, SqlDbType.BigInt);
            dpara.Add("RoomID", RoomID, SqlDbType.BigInt);
            // BuildSNums, CarparkIDs and RegionSNums keep the number 2000 here as well.
            dpara.Add("BuildSNums", BuildSNums, 2000);
            dpara.Add("CarparkIDs", CarparkIDs, 2000);
            dpara.Add("RegionSNums", RegionSNums, 2000);
            dpara.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dpara.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dpara.Add("RoomState", RoomState, SqlDbType.BigInt);
            dpara.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            dpara.Add("OptUserCode", OptUserCode, 20);
            dpara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            dpara.Add("CostID", CostID, SqlDbType.BigInt);
            dpara.Add("StanID", StanID, SqlDbType.BigInt);
            dpara.Add("ListType", ListType, SqlDbType.SmallInt);
            dpara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dpara.Add("PeriodType", PeriodType, 20);
            dpara.Add("FeesType", FeesType, 20);
            dpara.Add("StatType", StatType, SqlDbType.SmallInt);
            dpara.Add("StatID", StatID, SqlDbType.BigInt);
            dpara.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            dpara.Add("IsHis", IsHis, SqlDbType.SmallInt);
            dpara.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            dpara.Add("DetailMemo", DetailMemo, 50);
            DAccess.Excute(dpara);
            // Disposes the instance as every sibling does. The instance is not reusable after this
            // method returns.
            this.Dispose();
        }
        /// <summary>
        /// Forwards the shared values to the MultiWaivOffsetInsUpdate procedure. The next method
        /// adds Del to this name, and the two are otherwise identical.
        /// </summary>
        public void HSPR_FeesCommissColligateStatistDetail_MultiWaivOffsetInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID, long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, int IsProperty, string OptUserCode, string OptCode, long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID, int IsCommision, int IsHis, int IsLateFee, string DetailMemo)
        {

            DbParamters dpara = new DbParamters();
            // Only this name tells this method apart from the MultiWaivOffsetDelInsUpdate method
            // below.
            dpara.CommandText = "Proc_HSPR_FeesCommissColligateStatistDetail_MultiWaivOffsetInsUpdate";
            dpara.CommandType = CommandType.StoredProcedure;
            // Uses the same parameter-name list as the other methods.
            dpara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee,@DetailMemo";
            dpara.Add("CommID", CommID, SqlDbType.Int);
            dpara.Add("UserCode", UserCode, 20);
            dpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dpara.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dpara.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            dpara.Add("CustID", CustID, SqlDbType.BigInt);
            dpara.Add("RoomID", RoomID, SqlDbType.BigInt);
            dpara.Add("BuildSNums", BuildSNums, 2000);
            dpara.Add("CarparkIDs", CarparkIDs, 2000);
            dpara.Add("RegionSNums", RegionSNums, 2000);
            dpara.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dpara.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dpara.Add("RoomState", RoomState, SqlDbType.BigInt);
            dpara.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            dpara.Add("OptUserCode", OptUserCode, 20);
            // OptCode must again be text in GUID form, because it is declared UniqueIdentifier.
            dpara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            dpara.Add("CostID", CostID, SqlDbType.BigInt);
            dpara.Add("StanID", StanID, SqlDbType.BigInt);
            dpara.Add("ListType", ListType, SqlDbType.SmallInt);
            dpara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dpara.Add("PeriodType", PeriodType, 20);
            dpara.Add("FeesType", FeesType, 20);
            dpara.Add("StatType", StatType, SqlDbType.SmallInt);
            dpara.Add("StatID", StatID, SqlDbType.BigInt);
            dpara.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            dpara.Add("IsHis", IsHis, SqlDbType.SmallInt);
            dpara.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            dpara.Add("DetailMemo", DetailMemo, 50);
            // Runs the procedure with no value read back, as in every method here.
            DAccess.Excute(dpara);
            this.Dispose();
        }
        /// <summary>
        /// Sends the shared values to the MultiWaivOffsetDelInsUpdate procedure. Its arguments and
        /// body match the method above except for this procedure name.
        /// </summary>
        public void HSPR_FeesCommissColligateStatistDetail_MultiWaivOffsetDelInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID, long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, int IsProperty, string OptUserCode, string OptCode, long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID, int IsCommision, int IsHis, int IsLateFee, string DetailMemo)
        {

            DbParamters dpara = new DbParamters();
            // The Del in this name is the only difference from the method above.
            dpara.CommandText = "Proc_HSPR_FeesCommissColligateStatistDetail_MultiWaivOffsetDelInsUpdate";
            dpara.CommandType = CommandType.StoredProcedure;
            // Uses the same 29 names. Keep them matched with the Add calls and with the siblings.
            dpara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee,@DetailMemo";
            dpara.Add("CommID", CommID, SqlDbType.Int);
            dpara.Add("UserCode", UserCode, 20);
            dpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dpara.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dpara.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            dpara.Add("CustID", CustID, SqlDbType.BigInt);
            dpara.Add("RoomID", RoomID, SqlDbType.BigInt);
            dpara.Add("BuildSNums", BuildSNums, 2000);
            dpara.Add("CarparkIDs", CarparkIDs, 2000);
            dpara.Add("RegionSNums", RegionSNums, 2000);
            dpara.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dpara.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dpara.Add("RoomState", RoomState, SqlDbType.BigInt);
            dpara.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            dpara.Add("OptUserCode", OptUserCode, 20);
            dpara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            dpara.Add("CostID", CostID, SqlDbType.BigInt);
            dpara.Add("StanID", StanID, SqlDbType.BigInt);
            dpara.Add("ListType", ListType, SqlDbType.SmallInt);
            dpara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dpara.Add("PeriodType", PeriodType, 20);
            dpara.Add("FeesType", FeesType, 20);
            dpara.Add("StatType", StatType, SqlDbType.SmallInt);
            dpara.Add("StatID", StatID, SqlDbType.BigInt);
            dpara.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            dpara.Add("IsHis", IsHis, SqlDbType.SmallInt);
            dpara.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            // DetailMemo keeps the number 50 in every method.
            dpara.Add("DetailMemo", DetailMemo, 50);
            DAccess.Excute(dpara);
            // Ends with disposal, so a new instance is needed before calling any further method.
            this.Dispose();
        }
        /// <summary>
        /// Forwards the shared values to the MultiPrecOffsetStatInsUpdate procedure. It is the last
        /// of the eight identically shaped methods.
        /// </summary>
        public void HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetStatInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID, long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, int IsProperty, string OptUserCode, string OptCode, long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID, int IsCommision, int IsHis, int IsLateFee, string DetailMemo)
        {

            DbParamters dpara = new DbParamters();
            // Only this procedure name differs from the seven methods above.
            dpara.CommandText = "Proc_HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetStatInsUpdate";
            dpara.CommandType = CommandType.StoredProcedure;
            // Holds the same name list as every sibling.
            dpara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee,@DetailMemo";
            dpara.Add("CommID", CommID, SqlDbType.Int);
            dpara.Add("UserCode", UserCode, 20);
            dpara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dpara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dpara.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dpara.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            dpara.Add("CustID", CustID, SqlDbType.BigInt);
            dpara.Add("RoomID", RoomID, SqlDbType.BigInt);
            dpara.Add("BuildSNums", BuildSNums, 2000);
            dpara.Add("CarparkIDs", CarparkIDs, 2000);
            dpara.Add("RegionSNums", RegionSNums, 2000);
            dpara.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dpara.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // RoomState widens from int to BigInt here as in the others.
            dpara.Add("RoomState", RoomState, SqlDbType.BigInt);
            dpara.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            dpara.Add("OptUserCode", OptUserCode, 20);
            dpara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            dpara.Add("CostID", CostID, SqlDbType.BigInt);
            dpara.Add("StanID", StanID, SqlDbType.BigInt);
            dpara.Add("ListType", ListType, SqlDbType.SmallInt);
            dpara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dpara.Add("PeriodType", PeriodType, 20);
            dpara.Add("FeesType", FeesType, 20);
            dpara.Add("StatType", StatType, SqlDbType.SmallInt);
            dpara.Add("StatID", StatID, SqlDbType.BigInt);
            dpara.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            dpara.Add("IsHis", IsHis, SqlDbType.SmallInt);
            dpara.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            dpara.Add("DetailMemo", DetailMemo, 50);
            // One execution per call, with no result kept and no retry on failure.
            DAccess.Excute(dpara);
            // Disposes the instance once Excute returns without throwing, matching the other seven
            // methods.
            this.Dispose();
        }
    }

}
