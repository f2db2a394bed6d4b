/*
 * Gives one record typed properties over string values that the inherited GetValue and SetValue
 * keep, each under a key spelled exactly like its property. The properties are the identifiers
 * CommID, BuildSNum, CustID and RoomID, the texts BuildName, CustName and RoomSign, twenty
 * numbered pairs a1/b1 to a20/b20 of a string and a decimal, and then Amount, Cxlb, OptName and
 * SQLEx. Every getter treats a null or empty stored string as absent and returns 0 for numbers or
 * null for text. Every setter writes the value back as text, so numbers round-trip through
 * ToString and Convert parsing under the current culture.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    /// <summary>
    /// No fields are declared here, so all state that serialization carries lives in the base
    /// class's value store.
    /// </summary>
    [Serializable]
    public class TbHSPRFeesMonthStatist : ExtensibleObjectBase
    {
        /// <summary>
        /// Sets no values of its own, so any key the base has not filled reads back as 0 or null
        /// until a setter runs.
        /// </summary>
        public TbHSPRFeesMonthStatist()
        {
        }

        /// <summary>
        /// Matches the (SerializationInfo, StreamingContext) constructor that runtime
        /// deserialization calls, and does nothing but pass both arguments to the inherited
        /// Deserialize. Restoring the stored values therefore depends entirely on that method.
        /// </summary>
        public TbHSPRFeesMonthStatist(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // Reads the stored text up to three times, and a null or empty value yields 0, so an
            // absent CommID and a stored "0" look the same. Otherwise Convert.ToInt32 parses it:
            // "42" gives 42, "4.2" throws FormatException, and "3000000000" throws
            // OverflowException because it exceeds Int32.MaxValue.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            // Stores the number's ToString text for the getter to parse back, so writing 0 stores
            // "0", which then reads the same as an unset key.
            set { SetValue("CommID", value.ToString()); }
        }

        public long BuildSNum
        {
            // Same pattern as CommID but parsed with Convert.ToInt64, so values up to
            // 9223372036854775807 fit; anything larger still throws OverflowException.
            get { if (GetValue("BuildSNum") != null && GetValue("BuildSNum") != "") return Convert.ToInt64(GetValue("BuildSNum")); else return 0; }
            set { SetValue("BuildSNum", value.ToString()); }
        }

        public long CustID
        {
            // Same 64-bit handling as BuildSNum, with 0 standing for both missing and zero.
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public long RoomID
        {
            // Same 64-bit handling as BuildSNum.
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public string BuildName
        {
            // Returns the stored text unchanged unless it is null or empty, in which case it
            // returns null, so this property never hands out an empty string.
            get { if (GetValue("BuildName") != null && GetValue("BuildName") != "") return GetValue("BuildName"); else return null; }
            // Passes the value through without conversion, and storing "" makes the getter report
            // null, exactly as if it had never been set.
            set { SetValue("BuildName", value); }
        }

        public string CustName
        {
            // Same null-for-empty rule as BuildName.
            get { if (GetValue("CustName") != null && GetValue("CustName") != "") return GetValue("CustName"); else return null; }
            set { SetValue("CustName", value); }
        }

        public string RoomSign
        {
            // Same null-for-empty rule as BuildName.
            get { if (GetValue("RoomSign") != null && GetValue("RoomSign") != "") return GetValue("RoomSign"); else return null; }
            set { SetValue("RoomSign", value); }
        }

        /// <summary>
        /// a1 through a20 are string properties, each read and written under its own key like
        /// BuildName, and each is followed by the decimal property with the same number.
        /// </summary>
        public string a1
        {
            get { if (GetValue("a1") != null && GetValue("a1") != "") return GetValue("a1"); else return null; }
            set { SetValue("a1", value); }
        }

        public decimal b1
        {
            // Parses with Convert.ToDecimal under the current culture. Where '.' is the decimal
            // separator, stored "12.50" reads as 12.50. Under a culture that uses ',' the same
            // text may parse to a different value or throw, so values should be read under the
            // culture that wrote them.
            get { if (GetValue("b1") != null && GetValue("b1") != "") return Convert.ToDecimal(GetValue("b1")); else return 0; }
            // decimal.ToString keeps the scale, so 12.50m is stored as "12.50" and reads back as
            // 12.50, not 12.5.
            set { SetValue("b1", value.ToString()); }
        }

        public string a2
        {
            get { if (GetValue("a2") != null && GetValue("a2") != "") return GetValue("a2"); else return null; }
            set { SetValue("a2", value); }
        }

        public decimal b2
        {
            get { if (GetValue("b2") != null && GetValue("b2") != "") return Convert.ToDecimal(GetValue("b2")); else return 0; }
            set { SetValue("b2", value.ToString()); }
        }

        public string a3
        {
            get { if (GetValue("a3") != null && GetValue("a3") != "") return GetValue("a3"); else return null; }
            set { SetValue("a3", value); }
        }

        public decimal b3
        {
            get { if (GetValue("b3") != null && GetValue("b3") != "") return Convert.ToDecimal(GetValue("b3")); else return 0; }
            set { SetValue("b3", value.ToString()); }
        }

        public string a4
        {
            get { if (GetValue("a4") != null && GetValue("a4") != "") return GetValue("a4"); else return null; }
            set { SetValue("a4", value); }
        }

        public decimal b4
        {
            get { if (GetValue("b4") != null && GetValue("b4") != "") return Convert.ToDecimal(GetValue("b4")); else return 0; }
            set { SetValue("b4", value.ToString()); }
        }

        public string a5
        {
            get { if (GetValue("a5") != null && GetValue("a5") != "") return GetValue("a5"); else return null; }
            set { SetValue("a5", value); }
        }

        public decimal b5
        {
            get { if (GetValue("b5") != null && GetValue("b5") != "") return Convert.ToDecimal(GetValue("b5")); else return 0; }
            set { SetValue("b5", value.ToString()); }
        }

        public string a6
        {
            get { if (GetValue("a6") != null && GetValue("a6") != "") return GetValue("a6"); else return null; }
            set { SetValue("a6", value); }
        }

        public decimal b6
        {
            get { if (GetValue("b6") != null && GetValue("b6") != "") return Convert.ToDecimal(GetValue("b6")); else return 0; }
            set { SetValue("b6", value.ToString()); }
        }

        public string a7
        {
            get { if (GetValue("a7") != null && GetValue("a7") != "") return GetValue("a7"); else return null; }
            set { SetValue("a7", value); }
        }

        public decimal b7
        {
            get { if (GetValue("b7") != null && GetValue("b7") != "") return Convert.ToDecimal(GetValue("b7")); else return 0; }
            set { SetValue("b7", value.ToString()); }
        }

        public string a8
        {
            get { if (GetValue("a8") != null && GetValue("a8") != "") return GetValue("a8"); else return null; }
            set { SetValue("a8", value); }
        }

        public decimal b8
        {
            get { if (GetValue("b8") != null && GetValue("b8") != "") return Convert.ToDecimal(GetValue("b8")); else return 0; }
            set { SetValue("b8", value.ToString()); }
        }

        public string a9
        {
            get { if (GetValue("a9") != null && GetValue("a9") != "") return GetValue("a9"); else return null; }
            set { SetValue("a9", value); }
        }

        public decimal b9
        {
            get { if (GetValue("b9") != null && GetValue("b9") != "") return Convert.ToDecimal(GetValue("b9")); else return 0; }
            set { SetValue("b9", value.ToString()); }
        }

        public string a10
        {
            get { if (GetValue("a10") != null && GetValue("a10") != "") return GetValue("a10"); else return null; }
            set { SetValue("a10", value); }
        }

        public decimal b10
        {
            get { if (GetValue("b10") != null && GetValue("b10") != "") return Convert.ToDecimal(GetValue("b10")); else return 0; }
            set { SetValue("b10", value.ToString()); }
        }

        public string a11
        {
            get { if (GetValue("a11") != null && GetValue("a11") != "") return GetValue("a11"); else return null; }
            set { SetValue("a11", value); }
        }

        public decimal b11
        {
            get { if (GetValue("b11") != null && GetValue("b11") != "") return Convert.ToDecimal(GetValue("b11")); else return 0; }
            set { SetValue("b11", value.ToString()); }
        }

        public string a12
        {
            get { if (GetValue("a12") != null && GetValue("a12") != "") return GetValue("a12"); else return null; }
            set { SetValue("a12", value); }
        }

        public decimal b12
        {
            get { if (GetValue("b12") != null && GetValue("b12") != "") return Convert.ToDecimal(GetValue("b12")); else return 0; }
            set { SetValue("b12", value.ToString()); }
        }

        public string a13
        {
            get { if (GetValue("a13") != null && GetValue("a13") != "") return GetValue("a13"); else return null; }
            set { SetValue("a13", value); }
        }

        public decimal b13
        {
            get { if (GetValue("b13") != null && GetValue("b13") != "") return Convert.ToDecimal(GetValue("b13")); else return 0; }
            set { SetValue("b13", value.ToString()); }
        }

        public string a14
        {
            get { if (GetValue("a14") != null && GetValue("a14") != "") return GetValue("a14"); else return null; }
            set { SetValue("a14", value); }
        }

        public decimal b14
        {
            get { if (GetValue("b14") != null && GetValue("b14") != "") return Convert.ToDecimal(GetValue("b14")); else return 0; }
            set { SetValue("b14", value.ToString()); }
        }

        public string a15
        {
            get { if (GetValue("a15") != null && GetValue("a15") != "") return GetValue("a15"); else return null; }
            set { SetValue("a15", value); }
        }

        public decimal b15
        {
            get { if (GetValue("b15") != null && GetValue("b15") != "") return Convert.ToDecimal(GetValue("b15")); else return 0; }
            set { SetValue("b15", value.ToString()); }
        }

        public string a16
        {
            get { if (GetValue("a16") != null && GetValue("a16") != "") return GetValue("a16"); else return null; }
            set { SetValue("a16", value); }
        }

        public decimal b16
        {
            get { if (GetValue("b16") != null && GetValue("b16") != "") return Convert.ToDecimal(GetValue("b16")); else return 0; }
            set { SetValue("b16", value.ToString()); }
        }

        public string a17
        {
            get { if (GetValue("a17") != null && GetValue("a17") != "") return GetValue("a17"); else return null; }
            set { SetValue("a17", value); }
        }

        public decimal b17
        {
            get { if (GetValue("b17") != null && GetValue("b17") != "") return Convert.ToDecimal(GetValue("b17")); else return 0; }
            set { SetValue("b17", value.ToString()); }
        }

        public string a18
        {
            get { if (GetValue("a18") != null && GetValue("a18") != "") return GetValue("a18"); else return null; }
            set { SetValue("a18", value); }
        }

        public decimal b18
        {
            get { if (GetValue("b18") != null && GetValue("b18") != "") return Convert.ToDecimal(GetValue("b18")); else return 0; }
            set { SetValue("b18", value.ToString()); }
        }

        public string a19
        {
            get { if (GetValue("a19") != null && GetValue("a19") != "") return GetValue("a19"); else return null; }
            set { SetValue("a19", value); }
        }

        public decimal b19
        {
            get { if (GetValue("b19") != null && GetValue("b19") != "") return Convert.ToDecimal(GetValue("b19")); else return 0; }
            set { SetValue("b19", value.ToString()); }
        }

        public string a20
        {
            get { if (GetValue("a20") != null && GetValue("a20") != "") return GetValue("a20"); else return null; }
            set { SetValue("a20", value); }
        }

        public decimal b20
        {
            // Last of the numbered decimals; nothing in this class adds b1 to b20 together or
            // checks them against each other.
            get { if (GetValue("b20") != null && GetValue("b20") != "") return Convert.ToDecimal(GetValue("b20")); else return 0; }
            set { SetValue("b20", value.ToString()); }
        }

        public decimal Amount
        {
            // Read from its own "Amount" key rather than computed from b1 to b20, so it matches
            // them only if whoever sets it makes it match.
            get { if (GetValue("Amount") != null && GetValue("Amount") != "") return Convert.ToDecimal(GetValue("Amount")); else return 0; }
            set { SetValue("Amount", value.ToString()); }
        }

        public string Cxlb
        {
            // Plain text under its own key, with the same null-for-empty rule.
            get { if (GetValue("Cxlb") != null && GetValue("Cxlb") != "") return GetValue("Cxlb"); else return null; }
            set { SetValue("Cxlb", value); }
        }

        public string OptName
        {
            // Plain text under its own key, with the same null-for-empty rule.
            get { if (GetValue("OptName") != null && GetValue("OptName") != "") return GetValue("OptName"); else return null; }
            set { SetValue("OptName", value); }
        }

        public string SQLEx
        {
            // Held as text like the other strings; this class only stores and returns it and never
            // executes or inspects it.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
