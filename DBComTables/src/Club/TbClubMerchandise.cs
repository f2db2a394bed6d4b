/*
 * Represents a record as typed properties over a store of named text values inherited from
 * ExtensibleObjectBase. Every read passes the same guard: missing or empty text gives null for
 * strings and 0 for numbers. Otherwise the text is returned or converted with Convert.ToInt32,
 * Convert.ToInt64 or Convert.ToDecimal. Writes store numbers as ToString text and strings as
 * given. Prices, stock and points are decimals, and most Is-prefixed fields are ints rather than
 * bools, so a stored 2 comes back as 2.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubMerchandise : ExtensibleObjectBase
    {
        public TbClubMerchandise()
        {
        }

        /// <summary>
        /// Forwards the serialization info and context to the inherited Deserialize; no property is
        /// set directly here.
        /// </summary>
        public TbClubMerchandise(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long MerchID
        {
            get { if (GetValue("MerchID") != null && GetValue("MerchID") != "") return Convert.ToInt64(GetValue("MerchID")); else return 0; }
            set { SetValue("MerchID", value.ToString()); }
        }

        /// <summary>
        /// CommID is Int32 here; stored text above 2147483647 makes the getter throw
        /// OverflowException.
        /// </summary>
        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string MerchCode
        {
            get { if (GetValue("MerchCode") != null && GetValue("MerchCode") != "") return GetValue("MerchCode"); else return null; }
            set { SetValue("MerchCode", value); }
        }

        public string MerchName
        {
            get { if (GetValue("MerchName") != null && GetValue("MerchName") != "") return GetValue("MerchName"); else return null; }
            set { SetValue("MerchName", value); }
        }

        public string MerchTypeCode
        {
            get { if (GetValue("MerchTypeCode") != null && GetValue("MerchTypeCode") != "") return GetValue("MerchTypeCode"); else return null; }
            set { SetValue("MerchTypeCode", value); }
        }

        public string MerchSpell
        {
            get { if (GetValue("MerchSpell") != null && GetValue("MerchSpell") != "") return GetValue("MerchSpell"); else return null; }
            set { SetValue("MerchSpell", value); }
        }

        /// <summary>
        /// MerchDefaultPrice and MerchCostPrice are independent decimals; nothing here checks how
        /// they relate or that either is non-negative.
        /// </summary>
        public decimal MerchDefaultPrice
        {
            get { if (GetValue("MerchDefaultPrice") != null && GetValue("MerchDefaultPrice") != "") return Convert.ToDecimal(GetValue("MerchDefaultPrice")); else return 0; }
            set { SetValue("MerchDefaultPrice", value.ToString()); }
        }

        public decimal MerchCostPrice
        {
            get { if (GetValue("MerchCostPrice") != null && GetValue("MerchCostPrice") != "") return Convert.ToDecimal(GetValue("MerchCostPrice")); else return 0; }
            set { SetValue("MerchCostPrice", value.ToString()); }
        }

        /// <summary>
        /// MerchStock is decimal, so a fractional quantity such as 2.5 is kept, while
        /// MerchAlarmStock is Int64 and throws FormatException on "2.5".
        /// </summary>
        public decimal MerchStock
        {
            get { if (GetValue("MerchStock") != null && GetValue("MerchStock") != "") return Convert.ToDecimal(GetValue("MerchStock")); else return 0; }
            set { SetValue("MerchStock", value.ToString()); }
        }

        public long MerchAlarmStock
        {
            get { if (GetValue("MerchAlarmStock") != null && GetValue("MerchAlarmStock") != "") return Convert.ToInt64(GetValue("MerchAlarmStock")); else return 0; }
            set { SetValue("MerchAlarmStock", value.ToString()); }
        }

        public string MerchDescription
        {
            get { if (GetValue("MerchDescription") != null && GetValue("MerchDescription") != "") return GetValue("MerchDescription"); else return null; }
            set { SetValue("MerchDescription", value); }
        }

        public string MerchMemo
        {
            get { if (GetValue("MerchMemo") != null && GetValue("MerchMemo") != "") return GetValue("MerchMemo"); else return null; }
            set { SetValue("MerchMemo", value); }
        }

        /// <summary>
        /// SalesProp and CostingMethod are bare integers; this class gives no meaning to their
        /// values and returns 0 when unset.
        /// </summary>
        public int SalesProp
        {
            get { if (GetValue("SalesProp") != null && GetValue("SalesProp") != "") return Convert.ToInt32(GetValue("SalesProp")); else return 0; }
            set { SetValue("SalesProp", value.ToString()); }
        }

        public int CostingMethod
        {
            get { if (GetValue("CostingMethod") != null && GetValue("CostingMethod") != "") return Convert.ToInt32(GetValue("CostingMethod")); else return 0; }
            set { SetValue("CostingMethod", value.ToString()); }
        }

        public string MerchUnit
        {
            get { if (GetValue("MerchUnit") != null && GetValue("MerchUnit") != "") return GetValue("MerchUnit"); else return null; }
            set { SetValue("MerchUnit", value); }
        }

        public int IsAllowPurchase
        {
            get { if (GetValue("IsAllowPurchase") != null && GetValue("IsAllowPurchase") != "") return Convert.ToInt32(GetValue("IsAllowPurchase")); else return 0; }
            set { SetValue("IsAllowPurchase", value.ToString()); }
        }

        /// <summary>
        /// IsDiscount is an int; setting it to 2 stores "2" and reads back 2, since no range is
        /// enforced.
        /// </summary>
        public int IsDiscount
        {
            get { if (GetValue("IsDiscount") != null && GetValue("IsDiscount") != "") return Convert.ToInt32(GetValue("IsDiscount")); else return 0; }
            set { SetValue("IsDiscount", value.ToString()); }
        }

        /// <summary>
        /// PointsRedeem holds a decimal amount, while IsPointsRedeem below holds an int. The two
        /// sit under separate keys, and neither setter updates the other.
        /// </summary>
        public decimal PointsRedeem
        {
            get { if (GetValue("PointsRedeem") != null && GetValue("PointsRedeem") != "") return Convert.ToDecimal(GetValue("PointsRedeem")); else return 0; }
            set { SetValue("PointsRedeem", value.ToString()); }
        }

        public int IsPointsRedeem
        {
            get { if (GetValue("IsPointsRedeem") != null && GetValue("IsPointsRedeem") != "") return Convert.ToInt32(GetValue("IsPointsRedeem")); else return 0; }
            set { SetValue("IsPointsRedeem", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        /// <summary>
        /// IsPackage, MerchandiseID and Quantity are separate keys on the same record; setting
        /// IsPackage neither requires nor clears the other two.
        /// </summary>
        public int IsPackage
        {
            get { if (GetValue("IsPackage") != null && GetValue("IsPackage") != "") return Convert.ToInt32(GetValue("IsPackage")); else return 0; }
            set { SetValue("IsPackage", value.ToString()); }
        }

        public long MerchandiseID
        {
            get { if (GetValue("MerchandiseID") != null && GetValue("MerchandiseID") != "") return Convert.ToInt64(GetValue("MerchandiseID")); else return 0; }
            set { SetValue("MerchandiseID", value.ToString()); }
        }

        /// <summary>
        /// Quantity is Int32 even though MerchStock is decimal, so a stored "1.5" makes this getter
        /// throw FormatException.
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

        public int IsSale
        {
            get { if (GetValue("IsSale") != null && GetValue("IsSale") != "") return Convert.ToInt32(GetValue("IsSale")); else return 0; }
            set { SetValue("IsSale", value.ToString()); }
        }

        /// <summary>
        /// Standard is free text, returned exactly as stored, with "" mapped to null.
        /// </summary>
        public string Standard
        {
            get { if (GetValue("Standard") != null && GetValue("Standard") != "") return GetValue("Standard"); else return null; }
            set { SetValue("Standard", value); }
        }

        public int IsHelpSale
        {
            get { if (GetValue("IsHelpSale") != null && GetValue("IsHelpSale") != "") return Convert.ToInt32(GetValue("IsHelpSale")); else return 0; }
            set { SetValue("IsHelpSale", value.ToString()); }
        }

        /// <summary>
        /// GetMethod is a data property, not a method; it reads the "GetMethod" key as Int32.
        /// </summary>
        public int GetMethod
        {
            get { if (GetValue("GetMethod") != null && GetValue("GetMethod") != "") return Convert.ToInt32(GetValue("GetMethod")); else return 0; }
            set { SetValue("GetMethod", value.ToString()); }
        }

        /// <summary>
        /// Despite its Is prefix, IsHelpSaleValue is read with Convert.ToDecimal and written with
        /// decimal ToString, so it holds a number such as 12.5.
        /// </summary>
        public decimal IsHelpSaleValue
        {
            get { if (GetValue("IsHelpSaleValue") != null && GetValue("IsHelpSaleValue") != "") return Convert.ToDecimal(GetValue("IsHelpSaleValue")); else return 0; }
            set { SetValue("IsHelpSaleValue", value.ToString()); }
        }

        /// <summary>
        /// SupplierID is Int64 and reads 0 when absent, so a stored 0 and an absent value look the
        /// same.
        /// </summary>
        public long SupplierID
        {
            get { if (GetValue("SupplierID") != null && GetValue("SupplierID") != "") return Convert.ToInt64(GetValue("SupplierID")); else return 0; }
            set { SetValue("SupplierID", value.ToString()); }
        }

        public int OutMethod
        {
            get { if (GetValue("OutMethod") != null && GetValue("OutMethod") != "") return Convert.ToInt32(GetValue("OutMethod")); else return 0; }
            set { SetValue("OutMethod", value.ToString()); }
        }

        /// <summary>
        /// IsLease and IsPurchase are independent int fields; both can be nonzero at once.
        /// </summary>
        public int IsLease
        {
            get { if (GetValue("IsLease") != null && GetValue("IsLease") != "") return Convert.ToInt32(GetValue("IsLease")); else return 0; }
            set { SetValue("IsLease", value.ToString()); }
        }

        public int IsPurchase
        {
            get { if (GetValue("IsPurchase") != null && GetValue("IsPurchase") != "") return Convert.ToInt32(GetValue("IsPurchase")); else return 0; }
            set { SetValue("IsPurchase", value.ToString()); }
        }

        /// <summary>
        /// Like every decimal here, PurchasePrice is parsed with the current culture. Text written
        /// as "9.5" under a period-decimal culture is read as 95 under a culture that uses "." for
        /// grouping.
        /// </summary>
        public decimal PurchasePrice
        {
            get { if (GetValue("PurchasePrice") != null && GetValue("PurchasePrice") != "") return Convert.ToDecimal(GetValue("PurchasePrice")); else return 0; }
            set { SetValue("PurchasePrice", value.ToString()); }
        }

        /// <summary>
        /// UseMerchTypeCode is a separate key from MerchTypeCode above; these setters never keep
        /// the two in step.
        /// </summary>
        public string UseMerchTypeCode
        {
            get { if (GetValue("UseMerchTypeCode") != null && GetValue("UseMerchTypeCode") != "") return GetValue("UseMerchTypeCode"); else return null; }
            set { SetValue("UseMerchTypeCode", value); }
        }

        /// <summary>
        /// Imgs is one string; any list it holds is neither split nor validated here.
        /// </summary>
        public string Imgs
        {
            get { if (GetValue("Imgs") != null && GetValue("Imgs") != "") return GetValue("Imgs"); else return null; }
            set { SetValue("Imgs", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            // As with the other string setters, null is passed straight to SetValue, while the
            // getter returns null for both null and "".
            set { SetValue("SQLEx", value); }
        }
    }
}
