/*
 * Carries one row keyed by the string ID, with planned and actual start and end times, two
 * separate audit blocks, and a non-nullable LongTimeStamp.
 */
using System;

namespace ELBELIA.Model.Emergency
{
    /// <summary>A row of table Tb_Emergency_Practice.</summary>
    [Serializable]
    public class Tb_Emergency_Practice
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public string ID { get; set; }
        public string CommID { get; set; }
        /// <summary>
        /// Planned and actual times are all DateTime?; nothing here checks that a begin precedes
        /// its end.
        /// </summary>
        public DateTime? PlanBeginTime { get; set; }
        public DateTime? PlanEndTime { get; set; }
        public DateTime? ActualStartTime { get; set; }
        public DateTime? ActualEndTime { get; set; }
        /// <summary>
        /// The plan audit and the result audit each keep their own state, user code and time, set
        /// independently.
        /// </summary>
        public string PlanAuditState { get; set; }
        public string PlanAuditUserCode { get; set; }
        public DateTime? PlanAuditTime { get; set; }
        public string ActualResultAuditState { get; set; }
        public string ActualResultAuditUserCode { get; set; }
        public DateTime? ActualResultAuditTime { get; set; }
        /// <summary>
        /// Nullable int, so null and 0 differ.
        /// </summary>
        public int? IsDelete { get; set; }
        /// <summary>
        /// A non-nullable long, so it reads 0 until assigned.
        /// </summary>
        public long LongTimeStamp { get; set; }
    }
}
