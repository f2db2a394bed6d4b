/*
 * Carries one row keyed by the string ID, with a ParentID for nesting, contact text, nullable
 * audit fields and a non-nullable LongTimeStamp.
 */
using System;

namespace ELBELIA.Model.Emergency
{
    /// <summary>A row of table Tb_Emergency_Organization.</summary>
    [Serializable]
    public class Tb_Emergency_Organization
    {
        public string ID { get; set; }
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public string CommID { get; set; }
        /// <summary>
        /// ParentID has the same string type as ID; no check stops a row from naming itself or
        /// forming a cycle.
        /// </summary>
        public string ParentID { get; set; }
        public string RoleName { get; set; }
        public string UserName { get; set; }
        public string Tel { get; set; }
        public int? IsDelete { get; set; }
        /// <summary>
        /// A non-nullable long, so it reads 0 until assigned.
        /// </summary>
        public long LongTimeStamp { get; set; }
    }
}
