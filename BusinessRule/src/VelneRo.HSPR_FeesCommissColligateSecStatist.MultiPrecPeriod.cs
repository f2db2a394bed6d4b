/*
 * Runs eleven stored procedures for the multi-level fee statistics queries and hands back each
 * result set as a DataTable, with one public method of the partial class VelneRo per procedure.
 * Every method follows the same path. It builds a fresh DbParamters, sets CommandText to its own
 * method name with "Proc_" in front, and marks the command as a stored procedure. It then lists
 * the parameter names, adds each argument with a SQL type or a number, runs the command through
 * DAccess.DataTable, calls Dispose and returns the table. The methods keep no fields of their own,
 * need no call order among themselves, and pass their inputs on unchecked.
 */
using KernelDev.DataAccess;
using System;
using System.Data;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 滤筛查询费用统计-多级时段统计-补款表显示充值逐笔明细
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPrecPeriodOffsetFilter
            (int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums,
             Int64 CustTypeID, Int64 ChargeTypeID, int RoomState, Int64 CustID, Int64 RoomID, string BuildSNums, string CarparkIDs,
            int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Each call builds its own DbParamters in a local variable; none is stored in a field
            // or shared between the methods of this file.
            DbParamters dbParamter = new DbParamters();
            // The procedure name is the method name with "Proc_" in front. Nothing but this string
            // ties the two together, so renaming either one means editing this text to match.
            dbParamter.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPrecPeriodOffsetFilter";
            // StoredProcedure makes CommandText a procedure name rather than SQL text, so the
            // string above has to name the procedure exactly as written.
            dbParamter.CommandType = CommandType.StoredProcedure;
            // Lists all 19 parameter names with "@", in the same order as the Add calls below,
            // which use the same names without "@". Adding, removing or renaming a parameter means
            // changing this string and the Add calls together.
            dbParamter.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            // The Add calls follow the order of the ProcParamters list, starting with CommID,
            // which goes as a plain Int.
            dbParamter.Add("CommID", CommID, SqlDbType.Int);
            // The four date bounds arrive as strings yet are tagged SqlDbType.DateTime. This
            // method does no parsing or checking, so whatever text the caller passes goes straight
            // to Add.
            dbParamter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbParamter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbParamter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dbParamter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // RegionSNums, BuildSNums and CarparkIDs are passed with the number 2000 in place of a
            // SqlDbType; PeriodType and OptUserCode get 20 in the same position.
            dbParamter.Add("RegionSNums", RegionSNums, 2000);
            // The Int64 arguments CustTypeID, ChargeTypeID, CustID and RoomID are tagged BigInt,
            // which covers the whole Int64 range, so no value can be too large for its SQL type.
            dbParamter.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbParamter.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbParamter.Add("RoomState", RoomState, SqlDbType.Int);
            dbParamter.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamter.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbParamter.Add("BuildSNums", BuildSNums, 2000);
            dbParamter.Add("CarparkIDs", CarparkIDs, 2000);
            // ListType and FeesDateType are C# ints but are tagged SmallInt, whose range is
            // -32,768 to 32,767. A value such as 3 fits, while 40,000 cannot be held by a SQL
            // smallint, so callers must keep these values within that range.
            dbParamter.Add("ListType", ListType, SqlDbType.SmallInt);
            dbParamter.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbParamter.Add("PeriodType", PeriodType, 20);
            dbParamter.Add("OptUserCode", OptUserCode, 20);
            // OptCode is a string tagged UniqueIdentifier, so its text has to be in GUID form; the
            // method neither checks nor converts it.
            dbParamter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis, like ListType, is an int sent as SmallInt. It is added last, matching its
            // place at the end of the ProcParamters list.
            dbParamter.Add("IsHis", IsHis, SqlDbType.SmallInt);
            // The table comes from DAccess.DataTable and is held in dt before Dispose runs, so the
            // result is already in hand when Dispose is called.
            DataTable dt = DAccess.DataTable(dbParamter);
            // There is no try/finally. If DAccess.DataTable throws, this Dispose call is skipped
            // and the exception goes straight to the caller.
            Dispose();
            // Returns exactly what DAccess.DataTable produced; the method adds no rows, columns or
            // null check of its own.
            return dt;
        }
        /// <summary>
        /// 滤筛查询费用统计-多级时段统计-作废表显示 退款冲还收据明细
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPrecPeriodOffsetDelFilter
            (int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums,
             Int64 CustTypeID, Int64 ChargeTypeID, int RoomState, Int64 CustID, Int64 RoomID, string BuildSNums, string CarparkIDs,
            int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Built the same way as the method above; only the procedure name differs, so the same
            // parameter rules hold here.
            DbParamters dbParamter = new DbParamters();
            // Differs from the previous procedure name only by "Del" before "Filter". A slip here
            // that names the other procedure would still run without any error from this code.
            dbParamter.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPrecPeriodOffsetDelFilter";
            dbParamter.CommandType = CommandType.StoredProcedure;
            // The same 19 names in the same order as the first method. Each method holds its own
            // copy of this list, so editing one does not change the others.
            dbParamter.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            dbParamter.Add("CommID", CommID, SqlDbType.Int);
            dbParamter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbParamter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbParamter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dbParamter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // The three string filters RegionSNums, BuildSNums and CarparkIDs share the figure
            // 2000 in every method of this file.
            dbParamter.Add("RegionSNums", RegionSNums, 2000);
            dbParamter.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbParamter.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbParamter.Add("RoomState", RoomState, SqlDbType.Int);
            dbParamter.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamter.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbParamter.Add("BuildSNums", BuildSNums, 2000);
            dbParamter.Add("CarparkIDs", CarparkIDs, 2000);
            dbParamter.Add("ListType", ListType, SqlDbType.SmallInt);
            dbParamter.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbParamter.Add("PeriodType", PeriodType, 20);
            dbParamter.Add("OptUserCode", OptUserCode, 20);
            dbParamter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            dbParamter.Add("IsHis", IsHis, SqlDbType.SmallInt);
            // Runs the query; the DataTable is returned as DAccess built it, without any change.
            DataTable dt = DAccess.DataTable(dbParamter);
            // Called once per query just before returning, so two back-to-back calls to these
            // methods each reach Dispose once.
            Dispose();
            return dt;
        }
        /// <summary>
        /// 滤筛查询费用统计-多级时段统计-系统退款
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPrecPeriodRefundFilter
            (int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums,
             Int64 CustTypeID, Int64 ChargeTypeID, int RoomState, Int64 CustID, Int64 RoomID, string BuildSNums, string CarparkIDs,
            int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Takes the same 19 inputs as the two methods before it; only CommandText sets it
            // apart.
            DbParamters dbParamter = new DbParamters();
            // Names the refund-filter procedure. Because CommandType is StoredProcedure, this text
            // is a procedure name, not a SQL statement.
            dbParamter.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPrecPeriodRefundFilter";
            dbParamter.CommandType = CommandType.StoredProcedure;
            dbParamter.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            dbParamter.Add("CommID", CommID, SqlDbType.Int);
            // FeeDueDate1/FeeDueDate2 and ChargeDate1/ChargeDate2 are passed as two separate
            // pairs. The method does not check that the first date of a pair comes before the
            // second, so a reversed pair reaches the procedure as given.
            dbParamter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbParamter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbParamter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dbParamter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            dbParamter.Add("RegionSNums", RegionSNums, 2000);
            dbParamter.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbParamter.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // Apart from CommID, RoomState is the only int argument tagged Int rather than
            // SmallInt, so it is not held to the smallint range.
            dbParamter.Add("RoomState", RoomState, SqlDbType.Int);
            dbParamter.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamter.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbParamter.Add("BuildSNums", BuildSNums, 2000);
            dbParamter.Add("CarparkIDs", CarparkIDs, 2000);
            dbParamter.Add("ListType", ListType, SqlDbType.SmallInt);
            dbParamter.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbParamter.Add("PeriodType", PeriodType, 20);
            dbParamter.Add("OptUserCode", OptUserCode, 20);
            dbParamter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis goes as SmallInt, like ListType and FeesDateType, so any value from -32,768 to
            // 32,767 fits.
            dbParamter.Add("IsHis", IsHis, SqlDbType.SmallInt);
            // dt is the only value that outlives the call; dbParamter stays local to this method.
            DataTable dt = DAccess.DataTable(dbParamter);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 滤筛查询费用统计-多级时段统计 多级查询 时段查询 下钻1
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPrecPeriodsFilter
            (int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums,
             Int64 CustTypeID, Int64 ChargeTypeID, int RoomState, Int64 CustID, Int64 RoomID, string BuildSNums, string CarparkIDs,
            int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // This method and the three after it carry the plural "Periods". They call a second
            // set of procedures whose names differ from the first three only by that letter s.
            DbParamters dbParamter = new DbParamters();
            // One letter away from the first procedure in this file. The name is matched as
            // written, so an s that is added or lost calls the other procedure instead.
            dbParamter.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPrecPeriodsFilter";
            dbParamter.CommandType = CommandType.StoredProcedure;
            dbParamter.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            dbParamter.Add("CommID", CommID, SqlDbType.Int);
            dbParamter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbParamter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbParamter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dbParamter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            dbParamter.Add("RegionSNums", RegionSNums, 2000);
            // CustTypeID and ChargeTypeID are Int64 values passed as BigInt, the same as CustID
            // and RoomID further down.
            dbParamter.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbParamter.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbParamter.Add("RoomState", RoomState, SqlDbType.Int);
            dbParamter.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamter.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbParamter.Add("BuildSNums", BuildSNums, 2000);
            dbParamter.Add("CarparkIDs", CarparkIDs, 2000);
            dbParamter.Add("ListType", ListType, SqlDbType.SmallInt);
            // FeesDateType has the same smallint limit as ListType and IsHis.
            dbParamter.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbParamter.Add("PeriodType", PeriodType, 20);
            dbParamter.Add("OptUserCode", OptUserCode, 20);
            dbParamter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            dbParamter.Add("IsHis", IsHis, SqlDbType.SmallInt);
            // Executes the procedure and stores the result before Dispose, in the same order as
            // every method in this file.
            DataTable dt = DAccess.DataTable(dbParamter);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 滤筛查询费用统计-多级时段统计-补款表显示 多级查询 时段查询 下钻1
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPrecPeriodsOffsetFilter
            (int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums,
             Int64 CustTypeID, Int64 ChargeTypeID, int RoomState, Int64 CustID, Int64 RoomID, string BuildSNums, string CarparkIDs,
            int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // The plural-period counterpart of the first method, with the same 19 arguments in the
            // same order.
            DbParamters dbParamter = new DbParamters();
            // Pairs "Periods" with "Offset"; it differs from the first procedure in this file only
            // by the s.
            dbParamter.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPrecPeriodsOffsetFilter";
            dbParamter.CommandType = CommandType.StoredProcedure;
            dbParamter.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            dbParamter.Add("CommID", CommID, SqlDbType.Int);
            dbParamter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbParamter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbParamter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dbParamter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // The 2000 passed here is the same figure used for this parameter in the other ten
            // methods.
            dbParamter.Add("RegionSNums", RegionSNums, 2000);
            dbParamter.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbParamter.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbParamter.Add("RoomState", RoomState, SqlDbType.Int);
            dbParamter.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamter.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbParamter.Add("BuildSNums", BuildSNums, 2000);
            dbParamter.Add("CarparkIDs", CarparkIDs, 2000);
            dbParamter.Add("ListType", ListType, SqlDbType.SmallInt);
            dbParamter.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            // PeriodType is a string passed with 20, not with a SqlDbType; its content goes to the
            // procedure unchecked.
            dbParamter.Add("PeriodType", PeriodType, 20);
            dbParamter.Add("OptUserCode", OptUserCode, 20);
            dbParamter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            dbParamter.Add("IsHis", IsHis, SqlDbType.SmallInt);
            // Any exception from DAccess.DataTable leaves this method before Dispose, as in the
            // others.
            DataTable dt = DAccess.DataTable(dbParamter);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 滤筛查询费用统计-多级时段统计-作废表显示 多级查询 时段查询 下钻1
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPrecPeriodsOffsetDelFilter
            (int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums,
             Int64 CustTypeID, Int64 ChargeTypeID, int RoomState, Int64 CustID, Int64 RoomID, string BuildSNums, string CarparkIDs,
            int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Same construction as the method above, with only the procedure name changed.
            DbParamters dbParamter = new DbParamters();
            // Combines "Periods", "Offset" and "Del". All three parts must match the procedure
            // name exactly.
            dbParamter.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPrecPeriodsOffsetDelFilter";
            dbParamter.CommandType = CommandType.StoredProcedure;
            dbParamter.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            dbParamter.Add("CommID", CommID, SqlDbType.Int);
            dbParamter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbParamter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            // ChargeDate1 is passed as its own string argument, so a null or empty value goes to
            // Add as it is.
            dbParamter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dbParamter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            dbParamter.Add("RegionSNums", RegionSNums, 2000);
            dbParamter.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbParamter.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbParamter.Add("RoomState", RoomState, SqlDbType.Int);
            dbParamter.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamter.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbParamter.Add("BuildSNums", BuildSNums, 2000);
            dbParamter.Add("CarparkIDs", CarparkIDs, 2000);
            dbParamter.Add("ListType", ListType, SqlDbType.SmallInt);
            dbParamter.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbParamter.Add("PeriodType", PeriodType, 20);
            dbParamter.Add("OptUserCode", OptUserCode, 20);
            // OptCode again goes as UniqueIdentifier, so it must be GUID text here as well.
            dbParamter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            dbParamter.Add("IsHis", IsHis, SqlDbType.SmallInt);
            // The returned table is whatever the "Periods" delete-offset procedure produces;
            // nothing here reshapes it.
            DataTable dt = DAccess.DataTable(dbParamter);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 滤筛查询费用统计-多级时段统计-系统退款 多级查询 时段查询 下钻1
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPrecPeriodsRefundFilter
            (int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums,
             Int64 CustTypeID, Int64 ChargeTypeID, int RoomState, Int64 CustID, Int64 RoomID, string BuildSNums, string CarparkIDs,
            int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Last of the four plural-period methods; it takes the same 19 arguments.
            DbParamters dbParamter = new DbParamters();
            // Differs from the third procedure in this file only by the s in "Periods".
            dbParamter.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPrecPeriodsRefundFilter";
            dbParamter.CommandType = CommandType.StoredProcedure;
            dbParamter.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            dbParamter.Add("CommID", CommID, SqlDbType.Int);
            dbParamter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbParamter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbParamter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dbParamter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // RegionSNums is passed with the number 2000, as in the other methods.
            dbParamter.Add("RegionSNums", RegionSNums, 2000);
            dbParamter.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbParamter.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbParamter.Add("RoomState", RoomState, SqlDbType.Int);
            dbParamter.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamter.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbParamter.Add("BuildSNums", BuildSNums, 2000);
            dbParamter.Add("CarparkIDs", CarparkIDs, 2000);
            dbParamter.Add("ListType", ListType, SqlDbType.SmallInt);
            dbParamter.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbParamter.Add("PeriodType", PeriodType, 20);
            dbParamter.Add("OptUserCode", OptUserCode, 20);
            dbParamter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis is the nineteenth and last Add, matching the end of the ProcParamters list.
            dbParamter.Add("IsHis", IsHis, SqlDbType.SmallInt);
            // The result is read into dt before Dispose runs, as in every method above.
            DataTable dt = DAccess.DataTable(dbParamter);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 滤筛查询费用统计-多级共享统计
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiSurplusFilter
            (int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums,
             Int64 CustTypeID, Int64 ChargeTypeID, int RoomState, Int64 CustID, Int64 RoomID, string BuildSNums, string CarparkIDs,
            int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            // Unlike every other method in this file, this one takes no IsHis argument, so its
            // parameter list has 18 entries.
            DbParamters dbParamter = new DbParamters();
            // The procedure name contains neither "Period" nor "Pay", setting this query apart
            // from the rest of the file.
            dbParamter.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiSurplusFilter";
            dbParamter.CommandType = CommandType.StoredProcedure;
            // Eighteen names, ending at @OptCode, with no @IsHis. Adding one would need a new
            // method argument, a new name in this list and a new Add call.
            dbParamter.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";

            dbParamter.Add("CommID", CommID, SqlDbType.Int);
            dbParamter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbParamter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbParamter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dbParamter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            dbParamter.Add("RegionSNums", RegionSNums, 2000);
            dbParamter.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbParamter.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbParamter.Add("RoomState", RoomState, SqlDbType.Int);
            dbParamter.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamter.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbParamter.Add("BuildSNums", BuildSNums, 2000);
            dbParamter.Add("CarparkIDs", CarparkIDs, 2000);
            dbParamter.Add("ListType", ListType, SqlDbType.SmallInt);
            dbParamter.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbParamter.Add("PeriodType", PeriodType, 20);
            dbParamter.Add("OptUserCode", OptUserCode, 20);
            // OptCode is the last Add here, matching the end of the shorter list above.
            dbParamter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // Executed the same way as the other methods, with one parameter fewer.
            DataTable dt = DAccess.DataTable(dbParamter);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 滤筛查询费用统计-多级付款统计
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPayPrecAccountStat
            (int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums,
             Int64 CustTypeID, Int64 ChargeTypeID, int RoomState, Int64 CustID, Int64 RoomID, string BuildSNums, string CarparkIDs,
            int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // The three "MultiPayPrec" methods that close the file return to the full 19-parameter
            // list that includes IsHis.
            DbParamters dbParamter = new DbParamters();
            // Its procedure name ends in "Stat" rather than "Filter", as do the two procedure
            // names after it.
            dbParamter.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPayPrecAccountStat";
            dbParamter.CommandType = CommandType.StoredProcedure;
            dbParamter.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            dbParamter.Add("CommID", CommID, SqlDbType.Int);
            dbParamter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbParamter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbParamter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dbParamter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            dbParamter.Add("RegionSNums", RegionSNums, 2000);
            dbParamter.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbParamter.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbParamter.Add("RoomState", RoomState, SqlDbType.Int);
            dbParamter.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamter.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbParamter.Add("BuildSNums", BuildSNums, 2000);
            dbParamter.Add("CarparkIDs", CarparkIDs, 2000);
            dbParamter.Add("ListType", ListType, SqlDbType.SmallInt);
            dbParamter.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbParamter.Add("PeriodType", PeriodType, 20);
            dbParamter.Add("OptUserCode", OptUserCode, 20);
            dbParamter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis is present here, unlike in the surplus method just above.
            dbParamter.Add("IsHis", IsHis, SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(dbParamter);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 滤筛查询费用统计-多级付款统计-实收
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPayPrecPaidStat
            (int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums,
             Int64 CustTypeID, Int64 ChargeTypeID, int RoomState, Int64 CustID, Int64 RoomID, string BuildSNums, string CarparkIDs,
            int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Same 19 arguments and construction as the method above; only CommandText changes.
            DbParamters dbParamter = new DbParamters();
            // Differs from the neighbouring procedure names only in the word between
            // "MultiPayPrec" and "Stat".
            dbParamter.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPayPrecPaidStat";
            dbParamter.CommandType = CommandType.StoredProcedure;
            dbParamter.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            dbParamter.Add("CommID", CommID, SqlDbType.Int);
            dbParamter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbParamter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbParamter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dbParamter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            dbParamter.Add("RegionSNums", RegionSNums, 2000);
            dbParamter.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbParamter.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbParamter.Add("RoomState", RoomState, SqlDbType.Int);
            dbParamter.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamter.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbParamter.Add("BuildSNums", BuildSNums, 2000);
            dbParamter.Add("CarparkIDs", CarparkIDs, 2000);
            dbParamter.Add("ListType", ListType, SqlDbType.SmallInt);
            dbParamter.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbParamter.Add("PeriodType", PeriodType, 20);
            dbParamter.Add("OptUserCode", OptUserCode, 20);
            dbParamter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            dbParamter.Add("IsHis", IsHis, SqlDbType.SmallInt);
            // The table is returned as DAccess produced it, after Dispose has run.
            DataTable dt = DAccess.DataTable(dbParamter);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 滤筛查询费用统计-多级付款统计-退款
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPayPrecRefundStat
            (int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums,
             Int64 CustTypeID, Int64 ChargeTypeID, int RoomState, Int64 CustID, Int64 RoomID, string BuildSNums, string CarparkIDs,
            int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Final method of the file, built on the same 19-parameter pattern.
            DbParamters dbParamter = new DbParamters();
            // Ends in "RefundStat". Keep it distinct from "MultiPrecPeriodRefundFilter" earlier in
            // the file, which calls a different procedure.
            dbParamter.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPayPrecRefundStat";
            dbParamter.CommandType = CommandType.StoredProcedure;
            dbParamter.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            dbParamter.Add("CommID", CommID, SqlDbType.Int);
            dbParamter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbParamter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbParamter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            dbParamter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            dbParamter.Add("RegionSNums", RegionSNums, 2000);
            dbParamter.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            dbParamter.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            dbParamter.Add("RoomState", RoomState, SqlDbType.Int);
            dbParamter.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamter.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbParamter.Add("BuildSNums", BuildSNums, 2000);
            dbParamter.Add("CarparkIDs", CarparkIDs, 2000);
            dbParamter.Add("ListType", ListType, SqlDbType.SmallInt);
            dbParamter.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbParamter.Add("PeriodType", PeriodType, 20);
            dbParamter.Add("OptUserCode", OptUserCode, 20);
            dbParamter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            dbParamter.Add("IsHis", IsHis, SqlDbType.SmallInt);
            // Runs the refund statistics query; a failure here skips Dispose and reaches the
            // caller as an exception.
            DataTable dt = DAccess.DataTable(dbParamter);
            Dispose();
            // Returns the table read before Dispose, as every method in this file does.
            return dt;
        }
    }
}
