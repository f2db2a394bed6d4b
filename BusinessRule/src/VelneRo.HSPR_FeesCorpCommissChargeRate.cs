/*
 * Each public method wraps one stored procedure whose name is the method name with "Proc_" in
 * front: it builds a fresh DbParamters, sets the procedure name and a comma-separated list of
 * parameter names, adds each argument with a SQL type or size, and runs it through DAccess.
 * Methods that return rows call DAccess.DataTable; HSPR_CostItemOpt_CorpInsert,
 * HSPR_FeesCorpCommissChargeRate_InsUpdateOne and HSPR_FeesCorpCommissChargeRate_MultiDeleteMain
 * call DAccess.Excute and return nothing. Every method then calls Dispose on its own instance
 * before returning. DAccess and Dispose are members of the partial class VelneRo declared
 * elsewhere, so each method depends on that shared instance state.
 */
using System;
using System.Data;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 表面费用(公司提成计费频率视图)预冲销费用 过滤合并 返回(生成“公司提成计费临时”)
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissChargeRate_PrecOffsetFilter(string CommIDs,
            string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
            int PeriodType, long CorpCostID, string CostCode, int IsHis)
        {
            // A new DbParamters is created on every call, so no parameter values carry over from
            // one call to the next. The procedure name, the name list and the typed values all go
            // on this one object.
            DbParamters PamPase = new DbParamters();
            // The procedure name is the method name with the "Proc_" prefix. Renaming either side
            // without the other breaks the link between this method and the procedure it runs.
            PamPase.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_PrecOffsetFilter";
            PamPase.CommandType = CommandType.StoredProcedure;
            // This list holds nine names, each written with "@", and the nine Add calls below use
            // the same names without "@". A parameter added to the procedure needs a new entry
            // here and a matching Add call.
            PamPase.ProcParamters = "@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@PeriodType,@CorpCostID,@CostCode,@IsHis";
            // CommIDs is a string declared with size 2000, whereas the Multi methods and the
            // single-row insert take one int CommID. A value longer than 2000 characters does not
            // fit the declared size.
            PamPase.Add("CommIDs", CommIDs, 2000);
            // All four date bounds arrive as strings but are declared as DateTime parameters. The
            // strings must therefore be in a form that the data layer can turn into a date.
            PamPase.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PamPase.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PamPase.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PamPase.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // PeriodType is an int here but is sent as SmallInt, so only values from -32768 to
            // 32767 fit. For example, 40000 is a valid C# int that is out of range for this
            // parameter.
            PamPase.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            // CorpCostID is a long and is passed as BigInt, so its full 64-bit range fits without
            // narrowing.
            PamPase.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);
            // CostCode is declared with size 20, so a code longer than 20 characters does not fit.
            PamPase.Add("CostCode", CostCode, 20);
            // IsHis is an int sent as SmallInt. Only the four Offset filter methods and three of
            // the Multi methods (PrecRece, PrecRefund, PrecOffset) take this argument.
            PamPase.Add("IsHis", IsHis, SqlDbType.SmallInt);
            // The procedure runs here and its result set comes back as a DataTable, which the
            // caller receives unchanged.
            DataTable dt = DAccess.DataTable(PamPase);
            // Dispose runs only after DataTable returns. With no try/finally around the call, an
            // exception from the data access skips Dispose and reaches the caller.
            Dispose();
            return dt;
        }

        /// <summary>
        /// 表面费用(公司提成计费频率视图)预冲销费用 过滤合并 返回(生成“公司提成计费临时”) 使用此
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissChargeRate_PrecOffsetDelFilter(string CommIDs,
            string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
            int PeriodType, long CorpCostID, string CostCode, int IsHis)
        {
            // Apart from the procedure name, the arguments, the nine-name list, the types and the
            // sizes are identical to HSPR_FeesCorpCommissChargeRate_PrecOffsetFilter. Any change
            // to one parameter set usually has to be copied to the other.
            DbParamters PamPase = new DbParamters();
            PamPase.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_PrecOffsetDelFilter";
            PamPase.CommandType = CommandType.StoredProcedure;
            // The list names the same nine parameters in the same order as the filter above, so
            // both procedures must accept this exact set.
            PamPase.ProcParamters = "@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@PeriodType,@CorpCostID,@CostCode,@IsHis";
            PamPase.Add("CommIDs", CommIDs, 2000);
            PamPase.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PamPase.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PamPase.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PamPase.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            PamPase.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            PamPase.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);
            PamPase.Add("CostCode", CostCode, 20);
            PamPase.Add("IsHis", IsHis, SqlDbType.SmallInt);
            // As in the other query methods, the DataTable from the procedure is returned as-is,
            // with no filtering or checks in C#.
            DataTable dt = DAccess.DataTable(PamPase);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 表面费用(公司提成计费频率视图)豁免冲销费用 过滤合并 返回(生成“公司提成计费临时”)
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissChargeRate_WaivOffsetFilter(string CommIDs,
            string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
            int PeriodType, long CorpCostID, string CostCode, int IsHis)
        {
            DbParamters PamPase = new DbParamters();
            // Only the procedure name differs from the Prec variants. The parameter list, the
            // types and the sizes are the same nine.
            PamPase.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_WaivOffsetFilter";
            PamPase.CommandType = CommandType.StoredProcedure;
            PamPase.ProcParamters = "@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@PeriodType,@CorpCostID,@CostCode,@IsHis";
            // The same 2000-character string limit applies to CommIDs here as in the Prec
            // variants.
            PamPase.Add("CommIDs", CommIDs, 2000);
            PamPase.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PamPase.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PamPase.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PamPase.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            PamPase.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            PamPase.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);
            PamPase.Add("CostCode", CostCode, 20);
            PamPase.Add("IsHis", IsHis, SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(PamPase);
            // Dispose follows the query here too, and is skipped if the query throws.
            Dispose();
            return dt;
        }

        /// <summary>
        /// 表面费用(公司提成计费频率视图)豁免冲销费用 过滤合并 返回(生成“公司提成计费临时”) 使用此
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissChargeRate_WaivOffsetDelFilter(string CommIDs,
            string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
            int PeriodType, long CorpCostID, string CostCode, int IsHis)
        {
            DbParamters PamPase = new DbParamters();
            // This is the fourth procedure sharing the nine-parameter shape. Together with the
            // three methods above, it is the group of methods that take IsHis.
            PamPase.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_WaivOffsetDelFilter";
            PamPase.CommandType = CommandType.StoredProcedure;
            PamPase.ProcParamters = "@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@PeriodType,@CorpCostID,@CostCode,@IsHis";
            PamPase.Add("CommIDs", CommIDs, 2000);
            PamPase.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PamPase.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PamPase.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PamPase.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            PamPase.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            PamPase.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);
            PamPase.Add("CostCode", CostCode, 20);
            PamPase.Add("IsHis", IsHis, SqlDbType.SmallInt);
            // The returned DataTable comes straight from the procedure.
            DataTable dt = DAccess.DataTable(PamPase);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 获取公司提成计费临时过滤费用(应收/预收计算与统计)
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissChargeRate_PrecFilter(string CommIDs,
            string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
            int PeriodType, long CorpCostID,string CostCode)
        {
            // This method and the three Stat methods below take eight arguments. They have the
            // same shape as the Offset filters but without IsHis.
            DbParamters PamPase = new DbParamters();
            PamPase.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_PrecFilter";
            PamPase.CommandType = CommandType.StoredProcedure;
            // The list has eight names, with no "@IsHis". Adding IsHis here would also need a new
            // method argument and a matching Add call.
            PamPase.ProcParamters = "@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@PeriodType,@CorpCostID,@CostCode";
            PamPase.Add("CommIDs", CommIDs, 2000);
            PamPase.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PamPase.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PamPase.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PamPase.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            PamPase.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            PamPase.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);
            // CostCode is the last parameter in both the name list and the Add order, with the
            // same 20-character size as elsewhere.
            PamPase.Add("CostCode", CostCode, 20);
            DataTable dt = DAccess.DataTable(PamPase);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 获取公司提成计费临时过滤费用(应收前期费用)
        /// </summary>
        public DataTable HSPR_FeesCorpCommissChargeRate_PreCostsFilter(string CommIDs,
            string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
            int PeriodType, long CorpCostID, string CostCode)
        {
            DbParamters PamPase = new DbParamters();
            // Only the procedure name differs from HSPR_FeesCorpCommissChargeRate_PrecFilter. The
            // eight arguments, the types and the sizes match exactly.
            PamPase.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_PreCostsFilter";
            PamPase.CommandType = CommandType.StoredProcedure;
            PamPase.ProcParamters = "@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@PeriodType,@CorpCostID,@CostCode";
            PamPase.Add("CommIDs", CommIDs, 2000);
            PamPase.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PamPase.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PamPase.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PamPase.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            PamPase.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            PamPase.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);
            PamPase.Add("CostCode", CostCode, 20);
            // The result set is returned to the caller with no further shaping in C#.
            DataTable dt = DAccess.DataTable(PamPase);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 获取在[公司提成计费临时]过滤下 按房间客户统计 返回(应收预收统计)
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissChargeRate_PrecStat(string CommIDs,
            string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
            int PeriodType, long CorpCostID, string CostCode)
        {
            DbParamters PamPase = new DbParamters();
            // This Stat method sends the same eight parameters as PrecFilter. Any difference in
            // the returned columns or rows comes only from the procedure it names.
            PamPase.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_PrecStat";
            PamPase.CommandType = CommandType.StoredProcedure;
            PamPase.ProcParamters = "@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@PeriodType,@CorpCostID,@CostCode";
            PamPase.Add("CommIDs", CommIDs, 2000);
            PamPase.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PamPase.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PamPase.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PamPase.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            PamPase.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            PamPase.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);
            PamPase.Add("CostCode", CostCode, 20);
            // DataTable returns whatever the procedure selects, including an empty table if the
            // procedure selects no rows.
            DataTable dt = DAccess.DataTable(PamPase);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 获取在[公司提成计费临时]过滤下 按房间客户统计 返回(预收冲销统计)
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissChargeRate_PrecOffsetStat(string CommIDs,
            string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
            int PeriodType, long CorpCostID, string CostCode)
        {
            DbParamters PamPase = new DbParamters();
            // This method uses the same eight-parameter shape, and the procedure name is again its
            // only difference from PrecStat.
            PamPase.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_PrecOffsetStat";
            PamPase.CommandType = CommandType.StoredProcedure;
            PamPase.ProcParamters = "@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@PeriodType,@CorpCostID,@CostCode";
            PamPase.Add("CommIDs", CommIDs, 2000);
            PamPase.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PamPase.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PamPase.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PamPase.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            PamPase.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            PamPase.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);
            PamPase.Add("CostCode", CostCode, 20);
            // As in every query method here, Dispose follows this call, so the instance is not
            // used again inside the method after the result is fetched.
            DataTable dt = DAccess.DataTable(PamPase);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 获取在[公司提成计费临时]过滤下 按房间客户统计(删除) 返回(预收冲销统计)
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissChargeRate_PrecOffsetDelStat(string CommIDs,
            string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
            int PeriodType, long CorpCostID, string CostCode)
        {
            DbParamters PamPase = new DbParamters();
            // This is the last of the eight-parameter methods, and the procedure name is the only
            // change.
            PamPase.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_PrecOffsetDelStat";
            PamPase.CommandType = CommandType.StoredProcedure;
            PamPase.ProcParamters = "@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@PeriodType,@CorpCostID,@CostCode";
            PamPase.Add("CommIDs", CommIDs, 2000);
            PamPase.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PamPase.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PamPase.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PamPase.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            PamPase.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            PamPase.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);
            PamPase.Add("CostCode", CostCode, 20);
            // The table is returned unchanged after the procedure runs.
            DataTable dt = DAccess.DataTable(PamPase);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 插入[公司提成计费临时]单条补充主题费用
        /// </summary>
        public void HSPR_CostItemOpt_CorpInsert(int CommID, long CorpCostID,
            string OptUserCode, string OptCode)
        {
            DbParamters PamPase = new DbParamters();
            // Unlike the filter methods, this one takes a single int CommID and no date range. Its
            // four parameters identify a row by CommID and CorpCostID and tag it with the operator
            // codes.
            PamPase.CommandText = "Proc_HSPR_CostItemOpt_CorpInsert";
            PamPase.CommandType = CommandType.StoredProcedure;
            PamPase.ProcParamters = "@CommID,@CorpCostID,@OptUserCode,@OptCode";
            // CommID is sent as Int, so it covers the full C# int range, unlike the SmallInt
            // parameters.
            PamPase.Add("CommID", CommID, SqlDbType.Int);
            PamPase.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);
            // OptUserCode is declared with size 20, the same size UserCode has in the delete and
            // insert-or-update methods.
            PamPase.Add("OptUserCode", OptUserCode, 20);
            // OptCode arrives as a string but is typed UniqueIdentifier, so it has to be text that
            // the data layer can read as a GUID.
            PamPase.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // Excute is used instead of DataTable, so any rows or output the procedure produces
            // are not returned to the caller.
            DAccess.Excute(PamPase);
            // Dispose follows the non-query call in the same way it follows the query calls.
            Dispose();
        }

        /// <summary>
        /// (公司提成计费频率视图)保存或更新
        /// </summary>
        public void HSPR_FeesCorpCommissChargeRate_InsUpdateOne(int CommID, string UserCode,
            string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
            int ChargeRateType, long CorpCostID, string PeriodType, string FeesType, decimal Amount)
        {
            DbParamters PamPase = new DbParamters();
            PamPase.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_InsUpdateOne";
            PamPase.CommandType = CommandType.StoredProcedure;
            // The list has eleven names, matching the eleven arguments. The date parameters sit in
            // the same relative position as in the filter methods.
            PamPase.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@ChargeRateType,@CorpCostID,@PeriodType,@FeesType,@Amount";
            PamPase.Add("CommID", CommID, SqlDbType.Int);
            // UserCode is declared with size 20, the same size that
            // HSPR_FeesCorpCommissChargeRate_MultiDeleteMain uses for its single parameter.
            PamPase.Add("UserCode", UserCode, 20);
            PamPase.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PamPase.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PamPase.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PamPase.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // ChargeRateType is an int sent as SmallInt, so it has the same -32768 to 32767 range
            // as the other SmallInt parameters.
            PamPase.Add("ChargeRateType", ChargeRateType, SqlDbType.SmallInt);
            PamPase.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);
            // In this method and in the Multi methods, PeriodType is a string of size 20. In the
            // filter and Stat methods it is an int sent as SmallInt, so the two kinds of call are
            // not interchangeable.
            PamPase.Add("PeriodType", PeriodType, 20);
            // FeesType is a free string limited to 20 characters. Its accepted values are not
            // checked in C#.
            PamPase.Add("FeesType", FeesType, 20);
            // Amount is passed as Decimal with no precision or scale set in this call.
            PamPase.Add("Amount", Amount, SqlDbType.Decimal);
            // Excute runs the procedure without reading any result back.
            DAccess.Excute(PamPase);
            Dispose();
        }

        /// <summary>
        /// 删除[公司提成计费临时]
        /// </summary>
        public void HSPR_FeesCorpCommissChargeRate_MultiDeleteMain(string UserCode)
        {
            DbParamters PamPase = new DbParamters();
            PamPase.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_MultiDeleteMain";
            PamPase.CommandType = CommandType.StoredProcedure;
            PamPase.ProcParamters = "@UserCode";
            // UserCode is the only input, so whatever rows the procedure removes are selected by
            // this one 20-character value.
            PamPase.Add("UserCode", UserCode, 20);
            // Nothing comes back to the caller, so whether any rows matched cannot be seen here.
            DAccess.Excute(PamPase);
            Dispose();
        }

        /// <summary>
        /// 生成[公司提成计费临时]-应收费用
        /// </summary>
        public DataTable HSPR_FeesCorpCommissChargeRate_MultiPaidFilter(int CommID,
            string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
            int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, string RoomStates, 
            int ListType, string PeriodType, string OptUserCode, string OptCode)
        {
            DbParamters PamPase = new DbParamters();
            // This method and the five Multi methods that follow share a fourteen-argument core: a
            // single CommID, four date bounds, building, region, customer type, charge type, room
            // states, list type, period type and the two operator codes.
            PamPase.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_MultiPaidFilter";
            PamPase.CommandType = CommandType.StoredProcedure;
            // The list gives FeeDueDate1 through ChargeDate2 right after @CommID, but the Add
            // calls below add BuildSNum through RoomStates first. Each name in the list has
            // exactly one Add with the same name, so keep the names identical when editing either
            // place.
            PamPase.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomStates,@ListType,@PeriodType,@OptUserCode,@OptCode";
            PamPase.Add("CommID", CommID, SqlDbType.Int);
            // BuildSNum and RegionSNum are sent as Int. CustTypeID and ChargeTypeID are sent as
            // BigInt because they are long in C#.
            PamPase.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            PamPase.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            PamPase.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            PamPase.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // RoomStates is a single string with declared size 1000, so all room states passed in
            // one call must fit in 1000 characters.
            PamPase.Add("RoomStates", RoomStates, 1000);
            PamPase.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PamPase.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PamPase.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PamPase.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // ListType is an int sent as SmallInt and has the same -32768 to 32767 limit.
            PamPase.Add("ListType", ListType, SqlDbType.SmallInt);
            PamPase.Add("PeriodType", PeriodType, 20);
            PamPase.Add("OptUserCode", OptUserCode, 20);
            // OptCode must be a GUID-shaped string, as in HSPR_CostItemOpt_CorpInsert.
            PamPase.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // This call returns a DataTable, unlike the non-query insert above.
            DataTable dt = DAccess.DataTable(PamPase);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 生成[公司提成计费临时]-应收前期费用
        /// </summary>
        public DataTable HSPR_FeesCorpCommissChargeRate_MultiAdvancePaidFilter(int CommID,
            string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
            int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, string RoomStates,
            int ListType, string PeriodType, string OptUserCode, string OptCode)
        {
            DbParamters PamPase = new DbParamters();
            // The argument list, the types and the sizes are the same as in
            // HSPR_FeesCorpCommissChargeRate_MultiPaidFilter, and only the procedure name changes.
            PamPase.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_MultiAdvancePaidFilter";
            PamPase.CommandType = CommandType.StoredProcedure;
            // This list has the same fourteen names in the same order as MultiPaidFilter, and the
            // Add calls again follow a different order from the list.
            PamPase.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomStates,@ListType,@PeriodType,@OptUserCode,@OptCode";
            PamPase.Add("CommID", CommID, SqlDbType.Int);
            PamPase.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            PamPase.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            PamPase.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            PamPase.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            PamPase.Add("RoomStates", RoomStates, 1000);
            PamPase.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PamPase.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PamPase.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PamPase.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            PamPase.Add("ListType", ListType, SqlDbType.SmallInt);
            PamPase.Add("PeriodType", PeriodType, 20);
            PamPase.Add("OptUserCode", OptUserCode, 20);
            PamPase.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // The DataTable from the procedure goes back to the caller unchanged.
            DataTable dt = DAccess.DataTable(PamPase);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 生成[公司提成计费临时]-预收费用
        /// </summary>
        public DataTable HSPR_FeesCorpCommissChargeRate_MultiPrecReceFilter(int CommID,
            string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
            int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, string RoomStates,
            int ListType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters PamPase = new DbParamters();
            // This method and MultiPrecRefundFilter and MultiPrecOffsetFilter add IsHis as a
            // fifteenth argument to the shared fourteen.
            PamPase.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_MultiPrecReceFilter";
            PamPase.CommandType = CommandType.StoredProcedure;
            // The list ends with "@IsHis", giving fifteen names for fifteen Add calls.
            PamPase.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomStates,@ListType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            PamPase.Add("CommID", CommID, SqlDbType.Int);
            PamPase.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            PamPase.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            PamPase.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            PamPase.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            PamPase.Add("RoomStates", RoomStates, 1000);
            PamPase.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PamPase.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PamPase.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PamPase.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            PamPase.Add("ListType", ListType, SqlDbType.SmallInt);
            PamPase.Add("PeriodType", PeriodType, 20);
            PamPase.Add("OptUserCode", OptUserCode, 20);
            PamPase.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis is added last and sent as SmallInt, as in the Offset filter methods.
            PamPase.Add("IsHis", IsHis, SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(PamPase);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 生成[公司提成计费临时]-预收退款
        /// </summary>
        public DataTable HSPR_FeesCorpCommissChargeRate_MultiPrecRefundFilter(int CommID,
            string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
            int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, string RoomStates,
            int ListType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters PamPase = new DbParamters();
            // Only the procedure name differs from
            // HSPR_FeesCorpCommissChargeRate_MultiPrecReceFilter. The parameters, including IsHis,
            // are identical.
            PamPase.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_MultiPrecRefundFilter";
            PamPase.CommandType = CommandType.StoredProcedure;
            // The fifteen names match the fifteen Add calls one for one.
            PamPase.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomStates,@ListType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            PamPase.Add("CommID", CommID, SqlDbType.Int);
            PamPase.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            PamPase.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            PamPase.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            PamPase.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            PamPase.Add("RoomStates", RoomStates, 1000);
            PamPase.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PamPase.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PamPase.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PamPase.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            PamPase.Add("ListType", ListType, SqlDbType.SmallInt);
            PamPase.Add("PeriodType", PeriodType, 20);
            PamPase.Add("OptUserCode", OptUserCode, 20);
            PamPase.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis is the only parameter that separates this call from the fourteen-parameter
            // Multi methods.
            PamPase.Add("IsHis", IsHis, SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(PamPase);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 生成[公司提成计费临时]-应收滞纳金
        /// </summary>
        public DataTable HSPR_FeesCorpCommissChargeRate_MultiDueFilter(int CommID,
            string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
            int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, string RoomStates,
            int ListType, string PeriodType, string OptUserCode, string OptCode)
        {
            DbParamters PamPase = new DbParamters();
            // This method has the fourteen-argument shape with no IsHis, the same as
            // MultiPaidFilter and MultiAdvancePaidFilter.
            PamPase.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_MultiDueFilter";
            PamPase.CommandType = CommandType.StoredProcedure;
            PamPase.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomStates,@ListType,@PeriodType,@OptUserCode,@OptCode";
            PamPase.Add("CommID", CommID, SqlDbType.Int);
            PamPase.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            PamPase.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            PamPase.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            PamPase.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            PamPase.Add("RoomStates", RoomStates, 1000);
            PamPase.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PamPase.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PamPase.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PamPase.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            PamPase.Add("ListType", ListType, SqlDbType.SmallInt);
            PamPase.Add("PeriodType", PeriodType, 20);
            PamPase.Add("OptUserCode", OptUserCode, 20);
            PamPase.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // The query result is returned, and Dispose runs before the return.
            DataTable dt = DAccess.DataTable(PamPase);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 生成[公司提成计费临时]-预收冲销
        /// </summary>
        public DataTable HSPR_FeesCorpCommissChargeRate_MultiPrecOffsetFilter(int CommID,
            string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
            int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, string RoomStates,
            int ListType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters PamPase = new DbParamters();
            // This method has the fifteen-argument shape with IsHis, the same as the other two
            // Prec Multi methods.
            PamPase.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_MultiPrecOffsetFilter";
            PamPase.CommandType = CommandType.StoredProcedure;
            // The fifteen names appear in the same order as in MultiPrecReceFilter and
            // MultiPrecRefundFilter.
            PamPase.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomStates,@ListType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            PamPase.Add("CommID", CommID, SqlDbType.Int);
            PamPase.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            PamPase.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            PamPase.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            PamPase.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            PamPase.Add("RoomStates", RoomStates, 1000);
            PamPase.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            PamPase.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            PamPase.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            PamPase.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            PamPase.Add("ListType", ListType, SqlDbType.SmallInt);
            PamPase.Add("PeriodType", PeriodType, 20);
            PamPase.Add("OptUserCode", OptUserCode, 20);
            PamPase.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis is sent as SmallInt in the final Add, so its value must fit in -32768 to
            // 32767.
            PamPase.Add("IsHis", IsHis, SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(PamPase);
            // As in every method here, Dispose runs after the procedure returns, and is skipped if
            // the call throws.
            Dispose();
            return dt;
        }
    }
}
