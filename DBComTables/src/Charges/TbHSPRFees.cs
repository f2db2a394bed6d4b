/*
 * Carries one fee record as a property bag with no fields of its own. Each typed property reads
 * and writes text through the base class's GetValue and SetValue, keyed by the property's own
 * name. Numeric properties (int, long, decimal) convert with Convert on read and ToString on
 * write, while date, memo and code properties stay as raw text. On read, a null or empty stored
 * value counts as unset, giving 0 for numbers and null for text. Objects start empty and are
 * filled by setters, or are rebuilt from serialized data by the second constructor.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    /// <summary>
    /// The attribute only marks the type. Every value this class exposes is kept through GetValue
    /// and SetValue, not in fields declared here.
    /// </summary>
    [Serializable]
    public class TbHSPRFees : ExtensibleObjectBase
    {
        public TbHSPRFees()
        {
        }

        /// <summary>
        /// Used by .NET serialization when rebuilding the object. It only forwards to the base
        /// class's Deserialize and sets no property itself.
        /// </summary>
        public TbHSPRFees(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // CommID is an int while the other IDs here are longs. Text above 2147483647 makes
            // Convert.ToInt32 throw OverflowException instead of returning 0.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long FeesID
        {
            // A stored "0", an empty string and a missing value all return 0, so 0 cannot mark a
            // real FeesID apart from an unset one.
            get { if (GetValue("FeesID") != null && GetValue("FeesID") != "") return Convert.ToInt64(GetValue("FeesID")); else return 0; }
            set { SetValue("FeesID", value.ToString()); }
        }

        public string SQLEx
        {
            // Stored text comes back unchanged unless it is empty, in which case the getter
            // returns null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public string FeesDueDate
        {
            // FeesDueDate, FeesStateDate and FeesEndDate are plain strings. Nothing here parses,
            // validates or orders them, so comparing them is left to callers and depends on the
            // format they write.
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
            // Convert.ToDecimal and the setter's ToString both use the current culture, so a value
            // round-trips only while both run under the same one. For example, 1.5 written as
            // "1,5" under a comma-decimal culture reads as 15 under en-US.
            get { if (GetValue("DueAmount") != null && GetValue("DueAmount") != "") return Convert.ToDecimal(GetValue("DueAmount")); else return 0; }
            set { SetValue("DueAmount", value.ToString()); }
        }

        public long StanID
        {
            get { if (GetValue("StanID") != null && GetValue("StanID") != "") return Convert.ToInt64(GetValue("StanID")); else return 0; }
            set { SetValue("StanID", value.ToString()); }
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

        public int AccountFlag
        {
            // AccountFlag is an int with no range check, so any integer, not just 0 or 1, can be
            // stored and read back.
            get { if (GetValue("AccountFlag") != null && GetValue("AccountFlag") != "") return Convert.ToInt32(GetValue("AccountFlag")); else return 0; }
            set { SetValue("AccountFlag", value.ToString()); }
        }

        public string FeesMemo
        {
            get { if (GetValue("FeesMemo") != null && GetValue("FeesMemo") != "") return GetValue("FeesMemo"); else return null; }
            set { SetValue("FeesMemo", value); }
        }

        public string AccountsDueDate
        {
            // AccountsDueDate is raw text kept apart from FeesDueDate; this class derives neither
            // from the other.
            get { if (GetValue("AccountsDueDate") != null && GetValue("AccountsDueDate") != "") return GetValue("AccountsDueDate"); else return null; }
            set { SetValue("AccountsDueDate", value); }
        }

        public string StanMemo
        {
            get { if (GetValue("StanMemo") != null && GetValue("StanMemo") != "") return GetValue("StanMemo"); else return null; }
            set { SetValue("StanMemo", value); }
        }

        public long ContID
        {
            get { if (GetValue("ContID") != null && GetValue("ContID") != "") return Convert.ToInt64(GetValue("ContID")); else return 0; }
            set { SetValue("ContID", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public long CorpStanID
        {
            get { if (GetValue("CorpStanID") != null && GetValue("CorpStanID") != "") return Convert.ToInt64(GetValue("CorpStanID")); else return 0; }
            set { SetValue("CorpStanID", value.ToString()); }
        }

        public decimal CalcAmount
        {
            // CalcAmount and CalcAmount2 are independent stored values. The class computes
            // neither; it only converts what a caller set.
            get { if (GetValue("CalcAmount") != null && GetValue("CalcAmount") != "") return Convert.ToDecimal(GetValue("CalcAmount")); else return 0; }
            set { SetValue("CalcAmount", value.ToString()); }
        }

        public decimal CalcAmount2
        {
            // An unset CalcAmount2 reads as 0 even when CalcAmount holds a value, since each key
            // is looked up on its own.
            get { if (GetValue("CalcAmount2") != null && GetValue("CalcAmount2") != "") return Convert.ToDecimal(GetValue("CalcAmount2")); else return 0; }
            set { SetValue("CalcAmount2", value.ToString()); }
        }

        public long HandID
        {
            get { if (GetValue("HandID") != null && GetValue("HandID") != "") return Convert.ToInt64(GetValue("HandID")); else return 0; }
            set { SetValue("HandID", value.ToString()); }
        }

        public long IncidentID
        {
            get { if (GetValue("IncidentID") != null && GetValue("IncidentID") != "") return Convert.ToInt64(GetValue("IncidentID")); else return 0; }
            set { SetValue("IncidentID", value.ToString()); }
        }

        public long LeaseContID
        {
            get { if (GetValue("LeaseContID") != null && GetValue("LeaseContID") != "") return Convert.ToInt64(GetValue("LeaseContID")); else return 0; }
            set { SetValue("LeaseContID", value.ToString()); }
        }

        public decimal DebtsAmount
        {
            // DebtsAmount, WaivAmount, PrecAmount, PaidAmount and RefundAmount are each stored
            // separately. Nothing here checks that they add up to DueAmount or stay non-negative.
            get { if (GetValue("DebtsAmount") != null && GetValue("DebtsAmount") != "") return Convert.ToDecimal(GetValue("DebtsAmount")); else return 0; }
            set { SetValue("DebtsAmount", value.ToString()); }
        }

        public decimal WaivAmount
        {
            get { if (GetValue("WaivAmount") != null && GetValue("WaivAmount") != "") return Convert.ToDecimal(GetValue("WaivAmount")); else return 0; }
            set { SetValue("WaivAmount", value.ToString()); }
        }

        public decimal PrecAmount
        {
            get { if (GetValue("PrecAmount") != null && GetValue("PrecAmount") != "") return Convert.ToDecimal(GetValue("PrecAmount")); else return 0; }
            set { SetValue("PrecAmount", value.ToString()); }
        }

        public decimal PaidAmount
        {
            get { if (GetValue("PaidAmount") != null && GetValue("PaidAmount") != "") return Convert.ToDecimal(GetValue("PaidAmount")); else return 0; }
            set { SetValue("PaidAmount", value.ToString()); }
        }

        public decimal RefundAmount
        {
            get { if (GetValue("RefundAmount") != null && GetValue("RefundAmount") != "") return Convert.ToDecimal(GetValue("RefundAmount")); else return 0; }
            set { SetValue("RefundAmount", value.ToString()); }
        }

        public int IsAudit
        {
            // IsAudit, IsBank, IsCharge and IsPast are ints rather than bools, so callers compare
            // numbers. An unset flag reads as 0.
            get { if (GetValue("IsAudit") != null && GetValue("IsAudit") != "") return Convert.ToInt32(GetValue("IsAudit")); else return 0; }
            set { SetValue("IsAudit", value.ToString()); }
        }

        public int IsBank
        {
            get { if (GetValue("IsBank") != null && GetValue("IsBank") != "") return Convert.ToInt32(GetValue("IsBank")); else return 0; }
            set { SetValue("IsBank", value.ToString()); }
        }

        public int IsCharge
        {
            get { if (GetValue("IsCharge") != null && GetValue("IsCharge") != "") return Convert.ToInt32(GetValue("IsCharge")); else return 0; }
            set { SetValue("IsCharge", value.ToString()); }
        }

        public long OwnerFeesID
        {
            // OwnerFeesID is another long key with 0 as its unset value. A negative number set
            // here is stored and returned as is.
            get { if (GetValue("OwnerFeesID") != null && GetValue("OwnerFeesID") != "") return Convert.ToInt64(GetValue("OwnerFeesID")); else return 0; }
            set { SetValue("OwnerFeesID", value.ToString()); }
        }

        public string MeterSign
        {
            // MeterSign is free text with no format check, and empty text reads back as null.
            get { if (GetValue("MeterSign") != null && GetValue("MeterSign") != "") return GetValue("MeterSign"); else return null; }
            set { SetValue("MeterSign", value); }
        }

        public long PMeterID
        {
            get { if (GetValue("PMeterID") != null && GetValue("PMeterID") != "") return Convert.ToInt64(GetValue("PMeterID")); else return 0; }
            set { SetValue("PMeterID", value.ToString()); }
        }

        public string OrderCode
        {
            // OrderCode is stored as given; it is never trimmed or parsed, so "007" keeps its
            // leading zeros.
            get { if (GetValue("OrderCode") != null && GetValue("OrderCode") != "") return GetValue("OrderCode"); else return null; }
            set { SetValue("OrderCode", value); }
        }

        public int IsPast
        {
            get { if (GetValue("IsPast") != null && GetValue("IsPast") != "") return Convert.ToInt32(GetValue("IsPast")); else return 0; }
            set { SetValue("IsPast", value.ToString()); }
        }

        public long AssumeCustID
        {
            get { if (GetValue("AssumeCustID") != null && GetValue("AssumeCustID") != "") return Convert.ToInt64(GetValue("AssumeCustID")); else return 0; }
            set { SetValue("AssumeCustID", value.ToString()); }
        }

        public long ContSetID
        {
            // ContSetID is a long, but LeaseContractSetID below is a string, so the two are not
            // converted the same way. A numeric ID stored in LeaseContractSetID comes back as
            // text, without parsing.
            get { if (GetValue("ContSetID") != null && GetValue("ContSetID") != "") return Convert.ToInt64(GetValue("ContSetID")); else return 0; }
            set { SetValue("ContSetID", value.ToString()); }
        }

        public string LeaseContractSetID
        {
            // As with the other string properties, empty text reads back as null, and the setter
            // writes whatever string it receives.
            get { if (GetValue("LeaseContractSetID") != null && GetValue("LeaseContractSetID") != "") return GetValue("LeaseContractSetID"); else return null; }
            set { SetValue("LeaseContractSetID", value); }
        }
    }
}
