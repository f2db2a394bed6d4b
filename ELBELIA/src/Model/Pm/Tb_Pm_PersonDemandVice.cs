/*
 * Holds one Tb_Pm_PersonDemandVice row. Its first property is ArrivalTime rather than an
 * identifier. ViceID and DemandID are both strings, and DemandID matches the one on
 * Tb_Pm_PersonDemand.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_PersonDemandVice.</summary>
    [Serializable]
    public class Tb_Pm_PersonDemandVice
    {
        public DateTime? ArrivalTime { get; set; }
        public string DemandID { get; set; }
        public string DepCode { get; set; }
        public string DepName { get; set; }
        public string Duty { get; set; }
        public int? IsDelete { get; set; }
        /// <summary>
        /// LostNum, PersonNum, RealNum and RecruitNumber are strings, so any sum or comparison
        /// needs parsing first; Salary alone is decimal?.
        /// </summary>
        public string LostNum { get; set; }
        public string PersonNum { get; set; }
        public string Qualifications { get; set; }
        public string RealNum { get; set; }
        public string RecruitNumber { get; set; }
        public string RecruitReason { get; set; }
        public string RoleCode { get; set; }
        public string RoleName { get; set; }
        public decimal? Salary { get; set; }
        public string Sort { get; set; }
        public string ViceID { get; set; }
    }
}
