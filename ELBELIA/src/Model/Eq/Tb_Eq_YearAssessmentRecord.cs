/*
 * Carries one Tb_Eq_YearAssessmentRecord row with only an ID and audit members, each of which can
 * be null.
 */
using System;

namespace ELBELIA.Model.Eq
{
    /// <summary>A row of table Tb_Eq_YearAssessmentRecord.</summary>
    [Serializable]
    public class Tb_Eq_YearAssessmentRecord
    {
        public string ID { get; set; }
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        public int? IsDelete { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
    }
}
