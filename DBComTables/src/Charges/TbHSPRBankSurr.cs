/*
 * Keeps one record of text-backed values in the store inherited from ExtensibleObjectBase: ids,
 * dates and file names as strings, two count/amount pairs, and several int flags. Each getter
 * calls GetValue, returns 0 or null when the text is null or empty, and otherwise converts with
 * Convert.ToInt32, ToInt64 or ToDecimal. Each setter stores the value as text through SetValue, so
 * numbers are kept in their ToString form. Nothing here validates one field against another; every
 * property is read and written on its own, and the serialization constructor restores them
 * together through the inherited Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRBankSurr : ExtensibleObjectBase
    {
        public TbHSPRBankSurr()
        {
        }

        public TbHSPRBankSurr(SerializationInfo info, StreamingContext context)
        {
            // All properties are refilled at once by the inherited Deserialize.
            Deserialize(info, context);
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

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long BankID
        {
            get { if (GetValue("BankID") != null && GetValue("BankID") != "") return Convert.ToInt64(GetValue("BankID")); else return 0; }
            set { SetValue("BankID", value.ToString()); }
        }

        public string BeginDate
        {
            // Dates are kept as raw text and returned unparsed, so whatever layout the setter was
            // given is what the getter returns; a caller that needs a DateTime must parse it
            // itself.
            get { if (GetValue("BeginDate") != null && GetValue("BeginDate") != "") return GetValue("BeginDate"); else return null; }
            set { SetValue("BeginDate", value); }
        }

        public string ChargeDate
        {
            get { if (GetValue("ChargeDate") != null && GetValue("ChargeDate") != "") return GetValue("ChargeDate"); else return null; }
            set { SetValue("ChargeDate", value); }
        }

        public string SendFileName
        {
            // File names are plain strings; this class neither opens nor checks any file.
            get { if (GetValue("SendFileName") != null && GetValue("SendFileName") != "") return GetValue("SendFileName"); else return null; }
            set { SetValue("SendFileName", value); }
        }

        public string BackFileName
        {
            get { if (GetValue("BackFileName") != null && GetValue("BackFileName") != "") return GetValue("BackFileName"); else return null; }
            set { SetValue("BackFileName", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string Operator
        {
            get { if (GetValue("Operator") != null && GetValue("Operator") != "") return GetValue("Operator"); else return null; }
            set { SetValue("Operator", value); }
        }

        public int AllCounts1
        {
            // AllCounts1 and AllAmount1 form one int/decimal pair and AllCounts2 and AllAmount2 a
            // second; nothing here keeps a count consistent with its amount.
            get { if (GetValue("AllCounts1") != null && GetValue("AllCounts1") != "") return Convert.ToInt32(GetValue("AllCounts1")); else return 0; }
            set { SetValue("AllCounts1", value.ToString()); }
        }

        public decimal AllAmount1
        {
            // Parsed with the current culture, matching the culture the setter used to write it.
            get { if (GetValue("AllAmount1") != null && GetValue("AllAmount1") != "") return Convert.ToDecimal(GetValue("AllAmount1")); else return 0; }
            set { SetValue("AllAmount1", value.ToString()); }
        }

        public int AllCounts2
        {
            get { if (GetValue("AllCounts2") != null && GetValue("AllCounts2") != "") return Convert.ToInt32(GetValue("AllCounts2")); else return 0; }
            set { SetValue("AllCounts2", value.ToString()); }
        }

        public decimal AllAmount2
        {
            get { if (GetValue("AllAmount2") != null && GetValue("AllAmount2") != "") return Convert.ToDecimal(GetValue("AllAmount2")); else return 0; }
            set { SetValue("AllAmount2", value.ToString()); }
        }

        public string ChargeMode
        {
            // ChargeMode is text, not a number, so its values are compared as strings by whoever
            // reads it.
            get { if (GetValue("ChargeMode") != null && GetValue("ChargeMode") != "") return GetValue("ChargeMode"); else return null; }
            set { SetValue("ChargeMode", value); }
        }

        public long UseRepID
        {
            get { if (GetValue("UseRepID") != null && GetValue("UseRepID") != "") return Convert.ToInt64(GetValue("UseRepID")); else return 0; }
            set { SetValue("UseRepID", value.ToString()); }
        }

        public string BeginBillsSign
        {
            get { if (GetValue("BeginBillsSign") != null && GetValue("BeginBillsSign") != "") return GetValue("BeginBillsSign"); else return null; }
            set { SetValue("BeginBillsSign", value); }
        }

        public string BillUserCode
        {
            get { if (GetValue("BillUserCode") != null && GetValue("BillUserCode") != "") return GetValue("BillUserCode"); else return null; }
            set { SetValue("BillUserCode", value); }
        }

        public int IsAutoBill
        {
            // As with every int flag here, missing or empty text reads as 0, which is the same
            // result as an explicit 0.
            get { if (GetValue("IsAutoBill") != null && GetValue("IsAutoBill") != "") return Convert.ToInt32(GetValue("IsAutoBill")); else return 0; }
            set { SetValue("IsAutoBill", value.ToString()); }
        }

        public int SurrState
        {
            // Text outside the int range makes Convert.ToInt32 throw OverflowException rather than
            // wrap.
            get { if (GetValue("SurrState") != null && GetValue("SurrState") != "") return Convert.ToInt32(GetValue("SurrState")); else return 0; }
            set { SetValue("SurrState", value.ToString()); }
        }

        public int IsDelete
        {
            // IsDelete is only stored and returned; setting it does not remove anything by itself.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
