/*
 * Builds stored-procedure requests for the Vouchset entity in Item, which maps a community,
 * voucher type and cost ID to two sets of subject, Fitemss and department codes. SQLParamters
 * picks the insert, update, delete or filter procedure from the enum value. A filter carries the
 * SQLEx text from GetFilterFields, and all 13 Item columns are then added.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using DBComTables.Charges;
using KernelDev.DataAccess;      




namespace RuleDataAchieve.Charges
{
    public class RDAUFVouchset
    {
        public RDAUFVouchset()
        {
            this.Item = new TbUFVouchset();
         
        }
        #region Define
        private TbUFVouchset mItem;
        public TbUFVouchset Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        #endregion    
        #region SQLParamters
          /// <summary>
          /// A new DbParamters is filled on each call, from the Item values as they are at that
          /// moment.
          /// </summary>
          public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder mBuilder = new StringBuilder("");
            DbParamters devParams = new DbParamters();
            string ParFilter = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert: 
                     devParams.CommandText = "Proc_UF_Vouchset_Insert";
                     devParams.CommandType = CommandType.StoredProcedure;
                     // Thirteen names. The codes come in two groups of three, the second group
                     // ending in 2, in the same order as the Add calls.
                     devParams.ProcParamters = "@IID,@CommID,@VouchType,@CostID,@AccountWay,@ChargeMode,@SubjectCode,@FitemssCode,@DepCode,@SubjectCode2,@FitemssCode2,@DepCode2,@IsCust";
                     break;
                case DbParamtersEnum.Update: 
                     devParams.CommandText = "Proc_UF_Vouchset_Update";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@IID,@CommID,@VouchType,@CostID,@AccountWay,@ChargeMode,@SubjectCode,@FitemssCode,@DepCode,@SubjectCode2,@FitemssCode2,@DepCode2,@IsCust";
                     break;
                // Delete is keyed by @IID alone.
                case DbParamtersEnum.Delete: 
                     devParams.CommandText = "Proc_UF_Vouchset_Delete";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@IID";
                     break;
                case DbParamtersEnum.Filter: 
                     devParams.CommandText = "Proc_UF_Vouchset_Filter";
                     devParams.CommandType = CommandType.StoredProcedure;
                     devParams.ProcParamters = "@SQLEx";
                     ParFilter = GetFilterFields(); 
                     devParams.Add("SQLEx", ParFilter,1000);
                     break;
                case DbParamtersEnum.UpdateState: 
                      break; 
            }
            devParams.Add("IID", Item.IID, SqlDbType.BigInt); 
            devParams.Add("CommID", Item.CommID, SqlDbType.Int); 
            devParams.Add("VouchType", Item.VouchType, 20); 
            // CostID goes as BigInt like IID, while AccountWay and IsCust go as SmallInt.
            devParams.Add("CostID", Item.CostID, SqlDbType.BigInt); 
            devParams.Add("AccountWay", Item.AccountWay, SqlDbType.SmallInt); 
            // Each code column, including ChargeMode and VouchType, passes 20 in place of a
            // SqlDbType.
            devParams.Add("ChargeMode", Item.ChargeMode, 20); 
            devParams.Add("SubjectCode", Item.SubjectCode, 20); 
            devParams.Add("FitemssCode", Item.FitemssCode, 20); 
            devParams.Add("DepCode", Item.DepCode, 20); 
            devParams.Add("SubjectCode2", Item.SubjectCode2, 20); 
            devParams.Add("FitemssCode2", Item.FitemssCode2, 20); 
            devParams.Add("DepCode2", Item.DepCode2, 20); 
            devParams.Add("IsCust", Item.IsCust, SqlDbType.SmallInt); 
            return devParams;
        }
        #endregion
        #region 条件sql
        /// <summary>
        /// The key is quoted here too: IID 5 gives " And IID='5'". IID 0 with SQLEx null gives an
        /// empty string.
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
