/*
 * Wraps one record in typed properties over the inherited string-keyed store, reading with
 * GetValue and writing with SetValue under keys equal to the property names. InfoID is long and
 * reads as 0 when missing or empty. The text fields read as null in that case. The serialization
 * constructor refills the store through the base Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Service
{
    [Serializable]
    public class TbServiceAffiche : ExtensibleObjectBase
    {
        public TbServiceAffiche()
        {
        }

        public TbServiceAffiche(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long InfoID
        {
            // Parsed with Convert.ToInt64: "5" gives 5, and "" gives 0. Non-numeric text throws
            // FormatException.
            get { if (GetValue("InfoID") != null && GetValue("InfoID") != "") return Convert.ToInt64(GetValue("InfoID")); else return 0; }
            set { SetValue("InfoID", value.ToString()); }
        }

        public string BeginDate
        {
            // BeginDate and EndDate are raw text and are never parsed or compared here, so any
            // ordering between them is not enforced.
            get { if (GetValue("BeginDate") != null && GetValue("BeginDate") != "") return GetValue("BeginDate"); else return null; }
            set { SetValue("BeginDate", value); }
        }

        public string EndDate
        {
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        public string HttpURL
        {
            // HttpURL is stored and returned as plain text with no format checks. Empty text reads
            // as null.
            get { if (GetValue("HttpURL") != null && GetValue("HttpURL") != "") return GetValue("HttpURL"); else return null; }
            set { SetValue("HttpURL", value); }
        }

        public string InfoContent
        {
            get { if (GetValue("InfoContent") != null && GetValue("InfoContent") != "") return GetValue("InfoContent"); else return null; }
            set { SetValue("InfoContent", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
