/*
 * Builds the stored-procedure call for one club material detail row, keyed by InfoId. SQLParamters
 * chooses the procedure and its parameter-name list for the requested operation, then adds every
 * field of the wrapped Item. For Filter it first places a condition string from GetFilterFields
 * into @SQLEx. Callers set Item's values before asking for the command.
 */
using System;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Club
{
    public class RDAClubMaterialDetail
    {
        /// <summary>
        /// Holds the row whose values SQLParamters reads. It is created empty in the constructor
        /// and replaced only through Item.
        /// </summary>
        private DBComTables.Club.TbClubMaterialDetail mItem;
        public RDAClubMaterialDetail()
        {
            Item = new DBComTables.Club.TbClubMaterialDetail();
        }
        public DBComTables.Club.TbClubMaterialDetail Item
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
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder Str = new StringBuilder("");
            DbParamters Param = new DbParamters();
            string ProcParams = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Param.CommandText = "Proc_Club_MaterialDetail_Insert";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update list the same names, matching the fields added below one
                    // for one and in the same order.
                    Param.ProcParamters = "@InfoId,@MerchID,@CommID,@MerchDefaultPrice,@MerchCostPrice,@MerchMemo,@IsPackage,@MerchandiseID,@Quantity,@CostID,@NoOutStore,@IsHelpSale,@GetMethod,@IsHelpSaleValue,@IsLease,@IsPay,@PayMoneyValue,@IsDeleteDetail";
                    break;
                case DbParamtersEnum.Update:
                    Param.CommandText = "Proc_Club_MaterialDetail_Update";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    Param.ProcParamters = "@InfoId,@MerchID,@CommID,@MerchDefaultPrice,@MerchCostPrice,@MerchMemo,@IsPackage,@MerchandiseID,@Quantity,@CostID,@NoOutStore,@IsHelpSale,@GetMethod,@IsHelpSaleValue,@IsLease,@IsPay,@PayMoneyValue,@IsDeleteDetail";
                    break;
                case DbParamtersEnum.Delete:
                    Param.CommandText = "Proc_Club_MaterialDetail_Delete";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only the InfoId key.
                    Param.ProcParamters = "@InfoId";
                    break;
                case DbParamtersEnum.Filter:
                    Param.CommandText = "Proc_Club_MaterialDetail_Filter";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    Param.ProcParamters = "@SQLEx";
                    ProcParams = GetFilterFields();
                    // The filter string is limited to 1000 by the size passed here, and it is
                    // added before the field parameters.
                    Param.Add("SQLEx", ProcParams, 1000);

                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // The flags differ in type: IsPackage and NoOutStore go as SmallInt, while IsHelpSale,
            // IsLease, IsPay and IsDeleteDetail go as Int.
            Param.Add("InfoId", Item.InfoId, System.Data.SqlDbType.BigInt);
            Param.Add("MerchID", Item.MerchID, System.Data.SqlDbType.BigInt);
            Param.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            Param.Add("MerchDefaultPrice", Item.MerchDefaultPrice, System.Data.SqlDbType.Decimal);
            Param.Add("MerchCostPrice", Item.MerchCostPrice, System.Data.SqlDbType.Decimal);
            Param.Add("MerchMemo", Item.MerchMemo, 500);
            Param.Add("IsPackage", Item.IsPackage, System.Data.SqlDbType.SmallInt);
            Param.Add("MerchandiseID", Item.MerchandiseID, System.Data.SqlDbType.BigInt);
            Param.Add("Quantity", Item.Quantity, System.Data.SqlDbType.Int);
            Param.Add("CostID", Item.CostID, System.Data.SqlDbType.BigInt);
            Param.Add("NoOutStore", Item.NoOutStore, System.Data.SqlDbType.SmallInt);
            Param.Add("IsHelpSale", Item.IsHelpSale, System.Data.SqlDbType.Int);
            Param.Add("GetMethod", Item.GetMethod, System.Data.SqlDbType.Int);
            Param.Add("IsHelpSaleValue", Item.IsHelpSaleValue, System.Data.SqlDbType.Decimal);
            Param.Add("IsLease", Item.IsLease, System.Data.SqlDbType.Int);
            Param.Add("IsPay", Item.IsPay, System.Data.SqlDbType.Int);
            Param.Add("PayMoneyValue", Item.PayMoneyValue, System.Data.SqlDbType.Decimal);
            Param.Add("IsDeleteDetail", Item.IsDeleteDetail, System.Data.SqlDbType.Int);
            return Param;
        }
        private string GetFilterFields()
        {
            StringBuilder FilterField = new StringBuilder("");
            // The key clause is added only when InfoId's text is not empty and its value is
            // nonzero. For example, InfoId 42 gives " And InfoId='42'".
            if (mItem.InfoId.ToString() != "" && mItem.InfoId != 0)
            {
                FilterField.Append(" And InfoId='" + mItem.InfoId.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx follows the key clause verbatim; if it is null and InfoId is 0, the filter
                // text is empty.
                FilterField.Append(mItem.SQLEx.ToString());
            }
            return FilterField.ToString();
        }
    }
}
