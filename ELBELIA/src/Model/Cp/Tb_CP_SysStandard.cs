/*
 * Carries one row keyed by the string SysStandId, mixing free-text columns with nullable int
 * flags, score and sort, and nullable timestamps.
 */
using System;

namespace ELBELIA.Model.Cp
{
    /// <summary>A row of table Tb_CP_SysStandard.</summary>
    [Serializable]
    public class Tb_CP_SysStandard
    {
        public string SysStandId { get; set; }
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string CheckFiles { get; set; }
        public string CheckStandard { get; set; }
        public string CheckWay { get; set; }
        public string Code { get; set; }
        public string CommType { get; set; }
        public string DType { get; set; }
        public int? IsDelete { get; set; }
        /// <summary>
        /// Nullable int like IsDelete, so null is distinct from 0 and callers must handle all three
        /// states.
        /// </summary>
        public int? IsUse { get; set; }
        /// <summary>
        /// Held as a string, so comparing levels needs the same text values as the Level strings on
        /// Tb_CP_RiskLevel.
        /// </summary>
        public string MaximumRiskLevel { get; set; }
        public DateTime? OperationDate { get; set; }
        public string OperationUser { get; set; }
        public string Professional { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// Null means no score was set; 0 is a real score.
        /// </summary>
        public int? Score { get; set; }
        /// <summary>
        /// Unlike the string Sort on the other Cp rows, this is an int?, so it orders numerically:
        /// 2 before 10.
        /// </summary>
        public int? Sort { get; set; }
        /// <summary>
        /// SysObjId and SysPointId share names and string type with the keys on
        /// Tb_CP_SysPointObject and Tb_CP_SysPoint.
        /// </summary>
        public string SysObjId { get; set; }
        public string SysPointId { get; set; }
        public string TaskType { get; set; }
        public DateTime? DelTime { get; set; }
        public string DelUserId { get; set; }
    }
}
