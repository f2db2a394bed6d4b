/*
 * Carries one row keyed by the string LevelId, with three role-code strings, text Sort and
 * IsScore, and nullable audit fields.
 */
using System;

namespace ELBELIA.Model.Cp
{
    /// <summary>A row of table Tb_CP_TaskLevel.</summary>
    [Serializable]
    public class Tb_CP_TaskLevel
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string LevelId { get; set; }
        public DateTime? OperationTime { get; set; }
        public string OperationUserId { get; set; }
        public string TaskLevelName { get; set; }
        public string TaskType { get; set; }
        public string Sort { get; set; }
        /// <summary>
        /// IsScore is a string, while IsDelete below is an int?, so the two flags are tested
        /// differently.
        /// </summary>
        public string IsScore { get; set; }
        /// <summary>
        /// TaskRoleCode, CheckRoleCode and AuditingRoleCode are separate strings; nothing here
        /// requires them to differ or be set.
        /// </summary>
        public string TaskRoleCode { get; set; }
        public string CheckRoleCode { get; set; }
        public string AuditingRoleCode { get; set; }
        public int? IsDelete { get; set; }
        public string DelUserId { get; set; }
        public DateTime? DelTime { get; set; }
    }
}
