/*
 * Wraps the stored procedures behind a combined fee statistics report, with each public method
 * mapping one .NET call onto one procedure. Three methods write: one inserts or updates a detail
 * row of 26 amounts, one deletes by community and user, and one updates the main record with four
 * date bounds. A paging method reads a filtered view. Eight detail queries take one shared set of
 * filters and return a DataTable. Every method builds a new DbParamters, names the procedure,
 * lists and adds typed parameters, runs it through DAccess, then calls Dispose. The methods keep
 * no fields of their own, so the caller chooses the order of calls.
 */
using KernelDev.DataAccess;
using System;
using System.Data;

namespace BusinessRule
{
    /// <summary>
    /// 台湾专用业务扩展
    /// </summary>
    public partial class VelneRo
    {
        #region 综合收费统计表
        /// <summary>
        /// 插入或更新费用统计明细
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="StatType">统计类型，1-按费项(优先收据期间)，2-按房间</param>
        /// <param name="CostID">费项ID</param>
        /// <param name="StanID">房间ID</param>
        /// <param name="BefDueAmount">统计应收前欠金额</param>
        /// <param name="CurDueAmount">统计应收本期金额</param>
        /// <param name="AftDueAmount">统计应收累计金额</param>
        /// <param name="BefPaidAmount">统计实收前欠金额</param>
        /// <param name="CurPaidAmount">统计实收本期金额</param>
        /// <param name="AftPaidAmount">统计实收累计金额</param>
        /// <param name="BefWaivAmount">统计减免前欠金额</param>
        /// <param name="CurWaivAmount">统计减免本期金额</param>
        /// <param name="AftWaivAmount">统计减免累计金额</param>
        /// <param name="BefPrecAmount">统计预存费期初金额</param>
        /// <param name="CurPrecAmount">统计预存费本期金额</param>
        /// <param name="AftPrecAmount">统计预存费期末金额</param>
        /// <param name="BefRefundAmount">统计退款期初金额</param>
        /// <param name="CurRefundAmount">统计退款本期金额</param>
        /// <param name="AftRefundAmount">统计退款期末金额</param>
        /// <param name="BefDebtsAmount">统计转呆账期初金额</param>
        /// <param name="CurDebtsAmount">统计转呆账本期金额</param>
        /// <param name="AftDebtsAmount">统计转呆账期末金额</param>
        /// <param name="BefExpenseAmount">统计提成期初累计金额</param>
        /// <param name="CurExpenseAmount">统计提成本期金额</param>
        /// <param name="AftExpenseAmount">统计提成累计期末金额</param>
        /// <param name="BefPaidBefAmount">统计前欠期初实收金额</param>
        /// <param name="BefWaivBefAmount">统计前欠期初减免金额</param>
        /// <param name="BefPrecBefAmount">统计前欠期初预存金额</param>
        /// <param name="BefRefundBefAmount">统计前欠期初退款金额</param>
        /// <param name="BefExpenseBefAmount">统计前欠期初提成金额</param>
        public void HSPR_FeesCommissColligateStatist_InsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int StatType, long CostID, long StanID, decimal BefDueAmount, decimal CurDueAmount, decimal AftDueAmount, decimal BefPaidAmount, decimal CurPaidAmount, decimal AftPaidAmount, decimal BefWaivAmount, decimal CurWaivAmount, decimal AftWaivAmount, decimal BefPrecAmount, decimal CurPrecAmount, decimal AftPrecAmount, decimal BefRefundAmount, decimal CurRefundAmount, decimal AftRefundAmount, decimal BefDebtsAmount, decimal CurDebtsAmount, decimal AftDebtsAmount, decimal BefExpenseAmount, decimal CurExpenseAmount, decimal AftExpenseAmount, decimal BefPaidBefAmount, decimal BefWaivBefAmount, decimal BefPrecBefAmount, decimal BefRefundBefAmount, decimal BefExpenseBefAmount)
        {
            // A new parameter holder is built on every call, so no parameter value from an earlier
            // call to this or any other wrapper in this class can leak into the command.
            DbParamters Dbstr = new DbParamters();
            // This string is the only link between this method and the database procedure.
            // Renaming either side without the other breaks the call at run time, not at compile
            // time.
            Dbstr.CommandText = "Proc_HSPR_FeesCommissColligateStatist_InsUpdate";
            // With CommandType.StoredProcedure, the text above is treated as the name of a
            // procedure to call, not as SQL to run.
            Dbstr.CommandType = CommandType.StoredProcedure;
            // The list holds 35 names: ID and date fields first, then seven Bef/Cur/Aft triples,
            // then five BefXBef values. The Add calls below follow this exact order. Adding or
            // removing an amount means changing the signature, this list and the Add calls
            // together.
            Dbstr.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@StatType,@CostID,@StanID,@BefDueAmount,@CurDueAmount,@AftDueAmount,@BefPaidAmount,@CurPaidAmount,@AftPaidAmount,@BefWaivAmount,@CurWaivAmount,@AftWaivAmount,@BefPrecAmount,@CurPrecAmount,@AftPrecAmount,@BefRefundAmount,@CurRefundAmount,@AftRefundAmount,@BefDebtsAmount,@CurDebtsAmount,@AftDebtsAmount,@BefExpenseAmount,@CurExpenseAmount,@AftExpenseAmount,@BefPaidBefAmount,@BefWaivBefAmount,@BefPrecBefAmount,@BefRefundBefAmount,@BefExpenseBefAmount";
            // The community ID is typed Int to match the C# int parameter, so no value is narrowed
            // on the way in.
            Dbstr.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // The user code goes through the Add overload that takes the number 20 in place of a
            // SqlDbType, unlike the typed numeric and date parameters around it.
            Dbstr.Add("UserCode", UserCode, 20);
            // The four date bounds arrive as strings and are tagged DateTime without any parsing
            // here. A bad or empty string is not caught by this method and is passed on as given.
            Dbstr.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            Dbstr.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            // The charge dates form a second pair of bounds next to the due dates. This method
            // passes both pairs together and does not check that the start of a pair comes before
            // its end.
            Dbstr.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            Dbstr.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            // StatType is sent as SmallInt with no range check. A value outside the documented 1
            // and 2 reaches the procedure unchanged, and the C# int is narrowed to the smaller SQL
            // type.
            Dbstr.Add("StatType", StatType, System.Data.SqlDbType.SmallInt);
            // CostID and StanID are C# long values sent as BigInt. Both are 64-bit, so any ID the
            // caller holds passes without truncation.
            Dbstr.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("StanID", StanID, System.Data.SqlDbType.BigInt);
            // The amounts start here in Bef/Cur/Aft triples. This method does not compute or check
            // any relation between the three values of a triple and sends each one exactly as the
            // caller supplied it. Any totals must be worked out before the call.
            Dbstr.Add("BefDueAmount", BefDueAmount, System.Data.SqlDbType.Decimal);
            Dbstr.Add("CurDueAmount", CurDueAmount, System.Data.SqlDbType.Decimal);
            Dbstr.Add("AftDueAmount", AftDueAmount, System.Data.SqlDbType.Decimal);
            // The paid, waived, pre-stored, refund, bad-debt and commission triples are built the
            // same way as the due triple. Each is tagged Decimal with no precision or scale given
            // in this call.
            Dbstr.Add("BefPaidAmount", BefPaidAmount, System.Data.SqlDbType.Decimal);
            Dbstr.Add("CurPaidAmount", CurPaidAmount, System.Data.SqlDbType.Decimal);
            Dbstr.Add("AftPaidAmount", AftPaidAmount, System.Data.SqlDbType.Decimal);
            Dbstr.Add("BefWaivAmount", BefWaivAmount, System.Data.SqlDbType.Decimal);
            Dbstr.Add("CurWaivAmount", CurWaivAmount, System.Data.SqlDbType.Decimal);
            Dbstr.Add("AftWaivAmount", AftWaivAmount, System.Data.SqlDbType.Decimal);
            Dbstr.Add("BefPrecAmount", BefPrecAmount, System.Data.SqlDbType.Decimal);
            Dbstr.Add("CurPrecAmount", CurPrecAmount, System.Data.SqlDbType.Decimal);
            Dbstr.Add("AftPrecAmount", AftPrecAmount, System.Data.SqlDbType.Decimal);
            Dbstr.Add("BefRefundAmount", BefRefundAmount, System.Data.SqlDbType.Decimal);
            Dbstr.Add("CurRefundAmount", CurRefundAmount, System.Data.SqlDbType.Decimal);
            Dbstr.Add("AftRefundAmount", AftRefundAmount, System.Data.SqlDbType.Decimal);
            // The debt triple has no matching BefXBef value at the end of the list. Of the seven
            // triples, only due and debts lack one.
            Dbstr.Add("BefDebtsAmount", BefDebtsAmount, System.Data.SqlDbType.Decimal);
            Dbstr.Add("CurDebtsAmount", CurDebtsAmount, System.Data.SqlDbType.Decimal);
            Dbstr.Add("AftDebtsAmount", AftDebtsAmount, System.Data.SqlDbType.Decimal);
            Dbstr.Add("BefExpenseAmount", BefExpenseAmount, System.Data.SqlDbType.Decimal);
            Dbstr.Add("CurExpenseAmount", CurExpenseAmount, System.Data.SqlDbType.Decimal);
            Dbstr.Add("AftExpenseAmount", AftExpenseAmount, System.Data.SqlDbType.Decimal);
            // These five trailing values have no Cur or Aft partner. They cover only paid, waived,
            // pre-stored, refund and commission, so due and debts have nothing in this group.
            Dbstr.Add("BefPaidBefAmount", BefPaidBefAmount, System.Data.SqlDbType.Decimal);
            Dbstr.Add("BefWaivBefAmount", BefWaivBefAmount, System.Data.SqlDbType.Decimal);
            Dbstr.Add("BefPrecBefAmount", BefPrecBefAmount, System.Data.SqlDbType.Decimal);
            Dbstr.Add("BefRefundBefAmount", BefRefundBefAmount, System.Data.SqlDbType.Decimal);
            Dbstr.Add("BefExpenseBefAmount", BefExpenseBefAmount, System.Data.SqlDbType.Decimal);
            // The statement uses no result from Excute, and the method returns void. A caller gets
            // no row count or status and learns of failure only through an exception.
            DAccess.Excute(Dbstr);
            // Dispose runs only after Excute returns. There is no try/finally, so an exception
            // from Excute skips this line.
            Dispose();
        }

        /// <summary>
        /// 删除统计主表及明细
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        public void HSPR_FeesCommissColligateStatist_DeleteMain(int CommID, string UserCode)
        {
            // Like InsUpdate, this uses its own fresh holder, so nothing from an earlier insert in
            // the same run is carried into the delete.
            DbParamters Dbstr = new DbParamters();
            // Only CommID and UserCode are sent. Whatever rows the procedure removes are chosen
            // from these two values alone, with no date range or statistic type.
            Dbstr.CommandText = "Proc_HSPR_FeesCommissColligateStatist_DeleteMain";
            Dbstr.CommandType = CommandType.StoredProcedure;
            // The list has two names, each matched by one Add call below in the same order.
            Dbstr.ProcParamters = "@CommID,@UserCode";
            Dbstr.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // The user code uses the same numbered Add overload and value as in InsUpdate, so the
            // two calls send it in the same form.
            Dbstr.Add("UserCode", UserCode, 20);
            // The delete runs through the same Excute call as the insert. Nothing is read back, so
            // the caller cannot tell from here how many rows went.
            DAccess.Excute(Dbstr);
            // As in the other writers, Dispose follows the database call directly and is skipped
            // if Excute throws.
            Dispose();
        }

        /// <summary>
        /// 更新统计主表
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        public void HSPR_FeesCommissColligateStatist_UpdateStatist(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2)
        {
            // The main record update sends the key pair and the four date bounds but none of the
            // amounts, so any summary the main record holds is produced by the procedure.
            DbParamters Dbstr = new DbParamters();
            Dbstr.CommandText = "Proc_HSPR_FeesCommissColligateStatist_UpdateStatist";
            Dbstr.CommandType = CommandType.StoredProcedure;
            // The six names match, in the same order, the first six entries of the InsUpdate list.
            // The date strings are therefore sent to both procedures the same way.
            Dbstr.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2";
            Dbstr.Add("CommID", CommID, System.Data.SqlDbType.Int);
            Dbstr.Add("UserCode", UserCode, 20);
            // These date strings get the same DateTime tagging as in InsUpdate. This method does
            // no format check, and an empty string is not treated as a missing date here.
            Dbstr.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            Dbstr.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            Dbstr.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            Dbstr.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            // The update runs through Excute like the other two writers, with no result used and
            // no value returned.
            DAccess.Excute(Dbstr);
            // Dispose closes the sequence as in the other methods and is skipped if Excute throws.
            Dispose();
        }
        #endregion

        #region 综合收费统计表明细扩展
        /// <summary>
        /// 综合收费统计表 分页
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // dbSt starts as null but is always overwritten by the GetProcCutPages result before
            // return. The null start value never reaches the caller.
            DataTable dbSt = null;

            // The rows come from this view, not a table, so the columns available to SQLEx and
            // returned by "*" are whatever the view defines.
            string tableName = "view_HSPR_FeesCommissColligateStatist_Filter";
            // "*" asks for every column of the view. Adding a column to the view changes the shape
            // of the returned DataTable with no change here.
            string columns = "*";
            // StatID serves as both the key column and the sort field. Paging and ordering rely on
            // this one column.
            string keyCol = "StatID";
            // distinct and ascOrDesc are fixed at 0 for every call, and this method gives the
            // caller no way to change them.
            int distinct = 0;
            string querysql = "";
            string orderField = "StatID";
            int ascOrDesc = 0;
          
            // querysql is set to one space, then SQLEx is appended unchanged. With SQLEx "X" the
            // filter becomes " X". With SQLEx null, C# string concatenation yields just " ".
            querysql = @" ";
            // SQLEx is inserted as raw text, not as a parameter. The caller is responsible for
            // building a fragment that GetProcCutPages accepts.
            querysql = querysql + SQLEx;

            // Counts fills the first out slot and pageCount the second, the reverse of this
            // method's own signature order. Both are assigned by this call before the method
            // returns.
            dbSt = GetProcCutPages(out Counts, out pageCount, tableName, columns, PageSize, PageNo, keyCol, distinct, querysql, orderField, ascOrDesc);
            // The table is returned as GetProcCutPages gave it. Unlike the other methods, this one
            // does not call Dispose.
            return dbSt;
        }

        /// <summary>
        /// 综合收费统计表 费用明细
        /// </summary>
        /// <param name="CommID">视图中的CommID</param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNum"></param>
        /// <param name="RegionSNum"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="CustID"></param>
        /// <param name="RoomID"></param>
        /// <param name="CostID"></param>
        /// <param name="StanID"></param>
        /// <param name="CostCode"></param>
        /// <param name="ListType">账单来源；0-账单表，1-账单历史表</param>
        /// <param name="FeesDateType">统计日期类型，1-应收日期统计，2-实收日期统计</param>
        /// <param name="PeriodType">账单区间，0-全部账单，1-本期账单，2-以前账单</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_DueFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, long CostID, long StanID, string CostCode, int ListType, int FeesDateType, int PeriodType)
        {
            // The due-amount detail query takes the same 17 filters as the paid and pre-stored
            // queries. Only the procedure name differs among the three.
            DbParamters Dbstr = new DbParamters();
            // Each detail query is tied to its own procedure by name. Switching a method to
            // another report only needs this string changed, provided the parameter set matches.
            Dbstr.CommandText = "Proc_HSPR_FeesCommissColligateStatist_DueFilter";
            Dbstr.CommandType = CommandType.StoredProcedure;
            // The list has 17 names with the dates second. The Add calls below put BuildSNum
            // through ChargeTypeID ahead of the dates, so the list and the Add calls use different
            // orders over the same 17 names.
            Dbstr.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@CostID,@StanID,@CostCode,@ListType,@FeesDateType,@PeriodType";
            Dbstr.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // The building and region numbers are sent as Int. The customer type, charge type,
            // customer, room, cost and standard IDs are sent as BigInt to match their C# long
            // type.
            Dbstr.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            Dbstr.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            Dbstr.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            // The due and charge date pairs are both sent. This method does not clear the pair
            // that FeesDateType does not select, so both reach the procedure.
            Dbstr.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            Dbstr.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            Dbstr.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            Dbstr.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            Dbstr.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("StanID", StanID, System.Data.SqlDbType.BigInt);
            // The cost code uses the numbered Add overload with 20, like the user code in the
            // write methods.
            Dbstr.Add("CostCode", CostCode, 20);
            // ListType, FeesDateType and PeriodType go as SmallInt with no range check. Values
            // outside the documented options reach the procedure unchanged.
            Dbstr.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            Dbstr.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            Dbstr.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            // The result set is held in dt before Dispose runs, and that same reference is
            // returned.
            DataTable dt = DAccess.DataTable(Dbstr);
            // Dispose comes after the read and before the return. If DataTable throws, Dispose is
            // skipped and the exception reaches the caller.
            Dispose();
            return dt;
        }

        /// <summary>
        /// 综合收费统计表 实收明细
        /// </summary>
        /// <param name="CommID">视图中的CommID</param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNum"></param>
        /// <param name="RegionSNum"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="CustID"></param>
        /// <param name="RoomID"></param>
        /// <param name="CostID"></param>
        /// <param name="StanID"></param>
        /// <param name="CostCode"></param>
        /// <param name="ListType">账单来源；0-账单表，1-账单历史表</param>
        /// <param name="FeesDateType">统计日期类型，1-应收日期统计，2-实收日期统计</param>
        /// <param name="PeriodType">账单区间，0-全部账单，1-本期账单，2-以前账单</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_PaidFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, long CostID, long StanID, string CostCode, int ListType, int FeesDateType, int PeriodType)
        {
            // The paid-amount query takes the same filters in the same order as the due query, so
            // a caller can pass one set of values to both.
            DbParamters Dbstr = new DbParamters();
            // Only this procedure name separates the paid query from the due query.
            Dbstr.CommandText = "Proc_HSPR_FeesCommissColligateStatist_PaidFilter";
            Dbstr.CommandType = CommandType.StoredProcedure;
            // The list and the Add calls again cover the same 17 names, and the Add calls again
            // take a different order from the list.
            Dbstr.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@CostID,@StanID,@CostCode,@ListType,@FeesDateType,@PeriodType";
            Dbstr.Add("CommID", CommID, System.Data.SqlDbType.Int);
            Dbstr.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            Dbstr.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            Dbstr.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            Dbstr.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            Dbstr.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            Dbstr.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            Dbstr.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("StanID", StanID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("CostCode", CostCode, 20);
            Dbstr.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            Dbstr.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            Dbstr.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            // The table is returned as the procedure produced it, with no row filtering, sorting
            // or column renaming here.
            DataTable dt = DAccess.DataTable(Dbstr);
            // Dispose runs between fetching and returning the table, as in the due query.
            Dispose();
            return dt;
        }

        /// <summary>
        /// 综合收费统计表 预存费明细
        /// </summary>
        /// <param name="CommID">视图中的CommID</param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNum"></param>
        /// <param name="RegionSNum"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="CustID"></param>
        /// <param name="RoomID"></param>
        /// <param name="CostID"></param>
        /// <param name="StanID"></param>
        /// <param name="CostCode"></param>
        /// <param name="ListType">账单来源；0-账单表，1-账单历史表</param>
        /// <param name="FeesDateType">统计日期类型，1-应收日期统计，2-实收日期统计</param>
        /// <param name="PeriodType">账单区间，0-全部账单，1-本期账单，2-以前账单</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_AdvancePaidFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, long CostID, long StanID, string CostCode, int ListType, int FeesDateType, int PeriodType)
        {
            // The pre-stored fee query uses the same 17 parameters as the due and paid queries,
            // with no IsHis flag.
            DbParamters Dbstr = new DbParamters();
            // Switching between the due, paid and pre-stored queries changes only this procedure
            // name.
            Dbstr.CommandText = "Proc_HSPR_FeesCommissColligateStatist_AdvancePaidFilter";
            Dbstr.CommandType = CommandType.StoredProcedure;
            // The names here match the due and paid lists exactly, so the same filter values apply
            // across all three.
            Dbstr.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@CostID,@StanID,@CostCode,@ListType,@FeesDateType,@PeriodType";
            Dbstr.Add("CommID", CommID, System.Data.SqlDbType.Int);
            Dbstr.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            Dbstr.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            Dbstr.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            Dbstr.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            Dbstr.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            Dbstr.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            Dbstr.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("StanID", StanID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("CostCode", CostCode, 20);
            Dbstr.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            Dbstr.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            Dbstr.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            // The returned table is passed straight through. Its columns are defined by the
            // procedure, not here.
            DataTable dt = DAccess.DataTable(Dbstr);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 综合收费统计表 预存费结转明细
        /// </summary>
        /// <param name="CommID">视图中的CommID</param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNum"></param>
        /// <param name="RegionSNum"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="CustID"></param>
        /// <param name="RoomID"></param>
        /// <param name="CostID"></param>
        /// <param name="StanID"></param>
        /// <param name="CostCode"></param>
        /// <param name="ListType">账单来源；0-账单表，1-账单历史表</param>
        /// <param name="FeesDateType">统计日期类型，1-应收日期统计，2-实收日期统计</param>
        /// <param name="PeriodType">账单区间，0-全部账单，1-本期账单，2-以前账单</param>
        /// <param name="IsHis">是否历史账；0-否，1-是</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_PrecOffsetFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, long CostID, long StanID, string CostCode, int ListType, int FeesDateType, int PeriodType, int IsHis)
        {
            // The pre-stored offset query adds IsHis to the 17 shared filters. It has 18
            // parameters, like the remaining four queries after it.
            DbParamters Dbstr = new DbParamters();
            // The offset and offset-delete queries share every parameter and differ only in this
            // procedure name and the one after it.
            Dbstr.CommandText = "Proc_HSPR_FeesCommissColligateStatist_PrecOffsetFilter";
            Dbstr.CommandType = CommandType.StoredProcedure;
            // IsHis is the final name in the list and is also added last below.
            Dbstr.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@CostID,@StanID,@CostCode,@ListType,@FeesDateType,@PeriodType,@IsHis";
            Dbstr.Add("CommID", CommID, System.Data.SqlDbType.Int);
            Dbstr.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            Dbstr.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            Dbstr.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            Dbstr.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            Dbstr.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            Dbstr.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            Dbstr.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("StanID", StanID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("CostCode", CostCode, 20);
            Dbstr.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            Dbstr.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            Dbstr.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            // IsHis goes as SmallInt with no range check. A value other than the documented 0 or 1
            // reaches the procedure unchanged.
            Dbstr.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            // As elsewhere, the result is held before Dispose and then returned.
            DataTable dt = DAccess.DataTable(Dbstr);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 综合收费统计表 预存费结转删除明细
        /// </summary>
        /// <param name="CommID">视图中的CommID</param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNum"></param>
        /// <param name="RegionSNum"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="CustID"></param>
        /// <param name="RoomID"></param>
        /// <param name="CostID"></param>
        /// <param name="StanID"></param>
        /// <param name="CostCode"></param>
        /// <param name="ListType">账单来源；0-账单表，1-账单历史表</param>
        /// <param name="FeesDateType">统计日期类型，1-应收日期统计，2-实收日期统计</param>
        /// <param name="PeriodType">账单区间，0-全部账单，1-本期账单，2-以前账单</param>
        /// <param name="IsHis">是否历史账；0-否，1-是</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_PrecOffsetDelFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, long CostID, long StanID, string CostCode, int ListType, int FeesDateType, int PeriodType, int IsHis)
        {
            // The offset-delete query takes exactly the same 18 parameters as the offset query, so
            // callers can reuse one filter set for both.
            DbParamters Dbstr = new DbParamters();
            // Only this procedure name separates this method from the one above.
            Dbstr.CommandText = "Proc_HSPR_FeesCommissColligateStatist_PrecOffsetDelFilter";
            Dbstr.CommandType = CommandType.StoredProcedure;
            Dbstr.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@CostID,@StanID,@CostCode,@ListType,@FeesDateType,@PeriodType,@IsHis";
            Dbstr.Add("CommID", CommID, System.Data.SqlDbType.Int);
            Dbstr.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            Dbstr.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            Dbstr.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            Dbstr.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            Dbstr.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            Dbstr.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            Dbstr.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("StanID", StanID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("CostCode", CostCode, 20);
            Dbstr.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            Dbstr.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            Dbstr.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            // IsHis is added last, after the three SmallInt option flags, matching its place at
            // the end of the list.
            Dbstr.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(Dbstr);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 综合收费统计表 费用减免明细
        /// </summary>
        /// <param name="CommID">视图中的CommID</param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNum"></param>
        /// <param name="RegionSNum"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="CustID"></param>
        /// <param name="RoomID"></param>
        /// <param name="CostID"></param>
        /// <param name="StanID"></param>
        /// <param name="CostCode"></param>
        /// <param name="ListType">账单来源；0-账单表，1-账单历史表</param>
        /// <param name="FeesDateType">统计日期类型，1-应收日期统计，2-实收日期统计</param>
        /// <param name="PeriodType">账单区间，0-全部账单，1-本期账单，2-以前账单</param>
        /// <param name="IsHis">是否历史账；0-否，1-是</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_WaivOffsetFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, long CostID, long StanID, string CostCode, int ListType, int FeesDateType, int PeriodType, int IsHis)
        {
            // The waiver offset query uses the same 18 parameters as the pre-stored offset
            // queries, IsHis included.
            DbParamters Dbstr = new DbParamters();
            // The waiver, waiver-delete and refund queries differ only in this procedure name.
            Dbstr.CommandText = "Proc_HSPR_FeesCommissColligateStatist_WaivOffsetFilter";
            Dbstr.CommandType = CommandType.StoredProcedure;
            Dbstr.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@CostID,@StanID,@CostCode,@ListType,@FeesDateType,@PeriodType,@IsHis";
            Dbstr.Add("CommID", CommID, System.Data.SqlDbType.Int);
            Dbstr.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            Dbstr.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            Dbstr.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            Dbstr.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            Dbstr.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            Dbstr.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            Dbstr.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("StanID", StanID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("CostCode", CostCode, 20);
            Dbstr.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            Dbstr.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            Dbstr.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            // IsHis again closes the Add sequence as SmallInt, in the same spot as in the other
            // 18-parameter queries.
            Dbstr.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(Dbstr);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 综合收费统计表 费用减免删除明细
        /// </summary>
        /// <param name="CommID">视图中的CommID</param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNum"></param>
        /// <param name="RegionSNum"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="CustID"></param>
        /// <param name="RoomID"></param>
        /// <param name="CostID"></param>
        /// <param name="StanID"></param>
        /// <param name="CostCode"></param>
        /// <param name="ListType">账单来源；0-账单表，1-账单历史表</param>
        /// <param name="FeesDateType">统计日期类型，1-应收日期统计，2-实收日期统计</param>
        /// <param name="PeriodType">账单区间，0-全部账单，1-本期账单，2-以前账单</param>
        /// <param name="IsHis">是否历史账；0-否，1-是</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_WaivOffsetDelFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, long CostID, long StanID, string CostCode, int ListType, int FeesDateType, int PeriodType, int IsHis)
        {
            // The waiver offset-delete query mirrors the waiver offset query parameter for
            // parameter.
            DbParamters Dbstr = new DbParamters();
            // This procedure name is the only thing that separates this method from the waiver
            // offset query.
            Dbstr.CommandText = "Proc_HSPR_FeesCommissColligateStatist_WaivOffsetDelFilter";
            Dbstr.CommandType = CommandType.StoredProcedure;
            Dbstr.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@CostID,@StanID,@CostCode,@ListType,@FeesDateType,@PeriodType,@IsHis";
            Dbstr.Add("CommID", CommID, System.Data.SqlDbType.Int);
            Dbstr.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            Dbstr.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            Dbstr.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            Dbstr.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            Dbstr.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            Dbstr.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            Dbstr.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("StanID", StanID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("CostCode", CostCode, 20);
            Dbstr.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            Dbstr.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            Dbstr.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            // The 18th parameter is added here, so this list and the Add calls hold the same names
            // as the other IsHis queries.
            Dbstr.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(Dbstr);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 综合收费统计表 退款明细
        /// </summary>
        /// <param name="CommID">视图中的CommID</param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNum"></param>
        /// <param name="RegionSNum"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="CustID"></param>
        /// <param name="RoomID"></param>
        /// <param name="CostID"></param>
        /// <param name="StanID"></param>
        /// <param name="CostCode"></param>
        /// <param name="ListType">账单来源；0-账单表，1-账单历史表</param>
        /// <param name="FeesDateType">统计日期类型，1-应收日期统计，2-实收日期统计</param>
        /// <param name="PeriodType">账单区间，0-全部账单，1-本期账单，2-以前账单</param>
        /// <param name="IsHis">是否历史账；0-否，1-是</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_RefundFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, long CostID, long StanID, string CostCode, int ListType, int FeesDateType, int PeriodType, int IsHis)
        {
            // The refund query closes the group with the same 18 filters, IsHis included, as the
            // four queries before it.
            DbParamters Dbstr = new DbParamters();
            // Changing this name would point the refund query at another procedure with no
            // compile-time check.
            Dbstr.CommandText = "Proc_HSPR_FeesCommissColligateStatist_RefundFilter";
            Dbstr.CommandType = CommandType.StoredProcedure;
            Dbstr.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@CostID,@StanID,@CostCode,@ListType,@FeesDateType,@PeriodType,@IsHis";
            Dbstr.Add("CommID", CommID, System.Data.SqlDbType.Int);
            Dbstr.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            Dbstr.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            Dbstr.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            Dbstr.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            Dbstr.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            Dbstr.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            Dbstr.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("StanID", StanID, System.Data.SqlDbType.BigInt);
            Dbstr.Add("CostCode", CostCode, 20);
            Dbstr.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            Dbstr.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            Dbstr.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            // IsHis passes through unchecked, as in every other query that takes it.
            Dbstr.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(Dbstr);
            Dispose();
            // The refund table is returned after Dispose, the same order as in the other eight
            // detail queries.
            return dt;
        }
        #endregion
    }
}
