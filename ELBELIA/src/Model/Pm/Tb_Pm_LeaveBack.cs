/*
 * Holds one Tb_Pm_LeaveBack row. Every property here also appears in Tb_Pm_Leave with the same
 * name and type, so values copy between the two one to one.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_LeaveBack.</summary>
    [Serializable]
    public class Tb_Pm_LeaveBack
    {
        public string Id { get; set; }
        public int? BeOnLeave { get; set; }
        public string CheckState { get; set; }
        public DateTime? EndTime { get; set; }
        public decimal? RealLeaveDay { get; set; }
        public string RegisterMan { get; set; }
        public string RegisterManId { get; set; }
        public DateTime? StartTime { get; set; }
    }
}
