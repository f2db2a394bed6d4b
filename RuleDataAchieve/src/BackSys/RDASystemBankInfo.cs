/*
 * Builds stored-procedure requests for the bank-info entity held in Item, which has just three
 * columns: IID, BankCode and BankName. SQLParamters picks the insert, update, delete or filter
 * procedure from the DbParamtersEnum value. For a filter it asks GetFilterFields for the SQLEx
 * text, then adds all three Item values to the same collection.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using DBComTables.BackSys;
using KernelDev.DataAccess;      




namespace RuleDataAchieve.BackSys
{
    public class RDASystemBankInfo
    {
        public RDASystemBankInfo()
        {
            this.Item = new TbSystemBankInfo();
         
        }
        #region Define
        private TbSystemBankInfo mItem;
        public TbSystemBankInfo Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        #endregion    
        #region SQLParamters
          /// <summary>
          /// Update sends the same three names as insert, so the IID in Item picks the row to
          /// change.
          /// </summary>
          public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder mBuilder = new StringBuilder("");
            DbParamters devParams = new DbParamters();
            string ParFilter = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert: 
                     devParams.CommandText = "Proc_System_BankInfo_Insert";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@IID,@BankCode,@BankName";
                     break;
                case DbParamtersEnum.Update: 
                     devParams.CommandText = "Proc_System_BankInfo_Update";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@IID,@BankCode,@BankName";
                     break;
                // Delete lists only @IID.
                case DbParamtersEnum.Delete: 
                     devParams.CommandText = "Proc_System_BankInfo_Delete";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@IID";
                     break;
                case DbParamtersEnum.Filter: 
                     devParams.CommandText = "Proc_System_BankInfo_Filter";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@SQLEx";
                     ParFilter = GetFilterFields(); 
                     devParams.Add("SQLEx", ParFilter,1000);
                     break;
                case DbParamtersEnum.UpdateState: 
                      break; 
            }
            // BankCode passes 20 and BankName passes 50 in place of a SqlDbType.
            devParams.Add("IID", Item.IID, SqlDbType.BigInt); 
            devParams.Add("BankCode", Item.BankCode, 20); 
            devParams.Add("BankName", Item.BankName, 50); 
            return devParams;
        }
        #endregion
        #region 条件sql
        /// <summary>
        /// Example: IID 7 with SQLEx null gives " And IID=7", with no trailing space, unlike the
        /// bank-data version. IID 0 and SQLEx null give an empty string, so the filter gets no
        /// extra condition.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder mBuilder = new StringBuilder("");
        
            if (mItem.IID != 0)
            {
                mBuilder.Append(" And IID=" + mItem.IID.ToString());
            }

            // Any SQLEx text is appended directly after the IID clause.
            if (mItem.SQLEx != null)
            {
                mBuilder.Append(mItem.SQLEx.ToString());
            }
            return mBuilder.ToString();
        }
        #endregion



    }
}
