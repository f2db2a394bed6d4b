/*
 * Presents one stored record as typed properties backed by strings in ExtensibleObjectBase, each
 * keyed by the property's name. TypeID, CommID and IsDelete are numeric, and the rest are text.
 * Null or empty stored strings read as 0 or null. Deserialization is delegated to the base
 * Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentCrewType : ExtensibleObjectBase
    {
        public TbHSPRIncidentCrewType()
        {
        }

        public TbHSPRIncidentCrewType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long TypeID
        {
            get { if (GetValue("TypeID") != null && GetValue("TypeID") != "") return Convert.ToInt64(GetValue("TypeID")); else return 0; }
            set { SetValue("TypeID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string CrewType
        {
            // The value is returned as the stored string, and writing "" makes later reads return
            // null.
            get { if (GetValue("CrewType") != null && GetValue("CrewType") != "") return GetValue("CrewType"); else return null; }
            set { SetValue("CrewType", value); }
        }

        public string CrewMemo
        {
            get { if (GetValue("CrewMemo") != null && GetValue("CrewMemo") != "") return GetValue("CrewMemo"); else return null; }
            set { SetValue("CrewMemo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public int IsDelete
        {
            // Convert.ToInt32 throws a FormatException on non-numeric stored text, and an empty
            // value reads as 0.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
