/*
 * Holds one personnel change record as keyed strings in the inherited ExtensibleObjectBase store.
 * It exposes the person, the kind and date of the change, Before/After pairs for department, role,
 * levels, organ code, CommID, work format, registration type, insurance, paper code and several
 * dates, a run of single event dates, a salary and an SQLEx text. Every accessor goes through
 * GetValue or SetValue, so the class holds no state itself. Only IID and Salary are parsed into
 * numbers; every other member, dates included, stays text and is never checked.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelChange : ExtensibleObjectBase
    {
        public TbPersonnelChange()
        {
        }

        /// <summary>
        /// The serialization constructor only forwards to the inherited Deserialize; values reach
        /// the getters only if it restores them under the same key strings, such as "IID" and
        /// "Salary".
        /// </summary>
        public TbPersonnelChange(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// IID is one of only two parsed members: null or empty reads as 0, "12" as 12, and text
        /// outside Int32 range or not numeric makes Convert.ToInt32 throw. Setting 12 writes "12".
        /// </summary>
        public int IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt32(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        /// <summary>
        /// UserFilesCode, UserName, DepName and RoleName are plain text; each getter folds null and
        /// empty into null, so an empty name reads as null.
        /// </summary>
        public string UserFilesCode
        {
            get { if (GetValue("UserFilesCode") != null && GetValue("UserFilesCode") != "") return GetValue("UserFilesCode"); else return null; }
            set { SetValue("UserFilesCode", value); }
        }

        public string UserName
        {
            get { if (GetValue("UserName") != null && GetValue("UserName") != "") return GetValue("UserName"); else return null; }
            set { SetValue("UserName", value); }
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

        /// <summary>
        /// ChangeType is free text with no check against a fixed set, so any non-empty value set is
        /// returned as is.
        /// </summary>
        public string ChangeType
        {
            get { if (GetValue("ChangeType") != null && GetValue("ChangeType") != "") return GetValue("ChangeType"); else return null; }
            set { SetValue("ChangeType", value); }
        }

        /// <summary>
        /// ChangeDate is text, not a DateTime, so nothing is parsed and sorting these values sorts
        /// strings, which matches date order only if every value uses the same fixed-width format.
        /// </summary>
        public string ChangeDate
        {
            get { if (GetValue("ChangeDate") != null && GetValue("ChangeDate") != "") return GetValue("ChangeDate"); else return null; }
            set { SetValue("ChangeDate", value); }
        }

        /// <summary>
        /// PayLevelName and AfterLevelName are stored independently; nothing here ties them
        /// together or checks that they differ.
        /// </summary>
        public string PayLevelName
        {
            get { if (GetValue("PayLevelName") != null && GetValue("PayLevelName") != "") return GetValue("PayLevelName"); else return null; }
            set { SetValue("PayLevelName", value); }
        }

        public string AfterLevelName
        {
            get { if (GetValue("AfterLevelName") != null && GetValue("AfterLevelName") != "") return GetValue("AfterLevelName"); else return null; }
            set { SetValue("AfterLevelName", value); }
        }

        /// <summary>
        /// From here most members come in Before/After pairs, each under its own key; setting an
        /// After value never touches its Before value, so callers fill both sides themselves.
        /// </summary>
        public string BeforeDepart
        {
            get { if (GetValue("BeforeDepart") != null && GetValue("BeforeDepart") != "") return GetValue("BeforeDepart"); else return null; }
            set { SetValue("BeforeDepart", value); }
        }

        public string AfterDepart
        {
            get { if (GetValue("AfterDepart") != null && GetValue("AfterDepart") != "") return GetValue("AfterDepart"); else return null; }
            set { SetValue("AfterDepart", value); }
        }

        public string BeforeRole
        {
            get { if (GetValue("BeforeRole") != null && GetValue("BeforeRole") != "") return GetValue("BeforeRole"); else return null; }
            set { SetValue("BeforeRole", value); }
        }

        public string AfterRole
        {
            get { if (GetValue("AfterRole") != null && GetValue("AfterRole") != "") return GetValue("AfterRole"); else return null; }
            set { SetValue("AfterRole", value); }
        }

        /// <summary>
        /// Job levels are text, so "10" sorts before "9" when compared as strings; convert them
        /// before any numeric comparison.
        /// </summary>
        public string BeforeJobLevel
        {
            get { if (GetValue("BeforeJobLevel") != null && GetValue("BeforeJobLevel") != "") return GetValue("BeforeJobLevel"); else return null; }
            set { SetValue("BeforeJobLevel", value); }
        }

        public string AfterJobLevel
        {
            get { if (GetValue("AfterJobLevel") != null && GetValue("AfterJobLevel") != "") return GetValue("AfterJobLevel"); else return null; }
            set { SetValue("AfterJobLevel", value); }
        }

        /// <summary>
        /// Organ codes are stored as given, so leading or trailing spaces are kept; " " is
        /// non-empty and reads back as " ", not null.
        /// </summary>
        public string BeforeOrganCode
        {
            get { if (GetValue("BeforeOrganCode") != null && GetValue("BeforeOrganCode") != "") return GetValue("BeforeOrganCode"); else return null; }
            set { SetValue("BeforeOrganCode", value); }
        }

        public string AfterOrganCode
        {
            get { if (GetValue("AfterOrganCode") != null && GetValue("AfterOrganCode") != "") return GetValue("AfterOrganCode"); else return null; }
            set { SetValue("AfterOrganCode", value); }
        }

        /// <summary>
        /// BeforeCommID and AfterCommID are text here, not numbers, so an id such as "0012" keeps
        /// its leading zeros and a non-numeric value is accepted without error.
        /// </summary>
        public string BeforeCommID
        {
            get { if (GetValue("BeforeCommID") != null && GetValue("BeforeCommID") != "") return GetValue("BeforeCommID"); else return null; }
            set { SetValue("BeforeCommID", value); }
        }

        public string AfterCommID
        {
            get { if (GetValue("AfterCommID") != null && GetValue("AfterCommID") != "") return GetValue("AfterCommID"); else return null; }
            set { SetValue("AfterCommID", value); }
        }

        public string BeforeRoleCode
        {
            get { if (GetValue("BeforeRoleCode") != null && GetValue("BeforeRoleCode") != "") return GetValue("BeforeRoleCode"); else return null; }
            set { SetValue("BeforeRoleCode", value); }
        }

        public string AfterRoleCode
        {
            get { if (GetValue("AfterRoleCode") != null && GetValue("AfterRoleCode") != "") return GetValue("AfterRoleCode"); else return null; }
            set { SetValue("AfterRoleCode", value); }
        }

        /// <summary>
        /// ChangeReason sits between the pairs but has no Before/After counterpart; an empty reason
        /// reads back as null.
        /// </summary>
        public string ChangeReason
        {
            get { if (GetValue("ChangeReason") != null && GetValue("ChangeReason") != "") return GetValue("ChangeReason"); else return null; }
            set { SetValue("ChangeReason", value); }
        }

        /// <summary>
        /// The work-format pair, like every pair here, holds only what the caller sets; nothing
        /// derives After from Before.
        /// </summary>
        public string BeforeWorkFormat
        {
            get { if (GetValue("BeforeWorkFormat") != null && GetValue("BeforeWorkFormat") != "") return GetValue("BeforeWorkFormat"); else return null; }
            set { SetValue("BeforeWorkFormat", value); }
        }

        public string AfterWorkFormat
        {
            get { if (GetValue("AfterWorkFormat") != null && GetValue("AfterWorkFormat") != "") return GetValue("AfterWorkFormat"); else return null; }
            set { SetValue("AfterWorkFormat", value); }
        }

        /// <summary>
        /// The BeforeRegisteredTypeCode pair holds codes as text only; nothing here looks them up
        /// or validates them.
        /// </summary>
        public string BeforeRegisteredTypeCode
        {
            get { if (GetValue("BeforeRegisteredTypeCode") != null && GetValue("BeforeRegisteredTypeCode") != "") return GetValue("BeforeRegisteredTypeCode"); else return null; }
            set { SetValue("BeforeRegisteredTypeCode", value); }
        }

        public string AfterRegisteredTypeCode
        {
            get { if (GetValue("AfterRegisteredTypeCode") != null && GetValue("AfterRegisteredTypeCode") != "") return GetValue("AfterRegisteredTypeCode"); else return null; }
            set { SetValue("AfterRegisteredTypeCode", value); }
        }

        public string BeforeInsuranceStruct
        {
            get { if (GetValue("BeforeInsuranceStruct") != null && GetValue("BeforeInsuranceStruct") != "") return GetValue("BeforeInsuranceStruct"); else return null; }
            set { SetValue("BeforeInsuranceStruct", value); }
        }

        public string AfterInsuranceStruct
        {
            get { if (GetValue("AfterInsuranceStruct") != null && GetValue("AfterInsuranceStruct") != "") return GetValue("AfterInsuranceStruct"); else return null; }
            set { SetValue("AfterInsuranceStruct", value); }
        }

        /// <summary>
        /// Paper codes are text, so a code with letters or leading zeros round-trips unchanged.
        /// </summary>
        public string BeforePaperCode
        {
            get { if (GetValue("BeforePaperCode") != null && GetValue("BeforePaperCode") != "") return GetValue("BeforePaperCode"); else return null; }
            set { SetValue("BeforePaperCode", value); }
        }

        public string AfterPaperCode
        {
            get { if (GetValue("AfterPaperCode") != null && GetValue("AfterPaperCode") != "") return GetValue("AfterPaperCode"); else return null; }
            set { SetValue("AfterPaperCode", value); }
        }

        /// <summary>
        /// Entry, dimission and formal dates are kept as text on both sides of the change, so an
        /// unset side reads as null rather than a default date.
        /// </summary>
        public string BeforeEntryDate
        {
            get { if (GetValue("BeforeEntryDate") != null && GetValue("BeforeEntryDate") != "") return GetValue("BeforeEntryDate"); else return null; }
            set { SetValue("BeforeEntryDate", value); }
        }

        public string AfterEntryDate
        {
            get { if (GetValue("AfterEntryDate") != null && GetValue("AfterEntryDate") != "") return GetValue("AfterEntryDate"); else return null; }
            set { SetValue("AfterEntryDate", value); }
        }

        public string BeforeDimissionDate
        {
            get { if (GetValue("BeforeDimissionDate") != null && GetValue("BeforeDimissionDate") != "") return GetValue("BeforeDimissionDate"); else return null; }
            set { SetValue("BeforeDimissionDate", value); }
        }

        public string AfterDimissionDate
        {
            get { if (GetValue("AfterDimissionDate") != null && GetValue("AfterDimissionDate") != "") return GetValue("AfterDimissionDate"); else return null; }
            set { SetValue("AfterDimissionDate", value); }
        }

        /// <summary>
        /// Policy codes are kept as text on both sides; an After value set to "" reads back as
        /// null, so clearing a value and never setting it look the same.
        /// </summary>
        public string BeforePreferentialPolicyCode
        {
            get { if (GetValue("BeforePreferentialPolicyCode") != null && GetValue("BeforePreferentialPolicyCode") != "") return GetValue("BeforePreferentialPolicyCode"); else return null; }
            set { SetValue("BeforePreferentialPolicyCode", value); }
        }

        public string AfterPreferentialPolicyCode
        {
            get { if (GetValue("AfterPreferentialPolicyCode") != null && GetValue("AfterPreferentialPolicyCode") != "") return GetValue("AfterPreferentialPolicyCode"); else return null; }
            set { SetValue("AfterPreferentialPolicyCode", value); }
        }

        /// <summary>
        /// DimissionReason has no Before/After pair and, like ChangeReason, reads empty text back
        /// as null.
        /// </summary>
        public string DimissionReason
        {
            get { if (GetValue("DimissionReason") != null && GetValue("DimissionReason") != "") return GetValue("DimissionReason"); else return null; }
            set { SetValue("DimissionReason", value); }
        }

        public string BeforeFormalDate
        {
            get { if (GetValue("BeforeFormalDate") != null && GetValue("BeforeFormalDate") != "") return GetValue("BeforeFormalDate"); else return null; }
            set { SetValue("BeforeFormalDate", value); }
        }

        public string AfterFormalDate
        {
            get { if (GetValue("AfterFormalDate") != null && GetValue("AfterFormalDate") != "") return GetValue("AfterFormalDate"); else return null; }
            set { SetValue("AfterFormalDate", value); }
        }

        /// <summary>
        /// The BeforeClassRoleLevel pair closes the Before/After run; like the other level members
        /// it is text, not a number.
        /// </summary>
        public string BeforeClassRoleLevel
        {
            get { if (GetValue("BeforeClassRoleLevel") != null && GetValue("BeforeClassRoleLevel") != "") return GetValue("BeforeClassRoleLevel"); else return null; }
            set { SetValue("BeforeClassRoleLevel", value); }
        }

        public string AfterClassRoleLevel
        {
            get { if (GetValue("AfterClassRoleLevel") != null && GetValue("AfterClassRoleLevel") != "") return GetValue("AfterClassRoleLevel"); else return null; }
            set { SetValue("AfterClassRoleLevel", value); }
        }

        /// <summary>
        /// BusinessPerson and BusinessPersonCode are two separate keys; setting one does not fill
        /// or check the other.
        /// </summary>
        public string BusinessPerson
        {
            get { if (GetValue("BusinessPerson") != null && GetValue("BusinessPerson") != "") return GetValue("BusinessPerson"); else return null; }
            set { SetValue("BusinessPerson", value); }
        }

        public string BusinessPersonCode
        {
            get { if (GetValue("BusinessPersonCode") != null && GetValue("BusinessPersonCode") != "") return GetValue("BusinessPersonCode"); else return null; }
            set { SetValue("BusinessPersonCode", value); }
        }

        /// <summary>
        /// DeployType and DeployCode are free text, stored as given.
        /// </summary>
        public string DeployType
        {
            get { if (GetValue("DeployType") != null && GetValue("DeployType") != "") return GetValue("DeployType"); else return null; }
            set { SetValue("DeployType", value); }
        }

        public string DeployCode
        {
            get { if (GetValue("DeployCode") != null && GetValue("DeployCode") != "") return GetValue("DeployCode"); else return null; }
            set { SetValue("DeployCode", value); }
        }

        /// <summary>
        /// From MoveDate to ContractStopDate each member is a single event date stored as text,
        /// with no Before/After pair; a record can carry any mix of them, and unset ones read as
        /// null.
        /// </summary>
        public string MoveDate
        {
            get { if (GetValue("MoveDate") != null && GetValue("MoveDate") != "") return GetValue("MoveDate"); else return null; }
            set { SetValue("MoveDate", value); }
        }

        public string RetirementDate
        {
            get { if (GetValue("RetirementDate") != null && GetValue("RetirementDate") != "") return GetValue("RetirementDate"); else return null; }
            set { SetValue("RetirementDate", value); }
        }

        public string PensionDate
        {
            get { if (GetValue("PensionDate") != null && GetValue("PensionDate") != "") return GetValue("PensionDate"); else return null; }
            set { SetValue("PensionDate", value); }
        }

        /// <summary>
        /// SickleaveStartDate and SickleaveEndDate are independent strings; nothing here checks
        /// that the end is not before the start.
        /// </summary>
        public string SickleaveStartDate
        {
            get { if (GetValue("SickleaveStartDate") != null && GetValue("SickleaveStartDate") != "") return GetValue("SickleaveStartDate"); else return null; }
            set { SetValue("SickleaveStartDate", value); }
        }

        public string SickleaveEndDate
        {
            get { if (GetValue("SickleaveEndDate") != null && GetValue("SickleaveEndDate") != "") return GetValue("SickleaveEndDate"); else return null; }
            set { SetValue("SickleaveEndDate", value); }
        }

        public string RegisterDate
        {
            get { if (GetValue("RegisterDate") != null && GetValue("RegisterDate") != "") return GetValue("RegisterDate"); else return null; }
            set { SetValue("RegisterDate", value); }
        }

        /// <summary>
        /// EarlyretirementDate and EarlyretirementStartDate are separate keys with no link between
        /// them; both are raw text.
        /// </summary>
        public string EarlyretirementDate
        {
            get { if (GetValue("EarlyretirementDate") != null && GetValue("EarlyretirementDate") != "") return GetValue("EarlyretirementDate"); else return null; }
            set { SetValue("EarlyretirementDate", value); }
        }

        public string EarlyretirementStartDate
        {
            get { if (GetValue("EarlyretirementStartDate") != null && GetValue("EarlyretirementStartDate") != "") return GetValue("EarlyretirementStartDate"); else return null; }
            set { SetValue("EarlyretirementStartDate", value); }
        }

        public string DeathDate
        {
            get { if (GetValue("DeathDate") != null && GetValue("DeathDate") != "") return GetValue("DeathDate"); else return null; }
            set { SetValue("DeathDate", value); }
        }

        /// <summary>
        /// DeathHandleDate is separate from DeathDate; nothing here orders or compares them.
        /// </summary>
        public string DeathHandleDate
        {
            get { if (GetValue("DeathHandleDate") != null && GetValue("DeathHandleDate") != "") return GetValue("DeathHandleDate"); else return null; }
            set { SetValue("DeathHandleDate", value); }
        }

        public string WithoutpayDate
        {
            get { if (GetValue("WithoutpayDate") != null && GetValue("WithoutpayDate") != "") return GetValue("WithoutpayDate"); else return null; }
            set { SetValue("WithoutpayDate", value); }
        }

        public string ContractStopDate
        {
            get { if (GetValue("ContractStopDate") != null && GetValue("ContractStopDate") != "") return GetValue("ContractStopDate"); else return null; }
            set { SetValue("ContractStopDate", value); }
        }

        /// <summary>
        /// Salary is the only decimal: the setter writes value.ToString() and the getter parses
        /// with Convert.ToDecimal, both using the current culture, so 1234.5 is stored as "1234.5"
        /// under en-US but "1234,5" under a comma-decimal culture, and text written under one
        /// culture may fail to parse or read as a different amount under another. Null or empty
        /// reads as 0.
        /// </summary>
        public decimal Salary
        {
            get { if (GetValue("Salary") != null && GetValue("Salary") != "") return Convert.ToDecimal(GetValue("Salary")); else return 0; }
            set { SetValue("Salary", value.ToString()); }
        }

        /// <summary>
        /// SQLEx is stored and returned unchanged when non-empty; as in every other string member,
        /// empty text reads back as null.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
