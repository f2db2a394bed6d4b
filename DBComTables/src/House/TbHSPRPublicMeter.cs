/*
 * Holds one meter record as typed properties over the ExtensibleObjectBase value store, with each
 * value keyed by the property's own name. Reads parse the stored text with Convert under the
 * current culture. When the text is null or empty they fall back to 0, null or DateTime.MinValue.
 * Writes store the ToString() output, or the string as given. MeterID is also a key name in the
 * result, scope and share classes in this folder.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRPublicMeter : ExtensibleObjectBase
    {
        public TbHSPRPublicMeter()
        {
        }

        /// <summary>
        /// Passes the serialized data to the base Deserialize, so all properties read whatever it
        /// restored.
        /// </summary>
        public TbHSPRPublicMeter(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long MeterID
        {
            get { if (GetValue("MeterID") != null && GetValue("MeterID") != "") return Convert.ToInt64(GetValue("MeterID")); else return 0; }
            set { SetValue("MeterID", value.ToString()); }
        }

        public string MeterSign
        {
            // String getters return the stored text unchanged, except that "" becomes null.
            // Whitespace such as " " is returned as is.
            get { if (GetValue("MeterSign") != null && GetValue("MeterSign") != "") return GetValue("MeterSign"); else return null; }
            set { SetValue("MeterSign", value); }
        }

        public int MeterType
        {
            // MeterType is an int code parsed from text, so "2" reads as 2.
            get { if (GetValue("MeterType") != null && GetValue("MeterType") != "") return Convert.ToInt32(GetValue("MeterType")); else return 0; }
            set { SetValue("MeterType", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// Unlike the long IID in other record classes, IID here is text, so it comes back exactly
        /// as stored with no parsing.
        /// </summary>
        public string IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return GetValue("IID"); else return null; }
            set { SetValue("IID", value); }
        }

        public string AddUserCode
        {
            get { if (GetValue("AddUserCode") != null && GetValue("AddUserCode") != "") return GetValue("AddUserCode"); else return null; }
            set { SetValue("AddUserCode", value); }
        }

        public DateTime AddDate
        {
            // Convert.ToDateTime parses with the current culture. Absent or empty text yields
            // DateTime.MinValue, so callers should test against MinValue rather than null.
            get { if (GetValue("AddDate") != null && GetValue("AddDate") != "") return Convert.ToDateTime(GetValue("AddDate")); else return DateTime.MinValue; }
            // The stored text comes from DateTime.ToString() under the current culture's general
            // pattern, which holds no fraction of a second. It must be read back under a culture
            // that parses the same pattern.
            set { SetValue("AddDate", value.ToString()); }
        }

        public string UpdateUserCode
        {
            get { if (GetValue("UpdateUserCode") != null && GetValue("UpdateUserCode") != "") return GetValue("UpdateUserCode"); else return null; }
            set { SetValue("UpdateUserCode", value); }
        }

        public DateTime UpdateDate
        {
            get { if (GetValue("UpdateDate") != null && GetValue("UpdateDate") != "") return Convert.ToDateTime(GetValue("UpdateDate")); else return DateTime.MinValue; }
            set { SetValue("UpdateDate", value.ToString()); }
        }

        public string Sort
        {
            get { if (GetValue("Sort") != null && GetValue("Sort") != "") return GetValue("Sort"); else return null; }
            set { SetValue("Sort", value); }
        }

        public string IsShow
        {
            get { if (GetValue("IsShow") != null && GetValue("IsShow") != "") return GetValue("IsShow"); else return null; }
            set { SetValue("IsShow", value); }
        }

        /// <summary>
        /// Unlike AddDate and UpdateDate, BeginDate is kept as plain text, so no date parsing or
        /// MinValue default applies and an empty value reads as null.
        /// </summary>
        public string BeginDate
        {
            get { if (GetValue("BeginDate") != null && GetValue("BeginDate") != "") return GetValue("BeginDate"); else return null; }
            set { SetValue("BeginDate", value); }
        }

        public string Remark
        {
            get { if (GetValue("Remark") != null && GetValue("Remark") != "") return GetValue("Remark"); else return null; }
            set { SetValue("Remark", value); }
        }

        public string DeleteUserCode
        {
            get { if (GetValue("DeleteUserCode") != null && GetValue("DeleteUserCode") != "") return GetValue("DeleteUserCode"); else return null; }
            set { SetValue("DeleteUserCode", value); }
        }

        public DateTime DeleteDate
        {
            // DeleteDate and IsDelete live under separate keys, so setting one leaves the other
            // unchanged.
            get { if (GetValue("DeleteDate") != null && GetValue("DeleteDate") != "") return Convert.ToDateTime(GetValue("DeleteDate")); else return DateTime.MinValue; }
            set { SetValue("DeleteDate", value.ToString()); }
        }

        public int IsDelete
        {
            // IsDelete is an int, not a bool. Any integer text is accepted, while "true" would
            // make Convert.ToInt32 throw FormatException.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string MeterName
        {
            get { if (GetValue("MeterName") != null && GetValue("MeterName") != "") return GetValue("MeterName"); else return null; }
            set { SetValue("MeterName", value); }
        }

        public int IsReverse
        {
            get { if (GetValue("IsReverse") != null && GetValue("IsReverse") != "") return Convert.ToInt32(GetValue("IsReverse")); else return 0; }
            set { SetValue("IsReverse", value.ToString()); }
        }

        public decimal InitAmount
        {
            // Decimal text is parsed by Convert.ToDecimal under the current culture. With a
            // period-decimal culture, "1,234.5" reads as 1234.5m, while "1e3" throws
            // FormatException.
            get { if (GetValue("InitAmount") != null && GetValue("InitAmount") != "") return Convert.ToDecimal(GetValue("InitAmount")); else return 0; }
            // decimal.ToString keeps the scale, so 12.50m is stored as "12.50" and reads back as
            // 12.50m.
            set { SetValue("InitAmount", value.ToString()); }
        }

        public long StanID
        {
            get { if (GetValue("StanID") != null && GetValue("StanID") != "") return Convert.ToInt64(GetValue("StanID")); else return 0; }
            set { SetValue("StanID", value.ToString()); }
        }

        public decimal Ratio
        {
            get { if (GetValue("Ratio") != null && GetValue("Ratio") != "") return Convert.ToDecimal(GetValue("Ratio")); else return 0; }
            set { SetValue("Ratio", value.ToString()); }
        }

        public string Location
        {
            get { if (GetValue("Location") != null && GetValue("Location") != "") return GetValue("Location"); else return null; }
            set { SetValue("Location", value); }
        }

        public int PoolType
        {
            get { if (GetValue("PoolType") != null && GetValue("PoolType") != "") return Convert.ToInt32(GetValue("PoolType")); else return 0; }
            set { SetValue("PoolType", value.ToString()); }
        }

        public string CustSigns
        {
            get { if (GetValue("CustSigns") != null && GetValue("CustSigns") != "") return GetValue("CustSigns"); else return null; }
            set { SetValue("CustSigns", value); }
        }

        public int MeterSNum
        {
            // "07" parses to 7, so leading zeros in the stored text are lost once read through
            // this property.
            get { if (GetValue("MeterSNum") != null && GetValue("MeterSNum") != "") return Convert.ToInt32(GetValue("MeterSNum")); else return 0; }
            set { SetValue("MeterSNum", value.ToString()); }
        }
    }
}
