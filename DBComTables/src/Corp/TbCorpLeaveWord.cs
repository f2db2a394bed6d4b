/*
 * Holds one record as named string values with typed properties over it. InfoID and CorpSID
 * convert to 64-bit numbers, IsLook converts to an int, and the rest come back as text. Blank or
 * missing values read as 0 or null. Every setter stores text under the key its getter reads.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Corp
{
    [Serializable]
    public class TbCorpLeaveWord : ExtensibleObjectBase
    {
        public TbCorpLeaveWord()
        {
        }

        public TbCorpLeaveWord(SerializationInfo info, StreamingContext context)
        {
            // Restores an instance by passing the serialized data to the inherited Deserialize.
            Deserialize(info, context);
        }

        public long InfoID
        {
            // Stored "1001" reads as 1001. " 1001 " also converts, since Convert.ToInt64 allows
            // surrounding white space. "" short-circuits to 0 before any conversion.
            get { if (GetValue("InfoID") != null && GetValue("InfoID") != "") return Convert.ToInt64(GetValue("InfoID")); else return 0; }
            set { SetValue("InfoID", value.ToString()); }
        }

        public long CorpSID
        {
            get { if (GetValue("CorpSID") != null && GetValue("CorpSID") != "") return Convert.ToInt64(GetValue("CorpSID")); else return 0; }
            set { SetValue("CorpSID", value.ToString()); }
        }

        public string Heading
        {
            get { if (GetValue("Heading") != null && GetValue("Heading") != "") return GetValue("Heading"); else return null; }
            set { SetValue("Heading", value); }
        }

        public string LeaveDate
        {
            get { if (GetValue("LeaveDate") != null && GetValue("LeaveDate") != "") return GetValue("LeaveDate"); else return null; }
            set { SetValue("LeaveDate", value); }
        }

        public string InfoSource
        {
            get { if (GetValue("InfoSource") != null && GetValue("InfoSource") != "") return GetValue("InfoSource"); else return null; }
            set { SetValue("InfoSource", value); }
        }

        public string LUserCorp
        {
            get { if (GetValue("LUserCorp") != null && GetValue("LUserCorp") != "") return GetValue("LUserCorp"); else return null; }
            set { SetValue("LUserCorp", value); }
        }

        public string LUserName
        {
            get { if (GetValue("LUserName") != null && GetValue("LUserName") != "") return GetValue("LUserName"); else return null; }
            set { SetValue("LUserName", value); }
        }

        public string LUserTel
        {
            get { if (GetValue("LUserTel") != null && GetValue("LUserTel") != "") return GetValue("LUserTel"); else return null; }
            set { SetValue("LUserTel", value); }
        }

        public string LUserEmail
        {
            get { if (GetValue("LUserEmail") != null && GetValue("LUserEmail") != "") return GetValue("LUserEmail"); else return null; }
            set { SetValue("LUserEmail", value); }
        }

        public int IsLook
        {
            // Read with Convert.ToInt32 and no range check, so any whole number stored here, not
            // just 0 or 1, is returned as it is.
            get { if (GetValue("IsLook") != null && GetValue("IsLook") != "") return Convert.ToInt32(GetValue("IsLook")); else return 0; }
            set { SetValue("IsLook", value.ToString()); }
        }

        public string InfoContent
        {
            // Text is returned unchanged apart from "" becoming null. No length limit is applied
            // here.
            get { if (GetValue("InfoContent") != null && GetValue("InfoContent") != "") return GetValue("InfoContent"); else return null; }
            set { SetValue("InfoContent", value); }
        }

        public string LeaveBack
        {
            // A blank LeaveBack reads as null, so callers get null until some text is stored.
            get { if (GetValue("LeaveBack") != null && GetValue("LeaveBack") != "") return GetValue("LeaveBack"); else return null; }
            set { SetValue("LeaveBack", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
