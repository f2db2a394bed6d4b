/*
 * Holds one record as typed properties over the string values kept by ExtensibleObjectBase. Each
 * property reads and writes the value stored under its own name through GetValue and SetValue. A
 * getter turns a null or empty stored string into 0 for numbers or null for text, and converts
 * anything else. A setter stores the value's string form. The second constructor passes the
 * serialization payload to the base Deserialize to rebuild an instance.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentAcceptObject : ExtensibleObjectBase
    {
        public TbHSPRIncidentAcceptObject()
        {
        }

        public TbHSPRIncidentAcceptObject(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // A stored "42" returns 42, while an unset or empty value returns 0, so a read cannot
            // tell a stored 0 from a missing value. Text that is not a number makes
            // Convert.ToInt32 throw a FormatException, and a value outside the Int32 range throws
            // an OverflowException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long IncidentAcceptObjectID
        {
            get { if (GetValue("IncidentAcceptObjectID") != null && GetValue("IncidentAcceptObjectID") != "") return Convert.ToInt64(GetValue("IncidentAcceptObjectID")); else return 0; }
            set { SetValue("IncidentAcceptObjectID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long IncidentID
        {
            get { if (GetValue("IncidentID") != null && GetValue("IncidentID") != "") return Convert.ToInt64(GetValue("IncidentID")); else return 0; }
            set { SetValue("IncidentID", value.ToString()); }
        }

        public long ObjectID
        {
            get { if (GetValue("ObjectID") != null && GetValue("ObjectID") != "") return Convert.ToInt64(GetValue("ObjectID")); else return 0; }
            set { SetValue("ObjectID", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
