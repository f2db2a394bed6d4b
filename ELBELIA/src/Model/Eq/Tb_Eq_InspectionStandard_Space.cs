/*
 * Carries one Tb_Eq_InspectionStandard_Space row as serializable auto-properties; unlike
 * Tb_Eq_InspectionStandard it has SpaceName and no rank, code or name members, and its times and
 * IsDelete are nullable.
 */
using System;

namespace ELBELIA.Model.Eq
{
    /// <summary>A row of table Tb_Eq_InspectionStandard_Space.</summary>
    [Serializable]
    public class Tb_Eq_InspectionStandard_Space
    {
        public string Id { get; set; }
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string InspectionTypeId { get; set; }
        public DateTime? OperationTime { get; set; }
        public string OperationUserId { get; set; }
        public string SpaceName { get; set; }
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
        public string DelUserId { get; set; }
        public DateTime? DelTime { get; set; }
    }
}
