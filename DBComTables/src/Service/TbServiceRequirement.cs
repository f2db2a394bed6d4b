/*
 * Holds one request record whose fields all live in the inherited string store: a long ID and text
 * fields. Getters map a missing or empty entry to 0 or null, and setters write strings back. The
 * serialization constructor restores the store through Deserialize, and no other fields are
 * declared.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Service
{
    [Serializable]
    public class TbServiceRequirement : ExtensibleObjectBase
    {
        public TbServiceRequirement()
        {
        }

        public TbServiceRequirement(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long InfoID
        {
            // A stored "88" gives 88 and null or "" gives 0, while non-numeric text makes
            // Convert.ToInt64 throw FormatException.
            get { if (GetValue("InfoID") != null && GetValue("InfoID") != "") return Convert.ToInt64(GetValue("InfoID")); else return 0; }
            set { SetValue("InfoID", value.ToString()); }
        }

        public string Heading
        {
            get { if (GetValue("Heading") != null && GetValue("Heading") != "") return GetValue("Heading"); else return null; }
            set { SetValue("Heading", value); }
        }

        public string Province
        {
            get { if (GetValue("Province") != null && GetValue("Province") != "") return GetValue("Province"); else return null; }
            set { SetValue("Province", value); }
        }

        public string City
        {
            get { if (GetValue("City") != null && GetValue("City") != "") return GetValue("City"); else return null; }
            set { SetValue("City", value); }
        }

        public string InfoContent
        {
            get { if (GetValue("InfoContent") != null && GetValue("InfoContent") != "") return GetValue("InfoContent"); else return null; }
            set { SetValue("InfoContent", value); }
        }

        public string ContactName
        {
            get { if (GetValue("ContactName") != null && GetValue("ContactName") != "") return GetValue("ContactName"); else return null; }
            set { SetValue("ContactName", value); }
        }

        public string ContactTel
        {
            // The phone number is text, so separators and leading zeros stay as entered.
            get { if (GetValue("ContactTel") != null && GetValue("ContactTel") != "") return GetValue("ContactTel"); else return null; }
            set { SetValue("ContactTel", value); }
        }

        public string RegPassword
        {
            // Returned exactly as stored; this class does not transform or compare it.
            get { if (GetValue("RegPassword") != null && GetValue("RegPassword") != "") return GetValue("RegPassword"); else return null; }
            set { SetValue("RegPassword", value); }
        }

        public string IsAuditing
        {
            // A string, not a bool: callers get the stored text or null, and its meaning is left
            // to them.
            get { if (GetValue("IsAuditing") != null && GetValue("IsAuditing") != "") return GetValue("IsAuditing"); else return null; }
            set { SetValue("IsAuditing", value); }
        }

        public string SQLEx
        {
            // Opaque text carried under its own key, which nothing here reads.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
