using System;

namespace ELBELIA.Model.Eq
{
    /// <summary>A row of table Tb_EQ_Space.</summary>
    [Serializable]
    public class Tb_EQ_Space
    {
        public string SpaceId { get; set; }
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public DateTime? OperationTime { get; set; }
        public string OperationUserId { get; set; }
    }
}
