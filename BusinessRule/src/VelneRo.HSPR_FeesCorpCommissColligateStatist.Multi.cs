/*
 * Wraps a set of SQL Server stored procedures for a combined fee statistics report as methods on
 * the partial class VelneRo. Nearly every method follows one pattern: build a new DbParamters
 * naming a procedure and its typed parameters, run it through DAccess (DataTable for queries,
 * Excute for writes), then call Dispose. The three statistics queries share one six-parameter
 * shape, and the eight filter queries share an eighteen-parameter shape, five of them adding
 * IsHis. The write methods MultiInsUpdate, MultiDeleteMain and MultiUpdateStatist all take a
 * UserCode of up to 20 characters. MultiCutPage is the exception: it pages a view through
 * GetProcCutPages and never calls Dispose.
 */
using System;
using System.Data;
using KernelDev.DataAccess;

namespace BusinessRule
{
  #region 综合统计规则

  public partial class VelneRo
  {
    #region 未缴费统计表

    /// <summary>
    ///     未缴费统计 Proc_HSPR_FeesCorpCommissColligateStatist_PrecStat</summary>
    public DataTable HSPR_FeesCorpCommissColligateStatist_PrecStat(string CommIDs, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int PeriodType)
    {
      // A fresh DbParamters is built on every call, so parameters set for one procedure are never
      // carried into the next call.
      var p = new DbParamters();
      p.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_PrecStat";
      p.CommandType = CommandType.StoredProcedure;
      // Names the six parameters in the same order as the Add calls that follow. CommIDs is one
      // string of up to 2000 characters, so several communities travel as a single text value
      // rather than as separate parameters.
      p.ProcParamters = "@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@PeriodType";
      p.Add("CommIDs", CommIDs, 2000);
      // The four date bounds arrive as strings but are declared as SqlDbType.DateTime, so the date
      // conversion happens at the parameter level rather than in this method.
      p.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
      p.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
      p.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
      p.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
      // PeriodType is an int here, sent as SmallInt, so only values from -32768 to 32767 fit. The
      // insert and filter methods further down take PeriodType as a string of up to 20 characters
      // instead.
      p.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
      // The result set is stored in dt before Dispose is called, so the table returned is the one
      // already read.
      var dt = DAccess.DataTable(p);
      // Dispose is reached only when the query returns without throwing, because no try/finally
      // surrounds the call.
      Dispose();
      return dt;
    }

    #endregion

    #region 预缴租金统计表

    /// <summary>
    ///     预缴租金统计 Proc_HSPR_FeesCorpCommissColligateStatist_PrecOffsetStat</summary>
    public DataTable HSPR_FeesCorpCommissColligateStatist_PrecOffsetStat(string CommIDs, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int PeriodType)
    {
      // Same parameters, types and call sequence as HSPR_FeesCorpCommissColligateStatist_PrecStat;
      // only the procedure name differs. Because the code is duplicated, a parameter change made
      // in one of these three statistics methods is not picked up by the others.
      var p = new DbParamters();
      p.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_PrecOffsetStat";
      p.CommandType = CommandType.StoredProcedure;
      // Must name the same six parameters as the Add calls below, in the same order.
      p.ProcParamters = "@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@PeriodType";
      p.Add("CommIDs", CommIDs, 2000);
      p.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
      p.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
      p.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
      p.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
      p.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
      var dt = DAccess.DataTable(p);
      Dispose();
      return dt;
    }

    #endregion

    #region 预缴租金退费统计表

    /// <summary>
    ///     预缴租金退费统计 Proc_HSPR_FeesCorpCommissColligateStatist_PrecOffsetDelStat</summary>
    public DataTable HSPR_FeesCorpCommissColligateStatist_PrecOffsetDelStat(string CommIDs, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int PeriodType)
    {
      // Third copy of the six-parameter statistics call, differing from PrecStat and
      // PrecOffsetStat only in the procedure name.
      var p = new DbParamters();
      p.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_PrecOffsetDelStat";
      p.CommandType = CommandType.StoredProcedure;
      p.ProcParamters = "@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@PeriodType";
      p.Add("CommIDs", CommIDs, 2000);
      p.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
      p.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
      p.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
      p.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
      p.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
      var dt = DAccess.DataTable(p);
      Dispose();
      return dt;
    }

    #endregion

    #region 综合统计表SQL过滤

    /// <summary>
    ///     综合统计表SQL过滤 Proc_HSPR_FeesCorpCommissColligateStatist_MultiFilter</summary>
    public DataTable HSPR_FeesCorpCommissColligateStatist_MultiFilter(string SQLEx)
    {
      // Takes a single argument, unlike every other query in this file.
      var p = new DbParamters();
      p.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiFilter";
      p.CommandType = CommandType.StoredProcedure;
      p.ProcParamters = "@SQLEx";
      // SQLEx is sent as a parameter value of up to 1000 characters rather than spliced into
      // command text in this method.
      p.Add("SQLEx", SQLEx, 1000);
      var dt = DAccess.DataTable(p);
      Dispose();
      return dt;
    }

    #endregion

    #region 综合统计表插入或更新

    /// <summary>
    ///     综合统计表插入或更新 Proc_HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate</summary>
    public void HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int StatType, long CorpCostID, long CorpStanID, string PeriodType, string FeesType, decimal Amount)
    {
      // Writes one statistics row for the given CommID and UserCode and returns nothing.
      var p = new DbParamters();
      p.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiInsUpdate";
      p.CommandType = CommandType.StoredProcedure;
      // Twelve parameters, listed in the same order as the Add calls below.
      p.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@StatType,@CorpCostID,@CorpStanID,@PeriodType,@FeesType,@Amount";
      p.Add("CommID", CommID, SqlDbType.Int);
      // UserCode, PeriodType and FeesType are each sized at 20 characters. PeriodType is a string
      // here, unlike the SmallInt PeriodType of the first three queries.
      p.Add("UserCode", UserCode, 20);
      p.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
      p.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
      p.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
      p.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
      p.Add("StatType", StatType, SqlDbType.SmallInt);
      // CorpCostID and CorpStanID are long arguments, declared BigInt to match their full range.
      p.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);
      p.Add("CorpStanID", CorpStanID, SqlDbType.BigInt);
      p.Add("PeriodType", PeriodType, 20);
      p.Add("FeesType", FeesType, 20);
      // Amount is declared Decimal with no precision or scale given in this call.
      p.Add("Amount", Amount, SqlDbType.Decimal);
      // Excute runs the procedure for its side effect. Success shows only as the absence of an
      // exception, and an exception also skips the Dispose call below.
      DAccess.Excute(p);
      Dispose();
    }

    #endregion

    #region 综合统计表删除主表记录

    /// <summary>
    ///     综合统计表删除主表记录 Proc_HSPR_FeesCorpCommissColligateStatist_MultiDeleteMain</summary>
    public void HSPR_FeesCorpCommissColligateStatist_MultiDeleteMain(string UserCode)
    {
      // UserCode, sized 20 as in MultiInsUpdate and MultiUpdateStatist, is the only input. The
      // procedure therefore has no other value to select rows by.
      var p = new DbParamters();
      p.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiDeleteMain";
      p.CommandType = CommandType.StoredProcedure;
      p.ProcParamters = "@UserCode";
      p.Add("UserCode", UserCode, 20);
      DAccess.Excute(p);
      Dispose();
    }

    #endregion

    #region 综合统计表生成统计结果

    /// <summary>
    ///     综合统计表生成统计结果 Proc_HSPR_FeesCorpCommissColligateStatist_MultiUpdateStatist</summary>
    public void HSPR_FeesCorpCommissColligateStatist_MultiUpdateStatist(string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int IsPrec)
    {
      // Passes only the user key, the four date bounds and IsPrec. No CommID or amount is sent,
      // unlike MultiInsUpdate.
      var p = new DbParamters();
      p.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiUpdateStatist";
      p.CommandType = CommandType.StoredProcedure;
      p.ProcParamters = "@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@IsPrec";
      p.Add("UserCode", UserCode, 20);
      p.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
      p.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
      p.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
      p.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
      // IsPrec is an int sent as SmallInt, so only values from -32768 to 32767 fit.
      p.Add("IsPrec", IsPrec, SqlDbType.SmallInt);
      // Like the other write methods, this returns nothing, so callers learn of failure only
      // through an exception.
      DAccess.Excute(p);
      Dispose();
    }

    #endregion

    #region 综合统计表SQL过滤分页

    /// <summary>
    ///     综合统计表SQL过滤分页 view_HSPR_FeesCorpCommissColligateStatist_Filter</summary>
    public DataTable HSPR_FeesCorpCommissColligateStatist_MultiCutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
    {
      // dt starts null and is replaced by whatever GetProcCutPages returns, null included.
      DataTable dt = null;
      // 视图或表名
      string v_Tab = "view_HSPR_FeesCorpCommissColligateStatist_Filter";
      // 返回的字段列表
      string v_Fld = "*";
      // 排序栏名
      string v_OrderColumnName = "StatID";
      // 排列方式
      int v_Asc = 0;
      // 条件 (不用写where谓词)
      string v_Cdt = "";
      // 关键Id
      string v_IdFld = "StatID";
      // v_Counts is passed by value, so the total row count reaches the caller only through the
      // Counts out parameter, never through this local.
      int v_Counts = 0;
      // The condition starts as one space before SQLEx is added. For example, SQLEx " and StatID >
      // 5" yields a condition of two spaces followed by "and StatID > 5".
      v_Cdt = " ";
      // SQLEx is appended verbatim with no checks. A null SQLEx leaves just the single space,
      // because C# string concatenation treats null as empty.
      v_Cdt += SQLEx;
      // The argument order differs from this method's own signature: Counts goes before pageCount,
      // and PageSize precedes PageNo. Both out values are filled by GetProcCutPages. Unlike the
      // other methods here, no Dispose call follows.
      dt = GetProcCutPages(out Counts, out pageCount, v_Tab, v_Fld, PageSize, PageNo, v_OrderColumnName, v_Asc, v_Cdt, v_IdFld, v_Counts);
      return dt;
    }

    #endregion

    #region 综合统计表条件查询客户应付信息

    /// <summary>
    ///     综合统计表条件查询客户应付信息 Proc_HSPR_FeesCorpCommissColligateStatist_MultiDueFilter</summary>
    public DataTable HSPR_FeesCorpCommissColligateStatist_MultiDueFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
    {
      // Returns the rows the procedure selects for one CommID, a single int, rather than the
      // CommIDs list string used by the first three queries.
      var p = new DbParamters();
      p.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiDueFilter";
      p.CommandType = CommandType.StoredProcedure;
      // Eighteen parameters, identical in name, order and type to MultiPaidFilter and
      // MultiAdvancePaidFilter; only the procedure name differs between the three.
      p.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
      p.Add("CommID", CommID, SqlDbType.Int);
      p.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
      p.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
      p.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
      p.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
      p.Add("RegionSNum", RegionSNum, SqlDbType.Int);
      p.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
      p.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
      // RoomState is an int argument declared BigInt, so every int value fits the declared type.
      p.Add("RoomState", RoomState, SqlDbType.BigInt);
      p.Add("CustID", CustID, SqlDbType.BigInt);
      p.Add("RoomID", RoomID, SqlDbType.BigInt);
      // BuildSNums and CarparkIDs each travel as one string of up to 2000 characters, like CommIDs
      // in the statistics queries.
      p.Add("BuildSNums", BuildSNums, 2000);
      p.Add("CarparkIDs", CarparkIDs, 2000);
      p.Add("ListType", ListType, SqlDbType.SmallInt);
      p.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
      // PeriodType is a string of up to 20 characters here, as in MultiInsUpdate.
      p.Add("PeriodType", PeriodType, 20);
      p.Add("OptUserCode", OptUserCode, 20);
      // OptCode is a string declared as UniqueIdentifier, the SQL Server GUID type.
      p.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
      var dt = DAccess.DataTable(p);
      Dispose();
      return dt;
    }

    #endregion

    #region 综合统计表条件查询收款信息

    /// <summary>
    ///     综合统计表条件查询收款信息 Proc_HSPR_FeesCorpCommissColligateStatist_MultiPaidFilter</summary>
    public DataTable HSPR_FeesCorpCommissColligateStatist_MultiPaidFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
    {
      // Same eighteen parameters and sequence as MultiDueFilter; only the procedure name differs.
      var p = new DbParamters();
      p.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiPaidFilter";
      p.CommandType = CommandType.StoredProcedure;
      // The name list and the Add calls below must stay in the same order, as in MultiDueFilter.
      p.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
      p.Add("CommID", CommID, SqlDbType.Int);
      p.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
      p.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
      p.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
      p.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
      p.Add("RegionSNum", RegionSNum, SqlDbType.Int);
      p.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
      p.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
      p.Add("RoomState", RoomState, SqlDbType.BigInt);
      p.Add("CustID", CustID, SqlDbType.BigInt);
      p.Add("RoomID", RoomID, SqlDbType.BigInt);
      p.Add("BuildSNums", BuildSNums, 2000);
      p.Add("CarparkIDs", CarparkIDs, 2000);
      p.Add("ListType", ListType, SqlDbType.SmallInt);
      p.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
      p.Add("PeriodType", PeriodType, 20);
      p.Add("OptUserCode", OptUserCode, 20);
      p.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
      var dt = DAccess.DataTable(p);
      Dispose();
      return dt;
    }

    #endregion

    #region 综合统计表条件查询预缴租金信息

    /// <summary>
    ///     综合统计表条件查询预缴租金信息 Proc_HSPR_FeesCorpCommissColligateStatist_MultiAdvancePaidFilter</summary>
    public DataTable HSPR_FeesCorpCommissColligateStatist_MultiAdvancePaidFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
    {
      // Third copy of the eighteen-parameter filter call, differing from MultiDueFilter only in
      // the procedure name.
      var p = new DbParamters();
      p.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiAdvancePaidFilter";
      p.CommandType = CommandType.StoredProcedure;
      p.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
      p.Add("CommID", CommID, SqlDbType.Int);
      p.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
      p.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
      p.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
      p.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
      p.Add("RegionSNum", RegionSNum, SqlDbType.Int);
      p.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
      p.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
      p.Add("RoomState", RoomState, SqlDbType.BigInt);
      p.Add("CustID", CustID, SqlDbType.BigInt);
      p.Add("RoomID", RoomID, SqlDbType.BigInt);
      p.Add("BuildSNums", BuildSNums, 2000);
      p.Add("CarparkIDs", CarparkIDs, 2000);
      p.Add("ListType", ListType, SqlDbType.SmallInt);
      p.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
      p.Add("PeriodType", PeriodType, 20);
      p.Add("OptUserCode", OptUserCode, 20);
      p.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
      // Dispose runs after the table is read, as in the other filter queries.
      var dt = DAccess.DataTable(p);
      Dispose();
      return dt;
    }

    #endregion

    #region 综合统计表条件查询预收金额信息

    /// <summary>
    ///     综合统计表条件查询预收金额信息 Proc_HSPR_FeesCorpCommissColligateStatist_MultiPrecReceFilter</summary>
    public DataTable HSPR_FeesCorpCommissColligateStatist_MultiPrecReceFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
    {
      // Adds IsHis as a nineteenth parameter after OptCode. This method and the four filter
      // methods below it share this nineteen-parameter shape.
      var p = new DbParamters();
      p.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiPrecReceFilter";
      p.CommandType = CommandType.StoredProcedure;
      // The list ends with @IsHis, matching the final Add call.
      p.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
      p.Add("CommID", CommID, SqlDbType.Int);
      p.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
      p.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
      p.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
      p.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
      p.Add("RegionSNum", RegionSNum, SqlDbType.Int);
      p.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
      p.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
      p.Add("RoomState", RoomState, SqlDbType.BigInt);
      p.Add("CustID", CustID, SqlDbType.BigInt);
      p.Add("RoomID", RoomID, SqlDbType.BigInt);
      p.Add("BuildSNums", BuildSNums, 2000);
      p.Add("CarparkIDs", CarparkIDs, 2000);
      p.Add("ListType", ListType, SqlDbType.SmallInt);
      p.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
      p.Add("PeriodType", PeriodType, 20);
      p.Add("OptUserCode", OptUserCode, 20);
      p.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
      // IsHis is an int sent as SmallInt, so only values from -32768 to 32767 fit.
      p.Add("IsHis", IsHis, SqlDbType.SmallInt);
      var dt = DAccess.DataTable(p);
      Dispose();
      return dt;
    }

    #endregion

    #region 综合统计表条件查询预收抵扣信息

    /// <summary>
    ///     综合统计表条件查询预收抵扣信息 Proc_HSPR_FeesCorpCommissColligateStatist_MultiPrecOffsetFilter</summary>
    public DataTable HSPR_FeesCorpCommissColligateStatist_MultiPrecOffsetFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
    {
      // Same nineteen parameters as MultiPrecReceFilter, including IsHis; only the procedure name
      // differs.
      var p = new DbParamters();
      p.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiPrecOffsetFilter";
      p.CommandType = CommandType.StoredProcedure;
      p.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
      p.Add("CommID", CommID, SqlDbType.Int);
      p.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
      p.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
      p.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
      p.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
      p.Add("RegionSNum", RegionSNum, SqlDbType.Int);
      p.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
      p.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
      p.Add("RoomState", RoomState, SqlDbType.BigInt);
      p.Add("CustID", CustID, SqlDbType.BigInt);
      p.Add("RoomID", RoomID, SqlDbType.BigInt);
      p.Add("BuildSNums", BuildSNums, 2000);
      p.Add("CarparkIDs", CarparkIDs, 2000);
      p.Add("ListType", ListType, SqlDbType.SmallInt);
      p.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
      p.Add("PeriodType", PeriodType, 20);
      p.Add("OptUserCode", OptUserCode, 20);
      p.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
      // IsHis is the last parameter here too, sent as SmallInt.
      p.Add("IsHis", IsHis, SqlDbType.SmallInt);
      var dt = DAccess.DataTable(p);
      Dispose();
      return dt;
    }

    #endregion

    #region 综合统计表条件查询预收抵扣退费信息

    /// <summary>
    ///     综合统计表条件查询预收抵扣退费信息 Proc_HSPR_FeesCorpCommissColligateStatist_MultiPrecOffsetDelFilter</summary>
    public DataTable HSPR_FeesCorpCommissColligateStatist_MultiPrecOffsetDelFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
    {
      // Nineteen-parameter copy differing from MultiPrecOffsetFilter only in the procedure name.
      var p = new DbParamters();
      p.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiPrecOffsetDelFilter";
      p.CommandType = CommandType.StoredProcedure;
      p.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
      p.Add("CommID", CommID, SqlDbType.Int);
      p.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
      p.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
      p.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
      p.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
      p.Add("RegionSNum", RegionSNum, SqlDbType.Int);
      p.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
      p.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
      p.Add("RoomState", RoomState, SqlDbType.BigInt);
      p.Add("CustID", CustID, SqlDbType.BigInt);
      p.Add("RoomID", RoomID, SqlDbType.BigInt);
      p.Add("BuildSNums", BuildSNums, 2000);
      p.Add("CarparkIDs", CarparkIDs, 2000);
      p.Add("ListType", ListType, SqlDbType.SmallInt);
      p.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
      p.Add("PeriodType", PeriodType, 20);
      p.Add("OptUserCode", OptUserCode, 20);
      p.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
      // Passes IsHis as SmallInt, as in the other nineteen-parameter filter methods.
      p.Add("IsHis", IsHis, SqlDbType.SmallInt);
      var dt = DAccess.DataTable(p);
      Dispose();
      return dt;
    }

    #endregion

    #region 综合统计表条件查询豁免抵扣支出信息

    /// <summary>
    ///     综合统计表条件查询豁免抵扣支出信息 Proc_HSPR_FeesCorpCommissColligateStatist_MultiWaivOffsetFilter</summary>
    public DataTable HSPR_FeesCorpCommissColligateStatist_MultiWaivOffsetFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
    {
      // Nineteen-parameter filter call with the same sequence as MultiPrecReceFilter; only the
      // procedure name changes.
      var p = new DbParamters();
      p.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiWaivOffsetFilter";
      p.CommandType = CommandType.StoredProcedure;
      p.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
      p.Add("CommID", CommID, SqlDbType.Int);
      p.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
      p.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
      p.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
      p.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
      p.Add("RegionSNum", RegionSNum, SqlDbType.Int);
      p.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
      p.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
      p.Add("RoomState", RoomState, SqlDbType.BigInt);
      p.Add("CustID", CustID, SqlDbType.BigInt);
      p.Add("RoomID", RoomID, SqlDbType.BigInt);
      p.Add("BuildSNums", BuildSNums, 2000);
      p.Add("CarparkIDs", CarparkIDs, 2000);
      p.Add("ListType", ListType, SqlDbType.SmallInt);
      p.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
      p.Add("PeriodType", PeriodType, 20);
      p.Add("OptUserCode", OptUserCode, 20);
      p.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
      // IsHis is added last, sent as SmallInt.
      p.Add("IsHis", IsHis, SqlDbType.SmallInt);
      var dt = DAccess.DataTable(p);
      Dispose();
      return dt;
    }

    #endregion

    #region 综合统计表条件查询豁免抵扣支出退费信息

    /// <summary>
    ///     综合统计表条件查询豁免抵扣支出退费信息 Proc_HSPR_FeesCorpCommissColligateStatist_MultiWaivOffsetDelFilter</summary>
    public DataTable HSPR_FeesCorpCommissColligateStatist_MultiWaivOffsetDelFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
    {
      // Last of the nineteen-parameter filter methods, identical to MultiWaivOffsetFilter except
      // for the procedure name.
      var p = new DbParamters();
      p.CommandText = "Proc_HSPR_FeesCorpCommissColligateStatist_MultiWaivOffsetDelFilter";
      p.CommandType = CommandType.StoredProcedure;
      p.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
      p.Add("CommID", CommID, SqlDbType.Int);
      p.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
      p.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
      p.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
      p.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
      p.Add("RegionSNum", RegionSNum, SqlDbType.Int);
      p.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
      p.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
      p.Add("RoomState", RoomState, SqlDbType.BigInt);
      p.Add("CustID", CustID, SqlDbType.BigInt);
      p.Add("RoomID", RoomID, SqlDbType.BigInt);
      p.Add("BuildSNums", BuildSNums, 2000);
      p.Add("CarparkIDs", CarparkIDs, 2000);
      p.Add("ListType", ListType, SqlDbType.SmallInt);
      p.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
      p.Add("PeriodType", PeriodType, 20);
      p.Add("OptUserCode", OptUserCode, 20);
      p.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
      // IsHis is the final parameter, sent as SmallInt.
      p.Add("IsHis", IsHis, SqlDbType.SmallInt);
      var dt = DAccess.DataTable(p);
      // As in every DAccess-based method here, Dispose follows only a call that returns without
      // throwing.
      Dispose();
      return dt;
    }

    #endregion
  }

  #endregion
}
