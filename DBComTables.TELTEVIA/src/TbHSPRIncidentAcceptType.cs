/*
 * Maps one record onto typed properties whose values live as strings in the ExtensibleObjectBase
 * store, each keyed by the property's own name. The properties mix long, int, string and decimal
 * types. Getters return 0 or null when the stored string is null or empty, and otherwise parse it
 * with Convert. Setters write value.ToString(), or the string itself for text. The serialization
 * constructor hands its payload to the base Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentAcceptType : ExtensibleObjectBase
    {
        public TbHSPRIncidentAcceptType()
        {
        }

        public TbHSPRIncidentAcceptType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // Convert.ToInt64 accepts the full long range, so an IID written by the setter reads
            // back unchanged. A stored non-numeric string throws a FormatException here.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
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

        public long IncidentID
        {
            get { if (GetValue("IncidentID") != null && GetValue("IncidentID") != "") return Convert.ToInt64(GetValue("IncidentID")); else return 0; }
            set { SetValue("IncidentID", value.ToString()); }
        }

        public long TypeID
        {
            get { if (GetValue("TypeID") != null && GetValue("TypeID") != "") return Convert.ToInt64(GetValue("TypeID")); else return 0; }
            set { SetValue("TypeID", value.ToString()); }
        }

        public string TypeCode
        {
            // Setting TypeCode to "" makes the getter return null, and a null value is passed to
            // SetValue unchanged.
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public decimal RatedWorkHour
        {
            // decimal.ToString and Convert.ToDecimal both use the current culture, so the round
            // trip needs the same culture at write and read time. For example, 7.5 is stored as
            // "7.5" under a culture that uses '.' as its decimal separator and parses back to 7.5
            // only under such a culture. An empty value reads as 0.
            get { if (GetValue("RatedWorkHour") != null && GetValue("RatedWorkHour") != "") return Convert.ToDecimal(GetValue("RatedWorkHour")); else return 0; }
            set { SetValue("RatedWorkHour", value.ToString()); }
        }

        public decimal RatedWorkHourNumber
        {
            get { if (GetValue("RatedWorkHourNumber") != null && GetValue("RatedWorkHourNumber") != "") return Convert.ToDecimal(GetValue("RatedWorkHourNumber")); else return 0; }
            set { SetValue("RatedWorkHourNumber", value.ToString()); }
        }

        public decimal KPIRatio
        {
            get { if (GetValue("KPIRatio") != null && GetValue("KPIRatio") != "") return Convert.ToDecimal(GetValue("KPIRatio")); else return 0; }
            set { SetValue("KPIRatio", value.ToString()); }
        }
    }
}
