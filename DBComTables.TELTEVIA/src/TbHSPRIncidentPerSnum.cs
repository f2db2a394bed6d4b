/*
 * Exposes one TbHSPRIncidentPerSnum record as typed properties over the inherited string key-value
 * store. Each read converts the stored text to long or int and returns 0 for an absent or empty
 * key, and each write stores the value's ToString text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentPerSnum : ExtensibleObjectBase
    {
        public TbHSPRIncidentPerSnum()
        {
        }

        /// <summary>
        /// Runtime deserialization calls this constructor, which passes info and context to the
        /// inherited Deserialize.
        /// </summary>
        public TbHSPRIncidentPerSnum(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IncidentID
        {
            get { if (GetValue("IncidentID") != null && GetValue("IncidentID") != "") return Convert.ToInt64(GetValue("IncidentID")); else return 0; }
            set { SetValue("IncidentID", value.ToString()); }
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long WatchID
        {
            get { if (GetValue("WatchID") != null && GetValue("WatchID") != "") return Convert.ToInt64(GetValue("WatchID")); else return 0; }
            set { SetValue("WatchID", value.ToString()); }
        }

        /// <summary>
        /// NeedPerSNum has no range check, so a negative count written here is stored and read back
        /// as is; text such as "2.0" throws FormatException because Convert.ToInt32 accepts no
        /// decimal point.
        /// </summary>
        public int NeedPerSNum
        {
            get { if (GetValue("NeedPerSNum") != null && GetValue("NeedPerSNum") != "") return Convert.ToInt32(GetValue("NeedPerSNum")); else return 0; }
            set { SetValue("NeedPerSNum", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
