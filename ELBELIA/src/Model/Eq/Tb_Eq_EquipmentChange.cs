/*
 * Carries one equipment change row as serializable properties; every member is a string except
 * IsDelete, which is a nullable int.
 */
using System;

namespace ELBELIA.Model.Eq
{
    /// <summary>A row of table Tb_Eq_EquipmentChange.</summary>
    [Serializable]
    public class Tb_Eq_EquipmentChange
    {
        public string Id { get; set; }
        public string ChangeStatue { get; set; }
        public string ChangeType { get; set; }
        public string EquipmentId { get; set; }
        public int? IsDelete { get; set; }
    }
}
