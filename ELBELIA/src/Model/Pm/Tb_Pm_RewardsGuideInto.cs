/*
 * Holds one Tb_Pm_RewardsGuideInto row with an upper-case ID. GuideIntoCount is a nullable int and
 * the two dates are DateTime?, while the statuses and names of people are strings.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_RewardsGuideInto.</summary>
    [Serializable]
    public class Tb_Pm_RewardsGuideInto
    {
        public string ID { get; set; }
        public string CheckStatus { get; set; }
        public DateTime? CheckStatusDate { get; set; }
        public string CheckStatusMan { get; set; }
        public int? GuideIntoCount { get; set; }
        public DateTime? GuideIntoDate { get; set; }
        public string GuideIntoMan { get; set; }
        public string WorkFlowId { get; set; }
    }
}
