/*
 * Holds one record as text in the store inherited from ExtensibleObjectBase: ids, a start and end
 * number, a count, an amount, two style strings, a user code, a date, a memo and a delete flag.
 * Each getter calls GetValue and converts the text to its declared type, giving 0 for numbers or
 * null for strings when the text is null or empty. Each setter writes the value back as text with
 * SetValue. Nothing here checks the fields against each other, for example that ShareCount matches
 * the span from BeginNum to EndNum.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRBillBuy : ExtensibleObjectBase
    {
        public TbHSPRBillBuy()
        {
        }

        public TbHSPRBillBuy(SerializationInfo info, StreamingContext context)
        {
            // The inherited Deserialize refills the store that all getters read.
            Deserialize(info, context);
        }

        public long BillBuyID
        {
            get { if (GetValue("BillBuyID") != null && GetValue("BillBuyID") != "") return Convert.ToInt64(GetValue("BillBuyID")); else return 0; }
            set { SetValue("BillBuyID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long BillTypeID
        {
            get { if (GetValue("BillTypeID") != null && GetValue("BillTypeID") != "") return Convert.ToInt64(GetValue("BillTypeID")); else return 0; }
            set { SetValue("BillTypeID", value.ToString()); }
        }

        public string BeginNum
        {
            // BeginNum and EndNum stay text, so "000123" keeps its leading zeros; compared as
            // strings, "9" sorts after "10".
            get { if (GetValue("BeginNum") != null && GetValue("BeginNum") != "") return GetValue("BeginNum"); else return null; }
            set { SetValue("BeginNum", value); }
        }

        public string EndNum
        {
            get { if (GetValue("EndNum") != null && GetValue("EndNum") != "") return GetValue("EndNum"); else return null; }
            set { SetValue("EndNum", value); }
        }

        public int ShareCount
        {
            // Missing or empty text reads as 0, the same as an explicit count of 0.
            get { if (GetValue("ShareCount") != null && GetValue("ShareCount") != "") return Convert.ToInt32(GetValue("ShareCount")); else return 0; }
            set { SetValue("ShareCount", value.ToString()); }
        }

        public decimal BillAmount
        {
            // Written with decimal.ToString() and read with Convert.ToDecimal, both in the current
            // culture, so 150.00m is stored as "150.00" and read back as 150.00m.
            get { if (GetValue("BillAmount") != null && GetValue("BillAmount") != "") return Convert.ToDecimal(GetValue("BillAmount")); else return 0; }
            set { SetValue("BillAmount", value.ToString()); }
        }

        public string BeginStyle
        {
            // BeginStyle and EndStyle are plain text returned as stored, or null when empty.
            get { if (GetValue("BeginStyle") != null && GetValue("BeginStyle") != "") return GetValue("BeginStyle"); else return null; }
            set { SetValue("BeginStyle", value); }
        }

        public string EndStyle
        {
            get { if (GetValue("EndStyle") != null && GetValue("EndStyle") != "") return GetValue("EndStyle"); else return null; }
            set { SetValue("EndStyle", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string BillBuyDate
        {
            // The date is kept as raw text with no format enforced; a caller needing a DateTime
            // must parse it.
            get { if (GetValue("BillBuyDate") != null && GetValue("BillBuyDate") != "") return GetValue("BillBuyDate"); else return null; }
            set { SetValue("BillBuyDate", value); }
        }

        public string BillMemo
        {
            // An empty memo reads back as null, not as "".
            get { if (GetValue("BillMemo") != null && GetValue("BillMemo") != "") return GetValue("BillMemo"); else return null; }
            set { SetValue("BillMemo", value); }
        }

        public int IsDelete
        {
            // IsDelete is only stored and returned; setting it does not remove anything by itself.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
