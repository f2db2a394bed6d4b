/*
 * Turns one hostel-refund row into a DbParamters that names a stored procedure and carries the
 * row's values as typed parameters. A caller fills or replaces Item, then calls SQLParamters with
 * a DbParamtersEnum. The switch picks the procedure name and the @-name list, and the column
 * values are appended afterwards for every kind of call. For Filter and GetMaxNum, GetFilterFields
 * first turns ReceID and SQLEx into a condition fragment that is sent as SQLEx. The only state is
 * the single Item row, which must be set before SQLParamters is called.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Charges
{
    public class RDAHSPRFeesHostelRefund
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly and SQLParamters reads it
        /// through the property, so both see the same row.
        /// </summary>
        private DBComTables.Charges.TbHSPRFeesHostelRefund mItem;

        /// <summary>
        /// Starts with a fresh row instance, so SQLParamters and GetFilterFields can read Item
        /// straight after construction.
        /// </summary>
        public RDAHSPRFeesHostelRefund()
        {
            this.Item = new DBComTables.Charges.TbHSPRFeesHostelRefund();
        }

        /// <summary>
        /// The row whose values become the parameters. The setter accepts null, but SQLParamters
        /// then throws NullReferenceException when it reads the first column.
        /// </summary>
        public DBComTables.Charges.TbHSPRFeesHostelRefund Item
        {
            get
            {
                return mItem;
            }
            set
            {
                mItem = value;
            }
        }
        /// <summary>
        /// The switch only sets CommandText, CommandType and the ProcParamters name list, plus
        /// SQLEx for Filter and GetMaxNum. The Add calls after it run for every Type, so each
        /// result carries all columns of Item. UpdateState and any unlisted value leave the
        /// procedure fields as the new DbParamters had them.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strFild = new StringBuilder("");
            DbParamters mDbParamters = new DbParamters();
            string filterFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbParamters.CommandText = "Proc_HSPR_FeesHostelRefund_Insert";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update list the same 26 names in the same order. Each of these
                    // names is added below, but Rowdata and CommandData are added without being
                    // named here.
                    mDbParamters.ProcParamters = "@ReceID,@CommID,@CustID,@RoomID,@BillsSign,@PrintTimes,@BillsDate,@UserCode,@ChargeMode,@AccountWay,@ReceMemo,@PerSurplus,@SurplusAmount,@PrecAmount,@PaidAmount,@IsDelete,@UseRepID,@InvoiceBill,@InvoiceUnit,@RemitterUnit,@BankName,@BankAccount,@ChequeBill,@RenderType,@RenderCustID,@BillTypeID";
                    break;
                case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_HSPR_FeesHostelRefund_Update";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@ReceID,@CommID,@CustID,@RoomID,@BillsSign,@PrintTimes,@BillsDate,@UserCode,@ChargeMode,@AccountWay,@ReceMemo,@PerSurplus,@SurplusAmount,@PrecAmount,@PaidAmount,@IsDelete,@UseRepID,@InvoiceBill,@InvoiceUnit,@RemitterUnit,@BankName,@BankAccount,@ChequeBill,@RenderType,@RenderCustID,@BillTypeID";
                    break;
                case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_HSPR_FeesHostelRefund_Delete";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only the key ReceID, yet all the column parameters are still
                    // added below.
                    mDbParamters.ProcParamters = "@ReceID";
                    break;
                case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_HSPR_FeesHostelRefund_Filter";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@SQLEx";
                    // The fragment is computed from Item at this moment. It is added with the
                    // integer 1000 instead of a SqlDbType.
                    filterFields = GetFilterFields();
                    mDbParamters.Add("SQLEx", filterFields, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    mDbParamters.CommandText = "Proc_HSPR_FeesHostelRefund_GetMaxNum";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // GetMaxNum also names CommID, which is supplied by the Add below, alongside
                    // the same SQLEx fragment as Filter.
                    mDbParamters.ProcParamters = "@CommID,@SQLEx";
                    filterFields = GetFilterFields();
                    mDbParamters.Add("SQLEx", filterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // Columns are added with a SqlDbType for numeric and date values and an integer for
            // text values, for example 20 for BillsSign and 500 for ReceMemo.
            mDbParamters.Add("ReceID", Item.ReceID, System.Data.SqlDbType.BigInt);
            mDbParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            mDbParamters.Add("CustID", Item.CustID, System.Data.SqlDbType.BigInt);
            mDbParamters.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);
            mDbParamters.Add("BillsSign", Item.BillsSign, 20);
            mDbParamters.Add("PrintTimes", Item.PrintTimes, System.Data.SqlDbType.Int);
            mDbParamters.Add("BillsDate", Item.BillsDate, System.Data.SqlDbType.DateTime);
            mDbParamters.Add("UserCode", Item.UserCode, 20);
            mDbParamters.Add("ChargeMode", Item.ChargeMode, 20);
            mDbParamters.Add("AccountWay", Item.AccountWay, System.Data.SqlDbType.SmallInt);
            mDbParamters.Add("ReceMemo", Item.ReceMemo, 500);
            mDbParamters.Add("PerSurplus", Item.PerSurplus, System.Data.SqlDbType.Decimal);
            mDbParamters.Add("SurplusAmount", Item.SurplusAmount, System.Data.SqlDbType.Decimal);
            mDbParamters.Add("PrecAmount", Item.PrecAmount, System.Data.SqlDbType.Decimal);
            mDbParamters.Add("PaidAmount", Item.PaidAmount, System.Data.SqlDbType.Decimal);
            mDbParamters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            mDbParamters.Add("UseRepID", Item.UseRepID, System.Data.SqlDbType.BigInt);
            mDbParamters.Add("InvoiceBill", Item.InvoiceBill, 20);
            mDbParamters.Add("InvoiceUnit", Item.InvoiceUnit, 100);
            mDbParamters.Add("RemitterUnit", Item.RemitterUnit, 100);
            mDbParamters.Add("BankName", Item.BankName, 50);
            mDbParamters.Add("BankAccount", Item.BankAccount, 30);
            mDbParamters.Add("ChequeBill", Item.ChequeBill, 30);
            mDbParamters.Add("RenderType", Item.RenderType, System.Data.SqlDbType.SmallInt);
            mDbParamters.Add("RenderCustID", Item.RenderCustID, System.Data.SqlDbType.BigInt);
            mDbParamters.Add("BillTypeID", Item.BillTypeID, System.Data.SqlDbType.BigInt);
            // Rowdata and CommandData go in as NText for every Type, though no ProcParamters list
            // in this class names them.
            mDbParamters.Add("Rowdata", Item.Rowdata, System.Data.SqlDbType.NText);
            mDbParamters.Add("CommandData", Item.CommandData, System.Data.SqlDbType.NText);
            return mDbParamters;
        }
        /// <summary>
        /// Builds the SQLEx text. A ReceID of 0 adds no key condition, while ReceID 42 gives " And
        /// ReceID= 42 ". A non-null SQLEx follows it, so ReceID 42 with SQLEx " And CommID=3"
        /// yields " And ReceID= 42  And CommID=3". A zero ReceID with a null SQLEx yields an empty
        /// string.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strFild = new StringBuilder("");
            if (mItem.ReceID != 0)
            {
                // The piece begins with And, so the fragment can only extend a condition the
                // procedure already has.
                strFild.Append(" And ReceID= " + mItem.ReceID.ToString() + " ");
            }
            if (mItem.SQLEx != null)
            {
                // The extra condition is appended exactly as it stands, after any key condition.
                strFild.Append(mItem.SQLEx.ToString() + "");
            }
            return strFild.ToString();
        }
    }
}
