/*
 * Carries one Tb_Eq_EInformation row as serializable auto-properties with no behaviour; all the
 * times and IsDelete are nullable.
 */
using System;

namespace ELBELIA.Model.Eq
{
    /// <summary>A row of table Tb_Eq_EInformation.</summary>
    [Serializable]
    public class Tb_Eq_EInformation
    {
        public string Id { get; set; }
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public DateTime? OperationTime { get; set; }
        public string OperationUserId { get; set; }
        public string EquipmentId { get; set; }
        public string DataType { get; set; }
        /// <summary>
        /// Sort is a string, so if values are compared as text "10" orders before "9".
        /// </summary>
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
        public string DelUserId { get; set; }
        public DateTime? DelTime { get; set; }
    }
}
