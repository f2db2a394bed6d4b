/*
 * Holds one Tb_Pm_SalaryInputData row. It has two independent decimal? amounts, SalaryValue and
 * CompanyValue, and keeps the year and month as strings, as Tb_Pm_SalaryData does.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_SalaryInputData.</summary>
    [Serializable]
    public class Tb_Pm_SalaryInputData
    {
        public string Id { get; set; }
        public DateTime? BuildDate { get; set; }
        public decimal? CompanyValue { get; set; }
        public string PersonId { get; set; }
        public string SalaryId { get; set; }
        public string SalaryMonth { get; set; }
        public decimal? SalaryValue { get; set; }
        public string SalaryYear { get; set; }
    }
}
