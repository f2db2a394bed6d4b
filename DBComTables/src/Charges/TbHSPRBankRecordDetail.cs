/*
 * Stores one line's ids, three decimal amounts and a status number as text in the store inherited
 * from ExtensibleObjectBase. Each property converts on every read: GetValue supplies the text, and
 * Convert.ToInt64, ToInt32 or ToDecimal turns it into the declared type, with null or empty text
 * giving 0. Setters turn the value back into text with ToString and hand it to SetValue, so the
 * store only ever holds strings. An instance is built empty or rebuilt from serialized data
 * through the inherited Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRBankRecordDetail : ExtensibleObjectBase
    {
        public TbHSPRBankRecordDetail()
        {
        }

        public TbHSPRBankRecordDetail(SerializationInfo info, StreamingContext context)
        {
            // No field is set here; the inherited Deserialize fills the store the getters read.
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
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

        public long FeesID
        {
            get { if (GetValue("FeesID") != null && GetValue("FeesID") != "") return Convert.ToInt64(GetValue("FeesID")); else return 0; }
            set { SetValue("FeesID", value.ToString()); }
        }

        public decimal ActDueAmount
        {
            // Amounts round-trip through text in the current culture: 7.5m is stored as "7.5" and
            // read back as 7.5m, while text such as "abc" makes Convert.ToDecimal throw
            // FormatException.
            get { if (GetValue("ActDueAmount") != null && GetValue("ActDueAmount") != "") return Convert.ToDecimal(GetValue("ActDueAmount")); else return 0; }
            set { SetValue("ActDueAmount", value.ToString()); }
        }

        public decimal ActLateFeeAmount
        {
            // An absent late fee and a zero late fee both read as 0m, because null and empty text
            // fall through to the else branch.
            get { if (GetValue("ActLateFeeAmount") != null && GetValue("ActLateFeeAmount") != "") return Convert.ToDecimal(GetValue("ActLateFeeAmount")); else return 0; }
            set { SetValue("ActLateFeeAmount", value.ToString()); }
        }

        public decimal ActPaidAmount
        {
            get { if (GetValue("ActPaidAmount") != null && GetValue("ActPaidAmount") != "") return Convert.ToDecimal(GetValue("ActPaidAmount")); else return 0; }
            set { SetValue("ActPaidAmount", value.ToString()); }
        }

        public int IsSucc
        {
            // Any integer text is accepted here; the getter does not limit IsSucc to particular
            // values.
            get { if (GetValue("IsSucc") != null && GetValue("IsSucc") != "") return Convert.ToInt32(GetValue("IsSucc")); else return 0; }
            set { SetValue("IsSucc", value.ToString()); }
        }

        public long RecdID
        {
            get { if (GetValue("RecdID") != null && GetValue("RecdID") != "") return Convert.ToInt64(GetValue("RecdID")); else return 0; }
            set { SetValue("RecdID", value.ToString()); }
        }

        public string SQLEx
        {
            // Null and empty text both read as null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
