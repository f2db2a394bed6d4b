/*
 * Produces stored-procedure calls for one bank return-file detail row kept in Item. SQLParamters
 * maps Insert, Update, Delete or Filter to a procedure name and declared parameter names, then
 * attaches the ten fields of Item no matter which operation was chosen. For Filter it adds the
 * condition GetFilterFields builds from Item.IID and Item.SQLEx. Callers set Item before calling
 * SQLParamters, since values are read at that point.
 */
using System;
using System.Data;
using System.Text;
using KernelDev;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.Charges;


/// <summary>
/// 银行回盘详细表
/// </summary>
namespace RuleDataAchieve.Charges
{
    public class RDAHSPRBankRecordDetail
    {
        #region Private Field...
        private TbHSPRBankRecordDetail mItem;
        #endregion Private Field...
        public RDAHSPRBankRecordDetail()
        {
            // An empty row is supplied so Item can be read without a null check. Setting it to
            // null afterwards makes SQLParamters throw at Item.IID.
            Item = new TbHSPRBankRecordDetail();
        }
        #region Atrribute...
        public TbHSPRBankRecordDetail Item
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
                    dbpSQL.CommandText = "Proc_HSPR_BankRecordDetail_Insert";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share these ten names, in the same order as the Add calls
                    // following the switch.
                    dbpSQL.ProcParamters = "@IID,@CommID,@SurrID,@CustID,@FeesID,@ActDueAmount,@ActLateFeeAmount,@ActPaidAmount,@IsSucc,@RecdID";
                    break;
                case DbParamtersEnum.Update:
                    dbpSQL.CommandText = "Proc_HSPR_BankRecordDetail_Update";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    dbpSQL.ProcParamters = "@IID,@CommID,@SurrID,@CustID,@FeesID,@ActDueAmount,@ActLateFeeAmount,@ActPaidAmount,@IsSucc,@RecdID";
                    break;
                case DbParamtersEnum.Delete:
                    dbpSQL.CommandText = "Proc_HSPR_BankRecordDetail_Delete";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    // Delete declares only @IID, yet all ten field parameters are still added
                    // after the switch.
                    dbpSQL.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    dbpSQL.CommandText = "Proc_HSPR_BankRecordDetail_Filter";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    dbpSQL.ProcParamters = "@SQLEx";
                    // Reads the row through mItem, the same field behind Item, so the condition
                    // matches Item at this call.
                    SQLEx = GetFilterFields();
                    // Added before the field parameters under the name SQLEx.
                    dbpSQL.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Attached for every Type. Identifiers other than CommID are BigInt and CommID is Int.
            // The three amount fields are Decimal and IsSucc is SmallInt.
            dbpSQL.Add("IID", Item.IID, SqlDbType.BigInt);
            dbpSQL.Add("CommID", Item.CommID, SqlDbType.Int);
            dbpSQL.Add("SurrID", Item.SurrID, SqlDbType.BigInt);
            dbpSQL.Add("CustID", Item.CustID, SqlDbType.BigInt);
            dbpSQL.Add("FeesID", Item.FeesID, SqlDbType.BigInt);
            dbpSQL.Add("ActDueAmount", Item.ActDueAmount, SqlDbType.Decimal);
            dbpSQL.Add("ActLateFeeAmount", Item.ActLateFeeAmount, SqlDbType.Decimal);
            dbpSQL.Add("ActPaidAmount", Item.ActPaidAmount, SqlDbType.Decimal);
            dbpSQL.Add("IsSucc", Item.IsSucc, SqlDbType.SmallInt);
            dbpSQL.Add("RecdID", Item.RecdID, SqlDbType.BigInt);
            return dbpSQL;
        }
        /// <summary>
        /// Empty when IID is 0 and SQLEx is null. Otherwise it is the IID fragment followed by
        /// SQLEx.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder sbSQL = new StringBuilder("");
            // Zero means no id, so the blank row from the constructor adds no IID condition.
            if (mItem.IID != 0)
            {
                // Quoted id: IID 12 gives " And IID='12'".
                sbSQL.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended unchanged, so IID 12 with SQLEx " And FeesID=3" gives " And
                // IID='12' And FeesID=3".
                sbSQL.Append(mItem.SQLEx.ToString());
            }
            return sbSQL.ToString();
        }
    }
}
