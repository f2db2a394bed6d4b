/*
 * Carries one Tb_HI_SysObject row; it has no IsDelete member, and ParentId and Sort are plain
 * strings with no checks.
 */
using System;

namespace ELBELIA.Model.HI
{
    /// <summary>A row of table Tb_HI_SysObject.</summary>
    [Serializable]
    public class Tb_HI_SysObject
    {
        public DateTime? AddDate { get; set; }
        public string AddPid { get; set; }
        public string ObjectId { get; set; }
        public string ObjectName { get; set; }
        public string ParentId { get; set; }
        public string Sort { get; set; }
    }
}
