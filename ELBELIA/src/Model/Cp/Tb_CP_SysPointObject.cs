/*
 * Carries one row keyed by the string Id; it also holds SysObjId and SysPointId strings, nullable
 * timestamps and a nullable int IsDelete.
 */
using System;

namespace ELBELIA.Model.Cp
{
    /// <summary>A row of table Tb_CP_SysPointObject.</summary>
    [Serializable]
    public class Tb_CP_SysPointObject
    {
        public string Id { get; set; }
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string ObjName { get; set; }
        public DateTime? OperationDate { get; set; }
        public string OperationUser { get; set; }
        public string SysObjId { get; set; }
        /// <summary>
        /// Has the same name and string type as the key of Tb_CP_SysPoint and the SysPointId on
        /// Tb_CP_SysStandard.
        /// </summary>
        public string SysPointId { get; set; }
        public string TaskType { get; set; }
        /// <summary>
        /// A string, so "10" orders before "2" when rows are sorted by it.
        /// </summary>
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
        public DateTime? DelTime { get; set; }
        public string DelUserId { get; set; }
    }
}
