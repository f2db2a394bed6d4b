/*
 * Serializable Tb_CM_PlanCharge_Approve row for one payment approval line, holding contract
 * figures, declared, agreed and paid amounts, and the plan ids it belongs to.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_CM_PlanCharge_Approve.</summary>
    [Serializable]
    public class Tb_CM_PlanCharge_Approve
    {
        public string PcId { get; set; }
        /// <summary>
        /// AgreeMoney, DeclareMoney, PayMoney, PayedMoney and ContractPayedMoney are independent
        /// nullable decimals; no member computes one from another.
        /// </summary>
        public decimal? AgreeMoney { get; set; }
        public string CId { get; set; }
        public string CapitalPlanFrom { get; set; }
        public string ChId { get; set; }
        public string CommId { get; set; }
        public decimal? ContractMoney { get; set; }
        public string ContractName { get; set; }
        public string ContractNo { get; set; }
        public decimal? ContractPayedMoney { get; set; }
        public string CostId { get; set; }
        public string CsId { get; set; }
        public decimal? DeclareMoney { get; set; }
        public string DepCode { get; set; }
        /// <summary>
        /// A string of the same type as PcId; this class enforces no link between them.
        /// </summary>
        public string ParentId { get; set; }
        public string PayDepCode { get; set; }
        public decimal? PayMoney { get; set; }
        /// <summary>
        /// A DateTime?, so the month is held as a full date value.
        /// </summary>
        public DateTime? PayMonth { get; set; }
        public string PayType { get; set; }
        public decimal? PayedMoney { get; set; }
        public string PlanDetailId { get; set; }
        public string PlanId { get; set; }
        public decimal? Rate { get; set; }
        public string Schedule { get; set; }
        public string SelUserCode { get; set; }
    }
}
