/*
 * Builds stored-procedure requests for the borough entity in Item, which holds a borough ID, its
 * city ID and a name. SQLParamters picks the insert, update, delete or filter procedure from the
 * enum value. A filter carries the SQLEx text from GetFilterFields, and all three Item values are
 * then added.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using DBComTables.BackSys;
using KernelDev.DataAccess;      




namespace RuleDataAchieve.BackSys
{
    public class RDASystemBorough
    {
        public RDASystemBorough()
        {
            this.Item = new TbSystemBorough();
         
        }
        #region Define
        private TbSystemBorough mItem;
        public TbSystemBorough Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        #endregion    
        #region SQLParamters
          /// <summary>
          /// BoroughID and CityID go as Int rather than BigInt, unlike the keys of the bank tables.
          /// </summary>
          public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder mBuilder = new StringBuilder("");
            DbParamters devParams = new DbParamters();
            string ParFilter = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert: 
                     devParams.CommandText = "Proc_System_Borough_Insert";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@BoroughID,@CityID,@BoroughName";
                     break;
                case DbParamtersEnum.Update: 
                     devParams.CommandText = "Proc_System_Borough_Update";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@BoroughID,@CityID,@BoroughName";
                     break;
                // Delete is keyed by @BoroughID alone.
                case DbParamtersEnum.Delete: 
                     devParams.CommandText = "Proc_System_Borough_Delete";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@BoroughID";
                     break;
                case DbParamtersEnum.Filter: 
                     devParams.CommandText = "Proc_System_Borough_Filter";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@SQLEx";
                     ParFilter = GetFilterFields(); 
                     devParams.Add("SQLEx", ParFilter,1000);
                     break;
                case DbParamtersEnum.UpdateState: 
                      break; 
            }
            devParams.Add("BoroughID", Item.BoroughID, SqlDbType.Int); 
            devParams.Add("CityID", Item.CityID, SqlDbType.Int); 
            // BoroughName passes 40 in place of a SqlDbType.
            devParams.Add("BoroughName", Item.BoroughName, 40); 
            return devParams;
        }
        #endregion
        #region 条件sql
        /// <summary>
        /// The key is wrapped in single quotes: BoroughID 3 gives " And BoroughID='3'". BoroughID 0
        /// adds nothing, and non-null SQLEx text follows as it stands.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder mBuilder = new StringBuilder("");
        
            if (mItem.BoroughID != 0)
            {
                mBuilder.Append(" And BoroughID='" + mItem.BoroughID.ToString() + "'");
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
