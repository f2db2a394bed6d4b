/*
 * Holds one record as named string values. VedioID and CorpID are read as int, InfoId as long, and
 * the introduction, address and SQLEx as text. Blank values read as 0 or null, and setters store
 * text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Corp
{
    [Serializable]
    public class TbCorpVedioDynamicUrl : ExtensibleObjectBase
    {
        public TbCorpVedioDynamicUrl()
        {
        }

        public TbCorpVedioDynamicUrl(SerializationInfo info, StreamingContext context)
        {
            // Rebuilds the object from serialized data through the inherited Deserialize.
            Deserialize(info, context);
        }

        public int VedioID
        {
            get { if (GetValue("VedioID") != null && GetValue("VedioID") != "") return Convert.ToInt32(GetValue("VedioID")); else return 0; }
            set { SetValue("VedioID", value.ToString()); }
        }

        public int CorpID
        {
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        public long InfoId
        {
            // Both accessors use the key "InfoId" with a lower-case d. A stored "5000000000" reads
            // as 5000000000 because the conversion is 64-bit.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt64(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public string VedioIntroduce
        {
            get { if (GetValue("VedioIntroduce") != null && GetValue("VedioIntroduce") != "") return GetValue("VedioIntroduce"); else return null; }
            set { SetValue("VedioIntroduce", value); }
        }

        public string VedioUrl
        {
            get { if (GetValue("VedioUrl") != null && GetValue("VedioUrl") != "") return GetValue("VedioUrl"); else return null; }
            set { SetValue("VedioUrl", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
