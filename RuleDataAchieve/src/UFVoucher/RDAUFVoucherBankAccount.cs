/*
 * Prepares the stored-procedure call for one bank-account row held in Item. Unlike its siblings,
 * the row is keyed by the text BankAccountID instead of a numeric IID. SQLParamters selects the
 * procedure and declared parameter list by operation. It then adds all eight field parameters.
 * Filter also passes a condition built by GetFilterFields as SQLEx.
 */
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.UFVoucher
{
    public class RDAUFVoucherBankAccount
    {
        /// <summary>
        /// The row both SQLParamters, through Item, and GetFilterFields, directly, read from.
        /// </summary>
        private DBComTables.UFVoucher.TbUFVoucherBankAccount mItem;
        /// <summary>
        /// Item starts as a new table object so the first call has fields to read.
        /// </summary>
        public RDAUFVoucherBankAccount()
        {
            Item = new DBComTables.UFVoucher.TbUFVoucherBankAccount();
        }
        public DBComTables.UFVoucher.TbUFVoucherBankAccount Item
        {
            set
            {
                mItem = value;
            }
            get
            {
                return mItem;
            }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQL = new StringBuilder("");
            DbParamters Parms = new DbParamters();
            string strFilterFields = "";

            #region 参数拼接
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Parms.CommandText = "Proc_UFVoucher_BankAccount_Insert";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@OrganCode,@BankAccountID,@BankAccountCode,@BankAccountName,@BankAccountPID,@CommID,@IsDirty,@UpTimes";
                    break;
                case DbParamtersEnum.Update:
                    Parms.CommandText = "Proc_UFVoucher_BankAccount_Update";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@OrganCode,@BankAccountID,@BankAccountCode,@BankAccountName,@BankAccountPID,@CommID,@IsDirty,@UpTimes";
                    break;
                case DbParamtersEnum.Delete:
                    Parms.CommandText = "Proc_UFVoucher_BankAccount_Delete";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@BankAccountID";
                    break;
                case DbParamtersEnum.Filter:
                    Parms.CommandText = "Proc_UFVoucher_BankAccount_Filter";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@SQLEx";
                    // The filter text is added as SQLEx before the field parameters that follow.
                    strFilterFields = GetFilterFields();
                    Parms.Add("SQLEx", strFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Runs for every operation type after the switch. BankAccountPID is passed the same
            // way as BankAccountID, as text with the argument 30.
            Parms.Add("OrganCode", Item.OrganCode, 20);
            Parms.Add("BankAccountID", Item.BankAccountID, 30);
            Parms.Add("BankAccountCode", Item.BankAccountCode, 30);
            Parms.Add("BankAccountName", Item.BankAccountName, 50);
            Parms.Add("BankAccountPID", Item.BankAccountPID, 30);
            Parms.Add("CommID", Item.CommID, SqlDbType.Int);
            Parms.Add("IsDirty", Item.IsDirty, SqlDbType.SmallInt);
            Parms.Add("UpTimes", Item.UpTimes, SqlDbType.DateTime);
            #endregion

            return Parms;
        }

        /// <summary>
        /// Returns an empty string when BankAccountID is null or empty and SQLEx is null.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strFilterFields = new StringBuilder("");

            // Both null and "" count as no key. Only a non-empty ID produces a condition.
            if (mItem.BankAccountID != "" && mItem.BankAccountID != null)
            {
                // The ID is quoted and each single quote is doubled. For example, AB'1 becomes "
                // And BankAccountID= 'AB''1' ".
                strFilterFields.Append(" And BankAccountID= '" + mItem.BankAccountID.ToString().Replace("'", "''") + "' ");
            }

            // SQLEx is appended as-is after the BankAccountID condition.
            if (mItem.SQLEx != null)
            {
                strFilterFields.Append(mItem.SQLEx.ToString());
            }

            return strFilterFields.ToString();

        }

    }
}
