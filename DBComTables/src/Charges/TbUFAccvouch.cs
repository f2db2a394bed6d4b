/*
 * Exposes voucher-line values kept as text by key in the ExtensibleObjectBase store as typed
 * properties. Each getter calls GetValue on its own key. Missing or empty text gives 0 for numeric
 * properties and null for strings. Anything else is parsed with Convert.ToInt64, Convert.ToInt32
 * or Convert.ToDecimal. Each setter writes the value as text through SetValue. Numbers therefore
 * survive a set and get only as far as their text form parses back. Debit and Lender are the
 * decimal properties, so their text follows the current culture. No property is derived from
 * another.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbUFAccvouch : ExtensibleObjectBase
    {
        public TbUFAccvouch()
        {
        }

        /// <summary>
        /// Deserialization constructor: the implicit base parameterless constructor runs first,
        /// then the inherited Deserialize restores the stored values.
        /// </summary>
        public TbUFAccvouch(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // IID parses as Int64; text that is not a whole number throws from Convert.ToInt64
            // rather than reading as 0.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public int AutoID
        {
            // AutoID, VouchNum and BillCount are Int32 parses, so a stored value past 2147483647
            // throws OverflowException instead of wrapping.
            get { if (GetValue("AutoID") != null && GetValue("AutoID") != "") return Convert.ToInt32(GetValue("AutoID")); else return 0; }
            set { SetValue("AutoID", value.ToString()); }
        }

        public string BillsDate
        {
            // BillsDate is free text with no date check; any non-empty string set here is returned
            // unchanged.
            get { if (GetValue("BillsDate") != null && GetValue("BillsDate") != "") return GetValue("BillsDate"); else return null; }
            set { SetValue("BillsDate", value); }
        }

        public string DsignSeq
        {
            get { if (GetValue("DsignSeq") != null && GetValue("DsignSeq") != "") return GetValue("DsignSeq"); else return null; }
            set { SetValue("DsignSeq", value); }
        }

        public int VouchNum
        {
            get { if (GetValue("VouchNum") != null && GetValue("VouchNum") != "") return Convert.ToInt32(GetValue("VouchNum")); else return 0; }
            set { SetValue("VouchNum", value.ToString()); }
        }

        public string VouchCode
        {
            get { if (GetValue("VouchCode") != null && GetValue("VouchCode") != "") return GetValue("VouchCode"); else return null; }
            set { SetValue("VouchCode", value); }
        }

        public int BillCount
        {
            get { if (GetValue("BillCount") != null && GetValue("BillCount") != "") return Convert.ToInt32(GetValue("BillCount")); else return 0; }
            set { SetValue("BillCount", value.ToString()); }
        }

        public string Digest
        {
            get { if (GetValue("Digest") != null && GetValue("Digest") != "") return GetValue("Digest"); else return null; }
            set { SetValue("Digest", value); }
        }

        public string SubjectCode
        {
            get { if (GetValue("SubjectCode") != null && GetValue("SubjectCode") != "") return GetValue("SubjectCode"); else return null; }
            set { SetValue("SubjectCode", value); }
        }

        public decimal Debit
        {
            // Convert.ToDecimal parses with the current culture. "12.50" reads as 12.50 where "."
            // is the decimal separator, but text written under a culture using "," may fail to
            // parse or read as a different amount.
            get { if (GetValue("Debit") != null && GetValue("Debit") != "") return Convert.ToDecimal(GetValue("Debit")); else return 0; }
            // decimal.ToString keeps the value's scale and uses the current culture: 12.50m stores
            // "12.50" under an invariant-style culture and "12,50" under one with a comma
            // separator.
            set { SetValue("Debit", value.ToString()); }
        }

        public decimal Lender
        {
            // Lender follows the same culture-dependent text round trip as Debit, so both should
            // be written and read under the same culture.
            get { if (GetValue("Lender") != null && GetValue("Lender") != "") return Convert.ToDecimal(GetValue("Lender")); else return 0; }
            set { SetValue("Lender", value.ToString()); }
        }

        public string ChargeMode
        {
            get { if (GetValue("ChargeMode") != null && GetValue("ChargeMode") != "") return GetValue("ChargeMode"); else return null; }
            set { SetValue("ChargeMode", value); }
        }

        public string BillsSign
        {
            get { if (GetValue("BillsSign") != null && GetValue("BillsSign") != "") return GetValue("BillsSign"); else return null; }
            set { SetValue("BillsSign", value); }
        }

        public string ChargeDate
        {
            // ChargeDate is kept as raw text; no parsing or ordering against BillsDate happens
            // here.
            get { if (GetValue("ChargeDate") != null && GetValue("ChargeDate") != "") return GetValue("ChargeDate"); else return null; }
            set { SetValue("ChargeDate", value); }
        }

        public string DepCode
        {
            get { if (GetValue("DepCode") != null && GetValue("DepCode") != "") return GetValue("DepCode"); else return null; }
            set { SetValue("DepCode", value); }
        }

        public string CustCode
        {
            get { if (GetValue("CustCode") != null && GetValue("CustCode") != "") return GetValue("CustCode"); else return null; }
            set { SetValue("CustCode", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string FitemssCode
        {
            get { if (GetValue("FitemssCode") != null && GetValue("FitemssCode") != "") return GetValue("FitemssCode"); else return null; }
            set { SetValue("FitemssCode", value); }
        }

        public int AccMonth
        {
            // AccMonth has no 1 to 12 range check in this code: any integer is kept, and a missing
            // value reads as 0.
            get { if (GetValue("AccMonth") != null && GetValue("AccMonth") != "") return Convert.ToInt32(GetValue("AccMonth")); else return 0; }
            set { SetValue("AccMonth", value.ToString()); }
        }

        public string SubjectCode2
        {
            // SubjectCode2 is stored under its own key, separate from SubjectCode, so setting one
            // never changes the other.
            get { if (GetValue("SubjectCode2") != null && GetValue("SubjectCode2") != "") return GetValue("SubjectCode2"); else return null; }
            set { SetValue("SubjectCode2", value); }
        }

        public string OnlyID
        {
            // OnlyID is text rather than a number, so it is returned exactly as stored, and empty
            // text reads as null.
            get { if (GetValue("OnlyID") != null && GetValue("OnlyID") != "") return GetValue("OnlyID"); else return null; }
            set { SetValue("OnlyID", value); }
        }

        public string AccountCode
        {
            get { if (GetValue("AccountCode") != null && GetValue("AccountCode") != "") return GetValue("AccountCode"); else return null; }
            set { SetValue("AccountCode", value); }
        }

        public string RowCode
        {
            get { if (GetValue("RowCode") != null && GetValue("RowCode") != "") return GetValue("RowCode"); else return null; }
            set { SetValue("RowCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
