/*
 * Serializable Tb_Plan_Files row linking a FilesId to a PlanId, with a PhoneName, a nullable
 * PhotoTime and an IsDelete flag.
 */
using System;

namespace ELBELIA.Model.Plan
{
    /// <summary>A row of table Tb_Plan_Files.</summary>
    [Serializable]
    public class Tb_Plan_Files
    {
        public string FilesId { get; set; }
        public string PlanId { get; set; }
        public string PhoneName { get; set; }
        public DateTime? PhotoTime { get; set; }
        public int? IsDelete { get; set; }
    }
}
