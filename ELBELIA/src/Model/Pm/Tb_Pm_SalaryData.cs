/*
 * Holds one Tb_Pm_SalaryData row. SalaryValue is its only number. SalaryYear, SalaryMonth and the
 * four Is-prefixed flags are strings, so filtering by period or flag compares text.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_SalaryData.</summary>
    [Serializable]
    public class Tb_Pm_SalaryData
    {
        public string Id { get; set; }
        public DateTime? BuildDate { get; set; }
        public string IsAllowGrant { get; set; }
        public string IsCheck { get; set; }
        public string IsCheckOut { get; set; }
        public string IsDepartCheck { get; set; }
        public string PersonId { get; set; }
        public string SalaryDepCode { get; set; }
        public string SalaryId { get; set; }
        public string SalaryMonth { get; set; }
        public decimal? SalaryValue { get; set; }
        public string SalaryYear { get; set; }
    }
}
