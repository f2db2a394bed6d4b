/*
 * Represents one maintenance plan row as named string values kept by ExtensibleObjectBase and
 * exposed through typed properties. Each getter fetches its value by key and returns 0 or null
 * when that value is null or empty. Otherwise it converts the text with Convert under the current
 * culture. Each setter writes the value's ToString() form back under the same key. Nothing here
 * checks ranges, links between the id fields, or the format of the date fields.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentMaintainPlan : ExtensibleObjectBase
    {
        public TbEquipmentMaintainPlan()
        {
        }

        /// <summary>
        /// Called during deserialization; it hands the serialized entries to the base class's
        /// Deserialize rather than setting any property directly.
        /// </summary>
        public TbEquipmentMaintainPlan(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // CommID is an int here, so a stored value above 2147483647 makes Convert.ToInt32
            // throw OverflowException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long PlanID
        {
            get { if (GetValue("PlanID") != null && GetValue("PlanID") != "") return Convert.ToInt64(GetValue("PlanID")); else return 0; }
            set { SetValue("PlanID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long DeviceID
        {
            get { if (GetValue("DeviceID") != null && GetValue("DeviceID") != "") return Convert.ToInt64(GetValue("DeviceID")); else return 0; }
            set { SetValue("DeviceID", value.ToString()); }
        }

        public long GenreID
        {
            get { if (GetValue("GenreID") != null && GetValue("GenreID") != "") return Convert.ToInt64(GetValue("GenreID")); else return 0; }
            set { SetValue("GenreID", value.ToString()); }
        }

        public int Cycle
        {
            // Cycle is a bare number with no unit fixed by this class, and it reads 0 both when
            // unset and when 0 was stored.
            get { if (GetValue("Cycle") != null && GetValue("Cycle") != "") return Convert.ToInt32(GetValue("Cycle")); else return 0; }
            set { SetValue("Cycle", value.ToString()); }
        }

        public string LastDate
        {
            // LastDate and ListDate are free text with no date parsing or format check. Any string
            // round-trips unchanged except the empty string, which reads back as null.
            get { if (GetValue("LastDate") != null && GetValue("LastDate") != "") return GetValue("LastDate"); else return null; }
            set { SetValue("LastDate", value); }
        }

        public string ListDate
        {
            get { if (GetValue("ListDate") != null && GetValue("ListDate") != "") return GetValue("ListDate"); else return null; }
            set { SetValue("ListDate", value); }
        }

        public string Units
        {
            get { if (GetValue("Units") != null && GetValue("Units") != "") return GetValue("Units"); else return null; }
            set { SetValue("Units", value); }
        }

        public int WorkingHours
        {
            // WorkingHours uses Convert.ToInt32, so a stored fraction such as "7.5" throws
            // FormatException instead of being rounded.
            get { if (GetValue("WorkingHours") != null && GetValue("WorkingHours") != "") return Convert.ToInt32(GetValue("WorkingHours")); else return 0; }
            set { SetValue("WorkingHours", value.ToString()); }
        }

        public string Expenses
        {
            // Expenses is stored as text, so no numeric conversion or rounding is applied to it.
            get { if (GetValue("Expenses") != null && GetValue("Expenses") != "") return GetValue("Expenses"); else return null; }
            set { SetValue("Expenses", value); }
        }

        public string Responsible
        {
            get { if (GetValue("Responsible") != null && GetValue("Responsible") != "") return GetValue("Responsible"); else return null; }
            set { SetValue("Responsible", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string Content
        {
            get { if (GetValue("Content") != null && GetValue("Content") != "") return GetValue("Content"); else return null; }
            set { SetValue("Content", value); }
        }

        public string Materials
        {
            get { if (GetValue("Materials") != null && GetValue("Materials") != "") return GetValue("Materials"); else return null; }
            set { SetValue("Materials", value); }
        }

        public int IsDis
        {
            // IsDis and IsDelete accept any int, nothing here limits them to 0 or 1, and an unset
            // flag reads as 0.
            get { if (GetValue("IsDis") != null && GetValue("IsDis") != "") return Convert.ToInt32(GetValue("IsDis")); else return 0; }
            set { SetValue("IsDis", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
