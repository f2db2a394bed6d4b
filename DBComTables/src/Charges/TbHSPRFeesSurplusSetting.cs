/*
 * Keeps a record's values as strings through the GetValue and SetValue of ExtensibleObjectBase,
 * each under a fixed key, and exposes them as typed properties. Every getter maps a null or empty
 * entry to a default, 0 for the numbers and null for SQLEx, so a field never written and one
 * written as 0 read back alike.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRFeesSurplusSetting : ExtensibleObjectBase
    {
        public TbHSPRFeesSurplusSetting()
        {
        }

        public TbHSPRFeesSurplusSetting(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // Convert.ToInt64 throws FormatException for text such as "abc" and OverflowException
            // beyond the long range, instead of returning the default.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int SurplusGame
        {
            get { if (GetValue("SurplusGame") != null && GetValue("SurplusGame") != "") return Convert.ToInt32(GetValue("SurplusGame")); else return 0; }
            set { SetValue("SurplusGame", value.ToString()); }
        }

        public int RoundingNum
        {
            get { if (GetValue("RoundingNum") != null && GetValue("RoundingNum") != "") return Convert.ToInt32(GetValue("RoundingNum")); else return 0; }
            set { SetValue("RoundingNum", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }
    }
}
