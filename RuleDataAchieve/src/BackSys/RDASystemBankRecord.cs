/*
 * Builds stored-procedure requests for the bank-record entity in Item, which carries a run's
 * dates, file names and two count and amount pairs. A caller fills Item, then calls SQLParamters.
 * The switch chooses the insert, update, delete or filter procedure and its parameter names, and
 * the filter case takes its SQLEx text from GetFilterFields. Then all 13 Item columns are added
 * whatever the choice.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using DBComTables.BackSys;
using KernelDev.DataAccess;      




namespace RuleDataAchieve.BackSys
{
    public class RDASystemBankRecord
    {
        public RDASystemBankRecord()
        {
            this.Item = new TbSystemBankRecord();
         
        }
        #region Define
        private TbSystemBankRecord mItem;
        public TbSystemBankRecord Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        #endregion    
        #region SQLParamters
          /// <summary>
          /// Returns a new DbParamters on each call, so changes to Item after the call do not show
          /// in a collection already returned.
          /// </summary>
          public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder mBuilder = new StringBuilder("");
            DbParamters devParams = new DbParamters();
            string ParFilter = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert: 
                     devParams.CommandText = "Proc_System_BankRecord_Insert";
                     devParams.CommandType = CommandType.StoredProcedure;
                     // Insert and update name the same 13 parameters in the same order as the Add
                     // calls below.
                     devParams.ProcParamters = "@SurrID,@CommID,@BankID,@BeginDate,@ChargeDate,@SendFileName,@BackFileName,@AllCounts1,@AllAmount1,@AllCounts2,@AllAmount2,@SurrState,@IsDelete";
                     break;
                case DbParamtersEnum.Update: 
                     devParams.CommandText = "Proc_System_BankRecord_Update";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@SurrID,@CommID,@BankID,@BeginDate,@ChargeDate,@SendFileName,@BackFileName,@AllCounts1,@AllAmount1,@AllCounts2,@AllAmount2,@SurrState,@IsDelete";
                     break;
                // Delete is keyed by @SurrID alone.
                case DbParamtersEnum.Delete: 
                     devParams.CommandText = "Proc_System_BankRecord_Delete";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@SurrID";
                     break;
                case DbParamtersEnum.Filter: 
                     devParams.CommandText = "Proc_System_BankRecord_Filter";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@SQLEx";
                     ParFilter = GetFilterFields(); 
                     devParams.Add("SQLEx", ParFilter,1000);
                     break;
                case DbParamtersEnum.UpdateState: 
                      break; 
            }
            // SurrID and BankID go as BigInt while CommID goes as Int, so a CommID outside the Int
            // range cannot be carried.
            devParams.Add("SurrID", Item.SurrID, SqlDbType.BigInt); 
            devParams.Add("CommID", Item.CommID, SqlDbType.Int); 
            devParams.Add("BankID", Item.BankID, SqlDbType.BigInt); 
            // The two dates are sent as DateTime values.
            devParams.Add("BeginDate", Item.BeginDate, SqlDbType.DateTime); 
            devParams.Add("ChargeDate", Item.ChargeDate, SqlDbType.DateTime); 
            devParams.Add("SendFileName", Item.SendFileName, 50); 
            devParams.Add("BackFileName", Item.BackFileName, 50); 
            devParams.Add("AllCounts1", Item.AllCounts1, SqlDbType.Int); 
            // The amounts are sent as Decimal, and the counts as Int beside them.
            devParams.Add("AllAmount1", Item.AllAmount1, SqlDbType.Decimal); 
            devParams.Add("AllCounts2", Item.AllCounts2, SqlDbType.Int); 
            devParams.Add("AllAmount2", Item.AllAmount2, SqlDbType.Decimal); 
            devParams.Add("SurrState", Item.SurrState, SqlDbType.SmallInt); 
            devParams.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt); 
            return devParams;
        }
        #endregion
        #region 条件sql
        /// <summary>
        /// Example: SurrID 40 gives " And SurrID=40". SurrID 0 adds nothing, and any SQLEx text is
        /// then appended as it stands.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder mBuilder = new StringBuilder("");
        
            if (mItem.SurrID != 0)
            {
                mBuilder.Append(" And SurrID=" + mItem.SurrID.ToString());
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
