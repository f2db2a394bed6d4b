/*
 * Holds identifiers, descriptive text, a formula string, amounts, date text and a number of int
 * codes and flags as strings in the base class's key-value store, keyed by property name. Getters
 * convert with Convert.ToInt32, ToInt64 or ToDecimal and fall back to 0 on null or empty text,
 * while string getters return null in that case. StanFormula, ConditionField and the date
 * properties are kept as text only; nothing in this class evaluates or parses them. Each property
 * stands alone, so setting one never changes another.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRCostStandard : ExtensibleObjectBase
    {
        public TbHSPRCostStandard()
        {
        }

        /// <summary>
        /// Signature used by ISerializable deserialization. It hands both arguments to the base
        /// Deserialize, which refills the store.
        /// </summary>
        public TbHSPRCostStandard(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // CommID is read with Convert.ToInt32 here, whereas the other classes in this group
            // read it as long. A stored value above 2147483647 therefore throws OverflowException
            // on read, and the setter accepts only an int.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long StanID
        {
            // StanID is a long here, as in the other classes, so its range matches theirs.
            get { if (GetValue("StanID") != null && GetValue("StanID") != "") return Convert.ToInt64(GetValue("StanID")); else return 0; }
            set { SetValue("StanID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public string StanSign
        {
            get { if (GetValue("StanSign") != null && GetValue("StanSign") != "") return GetValue("StanSign"); else return null; }
            set { SetValue("StanSign", value); }
        }

        public string StanName
        {
            get { if (GetValue("StanName") != null && GetValue("StanName") != "") return GetValue("StanName"); else return null; }
            set { SetValue("StanName", value); }
        }

        public string StanExplain
        {
            get { if (GetValue("StanExplain") != null && GetValue("StanExplain") != "") return GetValue("StanExplain"); else return null; }
            set { SetValue("StanExplain", value); }
        }

        public string StanFormula
        {
            // The formula is stored and returned as opaque text; an empty formula reads back as
            // null.
            get { if (GetValue("StanFormula") != null && GetValue("StanFormula") != "") return GetValue("StanFormula"); else return null; }
            set { SetValue("StanFormula", value); }
        }

        public decimal StanAmount
        {
            // StanAmount round-trips through current-culture text. Setting 3.50 stores "3.50",
            // which reads back as 3.50.
            get { if (GetValue("StanAmount") != null && GetValue("StanAmount") != "") return Convert.ToDecimal(GetValue("StanAmount")); else return 0; }
            set { SetValue("StanAmount", value.ToString()); }
        }

        public string StanStartDate
        {
            get { if (GetValue("StanStartDate") != null && GetValue("StanStartDate") != "") return GetValue("StanStartDate"); else return null; }
            set { SetValue("StanStartDate", value); }
        }

        public string StanEndDate
        {
            get { if (GetValue("StanEndDate") != null && GetValue("StanEndDate") != "") return GetValue("StanEndDate"); else return null; }
            set { SetValue("StanEndDate", value); }
        }

        public int IsCondition
        {
            // IsCondition, IsStanRange and IsDelete are plain ints stored as text. Any integer is
            // accepted, and "" reads as 0.
            get { if (GetValue("IsCondition") != null && GetValue("IsCondition") != "") return Convert.ToInt32(GetValue("IsCondition")); else return 0; }
            set { SetValue("IsCondition", value.ToString()); }
        }

        public string ConditionField
        {
            // ConditionField is returned as text only; this class never looks up or checks the
            // field it names.
            get { if (GetValue("ConditionField") != null && GetValue("ConditionField") != "") return GetValue("ConditionField"); else return null; }
            set { SetValue("ConditionField", value); }
        }

        public decimal DelinRates
        {
            // DelinRates is parsed with Convert.ToDecimal in the current culture. Non-numeric text
            // throws FormatException on read.
            get { if (GetValue("DelinRates") != null && GetValue("DelinRates") != "") return Convert.ToDecimal(GetValue("DelinRates")); else return 0; }
            set { SetValue("DelinRates", value.ToString()); }
        }

        public int DelinDelay
        {
            // DelinDelay and DelinDay are independent int keys; nothing here relates one to the
            // other or bounds either one.
            get { if (GetValue("DelinDelay") != null && GetValue("DelinDelay") != "") return Convert.ToInt32(GetValue("DelinDelay")); else return 0; }
            set { SetValue("DelinDelay", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public int IsStanRange
        {
            get { if (GetValue("IsStanRange") != null && GetValue("IsStanRange") != "") return Convert.ToInt32(GetValue("IsStanRange")); else return 0; }
            set { SetValue("IsStanRange", value.ToString()); }
        }

        public int ChargeCycle
        {
            get { if (GetValue("ChargeCycle") != null && GetValue("ChargeCycle") != "") return Convert.ToInt32(GetValue("ChargeCycle")); else return 0; }
            set { SetValue("ChargeCycle", value.ToString()); }
        }

        public int ManageFeesStyle
        {
            // ManageFeesStyle is kept as an int code. This class does not check it against
            // ManageFeesAmount.
            get { if (GetValue("ManageFeesStyle") != null && GetValue("ManageFeesStyle") != "") return Convert.ToInt32(GetValue("ManageFeesStyle")); else return 0; }
            set { SetValue("ManageFeesStyle", value.ToString()); }
        }

        public decimal ManageFeesAmount
        {
            get { if (GetValue("ManageFeesAmount") != null && GetValue("ManageFeesAmount") != "") return Convert.ToDecimal(GetValue("ManageFeesAmount")); else return 0; }
            set { SetValue("ManageFeesAmount", value.ToString()); }
        }

        public decimal AmountRounded
        {
            // AmountRounded is held as a decimal like the other amounts. It is stored and returned
            // as given, and nothing in this class applies it to StanAmount.
            get { if (GetValue("AmountRounded") != null && GetValue("AmountRounded") != "") return Convert.ToDecimal(GetValue("AmountRounded")); else return 0; }
            set { SetValue("AmountRounded", value.ToString()); }
        }

        public int DelinType
        {
            get { if (GetValue("DelinType") != null && GetValue("DelinType") != "") return Convert.ToInt32(GetValue("DelinType")); else return 0; }
            set { SetValue("DelinType", value.ToString()); }
        }

        public int DelinDay
        {
            get { if (GetValue("DelinDay") != null && GetValue("DelinDay") != "") return Convert.ToInt32(GetValue("DelinDay")); else return 0; }
            set { SetValue("DelinDay", value.ToString()); }
        }
    }
}
