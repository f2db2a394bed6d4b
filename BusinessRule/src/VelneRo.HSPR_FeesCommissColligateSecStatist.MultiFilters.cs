/*
 * Runs a set of report queries on the VelneRo rule object. Each one calls a stored procedure with
 * the same filter set and returns the rows as a DataTable. Every method takes one path: build a
 * new DbParamters, name the procedure, list the parameter names, add each value, pass the whole
 * thing to this.DAccess.DataTable, dispose the instance and return the table. The methods differ
 * only in which procedure they name and in whether they also send IsHis: four of the eleven do,
 * and the other seven stop at OptCode. The only thing the methods share is this.DAccess, and each
 * call disposes the instance before it returns.
 */
using System;
using System.Data;
using KernelDev.DataAccess;

namespace BusinessRule
{
    /// <summary>
    /// 租位【规则类】
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// Sends the full filter set plus IsHis to the MultiWaivOffsetDelFilter procedure and
        /// returns the table the data layer produces. This method does not inspect that table, so
        /// an empty result goes back to the caller unchanged.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiWaivOffsetDelFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
                string RegionSNums, Int64 CustTypeID, Int64 ChargeTypeID, Int32 RoomState, Int64 CustID, Int64 RoomID,
                string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType,
                string OptUserCode, string OptCode, int IsHis)
        {
            // Each call gets its own DbParamters, so parameters added for one query cannot end up
            // in another query on the same instance.
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiWaivOffsetDelFilter";
            // StoredProcedure is the standard ADO.NET setting that makes CommandText a procedure
            // name rather than SQL text.
            DbPara.CommandType = CommandType.StoredProcedure;
            // The name list and the Add calls below cover the same parameters in the same order.
            // The count is 19: CommID and four dates (5), then six IDs and state values with three
            // ID lists (13), then five option values (18), then IsHis. A parameter that is added,
            // removed or renamed must change in both places and in the procedure it feeds.
            DbPara.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2," +
                                    "@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs," +
                                    "@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            // CommID goes out as Int, and a C# int has the same range as SQL int.
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            // The four date bounds arrive as strings but are declared DateTime. This method does
            // no parsing or validation and passes the text to Add exactly as the caller gave it.
            DbPara.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbPara.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DbPara.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DbPara.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // RegionSNums uses the Add overload that takes a number, 2000, where other calls pass
            // a SqlDbType. BuildSNums and CarparkIDs also use 2000, and PeriodType and OptUserCode
            // use 20.
            DbPara.Add("RegionSNums", RegionSNums, 2000);
            // The Int64 IDs go out as BigInt, which covers the full Int64 range, so no ID is
            // narrowed here.
            DbPara.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DbPara.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // RoomState is an Int32 sent as Int, so its range is unchanged.
            DbPara.Add("RoomState", RoomState, SqlDbType.Int);
            DbPara.Add("CustID", CustID, SqlDbType.BigInt);
            DbPara.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbPara.Add("BuildSNums", BuildSNums, 2000);
            DbPara.Add("CarparkIDs", CarparkIDs, 2000);
            // ListType and FeesDateType are C# ints but are declared SmallInt, which only holds
            // -32768 to 32767. For example, a ListType of 40000 fits an int but does not fit the
            // declared type.
            DbPara.Add("ListType", ListType, SqlDbType.SmallInt);
            DbPara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DbPara.Add("PeriodType", PeriodType, 20);
            DbPara.Add("OptUserCode", OptUserCode, 20);
            // OptCode is a string declared UniqueIdentifier, so it has to be in GUID form. Nothing
            // in this method checks that.
            DbPara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis is the one value this method sends beyond the shared set. It is also SmallInt,
            // with the same -32768 to 32767 range.
            DbPara.Add("IsHis", IsHis, SqlDbType.SmallInt);

            // The procedure runs here, and dt holds the table it returns. If the query throws, the
            // exception leaves the method before Dispose is reached.
            DataTable dt = this.DAccess.DataTable(DbPara);
            // Dispose is called on the whole rule object, not only on DbPara, and it runs before
            // the return. Any later call on the same instance therefore happens after Dispose.
            this.Dispose();
            return dt;
        }


        /// <summary>
        /// Has the same 19-parameter shape as the WaivOffsetDel query, IsHis included, but calls
        /// the MultiRefundFilter procedure. The two methods can only differ in what their
        /// procedures do with identical inputs.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiRefundFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
                string RegionSNums, Int64 CustTypeID, Int64 ChargeTypeID, Int32 RoomState, Int64 CustID, Int64 RoomID,
                string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType,
                string OptUserCode, string OptCode, int IsHis)
        {
            // Again a new parameter object, so nothing carries over from an earlier query on this
            // instance.
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiRefundFilter";
            DbPara.CommandType = CommandType.StoredProcedure;
            // Same name list as the first method. Every method here that sends IsHis puts it last,
            // after OptCode.
            DbPara.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2," +
                                        "@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs," +
                                        "@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            DbPara.Add("CommID", CommID, SqlDbType.Int);
            // The date strings are passed through unconverted, just as in the first method.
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
            DbPara.Add("IsHis", IsHis, SqlDbType.SmallInt);

            // The data layer runs MultiRefundFilter here, and its result is returned unchanged
            // after Dispose.
            DataTable dt = this.DAccess.DataTable(DbPara);
            // As in every method in this file, Dispose comes after the query and before the
            // return.
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// Third of the four queries that send IsHis, this one targeting MultiPrecRefundFilter.
        /// Apart from the procedure name, it matches the Refund query line for line.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPrecRefundFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
                string RegionSNums, Int64 CustTypeID, Int64 ChargeTypeID, Int32 RoomState, Int64 CustID, Int64 RoomID,
                string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType,
                string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPrecRefundFilter";
            DbPara.CommandType = CommandType.StoredProcedure;
            // The 19 names match the 19 Add calls below, in the same order.
            DbPara.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2," +
                                        "@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs," +
                                        "@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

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
            // IsHis goes last here too, matching its place at the end of the name list.
            DbPara.Add("IsHis", IsHis, SqlDbType.SmallInt);

            // Whatever columns and rows come back are defined by the procedure, not by this
            // method.
            DataTable dt = this.DAccess.DataTable(DbPara);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// First of the seven 18-parameter queries. The filter set ends at OptCode and no IsHis is
        /// added, so the MultiExpenseFilter procedure gets no IsHis value from this method.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiExpenseFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
                string RegionSNums, Int64 CustTypeID, Int64 ChargeTypeID, Int32 RoomState, Int64 CustID, Int64 RoomID,
                string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType,
                string OptUserCode, string OptCode)
        {
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiExpenseFilter";
            DbPara.CommandType = CommandType.StoredProcedure;
            // The list stops at @OptCode. Adding IsHis to this method would mean adding it both
            // here and as a new Add call below.
            DbPara.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2," +
                                     "@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs," +
                                     "@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";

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
            // The SmallInt range limit on ListType and FeesDateType applies in this method as
            // well.
            DbPara.Add("ListType", ListType, SqlDbType.SmallInt);
            DbPara.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DbPara.Add("PeriodType", PeriodType, 20);
            DbPara.Add("OptUserCode", OptUserCode, 20);
            // OptCode is the last value added here, matching the end of the list above.
            DbPara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            DataTable dt = this.DAccess.DataTable(DbPara);
            // The instance is disposed after the expense query, just as after the IsHis queries.
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// Sends the 18-parameter set to MultiExpenseRedoFilter. Its inputs are identical to the
        /// Expense query's, so a caller can fill both from the same filter values.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiExpenseRedoFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
                string RegionSNums, Int64 CustTypeID, Int64 ChargeTypeID, Int32 RoomState, Int64 CustID, Int64 RoomID,
                string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType,
                string OptUserCode, string OptCode)
        {
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiExpenseRedoFilter";
            DbPara.CommandType = CommandType.StoredProcedure;
            // Same 18 names as the Expense query, again ending at @OptCode.
            DbPara.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2," +
                                    "@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs," +
                                    "@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";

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
            // OptCode is still passed as text declared UniqueIdentifier, and this method does not
            // check its format.
            DbPara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            // The redo procedure runs here, and dt is the table handed back to the caller.
            DataTable dt = this.DAccess.DataTable(DbPara);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// Sends the 18-parameter set to the MultiPrecFilter query. MultiPrecPeriodFilter at the
        /// end of the file sends the same values plus IsHis.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPrecFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
                string RegionSNums, Int64 CustTypeID, Int64 ChargeTypeID, Int32 RoomState, Int64 CustID, Int64 RoomID,
                string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType,
                string OptUserCode, string OptCode)
        {
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPrecFilter";
            DbPara.CommandType = CommandType.StoredProcedure;
            // The list ends at @OptCode, like every method in this file that takes no IsHis.
            DbPara.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2," +
                                    "@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs," +
                                    "@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";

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

            // The result comes only from MultiPrecFilter. This method adds no columns and does no
            // filtering or sorting of its own.
            DataTable dt = this.DAccess.DataTable(DbPara);
            // Dispose runs before the return here too, so the instance is finished once this
            // method returns.
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// Sends the 18-parameter set to the MultiPreCostsFilter query. It has the same parameter
        /// types and numeric arguments as the MultiPrecFilter query.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPreCostsFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
                string RegionSNums, Int64 CustTypeID, Int64 ChargeTypeID, Int32 RoomState, Int64 CustID, Int64 RoomID,
                string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType,
                string OptUserCode, string OptCode)
        {
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPreCostsFilter";
            DbPara.CommandType = CommandType.StoredProcedure;
            // Same 18 names in the same order, with no IsHis.
            DbPara.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2," +
                                        "@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs," +
                                        "@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";

            DbPara.Add("CommID", CommID, SqlDbType.Int);
            // Date bounds are passed as strings declared DateTime, with no check in this method.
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

            // The procedure runs here, and an exception from it skips the Dispose call below.
            DataTable dt = this.DAccess.DataTable(DbPara);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// Calls the MultiPrecStat procedure. Although its name ends in Stat rather than Filter, it
        /// takes exactly the same 18 inputs as the Filter methods, so the difference lies in the
        /// procedure alone.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPrecStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
                string RegionSNums, Int64 CustTypeID, Int64 ChargeTypeID, Int32 RoomState, Int64 CustID, Int64 RoomID,
                string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType,
                string OptUserCode, string OptCode)
        {
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPrecStat";
            DbPara.CommandType = CommandType.StoredProcedure;
            // No IsHis is listed, matching the Add calls below.
            DbPara.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2," +
                                        "@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs," +
                                        "@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";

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
            // OptCode is the final parameter, declared UniqueIdentifier as in every other method.
            DbPara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            // The table shape returned here is set by MultiPrecStat, and this method returns it
            // unchanged.
            DataTable dt = this.DAccess.DataTable(DbPara);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// Calls MultiPrecOffsetStat with the 18-parameter set. Only the procedure name differs
        /// from MultiPrecStat.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPrecOffsetStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
                string RegionSNums, Int64 CustTypeID, Int64 ChargeTypeID, Int32 RoomState, Int64 CustID, Int64 RoomID,
                string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType,
                string OptUserCode, string OptCode)
        {
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPrecOffsetStat";
            DbPara.CommandType = CommandType.StoredProcedure;
            // Same 18 names. Any change to the shared filter set has to be repeated here and in
            // every sibling method.
            DbPara.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2," +
                                        "@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs," +
                                        "@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";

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

            // The query runs through the shared this.DAccess, the only member these methods rely
            // on.
            DataTable dt = this.DAccess.DataTable(DbPara);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// Calls MultiPrecOffsetDelStat, the last of the seven queries without IsHis, using the
        /// same 18 inputs as MultiPrecOffsetStat.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPrecOffsetDelStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
                string RegionSNums, Int64 CustTypeID, Int64 ChargeTypeID, Int32 RoomState, Int64 CustID, Int64 RoomID,
                string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType,
                string OptUserCode, string OptCode)
        {
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPrecOffsetDelStat";
            DbPara.CommandType = CommandType.StoredProcedure;
            // The list ends at @OptCode, like the other six methods without IsHis.
            DbPara.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2," +
                                        "@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs," +
                                        "@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";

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

            // The result is read before Dispose, and dt is what the caller receives.
            DataTable dt = this.DAccess.DataTable(DbPara);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// Calls MultiPrecPeriodFilter, the fourth query that sends IsHis. It adds that value to
        /// the same set that MultiPrecFilter sends.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPrecPeriodFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
                string RegionSNums, Int64 CustTypeID, Int64 ChargeTypeID, Int32 RoomState, Int64 CustID, Int64 RoomID,
                string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType,
                string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPrecPeriodFilter";
            DbPara.CommandType = CommandType.StoredProcedure;
            // Nineteen names, ending with @IsHis, in the same order as the Add calls below.
            DbPara.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2," +
                                        "@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs," +
                                        "@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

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
            // IsHis is added last, as in the other three methods that send it, and is declared
            // SmallInt.
            DbPara.Add("IsHis", IsHis, SqlDbType.SmallInt);

            // The procedure runs here, and its table is returned after the instance is disposed on
            // the next line.
            DataTable dt = this.DAccess.DataTable(DbPara);
            // Dispose ends the instance's use here as well, so a caller needing another of these
            // queries has to call it on an instance that has not yet been disposed.
            this.Dispose();
            return dt;
        }
    }
}
