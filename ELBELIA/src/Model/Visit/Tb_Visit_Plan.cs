// ELBELIA Model class: a row of Tb_Visit_Plan
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Visit
{
    /// <summary>Row of table Tb_Visit_Plan.</summary>
    [Serializable]
    public class Tb_Visit_Plan
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        /// <summary>
        /// ExamineHouseholds, IsClose, IsDelete, QuestionnaireRealScore, QuestionnaireStandardScore
        /// and VisitHouseholds are plain int and read 0 on a new instance, while TotalHouseholds is
        /// int? and reads null.
        /// </summary>
        public int ExamineHouseholds { get; set; }
        public string ID { get; set; }
        public int IsClose { get; set; }
        public int IsDelete { get; set; }
        public string QuestionnaireCategoryID { get; set; }
        public int QuestionnaireRealScore { get; set; }
        public int QuestionnaireStandardScore { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public string VisitCategoryID { get; set; }
        public int VisitHouseholds { get; set; }
        public string CommID { get; set; }
        /// <summary>
        /// IsScore is a string, unlike int flags such as IsClose, so tests on it compare text.
        /// </summary>
        public string IsScore { get; set; }
        public DateTime? PlanBeginTime { get; set; }
        public DateTime? PlanEndTime { get; set; }
        public string PlanName { get; set; }
        public string PlanObjective { get; set; }
        public string RoomState { get; set; }
        public string PropertyUses { get; set; }
        public int? TotalHouseholds { get; set; }
        /// <summary>
        /// PlanCoverageRate is a decimal? that this class stores as given and does not derive from
        /// the household counts; as an example of the arithmetic, int 30 / 120 gives 0, while
        /// (decimal)30 / 120 gives 0.25.
        /// </summary>
        public decimal? PlanCoverageRate { get; set; }
        public string PlanUserCode { get; set; }
        public DateTime? PlanTime { get; set; }
        public string Remark { get; set; }
        public string PlanState { get; set; }
        public string CloseUserCode { get; set; }
        /// <summary>
        /// CloseTime and CloseUserCode are separate from IsClose, and nothing here keeps them in
        /// step.
        /// </summary>
        public DateTime? CloseTime { get; set; }
        public string CloseReason { get; set; }
        public string DelUserId { get; set; }
        public DateTime? DelTime { get; set; }
        public string RoleCode { get; set; }
        public string RoleName { get; set; }
        public string UserCode { get; set; }
        public string UserName { get; set; }
    }
}
