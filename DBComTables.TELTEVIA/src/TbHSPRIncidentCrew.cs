/*
 * Wraps one stored record as typed properties over named strings in the ExtensibleObjectBase
 * store. CommID is an int, CrewID and IsDelete are numeric, and the remaining properties are text.
 * A getter yields 0 or null when the stored string is null or empty, and otherwise returns the
 * text or its Convert result. A setter stores the string form. The serialization constructor
 * defers to the base Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentCrew : ExtensibleObjectBase
    {
        public TbHSPRIncidentCrew()
        {
        }

        public TbHSPRIncidentCrew(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // The stored string is parsed with Convert.ToInt32, so a value above Int32.MaxValue
            // throws an OverflowException. CrewID, by contrast, is parsed as a long.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long CrewID
        {
            // A stored "1001" reads as 1001L, and an empty or missing value reads as 0.
            get { if (GetValue("CrewID") != null && GetValue("CrewID") != "") return Convert.ToInt64(GetValue("CrewID")); else return 0; }
            set { SetValue("CrewID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string CrewSNum
        {
            get { if (GetValue("CrewSNum") != null && GetValue("CrewSNum") != "") return GetValue("CrewSNum"); else return null; }
            set { SetValue("CrewSNum", value); }
        }

        public string Departments
        {
            get { if (GetValue("Departments") != null && GetValue("Departments") != "") return GetValue("Departments"); else return null; }
            set { SetValue("Departments", value); }
        }

        public string CrewName
        {
            get { if (GetValue("CrewName") != null && GetValue("CrewName") != "") return GetValue("CrewName"); else return null; }
            set { SetValue("CrewName", value); }
        }

        public string CrewPhone
        {
            get { if (GetValue("CrewPhone") != null && GetValue("CrewPhone") != "") return GetValue("CrewPhone"); else return null; }
            set { SetValue("CrewPhone", value); }
        }

        public string CrewMemo
        {
            get { if (GetValue("CrewMemo") != null && GetValue("CrewMemo") != "") return GetValue("CrewMemo"); else return null; }
            set { SetValue("CrewMemo", value); }
        }

        public int IsDelete
        {
            // A stored "1" reads as 1, and an unset flag reads as 0.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
