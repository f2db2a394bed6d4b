/*
 * Builds the stored-procedure call for one club material record. The wrapped table object supplies
 * every value, and SQLParamters turns it into a DbParamters holding a procedure name, a list of
 * parameter names and one parameter per field. Callers fill Item first, then request the command
 * for the operation they need. For filtering, GetFilterFields builds a condition string from the
 * record's key and its SQLEx text, and that string travels as the @SQLEx parameter.
 */
using System;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Club
{
    public class RDAClubMaterial
    {
        /// <summary>
        /// Backing field for Item. The constructor sets it to a new empty record, so it is null
        /// only if a caller assigns null through Item; SQLParamters would then throw when it reads
        /// the fields.
        /// </summary>
        private DBComTables.Club.TbClubMaterial mItem;
        public RDAClubMaterial()
        {
            Item = new DBComTables.Club.TbClubMaterial();
        }
        public DBComTables.Club.TbClubMaterial Item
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
        /// Builds a new DbParamters on each call. The switch chooses the procedure and its name
        /// list, and then every field of Item is added whatever the Type, so Delete and Filter
        /// results carry all fields too. UpdateState, or any value without a case, leaves
        /// CommandText, CommandType and the name list unset but still adds the fields.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder Str = new StringBuilder("");
            DbParamters Param = new DbParamters();
            string ProcParams = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Param.CommandText = "Proc_Club_Material_Insert";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update use the same name list. @UserName is filled from
                    // Item.OprUserName below; it is the only name here that differs from its
                    // field.
                    Param.ProcParamters = "@MerchID,@OrganCode,@CommID,@MerchCode,@MerchName,@MerchTypeCode,@MerchSpell,@MerchDescription,@MerchUnit,@Standard,@SupplierID," +
                        "@MerchMemo,@IsDelete,@IsSale,@IsLease,@IsPurchase,@PurchasePrice,@NoOutStore,@MerchCostPrice,@ExpirationDate,@PriceCheckSort," +
                        "@PriceLimitStartDate,@PriceLimitEndDate,@Brand,@UserName,@Imgs";
                    break;
                case DbParamtersEnum.Update:
                    Param.CommandText = "Proc_Club_Material_Update";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    Param.ProcParamters = "@MerchID,@OrganCode,@CommID,@MerchCode,@MerchName,@MerchTypeCode,@MerchSpell,@MerchDescription,@MerchUnit,@Standard,@SupplierID," +
                        "@MerchMemo,@IsDelete,@IsSale,@IsLease,@IsPurchase,@PurchasePrice,@NoOutStore,@MerchCostPrice,@ExpirationDate,@PriceCheckSort," +
                        "@PriceLimitStartDate,@PriceLimitEndDate,@Brand,@UserName,@Imgs";
                    break;
                case DbParamtersEnum.Delete:
                    Param.CommandText = "Proc_Club_Material_Delete";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    Param.ProcParamters = "@MerchID";
                    break;
                case DbParamtersEnum.Filter:
                    Param.CommandText = "Proc_Club_Material_Filter";
                    Param.CommandType = System.Data.CommandType.StoredProcedure;
                    // Filter adds @SQLEx, sized 1000, ahead of the field parameters. Its text
                    // comes from GetFilterFields, which must run before this Add.
                    Param.ProcParamters = "@SQLEx";
                    ProcParams = GetFilterFields();
                    Param.Add("SQLEx", ProcParams, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These lines run for every Type. String fields pass a length (OrganCode 20, Imgs
            // 3999) and the others pass a SqlDbType.
            Param.Add("MerchID", Item.MerchID, System.Data.SqlDbType.BigInt);
            Param.Add("OrganCode", Item.OrganCode, 20);
            Param.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            Param.Add("MerchCode", Item.MerchCode, 30);
            Param.Add("MerchName", Item.MerchName, 50);
            Param.Add("MerchTypeCode", Item.MerchTypeCode, 30);
            Param.Add("MerchSpell", Item.MerchSpell, 20);
            Param.Add("MerchDescription", Item.MerchDescription, 500);
            Param.Add("MerchUnit", Item.MerchUnit, 20);
            Param.Add("Standard", Item.Standard, 50);
            Param.Add("SupplierID", Item.SupplierID, System.Data.SqlDbType.BigInt);
            Param.Add("MerchMemo", Item.MerchMemo, 200);
            Param.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.Int);
            Param.Add("IsSale", Item.IsSale, System.Data.SqlDbType.Int);
            Param.Add("IsLease", Item.IsLease, System.Data.SqlDbType.Int);
            Param.Add("IsPurchase", Item.IsPurchase, System.Data.SqlDbType.Int);
            Param.Add("PurchasePrice", Item.PurchasePrice, System.Data.SqlDbType.Decimal);
            Param.Add("MerchCostPrice", Item.MerchCostPrice, System.Data.SqlDbType.Decimal);
            Param.Add("NoOutStore", Item.NoOutStore, System.Data.SqlDbType.Int);
            Param.Add("ExpirationDate", Item.ExpirationDate, System.Data.SqlDbType.Int);
            Param.Add("PriceCheckSort", Item.PriceCheckSort, 50);
            Param.Add("PriceLimitStartDate", Item.PriceLimitStartDate, 50);
            Param.Add("PriceLimitEndDate", Item.PriceLimitEndDate, 50);
            Param.Add("Brand", Item.Brand, 50);
            Param.Add("UserName", Item.OprUserName, 50);
            Param.Add("Imgs", Item.Imgs, 3999);
            return Param;
        }
        /// <summary>
        /// Composes the filter text. Each clause starts with " And ", so clauses chain. With
        /// MerchID 15 and SQLEx null the result is " And MerchID='15'"; with MerchID 0 and SQLEx
        /// null it is empty.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder FilterField = new StringBuilder("");
            // Comparing the key's text with "0" skips the key clause when MerchID is zero.
            if (mItem.MerchID.ToString() != "0")
            {
                FilterField.Append(" And MerchID='" + mItem.MerchID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended unchanged after the key clause, so any extra conditions in it
                // must carry their own leading " And ".
                FilterField.Append(mItem.SQLEx.ToString());
            }
            return FilterField.ToString();
        }
    }
}
