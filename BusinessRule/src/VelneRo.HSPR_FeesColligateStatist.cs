/*
 * Sends fee-statistics requests to stored procedures and hands the rows back as DataTables.
 * UpdateStatist runs one procedure through DAccess.Excute and returns nothing. CutPage reads a
 * page of view_HSPR_FeesColligateStatist_Filter through GetProcCutPages. Each of the remaining
 * methods builds a fresh DbParamters with a fixed procedure name, a comma-separated list of
 * parameter names and typed values, then reads one table through DAccess.DataTable. Every method
 * calls Dispose() right after its database call. The methods share only the class members DAccess,
 * Dispose and GetProcCutPages, and none of them calls another, so the caller decides the order.
 */
using System;


using KernelDev.DataAccess;

using System.Data;

using System.Data.SqlClient;

using DBComTables;

using RuleDataAchieve;





namespace BusinessRule
{
    public partial class VelneRo
    {
        public void HSPR_FeesColligateStatist_UpdateStatist(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2)
        {
            // The command runs through DAccess.Excute instead of DAccess.DataTable, so no rows or
            // counts come back and the method returns void.
            DbParamters paras = new DbParamters();
            paras.CommandText = "Proc_HSPR_FeesColligateStatist_UpdateStatist";
            paras.CommandType = CommandType.StoredProcedure;
            // These @-prefixed names must match the procedure's own parameters. The Add calls
            // below use the same names without the @, so adding or renaming a parameter means
            // editing both this list and the matching Add call.
            paras.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2";

            paras.Add("CommID", CommID, SqlDbType.Int);
            // UserCode is the only value here added through the overload that takes a number (20)
            // instead of a SqlDbType.
            paras.Add("UserCode", UserCode, 20);
            // The four dates arrive as strings but are declared DateTime, so this method does not
            // parse them. It does not check their order either, so FeeDueDate1 later than
            // FeeDueDate2 is passed on unchanged.
            paras.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paras.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paras.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paras.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            // There is no try/finally. If Excute throws, the exception reaches the caller and the
            // Dispose() call below is not reached.
            DAccess.Excute(paras);
            // Dispose() comes after the database work, as in every method in this file, and
            // nothing in this method touches paras or DAccess after it.
            Dispose();
        }

        //分页存储过程
        public DataTable HSPR_FeesColligateStatist_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Only the filter text, page number and page size come from the caller. The view name,
            // column list, sort column, direction and key column are fixed here.
            DataTable data = null;
            string tables = "view_HSPR_FeesColligateStatist_Filter"; //表名

            string fields = "*"; //返回的字段

            // The sort column and safeCol are both StatID. Changing one without the other makes
            // the ordering column and the key column differ.
            string cmdOrderBy = "StatID"; //排序条件，存储过程默认降序只排一次序

            int cmdOrderBy_Desc = 0;//主排序条件(0-升序，1-降序)

            string cmdWhere = "";//查找条件 

            string safeCol = "StatID"; //唯一索引

            // This local pagesize is separate from the PageSize parameter. It stays 0 and is
            // passed as the last argument, while PageSize goes in its own earlier slot.
            int pagesize = 0; //分页

            // The filter starts as one space and SQLEx is appended as raw text, not as a
            // parameter. A null SQLEx leaves cmdWhere as " ", and SQLEx "A" gives " A". Whatever
            // SQLEx holds reaches GetProcCutPages unchanged.
            cmdWhere = " ";
            cmdWhere += SQLEx;

            // Argument order matters here. The first out slot receives Counts and the second
            // receives pageCount, the reverse of this method's own out parameters. PageSize is
            // passed before PageNo. Both outs are set only by GetProcCutPages, and its table is
            // returned as it comes.
            data = GetProcCutPages(out Counts, out pageCount, tables, fields, PageSize, PageNo, cmdOrderBy, cmdOrderBy_Desc, cmdWhere, safeCol, pagesize);
            return data;

        }


        /// <summary>
        /// 应缴费用统计信息  范围  CostDueStatist_Filter中参数
        /// </summary>
        public DataTable HSPR_FeesColligateStatist_DueFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, long CostID, long StanID, string CostCode, int ListType, int FeesDateType, int PeriodType)
        {
            // data stays null until DAccess.DataTable assigns it, so the method returns exactly
            // what that call gives. If the call throws, Dispose() is skipped and the exception
            // propagates.
            DataTable data = null;
            DbParamters paras = new DbParamters();
            paras.CommandText = "Proc_HSPR_FeesColligateStatist_DueFilter";
            paras.CommandType = CommandType.StoredProcedure;
            // Seventeen names are listed here and seventeen Add calls follow. The Add calls come
            // in a different order, with the building, region and type values before the dates, so
            // keep names identical rather than relying on position.
            paras.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@CostID,@StanID,@CostCode,@ListType,@FeesDateType,@PeriodType";
            paras.Add("CommID", CommID, SqlDbType.Int);

            // Each C# type lines up with its declared SQL type: int with Int for CommID, BuildSNum
            // and RegionSNum, and long with BigInt for the ID filters. No value is narrowed in
            // this method.
            paras.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            paras.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            paras.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paras.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paras.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paras.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paras.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paras.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            paras.Add("CustID", CustID, SqlDbType.BigInt);
            paras.Add("RoomID", RoomID, SqlDbType.BigInt);
            paras.Add("CostID", CostID, SqlDbType.BigInt);
            paras.Add("StanID", StanID, SqlDbType.BigInt);
            // CostCode uses the numeric overload with 20, like UserCode in UpdateStatist, rather
            // than a SqlDbType.
            paras.Add("CostCode", CostCode, 20);
            // The three type codes are int in C# but declared SmallInt, which holds only -32768 to
            // 32767, so callers must stay inside that range.
            paras.Add("ListType", ListType, SqlDbType.SmallInt);
            paras.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paras.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            // The result is held in data before Dispose() runs and is returned afterward, so the
            // caller receives the table read by this call.
            data = DAccess.DataTable(paras);
            Dispose();
            return data;
        }

        /// <summary>
        /// 已缴收费统计信息  范围  CostArreStatist_Filter中参数
        /// </summary>
        public DataTable HSPR_FeesColligateStatist_PaidFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, long CostID, long StanID, string CostCode, int ListType, int FeesDateType, int PeriodType)
        {
            DataTable data = null;
            DbParamters paras = new DbParamters();
            // Only the procedure name differs from the due filter above. The same seventeen values
            // can be passed to both methods and the two tables compared.
            paras.CommandText = "Proc_HSPR_FeesColligateStatist_PaidFilter";
            paras.CommandType = CommandType.StoredProcedure;
            // This list is character for character the same as the due filter's list, so a change
            // to one procedure's signature usually means editing every seventeen-argument method
            // that shares it.
            paras.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@CostID,@StanID,@CostCode,@ListType,@FeesDateType,@PeriodType";
            paras.Add("CommID", CommID, SqlDbType.Int);

            paras.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            paras.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            paras.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paras.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // As in the due filter, the date strings go in as DateTime after the region and type
            // values.
            paras.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paras.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paras.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paras.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            paras.Add("CustID", CustID, SqlDbType.BigInt);
            paras.Add("RoomID", RoomID, SqlDbType.BigInt);
            paras.Add("CostID", CostID, SqlDbType.BigInt);
            paras.Add("StanID", StanID, SqlDbType.BigInt);
            paras.Add("CostCode", CostCode, 20);
            paras.Add("ListType", ListType, SqlDbType.SmallInt);
            paras.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paras.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            // The same read-then-Dispose pattern as the due filter applies here: an exception from
            // DataTable leaves Dispose() unrun.
            data = DAccess.DataTable(paras);
            Dispose();
            return data;
        }

        /// <summary>
        /// 预冲抵应缴统计信息  范围  PreOffsetDueStat_Filter中参数
        /// </summary>
        public DataTable HSPR_FeesColligateStatist_PrecOffsetFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, long CostID, long StanID, string CostCode, int ListType, int FeesDateType, int PeriodType)
        {
            DataTable data = null;
            DbParamters paras = new DbParamters();
            // This is the seventeen-argument form. PrecOffsetStat further down calls
            // Proc_HSPR_FeesColligateStatist_PrecOffsetStat instead, with twelve arguments and no
            // cost, standard, code or list-type filters.
            paras.CommandText = "Proc_HSPR_FeesColligateStatist_PrecOffsetFilter";
            paras.CommandType = CommandType.StoredProcedure;
            // Same seventeen names as the due and paid filters, in the same order.
            paras.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@CostID,@StanID,@CostCode,@ListType,@FeesDateType,@PeriodType";
            paras.Add("CommID", CommID, SqlDbType.Int);

            paras.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            paras.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            paras.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paras.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paras.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paras.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paras.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paras.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            paras.Add("CustID", CustID, SqlDbType.BigInt);
            paras.Add("RoomID", RoomID, SqlDbType.BigInt);
            paras.Add("CostID", CostID, SqlDbType.BigInt);
            paras.Add("StanID", StanID, SqlDbType.BigInt);
            paras.Add("CostCode", CostCode, 20);
            // ListType, FeesDateType and PeriodType are again sent as SmallInt, so the same -32768
            // to 32767 range applies.
            paras.Add("ListType", ListType, SqlDbType.SmallInt);
            paras.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paras.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            // The table from the procedure is returned unchanged, so its columns are whatever the
            // procedure selects.
            data = DAccess.DataTable(paras);
            Dispose();
            return data;
        }

        /// <summary>
        /// 段抵应缴统计信息  范围  WaivOffsetDueStat_Filter中参数
        /// </summary>
        public DataTable HSPR_FeesColligateStatist_WaivOffsetFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, long CostID, long StanID, string CostCode, int ListType, int FeesDateType, int PeriodType)
        {
            DataTable data = null;
            DbParamters paras = new DbParamters();
            // Of the seventeen-argument filters, only the procedure name sets this method apart.
            paras.CommandText = "Proc_HSPR_FeesColligateStatist_WaivOffsetFilter";
            paras.CommandType = CommandType.StoredProcedure;
            // Keep this list in step with the Add calls below whenever the procedure's parameters
            // change.
            paras.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@CostID,@StanID,@CostCode,@ListType,@FeesDateType,@PeriodType";
            paras.Add("CommID", CommID, SqlDbType.Int);

            paras.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            paras.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            paras.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paras.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paras.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paras.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paras.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paras.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            paras.Add("CustID", CustID, SqlDbType.BigInt);
            paras.Add("RoomID", RoomID, SqlDbType.BigInt);
            paras.Add("CostID", CostID, SqlDbType.BigInt);
            // StanID and CostID are long values sent as BigInt, matching the other filters.
            paras.Add("StanID", StanID, SqlDbType.BigInt);
            paras.Add("CostCode", CostCode, 20);
            paras.Add("ListType", ListType, SqlDbType.SmallInt);
            paras.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paras.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            // Read, dispose and return follow the same order here as in the other filters.
            data = DAccess.DataTable(paras);
            Dispose();
            return data;
        }

        /// <summary>
        /// 全额退款统计信息  范围  TotlRefuStat_Filter中参数
        /// </summary>
        public DataTable HSPR_FeesColligateStatist_RefundFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, long CostID, long StanID, string CostCode, int ListType, int FeesDateType, int PeriodType)
        {
            DataTable data = null;
            DbParamters paras = new DbParamters();
            // This is the same seventeen-argument shape with a refund procedure name. Callers
            // reuse the filter values they pass to the other seventeen-argument methods.
            paras.CommandText = "Proc_HSPR_FeesColligateStatist_RefundFilter";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@CostID,@StanID,@CostCode,@ListType,@FeesDateType,@PeriodType";
            // CommID is the first Add call, as in every method in this file.
            paras.Add("CommID", CommID, SqlDbType.Int);

            paras.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            paras.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            paras.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paras.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paras.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paras.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paras.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paras.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            paras.Add("CustID", CustID, SqlDbType.BigInt);
            paras.Add("RoomID", RoomID, SqlDbType.BigInt);
            paras.Add("CostID", CostID, SqlDbType.BigInt);
            paras.Add("StanID", StanID, SqlDbType.BigInt);
            // CostCode goes through the numeric overload with 20, not a SqlDbType.
            paras.Add("CostCode", CostCode, 20);
            paras.Add("ListType", ListType, SqlDbType.SmallInt);
            paras.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paras.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            // If the procedure returns no rows, the method simply passes back whatever
            // DAccess.DataTable returns, with no check of its own.
            data = DAccess.DataTable(paras);
            Dispose();
            return data;
        }
        /// <summary>
        /// 冲减费用统计信息  范围  DebitExpeStat_Filter中参数
        /// </summary>
        public DataTable HSPR_FeesColligateStatist_ExpenseFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, long CostID, long StanID, string CostCode, int ListType, int FeesDateType, int PeriodType)
        {
            DataTable data = null;
            DbParamters paras = new DbParamters();
            // This is the seventeen-argument form with the expense procedure name. The summary
            // above describes the procedure it calls.
            paras.CommandText = "Proc_HSPR_FeesColligateStatist_ExpenseFilter";
            paras.CommandType = CommandType.StoredProcedure;
            // Same parameter names and order as the other seventeen-argument filters.
            paras.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@CostID,@StanID,@CostCode,@ListType,@FeesDateType,@PeriodType";

            paras.Add("CommID", CommID, SqlDbType.Int);

            paras.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            paras.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            paras.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paras.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paras.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paras.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paras.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paras.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            paras.Add("CustID", CustID, SqlDbType.BigInt);
            paras.Add("RoomID", RoomID, SqlDbType.BigInt);
            paras.Add("CostID", CostID, SqlDbType.BigInt);
            paras.Add("StanID", StanID, SqlDbType.BigInt);
            paras.Add("CostCode", CostCode, 20);
            paras.Add("ListType", ListType, SqlDbType.SmallInt);
            paras.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paras.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            // The pattern is unchanged: DataTable, then Dispose(), then return.
            data = DAccess.DataTable(paras);
            Dispose();
            return data;
        }
        /// <summary>
        /// 退款费用统计信息  范围  RefuCostStat_Filter中参数
        /// </summary>
        public DataTable HSPR_FeesColligateStatist_ExpenseRedoFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, long CostID, long StanID, string CostCode, int ListType, int FeesDateType, int PeriodType)
        {
            DataTable data = null;
            DbParamters paras = new DbParamters();
            // Of the seventeen-argument filters, this one differs only by the ExpenseRedo
            // procedure name.
            paras.CommandText = "Proc_HSPR_FeesColligateStatist_ExpenseRedoFilter";
            paras.CommandType = CommandType.StoredProcedure;
            // The names here must stay aligned with the Add calls below, which use a different
            // order.
            paras.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@CostID,@StanID,@CostCode,@ListType,@FeesDateType,@PeriodType";

            paras.Add("CommID", CommID, SqlDbType.Int);

            paras.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            paras.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            paras.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paras.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paras.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paras.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paras.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paras.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            paras.Add("CustID", CustID, SqlDbType.BigInt);
            paras.Add("RoomID", RoomID, SqlDbType.BigInt);
            paras.Add("CostID", CostID, SqlDbType.BigInt);
            paras.Add("StanID", StanID, SqlDbType.BigInt);
            paras.Add("CostCode", CostCode, 20);
            paras.Add("ListType", ListType, SqlDbType.SmallInt);
            paras.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            // PeriodType is the last Add call and, like the other type codes, is declared
            // SmallInt.
            paras.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            // The table is kept in data so it can still be returned after Dispose() runs.
            data = DAccess.DataTable(paras);
            Dispose();
            return data;
        }
        /// <summary>
        /// 预存款统计信息  范围  PreStat_Filter中参数
        /// </summary>
        public DataTable HSPR_FeesColligateStatist_PrecFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, int PeriodType)
        {
            DataTable data = null;
            DbParamters paras = new DbParamters();
            // This is the first of four twelve-argument methods. They drop CostID, StanID,
            // CostCode, ListType and FeesDateType, and keep PeriodType.
            paras.CommandText = "Proc_HSPR_FeesColligateStatist_PrecFilter";
            paras.CommandType = CommandType.StoredProcedure;
            // Twelve names are listed and twelve Add calls follow. As in the longer form, the Add
            // order puts building, region and type values before the dates.
            paras.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@PeriodType";
            paras.Add("CommID", CommID, SqlDbType.Int);

            paras.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            paras.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            paras.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paras.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paras.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paras.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paras.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paras.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            paras.Add("CustID", CustID, SqlDbType.BigInt);
            paras.Add("RoomID", RoomID, SqlDbType.BigInt);
            // PeriodType is still declared SmallInt even though the cost filters are gone.
            paras.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            // The same read-then-Dispose order as the seventeen-argument filters is kept here.
            data = DAccess.DataTable(paras);
            Dispose();
            return data;
        }
        /// <summary>
        /// 预存费用统计信息  范围  PreCostsStat_Filter中参数
        /// </summary>
        public DataTable HSPR_FeesColligateStatist_PreCostsFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, int PeriodType)
        {
            DataTable data = null;
            DbParamters paras = new DbParamters();
            // This call has the same twelve arguments as PrecFilter; only the procedure name
            // differs.
            paras.CommandText = "Proc_HSPR_FeesColligateStatist_PreCostsFilter";
            paras.CommandType = CommandType.StoredProcedure;
            // This list is identical to PrecFilter's and must stay in step with the Add calls
            // below.
            paras.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@PeriodType";
            paras.Add("CommID", CommID, SqlDbType.Int);

            paras.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            paras.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            paras.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paras.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paras.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paras.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paras.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paras.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            paras.Add("CustID", CustID, SqlDbType.BigInt);
            paras.Add("RoomID", RoomID, SqlDbType.BigInt);
            paras.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            // The table is returned as the procedure produced it.
            data = DAccess.DataTable(paras);
            Dispose();
            return data;
        }
        /// <summary>
        /// 预存抵交统计信息  范围  PreStat_Filter中参数
        /// </summary>
        public DataTable HSPR_FeesColligateStatist_PrecStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, int PeriodType)
        {
            DataTable data = null;
            DbParamters paras = new DbParamters();
            // Same twelve arguments again. The summary shares its filter name with PrecFilter, but
            // the procedure called is PrecStat.
            paras.CommandText = "Proc_HSPR_FeesColligateStatist_PrecStat";
            paras.CommandType = CommandType.StoredProcedure;
            // Matches the other twelve-argument lists name for name.
            paras.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@PeriodType";
            paras.Add("CommID", CommID, SqlDbType.Int);

            paras.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            paras.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            paras.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paras.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paras.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paras.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paras.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paras.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            paras.Add("CustID", CustID, SqlDbType.BigInt);
            paras.Add("RoomID", RoomID, SqlDbType.BigInt);
            paras.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            // An exception here skips Dispose() and reaches the caller, as in every method in this
            // file.
            data = DAccess.DataTable(paras);
            Dispose();
            return data;
        }
        /// <summary>
        /// 预存抵应缴统计信息  范围  PreOffsetDueStat_Filter中参数
        /// </summary>
        public DataTable HSPR_FeesColligateStatist_PrecOffsetStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, int PeriodType)
        {
            DataTable data = null;
            DbParamters paras = new DbParamters();
            // This is the twelve-argument counterpart of PrecOffsetFilter, calling a separate
            // procedure with no cost or list-type filters.
            paras.CommandText = "Proc_HSPR_FeesColligateStatist_PrecOffsetStat";
            paras.CommandType = CommandType.StoredProcedure;
            // Same twelve names as the other twelve-argument methods.
            paras.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@PeriodType";
            paras.Add("CommID", CommID, SqlDbType.Int);

            paras.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            paras.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            paras.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paras.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paras.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paras.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paras.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paras.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            paras.Add("CustID", CustID, SqlDbType.BigInt);
            paras.Add("RoomID", RoomID, SqlDbType.BigInt);
            paras.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            // The result goes into data before Dispose() and is returned afterward.
            data = DAccess.DataTable(paras);
            Dispose();
            return data;
        }

        
        /// <summary>
        /// 佣金统计 范围  CostDueStatist_Filter中参数
        /// </summary>
        public DataTable HSPR_FeesCommissColligateStatist_Filter(string SQLEx)
        {
            DataTable data = null;
            DbParamters paras = new DbParamters();
            // This method takes only SQLEx. Unlike CutPage, where the same-named text is
            // concatenated into cmdWhere, here it is passed to the procedure as the @SQLEx
            // parameter.
            paras.CommandText = "Proc_HSPR_FeesCommissColligateStatist_Filter";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@SQLEx";
            // The number 1000 is given through the numeric overload instead of a SqlDbType, as
            // with the other string values in this file.
            paras.Add("SQLEx", SQLEx, 1000);
            // Whatever the procedure returns for the given SQLEx comes back as one DataTable, read
            // before Dispose() runs.
            data = DAccess.DataTable(paras);
            Dispose();
            return data;
        }

    }
}
