/*
 * Builds stored-procedure parameters for one hostel-refund detail row. A caller sets Item and then
 * calls SQLParamters. It picks a procedure name and @-name list per DbParamtersEnum value, then
 * adds every column of the row. For Filter and GetMaxNum, GetFilterFields turns RecdID and SQLEx
 * into a condition fragment passed as SQLEx. The row also carries a ReceID column, the same name
 * as the key used by RDAHSPRFeesHostelRefund.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Charges
{
    public class RDAHSPRFeesHostelRefundDetail
    {
        /// <summary>
        /// Shared row read by both SQLParamters and GetFilterFields.
        /// </summary>
        private DBComTables.Charges.TbHSPRFeesHostelRefundDetail mItem;

        /// <summary>
        /// Gives Item a fresh row, so a new instance can build parameters without further setup.
        /// </summary>
        public RDAHSPRFeesHostelRefundDetail()
        {
            this.Item = new DBComTables.Charges.TbHSPRFeesHostelRefundDetail();
        }

        /// <summary>
        /// Row supplying all parameter values. Setting it to null makes the next SQLParamters call
        /// throw NullReferenceException.
        /// </summary>
        public DBComTables.Charges.TbHSPRFeesHostelRefundDetail Item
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
        /// Only the name, command type and @-name list depend on Type. The column Adds after the
        /// switch run for every value. DeleteMain is not handled here and falls to default, like
        /// UpdateState.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strFild = new StringBuilder("");
            DbParamters mDbParamters = new DbParamters();
            string filterFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbParamters.CommandText = "Proc_HSPR_FeesHostelRefundDetail_Insert";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name all 14 columns added below, in the same order.
                    mDbParamters.ProcParamters = "@RecdID,@CommID,@CostID,@CustID,@RoomID,@FeesID,@ReceID,@ChargeMode,@AccountWay,@ChargeAmount,@LateFeeAmount,@ChargeDate,@FeesMemo,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_HSPR_FeesHostelRefundDetail_Update";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@RecdID,@CommID,@CostID,@CustID,@RoomID,@FeesID,@ReceID,@ChargeMode,@AccountWay,@ChargeAmount,@LateFeeAmount,@ChargeDate,@FeesMemo,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_HSPR_FeesHostelRefundDetail_Delete";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only RecdID, though every column is still added.
                    mDbParamters.ProcParamters = "@RecdID";
                    break;
                case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_HSPR_FeesHostelRefundDetail_Filter";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@SQLEx";
                    // Adds the fragment with the integer 1000 instead of a SqlDbType, before any
                    // column parameter.
                    filterFields = GetFilterFields();
                    mDbParamters.Add("SQLEx", filterFields, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    mDbParamters.CommandText = "Proc_HSPR_FeesHostelRefundDetail_GetMaxNum";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // CommID here is filled by the column Add further down.
                    mDbParamters.ProcParamters = "@CommID,@SQLEx";
                    filterFields = GetFilterFields();
                    mDbParamters.Add("SQLEx", filterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // Numeric and date columns get a SqlDbType, and text columns an integer such as 20 for
            // ChargeMode or 30 for FeesMemo.
            mDbParamters.Add("RecdID", Item.RecdID, System.Data.SqlDbType.BigInt);
            mDbParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            mDbParamters.Add("CostID", Item.CostID, System.Data.SqlDbType.BigInt);
            mDbParamters.Add("CustID", Item.CustID, System.Data.SqlDbType.BigInt);
            mDbParamters.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);
            mDbParamters.Add("FeesID", Item.FeesID, System.Data.SqlDbType.BigInt);
            mDbParamters.Add("ReceID", Item.ReceID, System.Data.SqlDbType.BigInt);
            mDbParamters.Add("ChargeMode", Item.ChargeMode, 20);
            mDbParamters.Add("AccountWay", Item.AccountWay, System.Data.SqlDbType.SmallInt);
            mDbParamters.Add("ChargeAmount", Item.ChargeAmount, System.Data.SqlDbType.Decimal);
            mDbParamters.Add("LateFeeAmount", Item.LateFeeAmount, System.Data.SqlDbType.Decimal);
            mDbParamters.Add("ChargeDate", Item.ChargeDate, System.Data.SqlDbType.DateTime);
            mDbParamters.Add("FeesMemo", Item.FeesMemo, 30);
            mDbParamters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            return mDbParamters;
        }
        /// <summary>
        /// RecdID 15 gives " And RecdID=15 ", and a zero RecdID adds nothing. A non-null SQLEx is
        /// appended unchanged. Filtering by ReceID therefore has to be written into SQLEx, for
        /// example " And ReceID=42".
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strFild = new StringBuilder("");
            if (mItem.RecdID != 0)
            {
                strFild.Append(" And RecdID=" + mItem.RecdID.ToString() + " ");
            }
            if (mItem.SQLEx != null)
            {
                // Appended after the key condition.
                strFild.Append(mItem.SQLEx.ToString() + "");
            }
            return strFild.ToString();
        }
    }
}
