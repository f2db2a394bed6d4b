/*
 * Holds one record as named string values. IID, CorpID and WebSNum are converted to numbers, and
 * the web name, address and image text are returned as stored. Blank values read as 0 or null, and
 * setters store text under the same keys.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Corp
{
    [Serializable]
    public class TbCorpRelationConnect : ExtensibleObjectBase
    {
        public TbCorpRelationConnect()
        {
        }

        public TbCorpRelationConnect(SerializationInfo info, StreamingContext context)
        {
            // Restores the object through the inherited Deserialize when .NET serialization
            // rebuilds it.
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CorpID
        {
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public int WebSNum
        {
            // WebSNum goes through Convert.ToInt32, so a stored "2" reads as 2 while "two" throws
            // FormatException.
            get { if (GetValue("WebSNum") != null && GetValue("WebSNum") != "") return Convert.ToInt32(GetValue("WebSNum")); else return 0; }
            set { SetValue("WebSNum", value.ToString()); }
        }

        public string WebName
        {
            get { if (GetValue("WebName") != null && GetValue("WebName") != "") return GetValue("WebName"); else return null; }
            set { SetValue("WebName", value); }
        }

        public string WebAddress
        {
            get { if (GetValue("WebAddress") != null && GetValue("WebAddress") != "") return GetValue("WebAddress"); else return null; }
            set { SetValue("WebAddress", value); }
        }

        public string WebImageUrl
        {
            // The value is kept as plain text. Nothing here checks that it is a well-formed
            // address.
            get { if (GetValue("WebImageUrl") != null && GetValue("WebImageUrl") != "") return GetValue("WebImageUrl"); else return null; }
            set { SetValue("WebImageUrl", value); }
        }
    }
}
