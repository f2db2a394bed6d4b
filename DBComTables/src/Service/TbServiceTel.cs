/*
 * Exposes a typed record over the ExtensibleObjectBase value store, where each property reads and
 * writes the entry whose key string equals the property's name through GetValue and SetValue. On
 * read, a missing or empty entry becomes null for text and 0 for InfoID. Any other InfoID text is
 * parsed with Convert.ToInt64, so a non-numeric stored value throws when read rather than when
 * written.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Service
{
    [Serializable]
    public class TbServiceTel : ExtensibleObjectBase
    {
        public TbServiceTel()
        {
        }

        /// <summary>
        /// Passes the serialization info and context straight to the base Deserialize method and
        /// sets no property itself.
        /// </summary>
        public TbServiceTel(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long InfoID
        {
            get { if (GetValue("InfoID") != null && GetValue("InfoID") != "") return Convert.ToInt64(GetValue("InfoID")); else return 0; }
            set { SetValue("InfoID", value.ToString()); }
        }

        public string ConsultationTel
        {
            get { if (GetValue("ConsultationTel") != null && GetValue("ConsultationTel") != "") return GetValue("ConsultationTel"); else return null; }
            set { SetValue("ConsultationTel", value); }
        }

        public string ServiceTel
        {
            get { if (GetValue("ServiceTel") != null && GetValue("ServiceTel") != "") return GetValue("ServiceTel"); else return null; }
            set { SetValue("ServiceTel", value); }
        }

        public string FlatName
        {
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
