/*
 * Holds one Tb_Pm_PersonListExtend row. Its first property is PpId, and it also carries PId; both
 * are strings. Apart from BlackAddTime, every column is a string, including names that suggest
 * amounts or yes/no values, so none of them is validated or typed here.
 */
using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_PersonListExtend.</summary>
    [Serializable]
    public class Tb_Pm_PersonListExtend
    {
        public string PpId { get; set; }
        public string AccumulationFundBuyPlace { get; set; }
        public string BlackAddBecouse { get; set; }
        /// <summary>
        /// BlackAddTime is the only non-string property; BlacklistPerson, BlackAddUser and
        /// BlackAddBecouse are plain strings.
        /// </summary>
        public DateTime? BlackAddTime { get; set; }
        public string BlackAddUser { get; set; }
        public string BlacklistPerson { get; set; }
        public string CheckResult { get; set; }
        public string ContractSigningUnit { get; set; }
        public string DepositBase { get; set; }
        public string InjuryInsurance { get; set; }
        public string InterestSpecialty { get; set; }
        public string MaternityInsurance { get; set; }
        public string Medicaid { get; set; }
        public string PId { get; set; }
        public string ProvidentFundAccount { get; set; }
        public string SocialMedicalInsurance { get; set; }
        public string SocialSecurityAccount { get; set; }
        public string SocialSecurityBuyPlace { get; set; }
        public string SocialSecurityUnit { get; set; }
        public string UnemploymentInsurance { get; set; }
        public string UnitRegistrationNumber { get; set; }
        public string UnitSocialSecurityNumber { get; set; }
        public string ZkEcoSetWorkCardSetting { get; set; }
        /// <summary>
        /// C# property names are case-sensitive, so gjjjs, gsbxCompany, sybxCompany and
        /// zdjbbzCompany must be used exactly as spelled.
        /// </summary>
        public string gjjjs { get; set; }
        public string gsbxCompany { get; set; }
        public string sybxCompany { get; set; }
        public string zdjbbzCompany { get; set; }
    }
}
