/*
 * Builds stored-procedure parameters for one row of the UF_Account table. A caller sets Item, then
 * calls SQLParamters. The switch sets the procedure name and @-name list for Insert, Update,
 * Delete or Filter, and afterwards every column is added as a parameter. Filter adds a SQLEx
 * fragment built by GetFilterFields from IID and SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Charges
{
    public class RDAUFAccount
    {
        /// <summary>
        /// Row shared by SQLParamters and GetFilterFields.
        /// </summary>
        private DBComTables.Charges.TbUFAccount mItem;

        /// <summary>
        /// Gives Item a fresh row so SQLParamters can run straight away.
        /// </summary>
        public RDAUFAccount()
        {
            this.Item = new DBComTables.Charges.TbUFAccount();
        }

        /// <summary>
        /// Parameter source row. Null leads to NullReferenceException in SQLParamters.
        /// </summary>
        public DBComTables.Charges.TbUFAccount Item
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
        /// This class has no DeleteMain case, so DeleteMain, like GetMaxNum and UpdateState,
        /// reaches default. The procedure fields are then left as the new DbParamters had them,
        /// while all seven columns are still added.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strFild = new StringBuilder("");
            DbParamters mDbParamters = new DbParamters();
            string filterFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbParamters.CommandText = "Proc_UF_Account_Insert";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name the same seven columns added below.
                    mDbParamters.ProcParamters = "@IID,@CommID,@AccountCode,@AccountName,@AccountVer,@AccountYear,@AccountOpt";
                    break;
                case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_UF_Account_Update";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@IID,@CommID,@AccountCode,@AccountName,@AccountVer,@AccountYear,@AccountOpt";
                    break;
                case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_UF_Account_Delete";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_UF_Account_Filter";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@SQLEx";
                    filterFields = GetFilterFields();
                    // SQLEx is added with the integer 1000, ahead of the column parameters.
                    mDbParamters.Add("SQLEx", filterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            mDbParamters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            mDbParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            // All five text columns are added with integers, 20 except AccountName at 50.
            mDbParamters.Add("AccountCode", Item.AccountCode, 20);
            mDbParamters.Add("AccountName", Item.AccountName, 50);
            mDbParamters.Add("AccountVer", Item.AccountVer, 20);
            mDbParamters.Add("AccountYear", Item.AccountYear, 20);
            mDbParamters.Add("AccountOpt", Item.AccountOpt, 20);
            return mDbParamters;
        }
        /// <summary>
        /// IID 7 gives " And IID='7'", and a zero IID adds nothing. A non-null SQLEx is appended
        /// with no space inserted, so it should begin with its own space and And.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strFild = new StringBuilder("");
            if (mItem.IID != 0)
            {
                strFild.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                strFild.Append(mItem.SQLEx.ToString() + "");
            }
            return strFild.ToString();
        }
    }
}
