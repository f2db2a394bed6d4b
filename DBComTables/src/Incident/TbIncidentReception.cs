/*
 * Maps one reception record onto typed properties over the keyed text store of the inherited
 * ExtensibleObjectBase. Each getter reads through GetValue and each setter writes through
 * SetValue, so no fields exist and every value is a string underneath. Most properties return
 * text, giving null for null or empty. CustHoldID parses as long and IsDelete as int, both giving
 * 0 when the value is missing.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Incident
{
    [Serializable]
    public class TbIncidentReception : ExtensibleObjectBase
    {
        public TbIncidentReception()
        {
        }

        /// <summary>
        /// The serialization constructor only forwards to the inherited Deserialize; no property is
        /// set directly here.
        /// </summary>
        public TbIncidentReception(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string ReceCode
        {
            get { if (GetValue("ReceCode") != null && GetValue("ReceCode") != "") return GetValue("ReceCode"); else return null; }
            set { SetValue("ReceCode", value); }
        }

        public string ReceNum
        {
            get { if (GetValue("ReceNum") != null && GetValue("ReceNum") != "") return GetValue("ReceNum"); else return null; }
            set { SetValue("ReceNum", value); }
        }

        /// <summary>
        /// Uses Convert.ToInt64, so a stored "12345678901" reads correctly even though it exceeds
        /// Int32.MaxValue (2147483647); non-numeric text throws FormatException. Setting 0 stores
        /// "0", read back as 0 like an unset key.
        /// </summary>
        public long CustHoldID
        {
            get { if (GetValue("CustHoldID") != null && GetValue("CustHoldID") != "") return Convert.ToInt64(GetValue("CustHoldID")); else return 0; }
            set { SetValue("CustHoldID", value.ToString()); }
        }

        public string PostItUser
        {
            get { if (GetValue("PostItUser") != null && GetValue("PostItUser") != "") return GetValue("PostItUser"); else return null; }
            set { SetValue("PostItUser", value); }
        }

        /// <summary>
        /// Contact values such as mobile and telephone numbers are kept as given with no format
        /// check; whitespace-only text is not empty, so it is returned rather than turned into
        /// null.
        /// </summary>
        public string PostItMobile
        {
            get { if (GetValue("PostItMobile") != null && GetValue("PostItMobile") != "") return GetValue("PostItMobile"); else return null; }
            set { SetValue("PostItMobile", value); }
        }

        public string PostItTel
        {
            get { if (GetValue("PostItTel") != null && GetValue("PostItTel") != "") return GetValue("PostItTel"); else return null; }
            set { SetValue("PostItTel", value); }
        }

        public string ReceState
        {
            get { if (GetValue("ReceState") != null && GetValue("ReceState") != "") return GetValue("ReceState"); else return null; }
            set { SetValue("ReceState", value); }
        }

        public string InfoFrom
        {
            get { if (GetValue("InfoFrom") != null && GetValue("InfoFrom") != "") return GetValue("InfoFrom"); else return null; }
            set { SetValue("InfoFrom", value); }
        }

        public string RegUser
        {
            get { if (GetValue("RegUser") != null && GetValue("RegUser") != "") return GetValue("RegUser"); else return null; }
            set { SetValue("RegUser", value); }
        }

        /// <summary>
        /// The date is a string, not a DateTime: nothing here parses it, and sorting by it compares
        /// text, which matches date order only when every writer uses one sortable format.
        /// </summary>
        public string ReceDate
        {
            get { if (GetValue("ReceDate") != null && GetValue("ReceDate") != "") return GetValue("ReceDate"); else return null; }
            set { SetValue("ReceDate", value); }
        }

        public string ReceMemo
        {
            get { if (GetValue("ReceMemo") != null && GetValue("ReceMemo") != "") return GetValue("ReceMemo"); else return null; }
            set { SetValue("ReceMemo", value); }
        }

        public string IncidentFlow
        {
            get { if (GetValue("IncidentFlow") != null && GetValue("IncidentFlow") != "") return GetValue("IncidentFlow"); else return null; }
            set { SetValue("IncidentFlow", value); }
        }

        public string Addr
        {
            get { if (GetValue("Addr") != null && GetValue("Addr") != "") return GetValue("Addr"); else return null; }
            set { SetValue("Addr", value); }
        }

        public string ReceDocs
        {
            get { if (GetValue("ReceDocs") != null && GetValue("ReceDocs") != "") return GetValue("ReceDocs"); else return null; }
            set { SetValue("ReceDocs", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// Declared after SQLEx but independent of it: each property touches only its own key, so
        /// declaration order does not affect reads or writes.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
