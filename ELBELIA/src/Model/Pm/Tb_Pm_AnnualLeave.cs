/*
 * Holds one Tb_Pm_AnnualLeave row as plain auto-properties with no logic. Every date, count and
 * flag is nullable, so an unset column reads as null rather than as a default value. Because the
 * class is [Serializable], formatter-based serialization stores each auto-property's backing
 * field, so renaming a property changes what stored data expects.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_AnnualLeave.</summary>
    [Serializable]
    public class Tb_Pm_AnnualLeave
    {
        public string Id { get; set; }
        public string CheckState { get; set; }
        public DateTime? DelayDate { get; set; }
        public string DelayExplain { get; set; }
        public string DelayFlowId { get; set; }
        public string DelayOperateID { get; set; }
        public string DelayRemark { get; set; }
        public string DelayState { get; set; }
        public DateTime? EndDate { get; set; }
        public DateTime? EntryDate { get; set; }
        public string FlowId { get; set; }
        public int? IsDelete { get; set; }
        /// <summary>
        /// LeaveDay, RestDay and SurplusDay are decimal?, so fractional day counts such as 0.5 are
        /// held exactly; nothing here ties the three together.
        /// </summary>
        public decimal? LeaveDay { get; set; }
        public string PersonId { get; set; }
        public string Remark { get; set; }
        public decimal? RestDay { get; set; }
        public DateTime? SettleDate { get; set; }
        public DateTime? StartDate { get; set; }
        public decimal? SurplusDay { get; set; }
        public int? Years { get; set; }
    }
}
