/*
 * Prepares stored-procedure calls for the bank information row in Item. SQLParamters sets the
 * Insert, Update, Delete or Filter procedure and its declared names, then attaches the four fields
 * of Item in every case. Filter also gets a condition string from GetFilterFields. Item must hold
 * the row before the call, because values are read then.
 */
using System;
using System.Data;
using System.Text;
using KernelDev;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.Charges;


/// <summary>
/// 银行信息维护表
/// </summary>
namespace RuleDataAchieve.Charges
{
    public class RDAHSPRBankInfo
    {
        #region Private Field...
        private TbHSPRBankInfo mItem;
        #endregion Private Field...

        public RDAHSPRBankInfo()
        {
            // A blank row keeps Item non-null until a caller replaces it. A null replacement would
            // break SQLParamters at Item.IID.
            Item = new TbHSPRBankInfo();
        }
        #region Atrribute...
        public TbHSPRBankInfo Item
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
                    dbpSQL.CommandText = "Proc_HSPR_BankInfo_Insert";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    // The same four names serve Insert and Update and match the four Add calls
                    // after the switch.
                    dbpSQL.ProcParamters = "@IID,@OrganCode,@BankCode,@BankName";
                    break;
                case DbParamtersEnum.Update:
                    dbpSQL.CommandText = "Proc_HSPR_BankInfo_Update";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    dbpSQL.ProcParamters = "@IID,@OrganCode,@BankCode,@BankName";
                    break;
                case DbParamtersEnum.Delete:
                    dbpSQL.CommandText = "Proc_HSPR_BankInfo_Delete";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    // Delete lists only @IID, yet OrganCode, BankCode and BankName are still
                    // attached below.
                    dbpSQL.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    dbpSQL.CommandText = "Proc_HSPR_BankInfo_Filter";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    dbpSQL.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    // Attached before the field parameters under the name SQLEx.
                    dbpSQL.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Attached for every Type: IID as BigInt, OrganCode and BankCode with 20, and BankName
            // with 50.
            dbpSQL.Add("IID", Item.IID, SqlDbType.BigInt);
            dbpSQL.Add("OrganCode", Item.OrganCode, 20);
            dbpSQL.Add("BankCode", Item.BankCode, 20);
            dbpSQL.Add("BankName", Item.BankName, 50);
            return dbpSQL;
        }
        /// <summary>
        /// An empty string results when IID is 0 and SQLEx is null. Otherwise it is the IID
        /// fragment followed by SQLEx.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder sbSQL = new StringBuilder("");
            if (mItem.IID != 0)
            {
                // Quoted id: IID 8 produces " And IID='8'".
                sbSQL.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx goes in unchanged after the IID fragment, so it needs its own " And" to
                // chain on.
                sbSQL.Append(mItem.SQLEx.ToString());
            }
            return sbSQL.ToString();
        }
    }
}
