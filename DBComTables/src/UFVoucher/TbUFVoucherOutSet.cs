/*
 * Holds one record's keyed values behind typed properties. Every property is a pass-through to the
 * inherited GetValue and SetValue under its own name, so the object keeps no fields and each read
 * goes back to the store. The int keys (CommID, VouchSetType, IsComm and the IsAux flags), the
 * long keys (IID, CorpCostID, CostID) and the decimal ServiceChargeRate are written with
 * ToString() and parsed with Convert on every read. They give 0 when missing or empty. The
 * remaining text keys read as null in that case.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.UFVoucher
{
    [Serializable]
    public class TbUFVoucherOutSet : ExtensibleObjectBase
    {
        public TbUFVoucherOutSet()
        {
        }

        /// <summary>
        /// Serialization constructor; restoring the keys is left entirely to the inherited
        /// Deserialize.
        /// </summary>
        public TbUFVoucherOutSet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// Read as an int from text, so a stored "2" gives 2 and a missing value gives 0. No range
        /// of allowed values is checked here.
        /// </summary>
        public int VouchSetType
        {
            get { if (GetValue("VouchSetType") != null && GetValue("VouchSetType") != "") return Convert.ToInt32(GetValue("VouchSetType")); else return 0; }
            set { SetValue("VouchSetType", value.ToString()); }
        }

        /// <summary>
        /// CorpCostID, CostID and CostCode are separate keys, and no setter touches another, so
        /// keeping them consistent is up to the caller.
        /// </summary>
        public long CorpCostID
        {
            get { if (GetValue("CorpCostID") != null && GetValue("CorpCostID") != "") return Convert.ToInt64(GetValue("CorpCostID")); else return 0; }
            set { SetValue("CorpCostID", value.ToString()); }
        }

        public string CostCode
        {
            get { if (GetValue("CostCode") != null && GetValue("CostCode") != "") return GetValue("CostCode"); else return null; }
            set { SetValue("CostCode", value); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        /// <summary>
        /// Text key: the stored string is returned unchanged unless it is empty, in which case the
        /// getter returns null.
        /// </summary>
        public string SubjCode
        {
            get { if (GetValue("SubjCode") != null && GetValue("SubjCode") != "") return GetValue("SubjCode"); else return null; }
            set { SetValue("SubjCode", value); }
        }

        public string ChargeMode
        {
            get { if (GetValue("ChargeMode") != null && GetValue("ChargeMode") != "") return GetValue("ChargeMode"); else return null; }
            set { SetValue("ChargeMode", value); }
        }

        /// <summary>
        /// Auxiliary1 through Auxiliary5 are five independent text keys. An empty one reads as
        /// null, so a caller must test for null rather than "".
        /// </summary>
        public string Auxiliary1
        {
            get { if (GetValue("Auxiliary1") != null && GetValue("Auxiliary1") != "") return GetValue("Auxiliary1"); else return null; }
            set { SetValue("Auxiliary1", value); }
        }

        public string Auxiliary2
        {
            get { if (GetValue("Auxiliary2") != null && GetValue("Auxiliary2") != "") return GetValue("Auxiliary2"); else return null; }
            set { SetValue("Auxiliary2", value); }
        }

        public string Auxiliary3
        {
            get { if (GetValue("Auxiliary3") != null && GetValue("Auxiliary3") != "") return GetValue("Auxiliary3"); else return null; }
            set { SetValue("Auxiliary3", value); }
        }

        public string Auxiliary4
        {
            get { if (GetValue("Auxiliary4") != null && GetValue("Auxiliary4") != "") return GetValue("Auxiliary4"); else return null; }
            set { SetValue("Auxiliary4", value); }
        }

        public string Auxiliary5
        {
            get { if (GetValue("Auxiliary5") != null && GetValue("Auxiliary5") != "") return GetValue("Auxiliary5"); else return null; }
            set { SetValue("Auxiliary5", value); }
        }

        public string CashFlowCode
        {
            get { if (GetValue("CashFlowCode") != null && GetValue("CashFlowCode") != "") return GetValue("CashFlowCode"); else return null; }
            set { SetValue("CashFlowCode", value); }
        }

        public string PaymentMethod
        {
            get { if (GetValue("PaymentMethod") != null && GetValue("PaymentMethod") != "") return GetValue("PaymentMethod"); else return null; }
            set { SetValue("PaymentMethod", value); }
        }

        /// <summary>
        /// The IsAux flags are ints, not bools: any stored integer, such as 2, reads back as 2, and
        /// only an absent or empty key becomes 0.
        /// </summary>
        public int IsAuxCust
        {
            get { if (GetValue("IsAuxCust") != null && GetValue("IsAuxCust") != "") return Convert.ToInt32(GetValue("IsAuxCust")); else return 0; }
            set { SetValue("IsAuxCust", value.ToString()); }
        }

        public int IsAuxRoom
        {
            get { if (GetValue("IsAuxRoom") != null && GetValue("IsAuxRoom") != "") return Convert.ToInt32(GetValue("IsAuxRoom")); else return 0; }
            set { SetValue("IsAuxRoom", value.ToString()); }
        }

        public int IsAuxPeriod
        {
            get { if (GetValue("IsAuxPeriod") != null && GetValue("IsAuxPeriod") != "") return Convert.ToInt32(GetValue("IsAuxPeriod")); else return 0; }
            set { SetValue("IsAuxPeriod", value.ToString()); }
        }

        public int IsAuxDetail
        {
            get { if (GetValue("IsAuxDetail") != null && GetValue("IsAuxDetail") != "") return Convert.ToInt32(GetValue("IsAuxDetail")); else return 0; }
            set { SetValue("IsAuxDetail", value.ToString()); }
        }

        /// <summary>
        /// Same int handling as the IsAux flags: "1" reads as 1, and "" or a missing key reads as
        /// 0.
        /// </summary>
        public int IsComm
        {
            get { if (GetValue("IsComm") != null && GetValue("IsComm") != "") return Convert.ToInt32(GetValue("IsComm")); else return 0; }
            set { SetValue("IsComm", value.ToString()); }
        }

        public decimal ServiceChargeRate
        {
            // Parsed with Convert.ToDecimal under the current culture. 0.06m is stored as "0.06"
            // and reads back as 0.06, while an unset rate reads as 0, the same as a zero rate.
            get { if (GetValue("ServiceChargeRate") != null && GetValue("ServiceChargeRate") != "") return Convert.ToDecimal(GetValue("ServiceChargeRate")); else return 0; }
            set { SetValue("ServiceChargeRate", value.ToString()); }
        }

        /// <summary>
        /// Text, read independently of ServiceChargeRate; an empty value comes back as null
        /// whatever the rate is.
        /// </summary>
        public string RateSubjCode
        {
            get { if (GetValue("RateSubjCode") != null && GetValue("RateSubjCode") != "") return GetValue("RateSubjCode"); else return null; }
            set { SetValue("RateSubjCode", value); }
        }

        /// <summary>
        /// Kept as text with no parsing; any string stored comes back unchanged unless it is empty.
        /// </summary>
        public string AuxYear
        {
            get { if (GetValue("AuxYear") != null && GetValue("AuxYear") != "") return GetValue("AuxYear"); else return null; }
            set { SetValue("AuxYear", value); }
        }

        public string AuxTax
        {
            get { if (GetValue("AuxTax") != null && GetValue("AuxTax") != "") return GetValue("AuxTax"); else return null; }
            set { SetValue("AuxTax", value); }
        }

        public string AuxCostType
        {
            get { if (GetValue("AuxCostType") != null && GetValue("AuxCostType") != "") return GetValue("AuxCostType"); else return null; }
            set { SetValue("AuxCostType", value); }
        }

        /// <summary>
        /// A separate key from AuxCostType; setting one leaves the other as it was.
        /// </summary>
        public string AuxCostType3
        {
            get { if (GetValue("AuxCostType3") != null && GetValue("AuxCostType3") != "") return GetValue("AuxCostType3"); else return null; }
            set { SetValue("AuxCostType3", value); }
        }

        public int IsAuxBuild
        {
            // A non-integer stored value throws FormatException on read, as with the other int
            // flags.
            get { if (GetValue("IsAuxBuild") != null && GetValue("IsAuxBuild") != "") return Convert.ToInt32(GetValue("IsAuxBuild")); else return 0; }
            set { SetValue("IsAuxBuild", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
