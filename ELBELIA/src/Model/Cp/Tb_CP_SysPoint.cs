/*
 * Carries one row keyed by the string SysPointId; every property is a settable auto-property with
 * no validation, and each date is nullable.
 */
using System;

namespace ELBELIA.Model.Cp
{
    /// <summary>A row of table Tb_CP_SysPoint.</summary>
    [Serializable]
    public class Tb_CP_SysPoint
    {
        public string SysPointId { get; set; }
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public DateTime? OperationDate { get; set; }
        public string OperationUser { get; set; }
        public string PointName { get; set; }
        /// <summary>
        /// Held as text, so any ordering by Sort is lexical unless it is converted to a number
        /// first.
        /// </summary>
        public string Sort { get; set; }
        public string TaskType { get; set; }
        public string PointCode { get; set; }
        public int? IsDelete { get; set; }
        public DateTime? DelTime { get; set; }
        public string DelUserId { get; set; }
    }
}
