/*
 * Holds one Tb_Pm_SalaryItem row. Sort is a string, so ordering by it goes by character: "10"
 * sorts before "9".
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_SalaryItem.</summary>
    [Serializable]
    public class Tb_Pm_SalaryItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
    }
}
