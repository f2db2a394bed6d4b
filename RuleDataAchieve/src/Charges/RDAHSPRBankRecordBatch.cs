/*
 * Builds stored-procedure calls for one bank return-file summary row held in Item. SQLParamters
 * picks the procedure and declared parameter names for the requested operation, then attaches the
 * nine fields of Item in every case. A Filter request also carries a condition string that
 * GetFilterFields builds from Item.IID and Item.SQLEx. Item must hold the intended row before
 * SQLParamters runs.
 */
using System;
using System.Data;
using System.Text;
using KernelDev;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.Charges;


/// <summary>
/// 银行回盘汇总表
/// </summary>
namespace RuleDataAchieve.Charges
{
    public class RDAHSPRBankRecordBatch
    {
        #region Private Field...
        private TbHSPRBankRecordBatch mItem;
        #endregion Private Field...
        public RDAHSPRBankRecordBatch()
        {
            // A blank row keeps Item non-null until replaced. A null replacement makes
            // SQLParamters throw when it reads Item.IID.
            Item = new TbHSPRBankRecordBatch();
        }
        #region Atrribute...
        public TbHSPRBankRecordBatch Item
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
                    dbpSQL.CommandText = "Proc_HSPR_BankRecordBatch_Insert";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    // Insert and Update declare the same nine names in the order of the Add calls
                    // after the switch.
                    dbpSQL.ProcParamters = "@IID,@CommID,@SurrID,@CustID,@ActAllDueAmount,@ActPaidAmount,@IsSucc,@ErrMsg,@ReceID";
                    break;
                case DbParamtersEnum.Update:
                    dbpSQL.CommandText = "Proc_HSPR_BankRecordBatch_Update";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    dbpSQL.ProcParamters = "@IID,@CommID,@SurrID,@CustID,@ActAllDueAmount,@ActPaidAmount,@IsSucc,@ErrMsg,@ReceID";
                    break;
                case DbParamtersEnum.Delete:
                    dbpSQL.CommandText = "Proc_HSPR_BankRecordBatch_Delete";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    // Delete lists @IID only, while the other eight field parameters are still
                    // attached below.
                    dbpSQL.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    dbpSQL.CommandText = "Proc_HSPR_BankRecordBatch_Filter";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    dbpSQL.ProcParamters = "@SQLEx";
                    // Built from Item as it is now, through the shared backing field mItem.
                    SQLEx = GetFilterFields();
                    // Attached ahead of the field parameters, so SQLEx comes first on the Filter
                    // path.
                    dbpSQL.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Attached for every Type. SurrID, CustID and ReceID are BigInt, CommID is Int, the
            // two amounts are Decimal, IsSucc is SmallInt and ErrMsg passes 50.
            dbpSQL.Add("IID", Item.IID, SqlDbType.BigInt);
            dbpSQL.Add("CommID", Item.CommID, SqlDbType.Int);
            dbpSQL.Add("SurrID", Item.SurrID, SqlDbType.BigInt);
            dbpSQL.Add("CustID", Item.CustID, SqlDbType.BigInt);
            dbpSQL.Add("ActAllDueAmount", Item.ActAllDueAmount, SqlDbType.Decimal);
            dbpSQL.Add("ActPaidAmount", Item.ActPaidAmount, SqlDbType.Decimal);
            dbpSQL.Add("IsSucc", Item.IsSucc, SqlDbType.SmallInt);
            dbpSQL.Add("ErrMsg", Item.ErrMsg, 50);
            dbpSQL.Add("ReceID", Item.ReceID, SqlDbType.BigInt);
            return dbpSQL;
        }
        /// <summary>
        /// Returns an empty string when IID is 0 and SQLEx is null. Otherwise it returns the IID
        /// fragment followed by SQLEx.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder sbSQL = new StringBuilder("");
            if (mItem.IID != 0)
            {
                // Quoted id: IID 30 gives " And IID='30'".
                sbSQL.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Example: IID 30 with SQLEx " And IsSucc=1" gives " And IID='30' And IsSucc=1".
                sbSQL.Append(mItem.SQLEx.ToString());
            }
            return sbSQL.ToString();
        }
    }
}
