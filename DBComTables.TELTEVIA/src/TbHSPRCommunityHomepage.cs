/*
 * Typed entity for one community homepage setting row, backed by ExtensibleObjectBase. Each
 * property uses its own name as the key for GetValue and SetValue. IID and CommID convert through
 * text and read 0 when missing or empty; the string properties read null in that case.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRCommunityHomepage : ExtensibleObjectBase
    {
        public TbHSPRCommunityHomepage()
        {
        }

        public TbHSPRCommunityHomepage(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int IID
        {
            // IID is the key the business delete sets. "12" reads 12, and non-numeric text throws
            // FormatException.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt32(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string HomepageName
        {
            get { if (GetValue("HomepageName") != null && GetValue("HomepageName") != "") return GetValue("HomepageName"); else return null; }
            set { SetValue("HomepageName", value); }
        }

        /// <summary>
        /// PhotoName is kept as text, with no path or file checks in this class.
        /// </summary>
        public string PhotoName
        {
            get { if (GetValue("PhotoName") != null && GetValue("PhotoName") != "") return GetValue("PhotoName"); else return null; }
            set { SetValue("PhotoName", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
