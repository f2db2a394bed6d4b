/*
 * Maps a long list of named text values held by ExtensibleObjectBase onto typed properties.
 * Identifiers are long, except CommID, which is int. Money figures are decimal, flags and action
 * codes are int, and dates, codes and memos are text. Each getter returns 0 or null when the
 * stored text is null or empty, and otherwise converts it with Convert. Each setter writes text
 * back through SetValue. No property reads another, so the amounts, flags and change values are
 * independent, and any relation among them comes only from the code that fills them.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    /// <summary>
    /// Holds no fields of its own, and each of its 39 properties maps to one key. A new property
    /// needs a key not already used here, or two properties will share one value.
    /// </summary>
    [Serializable]
    public class TbHSPRFeesHis : ExtensibleObjectBase
    {
        public TbHSPRFeesHis()
        {
        }

        /// <summary>
        /// Has the constructor signature .NET serialization calls when it rebuilds such an object,
        /// and leaves all the work to the base Deserialize.
        /// </summary>
        public TbHSPRFeesHis(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// FeesID and IID are separate long keys. Both read 0 when empty, so a record with neither
        /// set cannot be told apart from one whose ids are 0.
        /// </summary>
        public long FeesID
        {
            get { if (GetValue("FeesID") != null && GetValue("FeesID") != "") return Convert.ToInt64(GetValue("FeesID")); else return 0; }
            set { SetValue("FeesID", value.ToString()); }
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        /// <summary>
        /// CommID is the only int identifier here. Text above 2147483647 under this key makes
        /// Convert.ToInt32 throw OverflowException on read, whereas the long ids accept it.
        /// </summary>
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

        /// <summary>
        /// FeesDueDate, FeesStateDate and FeesEndDate are kept as raw text. The class neither
        /// parses them nor checks their order against one another, so their format and ordering
        /// depend entirely on what was stored.
        /// </summary>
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

        /// <summary>
        /// The six amounts from here on are independent, and DueAmount is not derived from
        /// DebtsAmount, WaivAmount, PrecAmount, PaidAmount or RefundAmount. Each is written with
        /// decimal.ToString() and read with Convert.ToDecimal under the current culture. 99.50m
        /// written as "99.50" comes back as 99.50 only when read under a culture with a point
        /// separator.
        /// </summary>
        public decimal DueAmount
        {
            get { if (GetValue("DueAmount") != null && GetValue("DueAmount") != "") return Convert.ToDecimal(GetValue("DueAmount")); else return 0; }
            set { SetValue("DueAmount", value.ToString()); }
        }

        public decimal DebtsAmount
        {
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

        /// <summary>
        /// IsAudit and the Is values below are ints, not bools, so values other than 0 and 1 are
        /// stored and returned unchanged. Null or empty text reads as 0, the same as an explicit 0.
        /// </summary>
        public int IsAudit
        {
            get { if (GetValue("IsAudit") != null && GetValue("IsAudit") != "") return Convert.ToInt32(GetValue("IsAudit")); else return 0; }
            set { SetValue("IsAudit", value.ToString()); }
        }

        public string FeesMemo
        {
            get { if (GetValue("FeesMemo") != null && GetValue("FeesMemo") != "") return GetValue("FeesMemo"); else return null; }
            set { SetValue("FeesMemo", value); }
        }

        /// <summary>
        /// AccountFlag follows the same int rules. Fractional text such as "1.5" makes
        /// Convert.ToInt32 throw FormatException instead of rounding.
        /// </summary>
        public int AccountFlag
        {
            get { if (GetValue("AccountFlag") != null && GetValue("AccountFlag") != "") return Convert.ToInt32(GetValue("AccountFlag")); else return 0; }
            set { SetValue("AccountFlag", value.ToString()); }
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

        public int IsFreeze
        {
            get { if (GetValue("IsFreeze") != null && GetValue("IsFreeze") != "") return Convert.ToInt32(GetValue("IsFreeze")); else return 0; }
            set { SetValue("IsFreeze", value.ToString()); }
        }

        public int IsProperty
        {
            get { if (GetValue("IsProperty") != null && GetValue("IsProperty") != "") return Convert.ToInt32(GetValue("IsProperty")); else return 0; }
            set { SetValue("IsProperty", value.ToString()); }
        }

        /// <summary>
        /// CorpStanID, StanID and OwnerFeesID are long references kept side by side. Setting one
        /// never clears or changes the others.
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

        public long OwnerFeesID
        {
            get { if (GetValue("OwnerFeesID") != null && GetValue("OwnerFeesID") != "") return Convert.ToInt64(GetValue("OwnerFeesID")); else return 0; }
            set { SetValue("OwnerFeesID", value.ToString()); }
        }

        /// <summary>
        /// AccountsDueDate is stored under its own key, apart from FeesDueDate, so the two can hold
        /// different text.
        /// </summary>
        public string AccountsDueDate
        {
            get { if (GetValue("AccountsDueDate") != null && GetValue("AccountsDueDate") != "") return GetValue("AccountsDueDate"); else return null; }
            set { SetValue("AccountsDueDate", value); }
        }

        public long HandID
        {
            get { if (GetValue("HandID") != null && GetValue("HandID") != "") return Convert.ToInt64(GetValue("HandID")); else return 0; }
            set { SetValue("HandID", value.ToString()); }
        }

        /// <summary>
        /// MeterSign is free text. An empty string reads back as null, so a caller testing for ""
        /// will not see it.
        /// </summary>
        public string MeterSign
        {
            get { if (GetValue("MeterSign") != null && GetValue("MeterSign") != "") return GetValue("MeterSign"); else return null; }
            set { SetValue("MeterSign", value); }
        }

        /// <summary>
        /// CalcAmount and CalcAmount2 are two separate decimal keys. Reading either one when it
        /// holds letters or a currency symbol throws FormatException.
        /// </summary>
        public decimal CalcAmount
        {
            get { if (GetValue("CalcAmount") != null && GetValue("CalcAmount") != "") return Convert.ToDecimal(GetValue("CalcAmount")); else return 0; }
            set { SetValue("CalcAmount", value.ToString()); }
        }

        public decimal CalcAmount2
        {
            get { if (GetValue("CalcAmount2") != null && GetValue("CalcAmount2") != "") return Convert.ToDecimal(GetValue("CalcAmount2")); else return 0; }
            set { SetValue("CalcAmount2", value.ToString()); }
        }

        /// <summary>
        /// IncidentID, LeaseContID and ContID are long ids stored as text. A getter returns 0 both
        /// for an explicit zero and for missing text.
        /// </summary>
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

        public long ContID
        {
            get { if (GetValue("ContID") != null && GetValue("ContID") != "") return Convert.ToInt64(GetValue("ContID")); else return 0; }
            set { SetValue("ContID", value.ToString()); }
        }

        public string StanMemo
        {
            get { if (GetValue("StanMemo") != null && GetValue("StanMemo") != "") return GetValue("StanMemo"); else return null; }
            set { SetValue("StanMemo", value); }
        }

        /// <summary>
        /// ChanegeTime is kept as plain text with no time parsing. Its key literal must match
        /// exactly in the getter and the setter.
        /// </summary>
        public string ChanegeTime
        {
            get { if (GetValue("ChanegeTime") != null && GetValue("ChanegeTime") != "") return GetValue("ChanegeTime"); else return null; }
            set { SetValue("ChanegeTime", value); }
        }

        /// <summary>
        /// UserCode is stored without conversion, so null is passed straight to SetValue and a
        /// stored "" reads as null.
        /// </summary>
        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string ChangeMemo
        {
            get { if (GetValue("ChangeMemo") != null && GetValue("ChangeMemo") != "") return GetValue("ChangeMemo"); else return null; }
            set { SetValue("ChangeMemo", value); }
        }

        /// <summary>
        /// ChanegeAction is an int with no range check, so any integer code is stored and returned.
        /// This class gives no meaning to any value.
        /// </summary>
        public int ChanegeAction
        {
            get { if (GetValue("ChanegeAction") != null && GetValue("ChanegeAction") != "") return Convert.ToInt32(GetValue("ChanegeAction")); else return 0; }
            set { SetValue("ChanegeAction", value.ToString()); }
        }

        /// <summary>
        /// This class does not read SQLEx in any of its own code. Like the other text values, it
        /// returns null for empty content.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
