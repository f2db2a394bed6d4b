/*
 * Holds one Tb_Pm_PersonDemand row. DemandID also appears, with the same name and string type, on
 * Tb_Pm_PersonDemandVice. All dates are DateTime?, and nothing here orders starts before ends.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_PersonDemand.</summary>
    [Serializable]
    public class Tb_Pm_PersonDemand
    {
        public string DemandID { get; set; }
        public string CheckState { get; set; }
        public string ContactEmail { get; set; }
        public string ContactPhone { get; set; }
        public string Contacts { get; set; }
        public string DepCode { get; set; }
        public string DepName { get; set; }
        public string InterviewAddress { get; set; }
        public int? IsDelete { get; set; }
        /// <summary>
        /// The labor and recruitment periods are each a nullable start and end pair, and either end
        /// may be null independently of the other.
        /// </summary>
        public DateTime? LaborEndDate { get; set; }
        public DateTime? LaborStartDate { get; set; }
        public DateTime? LaunchDate { get; set; }
        public string LoginUserCode { get; set; }
        public DateTime? RecruitmentEndDate { get; set; }
        public DateTime? RecruitmentStartDate { get; set; }
        public string Remarks { get; set; }
    }
}
