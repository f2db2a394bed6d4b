/*
 * Serializable Tb_Plan_Template row naming a plan template by PlanId, PlanType and PlanName, with
 * a RoleCode, add data and an IsDelete flag.
 */
using System;

namespace ELBELIA.Model.Plan
{
    /// <summary>A row of table Tb_Plan_Template.</summary>
    [Serializable]
    public class Tb_Plan_Template
    {
        public string PlanId { get; set; }
        public DateTime? AddDate { get; set; }
        public string AddPId { get; set; }
        public string RoleCode { get; set; }
        public string PlanType { get; set; }
        public string PlanName { get; set; }
        public int? IsDelete { get; set; }
    }
}
