/*
 * Wraps one record as text kept in the ExtensibleObjectBase field store, keyed by the property
 * names, and exposes it as typed properties. Numeric getters turn missing or empty text into 0,
 * string getters turn it into null, and setters write the text form back, so the store is the only
 * shared state.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRBillCanUse : ExtensibleObjectBase
    {
        public TbHSPRBillCanUse()
        {
        }

        /// <summary>
        /// Rebuilds the object from serialized data by letting the base class's Deserialize refill
        /// the field store from info.
        /// </summary>
        public TbHSPRBillCanUse(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public long BillID
        {
            get { if (GetValue("BillID") != null && GetValue("BillID") != "") return Convert.ToInt64(GetValue("BillID")); else return 0; }
            set { SetValue("BillID", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
