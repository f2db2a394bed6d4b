/*
 * Prepares stored-procedure calls for the bank agent agreement row held in Item, one operation at
 * a time. SQLParamters sets the procedure name and declared parameter names for Insert, Update,
 * Delete or Filter, then attaches all thirteen fields of Item. The Filter branch also attaches a
 * condition string built by GetFilterFields from Item.IID and Item.SQLEx. Item must be filled
 * before SQLParamters runs, since every value is read from it then.
 */
using System;
using System.Data;
using System.Text;
using KernelDev;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.Charges;


/// <summary>
/// 银行联机协议表
/// </summary>
namespace RuleDataAchieve.Charges
{
    public class RDAHSPRBankAgentSet
    {
        #region Private Field...
        private TbHSPRBankAgentSet mItem;
        #endregion Private Field...
        public RDAHSPRBankAgentSet()
        {
            // A blank row is created here so the first SQLParamters call has a non-null Item to
            // read. Replacing Item with null makes SQLParamters throw when it reaches Item.IID.
            Item = new TbHSPRBankAgentSet();
        }
        #region Atrribute...
        public TbHSPRBankAgentSet Item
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
        #endregion Atrribute...
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbSQL = new StringBuilder("");
            DbParamters dbpSQL = new DbParamters();
            string SQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbpSQL.CommandText = "Proc_HSPR_BankAgentSet_Insert";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    // Insert and Update declare the same thirteen names in the same order as the
                    // Add calls below. Only the procedure name differs.
                    dbpSQL.ProcParamters = "@IID,@OrganCode,@CommID,@AgentBankSign,@UnitCode,@CurrencyType,@PayFlag,@PayCode,@NewAccount,@OldAccount,@CardAccount,@MerchantID,@MerchantName";
                    break;
                case DbParamtersEnum.Update:
                    dbpSQL.CommandText = "Proc_HSPR_BankAgentSet_Update";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    dbpSQL.ProcParamters = "@IID,@OrganCode,@CommID,@AgentBankSign,@UnitCode,@CurrencyType,@PayFlag,@PayCode,@NewAccount,@OldAccount,@CardAccount,@MerchantID,@MerchantName";
                    break;
                case DbParamtersEnum.Delete:
                    dbpSQL.CommandText = "Proc_HSPR_BankAgentSet_Delete";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    // Delete names @IID alone, but the other field parameters are still attached
                    // by the shared code after the switch.
                    dbpSQL.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    dbpSQL.CommandText = "Proc_HSPR_BankAgentSet_Filter";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    dbpSQL.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    // The condition string is attached under the name SQLEx, ahead of the field
                    // parameters.
                    dbpSQL.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Runs after the switch for every Type. Text fields pass a number instead of an
            // SqlDbType: 10 for AgentBankSign, CurrencyType and PayCode, 20 or 30 for most others,
            // and 100 for MerchantName. PayFlag is SmallInt.
            dbpSQL.Add("IID", Item.IID, SqlDbType.BigInt);
            dbpSQL.Add("OrganCode", Item.OrganCode, 20);
            dbpSQL.Add("CommID", Item.CommID, SqlDbType.Int);
            dbpSQL.Add("AgentBankSign", Item.AgentBankSign, 10);
            dbpSQL.Add("UnitCode", Item.UnitCode, 20);
            dbpSQL.Add("CurrencyType", Item.CurrencyType, 10);
            dbpSQL.Add("PayFlag", Item.PayFlag, SqlDbType.SmallInt);
            dbpSQL.Add("PayCode", Item.PayCode, 10);
            dbpSQL.Add("NewAccount", Item.NewAccount, 30);
            dbpSQL.Add("OldAccount", Item.OldAccount, 30);
            dbpSQL.Add("CardAccount", Item.CardAccount, 30);
            dbpSQL.Add("MerchantID", Item.MerchantID, 30);
            dbpSQL.Add("MerchantName", Item.MerchantName, 100);
            return dbpSQL;
        }
        /// <summary>
        /// Returns an empty string when IID is 0 and SQLEx is null. Otherwise it joins the IID
        /// fragment and SQLEx, in that order.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder sbSQL = new StringBuilder("");
            if (mItem.IID != 0)
            {
                // The id is not quoted here, so IID 42 gives " And IID=42".
                sbSQL.Append(" And IID=" + mItem.IID.ToString());
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended unchanged after the IID fragment, so it needs its own leading
                // " And" when both are present.
                sbSQL.Append(mItem.SQLEx.ToString());
            }
            return sbSQL.ToString();
        }
    }
}
