/*
 * Holds one Tb_Pm_PunishmentManage row. Its properties are a subset of those on
 * Tb_Pm_RewardPunishment, with matching names and types.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_PunishmentManage.</summary>
    [Serializable]
    public class Tb_Pm_PunishmentManage
    {
        public string Id { get; set; }
        public string CheckState { get; set; }
        public string Pid { get; set; }
        public DateTime? RegDate { get; set; }
        public string BussId { get; set; }
        public DateTime? CheckDate { get; set; }
        public int? IsDelete { get; set; }
    }
}
