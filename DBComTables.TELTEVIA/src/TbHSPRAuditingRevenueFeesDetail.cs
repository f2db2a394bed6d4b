/*
 * Typed accessors for a fee detail line: ids, text dates, two decimal amounts, formula and
 * calculation text, and int settings, all held as text in the base value store. Getters convert
 * the stored text with Convert.ToInt32, ToInt64 or ToDecimal and return 0 or null when the entry
 * is missing or empty. Setters store numbers through ToString and strings as given. Construction
 * from a SerializationInfo goes through Deserialize. No property reads another, so values such as
 * DueAmount and OldDueAmount are never recomputed here.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRAuditingRevenueFeesDetail : ExtensibleObjectBase
    {
        public TbHSPRAuditingRevenueFeesDetail()
        {
        }

        public TbHSPRAuditingRevenueFeesDetail(SerializationInfo info, StreamingContext context)
        {
            // Passes info and context to Deserialize so the getters read the restored values.
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public long AuditID
        {
            get { if (GetValue("AuditID") != null && GetValue("AuditID") != "") return Convert.ToInt64(GetValue("AuditID")); else return 0; }
            set { SetValue("AuditID", value.ToString()); }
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

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public string FeesDueDate
        {
            get { if (GetValue("FeesDueDate") != null && GetValue("FeesDueDate") != "") return GetValue("FeesDueDate"); else return null; }
            set { SetValue("FeesDueDate", value); }
        }

        public string FeesStateDate
        {
            get { if (GetValue("FeesStateDate") != null && GetValue("FeesStateDate") != "") return GetValue("FeesStateDate"); else return null; }
            set { SetValue("FeesStateDate", value); }
        }

        public string FeesEndDate
        {
            get { if (GetValue("FeesEndDate") != null && GetValue("FeesEndDate") != "") return GetValue("FeesEndDate"); else return null; }
            set { SetValue("FeesEndDate", value); }
        }

        public decimal DueAmount
        {
            // DueAmount and OldDueAmount are separate decimals: assigning one does not change the
            // other, and both read 0 when unset.
            get { if (GetValue("DueAmount") != null && GetValue("DueAmount") != "") return Convert.ToDecimal(GetValue("DueAmount")); else return 0; }
            set { SetValue("DueAmount", value.ToString()); }
        }

        public string StanFormula
        {
            // The formula is stored and returned as text without being evaluated.
            get { if (GetValue("StanFormula") != null && GetValue("StanFormula") != "") return GetValue("StanFormula"); else return null; }
            set { SetValue("StanFormula", value); }
        }

        /// <summary>
        /// CalcAmount is text, not decimal, so "12.5" comes back as the string "12.5" with no
        /// parsing, unlike DueAmount, which is converted.
        /// </summary>
        public string CalcAmount
        {
            get { if (GetValue("CalcAmount") != null && GetValue("CalcAmount") != "") return GetValue("CalcAmount"); else return null; }
            set { SetValue("CalcAmount", value); }
        }

        public string CalcStan
        {
            get { if (GetValue("CalcStan") != null && GetValue("CalcStan") != "") return GetValue("CalcStan"); else return null; }
            set { SetValue("CalcStan", value); }
        }

        public decimal OldDueAmount
        {
            // Parsing follows the current culture, so stored "1,000.50" converts only when the
            // culture's group and decimal separators match; otherwise Convert.ToDecimal throws
            // FormatException.
            get { if (GetValue("OldDueAmount") != null && GetValue("OldDueAmount") != "") return Convert.ToDecimal(GetValue("OldDueAmount")); else return 0; }
            set { SetValue("OldDueAmount", value.ToString()); }
        }

        /// <summary>
        /// TakeWise and ChargeCycle are ints with no range check, and both unset and 0 read as 0.
        /// </summary>
        public int TakeWise
        {
            get { if (GetValue("TakeWise") != null && GetValue("TakeWise") != "") return Convert.ToInt32(GetValue("TakeWise")); else return 0; }
            set { SetValue("TakeWise", value.ToString()); }
        }

        /// <summary>
        /// CorpStanID and StanID are both longs, and no relation between them is enforced.
        /// </summary>
        public long CorpStanID
        {
            get { if (GetValue("CorpStanID") != null && GetValue("CorpStanID") != "") return Convert.ToInt64(GetValue("CorpStanID")); else return 0; }
            set { SetValue("CorpStanID", value.ToString()); }
        }

        public long StanID
        {
            get { if (GetValue("StanID") != null && GetValue("StanID") != "") return Convert.ToInt64(GetValue("StanID")); else return 0; }
            set { SetValue("StanID", value.ToString()); }
        }

        public int ChargeCycle
        {
            get { if (GetValue("ChargeCycle") != null && GetValue("ChargeCycle") != "") return Convert.ToInt32(GetValue("ChargeCycle")); else return 0; }
            set { SetValue("ChargeCycle", value.ToString()); }
        }

        /// <summary>
        /// The date fields, including AccountsDueDate, are raw text with no format check.
        /// </summary>
        public string AccountsDueDate
        {
            get { if (GetValue("AccountsDueDate") != null && GetValue("AccountsDueDate") != "") return GetValue("AccountsDueDate"); else return null; }
            set { SetValue("AccountsDueDate", value); }
        }

        public string StanMemo
        {
            get { if (GetValue("StanMemo") != null && GetValue("StanMemo") != "") return GetValue("StanMemo"); else return null; }
            set { SetValue("StanMemo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
