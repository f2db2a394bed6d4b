/*
 * Each method in this part runs one stored procedure for a fee report filter and returns its
 * result set as a DataTable. All of them follow the same steps: build a new DbParamters, name the
 * procedure, list the parameter names in ProcParamters, add each value with its SQL type, fetch
 * through DAccess.DataTable, call the class's Dispose, and return the table. The first seven
 * methods send the same eighteen filter values. The last four also send IsHis, for nineteen. Apart
 * from DAccess and Dispose, the methods share no state, so any one of them can be called without
 * calling another first.
 */
using System;
using KernelDev.DataAccess;
using System.Data;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 收费明细层级统计对应过滤表报表

        //业委过滤查询明细层级费用统计表
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiExpenseRedoFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            // A new DbParamters is built on every call, so no parameter from an earlier report
            // call on this instance is reused here.
            DbParamters Params = new DbParamters();
            // The procedure name matches the method name after the "Proc_" prefix. With
            // CommandType.StoredProcedure, the text is treated as the name of a procedure to run,
            // not as a SQL statement.
            Params.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiExpenseRedoFilter";
            Params.CommandType = System.Data.CommandType.StoredProcedure;
            // This lists the same eighteen names, in the same order, as the Add calls below.
            // Adding, removing or renaming a parameter needs the same change in both places and in
            // the procedure itself.
            Params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
            // CommID and RegionSNum are C# ints sent as Int, so their types match exactly.
            Params.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // The four date bounds arrive as strings but are declared DateTime. This method does
            // not parse, trim or check them, and passes an empty or null string on to Add
            // unchanged.
            Params.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            Params.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            Params.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            // Values typed long go out as BigInt, the 64-bit SQL Server integer, so every C# long
            // value fits without loss.
            Params.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            Params.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            // RoomState is a C# int but is declared BigInt in this method. Every int value fits in
            // a BigInt, so no value is cut off.
            Params.Add("RoomState", RoomState, System.Data.SqlDbType.BigInt);
            Params.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Params.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            // BuildSNums and CarparkIDs each go as one string value, with the number 2000 instead
            // of a SqlDbType. The method does not split or validate the list inside the string.
            Params.Add("BuildSNums", BuildSNums, 2000);
            Params.Add("CarparkIDs", CarparkIDs, 2000);
            // ListType and FeesDateType are C# ints declared SmallInt. The SQL Server smallint
            // range is -32768 to 32767, narrower than the int passed in.
            Params.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            Params.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            // PeriodType and OptUserCode use the same numeric overload as the ID lists, here with
            // 20.
            Params.Add("PeriodType", PeriodType, 20);
            Params.Add("OptUserCode", OptUserCode, 20);
            // OptCode is a string declared UniqueIdentifier. No format check happens here, so text
            // that is not a GUID reaches DbParamters as it is.
            Params.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);

            // The procedure's result set is returned as the DataTable. This method adds no rows,
            // columns or sorting of its own.
            DataTable ReturnValue = DAccess.DataTable(Params);

            // Dispose comes after the table has been read into ReturnValue, so the query has
            // finished before the class's Dispose runs. Moving the call above the query would run
            // Dispose before the procedure executes.
            Dispose();
            return ReturnValue;
        }

        //业委过滤查询预收层级费用统计表
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiPrecFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            // The steps match the method above, with a fresh parameter set per call.
            DbParamters Params = new DbParamters();
            // This procedure name is the only difference from the method above; the parameter list
            // and every declared type are the same.
            Params.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiPrecFilter";
            Params.CommandType = System.Data.CommandType.StoredProcedure;
            // Same eighteen names in the same order as the Add calls. Keep the two in step when
            // editing.
            Params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
            Params.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // The date strings are passed through unchecked, as in the method above.
            Params.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            Params.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            Params.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            Params.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            Params.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            // RoomState is declared BigInt here as well.
            Params.Add("RoomState", RoomState, System.Data.SqlDbType.BigInt);
            Params.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Params.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            // The two ID list strings are sent whole, with the number 2000.
            Params.Add("BuildSNums", BuildSNums, 2000);
            Params.Add("CarparkIDs", CarparkIDs, 2000);
            Params.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            Params.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            Params.Add("PeriodType", PeriodType, 20);
            Params.Add("OptUserCode", OptUserCode, 20);
            // OptCode is sent as UniqueIdentifier from a string, with no check in this method.
            Params.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);

            // Returns whatever result set the prepaid filter procedure produces.
            DataTable ReturnValue = DAccess.DataTable(Params);

            // Dispose runs only after the table is held in ReturnValue, as in the other methods.
            Dispose();
            return ReturnValue;
        }

        /// <summary>
        /// 业委过滤预收明细
        /// </summary>
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiPreCostsFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            // A new parameter set is built per call, so nothing carries over from the two methods
            // above.
            DbParamters Params = new DbParamters();
            // Only the procedure name differs from the two methods above; every declared type is
            // the same.
            Params.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiPreCostsFilter";
            Params.CommandType = System.Data.CommandType.StoredProcedure;
            // Eighteen names, in the same order as the Add calls that follow.
            Params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
            Params.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // Date bounds stay strings declared as DateTime, and are not converted here.
            Params.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            Params.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            Params.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            Params.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            Params.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            // RoomState goes as BigInt, as in the two methods above.
            Params.Add("RoomState", RoomState, System.Data.SqlDbType.BigInt);
            Params.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Params.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            // BuildSNums and CarparkIDs use the numeric overload with 2000.
            Params.Add("BuildSNums", BuildSNums, 2000);
            Params.Add("CarparkIDs", CarparkIDs, 2000);
            Params.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            // FeesDateType goes as SmallInt, like ListType on the line above.
            Params.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            Params.Add("PeriodType", PeriodType, 20);
            Params.Add("OptUserCode", OptUserCode, 20);
            Params.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);

            // The fetched table is returned unchanged to the caller.
            DataTable ReturnValue = DAccess.DataTable(Params);

            // Dispose is called after the fetch and before the return.
            Dispose();
            return ReturnValue;
        }

        //业委过滤查询预收层级统计表
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiPrecStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            // This method repeats the parameter build of the filter methods above for a different
            // procedure.
            DbParamters Params = new DbParamters();
            // The procedure name is the one change from the earlier methods; the parameter names,
            // order and types are the same.
            Params.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiPrecStat";
            Params.CommandType = System.Data.CommandType.StoredProcedure;
            // The parameter list matches the Add sequence, eighteen entries.
            Params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
            Params.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // The date strings go through without parsing.
            Params.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            Params.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            Params.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            Params.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            Params.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            // RoomState is declared BigInt.
            Params.Add("RoomState", RoomState, System.Data.SqlDbType.BigInt);
            Params.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Params.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            // The ID list strings are sent as single values with 2000.
            Params.Add("BuildSNums", BuildSNums, 2000);
            Params.Add("CarparkIDs", CarparkIDs, 2000);
            Params.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            Params.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            Params.Add("PeriodType", PeriodType, 20);
            Params.Add("OptUserCode", OptUserCode, 20);
            // OptCode is declared UniqueIdentifier.
            Params.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);

            // Returns the statistic rows exactly as the procedure produces them.
            DataTable ReturnValue = DAccess.DataTable(Params);

            // Dispose follows the fetch, as in every method here.
            Dispose();
            return ReturnValue;
        }

        //业委过滤查询预收冲销层级统计表
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiPrecOffsetStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            // Same construction again, with a fresh DbParamters.
            DbParamters Params = new DbParamters();
            // Only this procedure name sets this method apart from the one above.
            Params.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiPrecOffsetStat";
            Params.CommandType = System.Data.CommandType.StoredProcedure;
            // Eighteen names in the same order as the Add calls; both lists must change together.
            Params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
            Params.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // FeeDueDate1 and FeeDueDate2 are strings declared DateTime, with no check here.
            Params.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            Params.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            Params.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            Params.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            Params.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            // RoomState goes as BigInt, as in the five methods above.
            Params.Add("RoomState", RoomState, System.Data.SqlDbType.BigInt);
            Params.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Params.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            // The two ID lists are sent whole, with 2000.
            Params.Add("BuildSNums", BuildSNums, 2000);
            Params.Add("CarparkIDs", CarparkIDs, 2000);
            Params.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            Params.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            Params.Add("PeriodType", PeriodType, 20);
            Params.Add("OptUserCode", OptUserCode, 20);
            // OptCode goes as UniqueIdentifier.
            Params.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);

            // The table returned by DAccess is passed back without changes.
            DataTable ReturnValue = DAccess.DataTable(Params);

            // Dispose runs after the result is held in ReturnValue.
            Dispose();
            return ReturnValue;
        }

        //业委过滤查询预收冲销删除层级统计表
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiPrecOffsetDelStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            // This method builds the same parameter set as the method above for a different
            // procedure.
            DbParamters Params = new DbParamters();
            // The procedure name is the only change; every parameter and type matches the method
            // above.
            Params.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiPrecOffsetDelStat";
            Params.CommandType = System.Data.CommandType.StoredProcedure;
            // Eighteen names, kept in step with the Add calls below.
            Params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
            Params.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // The date bounds are passed as strings with no check.
            Params.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            Params.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            Params.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            Params.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            Params.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            // RoomState is still declared BigInt here; the next method switches to Int.
            Params.Add("RoomState", RoomState, System.Data.SqlDbType.BigInt);
            Params.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Params.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            // Both ID lists are sent with the number 2000.
            Params.Add("BuildSNums", BuildSNums, 2000);
            Params.Add("CarparkIDs", CarparkIDs, 2000);
            Params.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            Params.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            Params.Add("PeriodType", PeriodType, 20);
            Params.Add("OptUserCode", OptUserCode, 20);
            Params.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);

            // The result set goes back to the caller unchanged.
            DataTable ReturnValue = DAccess.DataTable(Params);

            // Dispose comes after the fetch.
            Dispose();
            return ReturnValue;
        }

        //业委过滤查询预收溢缴层级统计表
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiSurplusFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            // The parameter build is the same as above, except for the RoomState type.
            DbParamters Params = new DbParamters();
            // This procedure is the first one here that receives RoomState as Int rather than
            // BigInt.
            Params.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiSurplusFilter";
            Params.CommandType = System.Data.CommandType.StoredProcedure;
            // The same eighteen names, in the same order as the Add calls.
            Params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
            Params.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // The date strings go through unchecked.
            Params.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            Params.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            Params.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            Params.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            Params.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            // RoomState is declared Int here, matching its C# type. The methods below do the same,
            // while the six above use BigInt, so keep each method matched to its own procedure
            // when editing.
            Params.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            Params.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Params.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            // The ID list strings are sent whole, with 2000.
            Params.Add("BuildSNums", BuildSNums, 2000);
            Params.Add("CarparkIDs", CarparkIDs, 2000);
            Params.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            Params.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            Params.Add("PeriodType", PeriodType, 20);
            Params.Add("OptUserCode", OptUserCode, 20);
            // OptCode is declared UniqueIdentifier.
            Params.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);

            // The table comes back exactly as the procedure produces it.
            DataTable ReturnValue = DAccess.DataTable(Params);

            // Dispose runs after the table is read into ReturnValue.
            Dispose();
            return ReturnValue;
        }


        //业委过滤查询预交费科目统计
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiPayPrecAccountStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode,int IsHis)
        {
            // From here on, each method takes a nineteenth value, IsHis, after the shared
            // eighteen.
            DbParamters Params = new DbParamters();
            // The procedure name sets the report. This and the three methods below pass the same
            // nineteen parameters.
            Params.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiPayPrecAccountStat";
            Params.CommandType = System.Data.CommandType.StoredProcedure;
            // This list ends with @IsHis, matching the extra Add call at the end. A procedure
            // declared without IsHis would not match this list.
            Params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            Params.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // The date strings are passed unchecked, as in the earlier methods.
            Params.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            Params.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            Params.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            Params.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            Params.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            // RoomState goes as Int, as in the method above.
            Params.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            Params.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Params.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            // Both ID list strings use the numeric overload with 2000.
            Params.Add("BuildSNums", BuildSNums, 2000);
            Params.Add("CarparkIDs", CarparkIDs, 2000);
            Params.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            Params.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            Params.Add("PeriodType", PeriodType, 20);
            Params.Add("OptUserCode", OptUserCode, 20);
            Params.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            // IsHis is a C# int sent as SmallInt, which holds -32768 to 32767. The method passes
            // the value through without checking it.
            Params.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);

            // The result set is returned to the caller unchanged.
            DataTable ReturnValue = DAccess.DataTable(Params);

            // Dispose follows the fetch and comes before the return.
            Dispose();
            return ReturnValue;
        }

        //业委过滤查询预交费实收统计
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiPayPrecPaidStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Same nineteen-parameter build as the method above, with a fresh DbParamters.
            DbParamters Params = new DbParamters();
            // Only this procedure name differs from the method above.
            Params.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiPayPrecPaidStat";
            Params.CommandType = System.Data.CommandType.StoredProcedure;
            // Nineteen names, ending with @IsHis, in step with the Add calls.
            Params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            Params.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // The date strings go through without parsing.
            Params.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            Params.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            Params.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            Params.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            Params.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            // RoomState is declared Int.
            Params.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            Params.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Params.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            // The ID lists are sent as single strings with 2000.
            Params.Add("BuildSNums", BuildSNums, 2000);
            Params.Add("CarparkIDs", CarparkIDs, 2000);
            Params.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            Params.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            Params.Add("PeriodType", PeriodType, 20);
            Params.Add("OptUserCode", OptUserCode, 20);
            Params.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            // IsHis goes last as SmallInt, matching its place at the end of ProcParamters.
            Params.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);


            // The table is fetched with all nineteen values set.
            DataTable ReturnValue = DAccess.DataTable(Params);

            // Dispose comes only after ReturnValue is set.
            Dispose();
            return ReturnValue;
        }

        //业委过滤查询预交费减收统计
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiPayPrecRefundStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // The nineteen-parameter build is repeated for a different procedure.
            DbParamters Params = new DbParamters();
            // The procedure name is the only difference from the two methods above.
            Params.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiPayPrecRefundStat";
            Params.CommandType = System.Data.CommandType.StoredProcedure;
            // The list ends with @IsHis; keep it in step with the Add calls.
            Params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            Params.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // Date bounds are passed as strings with no check.
            Params.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            Params.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            Params.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            Params.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            Params.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            // RoomState goes as Int.
            Params.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            Params.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Params.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            // The ID list strings are sent with 2000.
            Params.Add("BuildSNums", BuildSNums, 2000);
            Params.Add("CarparkIDs", CarparkIDs, 2000);
            Params.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            Params.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            Params.Add("PeriodType", PeriodType, 20);
            Params.Add("OptUserCode", OptUserCode, 20);
            Params.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            // IsHis is sent as SmallInt, as in the two methods above.
            Params.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);

            // The rows come back unchanged from the procedure.
            DataTable ReturnValue = DAccess.DataTable(Params);

            // Dispose is called after the fetch.
            Dispose();
            return ReturnValue;
        }

        //业委过滤查询预交费冲销统计
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiPayOffsetPreStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // This is the last of the nineteen-parameter methods, built the same way as the three
            // above.
            DbParamters Params = new DbParamters();
            // Only this procedure name differs from the three methods above.
            Params.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiPayOffsetPreStat";
            Params.CommandType = System.Data.CommandType.StoredProcedure;
            // Nineteen names, with @IsHis last, in the same order as the Add calls below.
            Params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            Params.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // The date strings are passed through without conversion in this method.
            Params.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            Params.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            Params.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            Params.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            Params.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            // RoomState goes as Int, matching its C# type.
            Params.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            Params.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Params.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            // BuildSNums and CarparkIDs are sent whole, with 2000.
            Params.Add("BuildSNums", BuildSNums, 2000);
            Params.Add("CarparkIDs", CarparkIDs, 2000);
            Params.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            Params.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            Params.Add("PeriodType", PeriodType, 20);
            Params.Add("OptUserCode", OptUserCode, 20);
            Params.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            // IsHis closes the parameter set as SmallInt.
            Params.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);


            // The procedure runs with all nineteen values, and its result set becomes the return
            // value.
            DataTable ReturnValue = DAccess.DataTable(Params);

            // As in every method here, Dispose runs after the table is fetched and before it is
            // returned.
            Dispose();
            return ReturnValue;
        }
        #endregion
    }
}
