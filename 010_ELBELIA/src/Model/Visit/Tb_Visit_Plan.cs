// ELBELIA Model class: a row of Tb_Visit_Plan
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Visit
{
    /// <summary>Row of table Tb_Visit_Plan.</summary>
    [Serializable]
    public class Tb_Visit_Plan
    {
        public DateTime AddTime { get; set; }
        public string AddUserId { get; set; }
        public int ExamineHouseholds { get; set; }
        public string ID { get; set; }
        public int IsClose { get; set; }
        public int IsDelete { get; set; }
        public string QuestionnaireCategoryID { get; set; }
        public int QuestionnaireRealScore { get; set; }
        public int QuestionnaireStandardScore { get; set; }
        public DateTime UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        public string VisitCategoryID { get; set; }
        public int VisitHouseholds { get; set; }
    }
}
