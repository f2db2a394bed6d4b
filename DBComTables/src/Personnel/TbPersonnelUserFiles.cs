/*
 * Presents one personnel file record as typed properties over the inherited key/value store. Each
 * getter fetches text through GetValue by a key equal to its property name, and each setter writes
 * text back through SetValue. The class declares no fields, so all state lives in the base class
 * and the order of property calls does not matter. Text properties turn a missing or empty value
 * into null. Int, long and decimal properties parse with Convert and fall back to 0 in the same
 * cases. Every date is kept as raw text, with no parsing or format check here.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    /// <summary>
    /// The second constructor takes the SerializationInfo and StreamingContext a formatter supplies
    /// and passes both to the inherited Deserialize.
    /// </summary>
    [Serializable]
    public class TbPersonnelUserFiles : ExtensibleObjectBase
    {
        /// <summary>
        /// Sets no values itself. Any key with no value reads as null through a text property and
        /// as 0 through a numeric one.
        /// </summary>
        public TbPersonnelUserFiles()
        {
        }

        public TbPersonnelUserFiles(SerializationInfo info, StreamingContext context)
        {
            // The constructor adds nothing after this call, so the restored record consists only
            // of what the inherited Deserialize loads.
            Deserialize(info, context);
        }

        /// <summary>
        /// Uses the key "UserFilesCode", the same key string that TbPersonnelUserFilesAdjunct and
        /// TbPersonnelUserFilesEntry use for their own property of that name.
        /// </summary>
        public string UserFilesCode
        {
            // GetValue runs up to three times per read: once for the null test, once for the empty
            // test and once for the result. Storing "" reads back as null, so empty and unset
            // cannot be told apart through this property.
            get { if (GetValue("UserFilesCode") != null && GetValue("UserFilesCode") != "") return GetValue("UserFilesCode"); else return null; }
            set { SetValue("UserFilesCode", value); }
        }

        public string TempRandCode
        {
            get { if (GetValue("TempRandCode") != null && GetValue("TempRandCode") != "") return GetValue("TempRandCode"); else return null; }
            set { SetValue("TempRandCode", value); }
        }

        /// <summary>
        /// The stored text is parsed by Convert.ToInt64 in the current culture. Surrounding spaces
        /// are accepted, so " 7 " gives 7. Text without digits throws FormatException, and values
        /// beyond the long range throw OverflowException.
        /// </summary>
        public long CutID
        {
            get { if (GetValue("CutID") != null && GetValue("CutID") != "") return Convert.ToInt64(GetValue("CutID")); else return 0; }
            // Writes the number's text, so setting 0 stores "0", which reads back as 0, exactly
            // like an absent key.
            set { SetValue("CutID", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        /// <summary>
        /// Parsed with Convert.ToInt32, so a stored "3000000000" throws OverflowException here,
        /// even though CutID would accept that text as a long.
        /// </summary>
        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string UserName
        {
            get { if (GetValue("UserName") != null && GetValue("UserName") != "") return GetValue("UserName"); else return null; }
            set { SetValue("UserName", value); }
        }

        public string OldName
        {
            get { if (GetValue("OldName") != null && GetValue("OldName") != "") return GetValue("OldName"); else return null; }
            set { SetValue("OldName", value); }
        }

        /// <summary>
        /// Returned exactly as stored; the getter checks no set of allowed values.
        /// </summary>
        public string Sex
        {
            get { if (GetValue("Sex") != null && GetValue("Sex") != "") return GetValue("Sex"); else return null; }
            set { SetValue("Sex", value); }
        }

        public string PaperName
        {
            get { if (GetValue("PaperName") != null && GetValue("PaperName") != "") return GetValue("PaperName"); else return null; }
            set { SetValue("PaperName", value); }
        }

        /// <summary>
        /// TbPersonnelUserFilesEntry also has a PaperCode property under this same key string.
        /// </summary>
        public string PaperCode
        {
            get { if (GetValue("PaperCode") != null && GetValue("PaperCode") != "") return GetValue("PaperCode"); else return null; }
            set { SetValue("PaperCode", value); }
        }

        /// <summary>
        /// Held as text, not DateTime. The getter returns whatever string was stored, so any date
        /// format or check has to happen where the value is produced or consumed.
        /// </summary>
        public string Birthday
        {
            get { if (GetValue("Birthday") != null && GetValue("Birthday") != "") return GetValue("Birthday"); else return null; }
            set { SetValue("Birthday", value); }
        }

        public string Qualification
        {
            get { if (GetValue("Qualification") != null && GetValue("Qualification") != "") return GetValue("Qualification"); else return null; }
            set { SetValue("Qualification", value); }
        }

        public string Nation
        {
            get { if (GetValue("Nation") != null && GetValue("Nation") != "") return GetValue("Nation"); else return null; }
            set { SetValue("Nation", value); }
        }

        public string Politics
        {
            get { if (GetValue("Politics") != null && GetValue("Politics") != "") return GetValue("Politics"); else return null; }
            set { SetValue("Politics", value); }
        }

        public string MaritalStatus
        {
            get { if (GetValue("MaritalStatus") != null && GetValue("MaritalStatus") != "") return GetValue("MaritalStatus"); else return null; }
            set { SetValue("MaritalStatus", value); }
        }

        public string BirthPlace
        {
            get { if (GetValue("BirthPlace") != null && GetValue("BirthPlace") != "") return GetValue("BirthPlace"); else return null; }
            set { SetValue("BirthPlace", value); }
        }

        public string WorkedTel
        {
            get { if (GetValue("WorkedTel") != null && GetValue("WorkedTel") != "") return GetValue("WorkedTel"); else return null; }
            set { SetValue("WorkedTel", value); }
        }

        public string MobileTel
        {
            get { if (GetValue("MobileTel") != null && GetValue("MobileTel") != "") return GetValue("MobileTel"); else return null; }
            set { SetValue("MobileTel", value); }
        }

        public string MandarinLevel
        {
            get { if (GetValue("MandarinLevel") != null && GetValue("MandarinLevel") != "") return GetValue("MandarinLevel"); else return null; }
            set { SetValue("MandarinLevel", value); }
        }

        public string ForeignLang
        {
            get { if (GetValue("ForeignLang") != null && GetValue("ForeignLang") != "") return GetValue("ForeignLang"); else return null; }
            set { SetValue("ForeignLang", value); }
        }

        /// <summary>
        /// Held as an int, unlike the text-typed IsFamily, IsSalary and similar properties. "1"
        /// reads as 1 and an empty value as 0, while "true" throws FormatException because
        /// Convert.ToInt32 accepts only integer text.
        /// </summary>
        public int IsDriverLic
        {
            get { if (GetValue("IsDriverLic") != null && GetValue("IsDriverLic") != "") return Convert.ToInt32(GetValue("IsDriverLic")); else return 0; }
            set { SetValue("IsDriverLic", value.ToString()); }
        }

        public string PracticeQualify
        {
            get { if (GetValue("PracticeQualify") != null && GetValue("PracticeQualify") != "") return GetValue("PracticeQualify"); else return null; }
            set { SetValue("PracticeQualify", value); }
        }

        /// <summary>
        /// Whole numbers only: "175" reads as 175, but "175.5" throws FormatException because
        /// integer parsing rejects a decimal point.
        /// </summary>
        public int Stature
        {
            get { if (GetValue("Stature") != null && GetValue("Stature") != "") return Convert.ToInt32(GetValue("Stature")); else return 0; }
            set { SetValue("Stature", value.ToString()); }
        }

        /// <summary>
        /// Follows the same int rule as Stature. Within one culture, a value written through this
        /// setter reads back unchanged, because int.ToString writes text that Convert.ToInt32
        /// parses.
        /// </summary>
        public int Avoirdupois
        {
            get { if (GetValue("Avoirdupois") != null && GetValue("Avoirdupois") != "") return Convert.ToInt32(GetValue("Avoirdupois")); else return 0; }
            set { SetValue("Avoirdupois", value.ToString()); }
        }

        public string BloodGroup
        {
            get { if (GetValue("BloodGroup") != null && GetValue("BloodGroup") != "") return GetValue("BloodGroup"); else return null; }
            set { SetValue("BloodGroup", value); }
        }

        public string EyeLeft
        {
            get { if (GetValue("EyeLeft") != null && GetValue("EyeLeft") != "") return GetValue("EyeLeft"); else return null; }
            set { SetValue("EyeLeft", value); }
        }

        public string EyeRight
        {
            get { if (GetValue("EyeRight") != null && GetValue("EyeRight") != "") return GetValue("EyeRight"); else return null; }
            set { SetValue("EyeRight", value); }
        }

        public string Address
        {
            get { if (GetValue("Address") != null && GetValue("Address") != "") return GetValue("Address"); else return null; }
            set { SetValue("Address", value); }
        }

        public string PersonalTel
        {
            get { if (GetValue("PersonalTel") != null && GetValue("PersonalTel") != "") return GetValue("PersonalTel"); else return null; }
            set { SetValue("PersonalTel", value); }
        }

        public string ConsortName
        {
            get { if (GetValue("ConsortName") != null && GetValue("ConsortName") != "") return GetValue("ConsortName"); else return null; }
            set { SetValue("ConsortName", value); }
        }

        public string ConsortWork
        {
            get { if (GetValue("ConsortWork") != null && GetValue("ConsortWork") != "") return GetValue("ConsortWork"); else return null; }
            set { SetValue("ConsortWork", value); }
        }

        public string ConsortJob
        {
            get { if (GetValue("ConsortJob") != null && GetValue("ConsortJob") != "") return GetValue("ConsortJob"); else return null; }
            set { SetValue("ConsortJob", value); }
        }

        /// <summary>
        /// A text value, not a number: whatever string is stored comes back unchanged, so "0" reads
        /// as "0", not as 0 or null.
        /// </summary>
        public string IsFamily
        {
            get { if (GetValue("IsFamily") != null && GetValue("IsFamily") != "") return GetValue("IsFamily"); else return null; }
            set { SetValue("IsFamily", value); }
        }

        public string UrgentContactsUser
        {
            get { if (GetValue("UrgentContactsUser") != null && GetValue("UrgentContactsUser") != "") return GetValue("UrgentContactsUser"); else return null; }
            set { SetValue("UrgentContactsUser", value); }
        }

        public string UrgentContactsTel
        {
            get { if (GetValue("UrgentContactsTel") != null && GetValue("UrgentContactsTel") != "") return GetValue("UrgentContactsTel"); else return null; }
            set { SetValue("UrgentContactsTel", value); }
        }

        /// <summary>
        /// Date kept as plain text. An empty string stored here reads back as null, not as a
        /// default date.
        /// </summary>
        public string RecruitDate
        {
            get { if (GetValue("RecruitDate") != null && GetValue("RecruitDate") != "") return GetValue("RecruitDate"); else return null; }
            set { SetValue("RecruitDate", value); }
        }

        public string RecruitDepName
        {
            get { if (GetValue("RecruitDepName") != null && GetValue("RecruitDepName") != "") return GetValue("RecruitDepName"); else return null; }
            set { SetValue("RecruitDepName", value); }
        }

        public string RecruitDutyName
        {
            get { if (GetValue("RecruitDutyName") != null && GetValue("RecruitDutyName") != "") return GetValue("RecruitDutyName"); else return null; }
            set { SetValue("RecruitDutyName", value); }
        }

        /// <summary>
        /// An int flag: a stored "1" reads as 1, and a missing or empty value reads as 0, the same
        /// as an explicit "0".
        /// </summary>
        public int IsRecruit
        {
            get { if (GetValue("IsRecruit") != null && GetValue("IsRecruit") != "") return Convert.ToInt32(GetValue("IsRecruit")); else return 0; }
            set { SetValue("IsRecruit", value.ToString()); }
        }

        public string WantedDepName
        {
            get { if (GetValue("WantedDepName") != null && GetValue("WantedDepName") != "") return GetValue("WantedDepName"); else return null; }
            set { SetValue("WantedDepName", value); }
        }

        public string WantedDutyName
        {
            get { if (GetValue("WantedDutyName") != null && GetValue("WantedDutyName") != "") return GetValue("WantedDutyName"); else return null; }
            set { SetValue("WantedDutyName", value); }
        }

        /// <summary>
        /// Any integer text is accepted. No range of states is enforced here, and an unset value is
        /// indistinguishable from a stored 0.
        /// </summary>
        public int UserState
        {
            get { if (GetValue("UserState") != null && GetValue("UserState") != "") return Convert.ToInt32(GetValue("UserState")); else return 0; }
            set { SetValue("UserState", value.ToString()); }
        }

        public string OrderCode
        {
            get { if (GetValue("OrderCode") != null && GetValue("OrderCode") != "") return GetValue("OrderCode"); else return null; }
            set { SetValue("OrderCode", value); }
        }

        /// <summary>
        /// Parsed like UserState, so non-numeric text such as "A" throws FormatException on read
        /// rather than falling back to 0.
        /// </summary>
        public int ArchiveState
        {
            get { if (GetValue("ArchiveState") != null && GetValue("ArchiveState") != "") return Convert.ToInt32(GetValue("ArchiveState")); else return 0; }
            set { SetValue("ArchiveState", value.ToString()); }
        }

        /// <summary>
        /// An int flag: "1" reads as 1, and unset or empty reads as 0. Only the null and empty
        /// cases fall back to 0; any other non-integer text throws.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        /// <summary>
        /// Stored and returned as text, independent of IsDelete; nothing here keeps the two values
        /// in step.
        /// </summary>
        public string DeleteDate
        {
            get { if (GetValue("DeleteDate") != null && GetValue("DeleteDate") != "") return GetValue("DeleteDate"); else return null; }
            set { SetValue("DeleteDate", value); }
        }

        public string DimissionReason
        {
            get { if (GetValue("DimissionReason") != null && GetValue("DimissionReason") != "") return GetValue("DimissionReason"); else return null; }
            set { SetValue("DimissionReason", value); }
        }

        public string FamilyContext
        {
            get { if (GetValue("FamilyContext") != null && GetValue("FamilyContext") != "") return GetValue("FamilyContext"); else return null; }
            set { SetValue("FamilyContext", value); }
        }

        public string StudySuffer
        {
            get { if (GetValue("StudySuffer") != null && GetValue("StudySuffer") != "") return GetValue("StudySuffer"); else return null; }
            set { SetValue("StudySuffer", value); }
        }

        public string WorkAchievement
        {
            get { if (GetValue("WorkAchievement") != null && GetValue("WorkAchievement") != "") return GetValue("WorkAchievement"); else return null; }
            set { SetValue("WorkAchievement", value); }
        }

        public string JobSuffer
        {
            get { if (GetValue("JobSuffer") != null && GetValue("JobSuffer") != "") return GetValue("JobSuffer"); else return null; }
            set { SetValue("JobSuffer", value); }
        }

        public string InterestLove
        {
            get { if (GetValue("InterestLove") != null && GetValue("InterestLove") != "") return GetValue("InterestLove"); else return null; }
            set { SetValue("InterestLove", value); }
        }

        /// <summary>
        /// Free text returned as stored. Setting it replaces the previous value rather than
        /// appending to it, because the setter passes the new string straight to SetValue.
        /// </summary>
        public string ChangeLog
        {
            get { if (GetValue("ChangeLog") != null && GetValue("ChangeLog") != "") return GetValue("ChangeLog"); else return null; }
            set { SetValue("ChangeLog", value); }
        }

        /// <summary>
        /// A key named "Memo" is also used by TbPersonnelType, but each instance holds its own
        /// values.
        /// </summary>
        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string PaperDate
        {
            get { if (GetValue("PaperDate") != null && GetValue("PaperDate") != "") return GetValue("PaperDate"); else return null; }
            set { SetValue("PaperDate", value); }
        }

        public string BabyCheckResult
        {
            get { if (GetValue("BabyCheckResult") != null && GetValue("BabyCheckResult") != "") return GetValue("BabyCheckResult"); else return null; }
            set { SetValue("BabyCheckResult", value); }
        }

        public string DimissionType
        {
            get { if (GetValue("DimissionType") != null && GetValue("DimissionType") != "") return GetValue("DimissionType"); else return null; }
            set { SetValue("DimissionType", value); }
        }

        public string ChildBirthday
        {
            get { if (GetValue("ChildBirthday") != null && GetValue("ChildBirthday") != "") return GetValue("ChildBirthday"); else return null; }
            set { SetValue("ChildBirthday", value); }
        }

        public string ShoudFormDate
        {
            get { if (GetValue("ShoudFormDate") != null && GetValue("ShoudFormDate") != "") return GetValue("ShoudFormDate"); else return null; }
            set { SetValue("ShoudFormDate", value); }
        }

        /// <summary>
        /// Parsed with Convert.ToDecimal in the current culture, so "1234.50" gives 1234.50 where
        /// '.' is the decimal separator. The setter writes value.ToString(), which keeps the scale,
        /// so 1234.50m is stored as "1234.50".
        /// </summary>
        public decimal WorkMoney
        {
            get { if (GetValue("WorkMoney") != null && GetValue("WorkMoney") != "") return Convert.ToDecimal(GetValue("WorkMoney")); else return 0; }
            set { SetValue("WorkMoney", value.ToString()); }
        }

        /// <summary>
        /// Uses the key "ChangeReason". TbPersonnelUserFilesEntry reads and writes the differently
        /// spelled key "ChanageReason", so the two properties do not share a key.
        /// </summary>
        public string ChangeReason
        {
            get { if (GetValue("ChangeReason") != null && GetValue("ChangeReason") != "") return GetValue("ChangeReason"); else return null; }
            set { SetValue("ChangeReason", value); }
        }

        public string CheckStopDate
        {
            get { if (GetValue("CheckStopDate") != null && GetValue("CheckStopDate") != "") return GetValue("CheckStopDate"); else return null; }
            set { SetValue("CheckStopDate", value); }
        }

        public string LeaveCompanyDate
        {
            get { if (GetValue("LeaveCompanyDate") != null && GetValue("LeaveCompanyDate") != "") return GetValue("LeaveCompanyDate"); else return null; }
            set { SetValue("LeaveCompanyDate", value); }
        }

        /// <summary>
        /// Held as a string; the getter returns it unparsed.
        /// </summary>
        public string Photo
        {
            get { if (GetValue("Photo") != null && GetValue("Photo") != "") return GetValue("Photo"); else return null; }
            set { SetValue("Photo", value); }
        }

        public string WorkFormat
        {
            get { if (GetValue("WorkFormat") != null && GetValue("WorkFormat") != "") return GetValue("WorkFormat"); else return null; }
            set { SetValue("WorkFormat", value); }
        }

        public string EntryDate
        {
            get { if (GetValue("EntryDate") != null && GetValue("EntryDate") != "") return GetValue("EntryDate"); else return null; }
            set { SetValue("EntryDate", value); }
        }

        /// <summary>
        /// An integer count parsed from text: "90" reads as 90, and an unset value reads as 0, the
        /// same as an explicit zero.
        /// </summary>
        public int TrialDay
        {
            get { if (GetValue("TrialDay") != null && GetValue("TrialDay") != "") return Convert.ToInt32(GetValue("TrialDay")); else return 0; }
            set { SetValue("TrialDay", value.ToString()); }
        }

        public string FormalDate
        {
            get { if (GetValue("FormalDate") != null && GetValue("FormalDate") != "") return GetValue("FormalDate"); else return null; }
            set { SetValue("FormalDate", value); }
        }

        public string DimissionDate
        {
            get { if (GetValue("DimissionDate") != null && GetValue("DimissionDate") != "") return GetValue("DimissionDate"); else return null; }
            set { SetValue("DimissionDate", value); }
        }

        public string WorkerSign
        {
            get { if (GetValue("WorkerSign") != null && GetValue("WorkerSign") != "") return GetValue("WorkerSign"); else return null; }
            set { SetValue("WorkerSign", value); }
        }

        /// <summary>
        /// Kept as text, so leading zeros survive. Converting "0012" with Convert.ToInt64 would
        /// give 12.
        /// </summary>
        public string BankAccounts
        {
            get { if (GetValue("BankAccounts") != null && GetValue("BankAccounts") != "") return GetValue("BankAccounts"); else return null; }
            set { SetValue("BankAccounts", value); }
        }

        public string BankName
        {
            get { if (GetValue("BankName") != null && GetValue("BankName") != "") return GetValue("BankName"); else return null; }
            set { SetValue("BankName", value); }
        }

        public string DepName
        {
            get { if (GetValue("DepName") != null && GetValue("DepName") != "") return GetValue("DepName"); else return null; }
            set { SetValue("DepName", value); }
        }

        public string RoleName
        {
            get { if (GetValue("RoleName") != null && GetValue("RoleName") != "") return GetValue("RoleName"); else return null; }
            set { SetValue("RoleName", value); }
        }

        public string PayLevel
        {
            get { if (GetValue("PayLevel") != null && GetValue("PayLevel") != "") return GetValue("PayLevel"); else return null; }
            set { SetValue("PayLevel", value); }
        }

        /// <summary>
        /// Text, not a number or bool: the getter returns the stored string without interpreting
        /// it.
        /// </summary>
        public string IsSalary
        {
            get { if (GetValue("IsSalary") != null && GetValue("IsSalary") != "") return GetValue("IsSalary"); else return null; }
            set { SetValue("IsSalary", value); }
        }

        public string JobTypeCode
        {
            get { if (GetValue("JobTypeCode") != null && GetValue("JobTypeCode") != "") return GetValue("JobTypeCode"); else return null; }
            set { SetValue("JobTypeCode", value); }
        }

        public string InsuranceSpType
        {
            get { if (GetValue("InsuranceSpType") != null && GetValue("InsuranceSpType") != "") return GetValue("InsuranceSpType"); else return null; }
            set { SetValue("InsuranceSpType", value); }
        }

        /// <summary>
        /// Like IsSalary, returned verbatim, so "0", "1" or any other text all come back unchanged.
        /// </summary>
        public string IsInsurance
        {
            get { if (GetValue("IsInsurance") != null && GetValue("IsInsurance") != "") return GetValue("IsInsurance"); else return null; }
            set { SetValue("IsInsurance", value); }
        }

        public string InsuranceStruct
        {
            get { if (GetValue("InsuranceStruct") != null && GetValue("InsuranceStruct") != "") return GetValue("InsuranceStruct"); else return null; }
            set { SetValue("InsuranceStruct", value); }
        }

        public string IsDepreciation
        {
            get { if (GetValue("IsDepreciation") != null && GetValue("IsDepreciation") != "") return GetValue("IsDepreciation"); else return null; }
            set { SetValue("IsDepreciation", value); }
        }

        public string ClassRoleCode
        {
            get { if (GetValue("ClassRoleCode") != null && GetValue("ClassRoleCode") != "") return GetValue("ClassRoleCode"); else return null; }
            set { SetValue("ClassRoleCode", value); }
        }

        public string RegisteredTypeCode
        {
            get { if (GetValue("RegisteredTypeCode") != null && GetValue("RegisteredTypeCode") != "") return GetValue("RegisteredTypeCode"); else return null; }
            set { SetValue("RegisteredTypeCode", value); }
        }

        public string PreferentialPolicyCode
        {
            get { if (GetValue("PreferentialPolicyCode") != null && GetValue("PreferentialPolicyCode") != "") return GetValue("PreferentialPolicyCode"); else return null; }
            set { SetValue("PreferentialPolicyCode", value); }
        }

        /// <summary>
        /// Held as text and returned unparsed, so digit strings keep any leading zeros or
        /// separators they were stored with.
        /// </summary>
        public string PreferentialPolicyNum
        {
            get { if (GetValue("PreferentialPolicyNum") != null && GetValue("PreferentialPolicyNum") != "") return GetValue("PreferentialPolicyNum"); else return null; }
            set { SetValue("PreferentialPolicyNum", value); }
        }

        public string PersonClassRoleLevel
        {
            get { if (GetValue("PersonClassRoleLevel") != null && GetValue("PersonClassRoleLevel") != "") return GetValue("PersonClassRoleLevel"); else return null; }
            set { SetValue("PersonClassRoleLevel", value); }
        }

        /// <summary>
        /// Date text with no link to DimissionDate in this class; each reads and writes only its
        /// own key.
        /// </summary>
        public string ShouldDimissionDate
        {
            get { if (GetValue("ShouldDimissionDate") != null && GetValue("ShouldDimissionDate") != "") return GetValue("ShouldDimissionDate"); else return null; }
            set { SetValue("ShouldDimissionDate", value); }
        }

        public string RecruitMethod
        {
            get { if (GetValue("RecruitMethod") != null && GetValue("RecruitMethod") != "") return GetValue("RecruitMethod"); else return null; }
            set { SetValue("RecruitMethod", value); }
        }

        public string RecommendUser
        {
            get { if (GetValue("RecommendUser") != null && GetValue("RecommendUser") != "") return GetValue("RecommendUser"); else return null; }
            set { SetValue("RecommendUser", value); }
        }

        /// <summary>
        /// Date text: an empty string reads back as null.
        /// </summary>
        public string NoviciateDate
        {
            get { if (GetValue("NoviciateDate") != null && GetValue("NoviciateDate") != "") return GetValue("NoviciateDate"); else return null; }
            set { SetValue("NoviciateDate", value); }
        }

        /// <summary>
        /// Read and written under the key exactly as spelled here.
        /// </summary>
        public string NoviciateDimmDate
        {
            get { if (GetValue("NoviciateDimmDate") != null && GetValue("NoviciateDimmDate") != "") return GetValue("NoviciateDimmDate"); else return null; }
            set { SetValue("NoviciateDimmDate", value); }
        }

        /// <summary>
        /// Stored under the key "SQLEx" like every other field. The getter gives it no special
        /// handling and returns null when it is missing or empty.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
