/*
 * Holds one department row as public settable properties with no logic of its own; strings start
 * null and the int? fields IsHide and Sort start null, so ordering by Sort with LINQ OrderBy puts
 * unset rows first.
 */
using System;

namespace ELBELIA.Model.Sys
{
    /// <summary>A row of table Tb_Sys_Department.</summary>
    [Serializable]
    public class Tb_Sys_Department
    {
        public string DepCode { get; set; }
        public string DepName { get; set; }
        public string DepNum { get; set; }
        public string DepType { get; set; }
        public int? IsHide { get; set; }
        public string Memo { get; set; }
        public string OrganType { get; set; }
        public string Principal { get; set; }
        public int? Sort { get; set; }
        public string SortDepCode { get; set; }
    }
}
