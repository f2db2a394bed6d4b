/*
 * Presents one stored record as typed properties backed by named strings in the
 * ExtensibleObjectBase store. IID is a long, CommID is an int and the rest are text. A numeric
 * getter returns 0 and a text getter returns null when the stored string is null or empty.
 * Deserialization goes through the base Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentBlankPrint : ExtensibleObjectBase
    {
        public TbHSPRIncidentBlankPrint()
        {
        }

        public TbHSPRIncidentBlankPrint(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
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

        public string IncidentNum
        {
            get { if (GetValue("IncidentNum") != null && GetValue("IncidentNum") != "") return GetValue("IncidentNum"); else return null; }
            set { SetValue("IncidentNum", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string PrintDateTime
        {
            // PrintDateTime is kept as plain text and is never parsed here, so any string is
            // accepted and returned exactly as stored, with "" turned into null.
            get { if (GetValue("PrintDateTime") != null && GetValue("PrintDateTime") != "") return GetValue("PrintDateTime"); else return null; }
            set { SetValue("PrintDateTime", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
