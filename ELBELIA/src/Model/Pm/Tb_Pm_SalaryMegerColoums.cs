/*
 * Holds one Tb_Pm_SalaryMegerColoums row whose first property is MergeId. SalaryColoums is one
 * string, so any column list in it is encoded by its writers.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_SalaryMegerColoums.</summary>
    [Serializable]
    public class Tb_Pm_SalaryMegerColoums
    {
        public string MergeId { get; set; }
        public DateTime? AddTime { get; set; }
        public string AutoFormatId { get; set; }
        public string SalaryColoums { get; set; }
    }
}
