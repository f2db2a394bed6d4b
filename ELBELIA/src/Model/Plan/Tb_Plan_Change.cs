/*
 * Serializable Tb_Plan_Change row holding the changed content, cost, dates, node and target for
 * one plan detail, plus its AuditingState.
 */
using System;

namespace ELBELIA.Model.Plan
{
    /// <summary>A row of table Tb_Plan_Change.</summary>
    [Serializable]
    public class Tb_Plan_Change
    {
        public string Id { get; set; }
        public string AuditingState { get; set; }
        public string ChangePlanContent { get; set; }
        public decimal? ChangePlanCost { get; set; }
        /// <summary>
        /// ChangePlanEndTime and ChangePlanStartTime are nullable and independent; nothing checks
        /// that the start comes before the end.
        /// </summary>
        public DateTime? ChangePlanEndTime { get; set; }
        public string ChangePlanExplain { get; set; }
        public string ChangePlanNode { get; set; }
        public DateTime? ChangePlanStartTime { get; set; }
        public string ChangeTarget { get; set; }
        public string DetailId { get; set; }
        public string PlanId { get; set; }
    }
}
