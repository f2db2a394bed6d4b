/*
 * Holds one Tb_Pm_PersonList row using auto-properties only. Most columns, including several
 * date-named ones, are strings. ContractEndDate and EntryDate are the only DateTime? values, and
 * ContractYears and IsDelete are the only ints.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_PersonList.</summary>
    [Serializable]
    public class Tb_Pm_PersonList
    {
        public string Id { get; set; }
        /// <summary>
        /// ContractEndDate is DateTime? but ContractStartDate is a string, and nothing here checks
        /// that ContractYears matches the gap between them.
        /// </summary>
        public DateTime? ContractEndDate { get; set; }
        public string ContractStartDate { get; set; }
        public int? ContractYears { get; set; }
        public string DepCode { get; set; }
        public string DepName { get; set; }
        public string DimissionDate { get; set; }
        public string DimissionReason { get; set; }
        public string DimissionType { get; set; }
        public string EndCheckDate { get; set; }
        public string FormalDate { get; set; }
        public int? IsDelete { get; set; }
        /// <summary>
        /// IsLock and IsStopSalary are strings, not bools, so the values they accept are set by the
        /// code that writes them.
        /// </summary>
        public string IsLock { get; set; }
        public string IsStopSalary { get; set; }
        public string LevelCode { get; set; }
        public string Memo { get; set; }
        public string MobilePhone { get; set; }
        public string Name { get; set; }
        public string PaperCode { get; set; }
        public string PersonState { get; set; }
        public string RoleCode { get; set; }
        public string RoleName { get; set; }
        public string SalaryTemplateCode { get; set; }
        public string Sex { get; set; }
        public string SysAccount { get; set; }
        public string WorkDimissionDate { get; set; }
        public string WorkSign { get; set; }
        public DateTime? EntryDate { get; set; }
    }
}
