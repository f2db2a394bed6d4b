/*
 * Keeps one entry as text values in the ExtensibleObjectBase store, each accessed by key. InfoSort
 * is the only numeric property: it writes value.ToString() and parses back with Convert.ToInt32,
 * reading 0 when empty. All the others return their text, or null when it is null or "".
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Incident
{
    [Serializable]
    public class TbIncidentUsual : ExtensibleObjectBase
    {
        public TbIncidentUsual()
        {
        }

        public TbIncidentUsual(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string UsualCode
        {
            get { if (GetValue("UsualCode") != null && GetValue("UsualCode") != "") return GetValue("UsualCode"); else return null; }
            set { SetValue("UsualCode", value); }
        }

        public string InfoType
        {
            get { if (GetValue("InfoType") != null && GetValue("InfoType") != "") return GetValue("InfoType"); else return null; }
            set { SetValue("InfoType", value); }
        }

        /// <summary>
        /// An unset InfoSort reads 0, the same as a stored "0". Callers sorting by it cannot tell
        /// the two apart.
        /// </summary>
        public int InfoSort
        {
            get { if (GetValue("InfoSort") != null && GetValue("InfoSort") != "") return Convert.ToInt32(GetValue("InfoSort")); else return 0; }
            set { SetValue("InfoSort", value.ToString()); }
        }

        public string InfoContent
        {
            get { if (GetValue("InfoContent") != null && GetValue("InfoContent") != "") return GetValue("InfoContent"); else return null; }
            set { SetValue("InfoContent", value); }
        }

        /// <summary>
        /// CommID is kept as text here, not parsed as in TbIncidentThreeCompany. "007" comes back
        /// as "007", not 7.
        /// </summary>
        public string CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return GetValue("CommID"); else return null; }
            set { SetValue("CommID", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
