/*
 * Each public method wraps one stored procedure or paged view query and works the same way. It
 * builds a fresh DbParamters holding the procedure name, a comma-separated list of parameter names
 * and one typed value per name. It then passes that object to DAccess and returns the resulting
 * DataTable; the one void method runs its procedure through Excute instead. Eight query methods
 * share an identical 19-argument filter and differ only in the procedure they name, so a change to
 * that filter must be repeated in all eight. The paging method goes through GetProcCutPages
 * against a view, and every other method calls Dispose on this instance right after its data call.
 */
namespace BusinessRule
{
    using KernelDev.DataAccess;
    using System;
    using System.Data;

    public partial class VelneRo
    {
        /// <summary>
        /// Returns whatever rows the procedure named below produces for the 19 filter values. Only
        /// integral and string arguments are taken, and each is mapped to a SQL type by hand: dates
        /// as DateTime, IDs as BigInt, and the ListType, FeesDateType and IsHis ints as SmallInt.
        /// Values of those three outside -32768 to 32767 therefore do not fit the type they are
        /// declared with.
        /// </summary>
        public DataTable HSPR_FeesCorpCommissColligateStatist_MultiPayPrecPaidStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // A new parameter object is made on each call, so no value from an earlier call on
            // this instance can leak into this one.
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiPayPrecPaidStat";
            paramters.CommandType = CommandType.StoredProcedure;
            // The names in this string match the Add calls below one for one and in the same
            // order. Adding, removing or renaming a parameter means editing both this string and
            // the matching Add line.
            paramters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            paramters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // FeeDueDate1/2 and ChargeDate1/2 come in as strings but are declared DateTime, so the
            // caller controls the text that has to become a date.
            paramters.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            paramters.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            paramters.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            paramters.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            // RegionSNum is a single int here, while the void method further down takes a string
            // RegionSNums instead.
            paramters.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            paramters.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            paramters.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            paramters.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            paramters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            paramters.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            // Each string value uses the Add overload that takes a number, 2000 here, where the
            // numeric and date values take a SqlDbType.
            paramters.Add("BuildSNums", BuildSNums, 2000);
            paramters.Add("CarparkIDs", CarparkIDs, 2000);
            paramters.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            paramters.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            paramters.Add("PeriodType", PeriodType, 20);
            paramters.Add("OptUserCode", OptUserCode, 20);
            // OptCode is passed as a string but declared UniqueIdentifier, so its text has to be
            // in GUID form to match that type.
            paramters.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            paramters.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            // The procedure runs here and its result set comes back as one DataTable held in a
            // local.
            DataTable table = this.DAccess.DataTable(paramters);
            // Dispose runs only after the table is already in hand, so the returned table is not
            // lost. If DAccess throws, this line is skipped and the exception reaches the caller
            // unchanged.
            this.Dispose();
            return table;
        }

        /// <summary>
        /// Same inputs and type mapping as the PrecPaidStat method above; only the procedure name
        /// differs, so callers can switch between these eight methods without reshaping their
        /// arguments.
        /// </summary>
        public DataTable HSPR_FeesCorpCommissColligateStatist_MultiPayPrecRefundStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters paramters = new DbParamters();
            // Because every method here builds the same parameter set, this procedure name is the
            // only thing that decides which result comes back.
            paramters.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiPayPrecRefundStat";
            paramters.CommandType = CommandType.StoredProcedure;
            paramters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            paramters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            paramters.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            paramters.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            paramters.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            paramters.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            paramters.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            paramters.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            paramters.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            paramters.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            paramters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            paramters.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            paramters.Add("BuildSNums", BuildSNums, 2000);
            paramters.Add("CarparkIDs", CarparkIDs, 2000);
            paramters.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            paramters.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            paramters.Add("PeriodType", PeriodType, 20);
            paramters.Add("OptUserCode", OptUserCode, 20);
            paramters.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            paramters.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            DataTable table = this.DAccess.DataTable(paramters);
            this.Dispose();
            return table;
        }

        /// <summary>
        /// Takes the same 19 filter values as the two methods above and returns the result of the
        /// OffsetPreStat procedure.
        /// </summary>
        public DataTable HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters paramters = new DbParamters();
            // This name and the OffsetPreDelStat name below differ only by "Del". Swapping them
            // compiles fine and silently sends the same filters to the other procedure.
            paramters.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreStat";
            paramters.CommandType = CommandType.StoredProcedure;
            paramters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            paramters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            paramters.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            paramters.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            paramters.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            paramters.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            paramters.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            paramters.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            paramters.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            paramters.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            paramters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            paramters.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            paramters.Add("BuildSNums", BuildSNums, 2000);
            paramters.Add("CarparkIDs", CarparkIDs, 2000);
            paramters.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            paramters.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            paramters.Add("PeriodType", PeriodType, 20);
            paramters.Add("OptUserCode", OptUserCode, 20);
            paramters.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            paramters.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            DataTable table = this.DAccess.DataTable(paramters);
            this.Dispose();
            return table;
        }

        /// <summary>
        /// Identical in inputs and flow to the OffsetPreStat method; the procedure set on the next
        /// line is the only difference.
        /// </summary>
        public DataTable HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreDelStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreDelStat";
            paramters.CommandType = CommandType.StoredProcedure;
            paramters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            paramters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            paramters.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            paramters.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            paramters.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            paramters.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            paramters.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            paramters.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            paramters.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            paramters.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            paramters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            paramters.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            paramters.Add("BuildSNums", BuildSNums, 2000);
            paramters.Add("CarparkIDs", CarparkIDs, 2000);
            paramters.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            paramters.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            paramters.Add("PeriodType", PeriodType, 20);
            paramters.Add("OptUserCode", OptUserCode, 20);
            paramters.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            paramters.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            DataTable table = this.DAccess.DataTable(paramters);
            this.Dispose();
            return table;
        }

        /// <summary>
        /// The four methods from here down use procedure names ending in "Stats", each one letter
        /// longer than a "Stat" method above.
        /// </summary>
        public DataTable HSPR_FeesCorpCommissColligateStatist_MultiPayPrecAccountStats(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters paramters = new DbParamters();
            // Check the trailing "s" when editing, because both the "Stat" and "Stats" forms of
            // these names are called from this class.
            paramters.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiPayPrecAccountStats";
            paramters.CommandType = CommandType.StoredProcedure;
            paramters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            paramters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            paramters.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            paramters.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            paramters.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            paramters.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            paramters.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            paramters.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            paramters.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            paramters.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            paramters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            paramters.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            paramters.Add("BuildSNums", BuildSNums, 2000);
            paramters.Add("CarparkIDs", CarparkIDs, 2000);
            paramters.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            paramters.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            paramters.Add("PeriodType", PeriodType, 20);
            paramters.Add("OptUserCode", OptUserCode, 20);
            paramters.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            paramters.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            DataTable table = this.DAccess.DataTable(paramters);
            this.Dispose();
            return table;
        }

        /// <summary>
        /// Counterpart of PrecPaidStat whose procedure name adds a trailing "s"; the parameters and
        /// their SQL types are unchanged.
        /// </summary>
        public DataTable HSPR_FeesCorpCommissColligateStatist_MultiPayPrecPaidStats(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters paramters = new DbParamters();
            // The procedure name here and the PrecPaidStat one differ only by the final letter.
            paramters.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiPayPrecPaidStats";
            paramters.CommandType = CommandType.StoredProcedure;
            paramters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            paramters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            paramters.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            paramters.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            paramters.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            paramters.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            paramters.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            paramters.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            paramters.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            paramters.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            paramters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            paramters.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            paramters.Add("BuildSNums", BuildSNums, 2000);
            paramters.Add("CarparkIDs", CarparkIDs, 2000);
            paramters.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            paramters.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            paramters.Add("PeriodType", PeriodType, 20);
            paramters.Add("OptUserCode", OptUserCode, 20);
            paramters.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            paramters.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            DataTable table = this.DAccess.DataTable(paramters);
            this.Dispose();
            return table;
        }

        /// <summary>
        /// Counterpart of OffsetPreStat with the "Stats" procedure name; the 19 filter arguments go
        /// out exactly as in the other seven methods.
        /// </summary>
        public DataTable HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreStats(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreStats";
            paramters.CommandType = CommandType.StoredProcedure;
            paramters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            paramters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            paramters.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            paramters.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            paramters.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            paramters.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            paramters.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            paramters.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            paramters.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            paramters.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            paramters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            paramters.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            paramters.Add("BuildSNums", BuildSNums, 2000);
            paramters.Add("CarparkIDs", CarparkIDs, 2000);
            paramters.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            paramters.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            paramters.Add("PeriodType", PeriodType, 20);
            paramters.Add("OptUserCode", OptUserCode, 20);
            paramters.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            paramters.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            DataTable table = this.DAccess.DataTable(paramters);
            this.Dispose();
            return table;
        }

        /// <summary>
        /// Last of the eight matching query methods, the "Stats" counterpart of OffsetPreDelStat.
        /// </summary>
        public DataTable HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreDelStats(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiPayOffsetPreDelStats";
            paramters.CommandType = CommandType.StoredProcedure;
            // The 19-name list is repeated verbatim in every one of the eight methods, so any
            // change must be copied to each.
            paramters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            paramters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            paramters.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            paramters.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            paramters.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            paramters.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            paramters.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            paramters.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            paramters.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            paramters.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            paramters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            paramters.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            paramters.Add("BuildSNums", BuildSNums, 2000);
            paramters.Add("CarparkIDs", CarparkIDs, 2000);
            paramters.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            paramters.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            paramters.Add("PeriodType", PeriodType, 20);
            paramters.Add("OptUserCode", OptUserCode, 20);
            paramters.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            paramters.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            DataTable table = this.DAccess.DataTable(paramters);
            this.Dispose();
            return table;
        }

        /// <summary>
        /// Sends one caller-built string to the filter procedure and returns the rows it yields.
        /// Unlike the eight methods above, no individual filter values are passed.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateStatistDetail_Filter(string SQLEx)
        {
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_FeesCommissColligateStatistDetail_Filter";
            paramters.CommandType = CommandType.StoredProcedure;
            paramters.ProcParamters = "@SQLEx";
            // SQLEx goes through as a single string value using the numeric overload, 1000 here,
            // so the whole filter text travels in one parameter.
            paramters.Add("SQLEx", SQLEx, 1000);
            DataTable table = this.DAccess.DataTable(paramters);
            this.Dispose();
            return table;
        }

        /// <summary>
        /// Returns one page of rows from the view named below, with the total row count and page
        /// count coming back through the out parameters. It uses the shared GetProcCutPages helper
        /// rather than its own procedure and, unlike the other methods here, does not call Dispose.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateStatistDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // The paging query reads from this view, not from a stored procedure of the same
            // family.
            string tabname = "view_HSPR_FeesCommissColligateStatistDetail_Filter";
            // "*" selects every column of the view for each row on the page.
            string fldseqreult = "*";
            // IID serves as both the key field and the sort column below, so pages are cut in IID
            // order.
            string fldseq = "IID";
            // Both zero-valued settings here and on iDisplayOnPage are passed through to
            // GetProcCutPages unchanged.
            int sorttyle = 0;
            string filter = "";
            string sort = "IID";
            int iDisplayOnPage = 0;
            // The caller's text is appended after a single space and becomes the whole filter.
            // When SQLEx is null, C# concatenation yields " ", so the filter is just a space.
            filter = " " + SQLEx;
            // The out arguments are passed crosswise: Counts goes in the helper's first out slot
            // and pageCount in its second, matching the helper's order rather than this method's
            // signature. PageSize is passed before PageNo.
            return this.GetProcCutPages(out Counts, out pageCount, tabname, fldseqreult, PageSize, PageNo, fldseq, sorttyle, filter, sort, iDisplayOnPage);
        }

        /// <summary>
        /// Runs the DueInsUpdate procedure with 29 values and returns nothing; its effect stays in
        /// the database. It shares most filters with the query methods but adds UserCode,
        /// IsProperty, CostID, StanID, FeesType, StatType, StatID, IsCommision, IsLateFee and
        /// DetailMemo.
        /// </summary>
        public void HSPR_FeesCommissColligateStatistDetail_MultiDueInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID, long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, int IsProperty, string OptUserCode, string OptCode, long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID, int IsCommision, int IsHis, int IsLateFee, string DetailMemo)
        {
            DbParamters paramters = new DbParamters();
            paramters.CommandText = "Proc_HSPR_FeesCommissColligateStatistDetail_MultiDueInsUpdate";
            paramters.CommandType = CommandType.StoredProcedure;
            // This list holds the same 29 names as the Add calls below. Any parameter added to the
            // procedure needs an entry here and a matching Add call.
            paramters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee,@DetailMemo";
            paramters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // UserCode and OptUserCode both go out as strings through the numeric overload with
            // 20.
            paramters.Add("UserCode", UserCode, 20);
            paramters.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            paramters.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            paramters.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            paramters.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            paramters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            paramters.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            paramters.Add("BuildSNums", BuildSNums, 2000);
            paramters.Add("CarparkIDs", CarparkIDs, 2000);
            // Here the region filter is the string RegionSNums with 2000, unlike the single int
            // RegionSNum in the query methods above.
            paramters.Add("RegionSNums", RegionSNums, 2000);
            paramters.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            paramters.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            paramters.Add("RoomState", RoomState, System.Data.SqlDbType.BigInt);
            paramters.Add("IsProperty", IsProperty, System.Data.SqlDbType.SmallInt);
            paramters.Add("OptUserCode", OptUserCode, 20);
            paramters.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            // CostID, StanID and StatID are long values declared BigInt, the same mapping used for
            // the other IDs.
            paramters.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            paramters.Add("StanID", StanID, System.Data.SqlDbType.BigInt);
            paramters.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            paramters.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            paramters.Add("PeriodType", PeriodType, 20);
            // FeesType and PeriodType are strings passed with 20, while StatType, an int, is
            // declared SmallInt on the next line.
            paramters.Add("FeesType", FeesType, 20);
            paramters.Add("StatType", StatType, System.Data.SqlDbType.SmallInt);
            paramters.Add("StatID", StatID, System.Data.SqlDbType.BigInt);
            // IsCommision, IsHis and IsLateFee, like IsProperty above, are ints declared SmallInt,
            // so each must stay within -32768 to 32767.
            paramters.Add("IsCommision", IsCommision, System.Data.SqlDbType.SmallInt);
            paramters.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            paramters.Add("IsLateFee", IsLateFee, System.Data.SqlDbType.SmallInt);
            // DetailMemo is the only value passed with 50 through the numeric overload.
            paramters.Add("DetailMemo", DetailMemo, 50);
            // Excute runs the procedure without returning rows, so a caller learns of failure only
            // through an exception thrown here.
            this.DAccess.Excute(paramters);
            // As in the query methods, Dispose follows the data call and is skipped if Excute
            // throws.
            this.Dispose();
        }
    }
}
