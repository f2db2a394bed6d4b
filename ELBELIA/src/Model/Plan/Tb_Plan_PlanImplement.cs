/*
 * Serializable Tb_Plan_PlanImplement row tying an ImpId to a PlanId and a DetailId, with an audit
 * state, a closed flag and add data.
 */
using System;

namespace ELBELIA.Model.Plan
{
    /// <summary>A row of table Tb_Plan_PlanImplement.</summary>
    [Serializable]
    public class Tb_Plan_PlanImplement
    {
        public string ImpId { get; set; }
        public string AddPId { get; set; }
        public DateTime? AddTime { get; set; }
        public string AuditingState { get; set; }
        public string DetailId { get; set; }
        public string IsClose { get; set; }
        public string PlanId { get; set; }
    }
}
