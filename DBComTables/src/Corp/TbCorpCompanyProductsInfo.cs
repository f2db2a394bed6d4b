/*
 * Exposes named values stored by the ExtensibleObjectBase base as typed properties, each reading
 * and writing under a key equal to the property's own name. Reads go through GetValue and turn
 * null or empty text into a default: 0 for the integer and decimal fields, null for the text
 * fields. Writes go through SetValue, with numbers turned into text by ToString. The class
 * declares no fields of its own, so an instance's state is whatever the base holds. Prices, areas,
 * rates and times are kept as plain strings and are never parsed here.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Corp
{
    /// <summary>
    /// Marked serializable so the runtime serializer accepts the type; restored instances get their
    /// values back through the constructor below.
    /// </summary>
    [Serializable]
    public class TbCorpCompanyProductsInfo : ExtensibleObjectBase
    {
        public TbCorpCompanyProductsInfo()
        {
        }

        /// <summary>
        /// Has the constructor shape .NET serialization calls to rebuild an object from
        /// SerializationInfo; the body only forwards to the base class's Deserialize, so the
        /// restored key/value contents come from there.
        /// </summary>
        public TbCorpCompanyProductsInfo(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long CPID
        {
            // GetValue is called up to three times: once for the null check, once for the empty
            // check and once for the conversion. A stored "1024" gives 1024 and null or "" gives
            // 0. Text that is not a whole number makes Convert.ToInt64 throw FormatException, and
            // a value outside the Int64 range throws OverflowException.
            get { if (GetValue("CPID") != null && GetValue("CPID") != "") return Convert.ToInt64(GetValue("CPID")); else return 0; }
            // Stored as decimal text, so writing 0 stores "0", which reads back as 0 just like an
            // unset value; callers cannot tell the two apart through this property.
            set { SetValue("CPID", value.ToString()); }
        }

        public int CorpID
        {
            // Same read rule as CPID, but converted with Convert.ToInt32, so a stored "3000000000"
            // throws OverflowException here even though CPID would accept it.
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        public int CPType
        {
            // The getter accepts any Int32 text; no set of allowed codes is checked here.
            get { if (GetValue("CPType") != null && GetValue("CPType") != "") return Convert.ToInt32(GetValue("CPType")); else return 0; }
            set { SetValue("CPType", value.ToString()); }
        }

        public string CommName
        {
            // Empty text and a null value both come back as null, so writing "" and reading it
            // back yields null rather than an empty string; callers must null-check the result.
            get { if (GetValue("CommName") != null && GetValue("CommName") != "") return GetValue("CommName"); else return null; }
            // The string goes to SetValue unchanged, null included.
            set { SetValue("CommName", value); }
        }

        public string CommImgUrl
        {
            get { if (GetValue("CommImgUrl") != null && GetValue("CommImgUrl") != "") return GetValue("CommImgUrl"); else return null; }
            set { SetValue("CommImgUrl", value); }
        }

        public string ProjectSite
        {
            get { if (GetValue("ProjectSite") != null && GetValue("ProjectSite") != "") return GetValue("ProjectSite"); else return null; }
            set { SetValue("ProjectSite", value); }
        }

        public string ProjectAddress
        {
            get { if (GetValue("ProjectAddress") != null && GetValue("ProjectAddress") != "") return GetValue("ProjectAddress"); else return null; }
            set { SetValue("ProjectAddress", value); }
        }

        public string Telephone
        {
            get { if (GetValue("Telephone") != null && GetValue("Telephone") != "") return GetValue("Telephone"); else return null; }
            set { SetValue("Telephone", value); }
        }

        public string ProjectType
        {
            get { if (GetValue("ProjectType") != null && GetValue("ProjectType") != "") return GetValue("ProjectType"); else return null; }
            set { SetValue("ProjectType", value); }
        }

        /// <summary>
        /// Times are returned as the stored text and never parsed into DateTime, so their format is
        /// whatever the writer used.
        /// </summary>
        public string OpeningTime
        {
            get { if (GetValue("OpeningTime") != null && GetValue("OpeningTime") != "") return GetValue("OpeningTime"); else return null; }
            set { SetValue("OpeningTime", value); }
        }

        public string DeliveryTime
        {
            get { if (GetValue("DeliveryTime") != null && GetValue("DeliveryTime") != "") return GetValue("DeliveryTime"); else return null; }
            set { SetValue("DeliveryTime", value); }
        }

        /// <summary>
        /// Area, range and price fields like this one are free text; nothing here checks units or
        /// format.
        /// </summary>
        public string AreaCovered
        {
            get { if (GetValue("AreaCovered") != null && GetValue("AreaCovered") != "") return GetValue("AreaCovered"); else return null; }
            set { SetValue("AreaCovered", value); }
        }

        public string BuildArea
        {
            get { if (GetValue("BuildArea") != null && GetValue("BuildArea") != "") return GetValue("BuildArea"); else return null; }
            set { SetValue("BuildArea", value); }
        }

        public string PropertyForm
        {
            get { if (GetValue("PropertyForm") != null && GetValue("PropertyForm") != "") return GetValue("PropertyForm"); else return null; }
            set { SetValue("PropertyForm", value); }
        }

        public string Developers
        {
            get { if (GetValue("Developers") != null && GetValue("Developers") != "") return GetValue("Developers"); else return null; }
            set { SetValue("Developers", value); }
        }

        public string ProjectNumber
        {
            get { if (GetValue("ProjectNumber") != null && GetValue("ProjectNumber") != "") return GetValue("ProjectNumber"); else return null; }
            set { SetValue("ProjectNumber", value); }
        }

        public string AreaRange
        {
            get { if (GetValue("AreaRange") != null && GetValue("AreaRange") != "") return GetValue("AreaRange"); else return null; }
            set { SetValue("AreaRange", value); }
        }

        public string ApartmentLayout
        {
            get { if (GetValue("ApartmentLayout") != null && GetValue("ApartmentLayout") != "") return GetValue("ApartmentLayout"); else return null; }
            set { SetValue("ApartmentLayout", value); }
        }

        public string PriceRange
        {
            get { if (GetValue("PriceRange") != null && GetValue("PriceRange") != "") return GetValue("PriceRange"); else return null; }
            set { SetValue("PriceRange", value); }
        }

        public string ProjectFold
        {
            get { if (GetValue("ProjectFold") != null && GetValue("ProjectFold") != "") return GetValue("ProjectFold"); else return null; }
            set { SetValue("ProjectFold", value); }
        }

        public string VolumeRate
        {
            get { if (GetValue("VolumeRate") != null && GetValue("VolumeRate") != "") return GetValue("VolumeRate"); else return null; }
            set { SetValue("VolumeRate", value); }
        }

        public string GreenRate
        {
            get { if (GetValue("GreenRate") != null && GetValue("GreenRate") != "") return GetValue("GreenRate"); else return null; }
            set { SetValue("GreenRate", value); }
        }

        public string BuildingDensity
        {
            get { if (GetValue("BuildingDensity") != null && GetValue("BuildingDensity") != "") return GetValue("BuildingDensity"); else return null; }
            set { SetValue("BuildingDensity", value); }
        }

        /// <summary>
        /// Held as text, unlike the Int32 fields above, so any content passes through without
        /// conversion or exception.
        /// </summary>
        public string ParkNum
        {
            get { if (GetValue("ParkNum") != null && GetValue("ParkNum") != "") return GetValue("ParkNum"); else return null; }
            set { SetValue("ParkNum", value); }
        }

        public string ProjectPrice
        {
            get { if (GetValue("ProjectPrice") != null && GetValue("ProjectPrice") != "") return GetValue("ProjectPrice"); else return null; }
            set { SetValue("ProjectPrice", value); }
        }

        public string SalesConditions
        {
            get { if (GetValue("SalesConditions") != null && GetValue("SalesConditions") != "") return GetValue("SalesConditions"); else return null; }
            set { SetValue("SalesConditions", value); }
        }

        public string SalesTel
        {
            get { if (GetValue("SalesTel") != null && GetValue("SalesTel") != "") return GetValue("SalesTel"); else return null; }
            set { SetValue("SalesTel", value); }
        }

        public string ProjectMemo
        {
            get { if (GetValue("ProjectMemo") != null && GetValue("ProjectMemo") != "") return GetValue("ProjectMemo"); else return null; }
            set { SetValue("ProjectMemo", value); }
        }

        public decimal Longitude
        {
            // Convert.ToDecimal parses with the current culture, just as the setter's ToString
            // formats with it; with an unchanged culture 116.39 is stored as "116.39" and reads
            // back as 116.39, while null or "" reads as 0.
            get { if (GetValue("Longitude") != null && GetValue("Longitude") != "") return Convert.ToDecimal(GetValue("Longitude")); else return 0; }
            // A coordinate of exactly 0 is stored as "0" and cannot be told apart from an unset
            // one on read; Latitude below follows the same rules.
            set { SetValue("Longitude", value.ToString()); }
        }

        public decimal Latitude
        {
            get { if (GetValue("Latitude") != null && GetValue("Latitude") != "") return Convert.ToDecimal(GetValue("Latitude")); else return 0; }
            set { SetValue("Latitude", value.ToString()); }
        }

        public string CommSupporting
        {
            get { if (GetValue("CommSupporting") != null && GetValue("CommSupporting") != "") return GetValue("CommSupporting"); else return null; }
            set { SetValue("CommSupporting", value); }
        }

        public string TrafficSupporting
        {
            get { if (GetValue("TrafficSupporting") != null && GetValue("TrafficSupporting") != "") return GetValue("TrafficSupporting"); else return null; }
            set { SetValue("TrafficSupporting", value); }
        }

        public string PeripherySupporting
        {
            get { if (GetValue("PeripherySupporting") != null && GetValue("PeripherySupporting") != "") return GetValue("PeripherySupporting"); else return null; }
            set { SetValue("PeripherySupporting", value); }
        }

        public string DecorationSupporting
        {
            get { if (GetValue("DecorationSupporting") != null && GetValue("DecorationSupporting") != "") return GetValue("DecorationSupporting"); else return null; }
            set { SetValue("DecorationSupporting", value); }
        }

        public string SQLEx
        {
            // SQLEx is read like every other text field here: null for missing or empty text,
            // otherwise the stored string as is.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
