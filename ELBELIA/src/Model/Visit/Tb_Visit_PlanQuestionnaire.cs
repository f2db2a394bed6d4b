// ELBELIA Model class: a row of Tb_Visit_PlanQuestionnaire
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Visit
{
    /// <summary>Row of table Tb_Visit_PlanQuestionnaire.</summary>
    [Serializable]
    public class Tb_Visit_PlanQuestionnaire
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string ID { get; set; }
        public string IssueProperty { get; set; }
        public string PlanID { get; set; }
        public string Sort { get; set; }
    }
}
