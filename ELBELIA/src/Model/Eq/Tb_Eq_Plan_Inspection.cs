/*
 * Carries one inspection plan row as serializable auto-properties with no logic, holding community
 * and space ids, plan text, and task role and task user codes with their names.
 */
using System;

namespace ELBELIA.Model.Eq
{
    /// <summary>A row of table Tb_Eq_Plan_Inspection.</summary>
    [Serializable]
    public class Tb_Eq_Plan_Inspection
    {
        public string Id { get; set; }
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        /// <summary>
        /// IsAuditing and IsEnable are nullable ints, so null is a third state besides any number a
        /// caller checks for.
        /// </summary>
        public int? IsAuditing { get; set; }
        public int? IsEnable { get; set; }
        public DateTime? OperationTime { get; set; }
        public string OperationUserId { get; set; }
        public string CommId { get; set; }
        public string SpaceId { get; set; }
        /// <summary>
        /// IsFireControl is a string, unlike the int? IsAuditing and IsEnable.
        /// </summary>
        public string IsFireControl { get; set; }
        public string PlanName { get; set; }
        public string Content { get; set; }
        public string TaskRoleCode { get; set; }
        public string TaskRoleName { get; set; }
        public string TaskUserCode { get; set; }
        public string TaskUserName { get; set; }
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
        public string DelUserId { get; set; }
        public DateTime? DelTime { get; set; }
    }
}
