/*
 * Serializable data holder of eight properties; PointCoverage is a nullable decimal, Sort a
 * nullable int, and IsControlDate a string rather than a bool or date.
 */
using System;

namespace ELBELIA.Model.Qm
{
    /// <summary>A row of table Tb_Qm_StandardDetail.</summary>
    [Serializable]
    public class Tb_Qm_StandardDetail
    {
        public string Id { get; set; }
        public string CheckFrequency { get; set; }
        public string IsControlDate { get; set; }
        public decimal? PointCoverage { get; set; }
        public int? Sort { get; set; }
        public string StanId { get; set; }
        public string TaskLevelId { get; set; }
        public string TaskRoleId { get; set; }
    }
}
