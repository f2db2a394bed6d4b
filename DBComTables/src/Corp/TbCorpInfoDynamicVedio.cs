/*
 * Exposes a record kept as strings in the ExtensibleObjectBase base through typed properties keyed
 * by their own names. It carries the same fields as TbCorpInfoDynamic, with the same types, plus
 * InfoFileName and IsDisplay. InfoID parses as Int64, and CorpID, Recommended and IsDisplay as
 * Int32; each gives 0 for null or empty text, and every other field is the stored string or null.
 * Writes turn numbers into text with ToString and pass strings unchanged, so a string written as
 * "" reads back as null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Corp
{
    [Serializable]
    public class TbCorpInfoDynamicVedio : ExtensibleObjectBase
    {
        public TbCorpInfoDynamicVedio()
        {
        }

        public TbCorpInfoDynamicVedio(SerializationInfo info, StreamingContext context)
        {
            // Restores the stored values through the base's Deserialize; this class declares no
            // fields of its own that would need restoring.
            Deserialize(info, context);
        }

        public long InfoID
        {
            get { if (GetValue("InfoID") != null && GetValue("InfoID") != "") return Convert.ToInt64(GetValue("InfoID")); else return 0; }
            set { SetValue("InfoID", value.ToString()); }
        }

        public int CorpID
        {
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        public int Recommended
        {
            get { if (GetValue("Recommended") != null && GetValue("Recommended") != "") return Convert.ToInt32(GetValue("Recommended")); else return 0; }
            set { SetValue("Recommended", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string Heading
        {
            get { if (GetValue("Heading") != null && GetValue("Heading") != "") return GetValue("Heading"); else return null; }
            set { SetValue("Heading", value); }
        }

        public string IssueDate
        {
            get { if (GetValue("IssueDate") != null && GetValue("IssueDate") != "") return GetValue("IssueDate"); else return null; }
            set { SetValue("IssueDate", value); }
        }

        public string InfoSource
        {
            get { if (GetValue("InfoSource") != null && GetValue("InfoSource") != "") return GetValue("InfoSource"); else return null; }
            set { SetValue("InfoSource", value); }
        }

        public string InfoContent
        {
            get { if (GetValue("InfoContent") != null && GetValue("InfoContent") != "") return GetValue("InfoContent"); else return null; }
            set { SetValue("InfoContent", value); }
        }

        public string TypeCode
        {
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public string InfoFileName
        {
            // Only the file name text is kept; nothing here checks that such a file exists.
            get { if (GetValue("InfoFileName") != null && GetValue("InfoFileName") != "") return GetValue("InfoFileName"); else return null; }
            set { SetValue("InfoFileName", value); }
        }

        public string ImageUrl
        {
            get { if (GetValue("ImageUrl") != null && GetValue("ImageUrl") != "") return GetValue("ImageUrl"); else return null; }
            set { SetValue("ImageUrl", value); }
        }

        public int IsDisplay
        {
            // Any Int32 text is accepted, not only 0 and 1. A missing or empty value reads as 0,
            // and non-numeric text throws FormatException.
            get { if (GetValue("IsDisplay") != null && GetValue("IsDisplay") != "") return Convert.ToInt32(GetValue("IsDisplay")); else return 0; }
            // Writes the number as decimal text, so setting 0 stores "0", which reads the same as
            // an unset value.
            set { SetValue("IsDisplay", value.ToString()); }
        }
    }
}
