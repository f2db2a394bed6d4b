/*
 * Holds one record of contact-style fields as typed properties over the inherited string store.
 * Apart from the long InfoID, every field is text passed through unchanged, except that an empty
 * entry reads back as null. Numeric-looking fields such as postcode, phone and fax remain strings,
 * so their exact characters are kept. The serialization constructor restores the store via
 * Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Service
{
    [Serializable]
    public class TbServiceLocal : ExtensibleObjectBase
    {
        public TbServiceLocal()
        {
        }

        public TbServiceLocal(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long InfoID
        {
            // Null or "" yields 0; any other text must be a whole number in long range, or
            // Convert.ToInt64 throws.
            get { if (GetValue("InfoID") != null && GetValue("InfoID") != "") return Convert.ToInt64(GetValue("InfoID")); else return 0; }
            set { SetValue("InfoID", value.ToString()); }
        }

        public string CorpName
        {
            get { if (GetValue("CorpName") != null && GetValue("CorpName") != "") return GetValue("CorpName"); else return null; }
            set { SetValue("CorpName", value); }
        }

        public string Address
        {
            get { if (GetValue("Address") != null && GetValue("Address") != "") return GetValue("Address"); else return null; }
            set { SetValue("Address", value); }
        }

        public string Post
        {
            // Stored as text, so a code such as "007" keeps its leading zeros, which a numeric
            // type would drop.
            get { if (GetValue("Post") != null && GetValue("Post") != "") return GetValue("Post"); else return null; }
            set { SetValue("Post", value); }
        }

        public string Tel
        {
            get { if (GetValue("Tel") != null && GetValue("Tel") != "") return GetValue("Tel"); else return null; }
            set { SetValue("Tel", value); }
        }

        public string Fax
        {
            get { if (GetValue("Fax") != null && GetValue("Fax") != "") return GetValue("Fax"); else return null; }
            set { SetValue("Fax", value); }
        }

        public string Email
        {
            // No format check is applied: any non-empty string is stored and returned as it is.
            get { if (GetValue("Email") != null && GetValue("Email") != "") return GetValue("Email"); else return null; }
            set { SetValue("Email", value); }
        }

        public string Web
        {
            get { if (GetValue("Web") != null && GetValue("Web") != "") return GetValue("Web"); else return null; }
            set { SetValue("Web", value); }
        }

        public string TypeCode
        {
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public string FlatName
        {
            // A text copy under its own key; nothing in this class links it to another record's
            // FlatID.
            get { if (GetValue("FlatName") != null && GetValue("FlatName") != "") return GetValue("FlatName"); else return null; }
            set { SetValue("FlatName", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
