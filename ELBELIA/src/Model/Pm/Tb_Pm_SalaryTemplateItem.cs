/*
 * Holds one Tb_Pm_SalaryTemplateItem row. Formula is plain text, and nothing here parses or
 * evaluates it.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_SalaryTemplateItem.</summary>
    [Serializable]
    public class Tb_Pm_SalaryTemplateItem
    {
        public string Id { get; set; }
        public string Formula { get; set; }
        public string ItemCode { get; set; }
        public string Pid { get; set; }
    }
}
