/*
 * Builds stored-procedure requests for the incoming bank temp entity held in Item: one row per
 * account with batch, community, bank, amount and month fields. SQLParamters sets the insert,
 * update, delete or filter procedure from the enum value. It takes the filter's SQLEx text from
 * GetFilterFields, then adds all 11 Item columns to the collection.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using DBComTables.BackSys;
using KernelDev.DataAccess;      




namespace RuleDataAchieve.BackSys
{
    public class RDASystemBankTempIn
    {
        public RDASystemBankTempIn()
        {
            this.Item = new TbSystemBankTempIn();
         
        }
        #region Define
        private TbSystemBankTempIn mItem;
        public TbSystemBankTempIn Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        #endregion    
        #region SQLParamters
          /// <summary>
          /// Every enum value reaches the same Add calls after the switch, so the returned
          /// collection always carries the full row plus SQLEx for Filter.
          /// </summary>
          public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder mBuilder = new StringBuilder("");
            DbParamters devParams = new DbParamters();
            string ParFilter = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert: 
                     devParams.CommandText = "Proc_System_BankTempIn_Insert";
                     devParams.CommandType = CommandType.StoredProcedure;
                     // Eleven names in the same order as the Add calls below.
                     devParams.ProcParamters = "@IID,@BatchCode,@CommID,@BankID,@BankName,@UnitSign,@BankAccount,@ActAllDueAmount,@BankIDs,@PaperCode,@YearMonth";
                     break;
                case DbParamtersEnum.Update: 
                     devParams.CommandText = "Proc_System_BankTempIn_Update";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@IID,@BatchCode,@CommID,@BankID,@BankName,@UnitSign,@BankAccount,@ActAllDueAmount,@BankIDs,@PaperCode,@YearMonth";
                     break;
                // Delete is keyed by @IID only.
                case DbParamtersEnum.Delete: 
                     devParams.CommandText = "Proc_System_BankTempIn_Delete";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@IID";
                     break;
                case DbParamtersEnum.Filter: 
                     devParams.CommandText = "Proc_System_BankTempIn_Filter";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@SQLEx";
                     ParFilter = GetFilterFields(); 
                     devParams.Add("SQLEx", ParFilter,1000);
                     break;
                case DbParamtersEnum.UpdateState: 
                      break; 
            }
            devParams.Add("IID", Item.IID, SqlDbType.BigInt); 
            // BatchCode goes as BigInt although its name suggests text, and YearMonth goes as Int.
            devParams.Add("BatchCode", Item.BatchCode, SqlDbType.BigInt); 
            devParams.Add("CommID", Item.CommID, SqlDbType.Int); 
            devParams.Add("BankID", Item.BankID, SqlDbType.BigInt); 
            devParams.Add("BankName", Item.BankName, 20); 
            devParams.Add("UnitSign", Item.UnitSign, 20); 
            devParams.Add("BankAccount", Item.BankAccount, 30); 
            // The amount is sent as Decimal.
            devParams.Add("ActAllDueAmount", Item.ActAllDueAmount, SqlDbType.Decimal); 
            devParams.Add("BankIDs", Item.BankIDs, 20); 
            devParams.Add("PaperCode", Item.PaperCode, 30); 
            devParams.Add("YearMonth", Item.YearMonth, SqlDbType.Int); 
            return devParams;
        }
        #endregion
        #region 条件sql
        /// <summary>
        /// Example: IID 9 gives " And IID=9", then any SQLEx text. IID 0 and SQLEx null give an
        /// empty string.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder mBuilder = new StringBuilder("");
        
            if (mItem.IID != 0)
            {
                mBuilder.Append(" And IID=" + mItem.IID.ToString());
            }

            if (mItem.SQLEx != null)
            {
                mBuilder.Append(mItem.SQLEx.ToString());
            }
            return mBuilder.ToString();
        }
        #endregion



    }
}
