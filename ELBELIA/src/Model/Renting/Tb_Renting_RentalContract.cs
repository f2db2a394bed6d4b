// ELBELIA Model class: a row of Tb_Renting_RentalContract
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Renting
{
    /// <summary>Row of table Tb_Renting_RentalContract.</summary>
    [Serializable]
    public class Tb_Renting_RentalContract
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        /// <summary>
        /// AuditStatus is a string rather than the ContractAuditStatus enum type, so any conversion
        /// between the two goes through text.
        /// </summary>
        public string AuditStatus { get; set; }
        public int? IsDelete { get; set; }
        /// <summary>
        /// IsFormalSignUp and IsModelContract are strings rather than bools, so checks on them
        /// compare text.
        /// </summary>
        public string IsFormalSignUp { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public DateTime? WorkStartDate { get; set; }
        public string WorkStartUserCode { get; set; }
        /// <summary>
        /// CommID is a string here but a long in Tb_Renting_PotentialCustomers and an int in the
        /// product analysis rows, so moving it between these classes needs parsing or formatting.
        /// </summary>
        public string CommID { get; set; }
        /// <summary>
        /// DelTime is a string while AddTime and UpdateTime are nullable DateTime, so DelTime must
        /// be parsed before date comparisons.
        /// </summary>
        public string DelTime { get; set; }
        public string DelUserId { get; set; }
        public string ID { get; set; }
        public string OrganCode { get; set; }
        public string SignUpAddress { get; set; }
        public DateTime? SignUpTime { get; set; }
        public string ContractCategory { get; set; }
        public string ContractType { get; set; }
        public string ContractSign { get; set; }
        public string TreatyPlaningType { get; set; }
        public string ContractName { get; set; }
        public string LeaserCall { get; set; }
        public string LeaserName { get; set; }
        public string LeaserID { get; set; }
        public string LeaserPaperName { get; set; }
        public string LeaserPaperCode { get; set; }
        public string LeaserRegAddr { get; set; }
        public string LeaserPostCode { get; set; }
        public string LeaserLegalPeople { get; set; }
        public string LeaserConnectpeople { get; set; }
        public string LeaserConnectTel { get; set; }
        public string TenantryCall { get; set; }
        public string TenantryCustName { get; set; }
        /// <summary>
        /// TenantryCustID is a string, while CustID in Tb_Renting_PotentialCustomers is an int, so
        /// matching them needs a conversion.
        /// </summary>
        public string TenantryCustID { get; set; }
        public string TenantryPaperName { get; set; }
        public string TenantryPaperCode { get; set; }
        public string TenantryLiveAddr { get; set; }
        public string TenantryPostCode { get; set; }
        public string TenantryLegalPeople { get; set; }
        public string TenantryConnectpeople { get; set; }
        public string TenantryConnectTel { get; set; }
        public string TenantryPreferentialPolicy { get; set; }
        public string TenantryPreferentialPolicyIdCode { get; set; }
        public string RoomNames { get; set; }
        public string RoomIDs { get; set; }
        public string RoomAddr { get; set; }
        public string RoomDis { get; set; }
        public string RoomPurpose { get; set; }
        public string ChargeCalculation { get; set; }
        public string CalculationMethod { get; set; }
        /// <summary>
        /// Each CostUnit string pairs by name with a nullable CostStandard decimal below, for
        /// example WaterCostUnit with WaterCostStandard. Nothing enforces that both members of a
        /// pair are set together.
        /// </summary>
        public string ChargeUnit { get; set; }
        public string PropertyManageCostUnit { get; set; }
        public string WaterCostUnit { get; set; }
        public string ElectricCostUnit { get; set; }
        public string GasCostUnit { get; set; }
        public string AirConditionerCostUnit { get; set; }
        public string HeatSupplyCostUnit { get; set; }
        public string WasteTransportCostUnit { get; set; }
        public string GuaranteeAmountCollectionWay { get; set; }
        public string ChargingMode { get; set; }
        public string PaymentMethod { get; set; }
        public string IsModelContract { get; set; }
        public string ModelContractSource { get; set; }
        public string ModelUpdateContent { get; set; }
        public string ContractDescribe { get; set; }
        public string ContractDis { get; set; }
        public string Remark { get; set; }
        public string DutyDepCode { get; set; }
        public string DutyUserCode { get; set; }
        /// <summary>
        /// DepositCostItemID and DepositAmount are separate values, and nothing here requires one
        /// when the other is set.
        /// </summary>
        public string DepositCostItemID { get; set; }
        /// <summary>
        /// ContractPeriod and ContPeriod are both nullable decimals. Nothing here keeps them equal
        /// or derives one from the other.
        /// </summary>
        public decimal? ContractPeriod { get; set; }
        public decimal? ContPeriod { get; set; }
        /// <summary>
        /// RoomBuildArea and RoomChargeArea are independent nullable decimals with no check that
        /// one stays within the other.
        /// </summary>
        public decimal? RoomBuildArea { get; set; }
        public decimal? RoomChargeArea { get; set; }
        public decimal? ChargeStandard { get; set; }
        public decimal? PropertyManageCostStandard { get; set; }
        public decimal? WaterCostStandard { get; set; }
        public decimal? ElectricCostStandard { get; set; }
        public decimal? GasCostStandard { get; set; }
        public decimal? AirConditionerCostStandard { get; set; }
        public decimal? HeatSupplyCostStandard { get; set; }
        public decimal? WasteTransportCostStandard { get; set; }
        /// <summary>
        /// GuaranteeAmount, BusinessRoyaltyRatio and BusinessRoyaltyRaiseAmount have the same names
        /// and types as in Tb_Renting_ContractRoyalty, so they copy across without conversion.
        /// </summary>
        public decimal? GuaranteeAmount { get; set; }
        public decimal? BusinessRoyaltyRatio { get; set; }
        public decimal? BusinessRoyaltyRaiseAmount { get; set; }
        public decimal? DepositAmount { get; set; }
        /// <summary>
        /// ContractNumber, ContractPaperNumber and AdjunctNumber are nullable ints with no range
        /// check.
        /// </summary>
        public int? ContractNumber { get; set; }
        public int? ContractPaperNumber { get; set; }
        public int? AdjunctNumber { get; set; }
        /// <summary>
        /// ContractSignBeginTime and ContractSignEndTime are nullable, and nothing checks that the
        /// begin time comes before the end time.
        /// </summary>
        public DateTime? ContractSignBeginTime { get; set; }
        public DateTime? ContractSignEndTime { get; set; }
        /// <summary>
        /// ContractRemindOfExpiraTimetion is a nullable date with no check that it falls before
        /// ContractSignEndTime.
        /// </summary>
        public DateTime? ContractRemindOfExpiraTimetion { get; set; }
        /// <summary>
        /// Each delivery and rent window is a pair of nullable dates, and none of these pairs is
        /// checked for order or against the signing window.
        /// </summary>
        public DateTime? RoomDeliveryBeginTime { get; set; }
        public DateTime? RoomDeliveryEndTime { get; set; }
        public DateTime? RentBeginTime { get; set; }
        public DateTime? RentEndTime { get; set; }
    }
}
