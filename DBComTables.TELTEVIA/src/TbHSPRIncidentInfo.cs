/*
 * Holds one stored record as typed properties, each reading and writing a string in the
 * ExtensibleObjectBase store under its own name. IID is a long, CommID is an int and the rest are
 * text. A getter returns 0 or null when the stored string is null or empty, and otherwise returns
 * the text or its Convert result. The serialization constructor rebuilds state through the base
 * Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentInfo : ExtensibleObjectBase
    {
        public TbHSPRIncidentInfo()
        {
        }

        public TbHSPRIncidentInfo(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // A stored "123" reads as 123L. A value outside the long range throws an
            // OverflowException, and an empty value reads as 0.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string InfoType
        {
            get { if (GetValue("InfoType") != null && GetValue("InfoType") != "") return GetValue("InfoType"); else return null; }
            set { SetValue("InfoType", value); }
        }

        public string InfoTitle
        {
            get { if (GetValue("InfoTitle") != null && GetValue("InfoTitle") != "") return GetValue("InfoTitle"); else return null; }
            set { SetValue("InfoTitle", value); }
        }

        public string InfoContent
        {
            // The text is returned as stored with no trimming or length limit applied here, and
            // only an empty string is turned into null.
            get { if (GetValue("InfoContent") != null && GetValue("InfoContent") != "") return GetValue("InfoContent"); else return null; }
            set { SetValue("InfoContent", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
