/*
 * Holds one Tb_Pm_LeaveShow row. It shares most properties with Tb_Pm_Leave, with matching names
 * and types, but it has no DepCode, LeaveDay, LeaveType, LeaveTypeName or PersonId. It adds
 * LeaveCause and Remarks as strings.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_LeaveShow.</summary>
    [Serializable]
    public class Tb_Pm_LeaveShow
    {
        public string Id { get; set; }
        public int? BeOnLeave { get; set; }
        public string CheckState { get; set; }
        public DateTime? EndTime { get; set; }
        public int? IsDelete { get; set; }
        public string LeaveCause { get; set; }
        public string LeaveFlowId { get; set; }
        public decimal? RealLeaveDay { get; set; }
        public DateTime? RegisterDate { get; set; }
        public string RegisterMan { get; set; }
        public string RegisterManId { get; set; }
        public string Remarks { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? TransactDate { get; set; }
        public string TransactMan { get; set; }
        public string TransactManId { get; set; }
    }
}
