// ELBELIA Model class: a row of Tb_CM_CostWorkFlow
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_CostWorkFlow.</summary>
    [Serializable]
    public class Tb_CM_CostWorkFlow
    {
        public string CostCategory { get; set; }
        public string Id { get; set; }
        public string Remark { get; set; }
        public string TypeCode { get; set; }
        public string ContractId { get; set; }
        public string WorkFlowId { get; set; }
        public string SupplierType { get; set; }
        public string LoanType { get; set; }
        public string PaymentType { get; set; }
        /// <summary>
        /// HaveChargePlan, SupplierType, LoanType and PaymentType are strings, so this class does
        /// not fix their allowed values.
        /// </summary>
        public string HaveChargePlan { get; set; }
        /// <summary>
        /// The eight money bounds come in Start and End pairs of nullable decimals, so a null bound
        /// stays distinct from 0, and nothing here checks that a Start is not above its End.
        /// </summary>
        public decimal? ContractMoneyStart { get; set; }
        public decimal? ContractMoneyEnd { get; set; }
        public decimal? PlanMoneyStart { get; set; }
        public decimal? PlanMoneyEnd { get; set; }
        public decimal? PaymentMoneyStart { get; set; }
        public decimal? PaymentMoneyEnd { get; set; }
        public decimal? LoanMoneyStart { get; set; }
        public decimal? LoanMoneyEnd { get; set; }
        /// <summary>
        /// IsDelete is nullable, so an unset value reads null rather than 0.
        /// </summary>
        public int? IsDelete { get; set; }
    }
}
