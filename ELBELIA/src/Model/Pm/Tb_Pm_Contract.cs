/*
 * Holds one Tb_Pm_Contract row with no behavior. Nullable ints and dates let an unset column read
 * as null.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_Contract.</summary>
    [Serializable]
    public class Tb_Pm_Contract
    {
        public string Id { get; set; }
        public string CancellationReason { get; set; }
        public string CheckState { get; set; }
        public DateTime? EndDate { get; set; }
        public int? IsCancellation { get; set; }
        public int? IsRemind { get; set; }
        public DateTime? OperatingTime { get; set; }
        public string Operator { get; set; }
        public string Pid { get; set; }
        public DateTime? RegDate { get; set; }
        /// <summary>
        /// StartDate is a string, while EndDate, RegDate and OperatingTime are DateTime?, so a
        /// contract's span can't be computed without parsing StartDate first.
        /// </summary>
        public string StartDate { get; set; }
        public string TypeName { get; set; }
        public int? Years { get; set; }
        public int? IsDelete { get; set; }
    }
}
