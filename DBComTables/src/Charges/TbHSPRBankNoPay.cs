/*
 * Wraps the text store inherited from ExtensibleObjectBase in typed properties. Each getter reads
 * its key with GetValue and converts it, and each setter writes the value back as text with
 * SetValue. The two constructors either start empty or refill the store from serialized data; the
 * properties hold five whole numbers and one text value.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRBankNoPay : ExtensibleObjectBase
    {
        public TbHSPRBankNoPay()
        {
        }

        public TbHSPRBankNoPay(SerializationInfo info, StreamingContext context)
        {
            // Values come back through the inherited Deserialize, so after this call every
            // property reads whatever the serialized store held.
            Deserialize(info, context);
        }

        public long IID
        {
            // A null or empty value reads as 0, so an unset IID and one set to 0 look the same;
            // text that is not a whole number makes Convert.ToInt64 throw FormatException.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public string SQLEx
        {
            // Empty text is returned as null, so setting "" and reading it back gives null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
