/*
 * Holds one set of values as text in the store inherited from ExtensibleObjectBase and exposes
 * them as typed properties. Every getter fetches its key with GetValue and converts it, and every
 * setter stores value.ToString() or the string itself through SetValue. Missing or empty keys read
 * as 0 for numbers and null for text, so a caller cannot tell an unset field from a zero one. The
 * serialization constructor restores the whole store in one call to the inherited Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRBankRecordBatch : ExtensibleObjectBase
    {
        public TbHSPRBankRecordBatch()
        {
        }

        public TbHSPRBankRecordBatch(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public int CommID
        {
            // Convert.ToInt32 throws OverflowException when the stored text is outside the int
            // range, for example "3000000000", while the long ids accept up to 19 digits.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long SurrID
        {
            get { if (GetValue("SurrID") != null && GetValue("SurrID") != "") return Convert.ToInt64(GetValue("SurrID")); else return 0; }
            set { SetValue("SurrID", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public decimal ActAllDueAmount
        {
            // The setter writes decimal.ToString() in the current culture, so 12.50m becomes
            // "12.50", and Convert.ToDecimal parses with that same culture, giving back 12.50 with
            // its scale kept as long as the culture does not change in between.
            get { if (GetValue("ActAllDueAmount") != null && GetValue("ActAllDueAmount") != "") return Convert.ToDecimal(GetValue("ActAllDueAmount")); else return 0; }
            set { SetValue("ActAllDueAmount", value.ToString()); }
        }

        public decimal ActPaidAmount
        {
            get { if (GetValue("ActPaidAmount") != null && GetValue("ActPaidAmount") != "") return Convert.ToDecimal(GetValue("ActPaidAmount")); else return 0; }
            set { SetValue("ActPaidAmount", value.ToString()); }
        }

        public int IsSucc
        {
            get { if (GetValue("IsSucc") != null && GetValue("IsSucc") != "") return Convert.ToInt32(GetValue("IsSucc")); else return 0; }
            set { SetValue("IsSucc", value.ToString()); }
        }

        public string ErrMsg
        {
            // An empty message comes back as null, not as "".
            get { if (GetValue("ErrMsg") != null && GetValue("ErrMsg") != "") return GetValue("ErrMsg"); else return null; }
            set { SetValue("ErrMsg", value); }
        }

        public long ReceID
        {
            get { if (GetValue("ReceID") != null && GetValue("ReceID") != "") return Convert.ToInt64(GetValue("ReceID")); else return 0; }
            set { SetValue("ReceID", value.ToString()); }
        }
    }
}
