/*
 * Carries one equipment row as serializable auto-properties with no behaviour: identity and audit
 * members, descriptive text such as name, model, brand and manufacturer contact, and nullable
 * dates.
 */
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
        public string CommID { get; set; }
        public string SystemId { get; set; }
        public string SpaceId { get; set; }
        public string EquipmentName { get; set; }
        public string EquipmentNO { get; set; }
        public string EModel { get; set; }
        public string EBrand { get; set; }
        public string InstallPosition { get; set; }
        /// <summary>
        /// WarrantyPeriod is free text, not a number or date, so any arithmetic on it needs parsing
        /// first.
        /// </summary>
        public string WarrantyPeriod { get; set; }
        public string InstallCompany { get; set; }
        public string ManufacturersPerson { get; set; }
        public string ManufacturersTel { get; set; }
        /// <summary>
        /// RunDate is nullable, so a row with no run date gives null, not DateTime.MinValue.
        /// </summary>
        public DateTime? RunDate { get; set; }
        public int? IsDelete { get; set; }
        public string DelUserId { get; set; }
        public DateTime? DelTime { get; set; }
    }
}
