/*
 * Serializable Tb_Plan_Adjustment row of string codes and text, nullable cost decimals, nullable
 * dates and an IsDelete flag, all stored as set.
 */
using System;

namespace ELBELIA.Model.Plan
{
    /// <summary>A row of table Tb_Plan_Adjustment.</summary>
    [Serializable]
    public class Tb_Plan_Adjustment
    {
        public string AdjustmentID { get; set; }
        public string AuditingState { get; set; }
        public string BlameDepCode { get; set; }
        public string BlamePId { get; set; }
        public string BudgetAdjustType { get; set; }
        /// <summary>
        /// EarlyStageCostAdjust, PlanCostInitial and ThisCostAdjust are independent; no member
        /// totals or checks them.
        /// </summary>
        public decimal? EarlyStageCostAdjust { get; set; }
        public DateTime? InputTime { get; set; }
        public int? IsDelete { get; set; }
        public string LastOperatorUser { get; set; }
        public string Memo { get; set; }
        public decimal? PlanCostInitial { get; set; }
        /// <summary>
        /// PlanCycle, PlanMonth and PlanYear are strings, so no range or date check applies to
        /// them.
        /// </summary>
        public string PlanCycle { get; set; }
        public string PlanID { get; set; }
        public string PlanMonth { get; set; }
        public string PlanNO { get; set; }
        public string PlanTheme { get; set; }
        public string PlanYear { get; set; }
        public decimal? ThisCostAdjust { get; set; }
        public DateTime? UpdateTime { get; set; }
    }
}
