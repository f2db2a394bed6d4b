/*
 * Carries one equipment status row as serializable auto-properties with no logic; BeginTime, the
 * audit times and IsDelete are nullable, so each can hold null when the column has no value.
 */
using System;

namespace ELBELIA.Model.Eq
{
    /// <summary>A row of table Tb_Eq_EquipmentStatus.</summary>
    [Serializable]
    public class Tb_Eq_EquipmentStatus
    {
        public string Id { get; set; }
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public DateTime? OperationTime { get; set; }
        public string OperationUserId { get; set; }
        public string EquipmentId { get; set; }
        public DateTime? BeginTime { get; set; }
        public int? IsDelete { get; set; }
        public string DelUserId { get; set; }
        public DateTime? DelTime { get; set; }
    }
}
