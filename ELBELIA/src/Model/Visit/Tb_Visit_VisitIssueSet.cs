// ELBELIA Model class: a row of Tb_Visit_VisitIssueSet
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Visit
{
    /// <summary>Row of table Tb_Visit_VisitIssueSet.</summary>
    [Serializable]
    public class Tb_Visit_VisitIssueSet
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string ID { get; set; }
        public string IssueProperty { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        /// <summary>
        /// VisitCategoryID and QuestionnaireCategoryID have the same string type as the ID of
        /// Tb_Visit_VisitCategory and of Tb_Visit_QuestionnaireCategory, and nothing here makes the
        /// two agree with each other.
        /// </summary>
        public string VisitCategoryID { get; set; }
        public string QuestionnaireCategoryID { get; set; }
        /// <summary>
        /// IsScore, IsProjectRequired and Sort are strings, so checks and ordering on them are text
        /// comparisons.
        /// </summary>
        public string IsScore { get; set; }
        public string IssueType { get; set; }
        public string IssueName { get; set; }
        public string IsProjectRequired { get; set; }
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
        public string DelUserId { get; set; }
        public DateTime? DelTime { get; set; }
    }
}
