/*
 * Serializable Tb_Plan_PlanType row; ParentId holds a string of the same type as PlanId, and Sort
 * is a string, so ordering by Sort is textual.
 */
using System;

namespace ELBELIA.Model.Plan
{
    /// <summary>A row of table Tb_Plan_PlanType.</summary>
    [Serializable]
    public class Tb_Plan_PlanType
    {
        public string PlanId { get; set; }
        public string ParentId { get; set; }
        public string TypeName { get; set; }
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
    }
}
