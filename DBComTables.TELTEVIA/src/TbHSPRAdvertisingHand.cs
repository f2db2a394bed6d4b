/*
 * Keeps one record's fields as text in the ExtensibleObjectBase value store and exposes them as
 * typed properties, each stored under a key equal to its property name. Every getter reads the
 * stored text through GetValue and turns a missing or empty entry into 0 for numbers or null for
 * strings. Every setter writes through SetValue, turning numbers into text with ToString. The two
 * constructors cover plain creation and restoring from a SerializationInfo through Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRAdvertisingHand : ExtensibleObjectBase
    {
        public TbHSPRAdvertisingHand()
        {
        }

        /// <summary>
        /// Runtime serialization constructor: it hands info and context to Deserialize, which
        /// refills the stored values, rather than setting the properties one by one.
        /// </summary>
        public TbHSPRAdvertisingHand(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // Null or empty text reads as 0, so an unset CommID looks the same as one set to 0.
            // Stored "42" gives 42. Non-numeric text makes Convert.ToInt32 throw FormatException,
            // and text beyond the int range throws OverflowException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long HandID
        {
            // Follows the CommID rule but parses as a 64-bit value. The key is read up to three
            // times per get: twice in the test and once in the conversion.
            get { if (GetValue("HandID") != null && GetValue("HandID") != "") return Convert.ToInt64(GetValue("HandID")); else return 0; }
            set { SetValue("HandID", value.ToString()); }
        }

        public long AdvertisingID
        {
            get { if (GetValue("AdvertisingID") != null && GetValue("AdvertisingID") != "") return Convert.ToInt64(GetValue("AdvertisingID")); else return 0; }
            set { SetValue("AdvertisingID", value.ToString()); }
        }

        public string SQLEx
        {
            // String fields return null rather than the empty string when nothing or "" is stored,
            // so callers only need to test for null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            // The value is stored as given, so assigning "" later reads back as null, the same as
            // assigning null.
            set { SetValue("SQLEx", value); }
        }

        public long RegionalID
        {
            get { if (GetValue("RegionalID") != null && GetValue("RegionalID") != "") return Convert.ToInt64(GetValue("RegionalID")); else return 0; }
            set { SetValue("RegionalID", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public string MobilePhone
        {
            get { if (GetValue("MobilePhone") != null && GetValue("MobilePhone") != "") return GetValue("MobilePhone"); else return null; }
            set { SetValue("MobilePhone", value); }
        }

        /// <summary>
        /// Dates are kept and returned as raw text; no format is checked or parsed here.
        /// </summary>
        public string BeginDate
        {
            get { if (GetValue("BeginDate") != null && GetValue("BeginDate") != "") return GetValue("BeginDate"); else return null; }
            set { SetValue("BeginDate", value); }
        }

        public string EndDate
        {
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        public string AdmiMan
        {
            get { if (GetValue("AdmiMan") != null && GetValue("AdmiMan") != "") return GetValue("AdmiMan"); else return null; }
            set { SetValue("AdmiMan", value); }
        }

        public string AdmiDate
        {
            get { if (GetValue("AdmiDate") != null && GetValue("AdmiDate") != "") return GetValue("AdmiDate"); else return null; }
            set { SetValue("AdmiDate", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
