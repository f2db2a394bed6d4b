/*
 * Holds one Tb_Pm_Allocation row as three string properties; each stays null until set, and there
 * is no logic.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_Allocation.</summary>
    [Serializable]
    public class Tb_Pm_Allocation
    {
        public string Id { get; set; }
        public string DepCode { get; set; }
        public string RoleCode { get; set; }
    }
}
