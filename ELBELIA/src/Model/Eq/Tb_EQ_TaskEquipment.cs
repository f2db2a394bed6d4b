/*
 * Holds one row linking a TaskId and an EquiId under its own TaskEqId, with a nullable AddDate.
 */
using System;

namespace ELBELIA.Model.Eq
{
    /// <summary>A row of table Tb_EQ_TaskEquipment.</summary>
    [Serializable]
    public class Tb_EQ_TaskEquipment
    {
        public string TaskEqId { get; set; }
        public DateTime? AddDate { get; set; }
        public string EquiId { get; set; }
        public string TaskId { get; set; }
    }
}
