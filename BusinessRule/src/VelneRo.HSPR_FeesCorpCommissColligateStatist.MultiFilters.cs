/*
 * Each public method here runs one stored procedure and returns its rows as a DataTable. The
 * procedure's name is the method's own name with Proc_ in front. Every method follows one fixed
 * sequence: build a DbParamters, set the procedure name and command type, set the ordered
 * parameter-name list, add each value with its SQL type, run it through DAccess.DataTable, then
 * call Dispose on this instance before returning. All eleven pass the same report filters:
 * community, two date ranges, region, customer and room keys, building and car-park strings, list
 * and period settings, and operator codes. Three of them also pass a trailing IsHis flag.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;

namespace BusinessRule
{
   public partial class VelneRo
   {
       /// <summary>   
       ///（欠费汇总表） 查询过滤-多条款账退款统计
       /// </summary>   
       public DataTable HSPR_FeesCorpCommissColligateStatist_MultiRefundFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, Int64 CustTypeID,
          Int64 ChargeTypeID, int RoomState, Int64 CustID, Int64 RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
       {
           // A new DbParamters is created on every call and held only in this local, so values
           // added for one query cannot carry over into the next call on the same instance.
           KernelDev.DataAccess.DbParamters dbParameter = new KernelDev.DataAccess.DbParamters();
           // This string alone decides which database procedure runs. Renaming the C# method
           // leaves it unchanged, and a spelling mismatch with the database shows up only when the
           // query executes.
           dbParameter.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiRefundFilter";
           dbParameter.CommandType = CommandType.StoredProcedure;
           // The comma-separated names follow the same order as the Add calls below, nineteen in
           // this method. When a filter is added, removed or reordered, edit this list, the Add
           // calls and the procedure signature together so they stay in step.
           dbParameter.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
           dbParameter.Add("CommID", CommID, SqlDbType.Int);
           // The four date bounds come in as strings and are declared DateTime. This method does
           // no parsing or range check, so text that cannot become a date fails only further down
           // in the data layer.
           dbParameter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
           dbParameter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
           dbParameter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
           dbParameter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
           // RegionSNum is an int sent as Int. CustTypeID, ChargeTypeID, CustID and RoomID are
           // Int64 and go out as BigInt, which matches their C# width, so no value is narrowed.
           dbParameter.Add("RegionSNum", RegionSNum, SqlDbType.Int);
           dbParameter.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
           dbParameter.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
           // RoomState is a C# int but is declared BigInt here. Every int fits in BigInt, so the
           // value passes unchanged; MultiSurplusFilter and MultiPayPrecAccountStat declare the
           // same argument as Int.
           dbParameter.Add("RoomState", RoomState, SqlDbType.BigInt);
           dbParameter.Add("CustID", CustID, SqlDbType.BigInt);
           dbParameter.Add("RoomID", RoomID, SqlDbType.BigInt);
           // BuildSNums and CarparkIDs each arrive as one string. They use the Add overload whose
           // third argument is the number 2000 instead of a SqlDbType, and no splitting of the
           // string happens here.
           dbParameter.Add("BuildSNums", BuildSNums, 2000);
           dbParameter.Add("CarparkIDs", CarparkIDs, 2000);
           // ListType and FeesDateType are C# ints declared SmallInt, so callers must keep them
           // between -32768 and 32767. For example, 1 or 2 fits, while 40000 does not fit the
           // declared type.
           dbParameter.Add("ListType", ListType, SqlDbType.SmallInt);
           dbParameter.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
           dbParameter.Add("PeriodType", PeriodType, 20);
           dbParameter.Add("OptUserCode", OptUserCode, 20);
           // OptCode is carried as a string but declared UniqueIdentifier, so it has to be text
           // that converts to a GUID.
           dbParameter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
           // IsHis is the final parameter here and in MultiPrecRefundFilter and
           // MultiPayPrecAccountStat only. It is also SmallInt, so the same -32768 to 32767 range
           // applies.
           dbParameter.Add("IsHis", IsHis, SqlDbType.SmallInt);
           // This is the only line that reaches the database, and every filter added above goes
           // with it in one request.
           DataTable dt = DAccess.DataTable(dbParameter);
           // Dispose runs only when DAccess.DataTable returns normally. With no try/finally, an
           // exception from the query skips this line and reaches the caller.
           this.Dispose();
           return dt;
       }
       /// <summary>   
       ///（欠费汇总表） 查询过滤-多预退款统计
       /// </summary>   
       public DataTable HSPR_FeesCorpCommissColligateStatist_MultiPrecRefundFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, Int64 CustTypeID,
          Int64 ChargeTypeID, int RoomState, Int64 CustID, Int64 RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
       {
           // The arguments match MultiRefundFilter exactly, including IsHis. Only the procedure
           // name on the next line differs, so a signature change in one of these two usually
           // belongs in the other as well.
           KernelDev.DataAccess.DbParamters dbParameter = new KernelDev.DataAccess.DbParamters();
           dbParameter.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiPrecRefundFilter";
           dbParameter.CommandType = CommandType.StoredProcedure;
           // Again nineteen names with @IsHis last. The count and order must equal the nineteen
           // Add calls that follow.
           dbParameter.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
           dbParameter.Add("CommID", CommID, SqlDbType.Int);
           // FeeDueDate1 and FeeDueDate2 go through untouched. Neither their order nor whether the
           // first is earlier than the second is checked here.
           dbParameter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
           dbParameter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
           dbParameter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
           dbParameter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
           dbParameter.Add("RegionSNum", RegionSNum, SqlDbType.Int);
           dbParameter.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
           dbParameter.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
           // As in MultiRefundFilter, RoomState is widened from int to BigInt.
           dbParameter.Add("RoomState", RoomState, SqlDbType.BigInt);
           dbParameter.Add("CustID", CustID, SqlDbType.BigInt);
           dbParameter.Add("RoomID", RoomID, SqlDbType.BigInt);
           // The two numbered Add calls for building and car-park filters mirror MultiRefundFilter
           // exactly, so both methods send these strings the same way.
           dbParameter.Add("BuildSNums", BuildSNums, 2000);
           dbParameter.Add("CarparkIDs", CarparkIDs, 2000);
           dbParameter.Add("ListType", ListType, SqlDbType.SmallInt);
           dbParameter.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
           dbParameter.Add("PeriodType", PeriodType, 20);
           dbParameter.Add("OptUserCode", OptUserCode, 20);
           dbParameter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
           // IsHis closes the list here as well. Dropping it from either the names above or this
           // Add would leave the two out of step.
           dbParameter.Add("IsHis", IsHis, SqlDbType.SmallInt);
           DataTable dt = DAccess.DataTable(dbParameter);
           // The order is the same as in every method in this file: query first, then Dispose,
           // then return the table.
           this.Dispose();
           return dt;
       }
       /// <summary>   
       ///（欠费汇总表） 查询过滤-多支出统计
       /// </summary>   
       public DataTable HSPR_FeesCorpCommissColligateStatist_MultiExpenseFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, Int64 CustTypeID,
          Int64 ChargeTypeID, int RoomState, Int64 CustID, Int64 RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
       {
           // This method and the six after it, through MultiSurplusFilter, take eighteen arguments
           // and no IsHis flag.
           KernelDev.DataAccess.DbParamters dbParameter = new KernelDev.DataAccess.DbParamters();
           dbParameter.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiExpenseFilter";
           dbParameter.CommandType = CommandType.StoredProcedure;
           // Eighteen names ending at @OptCode. Adding @IsHis here without a matching Add, or the
           // reverse, would break the one-to-one pairing the other methods keep.
           dbParameter.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
           dbParameter.Add("CommID", CommID, SqlDbType.Int);
           dbParameter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
           dbParameter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
           // ChargeDate1 and ChargeDate2 are bound the same way as the fee due dates. FeesDateType
           // is passed along without being read here, so any choice between the two ranges happens
           // inside the procedure.
           dbParameter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
           dbParameter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
           dbParameter.Add("RegionSNum", RegionSNum, SqlDbType.Int);
           dbParameter.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
           dbParameter.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
           dbParameter.Add("RoomState", RoomState, SqlDbType.BigInt);
           dbParameter.Add("CustID", CustID, SqlDbType.BigInt);
           dbParameter.Add("RoomID", RoomID, SqlDbType.BigInt);
           dbParameter.Add("BuildSNums", BuildSNums, 2000);
           dbParameter.Add("CarparkIDs", CarparkIDs, 2000);
           // ListType is forwarded as received. This method applies no default, mapping or
           // validation to it.
           dbParameter.Add("ListType", ListType, SqlDbType.SmallInt);
           dbParameter.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
           dbParameter.Add("PeriodType", PeriodType, 20);
           dbParameter.Add("OptUserCode", OptUserCode, 20);
           // With no IsHis, OptCode is the last parameter both here and at the end of the name
           // list above.
           dbParameter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
           DataTable dt = DAccess.DataTable(dbParameter);
           this.Dispose();
           return dt;
       }
       /// <summary>   
       ///（欠费汇总表） 查询过滤-多支出冲红统计
       /// </summary>   
       public DataTable HSPR_FeesCorpCommissColligateStatist_MultiExpenseRedoFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, Int64 CustTypeID,
          Int64 ChargeTypeID, int RoomState, Int64 CustID, Int64 RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
       {
           // The argument list is identical to MultiExpenseFilter, and the two differ only in the
           // procedure they call.
           KernelDev.DataAccess.DbParamters dbParameter = new KernelDev.DataAccess.DbParamters();
           dbParameter.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiExpenseRedoFilter";
           dbParameter.CommandType = CommandType.StoredProcedure;
           // The eighteen names here match the Add order below exactly, the same set
           // MultiExpenseFilter uses.
           dbParameter.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
           dbParameter.Add("CommID", CommID, SqlDbType.Int);
           dbParameter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
           dbParameter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
           dbParameter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
           dbParameter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
           dbParameter.Add("RegionSNum", RegionSNum, SqlDbType.Int);
           dbParameter.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
           dbParameter.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
           // RoomState is again declared BigInt in this method.
           dbParameter.Add("RoomState", RoomState, SqlDbType.BigInt);
           dbParameter.Add("CustID", CustID, SqlDbType.BigInt);
           dbParameter.Add("RoomID", RoomID, SqlDbType.BigInt);
           dbParameter.Add("BuildSNums", BuildSNums, 2000);
           dbParameter.Add("CarparkIDs", CarparkIDs, 2000);
           dbParameter.Add("ListType", ListType, SqlDbType.SmallInt);
           dbParameter.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
           dbParameter.Add("PeriodType", PeriodType, 20);
           dbParameter.Add("OptUserCode", OptUserCode, 20);
           dbParameter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
           // The table is returned as DAccess.DataTable gives it. There is no null or row-count
           // check, so an empty result goes straight to the caller.
           DataTable dt = DAccess.DataTable(dbParameter);
           this.Dispose();
           return dt;
       }
       /// <summary>   
       ///（欠费汇总表） 查询过滤-多预收款统计
       /// </summary>   
       public DataTable HSPR_FeesCorpCommissColligateStatist_MultiPrecFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, Int64 CustTypeID,
          Int64 ChargeTypeID, int RoomState, Int64 CustID, Int64 RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
       {
           // Same eighteen-argument shape as the expense methods, sent to a different procedure.
           KernelDev.DataAccess.DbParamters dbParameter = new KernelDev.DataAccess.DbParamters();
           dbParameter.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiPrecFilter";
           dbParameter.CommandType = CommandType.StoredProcedure;
           // When editing this list, compare it against the Add calls below; a name left here
           // without a matching Add, or the reverse, breaks the pairing.
           dbParameter.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
           dbParameter.Add("CommID", CommID, SqlDbType.Int);
           // No default is put in place of a null date string. Whatever the caller passes is what
           // the data layer receives.
           dbParameter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
           dbParameter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
           dbParameter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
           dbParameter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
           dbParameter.Add("RegionSNum", RegionSNum, SqlDbType.Int);
           dbParameter.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
           dbParameter.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
           dbParameter.Add("RoomState", RoomState, SqlDbType.BigInt);
           dbParameter.Add("CustID", CustID, SqlDbType.BigInt);
           dbParameter.Add("RoomID", RoomID, SqlDbType.BigInt);
           // The building and car-park filters stay whole strings. Any parsing of multiple entries
           // is left to code below this method.
           dbParameter.Add("BuildSNums", BuildSNums, 2000);
           dbParameter.Add("CarparkIDs", CarparkIDs, 2000);
           dbParameter.Add("ListType", ListType, SqlDbType.SmallInt);
           dbParameter.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
           dbParameter.Add("PeriodType", PeriodType, 20);
           dbParameter.Add("OptUserCode", OptUserCode, 20);
           dbParameter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
           // As elsewhere, DAccess.DataTable is the single call that reaches the database in this
           // method.
           DataTable dt = DAccess.DataTable(dbParameter);
           this.Dispose();
           return dt;
       }
       /// <summary>   
       ///（欠费汇总表） 查询过滤-多预收款各费项统计
       /// </summary>   
       public DataTable HSPR_FeesCorpCommissColligateStatist_MultiPreCostsFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, Int64 CustTypeID,
          Int64 ChargeTypeID, int RoomState, Int64 CustID, Int64 RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
       {
           // Same eighteen arguments and order as MultiPrecFilter, sent to its own procedure.
           KernelDev.DataAccess.DbParamters dbParameter = new KernelDev.DataAccess.DbParamters();
           dbParameter.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiPreCostsFilter";
           dbParameter.CommandType = CommandType.StoredProcedure;
           // The name list ends at @OptCode, matching the eighteen Add calls that follow.
           dbParameter.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
           dbParameter.Add("CommID", CommID, SqlDbType.Int);
           dbParameter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
           dbParameter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
           dbParameter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
           dbParameter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
           dbParameter.Add("RegionSNum", RegionSNum, SqlDbType.Int);
           dbParameter.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
           dbParameter.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
           dbParameter.Add("RoomState", RoomState, SqlDbType.BigInt);
           dbParameter.Add("CustID", CustID, SqlDbType.BigInt);
           // RoomID is an Int64 sent as BigInt, so callers can pass full 64-bit keys without
           // narrowing.
           dbParameter.Add("RoomID", RoomID, SqlDbType.BigInt);
           dbParameter.Add("BuildSNums", BuildSNums, 2000);
           dbParameter.Add("CarparkIDs", CarparkIDs, 2000);
           dbParameter.Add("ListType", ListType, SqlDbType.SmallInt);
           dbParameter.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
           dbParameter.Add("PeriodType", PeriodType, 20);
           // PeriodType and OptUserCode use the same numbered Add overload as BuildSNums, with 20
           // where those use 2000.
           dbParameter.Add("OptUserCode", OptUserCode, 20);
           dbParameter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
           // Only the query result leaves this method. The parameter object is discarded once the
           // method returns.
           DataTable dt = DAccess.DataTable(dbParameter);
           this.Dispose();
           return dt;
       }
       /// <summary>   
       ///（欠费汇总表） 查询过滤-多抵账统计
       /// </summary>   
       public DataTable HSPR_FeesCorpCommissColligateStatist_MultiPrecStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, Int64 CustTypeID,
          Int64 ChargeTypeID, int RoomState, Int64 CustID, Int64 RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
       {
           // Another eighteen-argument wrapper. Its parameter list matches the Multi…Filter
           // methods even though the name ends in Stat.
           KernelDev.DataAccess.DbParamters dbParameter = new KernelDev.DataAccess.DbParamters();
           dbParameter.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiPrecStat";
           dbParameter.CommandType = CommandType.StoredProcedure;
           // This name list is identical to the other eighteen-parameter methods, so copying it
           // between them is safe only while the Add calls match too.
           dbParameter.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
           dbParameter.Add("CommID", CommID, SqlDbType.Int);
           dbParameter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
           dbParameter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
           dbParameter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
           dbParameter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
           dbParameter.Add("RegionSNum", RegionSNum, SqlDbType.Int);
           dbParameter.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
           dbParameter.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
           // RoomState is still declared BigInt in this method.
           dbParameter.Add("RoomState", RoomState, SqlDbType.BigInt);
           dbParameter.Add("CustID", CustID, SqlDbType.BigInt);
           dbParameter.Add("RoomID", RoomID, SqlDbType.BigInt);
           dbParameter.Add("BuildSNums", BuildSNums, 2000);
           dbParameter.Add("CarparkIDs", CarparkIDs, 2000);
           dbParameter.Add("ListType", ListType, SqlDbType.SmallInt);
           dbParameter.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
           dbParameter.Add("PeriodType", PeriodType, 20);
           dbParameter.Add("OptUserCode", OptUserCode, 20);
           dbParameter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
           // There is no try/catch around the query, so a failing procedure raises straight to the
           // caller and Dispose is skipped.
           DataTable dt = DAccess.DataTable(dbParameter);
           this.Dispose();
           return dt;
       }

       /// <summary>   
       ///（欠费汇总表） 查询过滤-多预收款抵账统计
       /// </summary>   
       public DataTable HSPR_FeesCorpCommissColligateStatist_MultiPrecOffsetStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, Int64 CustTypeID,
          Int64 ChargeTypeID, int RoomState, Int64 CustID, Int64 RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
       {
           // Same argument set as MultiPrecStat, pointed at the offset procedure.
           KernelDev.DataAccess.DbParamters dbParameter = new KernelDev.DataAccess.DbParamters();
           dbParameter.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiPrecOffsetStat";
           dbParameter.CommandType = CommandType.StoredProcedure;
           // The eighteen names, in the same order as the Add calls below.
           dbParameter.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
           dbParameter.Add("CommID", CommID, SqlDbType.Int);
           dbParameter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
           dbParameter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
           dbParameter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
           dbParameter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
           dbParameter.Add("RegionSNum", RegionSNum, SqlDbType.Int);
           dbParameter.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
           dbParameter.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
           // The BigInt declaration for RoomState continues here, the same as in the methods
           // above.
           dbParameter.Add("RoomState", RoomState, SqlDbType.BigInt);
           dbParameter.Add("CustID", CustID, SqlDbType.BigInt);
           dbParameter.Add("RoomID", RoomID, SqlDbType.BigInt);
           dbParameter.Add("BuildSNums", BuildSNums, 2000);
           dbParameter.Add("CarparkIDs", CarparkIDs, 2000);
           dbParameter.Add("ListType", ListType, SqlDbType.SmallInt);
           dbParameter.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
           dbParameter.Add("PeriodType", PeriodType, 20);
           dbParameter.Add("OptUserCode", OptUserCode, 20);
           dbParameter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
           // Like every method here, this returns one DataTable and does not shape or merge the
           // rows.
           DataTable dt = DAccess.DataTable(dbParameter);
           this.Dispose();
           return dt;
       }

       /// <summary>   
       ///（欠费汇总表） 查询过滤-多预收款抵账撤销统计
       /// </summary>   
       public DataTable HSPR_FeesCorpCommissColligateStatist_MultiPrecOffsetDelStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, Int64 CustTypeID,
          Int64 ChargeTypeID, int RoomState, Int64 CustID, Int64 RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
       {
           // This takes the same eighteen arguments as MultiPrecOffsetStat, and only the procedure
           // name differs.
           KernelDev.DataAccess.DbParamters dbParameter = new KernelDev.DataAccess.DbParamters();
           dbParameter.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiPrecOffsetDelStat";
           dbParameter.CommandType = CommandType.StoredProcedure;
           // The eighteen names must stay aligned with the Add calls that follow.
           dbParameter.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
           dbParameter.Add("CommID", CommID, SqlDbType.Int);
           dbParameter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
           dbParameter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
           dbParameter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
           dbParameter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
           dbParameter.Add("RegionSNum", RegionSNum, SqlDbType.Int);
           dbParameter.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
           dbParameter.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
           // RoomState is declared BigInt, as in MultiPrecOffsetStat.
           dbParameter.Add("RoomState", RoomState, SqlDbType.BigInt);
           dbParameter.Add("CustID", CustID, SqlDbType.BigInt);
           dbParameter.Add("RoomID", RoomID, SqlDbType.BigInt);
           dbParameter.Add("BuildSNums", BuildSNums, 2000);
           dbParameter.Add("CarparkIDs", CarparkIDs, 2000);
           dbParameter.Add("ListType", ListType, SqlDbType.SmallInt);
           dbParameter.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
           dbParameter.Add("PeriodType", PeriodType, 20);
           dbParameter.Add("OptUserCode", OptUserCode, 20);
           dbParameter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
           // The results come back from the procedure named just above, with no filtering or
           // post-processing in C#.
           DataTable dt = DAccess.DataTable(dbParameter);
           this.Dispose();
           return dt;
       }
       /// <summary>   
       ///（欠费汇总表） 查询过滤-多结余统计
       /// </summary>   
       public DataTable HSPR_FeesCorpCommissColligateStatist_MultiSurplusFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, Int64 CustTypeID,
          Int64 ChargeTypeID, int RoomState, Int64 CustID, Int64 RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
       {
           // This is the last eighteen-argument method with no IsHis. It is also where RoomState's
           // declared type changes.
           KernelDev.DataAccess.DbParamters dbParameter = new KernelDev.DataAccess.DbParamters();
           dbParameter.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiSurplusFilter";
           dbParameter.CommandType = CommandType.StoredProcedure;
           // The eighteen names match the Add order below.
           dbParameter.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
           dbParameter.Add("CommID", CommID, SqlDbType.Int);
           dbParameter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
           dbParameter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
           dbParameter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
           dbParameter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
           dbParameter.Add("RegionSNum", RegionSNum, SqlDbType.Int);
           dbParameter.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
           dbParameter.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
           // RoomState is declared Int here, matching its C# type, while the nine methods above
           // declare it BigInt. Either way the same integer value is sent.
           dbParameter.Add("RoomState", RoomState, SqlDbType.Int);
           dbParameter.Add("CustID", CustID, SqlDbType.BigInt);
           dbParameter.Add("RoomID", RoomID, SqlDbType.BigInt);
           dbParameter.Add("BuildSNums", BuildSNums, 2000);
           dbParameter.Add("CarparkIDs", CarparkIDs, 2000);
           dbParameter.Add("ListType", ListType, SqlDbType.SmallInt);
           dbParameter.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
           dbParameter.Add("PeriodType", PeriodType, 20);
           dbParameter.Add("OptUserCode", OptUserCode, 20);
           // With no IsHis, OptCode closes the parameters here too.
           dbParameter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
           // The query and cleanup sequence is unchanged from the other methods.
           DataTable dt = DAccess.DataTable(dbParameter);
           this.Dispose();
           return dt;
       }
       /// <summary>   
       ///（欠费汇总表） 查询过滤-账户预存款统计
       /// </summary>   
       public DataTable HSPR_FeesCorpCommissColligateStatist_MultiPayPrecAccountStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, Int64 CustTypeID,
          Int64 ChargeTypeID, int RoomState, Int64 CustID, Int64 RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode,int IsHis)
       {
           // Nineteen arguments, with IsHis last after OptCode like the two refund methods, but
           // with RoomState declared Int as in MultiSurplusFilter.
           KernelDev.DataAccess.DbParamters dbParameter = new KernelDev.DataAccess.DbParamters();
           dbParameter.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiPayPrecAccountStat";
           dbParameter.CommandType = CommandType.StoredProcedure;
           // @IsHis is the nineteenth name and must stay paired with the final Add call below.
           dbParameter.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
           dbParameter.Add("CommID", CommID, SqlDbType.Int);
           dbParameter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
           dbParameter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
           dbParameter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
           dbParameter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
           dbParameter.Add("RegionSNum", RegionSNum, SqlDbType.Int);
           dbParameter.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
           dbParameter.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
           // RoomState is declared Int, the same as in MultiSurplusFilter.
           dbParameter.Add("RoomState", RoomState, SqlDbType.Int);
           dbParameter.Add("CustID", CustID, SqlDbType.BigInt);
           dbParameter.Add("RoomID", RoomID, SqlDbType.BigInt);
           dbParameter.Add("BuildSNums", BuildSNums, 2000);
           dbParameter.Add("CarparkIDs", CarparkIDs, 2000);
           dbParameter.Add("ListType", ListType, SqlDbType.SmallInt);
           dbParameter.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
           dbParameter.Add("PeriodType", PeriodType, 20);
           dbParameter.Add("OptUserCode", OptUserCode, 20);
           dbParameter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
           // IsHis is declared SmallInt and forwarded untouched. Callers must keep it within the
           // SmallInt range.
           dbParameter.Add("IsHis", IsHis, SqlDbType.SmallInt);
           DataTable dt = DAccess.DataTable(dbParameter);
           // Dispose runs only on the success path, after the table is obtained and before it is
           // returned.
           this.Dispose();
           return dt;
       }


   }
}
