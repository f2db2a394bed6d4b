/*
 * Holds one Tb_Pm_Leave row with no logic. Start and end times, registration and transaction
 * dates, day counts and flags are all nullable. The type itself enforces no order, such as
 * StartTime coming before EndTime.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_Leave.</summary>
    [Serializable]
    public class Tb_Pm_Leave
    {
        public string Id { get; set; }
        public int? BeOnLeave { get; set; }
        public string CheckState { get; set; }
        public string DepCode { get; set; }
        public DateTime? EndTime { get; set; }
        public int? IsDelete { get; set; }
        /// <summary>
        /// LeaveDay and RealLeaveDay are separate decimal? values; nothing here derives one from
        /// the other or from StartTime and EndTime.
        /// </summary>
        public decimal? LeaveDay { get; set; }
        public string LeaveFlowId { get; set; }
        public string LeaveType { get; set; }
        public string LeaveTypeName { get; set; }
        public string PersonId { get; set; }
        public decimal? RealLeaveDay { get; set; }
        public DateTime? RegisterDate { get; set; }
        public string RegisterMan { get; set; }
        public string RegisterManId { get; set; }
        public DateTime? StartTime { get; set; }
        public DateTime? TransactDate { get; set; }
        public string TransactMan { get; set; }
        public string TransactManId { get; set; }
    }
}
