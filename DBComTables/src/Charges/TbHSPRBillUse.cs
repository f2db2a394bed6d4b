/*
 * Wraps one bill use record as typed properties over the ExtensibleObjectBase text store. Each
 * getter re-reads the text for its key, returning 0 or null when the text is missing or empty and
 * converting it otherwise. Setters store text, so the object holds no state outside that store. No
 * check ties the amounts or identifiers to one another.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRBillUse : ExtensibleObjectBase
    {
        public TbHSPRBillUse()
        {
        }

        /// <summary>
        /// Serialization constructor; the base class's Deserialize refills the store from info
        /// before any property is read.
        /// </summary>
        public TbHSPRBillUse(SerializationInfo info, StreamingContext context)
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

        public long BillTypeID
        {
            get { if (GetValue("BillTypeID") != null && GetValue("BillTypeID") != "") return Convert.ToInt64(GetValue("BillTypeID")); else return 0; }
            set { SetValue("BillTypeID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string BillsSign
        {
            // BillsSign and OldBillsSign are separate keys: setting one leaves the other
            // untouched, and both report null when empty.
            get { if (GetValue("BillsSign") != null && GetValue("BillsSign") != "") return GetValue("BillsSign"); else return null; }
            set { SetValue("BillsSign", value); }
        }

        public decimal PaidAmount
        {
            // PaidAmount and BillAmount are independent decimals. For example, BillAmount 100 and
            // PaidAmount 80 are stored as "100" and "80", with nothing checking one against the
            // other.
            get { if (GetValue("PaidAmount") != null && GetValue("PaidAmount") != "") return Convert.ToDecimal(GetValue("PaidAmount")); else return 0; }
            set { SetValue("PaidAmount", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string BillUseDate
        {
            // Stored and returned as plain text; no date format is enforced.
            get { if (GetValue("BillUseDate") != null && GetValue("BillUseDate") != "") return GetValue("BillUseDate"); else return null; }
            set { SetValue("BillUseDate", value); }
        }

        public string BillMemo
        {
            get { if (GetValue("BillMemo") != null && GetValue("BillMemo") != "") return GetValue("BillMemo"); else return null; }
            set { SetValue("BillMemo", value); }
        }

        public int BillUseCase
        {
            // Any int is accepted. An unset case reads as 0, which cannot be told apart from a
            // case set to 0.
            get { if (GetValue("BillUseCase") != null && GetValue("BillUseCase") != "") return Convert.ToInt32(GetValue("BillUseCase")); else return 0; }
            set { SetValue("BillUseCase", value.ToString()); }
        }

        public long BillID
        {
            // Parsed as a long like the other identifiers, so text such as "7" reads back as 7 and
            // an unset field reads back as 0.
            get { if (GetValue("BillID") != null && GetValue("BillID") != "") return Convert.ToInt64(GetValue("BillID")); else return 0; }
            set { SetValue("BillID", value.ToString()); }
        }

        public string OldBillsSign
        {
            get { if (GetValue("OldBillsSign") != null && GetValue("OldBillsSign") != "") return GetValue("OldBillsSign"); else return null; }
            set { SetValue("OldBillsSign", value); }
        }

        public decimal BillAmount
        {
            get { if (GetValue("BillAmount") != null && GetValue("BillAmount") != "") return Convert.ToDecimal(GetValue("BillAmount")); else return 0; }
            set { SetValue("BillAmount", value.ToString()); }
        }

        public int IsCheck
        {
            // IsCheck written as 1 is stored as "1" and reads back as 1. Other integers are stored
            // and returned unchanged, with no range check.
            get { if (GetValue("IsCheck") != null && GetValue("IsCheck") != "") return Convert.ToInt32(GetValue("IsCheck")); else return 0; }
            set { SetValue("IsCheck", value.ToString()); }
        }
    }
}
