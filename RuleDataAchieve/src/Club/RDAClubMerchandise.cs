/*
 * Builds the stored-procedure call for one club merchandise record keyed by MerchID. SQLParamters
 * picks the procedure and name list for the operation, then adds every merchandise field of the
 * wrapped Item, including package, help-sale, lease, purchase and image values. For Filter it
 * first passes @SQLEx, which GetFilterFields builds from MerchID and the record's SQLEx text.
 * Callers fill Item and then request the command.
 */
using System;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Club
{
    public class RDAClubMerchandise
    {
        /// <summary>
        /// Merchandise record read by SQLParamters. It is non-null after construction unless null
        /// is assigned through Item.
        /// </summary>
        private DBComTables.Club.TbClubMerchandise mItem;
        public RDAClubMerchandise()
        {
            Item = new DBComTables.Club.TbClubMerchandise();
        }
        public DBComTables.Club.TbClubMerchandise Item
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
        /// <summary>
        /// A new DbParamters is built for each call. All merchandise fields are added after the
        /// switch whatever the Type, so the Delete and Filter results hold them as well.
        /// UpdateState sets no procedure name or list.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder Str = new StringBuilder("");
            DbParamters Param = new DbParamters();
            string ProcParams = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Param.CommandText = "Proc_Club_Merchandise_Insert";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    // The Insert and Update lists are identical, and each names every field added
                    // below in the same order.
                    Param.ProcParamters = "@MerchID,@CommID,@MerchCode,@MerchName,@MerchTypeCode,@MerchSpell,@MerchDefaultPrice,@MerchCostPrice,@MerchStock,@MerchAlarmStock,@MerchDescription,@MerchMemo,@SalesProp,@CostingMethod,@MerchUnit,@IsAllowPurchase,@IsDiscount,@PointsRedeem,@IsPointsRedeem,@IsDelete,@IsPackage,@MerchandiseID,@Quantity,@CostID,@IsSale,@Standard,@IsHelpSale,@GetMethod,@IsHelpSaleValue,@SupplierID,@OutMethod,@IsLease,@IsPurchase,@PurchasePrice,@UseMerchTypeCode,@Imgs";
                    break;
                case DbParamtersEnum.Update:
                    Param.CommandText = "Proc_Club_Merchandise_Update";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    Param.ProcParamters = "@MerchID,@CommID,@MerchCode,@MerchName,@MerchTypeCode,@MerchSpell,@MerchDefaultPrice,@MerchCostPrice,@MerchStock,@MerchAlarmStock,@MerchDescription,@MerchMemo,@SalesProp,@CostingMethod,@MerchUnit,@IsAllowPurchase,@IsDiscount,@PointsRedeem,@IsPointsRedeem,@IsDelete,@IsPackage,@MerchandiseID,@Quantity,@CostID,@IsSale,@Standard,@IsHelpSale,@GetMethod,@IsHelpSaleValue,@SupplierID,@OutMethod,@IsLease,@IsPurchase,@PurchasePrice,@UseMerchTypeCode,@Imgs";
                    break;
                case DbParamtersEnum.Delete:
                    Param.CommandText = "Proc_Club_Merchandise_Delete";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete identifies the row by MerchID alone.
                    Param.ProcParamters = "@MerchID";
                    break;
                case DbParamtersEnum.Filter:
                    Param.CommandText = "Proc_Club_Merchandise_Filter";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    Param.ProcParamters = "@SQLEx";
                    ProcParams = GetFilterFields();
                    // The @SQLEx text, sized 1000, is added before the fields and comes from
                    // GetFilterFields.
                    Param.Add("SQLEx", ProcParams, 1000);

                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // String fields carry lengths and the other fields carry their SqlDbType. Flags are
            // split between SmallInt and Int.
            Param.Add("MerchID", Item.MerchID, System.Data.SqlDbType.BigInt);
            Param.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            Param.Add("MerchCode", Item.MerchCode, 30);
            Param.Add("MerchName", Item.MerchName, 50);
            Param.Add("MerchTypeCode", Item.MerchTypeCode, 30);
            Param.Add("MerchSpell", Item.MerchSpell, 20);
            Param.Add("MerchDefaultPrice", Item.MerchDefaultPrice, System.Data.SqlDbType.Decimal);
            Param.Add("MerchCostPrice", Item.MerchCostPrice, System.Data.SqlDbType.Decimal);
            // MerchStock is sent as Decimal, while MerchAlarmStock is sent as BigInt.
            Param.Add("MerchStock", Item.MerchStock, System.Data.SqlDbType.Decimal);
            Param.Add("MerchAlarmStock", Item.MerchAlarmStock, System.Data.SqlDbType.BigInt);
            Param.Add("MerchDescription", Item.MerchDescription, 500);
            Param.Add("MerchMemo", Item.MerchMemo, 500);
            Param.Add("SalesProp", Item.SalesProp, System.Data.SqlDbType.SmallInt);
            Param.Add("CostingMethod", Item.CostingMethod, System.Data.SqlDbType.SmallInt);
            Param.Add("MerchUnit", Item.MerchUnit, 20);
            Param.Add("IsAllowPurchase", Item.IsAllowPurchase, System.Data.SqlDbType.SmallInt);
            Param.Add("IsDiscount", Item.IsDiscount, System.Data.SqlDbType.SmallInt);
            Param.Add("PointsRedeem", Item.PointsRedeem, System.Data.SqlDbType.Decimal);
            Param.Add("IsPointsRedeem", Item.IsPointsRedeem, System.Data.SqlDbType.SmallInt);
            Param.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            Param.Add("IsPackage", Item.IsPackage, System.Data.SqlDbType.SmallInt);
            Param.Add("MerchandiseID", Item.MerchandiseID, System.Data.SqlDbType.BigInt);
            Param.Add("Quantity", Item.Quantity, System.Data.SqlDbType.Int);
            Param.Add("CostID", Item.CostID, System.Data.SqlDbType.BigInt);
            Param.Add("IsSale", Item.IsSale, System.Data.SqlDbType.Int);
            Param.Add("Standard", Item.Standard, 50);
            Param.Add("IsHelpSale", Item.IsHelpSale, System.Data.SqlDbType.Int);
            Param.Add("GetMethod", Item.GetMethod, System.Data.SqlDbType.Int);
            Param.Add("IsHelpSaleValue", Item.IsHelpSaleValue, System.Data.SqlDbType.Decimal);
            Param.Add("SupplierID", Item.SupplierID, System.Data.SqlDbType.BigInt);
            Param.Add("OutMethod", Item.OutMethod, System.Data.SqlDbType.Int);
            Param.Add("IsLease", Item.IsLease, System.Data.SqlDbType.Int);
            Param.Add("IsPurchase", Item.IsPurchase, System.Data.SqlDbType.Int);
            Param.Add("PurchasePrice", Item.PurchasePrice, System.Data.SqlDbType.Decimal);
            // UseMerchTypeCode is a separate field from MerchTypeCode; both are sent with length
            // 30.
            Param.Add("UseMerchTypeCode", Item.UseMerchTypeCode, 30);
            // Imgs has the largest length here, 3999, the same as in the material record.
            Param.Add("Imgs", Item.Imgs, 3999);
            return Param;
        }
        private string GetFilterFields()
        {
            StringBuilder FilterField = new StringBuilder("");
            // A nonzero MerchID adds a quoted key clause. For example, MerchID 15 gives " And
            // MerchID='15'".
            if (mItem.MerchID != 0)
            {
                FilterField.Append(" And MerchID='" + mItem.MerchID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended as-is after any key clause. With a zero key and a null SQLEx,
                // the filter text is empty.
                FilterField.Append(mItem.SQLEx.ToString());
            }
            return FilterField.ToString();
        }
    }
}
