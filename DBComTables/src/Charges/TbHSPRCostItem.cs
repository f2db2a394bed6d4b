/*
 * Gives typed access to one cost item row held as strings in the ExtensibleObjectBase store. A
 * read fetches the text for the property's key. It returns 0 for numbers or null for strings when
 * that text is null or empty, and otherwise converts it with Convert. A write stores the value's
 * ToString text under the same key. Many of its keys also appear in TbHSPRCorpCostItem, but that
 * is a separate class, so a change to one type's properties does not carry over to the other.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRCostItem : ExtensibleObjectBase
    {
        public TbHSPRCostItem()
        {
        }

        /// <summary>
        /// Rebuilds the stored values through the base Deserialize. The getters then apply their
        /// usual defaults to whatever text was restored.
        /// </summary>
        public TbHSPRCostItem(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Setting 77 stores "77" and reads back as 77L. Non-numeric text makes Convert.ToInt64
        /// throw FormatException on read.
        /// </summary>
        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        /// <summary>
        /// CommID is an int here, as in the other charge types, so text above 2147483647 throws
        /// OverflowException on read.
        /// </summary>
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

        public int CostSNum
        {
            get { if (GetValue("CostSNum") != null && GetValue("CostSNum") != "") return Convert.ToInt32(GetValue("CostSNum")); else return 0; }
            set { SetValue("CostSNum", value.ToString()); }
        }

        public string CostName
        {
            get { if (GetValue("CostName") != null && GetValue("CostName") != "") return GetValue("CostName"); else return null; }
            set { SetValue("CostName", value); }
        }

        /// <summary>
        /// Curr is an int kept as text, and a stored "0" and empty text both read as 0.
        /// </summary>
        public int Curr
        {
            get { if (GetValue("Curr") != null && GetValue("Curr") != "") return Convert.ToInt32(GetValue("Curr")); else return 0; }
            set { SetValue("Curr", value.ToString()); }
        }

        /// <summary>
        /// IsComplete is an integer flag with no mapping to a bool, so any stored integer comes
        /// back as it is.
        /// </summary>
        public int IsComplete
        {
            get { if (GetValue("IsComplete") != null && GetValue("IsComplete") != "") return Convert.ToInt32(GetValue("IsComplete")); else return 0; }
            set { SetValue("IsComplete", value.ToString()); }
        }

        /// <summary>
        /// Returns null for empty text, so a cleared message and an unset one look the same to
        /// callers.
        /// </summary>
        public string MessageInfo
        {
            get { if (GetValue("MessageInfo") != null && GetValue("MessageInfo") != "") return GetValue("MessageInfo"); else return null; }
            set { SetValue("MessageInfo", value); }
        }

        public int CostType
        {
            get { if (GetValue("CostType") != null && GetValue("CostType") != "") return Convert.ToInt32(GetValue("CostType")); else return 0; }
            set { SetValue("CostType", value.ToString()); }
        }

        public int CostGeneType
        {
            get { if (GetValue("CostGeneType") != null && GetValue("CostGeneType") != "") return Convert.ToInt32(GetValue("CostGeneType")); else return 0; }
            set { SetValue("CostGeneType", value.ToString()); }
        }

        /// <summary>
        /// CollUnitID is a long here and in the other charge types that carry it, so its text
        /// parses the same way in each of them.
        /// </summary>
        public long CollUnitID
        {
            get { if (GetValue("CollUnitID") != null && GetValue("CollUnitID") != "") return Convert.ToInt64(GetValue("CollUnitID")); else return 0; }
            set { SetValue("CollUnitID", value.ToString()); }
        }

        public int DueDate
        {
            get { if (GetValue("DueDate") != null && GetValue("DueDate") != "") return Convert.ToInt32(GetValue("DueDate")); else return 0; }
            set { SetValue("DueDate", value.ToString()); }
        }

        public string AccountsSign
        {
            get { if (GetValue("AccountsSign") != null && GetValue("AccountsSign") != "") return GetValue("AccountsSign"); else return null; }
            set { SetValue("AccountsSign", value); }
        }

        public string AccountsName
        {
            get { if (GetValue("AccountsName") != null && GetValue("AccountsName") != "") return GetValue("AccountsName"); else return null; }
            set { SetValue("AccountsName", value); }
        }

        /// <summary>
        /// ChargeCycle, RoundingNum and DueDate are ints with no range check, so a negative number
        /// is stored and returned as it is.
        /// </summary>
        public int ChargeCycle
        {
            get { if (GetValue("ChargeCycle") != null && GetValue("ChargeCycle") != "") return Convert.ToInt32(GetValue("ChargeCycle")); else return 0; }
            set { SetValue("ChargeCycle", value.ToString()); }
        }

        public int RoundingNum
        {
            get { if (GetValue("RoundingNum") != null && GetValue("RoundingNum") != "") return Convert.ToInt32(GetValue("RoundingNum")); else return 0; }
            set { SetValue("RoundingNum", value.ToString()); }
        }

        public int IsBank
        {
            get { if (GetValue("IsBank") != null && GetValue("IsBank") != "") return Convert.ToInt32(GetValue("IsBank")); else return 0; }
            set { SetValue("IsBank", value.ToString()); }
        }

        public int DelinDelay
        {
            get { if (GetValue("DelinDelay") != null && GetValue("DelinDelay") != "") return Convert.ToInt32(GetValue("DelinDelay")); else return 0; }
            set { SetValue("DelinDelay", value.ToString()); }
        }

        /// <summary>
        /// The rate passes through decimal ToString and Convert.ToDecimal in the current culture.
        /// So 0.0005m stored as "0.0005" reads back as 0.0005 when the culture matches.
        /// </summary>
        public decimal DelinRates
        {
            get { if (GetValue("DelinRates") != null && GetValue("DelinRates") != "") return Convert.ToDecimal(GetValue("DelinRates")); else return 0; }
            set { SetValue("DelinRates", value.ToString()); }
        }

        /// <summary>
        /// PreCostSign and SysCostSign are passed to SetValue as given. A read returns null only
        /// when the text is null or empty.
        /// </summary>
        public string PreCostSign
        {
            get { if (GetValue("PreCostSign") != null && GetValue("PreCostSign") != "") return GetValue("PreCostSign"); else return null; }
            set { SetValue("PreCostSign", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SysCostSign
        {
            get { if (GetValue("SysCostSign") != null && GetValue("SysCostSign") != "") return GetValue("SysCostSign"); else return null; }
            set { SetValue("SysCostSign", value); }
        }

        public int DuePlotDate
        {
            get { if (GetValue("DuePlotDate") != null && GetValue("DuePlotDate") != "") return Convert.ToInt32(GetValue("DuePlotDate")); else return 0; }
            set { SetValue("DuePlotDate", value.ToString()); }
        }

        public int DelinType
        {
            get { if (GetValue("DelinType") != null && GetValue("DelinType") != "") return Convert.ToInt32(GetValue("DelinType")); else return 0; }
            set { SetValue("DelinType", value.ToString()); }
        }

        /// <summary>
        /// Setting 30 stores "30", while an empty entry reads as 0, so a zero-day setting and no
        /// setting cannot be told apart here.
        /// </summary>
        public int DelinDay
        {
            get { if (GetValue("DelinDay") != null && GetValue("DelinDay") != "") return Convert.ToInt32(GetValue("DelinDay")); else return 0; }
            set { SetValue("DelinDay", value.ToString()); }
        }
    }
}
