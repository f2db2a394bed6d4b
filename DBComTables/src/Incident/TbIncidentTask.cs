/*
 * Holds one task record as typed properties over the keyed text store of the inherited
 * ExtensibleObjectBase. Every getter reads its key through GetValue and every setter writes
 * through SetValue, so the properties keep no fields of their own and share only that store. Text
 * properties, including the date-like and flag-like ones, pass through as strings with null or
 * empty mapped to null. The int properties map null or empty to 0 and parse the rest with
 * Convert.ToInt32. Nothing orders or checks calls; any property may be set or read at any time
 * after construction.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Incident
{
    [Serializable]
    public class TbIncidentTask : ExtensibleObjectBase
    {
        public TbIncidentTask()
        {
        }

        /// <summary>
        /// Runtime serialization calls a constructor with this (SerializationInfo,
        /// StreamingContext) signature; it only forwards both arguments to the inherited
        /// Deserialize, so every property reads whatever that call leaves in the store.
        /// </summary>
        public TbIncidentTask(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Declaration order has no effect: each property addresses its value by its own key, so
        /// SQLEx appearing first changes nothing about how values are read or written.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// Null and empty read the same: a stored "" comes back as null, so a caller that writes ""
        /// and reads again gets null, not the empty string it wrote.
        /// </summary>
        public string TaskCode
        {
            get { if (GetValue("TaskCode") != null && GetValue("TaskCode") != "") return GetValue("TaskCode"); else return null; }
            set { SetValue("TaskCode", value); }
        }

        public string TaskState
        {
            get { if (GetValue("TaskState") != null && GetValue("TaskState") != "") return GetValue("TaskState"); else return null; }
            set { SetValue("TaskState", value); }
        }

        /// <summary>
        /// The key string appears three times in the getter and once in the setter; renaming it in
        /// only one place makes the getter and setter address different values.
        /// </summary>
        public string AssignExitReason
        {
            get { if (GetValue("AssignExitReason") != null && GetValue("AssignExitReason") != "") return GetValue("AssignExitReason"); else return null; }
            set { SetValue("AssignExitReason", value); }
        }

        /// <summary>
        /// Same key text as TbIncidentReception.ReceCode; the value is not validated here, so any
        /// text is stored as given.
        /// </summary>
        public string ReceCode
        {
            get { if (GetValue("ReceCode") != null && GetValue("ReceCode") != "") return GetValue("ReceCode"); else return null; }
            set { SetValue("ReceCode", value); }
        }

        public string TaskType
        {
            get { if (GetValue("TaskType") != null && GetValue("TaskType") != "") return GetValue("TaskType"); else return null; }
            set { SetValue("TaskType", value); }
        }

        public string TaskNum
        {
            get { if (GetValue("TaskNum") != null && GetValue("TaskNum") != "") return GetValue("TaskNum"); else return null; }
            set { SetValue("TaskNum", value); }
        }

        /// <summary>
        /// Stored and returned as plain text with no format check; whitespace-only text is not
        /// empty, so " " reads back unchanged rather than as null.
        /// </summary>
        public string NetWorkAddr
        {
            get { if (GetValue("NetWorkAddr") != null && GetValue("NetWorkAddr") != "") return GetValue("NetWorkAddr"); else return null; }
            set { SetValue("NetWorkAddr", value); }
        }

        /// <summary>
        /// SmallReasonCode and BigReasonCode are independent keys; nothing here keeps them
        /// consistent with each other, so they agree only if whoever sets them makes them agree.
        /// </summary>
        public string SmallReasonCode
        {
            get { if (GetValue("SmallReasonCode") != null && GetValue("SmallReasonCode") != "") return GetValue("SmallReasonCode"); else return null; }
            set { SetValue("SmallReasonCode", value); }
        }

        public string TaskMemo
        {
            get { if (GetValue("TaskMemo") != null && GetValue("TaskMemo") != "") return GetValue("TaskMemo"); else return null; }
            set { SetValue("TaskMemo", value); }
        }

        public string AnswerContent
        {
            get { if (GetValue("AnswerContent") != null && GetValue("AnswerContent") != "") return GetValue("AnswerContent"); else return null; }
            set { SetValue("AnswerContent", value); }
        }

        /// <summary>
        /// Dates are strings, not DateTime: nothing is parsed or checked, and comparing two of them
        /// compares text, so their order matches date order only if every writer uses one fixed
        /// sortable format.
        /// </summary>
        public string TaskDate
        {
            get { if (GetValue("TaskDate") != null && GetValue("TaskDate") != "") return GetValue("TaskDate"); else return null; }
            set { SetValue("TaskDate", value); }
        }

        public string CompleteDate
        {
            get { if (GetValue("CompleteDate") != null && GetValue("CompleteDate") != "") return GetValue("CompleteDate"); else return null; }
            set { SetValue("CompleteDate", value); }
        }

        public string BigReasonCode
        {
            get { if (GetValue("BigReasonCode") != null && GetValue("BigReasonCode") != "") return GetValue("BigReasonCode"); else return null; }
            set { SetValue("BigReasonCode", value); }
        }

        /// <summary>
        /// Flag-like values are text, not bool; the getter returns whatever was stored, and only
        /// null or "" become null, so callers test them by comparing strings.
        /// </summary>
        public string IsProduct
        {
            get { if (GetValue("IsProduct") != null && GetValue("IsProduct") != "") return GetValue("IsProduct"); else return null; }
            set { SetValue("IsProduct", value); }
        }

        public string TaskLevelCode
        {
            get { if (GetValue("TaskLevelCode") != null && GetValue("TaskLevelCode") != "") return GetValue("TaskLevelCode"); else return null; }
            set { SetValue("TaskLevelCode", value); }
        }

        /// <summary>
        /// The user properties (OprUser, AssignUser, LiableUser, AgentUser) each use a separate
        /// key; assigning one does not fill in any other.
        /// </summary>
        public string OprUser
        {
            get { if (GetValue("OprUser") != null && GetValue("OprUser") != "") return GetValue("OprUser"); else return null; }
            set { SetValue("OprUser", value); }
        }

        public string OrderDate
        {
            get { if (GetValue("OrderDate") != null && GetValue("OrderDate") != "") return GetValue("OrderDate"); else return null; }
            set { SetValue("OrderDate", value); }
        }

        public string AssignUser
        {
            get { if (GetValue("AssignUser") != null && GetValue("AssignUser") != "") return GetValue("AssignUser"); else return null; }
            set { SetValue("AssignUser", value); }
        }

        public string TaskIsComplaint
        {
            get { if (GetValue("TaskIsComplaint") != null && GetValue("TaskIsComplaint") != "") return GetValue("TaskIsComplaint"); else return null; }
            set { SetValue("TaskIsComplaint", value); }
        }

        /// <summary>
        /// Parses with Convert.ToInt32: "48" reads as 48, "4.5" throws FormatException and
        /// "3000000000" throws OverflowException, because the getter has no fallback beyond null or
        /// empty.
        /// </summary>
        public int DealTime
        {
            get { if (GetValue("DealTime") != null && GetValue("DealTime") != "") return Convert.ToInt32(GetValue("DealTime")); else return 0; }
            // Writes the decimal text of the number, so 0 is stored as "0" and reads back as 0,
            // the same result as an unset key.
            set { SetValue("DealTime", value.ToString()); }
        }

        public string AssignExitDate
        {
            get { if (GetValue("AssignExitDate") != null && GetValue("AssignExitDate") != "") return GetValue("AssignExitDate"); else return null; }
            set { SetValue("AssignExitDate", value); }
        }

        public string LiableUser
        {
            get { if (GetValue("LiableUser") != null && GetValue("LiableUser") != "") return GetValue("LiableUser"); else return null; }
            set { SetValue("LiableUser", value); }
        }

        public string AgentUser
        {
            get { if (GetValue("AgentUser") != null && GetValue("AgentUser") != "") return GetValue("AgentUser"); else return null; }
            set { SetValue("AgentUser", value); }
        }

        /// <summary>
        /// Company codes are copied as text; no link to TbIncidentTaskCompany records is made here,
        /// even though that class also carries TaskCode and CompanyCode.
        /// </summary>
        public string LiableCompanyCode
        {
            get { if (GetValue("LiableCompanyCode") != null && GetValue("LiableCompanyCode") != "") return GetValue("LiableCompanyCode"); else return null; }
            set { SetValue("LiableCompanyCode", value); }
        }

        public string ThreeCompanyCode
        {
            get { if (GetValue("ThreeCompanyCode") != null && GetValue("ThreeCompanyCode") != "") return GetValue("ThreeCompanyCode"); else return null; }
            set { SetValue("ThreeCompanyCode", value); }
        }

        public string AssignDate
        {
            get { if (GetValue("AssignDate") != null && GetValue("AssignDate") != "") return GetValue("AssignDate"); else return null; }
            set { SetValue("AssignDate", value); }
        }

        /// <summary>
        /// These four ints default to 0 when missing, so a task with no stored value and one with
        /// an explicit 0 look the same to a reader.
        /// </summary>
        public int CompanyWarranty
        {
            get { if (GetValue("CompanyWarranty") != null && GetValue("CompanyWarranty") != "") return Convert.ToInt32(GetValue("CompanyWarranty")); else return 0; }
            set { SetValue("CompanyWarranty", value.ToString()); }
        }

        public int IndustryWarranty
        {
            get { if (GetValue("IndustryWarranty") != null && GetValue("IndustryWarranty") != "") return Convert.ToInt32(GetValue("IndustryWarranty")); else return 0; }
            set { SetValue("IndustryWarranty", value.ToString()); }
        }

        public int CompanyRepair
        {
            get { if (GetValue("CompanyRepair") != null && GetValue("CompanyRepair") != "") return Convert.ToInt32(GetValue("CompanyRepair")); else return 0; }
            set { SetValue("CompanyRepair", value.ToString()); }
        }

        public int IndustryRepair
        {
            get { if (GetValue("IndustryRepair") != null && GetValue("IndustryRepair") != "") return Convert.ToInt32(GetValue("IndustryRepair")); else return 0; }
            set { SetValue("IndustryRepair", value.ToString()); }
        }

        /// <summary>
        /// Kept as a single string; if it holds several entries, splitting them is left to the
        /// caller.
        /// </summary>
        public string TaskDocs
        {
            get { if (GetValue("TaskDocs") != null && GetValue("TaskDocs") != "") return GetValue("TaskDocs"); else return null; }
            set { SetValue("TaskDocs", value); }
        }

        /// <summary>
        /// Exit reason and exit date are separate keys; setting the reason does not stamp the date,
        /// so recording an exit needs both written.
        /// </summary>
        public string DealExitReason
        {
            get { if (GetValue("DealExitReason") != null && GetValue("DealExitReason") != "") return GetValue("DealExitReason"); else return null; }
            set { SetValue("DealExitReason", value); }
        }

        public string DealExitDate
        {
            get { if (GetValue("DealExitDate") != null && GetValue("DealExitDate") != "") return GetValue("DealExitDate"); else return null; }
            set { SetValue("DealExitDate", value); }
        }

        /// <summary>
        /// TaskProcessState is a different key from TaskState; neither setter touches the other, so
        /// the two can hold unrelated values.
        /// </summary>
        public string TaskProcessState
        {
            get { if (GetValue("TaskProcessState") != null && GetValue("TaskProcessState") != "") return GetValue("TaskProcessState"); else return null; }
            set { SetValue("TaskProcessState", value); }
        }

        public string TaskTimeOutMemo
        {
            get { if (GetValue("TaskTimeOutMemo") != null && GetValue("TaskTimeOutMemo") != "") return GetValue("TaskTimeOutMemo"); else return null; }
            set { SetValue("TaskTimeOutMemo", value); }
        }

        public string TaskCompleteDate
        {
            get { if (GetValue("TaskCompleteDate") != null && GetValue("TaskCompleteDate") != "") return GetValue("TaskCompleteDate"); else return null; }
            set { SetValue("TaskCompleteDate", value); }
        }

        public string TaskDealDocs
        {
            get { if (GetValue("TaskDealDocs") != null && GetValue("TaskDealDocs") != "") return GetValue("TaskDealDocs"); else return null; }
            set { SetValue("TaskDealDocs", value); }
        }

        public string CloseType
        {
            get { if (GetValue("CloseType") != null && GetValue("CloseType") != "") return GetValue("CloseType"); else return null; }
            set { SetValue("CloseType", value); }
        }

        public string CloseMemo
        {
            get { if (GetValue("CloseMemo") != null && GetValue("CloseMemo") != "") return GetValue("CloseMemo"); else return null; }
            set { SetValue("CloseMemo", value); }
        }

        public string IsDesign
        {
            get { if (GetValue("IsDesign") != null && GetValue("IsDesign") != "") return GetValue("IsDesign"); else return null; }
            set { SetValue("IsDesign", value); }
        }

        /// <summary>
        /// Evaluations are text; no range is enforced, and any value, numeric-looking or not, is
        /// kept as the string given.
        /// </summary>
        public string ServiceEvaluation
        {
            get { if (GetValue("ServiceEvaluation") != null && GetValue("ServiceEvaluation") != "") return GetValue("ServiceEvaluation"); else return null; }
            set { SetValue("ServiceEvaluation", value); }
        }

        public string MaterialEvaluation
        {
            get { if (GetValue("MaterialEvaluation") != null && GetValue("MaterialEvaluation") != "") return GetValue("MaterialEvaluation"); else return null; }
            set { SetValue("MaterialEvaluation", value); }
        }

        public string ComplaintNature
        {
            get { if (GetValue("ComplaintNature") != null && GetValue("ComplaintNature") != "") return GetValue("ComplaintNature"); else return null; }
            set { SetValue("ComplaintNature", value); }
        }

        public string CustView
        {
            get { if (GetValue("CustView") != null && GetValue("CustView") != "") return GetValue("CustView"); else return null; }
            set { SetValue("CustView", value); }
        }

        public string IsCharge
        {
            get { if (GetValue("IsCharge") != null && GetValue("IsCharge") != "") return GetValue("IsCharge"); else return null; }
            set { SetValue("IsCharge", value); }
        }

        /// <summary>
        /// Cancel reason and cancel date, like the exit pair above, are written independently; one
        /// can be set while the other stays null.
        /// </summary>
        public string CompleteCancelReason
        {
            get { if (GetValue("CompleteCancelReason") != null && GetValue("CompleteCancelReason") != "") return GetValue("CompleteCancelReason"); else return null; }
            set { SetValue("CompleteCancelReason", value); }
        }

        public string CompleteCancelDate
        {
            get { if (GetValue("CompleteCancelDate") != null && GetValue("CompleteCancelDate") != "") return GetValue("CompleteCancelDate"); else return null; }
            set { SetValue("CompleteCancelDate", value); }
        }

        public string DealSituation
        {
            get { if (GetValue("DealSituation") != null && GetValue("DealSituation") != "") return GetValue("DealSituation"); else return null; }
            set { SetValue("DealSituation", value); }
        }

        public string DealDate
        {
            get { if (GetValue("DealDate") != null && GetValue("DealDate") != "") return GetValue("DealDate"); else return null; }
            set { SetValue("DealDate", value); }
        }

        public string IsComplete
        {
            get { if (GetValue("IsComplete") != null && GetValue("IsComplete") != "") return GetValue("IsComplete"); else return null; }
            set { SetValue("IsComplete", value); }
        }

        public string IsNotice
        {
            get { if (GetValue("IsNotice") != null && GetValue("IsNotice") != "") return GetValue("IsNotice"); else return null; }
            set { SetValue("IsNotice", value); }
        }

        /// <summary>
        /// Unlike TaskIsComplaint, which is returned as raw text, this value goes through
        /// Convert.ToInt32: an unset key gives 0 and text such as "Y" throws FormatException. The
        /// two keys are separate, so setting one leaves the other as it was.
        /// </summary>
        public int IsComplaint
        {
            get { if (GetValue("IsComplaint") != null && GetValue("IsComplaint") != "") return Convert.ToInt32(GetValue("IsComplaint")); else return 0; }
            set { SetValue("IsComplaint", value.ToString()); }
        }

        public string TaskComplaintNature
        {
            get { if (GetValue("TaskComplaintNature") != null && GetValue("TaskComplaintNature") != "") return GetValue("TaskComplaintNature"); else return null; }
            set { SetValue("TaskComplaintNature", value); }
        }

        /// <summary>
        /// Like every other property, it returns null for both a missing and an empty value, so a
        /// null here does not show whether the key was ever set.
        /// </summary>
        public string TaskComplaintLevel
        {
            get { if (GetValue("TaskComplaintLevel") != null && GetValue("TaskComplaintLevel") != "") return GetValue("TaskComplaintLevel"); else return null; }
            set { SetValue("TaskComplaintLevel", value); }
        }
    }
}
