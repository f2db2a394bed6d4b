/*
 * Holds one Tb_Pm_PersonRole row whose first property is Code, not Id. Sort is a nullable int,
 * while SortCode and TypeCode are strings.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_PersonRole.</summary>
    [Serializable]
    public class Tb_Pm_PersonRole
    {
        public string Code { get; set; }
        public string Duty { get; set; }
        public string Memo { get; set; }
        public string Qualifications { get; set; }
        public int? Sort { get; set; }
        public string SortCode { get; set; }
        public string TypeCode { get; set; }
        public string TypeName { get; set; }
    }
}
