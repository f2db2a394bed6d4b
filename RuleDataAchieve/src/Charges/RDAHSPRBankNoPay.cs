/*
 * Prepares stored-procedure calls for a bank no-transfer registration row held in Item.
 * SQLParamters sets the procedure name and declared names for Insert, Update, Delete or Filter,
 * then attaches the five identifier fields of Item. Filter also carries a condition from
 * GetFilterFields whose IID test is qualified with the table name. Item must contain the row
 * before the call.
 */
using System;
using System.Data;
using System.Text;
using KernelDev;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.Charges;


/// <summary>
/// 银行不划账登记表20110317
/// </summary>
namespace RuleDataAchieve.Charges
{
    public class RDAHSPRBankNoPay
    {
        #region Private Field...
        private TbHSPRBankNoPay mItem;
        #endregion Private Field...
        public RDAHSPRBankNoPay()
        {
            // An empty row makes Item usable immediately. A null assignment later would make
            // SQLParamters throw at Item.IID.
            Item = new TbHSPRBankNoPay();
        }
        #region Atrribute...
        public TbHSPRBankNoPay Item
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
                    dbpSQL.CommandText = "Proc_HSPR_BankNoPay_Insert";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    // Insert and Update declare the same five names, which match the Add calls
                    // after the switch.
                    dbpSQL.ProcParamters = "@IID,@CommID,@CostID,@CustID,@RoomID";
                    break;
                case DbParamtersEnum.Update:
                    dbpSQL.CommandText = "Proc_HSPR_BankNoPay_Update";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    dbpSQL.ProcParamters = "@IID,@CommID,@CostID,@CustID,@RoomID";
                    break;
                case DbParamtersEnum.Delete:
                    dbpSQL.CommandText = "Proc_HSPR_BankNoPay_Delete";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    // Delete declares only @IID. CommID, CostID, CustID and RoomID are still
                    // attached below.
                    dbpSQL.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    dbpSQL.CommandText = "Proc_HSPR_BankNoPay_Filter";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    dbpSQL.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    // Added before the field parameters under the name SQLEx.
                    dbpSQL.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Attached for every Type. All identifiers are BigInt except CommID, which is Int.
            dbpSQL.Add("IID", Item.IID, SqlDbType.BigInt);
            dbpSQL.Add("CommID", Item.CommID, SqlDbType.Int);
            dbpSQL.Add("CostID", Item.CostID, SqlDbType.BigInt);
            dbpSQL.Add("CustID", Item.CustID, SqlDbType.BigInt);
            dbpSQL.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            return dbpSQL;
        }
        /// <summary>
        /// Empty when IID is 0 and SQLEx is null. Otherwise it is the IID fragment followed by
        /// SQLEx.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder sbSQL = new StringBuilder("");
            if (mItem.IID != 0)
            {
                // The column is prefixed with the table name Tb_HSPR_BankNoPay, so IID 5 gives "
                // And Tb_HSPR_BankNoPay.IID=5" rather than a bare IID test.
                sbSQL.Append(" And Tb_HSPR_BankNoPay.IID=" + mItem.IID.ToString());
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx follows unchanged and must carry its own leading " And" to join the IID
                // fragment.
                sbSQL.Append(mItem.SQLEx.ToString());
            }
            return sbSQL.ToString();
        }
    }
}
