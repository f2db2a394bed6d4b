using System;

namespace ELBELIA.Model.Eq
{
    /// <summary>A row of table Tb_Eq_Equipment.</summary>
    [Serializable]
    public class Tb_Eq_Equipment
    {
        public string EquipmentId { get; set; }
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public DateTime? OperationTime { get; set; }
        public string OperationUserId { get; set; }
        public string RankId { get; set; }
        public string Statue { get; set; }
    }
}
