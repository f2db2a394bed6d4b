/*
 * Presents one warning row as typed properties layered on the base class's string values: getters
 * fetch a key with GetValue and convert it to int, long, decimal or string, and setters format the
 * value with ToString before calling SetValue. Each property reads and writes only its own key, so
 * there is no order in which they must be set. Null or empty text maps to 0 for numeric properties
 * and to null for string ones.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentTypeWarning : ExtensibleObjectBase
    {
        public TbHSPRIncidentTypeWarning()
        {
        }

        public TbHSPRIncidentTypeWarning(SerializationInfo info, StreamingContext context)
        {
            // Serialization constructor; all restoring is left to the base Deserialize.
            Deserialize(info, context);
        }

        public int CommID
        {
            // CommID is parsed with Convert.ToInt32, so stored text such as "3000000000", beyond
            // the int range, throws OverflowException even though the long-typed WarningID below
            // would accept it.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long WarningID
        {
            get { if (GetValue("WarningID") != null && GetValue("WarningID") != "") return Convert.ToInt64(GetValue("WarningID")); else return 0; }
            set { SetValue("WarningID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string WarningType
        {
            // String getters return null rather than an empty string, so callers reading these
            // text fields need only a null check.
            get { if (GetValue("WarningType") != null && GetValue("WarningType") != "") return GetValue("WarningType"); else return null; }
            set { SetValue("WarningType", value); }
        }

        public decimal WarningHour
        {
            // Both directions use the current culture: 1.5m is written as "1.5" under a
            // dot-decimal culture but as "1,5" under a comma one, and Convert.ToDecimal reads it
            // back under whichever culture is current at read time, so a culture change between
            // write and read can give a different number or throw.
            get { if (GetValue("WarningHour") != null && GetValue("WarningHour") != "") return Convert.ToDecimal(GetValue("WarningHour")); else return 0; }
            set { SetValue("WarningHour", value.ToString()); }
        }

        public long CorpTypeID
        {
            get { if (GetValue("CorpTypeID") != null && GetValue("CorpTypeID") != "") return Convert.ToInt64(GetValue("CorpTypeID")); else return 0; }
            set { SetValue("CorpTypeID", value.ToString()); }
        }

        public string TypeName
        {
            get { if (GetValue("TypeName") != null && GetValue("TypeName") != "") return GetValue("TypeName"); else return null; }
            set { SetValue("TypeName", value); }
        }

        public string Assignment
        {
            get { if (GetValue("Assignment") != null && GetValue("Assignment") != "") return GetValue("Assignment"); else return null; }
            set { SetValue("Assignment", value); }
        }

        public int AssignmentState
        {
            get { if (GetValue("AssignmentState") != null && GetValue("AssignmentState") != "") return Convert.ToInt32(GetValue("AssignmentState")); else return 0; }
            set { SetValue("AssignmentState", value.ToString()); }
        }

        public string Duty
        {
            get { if (GetValue("Duty") != null && GetValue("Duty") != "") return GetValue("Duty"); else return null; }
            set { SetValue("Duty", value); }
        }

        public string WarningUnit
        {
            get { if (GetValue("WarningUnit") != null && GetValue("WarningUnit") != "") return GetValue("WarningUnit"); else return null; }
            set { SetValue("WarningUnit", value); }
        }

        public string WarningMedo
        {
            get { if (GetValue("WarningMedo") != null && GetValue("WarningMedo") != "") return GetValue("WarningMedo"); else return null; }
            set { SetValue("WarningMedo", value); }
        }

        public int IsDelete
        {
            // IsDelete reads 0 whenever the key is null or empty, the same result as an explicit
            // "0".
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
