/*
 * Sends fee and commission rate detail requests to SQL Server stored procedures. Each of the ten
 * public methods takes the same 22 arguments and packs them into a fresh DbParamters: a fixed
 * procedure name, a name list and one typed Add per argument. It then hands the request to
 * DAccess.Excute and calls Dispose. The methods differ only in the procedure name they set, so any
 * change to the argument set has to be repeated in all ten bodies and in the matching procedures.
 * The methods keep no fields of their own; they share only the class members DAccess and Dispose.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;

using KernelDev.DataAccess;
using System.Security.Principal;


namespace BusinessRule
{
    /// <summary>
    /// 规则类
    /// </summary>
    public partial class VelneRo
    {
        #region 收费系统视图权限管理

        /// <summary>
        /// 插入修改提前优惠收费_暂估视图权限
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNums"></param>
        /// <param name="CarparkIDs"></param>
        /// <param name="RegionSNums"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="RoomStates"></param>
        /// <param name="IsProperty"></param>
        /// <param name="OptUserCode"></param>
        /// <param name="OptCode"></param>
        /// <param name="CostID"></param>
        /// <param name="PeriodType"></param>
        /// <param name="FeesType"></param>
        /// <param name="ChargeRateType"></param>
        /// <param name="StatID"></param>
        /// <param name="IsCommision"></param>
        /// <param name="IsHis"></param>
        public void HSPR_FeesCommissChargeRateDetail_MultiPrecOffsetInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2
            , string ChargeDate1, string ChargeDate2, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
            , string RoomStates, int IsProperty, string OptUserCode, string OptCode, long CostID, string PeriodType, string FeesType, int ChargeRateType
            , long StatID, int IsCommision, int IsHis)
        {
            // A new request object is built on every call, so parameters from an earlier call
            // never carry into this one. Everything below fills it in before the single Excute
            // call at the end.
            DbParamters sqlParamters = new DbParamters();

            // This name alone selects what the database does. The other nine methods in this
            // region send identical arguments under different procedure names, so a typo here
            // silently targets a different object or none at all.
            sqlParamters.CommandText = "Proc_HSPR_FeesCommissChargeRateDetail_MultiPrecOffsetInsUpdate";

            // StoredProcedure makes CommandText a procedure name rather than SQL text, so the
            // string above must hold only the name, with no arguments or statement syntax.
            sqlParamters.CommandType = CommandType.StoredProcedure;

            // The list holds 22 names with the @ prefix, matching the 22 Add calls below, which
            // use the bare names. Adding or removing an argument means editing both this list and
            // the Add calls, or the two sets stop lining up.
            sqlParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomStates,@IsProperty,@OptUserCode,@OptCode,@CostID,@PeriodType,@ChargeRateType,@FeesType,@StatID,@IsCommision,@IsHis";

            //业主系列
            sqlParamters.Add("CommID", CommID, SqlDbType.Int);
            // The string parameters get a numeric third argument instead of a SqlDbType: 20 here,
            // 2000 for the three lists below and 1000 for RoomStates. These numbers are the same
            // in all ten methods.
            sqlParamters.Add("UserCode", UserCode, 20);
            // The four date arguments arrive as strings but are typed DateTime, so each text has
            // to be readable as a date by the time it reaches the server.
            sqlParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            sqlParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            sqlParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            sqlParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            sqlParamters.Add("BuildSNums", BuildSNums, 2000);
            //停车位
            sqlParamters.Add("CarparkIDs", CarparkIDs, 2000);
            //区域
            sqlParamters.Add("RegionSNums", RegionSNums, 2000);
            // Both IDs are C# long and go out as BigInt, a 64-bit type, so every long value fits
            // without narrowing.
            sqlParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            sqlParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            sqlParamters.Add("RoomStates", RoomStates, 1000);
            // The int flag is narrowed to SmallInt, which holds -32768 to 32767. An IsProperty of
            // 0 or 1 fits; 40000 would not fit the declared type.
            sqlParamters.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            sqlParamters.Add("OptUserCode", OptUserCode, 20);
            // OptCode is a string sent as UniqueIdentifier, so it has to be a GUID in text form,
            // for example 32 hex digits in hyphenated groups (36 characters), or it cannot be
            // converted.
            sqlParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            sqlParamters.Add("CostID", CostID, SqlDbType.BigInt);
            sqlParamters.Add("PeriodType", PeriodType, 20);
            sqlParamters.Add("FeesType", FeesType, 20);

            // ChargeRateType, IsCommision and IsHis follow the same SmallInt range rule as
            // IsProperty, although their C# type is int.
            sqlParamters.Add("ChargeRateType", ChargeRateType, SqlDbType.SmallInt);
            sqlParamters.Add("StatID", StatID, SqlDbType.BigInt);
            sqlParamters.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            sqlParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);


            // This is the only database round trip. Nothing is returned or read from it, and with
            // no try block here any exception from Excute goes straight to the caller.
            DAccess.Excute(sqlParamters);

            // Dispose is reached only when Excute returns normally. A thrown exception skips it,
            // because there is no try/finally around the call.
            Dispose();
        }

        /// <summary>
        /// 插入修改提前优惠收费_暂估视图权限
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNums"></param>
        /// <param name="CarparkIDs"></param>
        /// <param name="RegionSNums"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="RoomStates"></param>
        /// <param name="IsProperty"></param>
        /// <param name="OptUserCode"></param>
        /// <param name="OptCode"></param>
        /// <param name="CostID"></param>
        /// <param name="PeriodType"></param>
        /// <param name="FeesType"></param>
        /// <param name="ChargeRateType"></param>
        /// <param name="StatID"></param>
        /// <param name="IsCommision"></param>
        /// <param name="IsHis"></param>
        public void HSPR_FeesCommissChargeRateDetail_MultiPrecOffsetDelInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2
            , string ChargeDate1, string ChargeDate2, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
            , string RoomStates, int IsProperty, string OptUserCode, string OptCode, long CostID, string PeriodType, string FeesType, int ChargeRateType
            , long StatID, int IsCommision, int IsHis)
        {
            // Takes exactly the same 22 arguments as the method above; the only difference is the
            // procedure named next. The parameter object is again local to this call.
            DbParamters sqlParamters = new DbParamters();

            // Only this string distinguishes the call from the Offset insert/update above.
            // Swapping the two names would run the other procedure with identical inputs and no
            // error on the C# side.
            sqlParamters.CommandText = "Proc_HSPR_FeesCommissChargeRateDetail_MultiPrecOffsetDelInsUpdate";

            // The command type has to stay StoredProcedure for CommandText to be treated as a
            // procedure name.
            sqlParamters.CommandType = CommandType.StoredProcedure;

            // The name list must keep the same 22 entries as the Add calls. It is duplicated
            // verbatim across all ten methods, so an edit here does not reach the others.
            sqlParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomStates,@IsProperty,@OptUserCode,@OptCode,@CostID,@PeriodType,@ChargeRateType,@FeesType,@StatID,@IsCommision,@IsHis";

            //业主系列
            sqlParamters.Add("CommID", CommID, SqlDbType.Int);
            // The numeric third argument 20 is the same one passed for OptUserCode, PeriodType and
            // FeesType.
            sqlParamters.Add("UserCode", UserCode, 20);
            // FeeDueDate1 and FeeDueDate2, then ChargeDate1 and ChargeDate2, are each sent as
            // DateTime from string input. Their text must parse as dates whichever procedure
            // receives them.
            sqlParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            sqlParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            sqlParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            sqlParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            // BuildSNums, CarparkIDs and RegionSNums all get the same numeric third argument of
            // 2000, twice the 1000 given to RoomStates.
            sqlParamters.Add("BuildSNums", BuildSNums, 2000);
            //停车位
            sqlParamters.Add("CarparkIDs", CarparkIDs, 2000);
            //区域
            sqlParamters.Add("RegionSNums", RegionSNums, 2000);
            sqlParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            sqlParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            sqlParamters.Add("RoomStates", RoomStates, 1000);
            // IsProperty is an int narrowed to SmallInt. A value of 1 passes through unchanged;
            // anything above 32767 or below -32768 exceeds the declared type.
            sqlParamters.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            sqlParamters.Add("OptUserCode", OptUserCode, 20);
            // The text must be in GUID form because the declared type is UniqueIdentifier, even
            // though the C# argument is a plain string.
            sqlParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            sqlParamters.Add("CostID", CostID, SqlDbType.BigInt);
            sqlParamters.Add("PeriodType", PeriodType, 20);
            sqlParamters.Add("FeesType", FeesType, 20);

            sqlParamters.Add("ChargeRateType", ChargeRateType, SqlDbType.SmallInt);
            // StatID is long and goes out as 64-bit BigInt, while the int flags around it are
            // narrowed to SmallInt.
            sqlParamters.Add("StatID", StatID, SqlDbType.BigInt);
            sqlParamters.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            sqlParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);


            // Runs the delete-insert-update procedure. The return value, if any, is not captured,
            // so this method gives its caller no result.
            DAccess.Excute(sqlParamters);

            // As in every method in this region, the instance is disposed right after execution.
            // Whether it can serve another call afterwards depends on Dispose.
            Dispose();
        }

        /// <summary>
        /// 插入或修改滞纳金减免 材料增补后视图权限
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNums"></param>
        /// <param name="CarparkIDs"></param>
        /// <param name="RegionSNums"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="RoomStates"></param>
        /// <param name="IsProperty"></param>
        /// <param name="OptUserCode"></param>
        /// <param name="OptCode"></param>
        /// <param name="CostID"></param>
        /// <param name="PeriodType"></param>
        /// <param name="FeesType"></param>
        /// <param name="ChargeRateType"></param>
        /// <param name="StatID"></param>
        /// <param name="IsCommision"></param>
        /// <param name="IsHis"></param>
        public void HSPR_FeesCommissChargeRateDetail_MultiWaivOffsetInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2
            , string ChargeDate1, string ChargeDate2, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
            , string RoomStates, int IsProperty, string OptUserCode, string OptCode, long CostID, string PeriodType, string FeesType, int ChargeRateType
            , long StatID, int IsCommision, int IsHis)
        {
            // The waiver Offset variant keeps the same argument set as the two Prec Offset
            // methods, so callers can pass an identical set of values to any of them.
            DbParamters sqlParamters = new DbParamters();

            // Of the two waiver methods, this is the insert/update one; the next method differs
            // only in the DelInsUpdate procedure name.
            sqlParamters.CommandText = "Proc_HSPR_FeesCommissChargeRateDetail_MultiWaivOffsetInsUpdate";

            // Without StoredProcedure, the name would be sent as SQL text.
            sqlParamters.CommandType = CommandType.StoredProcedure;

            // Entries are comma-separated with no spaces, each matching one Add below by name once
            // the @ prefix is dropped.
            sqlParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomStates,@IsProperty,@OptUserCode,@OptCode,@CostID,@PeriodType,@ChargeRateType,@FeesType,@StatID,@IsCommision,@IsHis";

            //业主系列
            sqlParamters.Add("CommID", CommID, SqlDbType.Int);
            // UserCode and OptUserCode are both strings with the same numeric argument of 20.
            sqlParamters.Add("UserCode", UserCode, 20);
            // The four date strings are typed DateTime, so callers must pass date text; parsing
            // happens outside this method.
            sqlParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            sqlParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            sqlParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            sqlParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            // The three list-like strings share the numeric third argument of 2000 in every method
            // here.
            sqlParamters.Add("BuildSNums", BuildSNums, 2000);
            //停车位
            sqlParamters.Add("CarparkIDs", CarparkIDs, 2000);
            //区域
            sqlParamters.Add("RegionSNums", RegionSNums, 2000);
            // CustTypeID and ChargeTypeID are long and declared BigInt, so a value such as
            // 5000000000, which exceeds int, still fits.
            sqlParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            sqlParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            sqlParamters.Add("RoomStates", RoomStates, 1000);
            // The range limit for this SmallInt flag is -32768 to 32767.
            sqlParamters.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            sqlParamters.Add("OptUserCode", OptUserCode, 20);
            // A string that is not GUID-shaped cannot become a UniqueIdentifier value, even though
            // the C# signature accepts any string.
            sqlParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            sqlParamters.Add("CostID", CostID, SqlDbType.BigInt);
            sqlParamters.Add("PeriodType", PeriodType, 20);
            sqlParamters.Add("FeesType", FeesType, 20);

            // These three int flags all go out as SmallInt, so each must stay within -32768 to
            // 32767.
            sqlParamters.Add("ChargeRateType", ChargeRateType, SqlDbType.SmallInt);
            sqlParamters.Add("StatID", StatID, SqlDbType.BigInt);
            sqlParamters.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            sqlParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);


            // This single execution is the whole effect of the method; no value comes back and
            // nothing is checked afterwards.
            DAccess.Excute(sqlParamters);

            // Dispose is not guarded by finally, so it runs only after a successful Excute.
            Dispose();
        }

        /// <summary>
        /// 插入或修改滞纳金减免 材料增补后视图权限
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNums"></param>
        /// <param name="CarparkIDs"></param>
        /// <param name="RegionSNums"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="RoomStates"></param>
        /// <param name="IsProperty"></param>
        /// <param name="OptUserCode"></param>
        /// <param name="OptCode"></param>
        /// <param name="CostID"></param>
        /// <param name="PeriodType"></param>
        /// <param name="FeesType"></param>
        /// <param name="ChargeRateType"></param>
        /// <param name="StatID"></param>
        /// <param name="IsCommision"></param>
        /// <param name="IsHis"></param>
        public void HSPR_FeesCommissChargeRateDetail_MultiWaivOffsetDelInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2
            , string ChargeDate1, string ChargeDate2, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
            , string RoomStates, int IsProperty, string OptUserCode, string OptCode, long CostID, string PeriodType, string FeesType, int ChargeRateType
            , long StatID, int IsCommision, int IsHis)
        {
            // Same 22 arguments as the waiver insert/update above; only the procedure name
            // changes. The new DbParamters keeps this call's parameters separate.
            DbParamters sqlParamters = new DbParamters();

            // The DelInsUpdate procedure name is the sole difference from the preceding method, so
            // the two must be kept distinct when editing.
            sqlParamters.CommandText = "Proc_HSPR_FeesCommissChargeRateDetail_MultiWaivOffsetDelInsUpdate";

            // CommandText is interpreted as a procedure name because of this setting.
            sqlParamters.CommandType = CommandType.StoredProcedure;

            // This list repeats the same 22 names as every other method in the region and must
            // stay in step with the Add calls below.
            sqlParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomStates,@IsProperty,@OptUserCode,@OptCode,@CostID,@PeriodType,@ChargeRateType,@FeesType,@StatID,@IsCommision,@IsHis";

            //业主系列
            sqlParamters.Add("CommID", CommID, SqlDbType.Int);
            // The numeric third argument of 20 is repeated for OptUserCode, PeriodType and
            // FeesType.
            sqlParamters.Add("UserCode", UserCode, 20);
            // All four date bounds go out as DateTime from strings, so malformed date text cannot
            // be stored as given.
            sqlParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            sqlParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            sqlParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            sqlParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            // BuildSNums has the same numeric argument of 2000 as CarparkIDs and RegionSNums
            // below.
            sqlParamters.Add("BuildSNums", BuildSNums, 2000);
            //停车位
            sqlParamters.Add("CarparkIDs", CarparkIDs, 2000);
            //区域
            sqlParamters.Add("RegionSNums", RegionSNums, 2000);
            // The long IDs are declared BigInt, matching their 64-bit C# type.
            sqlParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            sqlParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            sqlParamters.Add("RoomStates", RoomStates, 1000);
            // IsProperty, like the other int flags, is narrowed to SmallInt: 0 fits, 70000 does
            // not.
            sqlParamters.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            sqlParamters.Add("OptUserCode", OptUserCode, 20);
            // OptCode must be GUID text because of the UniqueIdentifier type.
            sqlParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            sqlParamters.Add("CostID", CostID, SqlDbType.BigInt);
            sqlParamters.Add("PeriodType", PeriodType, 20);
            sqlParamters.Add("FeesType", FeesType, 20);

            // ChargeRateType shares the SmallInt range rule.
            sqlParamters.Add("ChargeRateType", ChargeRateType, SqlDbType.SmallInt);
            sqlParamters.Add("StatID", StatID, SqlDbType.BigInt);
            sqlParamters.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            sqlParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);


            // Executes the waiver delete-insert-update procedure and ignores any return value.
            DAccess.Excute(sqlParamters);

            // After Dispose, any further use of this instance depends on what Dispose leaves
            // intact.
            Dispose();
        }

        /// <summary>
        /// 插入修改预收收费_暂估视图权限
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNums"></param>
        /// <param name="CarparkIDs"></param>
        /// <param name="RegionSNums"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="RoomStates"></param>
        /// <param name="IsProperty"></param>
        /// <param name="OptUserCode"></param>
        /// <param name="OptCode"></param>
        /// <param name="CostID"></param>
        /// <param name="PeriodType"></param>
        /// <param name="FeesType"></param>
        /// <param name="ChargeRateType"></param>
        /// <param name="StatID"></param>
        /// <param name="IsCommision"></param>
        /// <param name="IsHis"></param>
        public void HSPR_FeesCommissChargeRateDetail_MultiPrecReceInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2
            , string ChargeDate1, string ChargeDate2, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
            , string RoomStates, int IsProperty, string OptUserCode, string OptCode, long CostID, string PeriodType, string FeesType, int ChargeRateType
            , long StatID, int IsCommision, int IsHis)
        {
            // The Rece variant uses the same argument set as every other method here; only its
            // procedure name below sets it apart.
            DbParamters sqlParamters = new DbParamters();

            // Only this name separates the call from the Refund variant that follows.
            sqlParamters.CommandText = "Proc_HSPR_FeesCommissChargeRateDetail_MultiPrecReceInsUpdate";

            // StoredProcedure tells the command layer that CommandText is a procedure name.
            sqlParamters.CommandType = CommandType.StoredProcedure;

            // The 22 names listed here line up one-to-one with the 22 Add calls below by name.
            sqlParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomStates,@IsProperty,@OptUserCode,@OptCode,@CostID,@PeriodType,@ChargeRateType,@FeesType,@StatID,@IsCommision,@IsHis";

            //业主系列
            sqlParamters.Add("CommID", CommID, SqlDbType.Int);
            // UserCode goes out with a numeric third argument of 20, like the other short strings.
            sqlParamters.Add("UserCode", UserCode, 20);
            // Date text for FeeDueDate1, FeeDueDate2, ChargeDate1 and ChargeDate2 is typed
            // DateTime, so it must parse as a date.
            sqlParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            sqlParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            sqlParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            sqlParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            // The three strings that follow get the numeric argument 2000; RoomStates gets 1000.
            sqlParamters.Add("BuildSNums", BuildSNums, 2000);
            //停车位
            sqlParamters.Add("CarparkIDs", CarparkIDs, 2000);
            //区域
            sqlParamters.Add("RegionSNums", RegionSNums, 2000);
            // 64-bit IDs are declared BigInt, so no narrowing occurs.
            sqlParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            sqlParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            sqlParamters.Add("RoomStates", RoomStates, 1000);
            // int to SmallInt narrowing: values from -32768 to 32767 only.
            sqlParamters.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            sqlParamters.Add("OptUserCode", OptUserCode, 20);
            // A UniqueIdentifier needs GUID-shaped text.
            sqlParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            sqlParamters.Add("CostID", CostID, SqlDbType.BigInt);
            sqlParamters.Add("PeriodType", PeriodType, 20);
            sqlParamters.Add("FeesType", FeesType, 20);

            // The three int flags here are also SmallInt.
            sqlParamters.Add("ChargeRateType", ChargeRateType, SqlDbType.SmallInt);
            sqlParamters.Add("StatID", StatID, SqlDbType.BigInt);
            sqlParamters.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            sqlParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);


            // The one call that reaches the database; no result is read back.
            DAccess.Excute(sqlParamters);

            // Disposes this instance after a successful execution only.
            Dispose();
        }

        /// <summary>
        /// 插入修改预收退费_暂估视图权限
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNums"></param>
        /// <param name="CarparkIDs"></param>
        /// <param name="RegionSNums"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="RoomStates"></param>
        /// <param name="IsProperty"></param>
        /// <param name="OptUserCode"></param>
        /// <param name="OptCode"></param>
        /// <param name="CostID"></param>
        /// <param name="PeriodType"></param>
        /// <param name="FeesType"></param>
        /// <param name="ChargeRateType"></param>
        /// <param name="StatID"></param>
        /// <param name="IsCommision"></param>
        /// <param name="IsHis"></param>
        public void HSPR_FeesCommissChargeRateDetail_MultiPrecRefundInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2
            , string ChargeDate1, string ChargeDate2, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
            , string RoomStates, int IsProperty, string OptUserCode, string OptCode, long CostID, string PeriodType, string FeesType, int ChargeRateType
            , long StatID, int IsCommision, int IsHis)
        {
            // The Refund variant takes the same 22 arguments and differs from the Rece variant
            // above only in the procedure name.
            DbParamters sqlParamters = new DbParamters();

            // Refund procedure name; must match the database object exactly.
            sqlParamters.CommandText = "Proc_HSPR_FeesCommissChargeRateDetail_MultiPrecRefundInsUpdate";

            // Marks the text above as a procedure name.
            sqlParamters.CommandType = CommandType.StoredProcedure;

            // Keep these 22 names aligned with the Add calls whenever an argument changes.
            sqlParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomStates,@IsProperty,@OptUserCode,@OptCode,@CostID,@PeriodType,@ChargeRateType,@FeesType,@StatID,@IsCommision,@IsHis";

            //业主系列
            sqlParamters.Add("CommID", CommID, SqlDbType.Int);
            // The numeric third argument of 20 matches the one given to OptUserCode.
            sqlParamters.Add("UserCode", UserCode, 20);
            // Four DateTime parameters built from strings; callers supply date text.
            sqlParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            sqlParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            sqlParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            sqlParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            // A numeric argument of 2000 is shared with CarparkIDs and RegionSNums.
            sqlParamters.Add("BuildSNums", BuildSNums, 2000);
            //停车位
            sqlParamters.Add("CarparkIDs", CarparkIDs, 2000);
            //区域
            sqlParamters.Add("RegionSNums", RegionSNums, 2000);
            // BigInt carries the full long range of these IDs.
            sqlParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            sqlParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            sqlParamters.Add("RoomStates", RoomStates, 1000);
            // SmallInt limits IsProperty to -32768 through 32767.
            sqlParamters.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            sqlParamters.Add("OptUserCode", OptUserCode, 20);
            // OptCode text has to parse as a GUID.
            sqlParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            sqlParamters.Add("CostID", CostID, SqlDbType.BigInt);
            sqlParamters.Add("PeriodType", PeriodType, 20);
            sqlParamters.Add("FeesType", FeesType, 20);

            // ChargeRateType, IsCommision and IsHis are SmallInt as well.
            sqlParamters.Add("ChargeRateType", ChargeRateType, SqlDbType.SmallInt);
            sqlParamters.Add("StatID", StatID, SqlDbType.BigInt);
            sqlParamters.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            sqlParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);


            // Runs the refund procedure; no return value is used.
            DAccess.Excute(sqlParamters);

            // Skipped if Excute throws, since there is no finally block.
            Dispose();
        }

        /// <summary>
        /// 插入修改收费_暂估视图权限
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNums"></param>
        /// <param name="CarparkIDs"></param>
        /// <param name="RegionSNums"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="RoomStates"></param>
        /// <param name="IsProperty"></param>
        /// <param name="OptUserCode"></param>
        /// <param name="OptCode"></param>
        /// <param name="CostID"></param>
        /// <param name="PeriodType"></param>
        /// <param name="FeesType"></param>
        /// <param name="ChargeRateType"></param>
        /// <param name="StatID"></param>
        /// <param name="IsCommision"></param>
        /// <param name="IsHis"></param>
        public void HSPR_FeesCommissChargeRateDetail_MultiPrecInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2
            , string ChargeDate1, string ChargeDate2, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
            , string RoomStates, int IsProperty, string OptUserCode, string OptCode, long CostID, string PeriodType, string FeesType, int ChargeRateType
            , long StatID, int IsCommision, int IsHis)
        {
            // The plain Prec variant uses the same argument layout as its siblings; only the
            // procedure name below differs.
            DbParamters sqlParamters = new DbParamters();

            // This name has no Offset, Rece, Refund, Stat or Costs part, which is its only
            // distinction from the other nine.
            sqlParamters.CommandText = "Proc_HSPR_FeesCommissChargeRateDetail_MultiPrecInsUpdate";

            // Keeps CommandText interpreted as a procedure name.
            sqlParamters.CommandType = CommandType.StoredProcedure;

            // The name list is identical to the other methods' and must match the Adds below.
            sqlParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomStates,@IsProperty,@OptUserCode,@OptCode,@CostID,@PeriodType,@ChargeRateType,@FeesType,@StatID,@IsCommision,@IsHis";

            //业主系列
            sqlParamters.Add("CommID", CommID, SqlDbType.Int);
            // Same numeric argument of 20 as the other short string parameters.
            sqlParamters.Add("UserCode", UserCode, 20);
            // The date strings are sent as DateTime values.
            sqlParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            sqlParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            sqlParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            sqlParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            // The numeric argument of 2000 repeats for the next two strings.
            sqlParamters.Add("BuildSNums", BuildSNums, 2000);
            //停车位
            sqlParamters.Add("CarparkIDs", CarparkIDs, 2000);
            //区域
            sqlParamters.Add("RegionSNums", RegionSNums, 2000);
            // The long IDs stay 64-bit as BigInt.
            sqlParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            sqlParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            sqlParamters.Add("RoomStates", RoomStates, 1000);
            // A SmallInt flag accepts only -32768 to 32767.
            sqlParamters.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            sqlParamters.Add("OptUserCode", OptUserCode, 20);
            // Requires GUID-form text.
            sqlParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            sqlParamters.Add("CostID", CostID, SqlDbType.BigInt);
            sqlParamters.Add("PeriodType", PeriodType, 20);
            sqlParamters.Add("FeesType", FeesType, 20);

            // These flags share the SmallInt limit.
            sqlParamters.Add("ChargeRateType", ChargeRateType, SqlDbType.SmallInt);
            sqlParamters.Add("StatID", StatID, SqlDbType.BigInt);
            sqlParamters.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            sqlParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);


            // Single execution with no result captured.
            DAccess.Excute(sqlParamters);

            // Disposed only after Excute completes.
            Dispose();
        }

        /// <summary>
        /// 插入修改多费用暂估视图权限
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNums"></param>
        /// <param name="CarparkIDs"></param>
        /// <param name="RegionSNums"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="RoomStates"></param>
        /// <param name="IsProperty"></param>
        /// <param name="OptUserCode"></param>
        /// <param name="OptCode"></param>
        /// <param name="CostID"></param>
        /// <param name="PeriodType"></param>
        /// <param name="FeesType"></param>
        /// <param name="ChargeRateType"></param>
        /// <param name="StatID"></param>
        /// <param name="IsCommision"></param>
        /// <param name="IsHis"></param>
        public void HSPR_FeesCommissChargeRateDetail_MultiPreCostsInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2
            , string ChargeDate1, string ChargeDate2, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
            , string RoomStates, int IsProperty, string OptUserCode, string OptCode, long CostID, string PeriodType, string FeesType, int ChargeRateType
            , long StatID, int IsCommision, int IsHis)
        {
            // The Costs variant sends the same 22 arguments as every method in this region, to its
            // own procedure.
            DbParamters sqlParamters = new DbParamters();

            // Note PreCosts rather than Prec in this name; the string must match the procedure
            // exactly as it is spelled in the database.
            sqlParamters.CommandText = "Proc_HSPR_FeesCommissChargeRateDetail_MultiPreCostsInsUpdate";

            // Procedure-name command type.
            sqlParamters.CommandType = CommandType.StoredProcedure;

            // These 22 names must correspond to the 22 Add calls.
            sqlParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomStates,@IsProperty,@OptUserCode,@OptCode,@CostID,@PeriodType,@ChargeRateType,@FeesType,@StatID,@IsCommision,@IsHis";

            //业主系列
            sqlParamters.Add("CommID", CommID, SqlDbType.Int);
            // Numeric argument of 20, as for the other short strings.
            sqlParamters.Add("UserCode", UserCode, 20);
            // DateTime typing applies to all four date strings.
            sqlParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            sqlParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            sqlParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            sqlParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            // Numeric argument of 2000, shared by the next two strings.
            sqlParamters.Add("BuildSNums", BuildSNums, 2000);
            //停车位
            sqlParamters.Add("CarparkIDs", CarparkIDs, 2000);
            //区域
            sqlParamters.Add("RegionSNums", RegionSNums, 2000);
            // BigInt matches the long type of both IDs.
            sqlParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            sqlParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            sqlParamters.Add("RoomStates", RoomStates, 1000);
            // The SmallInt range -32768..32767 applies to this flag.
            sqlParamters.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            sqlParamters.Add("OptUserCode", OptUserCode, 20);
            // GUID text is required for UniqueIdentifier.
            sqlParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            sqlParamters.Add("CostID", CostID, SqlDbType.BigInt);
            sqlParamters.Add("PeriodType", PeriodType, 20);
            sqlParamters.Add("FeesType", FeesType, 20);

            // All three remaining flags are SmallInt.
            sqlParamters.Add("ChargeRateType", ChargeRateType, SqlDbType.SmallInt);
            sqlParamters.Add("StatID", StatID, SqlDbType.BigInt);
            sqlParamters.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            sqlParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);


            // Executes the Costs procedure and reads nothing back.
            DAccess.Excute(sqlParamters);

            // Not reached when Excute throws.
            Dispose();
        }

        /// <summary>
        /// 插入或修改暂估封顶水费视图权限
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNums"></param>
        /// <param name="CarparkIDs"></param>
        /// <param name="RegionSNums"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="RoomStates"></param>
        /// <param name="IsProperty"></param>
        /// <param name="OptUserCode"></param>
        /// <param name="OptCode"></param>
        /// <param name="CostID"></param>
        /// <param name="PeriodType"></param>
        /// <param name="FeesType"></param>
        /// <param name="ChargeRateType"></param>
        /// <param name="StatID"></param>
        /// <param name="IsCommision"></param>
        /// <param name="IsHis"></param>
        public void HSPR_FeesCommissChargeRateDetail_MultiPrecStatInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2
            , string ChargeDate1, string ChargeDate2, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
            , string RoomStates, int IsProperty, string OptUserCode, string OptCode, long CostID, string PeriodType, string FeesType, int ChargeRateType
            , long StatID, int IsCommision, int IsHis)
        {
            // The Stat variant uses the same 22 arguments, including StatID, as every other method
            // here.
            DbParamters sqlParamters = new DbParamters();

            // The Stat procedure name is the only change from the plain Prec variant.
            sqlParamters.CommandText = "Proc_HSPR_FeesCommissChargeRateDetail_MultiPrecStatInsUpdate";

            // Procedure-name command type, as in every method here.
            sqlParamters.CommandType = CommandType.StoredProcedure;

            // Name list identical across all ten methods, paired with the Adds.
            sqlParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomStates,@IsProperty,@OptUserCode,@OptCode,@CostID,@PeriodType,@ChargeRateType,@FeesType,@StatID,@IsCommision,@IsHis";

            //业主系列
            sqlParamters.Add("CommID", CommID, SqlDbType.Int);
            // Short string with a numeric argument of 20.
            sqlParamters.Add("UserCode", UserCode, 20);
            // The four dates go out as DateTime from string input.
            sqlParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            sqlParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            sqlParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            sqlParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            // Numeric argument of 2000, as for the next two strings.
            sqlParamters.Add("BuildSNums", BuildSNums, 2000);
            //停车位
            sqlParamters.Add("CarparkIDs", CarparkIDs, 2000);
            //区域
            sqlParamters.Add("RegionSNums", RegionSNums, 2000);
            // Both IDs are sent as 64-bit BigInt.
            sqlParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            sqlParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            sqlParamters.Add("RoomStates", RoomStates, 1000);
            // SmallInt flag, range -32768..32767.
            sqlParamters.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            sqlParamters.Add("OptUserCode", OptUserCode, 20);
            // Must be GUID-shaped text.
            sqlParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            sqlParamters.Add("CostID", CostID, SqlDbType.BigInt);
            sqlParamters.Add("PeriodType", PeriodType, 20);
            sqlParamters.Add("FeesType", FeesType, 20);

            // SmallInt again for ChargeRateType, IsCommision and IsHis.
            sqlParamters.Add("ChargeRateType", ChargeRateType, SqlDbType.SmallInt);
            sqlParamters.Add("StatID", StatID, SqlDbType.BigInt);
            sqlParamters.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            sqlParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);


            // Executes the Stat procedure; no value is returned.
            DAccess.Excute(sqlParamters);

            // Runs only when Excute succeeds.
            Dispose();
        }

        /// <summary>
        /// 暂估滞纳金视图权限
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNums"></param>
        /// <param name="CarparkIDs"></param>
        /// <param name="RegionSNums"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="RoomStates"></param>
        /// <param name="IsProperty"></param>
        /// <param name="OptUserCode"></param>
        /// <param name="OptCode"></param>
        /// <param name="CostID"></param>
        /// <param name="PeriodType"></param>
        /// <param name="FeesType"></param>
        /// <param name="ChargeRateType"></param>
        /// <param name="StatID"></param>
        /// <param name="IsCommision"></param>
        /// <param name="IsHis"></param>
        public void HSPR_FeesCommissChargeRateDetail_MultiPrecOffsetStatInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2
            , string ChargeDate1, string ChargeDate2, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
            , string RoomStates, int IsProperty, string OptUserCode, string OptCode, long CostID, string PeriodType, string FeesType, int ChargeRateType
            , long StatID, int IsCommision, int IsHis)
        {
            // The Offset Stat variant uses the same argument layout as the others and is the last
            // of the ten near-identical methods.
            DbParamters sqlParamters = new DbParamters();

            // Combines the Offset and Stat parts in one name; this string alone distinguishes the
            // call.
            sqlParamters.CommandText = "Proc_HSPR_FeesCommissChargeRateDetail_MultiPrecOffsetStatInsUpdate";

            // Treats CommandText as a procedure name.
            sqlParamters.CommandType = CommandType.StoredProcedure;

            // The same 22 names as every other list here, matched by the Add calls.
            sqlParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomStates,@IsProperty,@OptUserCode,@OptCode,@CostID,@PeriodType,@ChargeRateType,@FeesType,@StatID,@IsCommision,@IsHis";

            //业主系列
            sqlParamters.Add("CommID", CommID, SqlDbType.Int);
            // A numeric argument of 20 for UserCode.
            sqlParamters.Add("UserCode", UserCode, 20);
            // The four date strings are typed DateTime.
            sqlParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            sqlParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            sqlParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            sqlParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            // Numeric argument of 2000, as for the next two strings.
            sqlParamters.Add("BuildSNums", BuildSNums, 2000);
            //停车位
            sqlParamters.Add("CarparkIDs", CarparkIDs, 2000);
            //区域
            sqlParamters.Add("RegionSNums", RegionSNums, 2000);
            // The long IDs go out as 64-bit BigInt.
            sqlParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            sqlParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            sqlParamters.Add("RoomStates", RoomStates, 1000);
            // IsProperty is limited to the SmallInt range.
            sqlParamters.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            sqlParamters.Add("OptUserCode", OptUserCode, 20);
            // Requires GUID text.
            sqlParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            sqlParamters.Add("CostID", CostID, SqlDbType.BigInt);
            sqlParamters.Add("PeriodType", PeriodType, 20);
            sqlParamters.Add("FeesType", FeesType, 20);

            // All three flags are SmallInt.
            sqlParamters.Add("ChargeRateType", ChargeRateType, SqlDbType.SmallInt);
            sqlParamters.Add("StatID", StatID, SqlDbType.BigInt);
            sqlParamters.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            sqlParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);


            // Executes the Offset Stat procedure; nothing is read back.
            DAccess.Excute(sqlParamters);

            // As in all ten methods, Dispose follows a successful execution and is skipped on an
            // exception.
            Dispose();
        }

        #endregion
    }
}
