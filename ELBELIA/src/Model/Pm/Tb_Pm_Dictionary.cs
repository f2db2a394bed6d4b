/*
 * Holds one Tb_Pm_Dictionary row as three string columns with no logic; each stays null until
 * assigned.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_Dictionary.</summary>
    [Serializable]
    public class Tb_Pm_Dictionary
    {
        public string Id { get; set; }
        public string DType { get; set; }
        public string Name { get; set; }
    }
}
