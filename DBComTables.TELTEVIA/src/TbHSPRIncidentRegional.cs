/*
 * Exposes one TbHSPRIncidentRegional record as typed properties over the string key-value store
 * inherited from ExtensibleObjectBase. IDs and counts are parsed from text on each read, DateTime
 * fields go through Convert.ToDateTime, and text fields come back as null when absent or empty.
 * Every setter turns its value into a string, so the stored form depends on the current culture
 * for the date fields.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentRegional : ExtensibleObjectBase
    {
        public TbHSPRIncidentRegional()
        {
        }

        /// <summary>
        /// The runtime calls this during deserialization; it forwards info and context to the
        /// inherited Deserialize and does no other work.
        /// </summary>
        public TbHSPRIncidentRegional(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long RegionalID
        {
            get { if (GetValue("RegionalID") != null && GetValue("RegionalID") != "") return Convert.ToInt64(GetValue("RegionalID")); else return 0; }
            set { SetValue("RegionalID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string RegionalPlace
        {
            get { if (GetValue("RegionalPlace") != null && GetValue("RegionalPlace") != "") return GetValue("RegionalPlace"); else return null; }
            set { SetValue("RegionalPlace", value); }
        }

        public string RegionalName
        {
            get { if (GetValue("RegionalName") != null && GetValue("RegionalName") != "") return GetValue("RegionalName"); else return null; }
            set { SetValue("RegionalName", value); }
        }

        /// <summary>
        /// RegionalNum reads as 0 when unset and throws FormatException for non-integer text such
        /// as "3a".
        /// </summary>
        public int RegionalNum
        {
            get { if (GetValue("RegionalNum") != null && GetValue("RegionalNum") != "") return Convert.ToInt32(GetValue("RegionalNum")); else return 0; }
            set { SetValue("RegionalNum", value.ToString()); }
        }

        public string RegionalMemo
        {
            get { if (GetValue("RegionalMemo") != null && GetValue("RegionalMemo") != "") return GetValue("RegionalMemo"); else return null; }
            set { SetValue("RegionalMemo", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        /// <summary>
        /// SpaceId and AddUserId are strings even though other IDs in this class are numeric, so no
        /// numeric check is made on them.
        /// </summary>
        public string SpaceId
        {
            get { if (GetValue("SpaceId") != null && GetValue("SpaceId") != "") return GetValue("SpaceId"); else return null; }
            set { SetValue("SpaceId", value); }
        }

        public string AddUserId
        {
            get { if (GetValue("AddUserId") != null && GetValue("AddUserId") != "") return GetValue("AddUserId"); else return null; }
            set { SetValue("AddUserId", value); }
        }

        public DateTime AddTime
        {
            // An absent or empty key returns DateTime.MinValue as the marker for no value; any
            // other text is parsed with the current culture and throws FormatException if it is
            // not a date.
            get { if (GetValue("AddTime") != null && GetValue("AddTime") != "") return Convert.ToDateTime(GetValue("AddTime")); else return DateTime.MinValue; }
            // DateTime.ToString() uses the culture's general pattern, which drops fractional
            // seconds, so 10:15:30.750 is stored and read back as 10:15:30. Writing
            // DateTime.MinValue stores its text, which parses back to the same MinValue marker.
            set { SetValue("AddTime", value.ToString()); }
        }

        public string OperationUserId
        {
            get { if (GetValue("OperationUserId") != null && GetValue("OperationUserId") != "") return GetValue("OperationUserId"); else return null; }
            set { SetValue("OperationUserId", value); }
        }

        public DateTime OperationTime
        {
            get { if (GetValue("OperationTime") != null && GetValue("OperationTime") != "") return Convert.ToDateTime(GetValue("OperationTime")); else return DateTime.MinValue; }
            // OperationTime follows the same rules as AddTime: MinValue when unset,
            // culture-dependent text when set, and no sub-second precision kept.
            set { SetValue("OperationTime", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
