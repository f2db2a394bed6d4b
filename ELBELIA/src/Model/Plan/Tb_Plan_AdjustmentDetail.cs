/*
 * Serializable Tb_Plan_AdjustmentDetail row that keeps a plan detail's current values beside its
 * This-prefixed changed values, for example PlanCost with ThisChangePlanCost and PlanStartTime
 * with ThisPlanStartTime.
 */
using System;

namespace ELBELIA.Model.Plan
{
    /// <summary>A row of table Tb_Plan_AdjustmentDetail.</summary>
    [Serializable]
    public class Tb_Plan_AdjustmentDetail
    {
        public string AdjustmentDetailID { get; set; }
        /// <summary>
        /// String key of the same type as Tb_Plan_Adjustment.AdjustmentID; this class enforces no
        /// link between them.
        /// </summary>
        public string AdjustmentID { get; set; }
        public string ChangeReson { get; set; }
        public string ChangeType { get; set; }
        public decimal? GetCost { get; set; }
        public string ImportantPlan { get; set; }
        public DateTime? InputTime { get; set; }
        /// <summary>
        /// IsClose and IsComplete are strings here, not nullable ints like IsDelete in other rows.
        /// </summary>
        public string IsClose { get; set; }
        public string IsComplete { get; set; }
        /// <summary>
        /// Stored on its own; no member derives PlanAdjustValue from PlanCost and
        /// ThisChangePlanCost.
        /// </summary>
        public decimal? PlanAdjustValue { get; set; }
        public string PlanAssigned { get; set; }
        public decimal? PlanCost { get; set; }
        public string PlanDetailID { get; set; }
        public DateTime? PlanEndTime { get; set; }
        public string PlanID { get; set; }
        public string PlanMonth { get; set; }
        public string PlanName { get; set; }
        public DateTime? PlanStartTime { get; set; }
        public string PlanType { get; set; }
        public string PlanTypeName { get; set; }
        public string PlanYear { get; set; }
        public string RelationPlan { get; set; }
        public int? Sort { get; set; }
        public string Target { get; set; }
        public string ThisChangePlanContent { get; set; }
        public decimal? ThisChangePlanCost { get; set; }
        public string ThisChangePlanExplain { get; set; }
        public string ThisChangePlanNode { get; set; }
        public string ThisChangeTarget { get; set; }
        public string ThisConnectBudgetProject { get; set; }
        public string ThisConnectBudgetWay { get; set; }
        /// <summary>
        /// A string flag, unlike the nullable int IsConnectBudget of Tb_Plan_PlanListDetail.
        /// </summary>
        public string ThisIsConnectBudget { get; set; }
        public DateTime? ThisPlanEndTime { get; set; }
        public DateTime? ThisPlanStartTime { get; set; }
    }
}
