using System;

namespace ELBELIA.Model.Plan
{
    /// <summary>A row of table Tb_Plan_PlanTypeContent.</summary>
    [Serializable]
    public class Tb_Plan_PlanTypeContent
    {
        public string PlanCID { get; set; }
    }
}
