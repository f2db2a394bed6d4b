/*
 * Serializable record for one attached file, holding its code, the owning document's code, name,
 * path, extension and size, over the base class's keyed string store; text fields read blank as
 * null and FileSize reads blank as 0.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Document
{
    [Serializable]
    public class TbDocumentAdjunct : ExtensibleObjectBase
    {
        public TbDocumentAdjunct()
        {
        }

        public TbDocumentAdjunct(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string DocAdjunctCode
        {
            get { if (GetValue("DocAdjunctCode") != null && GetValue("DocAdjunctCode") != "") return GetValue("DocAdjunctCode"); else return null; }
            set { SetValue("DocAdjunctCode", value); }
        }

        public string DocBaseInfoCode
        {
            // This key has the same name as a field in the document record type, but here the
            // value is plain text, with no lookup or check against that record.
            get { if (GetValue("DocBaseInfoCode") != null && GetValue("DocBaseInfoCode") != "") return GetValue("DocBaseInfoCode"); else return null; }
            set { SetValue("DocBaseInfoCode", value); }
        }

        public string DocAdjunctName
        {
            get { if (GetValue("DocAdjunctName") != null && GetValue("DocAdjunctName") != "") return GetValue("DocAdjunctName"); else return null; }
            set { SetValue("DocAdjunctName", value); }
        }

        public string FilPath
        {
            get { if (GetValue("FilPath") != null && GetValue("FilPath") != "") return GetValue("FilPath"); else return null; }
            set { SetValue("FilPath", value); }
        }

        public string FileExName
        {
            get { if (GetValue("FileExName") != null && GetValue("FileExName") != "") return GetValue("FileExName"); else return null; }
            set { SetValue("FileExName", value); }
        }

        public decimal FileSize
        {
            // FileSize is converted with the current culture in both directions, so 1536.5 becomes
            // "1536.5" or "1536,5" depending on the culture; read it under the same culture it was
            // written with.
            get { if (GetValue("FileSize") != null && GetValue("FileSize") != "") return Convert.ToDecimal(GetValue("FileSize")); else return 0; }
            set { SetValue("FileSize", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
