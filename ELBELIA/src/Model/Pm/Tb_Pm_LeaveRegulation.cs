/*
 * Holds one Tb_Pm_LeaveRegulation row. StartWorkDate and EndWorkDate are nullable ints, not
 * DateTime values, despite their names.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_LeaveRegulation.</summary>
    [Serializable]
    public class Tb_Pm_LeaveRegulation
    {
        public string Id { get; set; }
        public string DepCode { get; set; }
        public int? EndWorkDate { get; set; }
        public int? IsDelete { get; set; }
        public int? StartWorkDate { get; set; }
    }
}
