// ELBELIA Model class: a row of Tb_Renting_ContractRoyalty
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Renting
{
    /// <summary>Row of table Tb_Renting_ContractRoyalty.</summary>
    [Serializable]
    public class Tb_Renting_ContractRoyalty
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        /// <summary>
        /// AuditStatus is a string rather than the ContractAuditStatus enum type, so any conversion
        /// between the two goes through text.
        /// </summary>
        public string AuditStatus { get; set; }
        public int? IsDelete { get; set; }
        public string OrganCode { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public DateTime? WorkStartDate { get; set; }
        public string WorkStartUserCode { get; set; }
        /// <summary>
        /// ContID and ContractID are both strings, and nothing in this class relates one to the
        /// other.
        /// </summary>
        public string ContID { get; set; }
        public string ContractID { get; set; }
        public string ContractSign { get; set; }
        public string ContractType { get; set; }
        /// <summary>
        /// DelTime is a string while AddTime and UpdateTime are nullable DateTime, so DelTime must
        /// be parsed before any date comparison.
        /// </summary>
        public string DelTime { get; set; }
        public string DelUserId { get; set; }
        public string ID { get; set; }
        public string CustID { get; set; }
        public string ChargeCalculation { get; set; }
        public string CalculationMethod { get; set; }
        public string DelinType { get; set; }
        public string CommID { get; set; }
        public string RoomID { get; set; }
        public string CostID { get; set; }
        public string Remark { get; set; }
        public string GuaranteeAmountCollectionWay { get; set; }
        /// <summary>
        /// DelinRates is a nullable decimal with no bound set here.
        /// </summary>
        public decimal? DelinRates { get; set; }
        public decimal? ContPeriod { get; set; }
        public decimal? GuaranteeAmount { get; set; }
        /// <summary>
        /// BusinessRoyaltyRatio and BusinessRoyaltyRaiseAmount have the same names and types as in
        /// Tb_Renting_RentalContract, so they copy across without conversion.
        /// </summary>
        public decimal? BusinessRoyaltyRatio { get; set; }
        public decimal? BusinessRoyaltyRaiseAmount { get; set; }
        public decimal? BusinessIncome { get; set; }
        public decimal? EstimatedIncome { get; set; }
        /// <summary>
        /// The receivable amounts are stored values and are not computed from GuaranteeAmount or
        /// the royalty fields, so the two can disagree if only one is changed.
        /// </summary>
        public decimal? ReceivableGuaranteeAmount { get; set; }
        public decimal? ReceivableRoyaltyAmount { get; set; }
        public decimal? Amount { get; set; }
        /// <summary>
        /// DelinDay and DelinDelay are nullable ints with no range check.
        /// </summary>
        public int? DelinDay { get; set; }
        public int? DelinDelay { get; set; }
        /// <summary>
        /// BeginDate, EndDate and DueDate are nullable and are not checked against each other.
        /// </summary>
        public DateTime? BeginDate { get; set; }
        public DateTime? EndDate { get; set; }
        public DateTime? DueDate { get; set; }
    }
}
