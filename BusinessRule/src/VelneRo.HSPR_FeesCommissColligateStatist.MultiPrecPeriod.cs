/*
 * Runs a family of report queries, one stored procedure per method, for a single community and a
 * shared set of filters, and returns each procedure's rows as a DataTable. Every method follows
 * the same straight path: create a parameter object, name the procedure, list the parameter names,
 * add each value with its SQL type, pass the object to DAccess.DataTable, call this instance's
 * Dispose, then return the table it read. No value is checked or changed in C#, so all validation
 * falls to the parameter layer and the procedures. The first three methods send eighteen
 * parameters; the other eight also send IsHis as a nineteenth. Apart from that, only the procedure
 * name differs between methods.
 */
using System;
using System.Data;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// Passes its eighteen arguments unchanged into the procedure call. Four date strings, text
        /// filters for regions, buildings and car parks, numeric IDs, list and date-type switches,
        /// a period string and the operator's codes all go out exactly as received, so any
        /// defaulting or range logic lives on the server side.
        /// </summary>
        public System.Data.DataTable HSPR_FeesCommissColligateStatist_MultiPrecStat(int CommID, string FeeDueDate1,
            string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID,
            long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs,
            int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            // A new parameter object is built on each call, so nothing added by an earlier query
            // on this instance is carried into this one.
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPrecStat";
            // Marks CommandText as the name of a stored procedure rather than a SQL batch, so the
            // name alone is enough to invoke it.
            DbPara.CommandType = CommandType.StoredProcedure;
            // These names, each with an @ prefix, are the same eighteen used by the Add calls
            // below and in the same order; adding a parameter means extending both this string and
            // the Add sequence in step.
            DbPara.ProcParamters =
                "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            // The due-date bounds arrive as strings but are declared SqlDbType.DateTime, so each
            // string must be in a form that converts to a date-time value.
            DbPara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbPara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            // The charge-date pair follows the same string-to-DateTime rule as the due-date pair
            // above.
            DbPara.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DbPara.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // RegionSNums, BuildSNums and CarparkIDs use the Add overload that takes a number,
            // here 2000, instead of a SqlDbType. They are single strings, so any list they carry
            // is sent as one piece of text.
            DbPara.Add("RegionSNums", RegionSNums, 2000);
            // BigInt has exactly the range of a C# long, so CustTypeID, ChargeTypeID, CustID and
            // RoomID always fit without narrowing.
            DbPara.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DbPara.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // RoomState and CommID are ints sent as Int, a one-to-one match with no narrowing.
            DbPara.Add("RoomState", RoomState, SqlDbType.Int);
            DbPara.Add("CustID", CustID, SqlDbType.BigInt);
            DbPara.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbPara.Add("BuildSNums", BuildSNums, 2000);
            DbPara.Add("CarparkIDs", CarparkIDs, 2000);
            // ListType is a C# int but is sent as SmallInt, which holds only -32768 to 32767; a
            // value such as 40000 fits the int but not the parameter.
            DbPara.Add("ListType", ListType, SqlDbType.SmallInt);
            DbPara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            // PeriodType and OptUserCode use the numeric overload with 20 rather than 2000.
            DbPara.Add("PeriodType", PeriodType, 20);
            DbPara.Add("OptUserCode", OptUserCode, 20);
            // Declared as UniqueIdentifier, OptCode must be GUID text, 32 hex digits grouped
            // 8-4-4-4-12, or the value cannot be converted to that type.
            DbPara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            // Hands the completed parameter object to DAccess and keeps the returned table in a
            // local before any cleanup runs.
            DataTable dt = DAccess.DataTable(DbPara);
            // Dispose is called on this object itself, not on DbPara or dt, and only after the
            // result has been captured, so the table returned below comes from the query just run.
            Dispose();
            return dt;
        }

        /// <summary>
        /// Takes the same eighteen filters as HSPR_FeesCommissColligateStatist_MultiPrecStat and
        /// builds the same parameter set; only the procedure named differs. A change to one
        /// parameter's type or numeric argument has to be repeated in every sibling method to keep
        /// them aligned.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateStatist_MultiPrecOffsetStat(int CommID, string FeeDueDate1,
            string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID,
            long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs,
            int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPrecOffsetStat";
            DbPara.CommandType = CommandType.StoredProcedure;
            // The name list is identical to the one in
            // HSPR_FeesCommissColligateStatist_MultiPrecStat, with no IsHis entry.
            DbPara.ProcParamters =
                "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbPara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DbPara.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DbPara.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // The three text filters keep the same 2000 argument in every method of this class.
            DbPara.Add("RegionSNums", RegionSNums, 2000);
            DbPara.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DbPara.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DbPara.Add("RoomState", RoomState, SqlDbType.Int);
            DbPara.Add("CustID", CustID, SqlDbType.BigInt);
            DbPara.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbPara.Add("BuildSNums", BuildSNums, 2000);
            DbPara.Add("CarparkIDs", CarparkIDs, 2000);
            // FeesDateType is narrowed from int to SmallInt in the same way as ListType.
            DbPara.Add("ListType", ListType, SqlDbType.SmallInt);
            DbPara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DbPara.Add("PeriodType", PeriodType, 20);
            DbPara.Add("OptUserCode", OptUserCode, 20);
            // OptCode is the last of the eighteen here, matching its position at the end of the
            // name list.
            DbPara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            // The result is whatever table DAccess builds for this procedure; nothing in C#
            // reshapes or filters it.
            DataTable dt = DAccess.DataTable(DbPara);
            Dispose();
            return dt;
        }

        /// <summary>
        /// The third and last method with eighteen parameters. Its signature, names, types and
        /// return path are those of HSPR_FeesCommissColligateStatist_MultiPrecOffsetStat, with its
        /// own procedure name.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateStatist_MultiPrecOffsetDelStat(int CommID, string FeeDueDate1,
            string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID,
            long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs,
            int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPrecOffsetDelStat";
            DbPara.CommandType = CommandType.StoredProcedure;
            // Again eighteen names with no IsHis, in Add order.
            DbPara.ProcParamters =
                "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbPara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DbPara.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DbPara.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DbPara.Add("RegionSNums", RegionSNums, 2000);
            DbPara.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DbPara.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DbPara.Add("RoomState", RoomState, SqlDbType.Int);
            DbPara.Add("CustID", CustID, SqlDbType.BigInt);
            DbPara.Add("RoomID", RoomID, SqlDbType.BigInt);
            // BuildSNums uses the same numeric-argument overload and the value 2000 as
            // RegionSNums.
            DbPara.Add("BuildSNums", BuildSNums, 2000);
            DbPara.Add("CarparkIDs", CarparkIDs, 2000);
            DbPara.Add("ListType", ListType, SqlDbType.SmallInt);
            DbPara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DbPara.Add("PeriodType", PeriodType, 20);
            DbPara.Add("OptUserCode", OptUserCode, 20);
            DbPara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            DataTable dt = DAccess.DataTable(DbPara);
            // As in the methods above, disposal follows the query and comes before the return.
            Dispose();
            return dt;
        }

        /// <summary>
        /// The first of eight methods that take IsHis as an extra int after OptCode. The other
        /// eighteen arguments are handled exactly as in the methods above, so a caller can move
        /// between the two groups by adding or dropping that last argument.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateStatist_MultiPrecPeriodFilter(int CommID, string FeeDueDate1,
            string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID,
            long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs,
            int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPrecPeriodFilter";
            DbPara.CommandType = CommandType.StoredProcedure;
            // Nineteen names: the shared eighteen, then @IsHis last, matching the position of the
            // final Add call.
            DbPara.ProcParamters =
                "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbPara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DbPara.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DbPara.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // The region text filter has the same form and size argument as in the
            // eighteen-parameter methods.
            DbPara.Add("RegionSNums", RegionSNums, 2000);
            DbPara.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DbPara.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DbPara.Add("RoomState", RoomState, SqlDbType.Int);
            DbPara.Add("CustID", CustID, SqlDbType.BigInt);
            DbPara.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbPara.Add("BuildSNums", BuildSNums, 2000);
            DbPara.Add("CarparkIDs", CarparkIDs, 2000);
            DbPara.Add("ListType", ListType, SqlDbType.SmallInt);
            DbPara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DbPara.Add("PeriodType", PeriodType, 20);
            DbPara.Add("OptUserCode", OptUserCode, 20);
            DbPara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis is an int sent as SmallInt, so a value like 1 fits but anything above 32767 or
            // below -32768 does not.
            DbPara.Add("IsHis", IsHis, SqlDbType.SmallInt);

            // The nineteen-parameter set goes through the same DAccess.DataTable call as the
            // eighteen-parameter one.
            DataTable dt = DAccess.DataTable(DbPara);
            Dispose();
            return dt;
        }

        /// <summary>
        /// Mirrors HSPR_FeesCommissColligateStatist_MultiPrecPeriodFilter, including IsHis, and
        /// sends the same nineteen values to a different procedure.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateStatist_MultiPrecPeriodOffsetFilter(int CommID, string FeeDueDate1,
            string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID,
            long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs,
            int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPrecPeriodOffsetFilter";
            DbPara.CommandType = CommandType.StoredProcedure;
            // The same nineteen names as the previous method, kept in the same order as the Add
            // calls.
            DbPara.ProcParamters =
                "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbPara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DbPara.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DbPara.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DbPara.Add("RegionSNums", RegionSNums, 2000);
            DbPara.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DbPara.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // RoomState is sent as Int here, unlike the three small switches, which go as
            // SmallInt.
            DbPara.Add("RoomState", RoomState, SqlDbType.Int);
            DbPara.Add("CustID", CustID, SqlDbType.BigInt);
            DbPara.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbPara.Add("BuildSNums", BuildSNums, 2000);
            DbPara.Add("CarparkIDs", CarparkIDs, 2000);
            DbPara.Add("ListType", ListType, SqlDbType.SmallInt);
            DbPara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DbPara.Add("PeriodType", PeriodType, 20);
            DbPara.Add("OptUserCode", OptUserCode, 20);
            DbPara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis is added last, after OptCode, so the Add order matches the name list above.
            DbPara.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(DbPara);
            Dispose();
            return dt;
        }

        /// <summary>
        /// A further nineteen-parameter method with the same shape as the two before it; only the
        /// procedure name sets it apart.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateStatist_MultiPrecPeriodOffsetDelFilter(int CommID,
            string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums,
            long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums,
            string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPrecPeriodOffsetDelFilter";
            DbPara.CommandType = CommandType.StoredProcedure;
            // The name list repeats @IsHis at the end, as in every method from
            // HSPR_FeesCommissColligateStatist_MultiPrecPeriodFilter onward.
            DbPara.ProcParamters =
                "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbPara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DbPara.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DbPara.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DbPara.Add("RegionSNums", RegionSNums, 2000);
            DbPara.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DbPara.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DbPara.Add("RoomState", RoomState, SqlDbType.Int);
            DbPara.Add("CustID", CustID, SqlDbType.BigInt);
            DbPara.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbPara.Add("BuildSNums", BuildSNums, 2000);
            DbPara.Add("CarparkIDs", CarparkIDs, 2000);
            DbPara.Add("ListType", ListType, SqlDbType.SmallInt);
            DbPara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DbPara.Add("PeriodType", PeriodType, 20);
            DbPara.Add("OptUserCode", OptUserCode, 20);
            DbPara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // The same SmallInt narrowing of IsHis applies here.
            DbPara.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(DbPara);
            // Cleanup runs on this instance after the table has been read, as in every method of
            // the class.
            Dispose();
            return dt;
        }

        /// <summary>
        /// Same nineteen inputs and the same parameter handling as the methods above; the name on
        /// CommandText is the only difference.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateStatist_MultiPrecPeriodRefundFilter(int CommID,
            string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums,
            long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums,
            string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPrecPeriodRefundFilter";
            DbPara.CommandType = CommandType.StoredProcedure;
            // Parameter names and order match the Add sequence that follows.
            DbPara.ProcParamters =
                "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbPara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DbPara.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DbPara.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DbPara.Add("RegionSNums", RegionSNums, 2000);
            DbPara.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            // ChargeTypeID goes out as BigInt straight from its long argument.
            DbPara.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DbPara.Add("RoomState", RoomState, SqlDbType.Int);
            DbPara.Add("CustID", CustID, SqlDbType.BigInt);
            DbPara.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbPara.Add("BuildSNums", BuildSNums, 2000);
            DbPara.Add("CarparkIDs", CarparkIDs, 2000);
            DbPara.Add("ListType", ListType, SqlDbType.SmallInt);
            DbPara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DbPara.Add("PeriodType", PeriodType, 20);
            DbPara.Add("OptUserCode", OptUserCode, 20);
            DbPara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis is again the nineteenth and final parameter.
            DbPara.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(DbPara);
            Dispose();
            return dt;
        }

        /// <summary>
        /// Starts a second run of four nineteen-parameter methods whose procedure names use Periods
        /// instead of Period. They build their parameters the same way as the Period methods.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateStatist_MultiPrecPeriodsFilter(int CommID,
            string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums,
            long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums,
            string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPrecPeriodsFilter";
            DbPara.CommandType = CommandType.StoredProcedure;
            // The name list is unchanged from the Period methods.
            DbPara.ProcParamters =
                "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbPara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DbPara.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DbPara.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DbPara.Add("RegionSNums", RegionSNums, 2000);
            DbPara.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DbPara.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DbPara.Add("RoomState", RoomState, SqlDbType.Int);
            DbPara.Add("CustID", CustID, SqlDbType.BigInt);
            DbPara.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbPara.Add("BuildSNums", BuildSNums, 2000);
            DbPara.Add("CarparkIDs", CarparkIDs, 2000);
            DbPara.Add("ListType", ListType, SqlDbType.SmallInt);
            DbPara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DbPara.Add("PeriodType", PeriodType, 20);
            DbPara.Add("OptUserCode", OptUserCode, 20);
            DbPara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis keeps the SmallInt type here as well, so the same -32768 to 32767 limit
            // applies.
            DbPara.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(DbPara);
            Dispose();
            return dt;
        }

        /// <summary>
        /// Same pattern as HSPR_FeesCommissColligateStatist_MultiPrecPeriodsFilter, pointed at its
        /// own procedure.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateStatist_MultiPrecPeriodsOffsetFilter(int CommID,
            string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums,
            long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums,
            string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPrecPeriodsOffsetFilter";
            DbPara.CommandType = CommandType.StoredProcedure;
            // The nineteen names stay in the order used by the Add calls.
            DbPara.ProcParamters =
                "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbPara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DbPara.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DbPara.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DbPara.Add("RegionSNums", RegionSNums, 2000);
            DbPara.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DbPara.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DbPara.Add("RoomState", RoomState, SqlDbType.Int);
            DbPara.Add("CustID", CustID, SqlDbType.BigInt);
            DbPara.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbPara.Add("BuildSNums", BuildSNums, 2000);
            DbPara.Add("CarparkIDs", CarparkIDs, 2000);
            DbPara.Add("ListType", ListType, SqlDbType.SmallInt);
            DbPara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DbPara.Add("PeriodType", PeriodType, 20);
            DbPara.Add("OptUserCode", OptUserCode, 20);
            DbPara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // The final Add supplies IsHis, matching the last name in the list.
            DbPara.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(DbPara);
            Dispose();
            return dt;
        }

        /// <summary>
        /// The next-to-last method in the class, with the same nineteen-argument shape as the other
        /// Periods methods.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateStatist_MultiPrecPeriodsOffsetDelFilter(int CommID,
            string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums,
            long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums,
            string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPrecPeriodsOffsetDelFilter";
            DbPara.CommandType = CommandType.StoredProcedure;
            // The same name list again, with nothing added or reordered.
            DbPara.ProcParamters =
                "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbPara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DbPara.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DbPara.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DbPara.Add("RegionSNums", RegionSNums, 2000);
            DbPara.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DbPara.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DbPara.Add("RoomState", RoomState, SqlDbType.Int);
            DbPara.Add("CustID", CustID, SqlDbType.BigInt);
            DbPara.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbPara.Add("BuildSNums", BuildSNums, 2000);
            DbPara.Add("CarparkIDs", CarparkIDs, 2000);
            DbPara.Add("ListType", ListType, SqlDbType.SmallInt);
            DbPara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DbPara.Add("PeriodType", PeriodType, 20);
            DbPara.Add("OptUserCode", OptUserCode, 20);
            DbPara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis closes the parameter set in the same position as before.
            DbPara.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(DbPara);
            Dispose();
            return dt;
        }

        /// <summary>
        /// The last method in the class. Its inputs, parameter types and return path match
        /// HSPR_FeesCommissColligateStatist_MultiPrecPeriodRefundFilter, with a Periods procedure
        /// name.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateStatist_MultiPrecPeriodsRefundFilter(int CommID,
            string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums,
            long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums,
            string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPrecPeriodsRefundFilter";
            DbPara.CommandType = CommandType.StoredProcedure;
            // Nineteen names, ending with @IsHis, as in the other seven IsHis methods.
            DbPara.ProcParamters =
                "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbPara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DbPara.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DbPara.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DbPara.Add("RegionSNums", RegionSNums, 2000);
            DbPara.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DbPara.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DbPara.Add("RoomState", RoomState, SqlDbType.Int);
            DbPara.Add("CustID", CustID, SqlDbType.BigInt);
            DbPara.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbPara.Add("BuildSNums", BuildSNums, 2000);
            DbPara.Add("CarparkIDs", CarparkIDs, 2000);
            DbPara.Add("ListType", ListType, SqlDbType.SmallInt);
            DbPara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DbPara.Add("PeriodType", PeriodType, 20);
            DbPara.Add("OptUserCode", OptUserCode, 20);
            DbPara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis is added as SmallInt, like every other IsHis parameter in the class.
            DbPara.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(DbPara);
            Dispose();
            // The caller receives the table read before Dispose ran.
            return dt;
        }
    }
}
