/*
 * Serializable Tb_Plan_IssueDetail row for one detail under an IssueId; its members match those of
 * Tb_Plan_PlanListDetail, except that it has IssueId, DistributeName and RemindDate where that
 * class has PlanAssigned and PlanId.
 */
using System;

namespace ELBELIA.Model.Plan
{
    /// <summary>A row of table Tb_Plan_IssueDetail.</summary>
    [Serializable]
    public class Tb_Plan_IssueDetail
    {
        public string DetailId { get; set; }
        public string AddPId { get; set; }
        public DateTime? AddTime { get; set; }
        public string AssistMan { get; set; }
        public string ConnectBudgetProject { get; set; }
        public string ConnectBudgetWay { get; set; }
        public string DistributeName { get; set; }
        /// <summary>
        /// GetCost and PlanCost are separate nullable decimals; nothing keeps one within the other.
        /// </summary>
        public decimal? GetCost { get; set; }
        public int? ImportantPlan { get; set; }
        public string ImportantPlanTitlen { get; set; }
        public string ImportantPlanTitlenId { get; set; }
        /// <summary>
        /// IsClose is a string, while IsConnectBudget and IsDelete are nullable ints, so the flags
        /// do not share one type.
        /// </summary>
        public string IsClose { get; set; }
        public int? IsConnectBudget { get; set; }
        public int? IsDelete { get; set; }
        public string IssueId { get; set; }
        public string PayDepCode { get; set; }
        public string PlanCoding { get; set; }
        public string PlanContent { get; set; }
        public decimal? PlanCost { get; set; }
        public DateTime? PlanEndTime { get; set; }
        public string PlanExplain { get; set; }
        public string PlanMonth { get; set; }
        public string PlanName { get; set; }
        public string PlanNode { get; set; }
        public string PlanRemark { get; set; }
        public string PlanSource { get; set; }
        public DateTime? PlanStartTime { get; set; }
        public string PlanType { get; set; }
        public string PlanYear { get; set; }
        /// <summary>
        /// Point and Rate are nullable decimals with no range enforced.
        /// </summary>
        public decimal? Point { get; set; }
        public decimal? Rate { get; set; }
        /// <summary>
        /// Held as text, unlike the DateTime? values PlanStartTime and PlanEndTime.
        /// </summary>
        public string RemindDate { get; set; }
        public int? Sort { get; set; }
        public string Target { get; set; }
    }
}
