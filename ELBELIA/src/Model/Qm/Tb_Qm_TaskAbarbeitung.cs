/*
 * Serializable data holder of fifteen properties: times as nullable DateTime, IsOk as a nullable
 * int, and the rest as strings. TaskId is a string of the same type as Tb_Qm_Task.Id.
 */
using System;

namespace ELBELIA.Model.Qm
{
    /// <summary>A row of table Tb_Qm_TaskAbarbeitung.</summary>
    [Serializable]
    public class Tb_Qm_TaskAbarbeitung
    {
        public string Id { get; set; }
        public string AbarCheck { get; set; }
        public string AbarCheckPId { get; set; }
        public DateTime? AbarCheckTime { get; set; }
        public string AddPId { get; set; }
        public DateTime? AddTime { get; set; }
        public string CheckResult { get; set; }
        public string CheckResult1 { get; set; }
        /// <summary>
        /// IsInTime is a string while IsOk is a nullable int, so the two flags are read in
        /// different ways.
        /// </summary>
        public string IsInTime { get; set; }
        public int? IsOk { get; set; }
        public string ReduceCheckResult { get; set; }
        public DateTime? ReduceCheckTime { get; set; }
        public string ReduceResult { get; set; }
        public DateTime? ReduceTime { get; set; }
        public string TaskId { get; set; }
    }
}
