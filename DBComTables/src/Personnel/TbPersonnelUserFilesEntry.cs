/*
 * Presents one entry record as typed properties over the inherited key/value store: getters read
 * text by key with GetValue, and setters write it with SetValue. Many of its keys match
 * TbPersonnelUserFiles, from WorkFormat through ClassRoleCode, plus RegisteredTypeCode and
 * PaperCode, and it also carries UserFilesCode. Missing or empty values read as null for text and
 * 0 for InfoId and TrialDay. The one exception is UserFilesCode, which reads as an empty string.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelUserFilesEntry : ExtensibleObjectBase
    {
        /// <summary>
        /// Sets no values itself. An unset key reads as null, 0 or, for UserFilesCode, "".
        /// </summary>
        public TbPersonnelUserFilesEntry()
        {
        }

        public TbPersonnelUserFilesEntry(SerializationInfo info, StreamingContext context)
        {
            // Passes the serialized data to the inherited Deserialize; the constructor adds
            // nothing after it.
            Deserialize(info, context);
        }

        public long InfoId
        {
            // Parsed with Convert.ToInt64, so "15" gives 15, and text beyond the long range throws
            // OverflowException.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt64(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public string UserFilesCode
        {
            // Unlike every other text getter here, a missing or empty value returns "" rather than
            // null. Callers can therefore concatenate or compare it without a null check, but they
            // cannot use null to detect absence.
            get { if (GetValue("UserFilesCode") != null && GetValue("UserFilesCode") != "") return GetValue("UserFilesCode"); else return ""; }
            set { SetValue("UserFilesCode", value); }
        }

        public string WorkFormat
        {
            get { if (GetValue("WorkFormat") != null && GetValue("WorkFormat") != "") return GetValue("WorkFormat"); else return null; }
            set { SetValue("WorkFormat", value); }
        }

        /// <summary>
        /// Date kept as text under the same key as EntryDate on TbPersonnelUserFiles; the getter
        /// does no parsing.
        /// </summary>
        public string EntryDate
        {
            get { if (GetValue("EntryDate") != null && GetValue("EntryDate") != "") return GetValue("EntryDate"); else return null; }
            set { SetValue("EntryDate", value); }
        }

        public int TrialDay
        {
            // Integer text: "30" reads as 30, and unset reads as 0. Non-integer text such as
            // "30.5" throws FormatException.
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

        public string DimissionReason
        {
            get { if (GetValue("DimissionReason") != null && GetValue("DimissionReason") != "") return GetValue("DimissionReason"); else return null; }
            set { SetValue("DimissionReason", value); }
        }

        public string WorkerSign
        {
            get { if (GetValue("WorkerSign") != null && GetValue("WorkerSign") != "") return GetValue("WorkerSign"); else return null; }
            set { SetValue("WorkerSign", value); }
        }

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
        /// Returned as stored text, not converted to a number or bool.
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

        /// <summary>
        /// Reads and writes the key "ChanageReason" exactly as spelled, so it shares no value with
        /// the "ChangeReason" key used by TbPersonnelUserFiles.
        /// </summary>
        public string ChanageReason
        {
            get { if (GetValue("ChanageReason") != null && GetValue("ChanageReason") != "") return GetValue("ChanageReason"); else return null; }
            set { SetValue("ChanageReason", value); }
        }

        public string RegisteredTypeCode
        {
            get { if (GetValue("RegisteredTypeCode") != null && GetValue("RegisteredTypeCode") != "") return GetValue("RegisteredTypeCode"); else return null; }
            set { SetValue("RegisteredTypeCode", value); }
        }

        /// <summary>
        /// Same key string as PaperCode on TbPersonnelUserFiles; it returns null when missing or
        /// empty.
        /// </summary>
        public string PaperCode
        {
            get { if (GetValue("PaperCode") != null && GetValue("PaperCode") != "") return GetValue("PaperCode"); else return null; }
            set { SetValue("PaperCode", value); }
        }

        /// <summary>
        /// Handled like every other text field: stored under "SQLEx" and returned as null when
        /// missing or empty.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
