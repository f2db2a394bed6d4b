/*
 * Serializable data holder of string Id and AddPId, four nullable DateTime bounds and a nullable
 * int TaskNum. Nothing checks that each begin time comes before its end time.
 */
using System;

namespace ELBELIA.Model.Qm
{
    /// <summary>A row of table Tb_Qm_TaskProduce.</summary>
    [Serializable]
    public class Tb_Qm_TaskProduce
    {
        public string Id { get; set; }
        public string AddPId { get; set; }
        public DateTime? AddTimeBegin { get; set; }
        public DateTime? AddTimeEnd { get; set; }
        public DateTime? BeginTime { get; set; }
        public DateTime? EndTime { get; set; }
        public int? TaskNum { get; set; }
    }
}
