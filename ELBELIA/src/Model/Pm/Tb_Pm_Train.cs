/*
 * Holds one Tb_Pm_Train row: two strings plus a nullable StartDate and a nullable IsDelete.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_Train.</summary>
    [Serializable]
    public class Tb_Pm_Train
    {
        public string Id { get; set; }
        public string Pid { get; set; }
        public DateTime? StartDate { get; set; }
        public int? IsDelete { get; set; }
    }
}
