/*
 * Exposes one wide record as typed properties over the key/value text store of
 * ExtensibleObjectBase, with every property using its own name as the key. LiveID, CustID and
 * RoomID read as Int64. PurchaseArea and PropertyArea read as decimal. LiveType and the flag-like
 * IsActive, IsDelLive, IsDebts and IsSale read as Int32. Each of these reads as 0 when its value
 * is missing or empty. The remaining properties, including all bank and date-like values, are kept
 * and returned as raw text, with empty text read as null. The class itself enforces no ranges,
 * formats or relations between fields.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRCustomerLive : ExtensibleObjectBase
    {
        public TbHSPRCustomerLive()
        {
        }

        /// <summary>
        /// This is the runtime serialization constructor. Restoring the values is left to the base
        /// Deserialize.
        /// </summary>
        public TbHSPRCustomerLive(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long LiveID
        {
            // A missing or empty LiveID reads as 0, the same as one set to 0. Non-numeric text
            // throws FormatException.
            get { if (GetValue("LiveID") != null && GetValue("LiveID") != "") return Convert.ToInt64(GetValue("LiveID")); else return 0; }
            set { SetValue("LiveID", value.ToString()); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// SubmitTime, FittingTime, StayTime, ChargingTime, ChargeTime, StartDate, EndDate and
        /// ReletDate are never parsed, so their format is whatever the caller stored.
        /// </summary>
        public string SubmitTime
        {
            get { if (GetValue("SubmitTime") != null && GetValue("SubmitTime") != "") return GetValue("SubmitTime"); else return null; }
            set { SetValue("SubmitTime", value); }
        }

        public string FittingTime
        {
            get { if (GetValue("FittingTime") != null && GetValue("FittingTime") != "") return GetValue("FittingTime"); else return null; }
            set { SetValue("FittingTime", value); }
        }

        public string StayTime
        {
            get { if (GetValue("StayTime") != null && GetValue("StayTime") != "") return GetValue("StayTime"); else return null; }
            set { SetValue("StayTime", value); }
        }

        public string ContractSign
        {
            get { if (GetValue("ContractSign") != null && GetValue("ContractSign") != "") return GetValue("ContractSign"); else return null; }
            set { SetValue("ContractSign", value); }
        }

        public decimal PurchaseArea
        {
            // Formatting and parsing both use the current culture. For example, 12.50m is stored
            // as "12.50" under a culture using '.' and reads back as 12.50m, keeping its scale,
            // but only under a culture that parses that text the same way.
            get { if (GetValue("PurchaseArea") != null && GetValue("PurchaseArea") != "") return Convert.ToDecimal(GetValue("PurchaseArea")); else return 0; }
            set { SetValue("PurchaseArea", value.ToString()); }
        }

        public decimal PropertyArea
        {
            // PropertyArea follows the same rules as PurchaseArea. Unset reads as 0, and nothing
            // ties it to PurchaseArea.
            get { if (GetValue("PropertyArea") != null && GetValue("PropertyArea") != "") return Convert.ToDecimal(GetValue("PropertyArea")); else return 0; }
            set { SetValue("PropertyArea", value.ToString()); }
        }

        public string RightsSign
        {
            get { if (GetValue("RightsSign") != null && GetValue("RightsSign") != "") return GetValue("RightsSign"); else return null; }
            set { SetValue("RightsSign", value); }
        }

        public string BankName
        {
            get { if (GetValue("BankName") != null && GetValue("BankName") != "") return GetValue("BankName"); else return null; }
            set { SetValue("BankName", value); }
        }

        /// <summary>
        /// BankIDs, BankAccount, BankNo and the other bank values are stored as text. Digit strings
        /// such as "0012" therefore keep their leading zeros and are never range-checked.
        /// </summary>
        public string BankIDs
        {
            get { if (GetValue("BankIDs") != null && GetValue("BankIDs") != "") return GetValue("BankIDs"); else return null; }
            set { SetValue("BankIDs", value); }
        }

        public string BankAccount
        {
            get { if (GetValue("BankAccount") != null && GetValue("BankAccount") != "") return GetValue("BankAccount"); else return null; }
            set { SetValue("BankAccount", value); }
        }

        public string BankAgreement
        {
            get { if (GetValue("BankAgreement") != null && GetValue("BankAgreement") != "") return GetValue("BankAgreement"); else return null; }
            set { SetValue("BankAgreement", value); }
        }

        public string BankCode
        {
            get { if (GetValue("BankCode") != null && GetValue("BankCode") != "") return GetValue("BankCode"); else return null; }
            set { SetValue("BankCode", value); }
        }

        public string BankNo
        {
            get { if (GetValue("BankNo") != null && GetValue("BankNo") != "") return GetValue("BankNo"); else return null; }
            set { SetValue("BankNo", value); }
        }

        public string BankProvince
        {
            get { if (GetValue("BankProvince") != null && GetValue("BankProvince") != "") return GetValue("BankProvince"); else return null; }
            set { SetValue("BankProvince", value); }
        }

        public string BankCity
        {
            get { if (GetValue("BankCity") != null && GetValue("BankCity") != "") return GetValue("BankCity"); else return null; }
            set { SetValue("BankCity", value); }
        }

        public string BankInfo
        {
            get { if (GetValue("BankInfo") != null && GetValue("BankInfo") != "") return GetValue("BankInfo"); else return null; }
            set { SetValue("BankInfo", value); }
        }

        public string BankPaperName
        {
            get { if (GetValue("BankPaperName") != null && GetValue("BankPaperName") != "") return GetValue("BankPaperName"); else return null; }
            set { SetValue("BankPaperName", value); }
        }

        public string BankPaperCode
        {
            get { if (GetValue("BankPaperCode") != null && GetValue("BankPaperCode") != "") return GetValue("BankPaperCode"); else return null; }
            set { SetValue("BankPaperCode", value); }
        }

        /// <summary>
        /// BankMobilePhone is a plain string, and its format is not checked.
        /// </summary>
        public string BankMobilePhone
        {
            get { if (GetValue("BankMobilePhone") != null && GetValue("BankMobilePhone") != "") return GetValue("BankMobilePhone"); else return null; }
            set { SetValue("BankMobilePhone", value); }
        }

        public string BankCustCode
        {
            get { if (GetValue("BankCustCode") != null && GetValue("BankCustCode") != "") return GetValue("BankCustCode"); else return null; }
            set { SetValue("BankCustCode", value); }
        }

        public long RoomID
        {
            // RoomID is read as Int64, and unset reads as 0.
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public int LiveType
        {
            // LiveType is an integer code read with Convert.ToInt32. Unset reads as 0, the same as
            // a stored "0".
            get { if (GetValue("LiveType") != null && GetValue("LiveType") != "") return Convert.ToInt32(GetValue("LiveType")); else return 0; }
            set { SetValue("LiveType", value.ToString()); }
        }

        public string StayType
        {
            // StayType is text, unlike LiveType, so it comes back exactly as stored.
            get { if (GetValue("StayType") != null && GetValue("StayType") != "") return GetValue("StayType"); else return null; }
            set { SetValue("StayType", value); }
        }

        public string ChargingTime
        {
            get { if (GetValue("ChargingTime") != null && GetValue("ChargingTime") != "") return GetValue("ChargingTime"); else return null; }
            set { SetValue("ChargingTime", value); }
        }

        public string ChargeCause
        {
            get { if (GetValue("ChargeCause") != null && GetValue("ChargeCause") != "") return GetValue("ChargeCause"); else return null; }
            set { SetValue("ChargeCause", value); }
        }

        public string ChargeTime
        {
            get { if (GetValue("ChargeTime") != null && GetValue("ChargeTime") != "") return GetValue("ChargeTime"); else return null; }
            set { SetValue("ChargeTime", value); }
        }

        public string PropertyUses
        {
            get { if (GetValue("PropertyUses") != null && GetValue("PropertyUses") != "") return GetValue("PropertyUses"); else return null; }
            set { SetValue("PropertyUses", value); }
        }

        public string StartDate
        {
            get { if (GetValue("StartDate") != null && GetValue("StartDate") != "") return GetValue("StartDate"); else return null; }
            set { SetValue("StartDate", value); }
        }

        /// <summary>
        /// EndDate is returned as text. Nothing here compares it with StartDate or ReletDate.
        /// </summary>
        public string EndDate
        {
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        public string ReletDate
        {
            get { if (GetValue("ReletDate") != null && GetValue("ReletDate") != "") return GetValue("ReletDate"); else return null; }
            set { SetValue("ReletDate", value); }
        }

        public int IsActive
        {
            // IsActive reads as 0 when unset, so an unset record and one set to 0 look the same.
            // Any stored integer, not only 0 or 1, is accepted.
            get { if (GetValue("IsActive") != null && GetValue("IsActive") != "") return Convert.ToInt32(GetValue("IsActive")); else return 0; }
            set { SetValue("IsActive", value.ToString()); }
        }

        public int IsDelLive
        {
            // IsDelLive, IsDebts and IsSale follow the same Int32 rule. A missing value reads as
            // 0, and values written through the setters always parse.
            get { if (GetValue("IsDelLive") != null && GetValue("IsDelLive") != "") return Convert.ToInt32(GetValue("IsDelLive")); else return 0; }
            set { SetValue("IsDelLive", value.ToString()); }
        }

        public int IsDebts
        {
            get { if (GetValue("IsDebts") != null && GetValue("IsDebts") != "") return Convert.ToInt32(GetValue("IsDebts")); else return 0; }
            set { SetValue("IsDebts", value.ToString()); }
        }

        public int IsSale
        {
            // IsSale is stored as its ToString text. Setting it to 1 stores "1", which reads back
            // as 1.
            get { if (GetValue("IsSale") != null && GetValue("IsSale") != "") return Convert.ToInt32(GetValue("IsSale")); else return 0; }
            set { SetValue("IsSale", value.ToString()); }
        }
    }
}
