/*
 * Wraps one record as typed properties over the key-value store inherited from
 * ExtensibleObjectBase. Each getter reads the text stored under its own key and converts it, and
 * each setter writes the value back as text. It exposes three long fields and one string field,
 * and no field depends on another.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRPreCostsHand : ExtensibleObjectBase
    {
        public TbHSPRPreCostsHand()
        {
        }

        public TbHSPRPreCostsHand(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // An absent or empty value reads as 0, so a stored "0" and a missing value look the
            // same. Non-numeric text such as "x1" makes Convert.ToInt64 throw FormatException.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public long PrecID
        {
            get { if (GetValue("PrecID") != null && GetValue("PrecID") != "") return Convert.ToInt64(GetValue("PrecID")); else return 0; }
            set { SetValue("PrecID", value.ToString()); }
        }

        public long HandID
        {
            get { if (GetValue("HandID") != null && GetValue("HandID") != "") return Convert.ToInt64(GetValue("HandID")); else return 0; }
            set { SetValue("HandID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
