/*
 * Wraps the inherited string store as a link record: a long ID and text fields, each read back as
 * 0 or null when its entry is missing or empty. Deserialize in the second constructor restores the
 * store.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Service
{
    [Serializable]
    public class TbServiceLink : ExtensibleObjectBase
    {
        public TbServiceLink()
        {
        }

        public TbServiceLink(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long LinkID
        {
            // A stored "12" reads as 12, while "" or null reads as 0, so an unset LinkID looks
            // like 0.
            get { if (GetValue("LinkID") != null && GetValue("LinkID") != "") return Convert.ToInt64(GetValue("LinkID")); else return 0; }
            set { SetValue("LinkID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string LinkCode
        {
            get { if (GetValue("LinkCode") != null && GetValue("LinkCode") != "") return GetValue("LinkCode"); else return null; }
            set { SetValue("LinkCode", value); }
        }

        public string LinkName
        {
            get { if (GetValue("LinkName") != null && GetValue("LinkName") != "") return GetValue("LinkName"); else return null; }
            set { SetValue("LinkName", value); }
        }

        public string LinkAddr
        {
            // Kept verbatim as text, with no URL or address format checked.
            get { if (GetValue("LinkAddr") != null && GetValue("LinkAddr") != "") return GetValue("LinkAddr"); else return null; }
            set { SetValue("LinkAddr", value); }
        }
    }
}
