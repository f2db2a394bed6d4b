/*
 * Holds one Tb_Pm_Experience row with the same shape as Tb_Pm_Education and Tb_Pm_Train: Id, Pid,
 * a nullable StartDate and a nullable IsDelete.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_Experience.</summary>
    [Serializable]
    public class Tb_Pm_Experience
    {
        public string Id { get; set; }
        public string Pid { get; set; }
        public DateTime? StartDate { get; set; }
        public int? IsDelete { get; set; }
    }
}
