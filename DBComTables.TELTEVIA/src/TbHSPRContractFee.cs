/*
 * Keeps one contract fee record in the string-keyed value store of ExtensibleObjectBase, with each
 * typed property reading and writing the entry whose key equals its own name. Every getter treats
 * a missing or empty entry as absent, returning 0 for numbers and null for text, and otherwise
 * converts the stored string with Convert. Setters write numbers through ToString and text
 * unchanged, so all state lives in the base store and this class holds no fields.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRContractFee : ExtensibleObjectBase
    {
        public TbHSPRContractFee()
        {
        }

        /// <summary>
        /// The serialization path restores every value through the base class's Deserialize,
        /// because this class has no fields of its own to copy.
        /// </summary>
        public TbHSPRContractFee(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // A stored "abc" makes Convert.ToInt32 throw FormatException and "3000000000" throws
            // OverflowException; an absent entry and a stored "0" both read back as 0.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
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

        public long ContID
        {
            get { if (GetValue("ContID") != null && GetValue("ContID") != "") return Convert.ToInt64(GetValue("ContID")); else return 0; }
            set { SetValue("ContID", value.ToString()); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public string FeesStateDate
        {
            // Dates stay unparsed text, so whatever format is written comes back as is, and no
            // check ties FeesStateDate to FeesEndDate.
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
            // Convert.ToDecimal and decimal.ToString both follow the current culture, so 12.50m
            // written as "12.50" reads back as 12.50 only where the reading culture uses the same
            // decimal separator.
            get { if (GetValue("DueAmount") != null && GetValue("DueAmount") != "") return Convert.ToDecimal(GetValue("DueAmount")); else return 0; }
            set { SetValue("DueAmount", value.ToString()); }
        }

        public string FeesMemo
        {
            get { if (GetValue("FeesMemo") != null && GetValue("FeesMemo") != "") return GetValue("FeesMemo"); else return null; }
            set { SetValue("FeesMemo", value); }
        }

        public int IsAccount
        {
            get { if (GetValue("IsAccount") != null && GetValue("IsAccount") != "") return Convert.ToInt32(GetValue("IsAccount")); else return 0; }
            set { SetValue("IsAccount", value.ToString()); }
        }
    }
}
