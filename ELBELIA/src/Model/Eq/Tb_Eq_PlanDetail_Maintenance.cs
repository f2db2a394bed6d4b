/*
 * Carries one Tb_Eq_PlanDetail_Maintenance row; its members and types match
 * Tb_Eq_PlanDetail_Inspection exactly, so the two differ only in class name.
 */
using System;

namespace ELBELIA.Model.Eq
{
    /// <summary>A row of table Tb_Eq_PlanDetail_Maintenance.</summary>
    [Serializable]
    public class Tb_Eq_PlanDetail_Maintenance
    {
        public string DetailId { get; set; }
        /// <summary>
        /// AddTime is a string, not a DateTime?, so callers must parse it to compare dates.
        /// </summary>
        public string AddTime { get; set; }
        public string AddUserId { get; set; }
        public DateTime? DelTime { get; set; }
        public string DelUserId { get; set; }
        public string EquipmentId { get; set; }
        public string InspectionStandardDetailId { get; set; }
        public string InspectionStandardId { get; set; }
        public int? IsDelete { get; set; }
        public DateTime? OperationTime { get; set; }
        public string OperationUserId { get; set; }
        public string PlanId { get; set; }
    }
}
