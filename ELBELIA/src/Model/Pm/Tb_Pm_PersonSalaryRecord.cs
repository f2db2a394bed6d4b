/*
 * Holds one Tb_Pm_PersonSalaryRecord row. SalaryValue is decimal?, so amounts keep exact decimal
 * digits and an unset value reads as null.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_PersonSalaryRecord.</summary>
    [Serializable]
    public class Tb_Pm_PersonSalaryRecord
    {
        public string PsId { get; set; }
        public DateTime? AddDate { get; set; }
        public string AddPId { get; set; }
        public string SalaryItemId { get; set; }
        public decimal? SalaryValue { get; set; }
    }
}
