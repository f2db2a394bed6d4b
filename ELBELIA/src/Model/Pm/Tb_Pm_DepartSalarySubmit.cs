/*
 * Holds one Tb_Pm_DepartSalarySubmit row. Flags such as IsCheck and IsFinalCheck, along with the
 * year and month, are stored as strings rather than bools or ints.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_DepartSalarySubmit.</summary>
    [Serializable]
    public class Tb_Pm_DepartSalarySubmit
    {
        public string Id { get; set; }
        public string CheckState { get; set; }
        public string IsFinalCheck { get; set; }
        public string MLevel { get; set; }
        public DateTime? RegDate { get; set; }
        public string SalaryMonth { get; set; }
        public string SalaryYear { get; set; }
        /// <summary>
        /// DepCodeList and DepNameList are each a single string; any list structure inside them is
        /// up to the code that fills and reads them.
        /// </summary>
        public string DepCodeList { get; set; }
        public string DepNameList { get; set; }
        public string IsCheck { get; set; }
        public string SalaryTemplateId { get; set; }
    }
}
