/*
 * Holds one record as text values keyed by column name in the inherited store, with typed
 * properties for codes, names, SupplierID, several integer flags, prices and a start and end
 * price-limit pair. Each getter returns 0 or null for missing or empty text and converts
 * everything else with Convert; each setter stores the text form. Prices are decimals, IDs are
 * 64-bit or 32-bit integers, and the date columns are plain strings. The object is either created
 * empty or rebuilt from serialized data.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubMaterial : ExtensibleObjectBase
    {
        public TbClubMaterial()
        {
        }

        /// <summary>
        /// The getters' conversions run only on property access, after Deserialize has filled the
        /// store.
        /// </summary>
        public TbClubMaterial(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long MerchID
        {
            // Parsed as 64-bit; stored text outside the long range makes Convert.ToInt64 throw
            // OverflowException.
            get { if (GetValue("MerchID") != null && GetValue("MerchID") != "") return Convert.ToInt64(GetValue("MerchID")); else return 0; }
            set { SetValue("MerchID", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// Stored as text, so a code like "00012" keeps its leading zeros; empty text reads as
        /// null.
        /// </summary>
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

        public string MerchDescription
        {
            get { if (GetValue("MerchDescription") != null && GetValue("MerchDescription") != "") return GetValue("MerchDescription"); else return null; }
            set { SetValue("MerchDescription", value); }
        }

        public string MerchUnit
        {
            get { if (GetValue("MerchUnit") != null && GetValue("MerchUnit") != "") return GetValue("MerchUnit"); else return null; }
            set { SetValue("MerchUnit", value); }
        }

        public string Standard
        {
            get { if (GetValue("Standard") != null && GetValue("Standard") != "") return GetValue("Standard"); else return null; }
            set { SetValue("Standard", value); }
        }

        /// <summary>
        /// Reads 0 both when no value is stored and when 0 was set, so the two cases can't be told
        /// apart here.
        /// </summary>
        public long SupplierID
        {
            get { if (GetValue("SupplierID") != null && GetValue("SupplierID") != "") return Convert.ToInt64(GetValue("SupplierID")); else return 0; }
            set { SetValue("SupplierID", value.ToString()); }
        }

        public string MerchMemo
        {
            get { if (GetValue("MerchMemo") != null && GetValue("MerchMemo") != "") return GetValue("MerchMemo"); else return null; }
            set { SetValue("MerchMemo", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        /// <summary>
        /// IsSale, IsLease and IsPurchase are separate integer columns; setting one leaves the
        /// others unchanged, so any combination can be stored.
        /// </summary>
        public int IsSale
        {
            get { if (GetValue("IsSale") != null && GetValue("IsSale") != "") return Convert.ToInt32(GetValue("IsSale")); else return 0; }
            set { SetValue("IsSale", value.ToString()); }
        }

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

        public decimal PurchasePrice
        {
            // PurchasePrice and MerchCostPrice are stored separately, and neither is derived from
            // the other; 5.00m set here is stored as "5.00" under a culture with a dot separator
            // and read back as 5.00.
            get { if (GetValue("PurchasePrice") != null && GetValue("PurchasePrice") != "") return Convert.ToDecimal(GetValue("PurchasePrice")); else return 0; }
            set { SetValue("PurchasePrice", value.ToString()); }
        }

        public decimal MerchCostPrice
        {
            get { if (GetValue("MerchCostPrice") != null && GetValue("MerchCostPrice") != "") return Convert.ToDecimal(GetValue("MerchCostPrice")); else return 0; }
            set { SetValue("MerchCostPrice", value.ToString()); }
        }

        /// <summary>
        /// TbClubMaterialDetail has a NoOutStore column of its own; this property reads only this
        /// record's own entry.
        /// </summary>
        public int NoOutStore
        {
            get { if (GetValue("NoOutStore") != null && GetValue("NoOutStore") != "") return Convert.ToInt32(GetValue("NoOutStore")); else return 0; }
            set { SetValue("NoOutStore", value.ToString()); }
        }

        /// <summary>
        /// Parsed as a whole number, unlike the string date columns here, so only integer text is
        /// accepted: "30" reads as 30, and text with separators or letters throws FormatException.
        /// </summary>
        public int ExpirationDate
        {
            get { if (GetValue("ExpirationDate") != null && GetValue("ExpirationDate") != "") return Convert.ToInt32(GetValue("ExpirationDate")); else return 0; }
            set { SetValue("ExpirationDate", value.ToString()); }
        }

        public string PriceCheckSort
        {
            get { if (GetValue("PriceCheckSort") != null && GetValue("PriceCheckSort") != "") return GetValue("PriceCheckSort"); else return null; }
            set { SetValue("PriceCheckSort", value); }
        }

        /// <summary>
        /// Returned as stored; the class doesn't check that this value comes before
        /// PriceLimitEndDate, or that either is a valid date.
        /// </summary>
        public string PriceLimitStartDate
        {
            get { if (GetValue("PriceLimitStartDate") != null && GetValue("PriceLimitStartDate") != "") return GetValue("PriceLimitStartDate"); else return null; }
            set { SetValue("PriceLimitStartDate", value); }
        }

        public string PriceLimitEndDate
        {
            get { if (GetValue("PriceLimitEndDate") != null && GetValue("PriceLimitEndDate") != "") return GetValue("PriceLimitEndDate"); else return null; }
            set { SetValue("PriceLimitEndDate", value); }
        }

        public string Brand
        {
            get { if (GetValue("Brand") != null && GetValue("Brand") != "") return GetValue("Brand"); else return null; }
            set { SetValue("Brand", value); }
        }

        public string OprUserName
        {
            get { if (GetValue("OprUserName") != null && GetValue("OprUserName") != "") return GetValue("OprUserName"); else return null; }
            set { SetValue("OprUserName", value); }
        }

        public string Imgs
        {
            // Returned whole as stored; the class neither splits nor validates the value.
            get { if (GetValue("Imgs") != null && GetValue("Imgs") != "") return GetValue("Imgs"); else return null; }
            set { SetValue("Imgs", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
