/*
 * Produces stored-procedure calls for the ECO agreement row kept in Item. SQLParamters chooses the
 * Insert, Update, Delete or Filter procedure and its declared names, then always attaches the six
 * fields of Item. For Filter it also attaches a condition from GetFilterFields. Because values are
 * read when SQLParamters runs, Item must hold the intended row before the call.
 */
using System;
using System.Data;
using System.Text;
using KernelDev;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.Charges;


/// <summary>
/// 银行ECO委托协议表
/// </summary>
namespace RuleDataAchieve.Charges
{
    public class RDAHSPRBankECOAgentSet
    {
        #region Private Field...
        private TbHSPRBankECOAgentSet mItem;
        #endregion Private Field...
        public RDAHSPRBankECOAgentSet()
        {
            // A new empty row keeps Item non-null from construction. A later null assignment would
            // make SQLParamters fail on Item.IID.
            Item = new TbHSPRBankECOAgentSet();
        }
        #region Atrribute...
        public TbHSPRBankECOAgentSet Item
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
                    dbpSQL.CommandText = "Proc_HSPR_BankECOAgentSet_Insert";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    // Six names are declared for Insert and Update alike, matching the six Add
                    // calls after the switch.
                    dbpSQL.ProcParamters = "@IID,@CommID,@ECOUserName,@ECOUserPass,@MerchantID,@HashEncrypt";
                    break;
                case DbParamtersEnum.Update:
                    dbpSQL.CommandText = "Proc_HSPR_BankECOAgentSet_Update";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    dbpSQL.ProcParamters = "@IID,@CommID,@ECOUserName,@ECOUserPass,@MerchantID,@HashEncrypt";
                    break;
                case DbParamtersEnum.Delete:
                    dbpSQL.CommandText = "Proc_HSPR_BankECOAgentSet_Delete";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    // Only @IID is declared for Delete, while all six field parameters are still
                    // added below.
                    dbpSQL.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    dbpSQL.CommandText = "Proc_HSPR_BankECOAgentSet_Filter";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    dbpSQL.ProcParamters = "@SQLEx";
                    // GetFilterFields reads the same row through mItem, so Filter reflects Item as
                    // it is at this call.
                    SQLEx = GetFilterFields();
                    dbpSQL.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Shared by every Type. IID is BigInt and CommID is Int. The text fields pass 30,
            // except HashEncrypt, which passes 500.
            dbpSQL.Add("IID", Item.IID, SqlDbType.BigInt);
            dbpSQL.Add("CommID", Item.CommID, SqlDbType.Int);
            dbpSQL.Add("ECOUserName", Item.ECOUserName, 30);
            dbpSQL.Add("ECOUserPass", Item.ECOUserPass, 30);
            dbpSQL.Add("MerchantID", Item.MerchantID, 30);
            dbpSQL.Add("HashEncrypt", Item.HashEncrypt, 500);
            return dbpSQL;
        }
        /// <summary>
        /// With IID 0 and SQLEx null the result is an empty string. With IID 9 and SQLEx null it is
        /// " And IID=9".
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder sbSQL = new StringBuilder("");
            // A zero IID adds no id condition, which is the case for the blank row made by the
            // constructor.
            if (mItem.IID != 0)
            {
                sbSQL.Append(" And IID=" + mItem.IID.ToString());
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended unchanged after the IID fragment, so any extra condition must
                // bring its own " And".
                sbSQL.Append(mItem.SQLEx.ToString());
            }
            return sbSQL.ToString();
        }
    }
}
