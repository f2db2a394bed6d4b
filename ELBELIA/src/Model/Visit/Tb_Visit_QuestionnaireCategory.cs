// ELBELIA Model class: a row of Tb_Visit_QuestionnaireCategory
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Visit
{
    /// <summary>Row of table Tb_Visit_QuestionnaireCategory.</summary>
    [Serializable]
    public class Tb_Visit_QuestionnaireCategory
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public string ID { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        /// <summary>
        /// VisitCategoryID has the same string type as Tb_Visit_VisitCategory.ID, but this class
        /// does not enforce any relation between them.
        /// </summary>
        public string VisitCategoryID { get; set; }
        public string QuestionnaireCategory { get; set; }
        /// <summary>
        /// IsScore and Sort are strings, so tests and ordering on them are text comparisons, with
        /// "10" sorting before "9".
        /// </summary>
        public string IsScore { get; set; }
        public string Remark { get; set; }
        public string Sort { get; set; }
        public int? IsDelete { get; set; }
        public string DelUserId { get; set; }
        public DateTime? DelTime { get; set; }
    }
}
