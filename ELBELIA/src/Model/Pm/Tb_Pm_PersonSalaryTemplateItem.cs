/*
 * Holds one Tb_Pm_PersonSalaryTemplateItem row as two strings and a nullable int, with no logic.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_PersonSalaryTemplateItem.</summary>
    [Serializable]
    public class Tb_Pm_PersonSalaryTemplateItem
    {
        public string Id { get; set; }
        public int? IsDelete { get; set; }
        public string PersonId { get; set; }
    }
}
