/*
 * Exposes club fee-receipt operations of the TWMaterial partial class as calls to named stored
 * procedures and paged views. Most methods build a DbParamters object with a procedure name, a
 * comma-separated list of parameter names and matching Add calls, hand it to DAccess, and call
 * this.Dispose() before returning. The two receipt-insert methods and the repeal check do not pass
 * their parameters straight to DataTable. They use PrepareCall and RegisterOutParameter so that
 * one output value, either the new receipt ID or a message, can be read back after execution. The
 * paging methods pass a view name, key field, order field and the caller's filter text to
 * GetProcCutPages, which fills the total and page counts through out parameters. The
 * member-standard and report methods let the RDA helper classes build their parameters from a
 * table object and a DbParamtersEnum action.
 */
using System;
using System.Text;
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Club;
using DBComTables.Club;
using KernelDev;

namespace BusinessRule
{
    public partial class TWMaterial
    {
        #region "会所 - 收费摘录台收费摘录"


        /// <summary>
        /// Runs Proc_Club_ConsumeListPrecDetail_Filter with the caller's SQLEx text as its only
        /// argument and returns the procedure's table as it comes back. SQLEx is added with a
        /// length of 1000, the size every single-argument filter method in this file uses. The
        /// insert methods allow 4000 for each of their SQLEx fields.
        /// </summary>
        public DataTable Club_ConsumeListPrecDetail_Filter(String SQLEx)
        {
            DbParamters Item = new DbParamters();
            Item.CommandText = "Proc_Club_ConsumeListPrecDetail_Filter";
            Item.CommandType = CommandType.StoredProcedure;
            Item.ProcParamters = "@SQLEx";

            Item.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(Item);
            // Dispose runs only after DAccess has produced the table. Every direct procedure call
            // in this file keeps the order: get the result, call this.Dispose(), then return.
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// Returns one page of view_Club_ConsumeListPrecDetail_Filter, keyed and ordered by RecdID.
        /// The signature lists pageCount before Counts, but GetProcCutPages takes Counts first and
        /// pageCount second. Keep that mapping if either signature changes.
        /// </summary>
        public DataTable Club_ConsumeListPrecDetail_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            String TabName = "view_Club_ConsumeListPrecDetail_Filter";
            String FldName = "*";
            String PrimaryKey = "RecdID";
            int Sort = 0;
            String Condition = "";
            String OrderFld = "RecdID";
            int OrderType = 0;

            // Condition becomes one space followed by SQLEx. SQLEx "X" gives " X", and an empty
            // SQLEx gives a condition of one space rather than an empty string.
            Condition = " ";
            Condition += SQLEx;

            // Unlike the direct procedure calls, the paging methods do not call this.Dispose()
            // before returning.
            dt = GetProcCutPages(out Counts, out pageCount, TabName, FldName, PageSize, PageNo, PrimaryKey, Sort, Condition, OrderFld, OrderType);
            return dt;
        }

        /// <summary>
        /// Creates a fee receipt through Proc_Club_FeesReceipts_InsertAuto and returns the new
        /// ReceID from an output parameter. All 37 inputs are forwarded as given, with no
        /// arithmetic or checks on the amounts in this method.
        /// </summary>
        public long Club_FeesReceipts_InsertAuto(int CommID, long ConsumeID, long MemberID, long CardID, string BillsSign, int PrintTimes, string BillsDate, string UserCode, string ChargeMode, int AccountWay, string ReceMemo, decimal BalanceAmount, decimal RefundAmount, decimal TotalDueAmount, decimal TotalDiscountAmount, decimal TotalSumAmount, decimal TotalPaidAmount, decimal TotalSurplusAmount, decimal LastCardBalanceAmount, decimal ThisCardRechargeAmount, decimal ThisCardConsumeAmount, decimal ThisCardBalanceAmount, int IsDelete, long UseRepID, string InvoiceBill, string InvoiceUnit, string RemitterUnit, string BankName, string BankAccount, string ChequeBill, string ReceCode, long BillTypeID, string SQLEx1, string SQLEx2, string SQLEx3, string SQLEx4, string SQLEx5)
        {
            // ReceID starts at 0 and is replaced by the value read back from the output parameter
            // after the call runs.
            long ReceID = 0;

            DbParamters Item = new DbParamters();
            Item.CommandText = "Proc_Club_FeesReceipts_InsertAuto";
            Item.CommandType = CommandType.StoredProcedure;
            // The names in ProcParamters follow the same order as the Add calls below, as in every
            // method in this file. Keep the list and the Add calls in step when adding or removing
            // a parameter.
            Item.ProcParamters = "@CommID,@ConsumeID,@MemberID,@CardID,@BillsSign,@PrintTimes,@BillsDate,@UserCode,@ChargeMode,@AccountWay,@ReceMemo,@BalanceAmount,@RefundAmount,@TotalDueAmount,@TotalDiscountAmount,@TotalSumAmount,@TotalPaidAmount,@TotalSurplusAmount,@LastCardBalanceAmount,@ThisCardRechargeAmount,@ThisCardConsumeAmount,@ThisCardBalanceAmount,@IsDelete,@UseRepID,@InvoiceBill,@InvoiceUnit,@RemitterUnit,@BankName,@BankAccount,@ChequeBill,@ReceCode,@BillTypeID,@SQLEx1,@SQLEx2,@SQLEx3,@SQLEx4,@SQLEx5";
            Item.Add("CommID", CommID, SqlDbType.Int);
            Item.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            Item.Add("MemberID", MemberID, SqlDbType.BigInt);
            Item.Add("CardID", CardID, SqlDbType.BigInt);
            // Text fields are added with a numeric length: 20 here, 500 for ReceMemo, 100 for the
            // unit names, and 4000 for each SQLEx. Numbers, dates and the code field carry an
            // explicit SqlDbType instead.
            Item.Add("BillsSign", BillsSign, 20);
            Item.Add("PrintTimes", PrintTimes, SqlDbType.Int);
            // BillsDate arrives as a string but is sent with SqlDbType.DateTime, so the caller
            // supplies the date as text.
            Item.Add("BillsDate", BillsDate, SqlDbType.DateTime);
            Item.Add("UserCode", UserCode, 20);
            Item.Add("ChargeMode", ChargeMode, 20);
            // AccountWay and, further down, IsDelete are C# ints sent as SmallInt.
            Item.Add("AccountWay", AccountWay, SqlDbType.SmallInt);
            Item.Add("ReceMemo", ReceMemo, 500);
            Item.Add("BalanceAmount", BalanceAmount, SqlDbType.Decimal);
            Item.Add("RefundAmount", RefundAmount, SqlDbType.Decimal);
            Item.Add("TotalDueAmount", TotalDueAmount, SqlDbType.Decimal);
            Item.Add("TotalDiscountAmount", TotalDiscountAmount, SqlDbType.Decimal);
            Item.Add("TotalSumAmount", TotalSumAmount, SqlDbType.Decimal);
            Item.Add("TotalPaidAmount", TotalPaidAmount, SqlDbType.Decimal);
            Item.Add("TotalSurplusAmount", TotalSurplusAmount, SqlDbType.Decimal);
            Item.Add("LastCardBalanceAmount", LastCardBalanceAmount, SqlDbType.Decimal);
            Item.Add("ThisCardRechargeAmount", ThisCardRechargeAmount, SqlDbType.Decimal);
            Item.Add("ThisCardConsumeAmount", ThisCardConsumeAmount, SqlDbType.Decimal);
            Item.Add("ThisCardBalanceAmount", ThisCardBalanceAmount, SqlDbType.Decimal);
            Item.Add("IsDelete", IsDelete, SqlDbType.SmallInt);
            Item.Add("UseRepID", UseRepID, SqlDbType.BigInt);
            Item.Add("InvoiceBill", InvoiceBill, 20);
            Item.Add("InvoiceUnit", InvoiceUnit, 100);
            Item.Add("RemitterUnit", RemitterUnit, 100);
            Item.Add("BankName", BankName, 50);
            Item.Add("BankAccount", BankAccount, 30);
            Item.Add("ChequeBill", ChequeBill, 30);
            // ReceCode is a string sent with SqlDbType.UniqueIdentifier.
            Item.Add("ReceCode", ReceCode, SqlDbType.UniqueIdentifier);
            Item.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            Item.Add("SQLEx1", SQLEx1, 4000);
            Item.Add("SQLEx2", SQLEx2, 4000);
            Item.Add("SQLEx3", SQLEx3, 4000);
            Item.Add("SQLEx4", SQLEx4, 4000);
            Item.Add("SQLEx5", SQLEx5, 4000);

            // PrepareCall loads the input parameters first. RegisterOutParameter then adds @ReceID
            // as a BigInt output. @ReceID is not part of ProcParamters and is added only through
            // this call.
            DAccess.PrepareCall(Item);
            DAccess.RegisterOutParameter("@ReceID", SqlDbType.BigInt, 0);

            // The prepared call runs through the parameterless DataTable(). The receipt ID is read
            // from the output named "ReceID", without the @ used at registration, and not from
            // rows of the returned table.
            DataTable dt = DAccess.DataTable();
            ReceID = DAccess.GetInt64("ReceID");

            // ReceID has already been copied out of DAccess at this point, before Dispose runs.
            // Keep the read above this line.
            this.Dispose();
            return ReceID;
        }

        /// <summary>
        /// Identical to Club_FeesReceipts_InsertAuto in parameters, sizes, types and output
        /// handling. The only difference is the procedure it runs,
        /// Proc_Club_AdvanceFeesReceipts_InsertAuto.
        /// </summary>
        public long Club_AdvanceFeesReceipts_InsertAuto(int CommID, long ConsumeID, long MemberID, long CardID, string BillsSign, int PrintTimes, string BillsDate, string UserCode, string ChargeMode, int AccountWay, string ReceMemo, decimal BalanceAmount, decimal RefundAmount, decimal TotalDueAmount, decimal TotalDiscountAmount, decimal TotalSumAmount, decimal TotalPaidAmount, decimal TotalSurplusAmount, decimal LastCardBalanceAmount, decimal ThisCardRechargeAmount, decimal ThisCardConsumeAmount, decimal ThisCardBalanceAmount, int IsDelete, long UseRepID, string InvoiceBill, string InvoiceUnit, string RemitterUnit, string BankName, string BankAccount, string ChequeBill, string ReceCode, long BillTypeID, string SQLEx1, string SQLEx2, string SQLEx3, string SQLEx4, string SQLEx5)
        {
            long ReceID = 0;

            DbParamters Item = new DbParamters();
            Item.CommandText = "Proc_Club_AdvanceFeesReceipts_InsertAuto";
            Item.CommandType = CommandType.StoredProcedure;
            // This list and the Add calls below mirror the non-advance insert exactly. A change to
            // one parameter set is not picked up by the other.
            Item.ProcParamters = "@CommID,@ConsumeID,@MemberID,@CardID,@BillsSign,@PrintTimes,@BillsDate,@UserCode,@ChargeMode,@AccountWay,@ReceMemo,@BalanceAmount,@RefundAmount,@TotalDueAmount,@TotalDiscountAmount,@TotalSumAmount,@TotalPaidAmount,@TotalSurplusAmount,@LastCardBalanceAmount,@ThisCardRechargeAmount,@ThisCardConsumeAmount,@ThisCardBalanceAmount,@IsDelete,@UseRepID,@InvoiceBill,@InvoiceUnit,@RemitterUnit,@BankName,@BankAccount,@ChequeBill,@ReceCode,@BillTypeID,@SQLEx1,@SQLEx2,@SQLEx3,@SQLEx4,@SQLEx5";
            Item.Add("CommID", CommID, SqlDbType.Int);
            Item.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            Item.Add("MemberID", MemberID, SqlDbType.BigInt);
            Item.Add("CardID", CardID, SqlDbType.BigInt);
            Item.Add("BillsSign", BillsSign, 20);
            Item.Add("PrintTimes", PrintTimes, SqlDbType.Int);
            Item.Add("BillsDate", BillsDate, SqlDbType.DateTime);
            Item.Add("UserCode", UserCode, 20);
            Item.Add("ChargeMode", ChargeMode, 20);
            Item.Add("AccountWay", AccountWay, SqlDbType.SmallInt);
            Item.Add("ReceMemo", ReceMemo, 500);
            Item.Add("BalanceAmount", BalanceAmount, SqlDbType.Decimal);
            Item.Add("RefundAmount", RefundAmount, SqlDbType.Decimal);
            Item.Add("TotalDueAmount", TotalDueAmount, SqlDbType.Decimal);
            Item.Add("TotalDiscountAmount", TotalDiscountAmount, SqlDbType.Decimal);
            Item.Add("TotalSumAmount", TotalSumAmount, SqlDbType.Decimal);
            Item.Add("TotalPaidAmount", TotalPaidAmount, SqlDbType.Decimal);
            Item.Add("TotalSurplusAmount", TotalSurplusAmount, SqlDbType.Decimal);
            Item.Add("LastCardBalanceAmount", LastCardBalanceAmount, SqlDbType.Decimal);
            Item.Add("ThisCardRechargeAmount", ThisCardRechargeAmount, SqlDbType.Decimal);
            Item.Add("ThisCardConsumeAmount", ThisCardConsumeAmount, SqlDbType.Decimal);
            Item.Add("ThisCardBalanceAmount", ThisCardBalanceAmount, SqlDbType.Decimal);
            Item.Add("IsDelete", IsDelete, SqlDbType.SmallInt);
            Item.Add("UseRepID", UseRepID, SqlDbType.BigInt);
            Item.Add("InvoiceBill", InvoiceBill, 20);
            Item.Add("InvoiceUnit", InvoiceUnit, 100);
            Item.Add("RemitterUnit", RemitterUnit, 100);
            Item.Add("BankName", BankName, 50);
            Item.Add("BankAccount", BankAccount, 30);
            Item.Add("ChequeBill", ChequeBill, 30);
            Item.Add("ReceCode", ReceCode, SqlDbType.UniqueIdentifier);
            Item.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            Item.Add("SQLEx1", SQLEx1, 4000);
            Item.Add("SQLEx2", SQLEx2, 4000);
            Item.Add("SQLEx3", SQLEx3, 4000);
            Item.Add("SQLEx4", SQLEx4, 4000);
            Item.Add("SQLEx5", SQLEx5, 4000);

            DAccess.PrepareCall(Item);
            // As in the other insert method, @ReceID is registered only after PrepareCall, and
            // "ReceID" is read back before Dispose.
            DAccess.RegisterOutParameter("@ReceID", SqlDbType.BigInt, 0);

            DataTable dt = DAccess.DataTable();
            ReceID = DAccess.GetInt64("ReceID");

            this.Dispose();
            return ReceID;
        }

        /// <summary>
        /// Runs Proc_Club_Fees_MerchCalculate for the given ConsumeID, CommID, MerchID, CardID,
        /// CostID and StanID over the span from FeesStateDate to FeesEndDate, and returns the
        /// procedure's table unchanged. Both dates are strings sent as DateTime, IsEndDate is an
        /// int sent as SmallInt, and FeesCount is a decimal.
        /// </summary>
        public DataTable Club_Fees_MerchCalculate(Int64 ConsumeID, Int32 CommID, Int64 MerchID, Int64 CardID, Int64 CostID, Int64 StanID, String FeesStateDate, String FeesEndDate, Int32 IsEndDate, Decimal FeesCount)
        {
            DbParamters Item = new DbParamters();
            Item.CommandText = "Proc_Club_Fees_MerchCalculate";
            Item.CommandType = CommandType.StoredProcedure;
            Item.ProcParamters = "@ConsumeID,@CommID,@MerchID,@CardID,@CostID,@StanID,@FeesStateDate,@FeesEndDate,@IsEndDate,@FeesCount";
            Item.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            Item.Add("CommID", CommID, SqlDbType.Int);
            Item.Add("MerchID", MerchID, SqlDbType.BigInt);
            Item.Add("CardID", CardID, SqlDbType.BigInt);
            Item.Add("CostID", CostID, SqlDbType.BigInt);
            Item.Add("StanID", StanID, SqlDbType.BigInt);
            Item.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            Item.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            Item.Add("IsEndDate", IsEndDate, SqlDbType.SmallInt);
            Item.Add("FeesCount", FeesCount, SqlDbType.Decimal);

            DataTable dt = DAccess.DataTable(Item);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// Runs Proc_Club_Fees_OffsetPreOne for one fee and returns the first cell of the first
        /// result row as a decimal. CommID comes first in the signature, but FeesID is the first
        /// parameter sent to the procedure.
        /// </summary>
        public decimal Club_Fees_OffsetPreOne(Int32 CommID, Int64 FeesID, Decimal ThisAmount, String UserCode)
        {
            // OffsetAmount stays 0 unless a first row exists and its first cell converts.
            decimal OffsetAmount = 0;

            DbParamters Item = new DbParamters();
            Item.CommandText = "Proc_Club_Fees_OffsetPreOne";
            Item.CommandType = CommandType.StoredProcedure;
            Item.ProcParamters = "@FeesID,@CommID,@ThisAmount,@UserCode";

            Item.Add("FeesID", FeesID, SqlDbType.BigInt);
            Item.Add("CommID", CommID, SqlDbType.Int);
            Item.Add("ThisAmount", ThisAmount, SqlDbType.Decimal);
            Item.Add("UserCode", UserCode, 20);

            DataTable dt = DAccess.DataTable(Item);
            // With no rows the method returns 0. A cell holding 12.5 returns 12.5m.
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // A DBNull cell turns into an empty string through ToString(), which
                    // Convert.ToDecimal cannot parse. The catch then leaves OffsetAmount at 0, so
                    // a failed parse and a real zero return the same value.
                    OffsetAmount = Convert.ToDecimal(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // The table is disposed here because only its single value leaves the method.
            dt.Dispose();
            this.Dispose();
            return OffsetAmount;
        }

        /// <summary>
        /// Same flow as Club_Fees_OffsetPreOne, but through Proc_Club_Fees_OffsetDepositOne. It
        /// sends FeesID, CommID, ThisAmount and UserCode in that order and returns the first cell
        /// as a decimal, or 0 when there are no rows or the cell does not convert.
        /// </summary>
        public decimal Club_Fees_OffsetDepositOne(Int32 CommID, Int64 FeesID, Decimal ThisAmount, String UserCode)
        {
            decimal OffsetAmount = 0;

            DbParamters Item = new DbParamters();
            Item.CommandText = "Proc_Club_Fees_OffsetDepositOne";
            Item.CommandType = CommandType.StoredProcedure;
            Item.ProcParamters = "@FeesID,@CommID,@ThisAmount,@UserCode";

            Item.Add("FeesID", FeesID, SqlDbType.BigInt);
            Item.Add("CommID", CommID, SqlDbType.Int);
            Item.Add("ThisAmount", ThisAmount, SqlDbType.Decimal);
            Item.Add("UserCode", UserCode, 20);

            DataTable dt = DAccess.DataTable(Item);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    OffsetAmount = Convert.ToDecimal(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            this.Dispose();
            return OffsetAmount;
        }

        /// <summary>
        /// Sends a card and a count of card uses instead of an amount: FeesID, CommID, UseCardID,
        /// UseCardTimes (as Int) and UserCode. The decimal returned comes from the first cell of
        /// the first row, with the same fallback to 0 as the other offset methods.
        /// </summary>
        public decimal Club_Fees_OffsetCardTOne(Int32 CommID, Int64 FeesID, Int64 UseCardID, Int32 UseCardTimes, String UserCode)
        {
            decimal OffsetAmount = 0;

            DbParamters Item = new DbParamters();
            Item.CommandText = "Proc_Club_Fees_OffsetCardTOne";
            Item.CommandType = CommandType.StoredProcedure;
            Item.ProcParamters = "@FeesID,@CommID,@UseCardID,@UseCardTimes,@UserCode";

            Item.Add("FeesID", FeesID, SqlDbType.BigInt);
            Item.Add("CommID", CommID, SqlDbType.Int);
            Item.Add("UseCardID", UseCardID, SqlDbType.BigInt);
            Item.Add("UseCardTimes", UseCardTimes, SqlDbType.Int);
            Item.Add("UserCode", UserCode, 20);

            DataTable dt = DAccess.DataTable(Item);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    OffsetAmount = Convert.ToDecimal(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            this.Dispose();
            return OffsetAmount;
        }
        #endregion

        #region "会所 - 收费摘录台收费明细"


        /// <summary>
        /// Pages view_Club_FeesReceipts_Filter with BillsSign as the key field and ReceID as the
        /// order field. This is the only paging method in this file whose key and order fields
        /// differ.
        /// </summary>
        public DataTable Club_FeesReceipts_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            String TabName = "view_Club_FeesReceipts_Filter";
            String FldName = "*";
            String PrimaryKey = "BillsSign";
            int Sort = 0;
            String Condition = "";
            String OrderFld = "ReceID";
            int OrderType = 0;

            Condition = " ";
            Condition += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, TabName, FldName, PageSize, PageNo, PrimaryKey, Sort, Condition, OrderFld, OrderType);
            return dt;
        }


        /// <summary>
        /// Runs Proc_Club_FeesReceipts_UpdateTimes for one receipt through Excute and returns
        /// nothing. UserCode here is sent as NVarChar without a length, where other methods give it
        /// a length of 20.
        /// </summary>
        public void Club_FeesReceipts_UpdateTimes(long ReceID, string UserCode)
        {
            DbParamters Item = new DbParamters();
            Item.CommandText = "Proc_Club_FeesReceipts_UpdateTimes";
            Item.CommandType = CommandType.StoredProcedure;
            Item.ProcParamters = "@ReceID,@UserCode";

            Item.Add("ReceID", ReceID, SqlDbType.BigInt);
            Item.Add("UserCode", UserCode, SqlDbType.NVarChar);

            DAccess.Excute(Item);
            this.Dispose();
        }

        /// <summary>
        /// Returns the table from Proc_Club_FeesReceipts_Filter for the caller's SQLEx text,
        /// limited to a length of 1000.
        /// </summary>
        public DataTable Club_FeesReceipts_Filter(String SQLEx)
        {
            DbParamters Item = new DbParamters();
            Item.CommandText = "Proc_Club_FeesReceipts_Filter";
            Item.CommandType = CommandType.StoredProcedure;
            Item.ProcParamters = "@SQLEx";

            Item.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(Item);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// Returns the rows Proc_Club_FeesReceipts_GetRemitterUnit yields for a CommID, a MemberID
        /// and a RemitterUnit text. The length of 100 matches the one the insert methods use for
        /// RemitterUnit.
        /// </summary>
        public DataTable Club_FeesReceipts_GetRemitterUnit(Int32 CommID, Int64 MemberID, String RemitterUnit)
        {
            DbParamters Item = new DbParamters();
            Item.CommandText = "Proc_Club_FeesReceipts_GetRemitterUnit";
            Item.CommandType = CommandType.StoredProcedure;
            Item.ProcParamters = "@CommID,@MemberID,@RemitterUnit";

            Item.Add("CommID", CommID, SqlDbType.Int);
            Item.Add("MemberID", MemberID, SqlDbType.BigInt);
            Item.Add("RemitterUnit", RemitterUnit, 100);

            DataTable dt = DAccess.DataTable(Item);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// Same shape as Club_FeesReceipts_Filter, but runs Proc_Club_FeesReceipts_DetailFilter.
        /// </summary>
        public DataTable Club_FeesReceipts_DetailFilter(String SQLEx)
        {
            DbParamters Item = new DbParamters();
            Item.CommandText = "Proc_Club_FeesReceipts_DetailFilter";
            Item.CommandType = CommandType.StoredProcedure;
            Item.ProcParamters = "@SQLEx";

            Item.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(Item);
            this.Dispose();
            return dt;
        }


        /// <summary>
        /// Reads a status from the first cell returned by Proc_Club_FeesReceipts_IsCheck and
        /// returns true only when that status equals 1.
        /// </summary>
        public bool Club_FeesReceipts_IsCheck(long ReceID)
        {
            bool jResult = false;

            // jStarus starts at 1, so an empty result and a cell that fails to convert both make
            // the method return true. A cell of 0 or 2 returns false.
            int jStarus = 1;

            DbParamters Item = new DbParamters();
            Item.CommandText = "Proc_Club_FeesReceipts_IsCheck";
            Item.CommandType = CommandType.StoredProcedure;
            Item.ProcParamters = "@ReceID";

            Item.Add("ReceID", ReceID, SqlDbType.BigInt);

            DataTable dt = DAccess.DataTable(Item);

            if (dt.Rows.Count > 0)
            {
                try
                {
                    jStarus = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // The status has already been copied into jStarus, so the table and the instance are
            // disposed before the comparison below.
            dt.Dispose();
            this.Dispose();

            if (jStarus == 1)
            {
                jResult = true;
            }
            else
            {
                jResult = false;
            }
            return jResult;
        }

        public string Club_FeesReceipts_CheckRepeal(long ReceID)
        {
            string ErrorMsg = "";
            DbParamters Item = new DbParamters();
            Item.CommandText = "Proc_Club_FeesReceipts_CheckRepeal";
            Item.CommandType = CommandType.StoredProcedure;
            Item.ProcParamters = "@ReceID";
            Item.Add("ReceID", ReceID, SqlDbType.BigInt);

            DAccess.PrepareCall(Item);
            DAccess.RegisterOutParameter("@ErrorMsg", SqlDbType.NVarChar, 200);

            DataTable dt = DAccess.DataTable();
            
            // The output is read by the name "ErrorMsg", without @, before this.Dispose() runs.
            ErrorMsg = DAccess.GetString("ErrorMsg");

            this.Dispose();
            return ErrorMsg;
        }


        /// <summary>
        /// Writes the refer flag (sent as SmallInt), a reason of up to 200 characters, the user
        /// code and the date text (sent as DateTime) for one receipt through
        /// Proc_Club_FeesReceipts_UpdateRefer.
        /// </summary>
        public void Club_FeesReceipts_UpdateRefer(long ReceID, int IsRefer, string ReferReason, string ReferUserCode, string ReferDate)
        {
            DbParamters Item = new DbParamters();
            Item.CommandText = "Proc_Club_FeesReceipts_UpdateRefer";
            Item.CommandType = CommandType.StoredProcedure;
            Item.ProcParamters = "@ReceID,@IsRefer,@ReferReason,@ReferUserCode,@ReferDate";
            Item.Add("ReceID", ReceID, SqlDbType.BigInt);
            Item.Add("IsRefer", IsRefer, SqlDbType.SmallInt);
            Item.Add("ReferReason", ReferReason, 200);
            Item.Add("ReferUserCode", ReferUserCode, 20);
            Item.Add("ReferDate", ReferDate, SqlDbType.DateTime);

            DAccess.Excute(Item);
            this.Dispose();
        }

        /// <summary>
        /// Writes the audit flag (sent as SmallInt), the auditing user code and the audit date text
        /// for one receipt through Proc_Club_FeesReceipts_UpdateAudit.
        /// </summary>
        public void Club_FeesReceipts_UpdateAudit(long ReceID, int IsAudit, String AuditUserCode, String AuditDate)
        {
            DbParamters Item = new DbParamters();
            Item.CommandText = "Proc_Club_FeesReceipts_UpdateAudit";
            Item.CommandType = CommandType.StoredProcedure;
            Item.ProcParamters = "@ReceID,@IsAudit,@AuditUserCode,@AuditDate";
            Item.Add("ReceID", ReceID, SqlDbType.BigInt);
            Item.Add("IsAudit", IsAudit, SqlDbType.SmallInt);
            Item.Add("AuditUserCode", AuditUserCode, 20);
            Item.Add("AuditDate", AuditDate, SqlDbType.DateTime);

            DAccess.Excute(Item);
            this.Dispose();
        }

        /// <summary>
        /// Runs Proc_Club_FeesReceipts_Delete with only the receipt ID.
        /// </summary>
        public void Club_FeesReceipts_Delete(long ReceID)
        {
            DbParamters Item = new DbParamters();
            Item.CommandText = "Proc_Club_FeesReceipts_Delete";
            Item.CommandType = CommandType.StoredProcedure;
            Item.ProcParamters = "@ReceID";

            Item.Add("ReceID", ReceID, SqlDbType.BigInt);

            DAccess.Excute(Item);
            this.Dispose();
        }

        /// <summary>
        /// Runs Proc_Club_FeesReceipts_Repeal with the receipt ID and user code. This method does
        /// not call Club_FeesReceipts_CheckRepeal itself, so any such check happens in the caller.
        /// </summary>
        public void Club_FeesReceipts_Repeal(long ReceID, string UserCode)
        {
            DbParamters Item = new DbParamters();
            Item.CommandText = "Proc_Club_FeesReceipts_Repeal";
            Item.CommandType = CommandType.StoredProcedure;
            Item.ProcParamters = "@ReceID,@UserCode";

            Item.Add("ReceID", ReceID, SqlDbType.BigInt);
            Item.Add("UserCode", UserCode, 20);

            DAccess.Excute(Item);
            this.Dispose();
        }
        #endregion

        #region "会所 - 收费摘录台金额明细"


        /// <summary>
        /// Pages view_Club_FeesDetail_Filter keyed and ordered by RecdID. It passes Sort as 1,
        /// where the consume-list and receipt paging pass 0.
        /// </summary>
        public DataTable Club_FeesDetail_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            String TabName = "view_Club_FeesDetail_Filter";
            String FldName = "*";
            String PrimaryKey = "RecdID";
            int Sort = 1;
            String Condition = "";
            String OrderFld = "RecdID";
            int OrderType = 0;

            Condition = " ";
            Condition += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, TabName, FldName, PageSize, PageNo, PrimaryKey, Sort, Condition, OrderFld, OrderType);
            return dt;
        }

        /// <summary>
        /// Returns the table from Proc_Club_FeesDetail_Filter for the caller's SQLEx text, limited
        /// to a length of 1000.
        /// </summary>
        public DataTable Club_FeesDetail_Filter(String SQLEx)
        {
            DbParamters Item = new DbParamters();
            Item.CommandText = "Proc_Club_FeesDetail_Filter";
            Item.CommandType = CommandType.StoredProcedure;
            Item.ProcParamters = "@SQLEx";

            Item.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(Item);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// Runs Proc_Club_FeesDetail_Delete with one RecdID through Excute.
        /// </summary>
        public void Club_FeesDetail_Delete(long RecdID)
        {
            DbParamters Item = new DbParamters();
            Item.CommandText = "Proc_Club_FeesDetail_Delete";
            Item.CommandType = CommandType.StoredProcedure;
            Item.ProcParamters = "@RecdID";

            Item.Add("RecdID", RecdID, SqlDbType.BigInt);

            DAccess.Excute(Item);
            this.Dispose();
        }

        #endregion

        #region "会所 - 会籍项目金额基准表"


        /// <summary>
        /// Hands the caller's object to an RDAClubMerchStanSetting helper, which builds the Insert
        /// parameters that Excute runs. Item is taken by ref but is not reassigned in this method.
        /// </summary>
        public void Club_MerchStanSetting_Base_Insert(ref TbClubMerchStanSetting Item)
        {
            RDAClubMerchStanSetting RdaBase = new RDAClubMerchStanSetting();
            RdaBase.Item = Item;
            DbParamters Paramters = RdaBase.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(Paramters);
            this.Dispose();
        }


        /// <summary>
        /// Same as the insert method, but asks the helper for DbParamtersEnum.Update.
        /// </summary>
        public void Club_MerchStanSetting_Base_Update(ref TbClubMerchStanSetting Item)
        {
            RDAClubMerchStanSetting RdaBase = new RDAClubMerchStanSetting();
            RdaBase.Item = Item;
            DbParamters Paramters = RdaBase.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(Paramters);
            this.Dispose();
        }

        /// <summary>
        /// Only IID is set on the helper's own Item before the Delete parameters are built. The
        /// helper therefore has to hold an Item object as soon as it is constructed.
        /// </summary>
        public void Club_MerchStanSetting_Base_Delete(Int64 IID)
        {
            RDAClubMerchStanSetting RdaBase = new RDAClubMerchStanSetting();
            RdaBase.Item.IID = IID;
            DbParamters Item = RdaBase.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(Item);
            this.Dispose();
        }

        /// <summary>
        /// Passes the whole object to the helper as filter input and returns the table DAccess
        /// produces for DbParamtersEnum.Filter.
        /// </summary>
        public DataTable Club_MerchStanSetting_Base_Filter(ref TbClubMerchStanSetting Item)
        {
            RDAClubMerchStanSetting RdaBase = new RDAClubMerchStanSetting();
            RdaBase.Item = Item;
            DbParamters Paramters = RdaBase.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(Paramters);
            this.Dispose();
            return dt;
        }


        /// <summary>
        /// Pages view_Club_MerchStanSetting_Filter keyed and ordered by IID, with Sort 0, using the
        /// same one-space-plus-SQLEx condition as the other paging methods.
        /// </summary>
        public DataTable Club_MerchStanSetting_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            String TabName = "view_Club_MerchStanSetting_Filter";
            String FldName = "*";
            String PrimaryKey = "IID";
            int Sort = 0;
            String Condition = "";
            String OrderFld = "IID";
            int OrderType = 0;

            Condition = " ";
            Condition += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, TabName, FldName, PageSize, PageNo, PrimaryKey, Sort, Condition, OrderFld, OrderType);
            return dt;
        }


        #endregion

        #region "会所 - 数据统计基准表"


        /// <summary>
        /// Same helper pattern as the member-standard methods, using RDAClubReport and TbClubReport
        /// to insert a row through Excute.
        /// </summary>
        public void Club_Report_Base_Insert(ref TbClubReport Item)
        {
            RDAClubReport RdaBase = new RDAClubReport();
            RdaBase.Item = Item;
            DbParamters Paramters = RdaBase.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(Paramters);
            this.Dispose();
        }


        /// <summary>
        /// Builds the Update parameters from the caller's report object through the RDAClubReport
        /// helper and runs them.
        /// </summary>
        public void Club_Report_Base_Update(ref TbClubReport Item)
        {
            RDAClubReport RdaBase = new RDAClubReport();
            RdaBase.Item = Item;
            DbParamters Paramters = RdaBase.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(Paramters);
            this.Dispose();
        }

        /// <summary>
        /// Sets only RepID on the helper's own Item before building the Delete parameters, as the
        /// member-standard delete does with IID.
        /// </summary>
        public void Club_Report_Base_Delete(Int64 RepID)
        {
            RDAClubReport RdaBase = new RDAClubReport();
            RdaBase.Item.RepID = RepID;
            DbParamters Item = RdaBase.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(Item);
            this.Dispose();
        }

        /// <summary>
        /// Uses the caller's report object as filter input for DbParamtersEnum.Filter and returns
        /// the resulting table.
        /// </summary>
        public DataTable Club_Report_Base_Filter(ref TbClubReport Item)
        {
            RDAClubReport RdaBase = new RDAClubReport();
            RdaBase.Item = Item;
            DbParamters Paramters = RdaBase.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(Paramters);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// Pages view_Club_Report_Filter keyed and ordered by RepID, passing Sort as 1 like the
        /// fee-detail paging.
        /// </summary>
        public DataTable Club_Report_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            String TabName = "view_Club_Report_Filter";
            String FldName = "*";
            String PrimaryKey = "RepID";
            int Sort = 1;
            String Condition = "";
            String OrderFld = "RepID";
            int OrderType = 0;

            Condition = " ";
            Condition += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, TabName, FldName, PageSize, PageNo, PrimaryKey, Sort, Condition, OrderFld, OrderType);
            return dt;
        }


        #endregion

        #region "会所 - 数据统计分类使用记录表"


        /// <summary>
        /// Inserts a report-use row through the RDAClubReportUse helper. This region has only
        /// insert and update methods, with no delete, filter or paging.
        /// </summary>
        public void Club_ReportUse_Base_Insert(ref TbClubReportUse Item)
        {
            RDAClubReportUse RdaBase = new RDAClubReportUse();
            RdaBase.Item = Item;
            DbParamters Paramters = RdaBase.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(Paramters);
            this.Dispose();
        }


        /// <summary>
        /// Builds the Update parameters from the caller's report-use object and runs them through
        /// Excute.
        /// </summary>
        public void Club_ReportUse_Base_Update(ref TbClubReportUse Item)
        {
            RDAClubReportUse RdaBase = new RDAClubReportUse();
            RdaBase.Item = Item;
            DbParamters Paramters = RdaBase.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(Paramters);
            this.Dispose();
        }

        #endregion
    }
}
