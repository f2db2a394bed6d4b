/*
 * Exposes one TbHSPRIncidentObject record as typed properties stored as text in the inherited
 * ExtensibleObjectBase key-value store. Numbers are written with ToString and parsed back with
 * Convert on each read, and an absent or empty key reads as 0 or null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentObject : ExtensibleObjectBase
    {
        public TbHSPRIncidentObject()
        {
        }

        /// <summary>
        /// Restores an instance during runtime deserialization by handing info and context to the
        /// inherited Deserialize; nothing else is initialised here.
        /// </summary>
        public TbHSPRIncidentObject(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // CommID is an int, so stored text above 2147483647, such as "3000000000", makes
            // Convert.ToInt32 throw OverflowException on read, while the long IDs below accept it.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long ObjectID
        {
            // ObjectID reads as 0 when unset, so 0 cannot serve as a real ID without being
            // mistaken for a missing value.
            get { if (GetValue("ObjectID") != null && GetValue("ObjectID") != "") return Convert.ToInt64(GetValue("ObjectID")); else return 0; }
            set { SetValue("ObjectID", value.ToString()); }
        }

        public string ObjectName
        {
            get { if (GetValue("ObjectName") != null && GetValue("ObjectName") != "") return GetValue("ObjectName"); else return null; }
            set { SetValue("ObjectName", value); }
        }

        public int ObjectNum
        {
            get { if (GetValue("ObjectNum") != null && GetValue("ObjectNum") != "") return Convert.ToInt32(GetValue("ObjectNum")); else return 0; }
            set { SetValue("ObjectNum", value.ToString()); }
        }

        public long RegionalID
        {
            get { if (GetValue("RegionalID") != null && GetValue("RegionalID") != "") return Convert.ToInt64(GetValue("RegionalID")); else return 0; }
            set { SetValue("RegionalID", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
