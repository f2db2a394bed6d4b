// ELBELIA Model class: a row of Tb_Renting_TreatyPlaning
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Renting
{
    /// <summary>Row of table Tb_Renting_TreatyPlaning.</summary>
    [Serializable]
    public class Tb_Renting_TreatyPlaning
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        /// <summary>
        /// CommID is a non-nullable int here, so a new instance holds 0 until it is set;
        /// Tb_Renting_RentalContractRoom stores CommID as a string, so matching the two needs a
        /// conversion.
        /// </summary>
        public int CommID { get; set; }
        public string ID { get; set; }
        public int? IsDelete { get; set; }
        public string TreatyPlaningType { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        /// <summary>
        /// DelTime is typed string, unlike the DateTime? AddTime and UpdateTime, so ordering or
        /// comparing it as a date needs parsing first.
        /// </summary>
        public string DelTime { get; set; }
        public string DelUserId { get; set; }
        public string ChargeCalculation { get; set; }
        public string CalculationMethod { get; set; }
        public string ChargeUnit { get; set; }
        public string GuaranteeAmountCollectionWay { get; set; }
        public string ChargingMode { get; set; }
        public string RentCostItemID { get; set; }
        public string DepositCostItemID { get; set; }
        public decimal? ContractPeriod { get; set; }
        public decimal? ContPeriod { get; set; }
        public decimal? ChargeStandard { get; set; }
        public decimal? GuaranteeAmount { get; set; }
        public decimal? BusinessRoyaltyRatio { get; set; }
        public decimal? BusinessRoyaltyRaiseAmount { get; set; }
        public decimal? ContractDepositPrice { get; set; }
        public decimal? ContractDelinAmountStandard { get; set; }
        public int? ContractPeriodDay { get; set; }
        public int? DiscountDays { get; set; }
        /// <summary>
        /// These int? fields stay null unless set. Tb_Renting_TreatyPlaningExamine declares
        /// ContractDelinBeginDay and ContractDelinBeginMonth as plain int, so copying them there
        /// needs a rule for null: an explicit cast of a null int? throws InvalidOperationException,
        /// while GetValueOrDefault() gives 0.
        /// </summary>
        public int? ContractDelinBeginDay { get; set; }
        public int? ContractDelinBeginMonth { get; set; }
    }
}
