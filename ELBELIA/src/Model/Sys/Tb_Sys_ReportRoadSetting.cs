/*
 * Holds one setting row as public settable properties with no logic; StartNo and EndNo are int?,
 * so a lifted check such as StartNo <= EndNo is false when either one is null.
 */
using System;

namespace ELBELIA.Model.Sys
{
    /// <summary>A row of table Tb_Sys_ReportRoadSetting.</summary>
    [Serializable]
    public class Tb_Sys_ReportRoadSetting
    {
        public string InfoId { get; set; }
        public int? EndNo { get; set; }
        public int? IsDelete { get; set; }
        public int? IsMax { get; set; }
        public string Note { get; set; }
        public string Remarks { get; set; }
        public int? RoadXh { get; set; }
        public int? StartNo { get; set; }
    }
}
