/*
 * Builds stored-procedure requests for the bank-use-set entity in Item, which links a community
 * and bank to a unit sign, an open date and three account strings. SQLParamters picks the insert,
 * update, delete or filter procedure from the enum value. For a filter it adds the SQLEx text from
 * GetFilterFields, then adds all eight Item columns.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using DBComTables.BackSys;
using KernelDev.DataAccess;      




namespace RuleDataAchieve.BackSys
{
    public class RDASystemBankUseSet
    {
        public RDASystemBankUseSet()
        {
            this.Item = new TbSystemBankUseSet();
         
        }
        #region Define
        private TbSystemBankUseSet mItem;
        public TbSystemBankUseSet Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        #endregion    
        #region SQLParamters
          /// <summary>
          /// The procedure choice and the field values are separate steps, so the same Item can
          /// produce any of the requests by changing only the enum value.
          /// </summary>
          public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder mBuilder = new StringBuilder("");
            DbParamters devParams = new DbParamters();
            string ParFilter = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert: 
                     devParams.CommandText = "Proc_System_BankUseSet_Insert";
                     devParams.CommandType = CommandType.StoredProcedure;
                     // Insert and update name all eight columns in Add order.
                     devParams.ProcParamters = "@IID,@CommID,@BankID,@UnitSign,@OpenDate,@NewAccount,@OldAccount,@CardAccount";
                     break;
                case DbParamtersEnum.Update: 
                     devParams.CommandText = "Proc_System_BankUseSet_Update";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@IID,@CommID,@BankID,@UnitSign,@OpenDate,@NewAccount,@OldAccount,@CardAccount";
                     break;
                // Delete lists only @IID.
                case DbParamtersEnum.Delete: 
                     devParams.CommandText = "Proc_System_BankUseSet_Delete";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@IID";
                     break;
                case DbParamtersEnum.Filter: 
                     devParams.CommandText = "Proc_System_BankUseSet_Filter";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@SQLEx";
                     ParFilter = GetFilterFields(); 
                     devParams.Add("SQLEx", ParFilter,1000);
                     break;
                case DbParamtersEnum.UpdateState: 
                      break; 
            }
            // Each of the three account columns passes 30, as does UnitSign. That is longer than
            // the 20 the bank temp tables use for UnitSign.
            devParams.Add("IID", Item.IID, SqlDbType.BigInt); 
            devParams.Add("CommID", Item.CommID, SqlDbType.Int); 
            devParams.Add("BankID", Item.BankID, SqlDbType.BigInt); 
            devParams.Add("UnitSign", Item.UnitSign, 30); 
            // OpenDate is sent as DateTime.
            devParams.Add("OpenDate", Item.OpenDate, SqlDbType.DateTime); 
            devParams.Add("NewAccount", Item.NewAccount, 30); 
            devParams.Add("OldAccount", Item.OldAccount, 30); 
            devParams.Add("CardAccount", Item.CardAccount, 30); 
            return devParams;
        }
        #endregion
        #region 条件sql
        /// <summary>
        /// Example: IID 3 gives " And IID=3". IID 0 with SQLEx null gives an empty string, so the
        /// filter adds no condition.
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
