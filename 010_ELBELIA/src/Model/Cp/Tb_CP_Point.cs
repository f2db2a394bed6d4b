using System;

namespace ELBELIA.Model.Cp
{
    /// <summary>A row of table Tb_CP_Point.</summary>
    [Serializable]
    public class Tb_CP_Point
    {
        public string PointId { get; set; }
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string CommId { get; set; }
        public string EqSpaceId { get; set; }
        public int? IsDelete { get; set; }
        public string SysPointId { get; set; }
    }
}
