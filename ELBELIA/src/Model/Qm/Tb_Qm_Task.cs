/*
 * Serializable data holder of task fields: dates as nullable DateTime, flags as nullable ints, ids
 * and codes as strings. It has no logic. Several members share names and types with Tb_Qm_Standard
 * (CheckStandard, CheckWay, Professional, Type, TypeDescription) and with Tb_Qm_StandardDetail
 * (PointCoverage, StanId, TaskLevelId, TaskRoleId), so values can be copied over directly.
 */
using System;

namespace ELBELIA.Model.Qm
{
    /// <summary>A row of table Tb_Qm_Task.</summary>
    [Serializable]
    public class Tb_Qm_Task
    {
        public string Id { get; set; }
        public DateTime? AddDate { get; set; }
        public string AddPId { get; set; }
        /// <summary>
        /// BeginDate and endDate are both nullable, and nothing here checks that one comes before
        /// the other.
        /// </summary>
        public DateTime? BeginDate { get; set; }
        public string CheckRoleId { get; set; }
        public string CheckStandard { get; set; }
        public string CheckWay { get; set; }
        public string ClosePId { get; set; }
        public string CloseReason { get; set; }
        public DateTime? CloseTime { get; set; }
        public int? IsAbarbeitung { get; set; }
        public int? IsDelete { get; set; }
        public string ItemCode { get; set; }
        public string ItemName { get; set; }
        /// <summary>
        /// Point is a non-nullable decimal, so an unset row reads 0 and cannot show a missing
        /// value.
        /// </summary>
        public decimal Point { get; set; }
        public decimal? PointCoverage { get; set; }
        public string Professional { get; set; }
        public string StanId { get; set; }
        public string TaskLevelId { get; set; }
        public string TaskNO { get; set; }
        public string TaskRoleId { get; set; }
        public string TaskStatus { get; set; }
        public string TaskType { get; set; }
        public string Type { get; set; }
        public string TypeDescription { get; set; }
        public DateTime? endDate { get; set; }
    }
}
