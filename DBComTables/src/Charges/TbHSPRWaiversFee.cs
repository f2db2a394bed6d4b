/*
 * Carries one waiver record as named text entries in the base class's store, with typed properties
 * for ids, amounts, flags, dates and free text. Each getter fetches its key with GetValue and
 * returns 0 or null when the entry is missing or empty. Otherwise it converts the text with
 * Convert.ToInt32, ToInt64 or ToDecimal, or returns it unchanged. Setters write through SetValue,
 * numbers as their ToString text. No property reads or changes another, so properties can be set
 * in any order and no totals are kept in step.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRWaiversFee : ExtensibleObjectBase
    {
        public TbHSPRWaiversFee()
        {
        }

        /// <summary>
        /// Rebuilds the object by passing the serialization data straight to the base's
        /// Deserialize. Anything the stream lacks reads as 0 or null through the getters.
        /// </summary>
        public TbHSPRWaiversFee(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long WaivID
        {
            // GetValue is called up to three times per read. A long outside Int64 range in the
            // store makes Convert.ToInt64 throw OverflowException, and non-digit text throws
            // FormatException.
            get { if (GetValue("WaivID") != null && GetValue("WaivID") != "") return Convert.ToInt64(GetValue("WaivID")); else return 0; }
            set { SetValue("WaivID", value.ToString()); }
        }

        public int CommID
        {
            // CommID is an int here, so a stored value above 2147483647 throws OverflowException
            // on read even though the setter itself can only write values in range.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string SQLEx
        {
            // Stored and returned as raw text with no checks; an empty string reads back as null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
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

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public decimal WaivAmount
        {
            // The decimal round trip relies on the current culture at both ends. Setting 12.50m
            // stores "12.50" where "." is the decimal mark, and Convert.ToDecimal reads it back as
            // 12.50. If the culture changes between write and read, "12,50" read under a
            // "."-decimal culture parses as 1250.
            get { if (GetValue("WaivAmount") != null && GetValue("WaivAmount") != "") return Convert.ToDecimal(GetValue("WaivAmount")); else return 0; }
            set { SetValue("WaivAmount", value.ToString()); }
        }

        public decimal WaivedAmount
        {
            // Nothing here ties WaivedAmount to WaivAmount or WaivMonthAmount. Each is read and
            // written on its own, and an unset one reads as 0.
            get { if (GetValue("WaivedAmount") != null && GetValue("WaivedAmount") != "") return Convert.ToDecimal(GetValue("WaivedAmount")); else return 0; }
            set { SetValue("WaivedAmount", value.ToString()); }
        }

        public string WaivStateDuring
        {
            // Period bounds are kept as plain strings and never parsed. Any format passes through
            // unchanged, and ordering between start and end is not checked.
            get { if (GetValue("WaivStateDuring") != null && GetValue("WaivStateDuring") != "") return GetValue("WaivStateDuring"); else return null; }
            set { SetValue("WaivStateDuring", value); }
        }

        public string WaivEndDuring
        {
            get { if (GetValue("WaivEndDuring") != null && GetValue("WaivEndDuring") != "") return GetValue("WaivEndDuring"); else return null; }
            set { SetValue("WaivEndDuring", value); }
        }

        public string WaivDate
        {
            // Not converted to DateTime, so a caller comparing dates must parse the text itself.
            // An empty value comes back as null, not "".
            get { if (GetValue("WaivDate") != null && GetValue("WaivDate") != "") return GetValue("WaivDate"); else return null; }
            set { SetValue("WaivDate", value); }
        }

        public decimal WaivMonthAmount
        {
            // Like the other decimals, a missing entry reads as 0 rather than null, so "no monthly
            // amount" and zero look the same.
            get { if (GetValue("WaivMonthAmount") != null && GetValue("WaivMonthAmount") != "") return Convert.ToDecimal(GetValue("WaivMonthAmount")); else return 0; }
            set { SetValue("WaivMonthAmount", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            // String setters store the value as given. Passing "" or null both read back as null
            // because the getter maps empty to null.
            set { SetValue("UserCode", value); }
        }

        public string WaivReason
        {
            get { if (GetValue("WaivReason") != null && GetValue("WaivReason") != "") return GetValue("WaivReason"); else return null; }
            set { SetValue("WaivReason", value); }
        }

        public string AuditReason
        {
            get { if (GetValue("AuditReason") != null && GetValue("AuditReason") != "") return GetValue("AuditReason"); else return null; }
            set { SetValue("AuditReason", value); }
        }

        public string WaivMemo
        {
            get { if (GetValue("WaivMemo") != null && GetValue("WaivMemo") != "") return GetValue("WaivMemo"); else return null; }
            set { SetValue("WaivMemo", value); }
        }

        public string AuditUserCode
        {
            get { if (GetValue("AuditUserCode") != null && GetValue("AuditUserCode") != "") return GetValue("AuditUserCode"); else return null; }
            set { SetValue("AuditUserCode", value); }
        }

        public int IsWaiv
        {
            // The flag is a plain int with no range check. Any integer is stored and returned, and
            // an unset flag reads as 0.
            get { if (GetValue("IsWaiv") != null && GetValue("IsWaiv") != "") return Convert.ToInt32(GetValue("IsWaiv")); else return 0; }
            set { SetValue("IsWaiv", value.ToString()); }
        }

        public int IsAudit
        {
            // Same handling as IsWaiv: the text form of the int is stored, and missing or empty
            // reads as 0.
            get { if (GetValue("IsAudit") != null && GetValue("IsAudit") != "") return Convert.ToInt32(GetValue("IsAudit")); else return 0; }
            set { SetValue("IsAudit", value.ToString()); }
        }

        public int WaivType
        {
            // Stored as an int code; the getter does no mapping or validation of which codes
            // exist.
            get { if (GetValue("WaivType") != null && GetValue("WaivType") != "") return Convert.ToInt32(GetValue("WaivType")); else return 0; }
            set { SetValue("WaivType", value.ToString()); }
        }

        public decimal WaivRates
        {
            // Read as decimal with the same culture-dependent parse as the amounts. A non-numeric
            // entry makes Convert.ToDecimal throw FormatException.
            get { if (GetValue("WaivRates") != null && GetValue("WaivRates") != "") return Convert.ToDecimal(GetValue("WaivRates")); else return 0; }
            set { SetValue("WaivRates", value.ToString()); }
        }

        public long WaivCostID
        {
            // A single id held as a long. WaivCostIDs below is separate text that this class never
            // splits or checks against it.
            get { if (GetValue("WaivCostID") != null && GetValue("WaivCostID") != "") return Convert.ToInt64(GetValue("WaivCostID")); else return 0; }
            set { SetValue("WaivCostID", value.ToString()); }
        }

        public long HandID
        {
            get { if (GetValue("HandID") != null && GetValue("HandID") != "") return Convert.ToInt64(GetValue("HandID")); else return 0; }
            set { SetValue("HandID", value.ToString()); }
        }

        public string MeterSign
        {
            get { if (GetValue("MeterSign") != null && GetValue("MeterSign") != "") return GetValue("MeterSign"); else return null; }
            set { SetValue("MeterSign", value); }
        }

        /// <summary>
        /// The paired date strings (1 and 2) are independent entries; nothing here requires both to
        /// be set or keeps them ordered.
        /// </summary>
        public string FeesStateDate1
        {
            get { if (GetValue("FeesStateDate1") != null && GetValue("FeesStateDate1") != "") return GetValue("FeesStateDate1"); else return null; }
            set { SetValue("FeesStateDate1", value); }
        }

        public string FeesStateDate2
        {
            get { if (GetValue("FeesStateDate2") != null && GetValue("FeesStateDate2") != "") return GetValue("FeesStateDate2"); else return null; }
            set { SetValue("FeesStateDate2", value); }
        }

        public string FeesEndDate1
        {
            get { if (GetValue("FeesEndDate1") != null && GetValue("FeesEndDate1") != "") return GetValue("FeesEndDate1"); else return null; }
            set { SetValue("FeesEndDate1", value); }
        }

        public string FeesEndDate2
        {
            get { if (GetValue("FeesEndDate2") != null && GetValue("FeesEndDate2") != "") return GetValue("FeesEndDate2"); else return null; }
            set { SetValue("FeesEndDate2", value); }
        }

        public string WaivCostIDs
        {
            // Kept as one opaque string; any list separator inside it is left to callers.
            get { if (GetValue("WaivCostIDs") != null && GetValue("WaivCostIDs") != "") return GetValue("WaivCostIDs"); else return null; }
            set { SetValue("WaivCostIDs", value); }
        }

        public string WaivCostNames
        {
            get { if (GetValue("WaivCostNames") != null && GetValue("WaivCostNames") != "") return GetValue("WaivCostNames"); else return null; }
            set { SetValue("WaivCostNames", value); }
        }

        public string WaivMethod
        {
            get { if (GetValue("WaivMethod") != null && GetValue("WaivMethod") != "") return GetValue("WaivMethod"); else return null; }
            set { SetValue("WaivMethod", value); }
        }

        public string WaivAgreement
        {
            get { if (GetValue("WaivAgreement") != null && GetValue("WaivAgreement") != "") return GetValue("WaivAgreement"); else return null; }
            set { SetValue("WaivAgreement", value); }
        }

        public string WaivContent
        {
            get { if (GetValue("WaivContent") != null && GetValue("WaivContent") != "") return GetValue("WaivContent"); else return null; }
            set { SetValue("WaivContent", value); }
        }

        public string WaivAgreementDate
        {
            get { if (GetValue("WaivAgreementDate") != null && GetValue("WaivAgreementDate") != "") return GetValue("WaivAgreementDate"); else return null; }
            set { SetValue("WaivAgreementDate", value); }
        }

        public string WaivFileMemo
        {
            get { if (GetValue("WaivFileMemo") != null && GetValue("WaivFileMemo") != "") return GetValue("WaivFileMemo"); else return null; }
            set { SetValue("WaivFileMemo", value); }
        }

        public string WaiversCategory
        {
            get { if (GetValue("WaiversCategory") != null && GetValue("WaiversCategory") != "") return GetValue("WaiversCategory"); else return null; }
            set { SetValue("WaiversCategory", value); }
        }

        public int IsUseOffest
        {
            // An int flag like IsWaiv; 0 is returned both when unset and when set to 0.
            get { if (GetValue("IsUseOffest") != null && GetValue("IsUseOffest") != "") return Convert.ToInt32(GetValue("IsUseOffest")); else return 0; }
            set { SetValue("IsUseOffest", value.ToString()); }
        }

        public int IsCustRecommend
        {
            get { if (GetValue("IsCustRecommend") != null && GetValue("IsCustRecommend") != "") return Convert.ToInt32(GetValue("IsCustRecommend")); else return 0; }
            set { SetValue("IsCustRecommend", value.ToString()); }
        }

        public string Recommeder
        {
            // The recommendation fields are free text passed through unchanged, empty mapped to
            // null.
            get { if (GetValue("Recommeder") != null && GetValue("Recommeder") != "") return GetValue("Recommeder"); else return null; }
            set { SetValue("Recommeder", value); }
        }

        public string BeRecommeder
        {
            get { if (GetValue("BeRecommeder") != null && GetValue("BeRecommeder") != "") return GetValue("BeRecommeder"); else return null; }
            set { SetValue("BeRecommeder", value); }
        }

        public string RecommederAddr
        {
            get { if (GetValue("RecommederAddr") != null && GetValue("RecommederAddr") != "") return GetValue("RecommederAddr"); else return null; }
            set { SetValue("RecommederAddr", value); }
        }

        public string BeRecommederAddr
        {
            get { if (GetValue("BeRecommederAddr") != null && GetValue("BeRecommederAddr") != "") return GetValue("BeRecommederAddr"); else return null; }
            set { SetValue("BeRecommederAddr", value); }
        }

        public string RecommederOrgan
        {
            get { if (GetValue("RecommederOrgan") != null && GetValue("RecommederOrgan") != "") return GetValue("RecommederOrgan"); else return null; }
            set { SetValue("RecommederOrgan", value); }
        }

        public string BeRecommederOrgan
        {
            get { if (GetValue("BeRecommederOrgan") != null && GetValue("BeRecommederOrgan") != "") return GetValue("BeRecommederOrgan"); else return null; }
            set { SetValue("BeRecommederOrgan", value); }
        }

        public string RecommederComm
        {
            get { if (GetValue("RecommederComm") != null && GetValue("RecommederComm") != "") return GetValue("RecommederComm"); else return null; }
            set { SetValue("RecommederComm", value); }
        }

        public string BeRecommederComm
        {
            get { if (GetValue("BeRecommederComm") != null && GetValue("BeRecommederComm") != "") return GetValue("BeRecommederComm"); else return null; }
            set { SetValue("BeRecommederComm", value); }
        }

        public string PaidUnit
        {
            get { if (GetValue("PaidUnit") != null && GetValue("PaidUnit") != "") return GetValue("PaidUnit"); else return null; }
            set { SetValue("PaidUnit", value); }
        }

        public decimal PaidAmount
        {
            // PaidAmount and UnPaidAmount are not summed or checked against each other or against
            // any agreement amount; each is read on its own.
            get { if (GetValue("PaidAmount") != null && GetValue("PaidAmount") != "") return Convert.ToDecimal(GetValue("PaidAmount")); else return 0; }
            set { SetValue("PaidAmount", value.ToString()); }
        }

        public decimal UnPaidAmount
        {
            get { if (GetValue("UnPaidAmount") != null && GetValue("UnPaidAmount") != "") return Convert.ToDecimal(GetValue("UnPaidAmount")); else return 0; }
            set { SetValue("UnPaidAmount", value.ToString()); }
        }

        public string WaivAgreementRegisterDate
        {
            get { if (GetValue("WaivAgreementRegisterDate") != null && GetValue("WaivAgreementRegisterDate") != "") return GetValue("WaivAgreementRegisterDate"); else return null; }
            set { SetValue("WaivAgreementRegisterDate", value); }
        }

        public string Registrant
        {
            get { if (GetValue("Registrant") != null && GetValue("Registrant") != "") return GetValue("Registrant"); else return null; }
            set { SetValue("Registrant", value); }
        }

        public string SettlementCycle
        {
            get { if (GetValue("SettlementCycle") != null && GetValue("SettlementCycle") != "") return GetValue("SettlementCycle"); else return null; }
            set { SetValue("SettlementCycle", value); }
        }

        public decimal AlreadySettledMoney
        {
            // Missing reads as 0. Since decimal ToString keeps scale, a value set to 5.00m is
            // stored as "5.00" and reads back with the same scale.
            get { if (GetValue("AlreadySettledMoney") != null && GetValue("AlreadySettledMoney") != "") return Convert.ToDecimal(GetValue("AlreadySettledMoney")); else return 0; }
            set { SetValue("AlreadySettledMoney", value.ToString()); }
        }

        public string ProtocolNote
        {
            get { if (GetValue("ProtocolNote") != null && GetValue("ProtocolNote") != "") return GetValue("ProtocolNote"); else return null; }
            set { SetValue("ProtocolNote", value); }
        }

        public string WaivAgreementBeginDate
        {
            get { if (GetValue("WaivAgreementBeginDate") != null && GetValue("WaivAgreementBeginDate") != "") return GetValue("WaivAgreementBeginDate"); else return null; }
            set { SetValue("WaivAgreementBeginDate", value); }
        }

        public string WaivAgreementEndDate
        {
            get { if (GetValue("WaivAgreementEndDate") != null && GetValue("WaivAgreementEndDate") != "") return GetValue("WaivAgreementEndDate"); else return null; }
            set { SetValue("WaivAgreementEndDate", value); }
        }

        public decimal WaivAgreementMoney
        {
            // Same decimal round trip as WaivAmount; a value written under one culture and read
            // under another may parse differently or throw.
            get { if (GetValue("WaivAgreementMoney") != null && GetValue("WaivAgreementMoney") != "") return Convert.ToDecimal(GetValue("WaivAgreementMoney")); else return 0; }
            set { SetValue("WaivAgreementMoney", value.ToString()); }
        }

        public int IsCanTransfer
        {
            // An int flag; no boolean mapping, so values other than 0 and 1 are stored and
            // returned as is.
            get { if (GetValue("IsCanTransfer") != null && GetValue("IsCanTransfer") != "") return Convert.ToInt32(GetValue("IsCanTransfer")); else return 0; }
            set { SetValue("IsCanTransfer", value.ToString()); }
        }

        public decimal ShareWaivAmount
        {
            // The last amount in the record, with the same missing-means-0 rule as the others.
            get { if (GetValue("ShareWaivAmount") != null && GetValue("ShareWaivAmount") != "") return Convert.ToDecimal(GetValue("ShareWaivAmount")); else return 0; }
            set { SetValue("ShareWaivAmount", value.ToString()); }
        }
    }
}
