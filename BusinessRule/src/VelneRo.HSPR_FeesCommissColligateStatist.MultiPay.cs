/*
 * Runs a family of fee-statistics stored procedures and hands each result back as a DataTable.
 * Every public method follows the same path: it builds a fresh DbParamters, sets the procedure
 * name and the StoredProcedure command type, lists the parameter names, adds each argument with
 * its SQL type or a numeric size, and fetches the table through DAccess.DataTable. Each method
 * then ends by calling Dispose before returning. Nine methods take the same filter arguments;
 * eight of them also take an IsHis flag. The last method takes a single SQLEx string. The methods
 * do not depend on each other, and none of them needs to be called first.
 */
using System;
using System.Data;
using System.Data.OleDb;
using KernelDev.DataAccess;
namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 查询多户资金统计（收、转、退类型）返回对象
        /// </summary>
        public System.Data.DataTable HSPR_FeesCommissColligateStatist_MultiSurplusFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, String CarparkIDs, int  ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            // A new DbParamters is created on every call, so no parameters from an earlier query
            // carry over into this one.
            DbParamters parameters = new DbParamters();
            // The procedure name goes in CommandText, and CommandType on the next line marks it as
            // a procedure name rather than SQL text; both must be set for the call to target the
            // procedure.
            parameters.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiSurplusFilter";
            parameters.CommandType =  System.Data.CommandType.StoredProcedure;
            // This comma-separated list names the same eighteen parameters, with an @ prefix, in
            // the same order as the Add calls below. When a parameter is added or removed, change
            // both this list and the Add calls so that they keep matching.
            parameters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
            // CommID is the first argument in both the name list and the Add sequence, and it is
            // sent as Int to match its C# int type.
            parameters.Add("CommID", CommID ,   System.Data.SqlDbType.Int );
            // The four date bounds arrive as strings but are tagged DateTime. This method does no
            // parsing or checking of them, so any conversion happens further down. The due-date
            // pair and the charge-date pair are two separate ranges, and all four values are
            // always sent.
            parameters.Add("FeeDueDate1", FeeDueDate1 ,   System.Data.SqlDbType.DateTime );
            parameters.Add("FeeDueDate2", FeeDueDate2 ,   System.Data.SqlDbType.DateTime );
            parameters.Add("ChargeDate1", ChargeDate1 ,   System.Data.SqlDbType.DateTime );
            parameters.Add("ChargeDate2", ChargeDate2 ,   System.Data.SqlDbType.DateTime );
            // Text filters use the overload with a numeric third argument instead of a SqlDbType.
            // RegionSNums, BuildSNums and CarparkIDs use 2000, while PeriodType and OptUserCode
            // use 20.
            parameters.Add("RegionSNums", RegionSNums , 2000);
            // The long identifiers CustTypeID, ChargeTypeID, CustID and RoomID are all tagged
            // BigInt, which has the same 64-bit range as the C# long.
            parameters.Add("CustTypeID", CustTypeID ,   System.Data.SqlDbType.BigInt );
            // The value is passed through unchanged, including -1. The method itself never
            // interprets any filter value.
            parameters.Add("ChargeTypeID", ChargeTypeID ,   System.Data.SqlDbType.BigInt ); //收费方式: -1=全部
            // RoomState is an int sent as Int, so every int value fits.
            parameters.Add("RoomState", RoomState ,   System.Data.SqlDbType.Int );
            parameters.Add("CustID", CustID ,   System.Data.SqlDbType.BigInt );
            parameters.Add("RoomID", RoomID ,   System.Data.SqlDbType.BigInt );
            parameters.Add("BuildSNums", BuildSNums , 2000);
            parameters.Add("CarparkIDs", CarparkIDs, 2000);
            // ListType and FeesDateType are C# ints but are tagged SmallInt, whose range is -32768
            // to 32767. For example, a ListType of 3 fits, while 40000 falls outside that range.
            parameters.Add("ListType", ListType , System.Data.SqlDbType.SmallInt);
            parameters.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            parameters.Add("PeriodType", PeriodType, 20);
            parameters.Add("OptUserCode", OptUserCode, 20);
            // OptCode is a string tagged UniqueIdentifier, so it is expected to hold GUID text,
            // meaning hexadecimal groups in the 8-4-4-4-12 layout.
            parameters.Add("OptCode", OptCode , System.Data.SqlDbType.UniqueIdentifier );
            // The procedure's result is read into a local DataTable before anything else happens,
            // so the table already exists when Dispose runs.
            System.Data.DataTable dt = DAccess.DataTable(parameters);
            // Dispose is called only after the fetch. If DAccess.DataTable throws, the exception
            // leaves the method before this line, because there is no try/finally.
            Dispose();
            // The caller receives the table that the procedure produced. This method does not add,
            // remove or reshape any rows or columns.
            return dt;
        }
        /// <summary>
        /// 查询多户资金统计（收预存方式）返回对象
        /// </summary>
        public System.Data.DataTable HSPR_FeesCommissColligateStatist_MultiPayPrecAccountStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, String CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Same steps as the first method, plus a nineteenth parameter, IsHis, which is sent
            // last.
            DbParamters parameters = new DbParamters();
            // Only this procedure name separates this method from PrecPaidStat below: both share
            // the same summary, the same arguments and the same parameter list.
            parameters.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPayPrecAccountStat";
            parameters.CommandType = System.Data.CommandType.StoredProcedure;
            // The name list ends with @IsHis, matching the final Add call, so both still run in
            // the same order.
            parameters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            parameters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            parameters.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            parameters.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            parameters.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            parameters.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            parameters.Add("RegionSNums", RegionSNums, 2000);
            parameters.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            parameters.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt); //收费方式: -1=全部
            parameters.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            parameters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            parameters.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            parameters.Add("BuildSNums", BuildSNums, 2000);
            parameters.Add("CarparkIDs", CarparkIDs, 2000);
            parameters.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            parameters.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            parameters.Add("PeriodType", PeriodType, 20);
            parameters.Add("OptUserCode", OptUserCode, 20);
            parameters.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            // IsHis is an int tagged SmallInt, so the caller's value must fall between -32768 and
            // 32767.
            parameters.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt); 
            System.Data.DataTable dt = DAccess.DataTable(parameters);
            // As in every method here, Dispose follows the fetch and comes before the return.
            Dispose();
            return dt;
        }
        /// <summary>
        /// 查询多户资金统计（收预存方式）返回对象
        /// </summary>
        public System.Data.DataTable HSPR_FeesCommissColligateStatist_MultiPayPrecPaidStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, String CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // A separate DbParamters is created here too; nothing from the PrecAccountStat call is
            // reused.
            DbParamters parameters = new DbParamters();
            // Apart from the procedure name, this method matches PrecAccountStat argument for
            // argument, so a change to one parameter usually needs making in both.
            parameters.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPayPrecPaidStat";
            parameters.CommandType = System.Data.CommandType.StoredProcedure;
            // The list carries the same nineteen names, in the same order, as the Add calls below.
            parameters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            parameters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            parameters.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            parameters.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            parameters.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            parameters.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            parameters.Add("RegionSNums", RegionSNums, 2000);
            parameters.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            parameters.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt); //收费方式: -1=全部
            parameters.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            parameters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            parameters.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            parameters.Add("BuildSNums", BuildSNums, 2000);
            parameters.Add("CarparkIDs", CarparkIDs, 2000);
            parameters.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            parameters.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            parameters.Add("PeriodType", PeriodType, 20);
            parameters.Add("OptUserCode", OptUserCode, 20);
            parameters.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            // IsHis is added last, in the same position as in the name list.
            parameters.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt); 
            System.Data.DataTable dt = DAccess.DataTable(parameters);
            // Dispose runs after the fetch; if the fetch throws, this line is not reached.
            Dispose();
            return dt;
        }
        /// <summary>
        /// 查询多户资金统计（退预存方式）返回对象
        /// </summary>
        public System.Data.DataTable HSPR_FeesCommissColligateStatist_MultiPayPrecRefundStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, String CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Same nineteen-parameter pattern; only the procedure it names differs.
            DbParamters parameters = new DbParamters();
            // This procedure name is the only thing that separates this method from the other
            // IsHis methods.
            parameters.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPayPrecRefundStat";
            parameters.CommandType = System.Data.CommandType.StoredProcedure;
            // The name list must stay in step with the Add calls below, which include the trailing
            // @IsHis.
            parameters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            parameters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            parameters.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            parameters.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            parameters.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            parameters.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            parameters.Add("RegionSNums", RegionSNums, 2000);
            parameters.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            // The value is forwarded unchanged to the procedure, which receives -1 just like any
            // other identifier.
            parameters.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt); //收费方式: -1=全部
            parameters.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            parameters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            parameters.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            parameters.Add("BuildSNums", BuildSNums, 2000);
            parameters.Add("CarparkIDs", CarparkIDs, 2000);
            parameters.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            parameters.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            parameters.Add("PeriodType", PeriodType, 20);
            parameters.Add("OptUserCode", OptUserCode, 20);
            parameters.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            // IsHis is tagged SmallInt, as in the other eight-method group, and is added last.
            parameters.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt); 
            System.Data.DataTable dt = DAccess.DataTable(parameters);
            // Dispose is called before the return, after the table is already held in dt.
            Dispose();
            return dt;
        }
        /// <summary>
        /// 查询多户资金统计（抵预存欠费）返回对象
        /// </summary>
        public System.Data.DataTable HSPR_FeesCommissColligateStatist_MultiPayOffsetPreStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, String CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Same structure again; the procedure name is the only difference.
            DbParamters parameters = new DbParamters();
            // This method shares its summary with OffsetPreDelStat below; the two differ only in
            // this procedure name.
            parameters.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPayOffsetPreStat";
            parameters.CommandType = System.Data.CommandType.StoredProcedure;
            // The nineteen names appear here in the same order as in the Add sequence below.
            parameters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            parameters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            parameters.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            parameters.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            parameters.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            parameters.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            parameters.Add("RegionSNums", RegionSNums, 2000);
            parameters.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            parameters.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt); //收费方式: -1=全部
            parameters.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            parameters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            parameters.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            parameters.Add("BuildSNums", BuildSNums, 2000);
            parameters.Add("CarparkIDs", CarparkIDs, 2000);
            parameters.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            parameters.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            parameters.Add("PeriodType", PeriodType, 20);
            parameters.Add("OptUserCode", OptUserCode, 20);
            parameters.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            // IsHis is the final parameter, matching the end of the name list.
            parameters.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt); 
            System.Data.DataTable dt = DAccess.DataTable(parameters);
            // Dispose follows the fetch, the same order used in every method of this class.
            Dispose();
            return dt;
        }
        /// <summary>
        /// 查询多户资金统计（抵预存欠费）返回对象
        /// </summary>
        public System.Data.DataTable HSPR_FeesCommissColligateStatist_MultiPayOffsetPreDelStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, String CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // A fresh parameter object is built here, as in each of the other methods.
            DbParamters parameters = new DbParamters();
            // This procedure name is the only difference from OffsetPreStat, whose arguments and
            // parameter list are identical.
            parameters.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPayOffsetPreDelStat";
            parameters.CommandType = System.Data.CommandType.StoredProcedure;
            // Keep this list and the Add calls below identical in both names and order.
            parameters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            parameters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            parameters.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            parameters.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            parameters.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            parameters.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            parameters.Add("RegionSNums", RegionSNums, 2000);
            parameters.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            parameters.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt); //收费方式: -1=全部
            parameters.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            parameters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            parameters.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            parameters.Add("BuildSNums", BuildSNums, 2000);
            parameters.Add("CarparkIDs", CarparkIDs, 2000);
            parameters.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            parameters.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            parameters.Add("PeriodType", PeriodType, 20);
            parameters.Add("OptUserCode", OptUserCode, 20);
            parameters.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            // IsHis is sent as SmallInt, in the final position.
            parameters.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt); 
            System.Data.DataTable dt = DAccess.DataTable(parameters);
            // Dispose is called after the table is read, before it is returned.
            Dispose();
            return dt;
        }
        /// <summary>
        /// 公司汇总金额统计查询（收预存方式）返回对象
        /// </summary>
        public System.Data.DataTable HSPR_FeesCommissColligateStatist_MultiPayPrecAccountStats(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, String CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // This method begins the group of four whose names end in Stats. Each uses the same
            // nineteen parameters as the Stat method it mirrors.
            DbParamters parameters = new DbParamters();
            // This name differs from the PrecAccountStat procedure only by its trailing s, so
            // check the exact name when editing.
            parameters.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPayPrecAccountStats";
            parameters.CommandType = System.Data.CommandType.StoredProcedure;
            // The parameter list is the same as in PrecAccountStat, including @IsHis at the end.
            parameters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            parameters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            parameters.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            parameters.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            parameters.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            parameters.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            parameters.Add("RegionSNums", RegionSNums, 2000);
            parameters.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            parameters.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt); //收费方式: -1=全部
            parameters.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            parameters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            parameters.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            parameters.Add("BuildSNums", BuildSNums, 2000);
            parameters.Add("CarparkIDs", CarparkIDs, 2000);
            parameters.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            parameters.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            parameters.Add("PeriodType", PeriodType, 20);
            parameters.Add("OptUserCode", OptUserCode, 20);
            parameters.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            // IsHis is added last, as in the other eight methods that take it.
            parameters.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt); 
            System.Data.DataTable dt = DAccess.DataTable(parameters);
            // Dispose runs after the fetch, and the table is returned unchanged.
            Dispose();
            return dt;
        }
        /// <summary>
        /// 公司汇总金额统计查询（收预存方式）返回对象
        /// </summary>
        public System.Data.DataTable HSPR_FeesCommissColligateStatist_MultiPayPrecPaidStats(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, String CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Same steps; this method mirrors PrecPaidStat and names its own procedure.
            DbParamters parameters = new DbParamters();
            // The procedure name ends in Stats, which separates it from PrecPaidStat; the
            // arguments are the same.
            parameters.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPayPrecPaidStats";
            parameters.CommandType = System.Data.CommandType.StoredProcedure;
            // Nineteen names, in the same order as the Add calls below.
            parameters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            parameters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            parameters.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            parameters.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            parameters.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            parameters.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            parameters.Add("RegionSNums", RegionSNums, 2000);
            parameters.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            parameters.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt); //收费方式: -1=全部
            parameters.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            parameters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            parameters.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            parameters.Add("BuildSNums", BuildSNums, 2000);
            parameters.Add("CarparkIDs", CarparkIDs, 2000);
            parameters.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            parameters.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            parameters.Add("PeriodType", PeriodType, 20);
            parameters.Add("OptUserCode", OptUserCode, 20);
            parameters.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            // IsHis, sent as SmallInt, completes the parameter set.
            parameters.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt); 
            System.Data.DataTable dt = DAccess.DataTable(parameters);
            // The table is read before Dispose and returned afterwards.
            Dispose();
            return dt;
        }
        /// <summary>
        /// 公司汇总金额统计查询（抵预存欠费）返回对象
        /// </summary>
        public System.Data.DataTable HSPR_FeesCommissColligateStatist_MultiPayOffsetPreStats(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, String CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Same pattern, mirroring OffsetPreStat.
            DbParamters parameters = new DbParamters();
            // The trailing s on this procedure name is the only difference from OffsetPreStat.
            parameters.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPayOffsetPreStats";
            parameters.CommandType = System.Data.CommandType.StoredProcedure;
            // The list matches the Add calls below, ending with @IsHis.
            parameters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            parameters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            parameters.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            parameters.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            parameters.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            parameters.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            parameters.Add("RegionSNums", RegionSNums, 2000);
            parameters.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            parameters.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt); //收费方式: -1=全部
            parameters.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            parameters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            parameters.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            parameters.Add("BuildSNums", BuildSNums, 2000);
            parameters.Add("CarparkIDs", CarparkIDs, 2000);
            parameters.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            parameters.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            parameters.Add("PeriodType", PeriodType, 20);
            parameters.Add("OptUserCode", OptUserCode, 20);
            parameters.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            // IsHis is added last, as the name list expects.
            parameters.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt); 
            System.Data.DataTable dt = DAccess.DataTable(parameters);
            // Dispose follows the fetch, and the return follows Dispose.
            Dispose();
            return dt;
        }
        /// <summary>
        /// 公司汇总金额统计查询（抵预存欠费）返回对象
        /// </summary>
        public System.Data.DataTable HSPR_FeesCommissColligateStatist_MultiPayOffsetPreDelStats(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, String CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // The last of the nineteen-parameter methods; it mirrors OffsetPreDelStat.
            DbParamters parameters = new DbParamters();
            // The trailing s on this procedure name is the only difference from OffsetPreDelStat.
            parameters.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPayOffsetPreDelStats";
            parameters.CommandType = System.Data.CommandType.StoredProcedure;
            // Same nineteen names, with the same ordering rule as the Add calls below.
            parameters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            parameters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            parameters.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            parameters.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            parameters.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            parameters.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            parameters.Add("RegionSNums", RegionSNums, 2000);
            parameters.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            parameters.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt); //收费方式: -1=全部
            parameters.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            parameters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            parameters.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            parameters.Add("BuildSNums", BuildSNums, 2000);
            parameters.Add("CarparkIDs", CarparkIDs, 2000);
            parameters.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            parameters.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            parameters.Add("PeriodType", PeriodType, 20);
            parameters.Add("OptUserCode", OptUserCode, 20);
            parameters.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            // IsHis is the final parameter, sent as SmallInt.
            parameters.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt); 
            System.Data.DataTable dt = DAccess.DataTable(parameters);
            // Dispose is called once the table is already held in dt.
            Dispose();
            return dt;
        }
        /// <summary>
        /// 公司汇总金额统计查询：滤掉不计入公司金额的数据（转预存款方式为转出以及转预存款-抵应收类型）返回对象
        /// </summary>
        public System.Data.DataTable HSPR_FeesCorpCommissColligateStatist_Filter(string SQLEx)
        {
            // Only one parameter is built here, so this method does not share the filter arguments
            // of the methods above.
            DbParamters parameters = new DbParamters();
            // This call names a different procedure from the other nine methods, and it takes only
            // a single argument.
            parameters.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_Filter";
            parameters.CommandType = System.Data.CommandType.StoredProcedure;
            // The list holds a single name, matching the single Add call below.
            parameters.ProcParamters = "@SQLEx";
            // SQLEx is passed through as a single string using the numeric-size overload with
            // 1000. This method does not build, split or check its content.
            parameters.Add("SQLEx", SQLEx, 1000);
            // The procedure's output is read into dt before Dispose, the same order as elsewhere.
            System.Data.DataTable dt = DAccess.DataTable(parameters);
            // Dispose runs after the fetch; an exception from the fetch leaves the method before
            // this line.
            Dispose();
            // The table is returned to the caller as the procedure produced it.
            return dt;
        }
    }
}
