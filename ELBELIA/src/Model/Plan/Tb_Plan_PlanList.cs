using System;

namespace ELBELIA.Model.Plan
{
    /// <summary>A row of table Tb_Plan_PlanList.</summary>
    [Serializable]
    public class Tb_Plan_PlanList
    {
        public string Id { get; set; }
        public string AuditingState { get; set; }
    }
}
