using System;

namespace ELBELIA.Model.Cp
{
    /// <summary>A row of table Tb_CP_TaskLevel.</summary>
    [Serializable]
    public class Tb_CP_TaskLevel
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string LevelId { get; set; }
        public DateTime? OperationTime { get; set; }
        public string OperationUserId { get; set; }
    }
}
