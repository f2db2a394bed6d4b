/*
 * Holds one Tb_Pm_RewardPunishment row with no behavior. BaseValue is the only numeric column, and
 * Num, SalaryMonth and Type are strings, so nothing here computes an amount.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_RewardPunishment.</summary>
    [Serializable]
    public class Tb_Pm_RewardPunishment
    {
        public string Id { get; set; }
        /// <summary>
        /// BaseValue is decimal?, so money-style values stay exact and an unset value reads as
        /// null; no code here combines it with Num.
        /// </summary>
        public decimal? BaseValue { get; set; }
        public string BussId { get; set; }
        public DateTime? CheckDate { get; set; }
        public string CheckState { get; set; }
        public string CheckUser { get; set; }
        public string Managers { get; set; }
        public string Num { get; set; }
        public string Pid { get; set; }
        public string Reason { get; set; }
        public DateTime? RegDate { get; set; }
        public string RewardsMode { get; set; }
        public string SalaryId { get; set; }
        public string SalaryItemId { get; set; }
        public string SalaryMonth { get; set; }
        public string Type { get; set; }
        public int? IsDelete { get; set; }
    }
}
