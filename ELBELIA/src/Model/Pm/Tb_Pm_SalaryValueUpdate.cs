/*
 * Holds one Tb_Pm_SalaryValueUpdate row. SalaryValue is decimal? and UpdateDate is DateTime?;
 * every other column, including SalaryYear and SalaryMonth, is a string. Nothing here checks that
 * SalaryId and SalaryName agree.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_SalaryValueUpdate.</summary>
    [Serializable]
    public class Tb_Pm_SalaryValueUpdate
    {
        public string Id { get; set; }
        public string PId { get; set; }
        public string Remark { get; set; }
        public string SalaryId { get; set; }
        public string SalaryMonth { get; set; }
        public string SalaryName { get; set; }
        public string SalaryTemplateId { get; set; }
        public decimal? SalaryValue { get; set; }
        public string SalaryYear { get; set; }
        public DateTime? UpdateDate { get; set; }
        public string UpdateUserCode { get; set; }
    }
}
