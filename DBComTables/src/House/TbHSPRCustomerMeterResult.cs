/*
 * Maps one meter reading record onto named string fields in the inherited store, with typed
 * properties over it. Degrees, ratio, dosage, price and amount are decimals parsed from the stored
 * text, while the dates and the user code stay as text. Missing or empty fields read as 0 or null.
 * No property is computed from another: each getter and setter touches only its own field name.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRCustomerMeterResult : ExtensibleObjectBase
    {
        public TbHSPRCustomerMeterResult()
        {
        }

        /// <summary>
        /// Deserialization constructor: passes info and context straight to the inherited
        /// Deserialize and sets nothing else.
        /// </summary>
        public TbHSPRCustomerMeterResult(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long RestID
        {
            get { if (GetValue("RestID") != null && GetValue("RestID") != "") return Convert.ToInt64(GetValue("RestID")); else return 0; }
            set { SetValue("RestID", value.ToString()); }
        }

        public long MeterID
        {
            get { if (GetValue("MeterID") != null && GetValue("MeterID") != "") return Convert.ToInt64(GetValue("MeterID")); else return 0; }
            set { SetValue("MeterID", value.ToString()); }
        }

        public string ListDate
        {
            // ListDate and LastListDate are returned exactly as stored. No date parsing or format
            // check happens here, so any text round-trips.
            get { if (GetValue("ListDate") != null && GetValue("ListDate") != "") return GetValue("ListDate"); else return null; }
            set { SetValue("ListDate", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string LastListDate
        {
            get { if (GetValue("LastListDate") != null && GetValue("LastListDate") != "") return GetValue("LastListDate"); else return null; }
            set { SetValue("LastListDate", value); }
        }

        public decimal StartDegree
        {
            get { if (GetValue("StartDegree") != null && GetValue("StartDegree") != "") return Convert.ToDecimal(GetValue("StartDegree")); else return 0; }
            set { SetValue("StartDegree", value.ToString()); }
        }

        public decimal EndDegree
        {
            get { if (GetValue("EndDegree") != null && GetValue("EndDegree") != "") return Convert.ToDecimal(GetValue("EndDegree")); else return 0; }
            set { SetValue("EndDegree", value.ToString()); }
        }

        public decimal Ratio
        {
            get { if (GetValue("Ratio") != null && GetValue("Ratio") != "") return Convert.ToDecimal(GetValue("Ratio")); else return 0; }
            set { SetValue("Ratio", value.ToString()); }
        }

        public decimal Dosage
        {
            // Dosage and Amount are independent stored fields. Changing StartDegree, EndDegree,
            // Ratio or Price here does not update them, so a caller must set each one it needs.
            get { if (GetValue("Dosage") != null && GetValue("Dosage") != "") return Convert.ToDecimal(GetValue("Dosage")); else return 0; }
            set { SetValue("Dosage", value.ToString()); }
        }

        public decimal Price
        {
            get { if (GetValue("Price") != null && GetValue("Price") != "") return Convert.ToDecimal(GetValue("Price")); else return 0; }
            set { SetValue("Price", value.ToString()); }
        }

        public decimal Amount
        {
            get { if (GetValue("Amount") != null && GetValue("Amount") != "") return Convert.ToDecimal(GetValue("Amount")); else return 0; }
            set { SetValue("Amount", value.ToString()); }
        }

        public int IsAudit
        {
            // IsAudit parses with Convert.ToInt32; an absent field and a stored "0" both read as
            // 0.
            get { if (GetValue("IsAudit") != null && GetValue("IsAudit") != "") return Convert.ToInt32(GetValue("IsAudit")); else return 0; }
            set { SetValue("IsAudit", value.ToString()); }
        }

        public decimal ExtraDosage
        {
            get { if (GetValue("ExtraDosage") != null && GetValue("ExtraDosage") != "") return Convert.ToDecimal(GetValue("ExtraDosage")); else return 0; }
            set { SetValue("ExtraDosage", value.ToString()); }
        }

        public decimal OldStartDegree
        {
            // A stored "12.50" returns 12.50m, while "" returns 0 before Convert.ToDecimal is
            // reached; that call would otherwise throw FormatException on the empty string.
            get { if (GetValue("OldStartDegree") != null && GetValue("OldStartDegree") != "") return Convert.ToDecimal(GetValue("OldStartDegree")); else return 0; }
            set { SetValue("OldStartDegree", value.ToString()); }
        }

        public decimal OldEndDegree
        {
            get { if (GetValue("OldEndDegree") != null && GetValue("OldEndDegree") != "") return Convert.ToDecimal(GetValue("OldEndDegree")); else return 0; }
            set { SetValue("OldEndDegree", value.ToString()); }
        }

        public int MeterStyle
        {
            // MeterStyle is a 32-bit int with no range check, so whatever integer was stored comes
            // back unchanged.
            get { if (GetValue("MeterStyle") != null && GetValue("MeterStyle") != "") return Convert.ToInt32(GetValue("MeterStyle")); else return 0; }
            set { SetValue("MeterStyle", value.ToString()); }
        }

        public long OwnerCustID
        {
            // OwnerCustID is read as a 64-bit value, so identifiers beyond int range parse without
            // overflow.
            get { if (GetValue("OwnerCustID") != null && GetValue("OwnerCustID") != "") return Convert.ToInt64(GetValue("OwnerCustID")); else return 0; }
            set { SetValue("OwnerCustID", value.ToString()); }
        }

        public string SQLEx
        {
            // Setting null or "" stores it as given, but either one reads back as null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
