/*
 * Builds stored-procedure requests for the Fitemss entity in Item, which holds a community ID, two
 * codes and a name. SQLParamters picks the procedure from the enum value, and this class also
 * handles DeleteMain, which removes by CommID instead of by IID. A filter carries the SQLEx text
 * from GetFilterFields, and all five Item columns are added whatever the choice.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using DBComTables.Charges;
using KernelDev.DataAccess;      




namespace RuleDataAchieve.Charges
{
    public class RDAUFFitemss
    {
        public RDAUFFitemss()
        {
            this.Item = new TbUFFitemss();
         
        }
        #region Define
        private TbUFFitemss mItem;
        public TbUFFitemss Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        #endregion    
        #region SQLParamters
          /// <summary>
          /// The procedure names here start with Proc_UF_ rather than Proc_System_.
          /// </summary>
          public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder mBuilder = new StringBuilder("");
            DbParamters devParams = new DbParamters();
            string ParFilter = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert: 
                     devParams.CommandText = "Proc_UF_Fitemss_Insert";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@IID,@CommID,@FitemCode,@FitemssCode,@FitemssName";
                     break;
                case DbParamtersEnum.Update: 
                     devParams.CommandText = "Proc_UF_Fitemss_Update";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@IID,@CommID,@FitemCode,@FitemssCode,@FitemssName";
                     break;
                // Delete removes the single row named by @IID.
                case DbParamtersEnum.Delete: 
                     devParams.CommandText = "Proc_UF_Fitemss_Delete";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@IID";
                     break;
                // DeleteMain names only @CommID, so only Item.CommID needs to be set for it.
                case DbParamtersEnum.DeleteMain:
                     devParams.CommandText = "Proc_UF_Fitemss_DeleteMain";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@CommID";
                     break;
                case DbParamtersEnum.Filter: 
                     devParams.CommandText = "Proc_UF_Fitemss_Filter";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@SQLEx";
                     ParFilter = GetFilterFields(); 
                     devParams.Add("SQLEx", ParFilter,1000);
                     break;
                case DbParamtersEnum.UpdateState: 
                      break; 
            }
            // IID goes as BigInt and CommID as Int. The three text columns pass 10, 20 and 60 in
            // place of a SqlDbType.
            devParams.Add("IID", Item.IID, SqlDbType.BigInt); 
            devParams.Add("CommID", Item.CommID, SqlDbType.Int); 
            devParams.Add("FitemCode", Item.FitemCode, 10); 
            devParams.Add("FitemssCode", Item.FitemssCode, 20); 
            devParams.Add("FitemssName", Item.FitemssName, 60); 
            return devParams;
        }
        #endregion
        #region 条件sql
        /// <summary>
        /// As in the borough version, the key is quoted: IID 21 gives " And IID='21'". IID 0 adds
        /// nothing before any SQLEx text.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder mBuilder = new StringBuilder("");
        
            if (mItem.IID != 0)
            {
                mBuilder.Append(" And IID='" + mItem.IID.ToString() + "'");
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
