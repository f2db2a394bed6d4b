// ELBELIA Model class: a row of Tb_Visit_VisitingCustomersDetail
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Visit
{
    /// <summary>Row of table Tb_Visit_VisitingCustomersDetail.</summary>
    [Serializable]
    public class Tb_Visit_VisitingCustomersDetail
    {
        /// <summary>
        /// Nullable value types let a row keep NULL columns apart from zero or a default date;
        /// every member is a plain auto-property, so any value is stored unchecked.
        /// </summary>
        public DateTime? ExamineTime { get; set; }
        public string ExamineUserCode { get; set; }
        public int? IsExamine { get; set; }
        public string PlanID { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public string RelationsWithOwners { get; set; }
        public string ContactTelephone { get; set; }
        public string VisitWayID { get; set; }
        /// <summary>
        /// A missing score stays null rather than reading as 0.
        /// </summary>
        public int? QuestionnaireRealScore { get; set; }
        public string VisitSummary { get; set; }
    }
}
