/*
 * Holds a small record, SurplusID, CustID, CommID, SurplusAmount and SQLEx, as named text entries
 * in the ExtensibleObjectBase store. Values are read through GetValue and written through
 * SetValue. A null or empty entry reads as 0 for numbers and null for text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRFeesSurplus : ExtensibleObjectBase
    {
        public TbHSPRFeesSurplus()
        {
        }

        public TbHSPRFeesSurplus(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long SurplusID
        {
            get { if (GetValue("SurplusID") != null && GetValue("SurplusID") != "") return Convert.ToInt64(GetValue("SurplusID")); else return 0; }
            set { SetValue("SurplusID", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        /// <summary>
        /// Written with decimal.ToString, so 0m stores "0" and reads back as 0, the same as a
        /// missing entry. Under a dot-separator culture, 8.5m round-trips as "8.5".
        /// </summary>
        public decimal SurplusAmount
        {
            get { if (GetValue("SurplusAmount") != null && GetValue("SurplusAmount") != "") return Convert.ToDecimal(GetValue("SurplusAmount")); else return 0; }
            set { SetValue("SurplusAmount", value.ToString()); }
        }
    }
}
