/*
 * Serializable Tb_Plan_IssueList row for one issue: who added it and when, its cycle, month, year
 * and theme, its audit status and its work-start data.
 */
using System;

namespace ELBELIA.Model.Plan
{
    /// <summary>A row of table Tb_Plan_IssueList.</summary>
    [Serializable]
    public class Tb_Plan_IssueList
    {
        public string IssueId { get; set; }
        public string AddPId { get; set; }
        public DateTime? AddTime { get; set; }
        public string AuditStatus { get; set; }
        public int? IsDelete { get; set; }
        public string PlanCycle { get; set; }
        public string PlanMonth { get; set; }
        public string PlanTheme { get; set; }
        public string PlanYear { get; set; }
        public string Remark { get; set; }
        public string SelUserCode { get; set; }
        /// <summary>
        /// Null until a work-start date is set; AddTime is the only other date here.
        /// </summary>
        public DateTime? WorkStartDate { get; set; }
        public string WorkStartUserCode { get; set; }
    }
}
