/*
 * Models one house listing as typed properties over the inherited key-to-string store, with each
 * property reading and writing the entry named exactly like itself. Whole-number fields, the ID
 * and three areas, go through Convert.ToInt64, and the two money fields go through
 * Convert.ToDecimal. Everything else, including dates, flags and contact details, stays plain text
 * with no parsing or validation. Every getter maps a null or empty entry to its type default, 0 or
 * null, before converting, and setters store numbers with ToString. The serialization constructor
 * repopulates the store with Deserialize, and every property then reads the restored entries.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Service
{
    /// <summary>
    /// Marked serializable so instances can pass through .NET runtime serialization together with
    /// the constructor below.
    /// </summary>
    [Serializable]
    public class TbServiceHouseInfo : ExtensibleObjectBase
    {
        public TbServiceHouseInfo()
        {
        }

        /// <summary>
        /// No field is assigned directly, because all state lives in the inherited store that
        /// Deserialize fills.
        /// </summary>
        public TbServiceHouseInfo(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long InfoID
        {
            // GetValue runs up to three times per read; a stored "1001" gives 1001, while null or
            // "" gives 0.
            get { if (GetValue("InfoID") != null && GetValue("InfoID") != "") return Convert.ToInt64(GetValue("InfoID")); else return 0; }
            set { SetValue("InfoID", value.ToString()); }
        }

        public string InfoType
        {
            get { if (GetValue("InfoType") != null && GetValue("InfoType") != "") return GetValue("InfoType"); else return null; }
            set { SetValue("InfoType", value); }
        }

        public string IssueDate
        {
            // The date is kept as whatever text was set, and nothing here parses or checks its
            // format.
            get { if (GetValue("IssueDate") != null && GetValue("IssueDate") != "") return GetValue("IssueDate"); else return null; }
            set { SetValue("IssueDate", value); }
        }

        public string SourceSign
        {
            get { if (GetValue("SourceSign") != null && GetValue("SourceSign") != "") return GetValue("SourceSign"); else return null; }
            set { SetValue("SourceSign", value); }
        }

        public string Province
        {
            get { if (GetValue("Province") != null && GetValue("Province") != "") return GetValue("Province"); else return null; }
            set { SetValue("Province", value); }
        }

        public string City
        {
            get { if (GetValue("City") != null && GetValue("City") != "") return GetValue("City"); else return null; }
            set { SetValue("City", value); }
        }

        public string Address
        {
            get { if (GetValue("Address") != null && GetValue("Address") != "") return GetValue("Address"); else return null; }
            set { SetValue("Address", value); }
        }

        public string RequireType
        {
            get { if (GetValue("RequireType") != null && GetValue("RequireType") != "") return GetValue("RequireType"); else return null; }
            set { SetValue("RequireType", value); }
        }

        public string HouseModel
        {
            get { if (GetValue("HouseModel") != null && GetValue("HouseModel") != "") return GetValue("HouseModel"); else return null; }
            set { SetValue("HouseModel", value); }
        }

        public string PropertyRight
        {
            get { if (GetValue("PropertyRight") != null && GetValue("PropertyRight") != "") return GetValue("PropertyRight"); else return null; }
            set { SetValue("PropertyRight", value); }
        }

        public string HouseAge
        {
            // Text rather than a number, so no range or format is enforced.
            get { if (GetValue("HouseAge") != null && GetValue("HouseAge") != "") return GetValue("HouseAge"); else return null; }
            set { SetValue("HouseAge", value); }
        }

        public long HouseArea
        {
            // A value written through the setter reads back as the same long, but text such as
            // "85.5" arriving through Deserialize makes Convert.ToInt64 throw FormatException.
            get { if (GetValue("HouseArea") != null && GetValue("HouseArea") != "") return Convert.ToInt64(GetValue("HouseArea")); else return 0; }
            // Stores the culture-formatted digits of the long, which the getter's Convert.ToInt64
            // reads back under the same culture.
            set { SetValue("HouseArea", value.ToString()); }
        }

        public string HouseExposure
        {
            get { if (GetValue("HouseExposure") != null && GetValue("HouseExposure") != "") return GetValue("HouseExposure"); else return null; }
            set { SetValue("HouseExposure", value); }
        }

        public string HouseFloor
        {
            // Unlike the areas, floor values are text and are not converted, so non-numeric
            // entries are accepted.
            get { if (GetValue("HouseFloor") != null && GetValue("HouseFloor") != "") return GetValue("HouseFloor"); else return null; }
            set { SetValue("HouseFloor", value); }
        }

        public string AllFloor
        {
            get { if (GetValue("AllFloor") != null && GetValue("AllFloor") != "") return GetValue("AllFloor"); else return null; }
            set { SetValue("AllFloor", value); }
        }

        public long buildArea
        {
            // The key keeps the property's lowercase b, and the getter and setter must use the
            // same spelling to reach the same entry.
            get { if (GetValue("buildArea") != null && GetValue("buildArea") != "") return Convert.ToInt64(GetValue("buildArea")); else return 0; }
            set { SetValue("buildArea", value.ToString()); }
        }

        public long UseArea
        {
            // As with the other areas, an absent value also reads as 0, so a true zero area and a
            // missing one look the same.
            get { if (GetValue("UseArea") != null && GetValue("UseArea") != "") return Convert.ToInt64(GetValue("UseArea")); else return 0; }
            set { SetValue("UseArea", value.ToString()); }
        }

        public string FitmentInfo
        {
            get { if (GetValue("FitmentInfo") != null && GetValue("FitmentInfo") != "") return GetValue("FitmentInfo"); else return null; }
            set { SetValue("FitmentInfo", value); }
        }

        public string Purpose
        {
            get { if (GetValue("Purpose") != null && GetValue("Purpose") != "") return GetValue("Purpose"); else return null; }
            set { SetValue("Purpose", value); }
        }

        public string HouseEstablishment
        {
            get { if (GetValue("HouseEstablishment") != null && GetValue("HouseEstablishment") != "") return GetValue("HouseEstablishment"); else return null; }
            set { SetValue("HouseEstablishment", value); }
        }

        public string CommEstablishment
        {
            get { if (GetValue("CommEstablishment") != null && GetValue("CommEstablishment") != "") return GetValue("CommEstablishment"); else return null; }
            set { SetValue("CommEstablishment", value); }
        }

        public string TrafficInfo
        {
            get { if (GetValue("TrafficInfo") != null && GetValue("TrafficInfo") != "") return GetValue("TrafficInfo"); else return null; }
            set { SetValue("TrafficInfo", value); }
        }

        public string OtherInfo
        {
            get { if (GetValue("OtherInfo") != null && GetValue("OtherInfo") != "") return GetValue("OtherInfo"); else return null; }
            set { SetValue("OtherInfo", value); }
        }

        public decimal Rent
        {
            // Convert.ToDecimal and decimal.ToString both follow the current culture: 1500.5
            // written under a comma-decimal culture is stored as "1500,5" and reads back as 1500.5
            // only if the reading culture also uses a comma.
            get { if (GetValue("Rent") != null && GetValue("Rent") != "") return Convert.ToDecimal(GetValue("Rent")); else return 0; }
            set { SetValue("Rent", value.ToString()); }
        }

        public string PaymentMode
        {
            get { if (GetValue("PaymentMode") != null && GetValue("PaymentMode") != "") return GetValue("PaymentMode"); else return null; }
            set { SetValue("PaymentMode", value); }
        }

        public decimal HousePrice
        {
            // Uses the same decimal path as Rent, and an absent price reads as 0,
            // indistinguishable from a stored zero.
            get { if (GetValue("HousePrice") != null && GetValue("HousePrice") != "") return Convert.ToDecimal(GetValue("HousePrice")); else return 0; }
            set { SetValue("HousePrice", value.ToString()); }
        }

        public string HousePaymentMode
        {
            get { if (GetValue("HousePaymentMode") != null && GetValue("HousePaymentMode") != "") return GetValue("HousePaymentMode"); else return null; }
            set { SetValue("HousePaymentMode", value); }
        }

        public string DeliveryDate
        {
            // Both this and SeeDate stay free text, and no conversion to a date type happens in
            // this class.
            get { if (GetValue("DeliveryDate") != null && GetValue("DeliveryDate") != "") return GetValue("DeliveryDate"); else return null; }
            set { SetValue("DeliveryDate", value); }
        }

        public string SeeDate
        {
            get { if (GetValue("SeeDate") != null && GetValue("SeeDate") != "") return GetValue("SeeDate"); else return null; }
            set { SetValue("SeeDate", value); }
        }

        public string ContactName
        {
            get { if (GetValue("ContactName") != null && GetValue("ContactName") != "") return GetValue("ContactName"); else return null; }
            set { SetValue("ContactName", value); }
        }

        public string ContactTel
        {
            get { if (GetValue("ContactTel") != null && GetValue("ContactTel") != "") return GetValue("ContactTel"); else return null; }
            set { SetValue("ContactTel", value); }
        }

        public string Remark
        {
            get { if (GetValue("Remark") != null && GetValue("Remark") != "") return GetValue("Remark"); else return null; }
            set { SetValue("Remark", value); }
        }

        public string RegPassword
        {
            // Returned exactly as stored, with the same null-for-empty rule as the other text
            // fields; this class applies no transformation to it.
            get { if (GetValue("RegPassword") != null && GetValue("RegPassword") != "") return GetValue("RegPassword"); else return null; }
            set { SetValue("RegPassword", value); }
        }

        public string IsAuditing
        {
            // Kept as text, not bool: an empty entry reads as null, and any other value, whatever
            // its content, is returned unchanged for callers to compare.
            get { if (GetValue("IsAuditing") != null && GetValue("IsAuditing") != "") return GetValue("IsAuditing"); else return null; }
            set { SetValue("IsAuditing", value); }
        }

        public string SQLEx
        {
            // SQLEx is carried as an opaque string under its own key, and nothing in this class
            // reads or builds from it.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
