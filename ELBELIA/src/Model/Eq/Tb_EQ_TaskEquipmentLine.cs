/*
 * Carries one row keyed by TaskLineId, holding task, equipment, detail and standard ids with a
 * note and reference value as text.
 */
using System;

namespace ELBELIA.Model.Eq
{
    /// <summary>A row of table Tb_EQ_TaskEquipmentLine.</summary>
    [Serializable]
    public class Tb_EQ_TaskEquipmentLine
    {
        public string TaskLineId { get; set; }
        public DateTime? AddDate { get; set; }
        public string AddPId { get; set; }
        public string DetailId { get; set; }
        public string EquiId { get; set; }
        public string PollingNote { get; set; }
        /// <summary>
        /// ReferenceValue is a string, so any numeric comparison needs a parse first.
        /// </summary>
        public string ReferenceValue { get; set; }
        /// <summary>
        /// StanId is a string with no link enforced here.
        /// </summary>
        public string StanId { get; set; }
        public string TaskId { get; set; }
    }
}
