/*
 * Holds one Tb_Pm_DepartSalarySubmit_Detail row. All five properties are strings, so SalaryYear
 * and SalaryMonth need parsing before any arithmetic.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_DepartSalarySubmit_Detail.</summary>
    [Serializable]
    public class Tb_Pm_DepartSalarySubmit_Detail
    {
        public string Id { get; set; }
        public string DepSubmitId { get; set; }
        public string PersonId { get; set; }
        public string SalaryMonth { get; set; }
        public string SalaryYear { get; set; }
    }
}
