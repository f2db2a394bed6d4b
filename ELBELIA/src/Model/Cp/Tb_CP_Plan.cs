/*
 * Carries one plan row as plain settable properties, covering creation, audit, enable and delete
 * markers, point counts, and the assigned task role and user. It has no behaviour of its own, and
 * no value is checked when it is set.
 */
using System;

namespace ELBELIA.Model.Cp
{
    /// <summary>A row of table Tb_CP_Plan.</summary>
    [Serializable]
    public class Tb_CP_Plan
    {
        public string PlanId { get; set; }
        public DateTime? AddTime { get; set; }
        public string AddUserCode { get; set; }
        public string AuditingRemark { get; set; }
        public string CommId { get; set; }
        public DateTime? DelTime { get; set; }
        public string DelUserCode { get; set; }
        public int? IsAuditing { get; set; }
        public int? IsDelete { get; set; }
        public int? IsEnable { get; set; }
        public string LevelId { get; set; }
        /// <summary>
        /// MustCheckPointNum and OtherPointPercentage are strings here, while PointNum is a
        /// nullable int, so comparing these counts needs parsing first.
        /// </summary>
        public string MustCheckPointNum { get; set; }
        public string OtherPointPercentage { get; set; }
        public string PlanName { get; set; }
        public int? PointNum { get; set; }
        public string TaskUserName { get; set; }
        public string FrequencyTitle { get; set; }
        public string TaskRoleCode { get; set; }
        public string TaskRoleName { get; set; }
        public string TaskUserCode { get; set; }
    }
}
