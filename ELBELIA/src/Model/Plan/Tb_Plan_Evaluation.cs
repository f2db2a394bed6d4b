using System;

namespace ELBELIA.Model.Plan
{
    /// <summary>A row of table Tb_Plan_Evaluation.</summary>
    [Serializable]
    public class Tb_Plan_Evaluation
    {
        public string EvaId { get; set; }
        public string AuditingState { get; set; }
    }
}
