/*
 * Keeps one row as text values in the inherited keyed store and exposes them through typed
 * properties: ID columns, default and cost prices, a quantity and several integer flags paired
 * with decimal values. Getters give 0 or null for missing or empty text and convert the rest;
 * setters store the ToString form. No property computes anything from another.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubMaterialDetail : ExtensibleObjectBase
    {
        public TbClubMaterialDetail()
        {
        }

        /// <summary>
        /// Refills the store through the inherited Deserialize; stored text is converted only when
        /// a property reads it.
        /// </summary>
        public TbClubMaterialDetail(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long InfoId
        {
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt64(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public long MerchID
        {
            get { if (GetValue("MerchID") != null && GetValue("MerchID") != "") return Convert.ToInt64(GetValue("MerchID")); else return 0; }
            set { SetValue("MerchID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public decimal MerchDefaultPrice
        {
            // Stored text "19.90" reads back as 19.90; the default and cost prices are independent
            // columns, and no relation between them is enforced.
            get { if (GetValue("MerchDefaultPrice") != null && GetValue("MerchDefaultPrice") != "") return Convert.ToDecimal(GetValue("MerchDefaultPrice")); else return 0; }
            set { SetValue("MerchDefaultPrice", value.ToString()); }
        }

        public decimal MerchCostPrice
        {
            get { if (GetValue("MerchCostPrice") != null && GetValue("MerchCostPrice") != "") return Convert.ToDecimal(GetValue("MerchCostPrice")); else return 0; }
            set { SetValue("MerchCostPrice", value.ToString()); }
        }

        public string MerchMemo
        {
            get { if (GetValue("MerchMemo") != null && GetValue("MerchMemo") != "") return GetValue("MerchMemo"); else return null; }
            set { SetValue("MerchMemo", value); }
        }

        public int IsPackage
        {
            get { if (GetValue("IsPackage") != null && GetValue("IsPackage") != "") return Convert.ToInt32(GetValue("IsPackage")); else return 0; }
            set { SetValue("IsPackage", value.ToString()); }
        }

        /// <summary>
        /// A second 64-bit ID column alongside MerchID; the two are read and written independently
        /// and never checked against each other.
        /// </summary>
        public long MerchandiseID
        {
            get { if (GetValue("MerchandiseID") != null && GetValue("MerchandiseID") != "") return Convert.ToInt64(GetValue("MerchandiseID")); else return 0; }
            set { SetValue("MerchandiseID", value.ToString()); }
        }

        /// <summary>
        /// Whole-number quantity: "3" reads as 3, while fractional text such as "1.5" makes
        /// Convert.ToInt32 throw FormatException, unlike the decimal MaterialsCounts in
        /// TbClubMaterials.
        /// </summary>
        public int Quantity
        {
            get { if (GetValue("Quantity") != null && GetValue("Quantity") != "") return Convert.ToInt32(GetValue("Quantity")); else return 0; }
            set { SetValue("Quantity", value.ToString()); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public int NoOutStore
        {
            get { if (GetValue("NoOutStore") != null && GetValue("NoOutStore") != "") return Convert.ToInt32(GetValue("NoOutStore")); else return 0; }
            set { SetValue("NoOutStore", value.ToString()); }
        }

        public int IsHelpSale
        {
            get { if (GetValue("IsHelpSale") != null && GetValue("IsHelpSale") != "") return Convert.ToInt32(GetValue("IsHelpSale")); else return 0; }
            set { SetValue("IsHelpSale", value.ToString()); }
        }

        /// <summary>
        /// Integer column read like the flags; any whole number is accepted as stored.
        /// </summary>
        public int GetMethod
        {
            get { if (GetValue("GetMethod") != null && GetValue("GetMethod") != "") return Convert.ToInt32(GetValue("GetMethod")); else return 0; }
            set { SetValue("GetMethod", value.ToString()); }
        }

        /// <summary>
        /// Paired with the integer IsHelpSale column; setting IsHelpSale to 0 doesn't clear this
        /// value, so it keeps whatever was last stored.
        /// </summary>
        public decimal IsHelpSaleValue
        {
            get { if (GetValue("IsHelpSaleValue") != null && GetValue("IsHelpSaleValue") != "") return Convert.ToDecimal(GetValue("IsHelpSaleValue")); else return 0; }
            set { SetValue("IsHelpSaleValue", value.ToString()); }
        }

        public int IsLease
        {
            get { if (GetValue("IsLease") != null && GetValue("IsLease") != "") return Convert.ToInt32(GetValue("IsLease")); else return 0; }
            set { SetValue("IsLease", value.ToString()); }
        }

        public int IsPay
        {
            get { if (GetValue("IsPay") != null && GetValue("IsPay") != "") return Convert.ToInt32(GetValue("IsPay")); else return 0; }
            set { SetValue("IsPay", value.ToString()); }
        }

        /// <summary>
        /// Same pairing with IsPay: the flag and the amount are separate columns, and each reads 0
        /// when missing or empty.
        /// </summary>
        public decimal PayMoneyValue
        {
            get { if (GetValue("PayMoneyValue") != null && GetValue("PayMoneyValue") != "") return Convert.ToDecimal(GetValue("PayMoneyValue")); else return 0; }
            set { SetValue("PayMoneyValue", value.ToString()); }
        }

        /// <summary>
        /// The stored key is "IsDeleteDetail", not "IsDelete", so a lookup by that other key finds
        /// nothing on this record.
        /// </summary>
        public int IsDeleteDetail
        {
            get { if (GetValue("IsDeleteDetail") != null && GetValue("IsDeleteDetail") != "") return Convert.ToInt32(GetValue("IsDeleteDetail")); else return 0; }
            set { SetValue("IsDeleteDetail", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
