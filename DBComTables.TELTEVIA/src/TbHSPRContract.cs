/*
 * Holds one contract record as named string values in the base store, with each property's own
 * name as the key for GetValue and SetValue. Integer properties parse with Convert.ToInt32 or
 * ToInt64 and money-like properties with Convert.ToDecimal, all on every read. Every date-named
 * property stays plain text and is never parsed. Unset or empty keys read as 0 or null, so callers
 * cannot tell a stored zero from a missing one. Some flags are ints and others are strings, so the
 * null-for-empty rule applies to some and the zero rule to others.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    /// <summary>
    /// No instance fields are declared; serialization and value storage both rest on the inherited
    /// store.
    /// </summary>
    [Serializable]
    public class TbHSPRContract : ExtensibleObjectBase
    {
        public TbHSPRContract()
        {
        }

        public TbHSPRContract(SerializationInfo info, StreamingContext context)
        {
            // Fills the store from the serialized data through the base Deserialize; none of the
            // numeric keys are parsed until their getters run.
            Deserialize(info, context);
        }

        public int CommID
        {
            // Int32 parse under the current culture; "7" gives 7, empty gives 0, and "x" throws
            // FormatException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long ContID
        {
            // Int64, so identifiers above 2147483647 read without overflow here.
            get { if (GetValue("ContID") != null && GetValue("ContID") != "") return Convert.ToInt64(GetValue("ContID")); else return 0; }
            set { SetValue("ContID", value.ToString()); }
        }

        public string SQLEx
        {
            // Empty text comes back as null, the same as an absent key.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public string ContTypeCode
        {
            // Kept as text, so codes with leading zeros such as "007" keep them, unlike the
            // numeric properties.
            get { if (GetValue("ContTypeCode") != null && GetValue("ContTypeCode") != "") return GetValue("ContTypeCode"); else return null; }
            set { SetValue("ContTypeCode", value); }
        }

        public string ContSign
        {
            get { if (GetValue("ContSign") != null && GetValue("ContSign") != "") return GetValue("ContSign"); else return null; }
            set { SetValue("ContSign", value); }
        }

        public string ContName
        {
            get { if (GetValue("ContName") != null && GetValue("ContName") != "") return GetValue("ContName"); else return null; }
            set { SetValue("ContName", value); }
        }

        public string Buyer
        {
            get { if (GetValue("Buyer") != null && GetValue("Buyer") != "") return GetValue("Buyer"); else return null; }
            set { SetValue("Buyer", value); }
        }

        public string BuyerTel
        {
            get { if (GetValue("BuyerTel") != null && GetValue("BuyerTel") != "") return GetValue("BuyerTel"); else return null; }
            set { SetValue("BuyerTel", value); }
        }

        public string Vender
        {
            get { if (GetValue("Vender") != null && GetValue("Vender") != "") return GetValue("Vender"); else return null; }
            set { SetValue("Vender", value); }
        }

        public string VenderTel
        {
            get { if (GetValue("VenderTel") != null && GetValue("VenderTel") != "") return GetValue("VenderTel"); else return null; }
            set { SetValue("VenderTel", value); }
        }

        public string SignDate
        {
            // SignDate, ContStartDate and ContEndDate are raw strings, so no date format or
            // ordering between them is checked here.
            get { if (GetValue("SignDate") != null && GetValue("SignDate") != "") return GetValue("SignDate"); else return null; }
            set { SetValue("SignDate", value); }
        }

        public string ContStartDate
        {
            get { if (GetValue("ContStartDate") != null && GetValue("ContStartDate") != "") return GetValue("ContStartDate"); else return null; }
            set { SetValue("ContStartDate", value); }
        }

        public string ContEndDate
        {
            get { if (GetValue("ContEndDate") != null && GetValue("ContEndDate") != "") return GetValue("ContEndDate"); else return null; }
            set { SetValue("ContEndDate", value); }
        }

        public string ContContent
        {
            get { if (GetValue("ContContent") != null && GetValue("ContContent") != "") return GetValue("ContContent"); else return null; }
            set { SetValue("ContContent", value); }
        }

        public int FeeCycle
        {
            // Int32 parse; a stored "0" and an empty value both read as 0.
            get { if (GetValue("FeeCycle") != null && GetValue("FeeCycle") != "") return Convert.ToInt32(GetValue("FeeCycle")); else return 0; }
            set { SetValue("FeeCycle", value.ToString()); }
        }

        public decimal FeeStandard
        {
            // Convert.ToDecimal and decimal.ToString both use the current culture. So 12.5 is
            // written as "12.5" where the point is the decimal separator and as "12,5" where the
            // comma is, and text written under one culture can read back as a different number, or
            // throw, under another.
            get { if (GetValue("FeeStandard") != null && GetValue("FeeStandard") != "") return Convert.ToDecimal(GetValue("FeeStandard")); else return 0; }
            set { SetValue("FeeStandard", value.ToString()); }
        }

        public decimal ContAmount
        {
            get { if (GetValue("ContAmount") != null && GetValue("ContAmount") != "") return Convert.ToDecimal(GetValue("ContAmount")); else return 0; }
            // Stores value.ToString(), so a value such as 100.50 keeps its trailing zero in the
            // stored text.
            set { SetValue("ContAmount", value.ToString()); }
        }

        public int IsDelete
        {
            // Int flag: any integer text is accepted, and unset reads as 0.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public long CostID
        {
            // Int64 parse, so the same overflow limits as ContID apply.
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public decimal ContNum
        {
            // Decimal, unlike the int ContractNum further down; fractional text such as "1.5"
            // parses here but would throw there.
            get { if (GetValue("ContNum") != null && GetValue("ContNum") != "") return Convert.ToDecimal(GetValue("ContNum")); else return 0; }
            set { SetValue("ContNum", value.ToString()); }
        }

        public decimal IncreRate
        {
            // Same culture-dependent decimal parse as FeeStandard; empty reads as 0, which cannot
            // be told apart from an explicit zero.
            get { if (GetValue("IncreRate") != null && GetValue("IncreRate") != "") return Convert.ToDecimal(GetValue("IncreRate")); else return 0; }
            set { SetValue("IncreRate", value.ToString()); }
        }

        public string ExecuteDate
        {
            get { if (GetValue("ExecuteDate") != null && GetValue("ExecuteDate") != "") return GetValue("ExecuteDate"); else return null; }
            set { SetValue("ExecuteDate", value); }
        }

        public string ParkingCarSign
        {
            get { if (GetValue("ParkingCarSign") != null && GetValue("ParkingCarSign") != "") return GetValue("ParkingCarSign"); else return null; }
            set { SetValue("ParkingCarSign", value); }
        }

        public string CarSign
        {
            get { if (GetValue("CarSign") != null && GetValue("CarSign") != "") return GetValue("CarSign"); else return null; }
            set { SetValue("CarSign", value); }
        }

        public string Displacement
        {
            get { if (GetValue("Displacement") != null && GetValue("Displacement") != "") return GetValue("Displacement"); else return null; }
            set { SetValue("Displacement", value); }
        }

        public string ParkName
        {
            get { if (GetValue("ParkName") != null && GetValue("ParkName") != "") return GetValue("ParkName"); else return null; }
            set { SetValue("ParkName", value); }
        }

        public int PayPeriod
        {
            // Int32 parse; non-numeric text throws FormatException on read, not on write.
            get { if (GetValue("PayPeriod") != null && GetValue("PayPeriod") != "") return Convert.ToInt32(GetValue("PayPeriod")); else return 0; }
            set { SetValue("PayPeriod", value.ToString()); }
        }

        public int PayType
        {
            // Int, while NewPayType below is a string, so the two return 0 and null respectively
            // when unset.
            get { if (GetValue("PayType") != null && GetValue("PayType") != "") return Convert.ToInt32(GetValue("PayType")); else return 0; }
            set { SetValue("PayType", value.ToString()); }
        }

        public decimal DelinRates
        {
            // Decimal under the current culture; "0.05" and "0,05" are read differently depending
            // on the culture.
            get { if (GetValue("DelinRates") != null && GetValue("DelinRates") != "") return Convert.ToDecimal(GetValue("DelinRates")); else return 0; }
            set { SetValue("DelinRates", value.ToString()); }
        }

        public int DelinDelay
        {
            // Int32 parse, with 0 for unset or empty.
            get { if (GetValue("DelinDelay") != null && GetValue("DelinDelay") != "") return Convert.ToInt32(GetValue("DelinDelay")); else return 0; }
            set { SetValue("DelinDelay", value.ToString()); }
        }

        public decimal Margin
        {
            // Culture-dependent decimal parse; an unset key gives 0.
            get { if (GetValue("Margin") != null && GetValue("Margin") != "") return Convert.ToDecimal(GetValue("Margin")); else return 0; }
            set { SetValue("Margin", value.ToString()); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string IsAuditing
        {
            // Kept as a string, unlike the int flags IsDelete and IsClose, so an empty value reads
            // as null rather than 0.
            get { if (GetValue("IsAuditing") != null && GetValue("IsAuditing") != "") return GetValue("IsAuditing"); else return null; }
            set { SetValue("IsAuditing", value); }
        }

        public string AuditUserCode
        {
            get { if (GetValue("AuditUserCode") != null && GetValue("AuditUserCode") != "") return GetValue("AuditUserCode"); else return null; }
            set { SetValue("AuditUserCode", value); }
        }

        public string AuditData
        {
            // Raw text; nothing here parses or formats it as a date.
            get { if (GetValue("AuditData") != null && GetValue("AuditData") != "") return GetValue("AuditData"); else return null; }
            set { SetValue("AuditData", value); }
        }

        public int ContSort
        {
            // Int32 parse; an unset key gives 0.
            get { if (GetValue("ContSort") != null && GetValue("ContSort") != "") return Convert.ToInt32(GetValue("ContSort")); else return 0; }
            set { SetValue("ContSort", value.ToString()); }
        }

        public string UnitName
        {
            get { if (GetValue("UnitName") != null && GetValue("UnitName") != "") return GetValue("UnitName"); else return null; }
            set { SetValue("UnitName", value); }
        }

        public string RegDate
        {
            get { if (GetValue("RegDate") != null && GetValue("RegDate") != "") return GetValue("RegDate"); else return null; }
            set { SetValue("RegDate", value); }
        }

        public string RegUserName
        {
            get { if (GetValue("RegUserName") != null && GetValue("RegUserName") != "") return GetValue("RegUserName"); else return null; }
            set { SetValue("RegUserName", value); }
        }

        public string DutyDepCode
        {
            get { if (GetValue("DutyDepCode") != null && GetValue("DutyDepCode") != "") return GetValue("DutyDepCode"); else return null; }
            set { SetValue("DutyDepCode", value); }
        }

        public string DutyUserCode
        {
            get { if (GetValue("DutyUserCode") != null && GetValue("DutyUserCode") != "") return GetValue("DutyUserCode"); else return null; }
            set { SetValue("DutyUserCode", value); }
        }

        public int InfoIDOa
        {
            // Int32 parse: "123" gives 123, empty gives 0.
            get { if (GetValue("InfoIDOa") != null && GetValue("InfoIDOa") != "") return Convert.ToInt32(GetValue("InfoIDOa")); else return 0; }
            set { SetValue("InfoIDOa", value.ToString()); }
        }

        public int DelinType
        {
            // DelinType and DelinDay are ints; text beyond Int32 range throws OverflowException.
            get { if (GetValue("DelinType") != null && GetValue("DelinType") != "") return Convert.ToInt32(GetValue("DelinType")); else return 0; }
            set { SetValue("DelinType", value.ToString()); }
        }

        public int DelinDay
        {
            get { if (GetValue("DelinDay") != null && GetValue("DelinDay") != "") return Convert.ToInt32(GetValue("DelinDay")); else return 0; }
            set { SetValue("DelinDay", value.ToString()); }
        }

        public int IsDeviceCont
        {
            // Int flag; any integer is returned as stored.
            get { if (GetValue("IsDeviceCont") != null && GetValue("IsDeviceCont") != "") return Convert.ToInt32(GetValue("IsDeviceCont")); else return 0; }
            set { SetValue("IsDeviceCont", value.ToString()); }
        }

        public string ContractType
        {
            get { if (GetValue("ContractType") != null && GetValue("ContractType") != "") return GetValue("ContractType"); else return null; }
            set { SetValue("ContractType", value); }
        }

        public string ContractPeriod
        {
            // Kept as text, so no numeric parsing or range rule applies.
            get { if (GetValue("ContractPeriod") != null && GetValue("ContractPeriod") != "") return GetValue("ContractPeriod"); else return null; }
            set { SetValue("ContractPeriod", value); }
        }

        public string ThreeUnits
        {
            get { if (GetValue("ThreeUnits") != null && GetValue("ThreeUnits") != "") return GetValue("ThreeUnits"); else return null; }
            set { SetValue("ThreeUnits", value); }
        }

        public string NewContContent
        {
            get { if (GetValue("NewContContent") != null && GetValue("NewContContent") != "") return GetValue("NewContContent"); else return null; }
            set { SetValue("NewContContent", value); }
        }

        public string ContractSource
        {
            get { if (GetValue("ContractSource") != null && GetValue("ContractSource") != "") return GetValue("ContractSource"); else return null; }
            set { SetValue("ContractSource", value); }
        }

        public string SourceEditContent
        {
            get { if (GetValue("SourceEditContent") != null && GetValue("SourceEditContent") != "") return GetValue("SourceEditContent"); else return null; }
            set { SetValue("SourceEditContent", value); }
        }

        public decimal LastContractAmount
        {
            // Culture-dependent decimal parse, the same as the other amount properties.
            get { if (GetValue("LastContractAmount") != null && GetValue("LastContractAmount") != "") return Convert.ToDecimal(GetValue("LastContractAmount")); else return 0; }
            set { SetValue("LastContractAmount", value.ToString()); }
        }

        public decimal PenaltyMoney
        {
            // Unset or empty gives 0; malformed text throws FormatException when read.
            get { if (GetValue("PenaltyMoney") != null && GetValue("PenaltyMoney") != "") return Convert.ToDecimal(GetValue("PenaltyMoney")); else return 0; }
            set { SetValue("PenaltyMoney", value.ToString()); }
        }

        public string NewPayType
        {
            // A string, so it stays null when empty, unlike the int PayType.
            get { if (GetValue("NewPayType") != null && GetValue("NewPayType") != "") return GetValue("NewPayType"); else return null; }
            set { SetValue("NewPayType", value); }
        }

        public int ContractNum
        {
            // Int32, so fractional text such as "2.5" throws FormatException here, while ContNum
            // would accept it.
            get { if (GetValue("ContractNum") != null && GetValue("ContractNum") != "") return Convert.ToInt32(GetValue("ContractNum")); else return 0; }
            set { SetValue("ContractNum", value.ToString()); }
        }

        public int ContractPages
        {
            // ContractPages and FilesNum parse as Int32 and read 0 when unset.
            get { if (GetValue("ContractPages") != null && GetValue("ContractPages") != "") return Convert.ToInt32(GetValue("ContractPages")); else return 0; }
            set { SetValue("ContractPages", value.ToString()); }
        }

        public int FilesNum
        {
            get { if (GetValue("FilesNum") != null && GetValue("FilesNum") != "") return Convert.ToInt32(GetValue("FilesNum")); else return 0; }
            set { SetValue("FilesNum", value.ToString()); }
        }

        public string CloseUserCode
        {
            get { if (GetValue("CloseUserCode") != null && GetValue("CloseUserCode") != "") return GetValue("CloseUserCode"); else return null; }
            set { SetValue("CloseUserCode", value); }
        }

        public string CloseDate
        {
            // Raw text with no date parsing; empty reads as null.
            get { if (GetValue("CloseDate") != null && GetValue("CloseDate") != "") return GetValue("CloseDate"); else return null; }
            set { SetValue("CloseDate", value); }
        }

        public string CloseMemo
        {
            get { if (GetValue("CloseMemo") != null && GetValue("CloseMemo") != "") return GetValue("CloseMemo"); else return null; }
            set { SetValue("CloseMemo", value); }
        }

        public string NewContTypeCode
        {
            get { if (GetValue("NewContTypeCode") != null && GetValue("NewContTypeCode") != "") return GetValue("NewContTypeCode"); else return null; }
            set { SetValue("NewContTypeCode", value); }
        }

        public int IsClose
        {
            // Int flag; the stored text must be an integer or the getter throws.
            get { if (GetValue("IsClose") != null && GetValue("IsClose") != "") return Convert.ToInt32(GetValue("IsClose")); else return 0; }
            set { SetValue("IsClose", value.ToString()); }
        }

        public string EarlyWarningDate
        {
            // Plain text like the other date-named properties; no comparison with ContEndDate
            // happens here.
            get { if (GetValue("EarlyWarningDate") != null && GetValue("EarlyWarningDate") != "") return GetValue("EarlyWarningDate"); else return null; }
            set { SetValue("EarlyWarningDate", value); }
        }
    }
}
