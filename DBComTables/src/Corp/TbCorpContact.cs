/*
 * Holds contact fields (phone numbers, post, fax, email, web and address) as strings in the
 * ExtensibleObjectBase base, keyed by property name and tied to a single CorpID value. Only
 * ContactID and CorpID are numeric: they read as 0 when the stored text is null or empty, and they
 * throw if it is not a valid Int32. Every other field returns null for missing or empty text and
 * stores whatever string it is given, null included. The constructor taking SerializationInfo
 * leaves restoration to the base's Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Corp
{
    [Serializable]
    public class TbCorpContact : ExtensibleObjectBase
    {
        public TbCorpContact()
        {
        }

        public TbCorpContact(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int ContactID
        {
            // A stored "15" reads as 15 and "" reads as 0, while "15a" makes Convert.ToInt32 throw
            // FormatException.
            get { if (GetValue("ContactID") != null && GetValue("ContactID") != "") return Convert.ToInt32(GetValue("ContactID")); else return 0; }
            set { SetValue("ContactID", value.ToString()); }
        }

        public int CorpID
        {
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        public string CorpTel
        {
            // Phone text is returned exactly as stored; no digits-only or length rule is applied.
            get { if (GetValue("CorpTel") != null && GetValue("CorpTel") != "") return GetValue("CorpTel"); else return null; }
            set { SetValue("CorpTel", value); }
        }

        public string CorpNextTel
        {
            get { if (GetValue("CorpNextTel") != null && GetValue("CorpNextTel") != "") return GetValue("CorpNextTel"); else return null; }
            set { SetValue("CorpNextTel", value); }
        }

        public string CorpPost
        {
            get { if (GetValue("CorpPost") != null && GetValue("CorpPost") != "") return GetValue("CorpPost"); else return null; }
            set { SetValue("CorpPost", value); }
        }

        public string CorpFax
        {
            get { if (GetValue("CorpFax") != null && GetValue("CorpFax") != "") return GetValue("CorpFax"); else return null; }
            set { SetValue("CorpFax", value); }
        }

        public string CorpEmail
        {
            // No address format check is done, and an empty string written here reads back as
            // null.
            get { if (GetValue("CorpEmail") != null && GetValue("CorpEmail") != "") return GetValue("CorpEmail"); else return null; }
            set { SetValue("CorpEmail", value); }
        }

        public string CorpWeb
        {
            get { if (GetValue("CorpWeb") != null && GetValue("CorpWeb") != "") return GetValue("CorpWeb"); else return null; }
            set { SetValue("CorpWeb", value); }
        }

        public string CorpAddress
        {
            get { if (GetValue("CorpAddress") != null && GetValue("CorpAddress") != "") return GetValue("CorpAddress"); else return null; }
            set { SetValue("CorpAddress", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
