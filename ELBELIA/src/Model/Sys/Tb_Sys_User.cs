/*
 * Carries one user record as a flat set of public settable properties, with no validation,
 * defaults or behavior of its own. Strings start null, and each int? flag and DateTime? date also
 * starts null, so a reader must treat null apart from 0 or a real date. UserCode has the same name
 * and string type as Tb_Sys_UserRole.UserCode and Tb_Task.UserCode, and DepCode matches
 * Tb_Sys_Department.DepCode in the same way. Nothing in these classes ties those values together.
 */
using System;

namespace ELBELIA.Model.Sys
{
    /// <summary>A row of table Tb_Sys_User.</summary>
    [Serializable]
    public class Tb_Sys_User
    {
        public string UserCode { get; set; }
        /// <summary>
        /// IsDelete is int?, so a filter like IsDelete == 0 leaves out rows where it is null as
        /// well as rows with any other value; test for null explicitly if an unset value should
        /// count too.
        /// </summary>
        public int? IsDelete { get; set; }
        public DateTime? JoinTime { get; set; }
        public string LoginCode { get; set; }
        public string PassWord { get; set; }
        /// <summary>
        /// CommID and SearchCommID are int? here, while several other classes hold CommID as a
        /// string, so comparing across them needs a conversion with null handled first.
        /// </summary>
        public int? CommID { get; set; }
        public string UserName { get; set; }
        public string DepCode { get; set; }
        public string Sex { get; set; }
        public string MobileTel { get; set; }
        public string WorkedTel { get; set; }
        public string PersonalTel { get; set; }
        public string IDCardCode { get; set; }
        public string LinkmanName { get; set; }
        public string LinkmanTel { get; set; }
        public string Email { get; set; }
        public int? IsPublicMail { get; set; }
        public string EmployeeCode { get; set; }
        public string WorkerSign { get; set; }
        public string Duty { get; set; }
        public string BankAccounts { get; set; }
        public string Qualification { get; set; }
        public string NativePlace { get; set; }
        public string Speciality { get; set; }
        public string MaritalStatus { get; set; }
        public string Stature { get; set; }
        public DateTime? Birthday { get; set; }
        public string Avoirdupois { get; set; }
        public string Nation { get; set; }
        public string Politics { get; set; }
        public string TechnicTitle { get; set; }
        public string Skills { get; set; }
        public string GuardCard { get; set; }
        public string Computer { get; set; }
        public DateTime? WorkingTime { get; set; }
        public string Residence { get; set; }
        public string Address { get; set; }
        public string Post { get; set; }
        public string ArchivesAddr { get; set; }
        public string PreInsuranceCode { get; set; }
        public string InsuranceCode { get; set; }
        public string ResidenceType { get; set; }
        public int? IsBuyInsurance { get; set; }
        public int? IsAgreeBuy { get; set; }
        public string PayLevel { get; set; }
        public DateTime? WorkingDate { get; set; }
        public DateTime? JionDate { get; set; }
        public DateTime? ProbationDate { get; set; }
        public DateTime? FormalDate { get; set; }
        /// <summary>
        /// Subtracting two DateTime? values, such as DimissionDate - JoinTime, gives a TimeSpan?
        /// that is null if either one is unset.
        /// </summary>
        public DateTime? DimissionDate { get; set; }
        public DateTime? InureDate { get; set; }
        public DateTime? PraxisDate { get; set; }
        public DateTime? JoinPartyDate { get; set; }
        public string HealthState { get; set; }
        public string OldName { get; set; }
        public string EyeLeft { get; set; }
        public string EyeRight { get; set; }
        public string FamilyBirth { get; set; }
        public string BloodGroup { get; set; }
        public string School { get; set; }
        public string Approach { get; set; }
        public string OldUnit { get; set; }
        public string ForRegional { get; set; }
        public int? ArchiveState { get; set; }
        public string Memo { get; set; }
        public int? IsShow { get; set; }
        public DateTime? DeleteDate { get; set; }
        public string WorkAchievement { get; set; }
        public string FamilyContext { get; set; }
        public string InterestLove { get; set; }
        public string StudySuffer { get; set; }
        public string JobSuffer { get; set; }
        public string ChangeLog { get; set; }
        /// <summary>
        /// IsLogin, IsDimission and the other int? flags are not bool, so tests on them compare
        /// numbers and must handle null; (IsLogin ?? 0) reads an unset flag as 0.
        /// </summary>
        public int? IsLogin { get; set; }
        public int? IsDimission { get; set; }
        public int? IsHostelSearch { get; set; }
        public string OrganizeCode { get; set; }
        public int? SearchCommID { get; set; }
        public int? IsMobile { get; set; }
        public string MachineCodes { get; set; }
        public string HandSign { get; set; }
    }
}
