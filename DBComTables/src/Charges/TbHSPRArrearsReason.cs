/*
 * Holds one arrears record: an ID, a CommID, three date strings, a user code, a creation date and
 * SQLEx. All of these are kept as strings in the inherited GetValue/SetValue store, keyed by
 * property name. Numeric getters parse the text and return 0 for a null or empty entry, while
 * string getters return null in that case.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRArrearsReason : ExtensibleObjectBase
    {
        public TbHSPRArrearsReason()
        {
        }

        public TbHSPRArrearsReason(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long ArrearsID
        {
            // Read with Convert.ToInt64, so "5" gives 5 and a missing entry gives 0.
            get { if (GetValue("ArrearsID") != null && GetValue("ArrearsID") != "") return Convert.ToInt64(GetValue("ArrearsID")); else return 0; }
            set { SetValue("ArrearsID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string FeesStartDate
        {
            // Start, end and cut dates are all plain text; nothing here compares them or checks
            // that the start comes before the end.
            get { if (GetValue("FeesStartDate") != null && GetValue("FeesStartDate") != "") return GetValue("FeesStartDate"); else return null; }
            set { SetValue("FeesStartDate", value); }
        }

        public string FeesEndDate
        {
            get { if (GetValue("FeesEndDate") != null && GetValue("FeesEndDate") != "") return GetValue("FeesEndDate"); else return null; }
            set { SetValue("FeesEndDate", value); }
        }

        public string ChargeCutDate
        {
            get { if (GetValue("ChargeCutDate") != null && GetValue("ChargeCutDate") != "") return GetValue("ChargeCutDate"); else return null; }
            set { SetValue("ChargeCutDate", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string CreDate
        {
            // The creation date is returned exactly as stored. An empty string reads as null.
            get { if (GetValue("CreDate") != null && GetValue("CreDate") != "") return GetValue("CreDate"); else return null; }
            set { SetValue("CreDate", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
