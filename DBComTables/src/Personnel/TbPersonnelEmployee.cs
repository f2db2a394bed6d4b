/*
 * Holds one large record of personal, contact, employment and status fields in the inherited
 * key-value store, each key spelled the same as its property. Most fields are text, returned
 * unchanged or as null when missing or empty. CommID, the Is flags and ArchiveState are ints
 * parsed with Convert.ToInt32, and TypeID is a long parsed with Convert.ToInt64. All of these read
 * 0 when unset. Setters write numbers as their decimal strings, and restoring from serialization
 * data goes through the inherited Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelEmployee : ExtensibleObjectBase
    {
        /// <summary>
        /// With nothing stored, every text property reads null and every int and long property
        /// reads 0.
        /// </summary>
        public TbPersonnelEmployee()
        {
        }

        public TbPersonnelEmployee(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// CommID is parsed on every read: a stored "12" gives 12, an empty value gives 0, and text
        /// such as "A1" makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            // Writing 0 stores "0", which reads back as 0 just like an absent value.
            set { SetValue("CommID", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string UserName
        {
            // One read calls GetValue up to three times, twice for the checks and once for the
            // returned value.
            get { if (GetValue("UserName") != null && GetValue("UserName") != "") return GetValue("UserName"); else return null; }
            set { SetValue("UserName", value); }
        }

        public string DepCode
        {
            get { if (GetValue("DepCode") != null && GetValue("DepCode") != "") return GetValue("DepCode"); else return null; }
            set { SetValue("DepCode", value); }
        }

        public string LoginCode
        {
            get { if (GetValue("LoginCode") != null && GetValue("LoginCode") != "") return GetValue("LoginCode"); else return null; }
            set { SetValue("LoginCode", value); }
        }

        /// <summary>
        /// The setter stores exactly the string it receives with no transformation here, and an
        /// empty string reads back as null.
        /// </summary>
        public string PassWord
        {
            get { if (GetValue("PassWord") != null && GetValue("PassWord") != "") return GetValue("PassWord"); else return null; }
            set { SetValue("PassWord", value); }
        }

        /// <summary>
        /// EmployeeCode, UserCode and LoginCode are separate keys with separate values; nothing
        /// here keeps them unique or in step.
        /// </summary>
        public string EmployeeCode
        {
            get { if (GetValue("EmployeeCode") != null && GetValue("EmployeeCode") != "") return GetValue("EmployeeCode"); else return null; }
            set { SetValue("EmployeeCode", value); }
        }

        public string WorkerSign
        {
            get { if (GetValue("WorkerSign") != null && GetValue("WorkerSign") != "") return GetValue("WorkerSign"); else return null; }
            set { SetValue("WorkerSign", value); }
        }

        /// <summary>
        /// Kept as a single string, so any structure inside it is not checked or split in this
        /// type.
        /// </summary>
        public string BankAccounts
        {
            get { if (GetValue("BankAccounts") != null && GetValue("BankAccounts") != "") return GetValue("BankAccounts"); else return null; }
            set { SetValue("BankAccounts", value); }
        }

        public string Sex
        {
            get { if (GetValue("Sex") != null && GetValue("Sex") != "") return GetValue("Sex"); else return null; }
            set { SetValue("Sex", value); }
        }

        public string Qualification
        {
            get { if (GetValue("Qualification") != null && GetValue("Qualification") != "") return GetValue("Qualification"); else return null; }
            set { SetValue("Qualification", value); }
        }

        public string NativePlace
        {
            get { if (GetValue("NativePlace") != null && GetValue("NativePlace") != "") return GetValue("NativePlace"); else return null; }
            set { SetValue("NativePlace", value); }
        }

        public string Speciality
        {
            get { if (GetValue("Speciality") != null && GetValue("Speciality") != "") return GetValue("Speciality"); else return null; }
            set { SetValue("Speciality", value); }
        }

        public string MaritalStatus
        {
            get { if (GetValue("MaritalStatus") != null && GetValue("MaritalStatus") != "") return GetValue("MaritalStatus"); else return null; }
            set { SetValue("MaritalStatus", value); }
        }

        /// <summary>
        /// Stature and Avoirdupois are text rather than numbers, so "170" and "170cm" are both
        /// accepted and no unit or range is enforced.
        /// </summary>
        public string Stature
        {
            get { if (GetValue("Stature") != null && GetValue("Stature") != "") return GetValue("Stature"); else return null; }
            set { SetValue("Stature", value); }
        }

        /// <summary>
        /// Birthday is a string, so comparing two values as returned compares text; that orders
        /// correctly only when every value uses the same zero-padded, year-first layout.
        /// </summary>
        public string Birthday
        {
            get { if (GetValue("Birthday") != null && GetValue("Birthday") != "") return GetValue("Birthday"); else return null; }
            set { SetValue("Birthday", value); }
        }

        public string Avoirdupois
        {
            get { if (GetValue("Avoirdupois") != null && GetValue("Avoirdupois") != "") return GetValue("Avoirdupois"); else return null; }
            set { SetValue("Avoirdupois", value); }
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

        public string TechnicTitle
        {
            get { if (GetValue("TechnicTitle") != null && GetValue("TechnicTitle") != "") return GetValue("TechnicTitle"); else return null; }
            set { SetValue("TechnicTitle", value); }
        }

        public string Skills
        {
            get { if (GetValue("Skills") != null && GetValue("Skills") != "") return GetValue("Skills"); else return null; }
            set { SetValue("Skills", value); }
        }

        public string GuardCard
        {
            get { if (GetValue("GuardCard") != null && GetValue("GuardCard") != "") return GetValue("GuardCard"); else return null; }
            set { SetValue("GuardCard", value); }
        }

        public string Computer
        {
            get { if (GetValue("Computer") != null && GetValue("Computer") != "") return GetValue("Computer"); else return null; }
            set { SetValue("Computer", value); }
        }

        public string WorkingTime
        {
            get { if (GetValue("WorkingTime") != null && GetValue("WorkingTime") != "") return GetValue("WorkingTime"); else return null; }
            set { SetValue("WorkingTime", value); }
        }

        public string JoinTime
        {
            get { if (GetValue("JoinTime") != null && GetValue("JoinTime") != "") return GetValue("JoinTime"); else return null; }
            set { SetValue("JoinTime", value); }
        }

        /// <summary>
        /// Being text, identity numbers with leading zeros or a trailing letter survive unchanged.
        /// </summary>
        public string IDCardCode
        {
            get { if (GetValue("IDCardCode") != null && GetValue("IDCardCode") != "") return GetValue("IDCardCode"); else return null; }
            set { SetValue("IDCardCode", value); }
        }

        public string PersonalTel
        {
            get { if (GetValue("PersonalTel") != null && GetValue("PersonalTel") != "") return GetValue("PersonalTel"); else return null; }
            set { SetValue("PersonalTel", value); }
        }

        /// <summary>
        /// The key "mobileTel" starts in lowercase, unlike its neighbours; getter and setter both
        /// use that exact spelling, so the two literals must stay matched.
        /// </summary>
        public string mobileTel
        {
            get { if (GetValue("mobileTel") != null && GetValue("mobileTel") != "") return GetValue("mobileTel"); else return null; }
            set { SetValue("mobileTel", value); }
        }

        public string WorkedTel
        {
            get { if (GetValue("WorkedTel") != null && GetValue("WorkedTel") != "") return GetValue("WorkedTel"); else return null; }
            set { SetValue("WorkedTel", value); }
        }

        public string LinkmanName
        {
            get { if (GetValue("LinkmanName") != null && GetValue("LinkmanName") != "") return GetValue("LinkmanName"); else return null; }
            set { SetValue("LinkmanName", value); }
        }

        public string LinkmanTel
        {
            get { if (GetValue("LinkmanTel") != null && GetValue("LinkmanTel") != "") return GetValue("LinkmanTel"); else return null; }
            set { SetValue("LinkmanTel", value); }
        }

        public string Residence
        {
            get { if (GetValue("Residence") != null && GetValue("Residence") != "") return GetValue("Residence"); else return null; }
            set { SetValue("Residence", value); }
        }

        public string Address
        {
            get { if (GetValue("Address") != null && GetValue("Address") != "") return GetValue("Address"); else return null; }
            set { SetValue("Address", value); }
        }

        public string Post
        {
            get { if (GetValue("Post") != null && GetValue("Post") != "") return GetValue("Post"); else return null; }
            set { SetValue("Post", value); }
        }

        public string ArchivesAddr
        {
            get { if (GetValue("ArchivesAddr") != null && GetValue("ArchivesAddr") != "") return GetValue("ArchivesAddr"); else return null; }
            set { SetValue("ArchivesAddr", value); }
        }

        public string PreInsuranceCode
        {
            get { if (GetValue("PreInsuranceCode") != null && GetValue("PreInsuranceCode") != "") return GetValue("PreInsuranceCode"); else return null; }
            set { SetValue("PreInsuranceCode", value); }
        }

        public string InsuranceCode
        {
            get { if (GetValue("InsuranceCode") != null && GetValue("InsuranceCode") != "") return GetValue("InsuranceCode"); else return null; }
            set { SetValue("InsuranceCode", value); }
        }

        public string ResidenceType
        {
            get { if (GetValue("ResidenceType") != null && GetValue("ResidenceType") != "") return GetValue("ResidenceType"); else return null; }
            set { SetValue("ResidenceType", value); }
        }

        /// <summary>
        /// IsBuyInsurance, IsAgreeBuy and IsDelete are ints rather than bools, so values other than
        /// 0 and 1 pass through: a stored "2" reads as 2.
        /// </summary>
        public int IsBuyInsurance
        {
            get { if (GetValue("IsBuyInsurance") != null && GetValue("IsBuyInsurance") != "") return Convert.ToInt32(GetValue("IsBuyInsurance")); else return 0; }
            set { SetValue("IsBuyInsurance", value.ToString()); }
        }

        public int IsAgreeBuy
        {
            get { if (GetValue("IsAgreeBuy") != null && GetValue("IsAgreeBuy") != "") return Convert.ToInt32(GetValue("IsAgreeBuy")); else return 0; }
            set { SetValue("IsAgreeBuy", value.ToString()); }
        }

        /// <summary>
        /// Setting IsDelete only stores a number; it neither removes anything nor fills DeleteDate,
        /// so callers keep those two fields consistent.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        /// <summary>
        /// DeleteDate is plain text with no parsing, so an empty string reads as null rather than a
        /// default date.
        /// </summary>
        public string DeleteDate
        {
            get { if (GetValue("DeleteDate") != null && GetValue("DeleteDate") != "") return GetValue("DeleteDate"); else return null; }
            set { SetValue("DeleteDate", value); }
        }

        public string WorkAchievement
        {
            get { if (GetValue("WorkAchievement") != null && GetValue("WorkAchievement") != "") return GetValue("WorkAchievement"); else return null; }
            set { SetValue("WorkAchievement", value); }
        }

        public string FamilyContext
        {
            get { if (GetValue("FamilyContext") != null && GetValue("FamilyContext") != "") return GetValue("FamilyContext"); else return null; }
            set { SetValue("FamilyContext", value); }
        }

        public string InterestLove
        {
            get { if (GetValue("InterestLove") != null && GetValue("InterestLove") != "") return GetValue("InterestLove"); else return null; }
            set { SetValue("InterestLove", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string DutyCode
        {
            get { if (GetValue("DutyCode") != null && GetValue("DutyCode") != "") return GetValue("DutyCode"); else return null; }
            set { SetValue("DutyCode", value); }
        }

        /// <summary>
        /// PayLevel is text, so numeric comparison or arithmetic on it requires parsing by the
        /// caller.
        /// </summary>
        public string PayLevel
        {
            get { if (GetValue("PayLevel") != null && GetValue("PayLevel") != "") return GetValue("PayLevel"); else return null; }
            set { SetValue("PayLevel", value); }
        }

        /// <summary>
        /// ArchiveState reads 0 both when unset and when set to 0, so 0 cannot act as a state
        /// distinct from "never recorded".
        /// </summary>
        public int ArchiveState
        {
            get { if (GetValue("ArchiveState") != null && GetValue("ArchiveState") != "") return Convert.ToInt32(GetValue("ArchiveState")); else return 0; }
            set { SetValue("ArchiveState", value.ToString()); }
        }

        public string WorkingDate
        {
            get { if (GetValue("WorkingDate") != null && GetValue("WorkingDate") != "") return GetValue("WorkingDate"); else return null; }
            set { SetValue("WorkingDate", value); }
        }

        /// <summary>
        /// JionDate and JoinTime, like WorkingDate and WorkingTime, are separate keys; writing one
        /// does not update the other.
        /// </summary>
        public string JionDate
        {
            get { if (GetValue("JionDate") != null && GetValue("JionDate") != "") return GetValue("JionDate"); else return null; }
            set { SetValue("JionDate", value); }
        }

        public string ProbationDate
        {
            get { if (GetValue("ProbationDate") != null && GetValue("ProbationDate") != "") return GetValue("ProbationDate"); else return null; }
            set { SetValue("ProbationDate", value); }
        }

        public string FormalDate
        {
            get { if (GetValue("FormalDate") != null && GetValue("FormalDate") != "") return GetValue("FormalDate"); else return null; }
            set { SetValue("FormalDate", value); }
        }

        /// <summary>
        /// DimissionDate is independent of the HandoverDate on TbPersonnelDimission; neither type
        /// copies one into the other.
        /// </summary>
        public string DimissionDate
        {
            get { if (GetValue("DimissionDate") != null && GetValue("DimissionDate") != "") return GetValue("DimissionDate"); else return null; }
            set { SetValue("DimissionDate", value); }
        }

        public string InureDate
        {
            get { if (GetValue("InureDate") != null && GetValue("InureDate") != "") return GetValue("InureDate"); else return null; }
            set { SetValue("InureDate", value); }
        }

        /// <summary>
        /// A stored "99999999999" exceeds int range, so reading IsPublicMail throws
        /// OverflowException instead of returning 0.
        /// </summary>
        public int IsPublicMail
        {
            get { if (GetValue("IsPublicMail") != null && GetValue("IsPublicMail") != "") return Convert.ToInt32(GetValue("IsPublicMail")); else return 0; }
            set { SetValue("IsPublicMail", value.ToString()); }
        }

        public string OptLevel
        {
            get { if (GetValue("OptLevel") != null && GetValue("OptLevel") != "") return GetValue("OptLevel"); else return null; }
            set { SetValue("OptLevel", value); }
        }

        public string PraxisDate
        {
            get { if (GetValue("PraxisDate") != null && GetValue("PraxisDate") != "") return GetValue("PraxisDate"); else return null; }
            set { SetValue("PraxisDate", value); }
        }

        public string JoinPartyDate
        {
            get { if (GetValue("JoinPartyDate") != null && GetValue("JoinPartyDate") != "") return GetValue("JoinPartyDate"); else return null; }
            set { SetValue("JoinPartyDate", value); }
        }

        public string HealthState
        {
            get { if (GetValue("HealthState") != null && GetValue("HealthState") != "") return GetValue("HealthState"); else return null; }
            set { SetValue("HealthState", value); }
        }

        public string OldName
        {
            get { if (GetValue("OldName") != null && GetValue("OldName") != "") return GetValue("OldName"); else return null; }
            set { SetValue("OldName", value); }
        }

        /// <summary>
        /// EyeLeft and EyeRight are free text, so values such as "1.0" and "5.0" are compared as
        /// strings unless parsed.
        /// </summary>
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

        public string FamilyBirth
        {
            get { if (GetValue("FamilyBirth") != null && GetValue("FamilyBirth") != "") return GetValue("FamilyBirth"); else return null; }
            set { SetValue("FamilyBirth", value); }
        }

        public string BloodGroup
        {
            get { if (GetValue("BloodGroup") != null && GetValue("BloodGroup") != "") return GetValue("BloodGroup"); else return null; }
            set { SetValue("BloodGroup", value); }
        }

        public string GraduateSchool
        {
            get { if (GetValue("GraduateSchool") != null && GetValue("GraduateSchool") != "") return GetValue("GraduateSchool"); else return null; }
            set { SetValue("GraduateSchool", value); }
        }

        public string Approach
        {
            get { if (GetValue("Approach") != null && GetValue("Approach") != "") return GetValue("Approach"); else return null; }
            set { SetValue("Approach", value); }
        }

        public string OldUnit
        {
            get { if (GetValue("OldUnit") != null && GetValue("OldUnit") != "") return GetValue("OldUnit"); else return null; }
            set { SetValue("OldUnit", value); }
        }

        public string StudySuffer
        {
            get { if (GetValue("StudySuffer") != null && GetValue("StudySuffer") != "") return GetValue("StudySuffer"); else return null; }
            set { SetValue("StudySuffer", value); }
        }

        public string JobSuffer
        {
            get { if (GetValue("JobSuffer") != null && GetValue("JobSuffer") != "") return GetValue("JobSuffer"); else return null; }
            set { SetValue("JobSuffer", value); }
        }

        /// <summary>
        /// ChangeLog is replaced whole by the setter. Appending means reading, concatenating and
        /// writing back. An empty log reads as null, which C# concatenation treats as empty, but
        /// calling a method on it throws NullReferenceException.
        /// </summary>
        public string ChangeLog
        {
            get { if (GetValue("ChangeLog") != null && GetValue("ChangeLog") != "") return GetValue("ChangeLog"); else return null; }
            set { SetValue("ChangeLog", value); }
        }

        public string ExercitationDate
        {
            get { if (GetValue("ExercitationDate") != null && GetValue("ExercitationDate") != "") return GetValue("ExercitationDate"); else return null; }
            set { SetValue("ExercitationDate", value); }
        }

        /// <summary>
        /// TypeID is the only 64-bit field on this type; Convert.ToInt64 accepts values beyond int
        /// range, and non-numeric text throws FormatException.
        /// </summary>
        public long TypeID
        {
            get { if (GetValue("TypeID") != null && GetValue("TypeID") != "") return Convert.ToInt64(GetValue("TypeID")); else return 0; }
            set { SetValue("TypeID", value.ToString()); }
        }

        /// <summary>
        /// SQLEx follows the same text pattern as the other fields and appears on every record type
        /// in this folder.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
