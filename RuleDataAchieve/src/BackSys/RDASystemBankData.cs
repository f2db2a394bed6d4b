/*
 * Turns the bank-data entity held in Item into a DbParamters request for a stored procedure that
 * inserts, updates, deletes, filters or gets a maximum number. A caller fills Item, then calls
 * SQLParamters with a DbParamtersEnum value. The switch picks the procedure name and its parameter
 * list, and for the two query types GetFilterFields reads the same Item to build the SQLEx text.
 * After the switch all 25 entity columns are added, whichever procedure was chosen.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using DBComTables.BackSys;
using KernelDev.DataAccess;      




namespace RuleDataAchieve.BackSys
{
    public class RDASystemBankData
    {
        /// <summary>
        /// Starts with a fresh entity so SQLParamters and GetFilterFields have an object to read
        /// even if the caller never assigns Item.
        /// </summary>
        public RDASystemBankData()
        {
            this.Item = new TbSystemBankData();
         
        }
        #region Define
        private TbSystemBankData mItem;
        /// <summary>
        /// Item and GetFilterFields share mItem, so whatever is assigned here is what both the
        /// parameters and the filter text are built from.
        /// </summary>
        public TbSystemBankData Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        #endregion    
        #region SQLParamters
          /// <summary>
          /// Works in two steps: the switch sets CommandText, the stored-procedure command type and
          /// the names the procedure takes, then the fixed run of Add calls copies every Item field
          /// in. An enum value with no case here, such as DeleteMain, leaves CommandText unset by
          /// this method but still gets all field parameters.
          /// </summary>
          public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder mBuilder = new StringBuilder("");
            DbParamters devParams = new DbParamters();
            string ParFilter = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert: 
                     devParams.CommandText = "Proc_System_BankData_Insert";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@BankID,@BankName,@ReadDir,@WriteDir,@RunBeginTime,@RunEndTime,@WaitMinute,@BankInDir,@BankOutDir,@BankInFile,@BankOutFile,@SendFileFormat,@BankFileFormat,@FirstHeadFormat,@SecondHeadFormat,@SendPerRowFormat,@BackPerRowFormat,@BackRowNum,@BankState,@CorpSID,@IsDelete,@HeadPerRowFormat,@SendHeadFileFormat,@BankHeadFileFormat,@BankType";
                     break;
                case DbParamtersEnum.Update: 
                     devParams.CommandText = "Proc_System_BankData_Update";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@BankID,@BankName,@ReadDir,@WriteDir,@RunBeginTime,@RunEndTime,@WaitMinute,@BankInDir,@BankOutDir,@BankInFile,@BankOutFile,@SendFileFormat,@BankFileFormat,@FirstHeadFormat,@SecondHeadFormat,@SendPerRowFormat,@BackPerRowFormat,@BackRowNum,@BankState,@CorpSID,@IsDelete,@HeadPerRowFormat,@SendHeadFileFormat,@BankHeadFileFormat,@BankType";
                     break;
                // Delete lists only @BankID, so the key is the one value the procedure list names,
                // although every field is still added below.
                case DbParamtersEnum.Delete: 
                     devParams.CommandText = "Proc_System_BankData_Delete";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@BankID";
                     break;
                // Filter and GetMaxNum build the same SQLEx text from GetFilterFields and differ
                // only in the procedure name.
                case DbParamtersEnum.Filter: 
                     devParams.CommandText = "Proc_System_BankData_Filter";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@SQLEx";
                     ParFilter = GetFilterFields(); 
                     devParams.Add("SQLEx", ParFilter,1000);
                     break;
                case DbParamtersEnum.GetMaxNum: 
                     devParams.CommandText = "Proc_System_BankData_GetMaxNum";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@SQLEx";
                     ParFilter = GetFilterFields(); 
                     devParams.Add("SQLEx", ParFilter,1000);
                     break;
                case DbParamtersEnum.UpdateState: 
                      break; 
            }
            // Key and numeric columns pass a SqlDbType, while text columns pass a number instead,
            // from 20 for BankName up to 300 for the row formats.
            devParams.Add("BankID", Item.BankID, SqlDbType.BigInt); 
            devParams.Add("BankName", Item.BankName, 20); 
            devParams.Add("ReadDir", Item.ReadDir, 100); 
            devParams.Add("WriteDir", Item.WriteDir, 100); 
            devParams.Add("RunBeginTime", Item.RunBeginTime, 20); 
            devParams.Add("RunEndTime", Item.RunEndTime, 20); 
            devParams.Add("WaitMinute", Item.WaitMinute, SqlDbType.Int); 
            devParams.Add("BankInDir", Item.BankInDir, 100); 
            devParams.Add("BankOutDir", Item.BankOutDir, 100); 
            devParams.Add("BankInFile", Item.BankInFile, 50); 
            devParams.Add("BankOutFile", Item.BankOutFile, 50); 
            devParams.Add("SendFileFormat", Item.SendFileFormat, 50); 
            devParams.Add("BankFileFormat", Item.BankFileFormat, 50); 
            devParams.Add("FirstHeadFormat", Item.FirstHeadFormat, 100); 
            devParams.Add("SecondHeadFormat", Item.SecondHeadFormat, 100); 
            devParams.Add("SendPerRowFormat", Item.SendPerRowFormat, 300); 
            devParams.Add("BackPerRowFormat", Item.BackPerRowFormat, 300); 
            devParams.Add("BackRowNum", Item.BackRowNum, SqlDbType.Int); 
            devParams.Add("BankState", Item.BankState, SqlDbType.SmallInt); 
            devParams.Add("CorpSID", Item.CorpSID, SqlDbType.BigInt); 
            devParams.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt); 
            devParams.Add("HeadPerRowFormat", Item.HeadPerRowFormat, 300); 
            devParams.Add("SendHeadFileFormat", Item.SendHeadFileFormat, 50); 
            devParams.Add("BankHeadFileFormat", Item.BankHeadFileFormat, 50); 
            devParams.Add("BankType", Item.BankType, SqlDbType.SmallInt); 
            return devParams;
        }
        #endregion
        #region 条件sql
        /// <summary>
        /// Builds the condition text from mItem. Example: BankID 12 with SQLEx null gives " And
        /// BankID=12 ", and BankID 0 with SQLEx null gives an empty string.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder mBuilder = new StringBuilder("");
        
            // Zero counts as no key, so an entity whose BankID was never set adds no BankID
            // clause.
            if (mItem.BankID != 0)
            {
                mBuilder.Append(" And BankID=" + mItem.BankID.ToString() + " ");
            }

            // SQLEx follows the BankID clause with no separator added, so BankID 12 with SQLEx "
            // And BankState=1" gives " And BankID=12  And BankState=1".
            if (mItem.SQLEx != null)
            {
                mBuilder.Append(mItem.SQLEx.ToString());
            }
            return mBuilder.ToString();
        }
        #endregion



    }
}
