/*
 * Presents a wide string-keyed store from ExtensibleObjectBase as typed properties of three kinds.
 * Integer properties parse with Convert.ToInt32 and default to 0. DateTime properties parse with
 * Convert.ToDateTime and default to DateTime.MinValue. All remaining properties pass text through,
 * with "" turned into null. Setters always write text via SetValue, using ToString for the int and
 * DateTime kinds, so every value lives in the store as a string and is converted again on each
 * read. Properties touch only their own keys and may be used in any order.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAWorkFlow
{
    [Serializable]
    public class TbWorkFlowFlowSort : ExtensibleObjectBase
    {
        public TbWorkFlowFlowSort()
        {
        }

        /// <summary>
        /// Refills the store through the inherited Deserialize when serialization supplies
        /// SerializationInfo; the DateTime properties then parse whatever text was restored.
        /// </summary>
        public TbWorkFlowFlowSort(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// InfoId follows the int rule: "15" reads as 15, null or "" as 0, and text such as "15a"
        /// throws FormatException.
        /// </summary>
        public int InfoId
        {
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        /// <summary>
        /// Pid is an int like InfoId, so an absent value reads as 0; code reading it cannot
        /// distinguish "no value" from a stored 0.
        /// </summary>
        public int Pid
        {
            get { if (GetValue("Pid") != null && GetValue("Pid") != "") return Convert.ToInt32(GetValue("Pid")); else return 0; }
            set { SetValue("Pid", value.ToString()); }
        }

        public string FlowSortName
        {
            get { if (GetValue("FlowSortName") != null && GetValue("FlowSortName") != "") return GetValue("FlowSortName"); else return null; }
            set { SetValue("FlowSortName", value); }
        }

        /// <summary>
        /// IsUpdate, IsFlow and Sort are plain ints: any integer text round-trips, for example
        /// setting 3 stores "3" and reads 3, and non-integer text throws on read.
        /// </summary>
        public int IsUpdate
        {
            get { if (GetValue("IsUpdate") != null && GetValue("IsUpdate") != "") return Convert.ToInt32(GetValue("IsUpdate")); else return 0; }
            set { SetValue("IsUpdate", value.ToString()); }
        }

        public int IsFlow
        {
            get { if (GetValue("IsFlow") != null && GetValue("IsFlow") != "") return Convert.ToInt32(GetValue("IsFlow")); else return 0; }
            set { SetValue("IsFlow", value.ToString()); }
        }

        public int Sort
        {
            get { if (GetValue("Sort") != null && GetValue("Sort") != "") return Convert.ToInt32(GetValue("Sort")); else return 0; }
            set { SetValue("Sort", value.ToString()); }
        }

        public string DocumentUrl
        {
            get { if (GetValue("DocumentUrl") != null && GetValue("DocumentUrl") != "") return GetValue("DocumentUrl"); else return null; }
            set { SetValue("DocumentUrl", value); }
        }

        /// <summary>
        /// UseStartDate and UseEndDate are text, not DateTime, so no parsing, culture handling or
        /// ordering check happens here; compare with PlanStartTime and PlanEndTime below.
        /// </summary>
        public string UseStartDate
        {
            get { if (GetValue("UseStartDate") != null && GetValue("UseStartDate") != "") return GetValue("UseStartDate"); else return null; }
            set { SetValue("UseStartDate", value); }
        }

        public string UseEndDate
        {
            get { if (GetValue("UseEndDate") != null && GetValue("UseEndDate") != "") return GetValue("UseEndDate"); else return null; }
            set { SetValue("UseEndDate", value); }
        }

        /// <summary>
        /// UseUserList and UseUserNameList hold a single string each; this class does no splitting,
        /// joining or count matching between the two.
        /// </summary>
        public string UseUserList
        {
            get { if (GetValue("UseUserList") != null && GetValue("UseUserList") != "") return GetValue("UseUserList"); else return null; }
            set { SetValue("UseUserList", value); }
        }

        public string UseUserNameList
        {
            get { if (GetValue("UseUserNameList") != null && GetValue("UseUserNameList") != "") return GetValue("UseUserNameList"); else return null; }
            set { SetValue("UseUserNameList", value); }
        }

        /// <summary>
        /// Filter is stored as an opaque string; this class neither parses nor applies it.
        /// </summary>
        public string Filter
        {
            get { if (GetValue("Filter") != null && GetValue("Filter") != "") return GetValue("Filter"); else return null; }
            set { SetValue("Filter", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        /// <summary>
        /// IssueId, like AddPId and DetailId, is text even though InfoId and Pid are ints, so its
        /// value is stored and returned without numeric parsing.
        /// </summary>
        public string IssueId
        {
            get { if (GetValue("IssueId") != null && GetValue("IssueId") != "") return GetValue("IssueId"); else return null; }
            set { SetValue("IssueId", value); }
        }

        public string PlanCycle
        {
            get { if (GetValue("PlanCycle") != null && GetValue("PlanCycle") != "") return GetValue("PlanCycle"); else return null; }
            set { SetValue("PlanCycle", value); }
        }

        public string Remark
        {
            get { if (GetValue("Remark") != null && GetValue("Remark") != "") return GetValue("Remark"); else return null; }
            set { SetValue("Remark", value); }
        }

        public string PlanTheme
        {
            get { if (GetValue("PlanTheme") != null && GetValue("PlanTheme") != "") return GetValue("PlanTheme"); else return null; }
            set { SetValue("PlanTheme", value); }
        }

        /// <summary>
        /// PlanYear and PlanMonth are strings, so "2" and "02" stay distinct values and no numeric
        /// range is enforced.
        /// </summary>
        public string PlanYear
        {
            get { if (GetValue("PlanYear") != null && GetValue("PlanYear") != "") return GetValue("PlanYear"); else return null; }
            set { SetValue("PlanYear", value); }
        }

        public string PlanMonth
        {
            get { if (GetValue("PlanMonth") != null && GetValue("PlanMonth") != "") return GetValue("PlanMonth"); else return null; }
            set { SetValue("PlanMonth", value); }
        }

        public string SelUserCode
        {
            get { if (GetValue("SelUserCode") != null && GetValue("SelUserCode") != "") return GetValue("SelUserCode"); else return null; }
            set { SetValue("SelUserCode", value); }
        }

        public string AddPId
        {
            get { if (GetValue("AddPId") != null && GetValue("AddPId") != "") return GetValue("AddPId"); else return null; }
            set { SetValue("AddPId", value); }
        }

        /// <summary>
        /// The setter stores value.ToString() in the current culture's default format, and the
        /// getter parses with Convert.ToDateTime in the current culture, so text written under one
        /// culture may fail to parse or parse differently under another. The default format stops
        /// at whole seconds, so a time with milliseconds reads back with them dropped.
        /// </summary>
        public DateTime AddTime
        {
            // A missing or empty key yields DateTime.MinValue rather than an exception; non-empty
            // text that is not a date makes Convert.ToDateTime throw FormatException.
            get { if (GetValue("AddTime") != null && GetValue("AddTime") != "") return Convert.ToDateTime(GetValue("AddTime")); else return DateTime.MinValue; }
            set { SetValue("AddTime", value.ToString()); }
        }

        /// <summary>
        /// IsDelete is an int, not a bool; nothing here limits it to 0 or 1.
        /// </summary>
        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        /// <summary>
        /// WorkStartDate follows the same DateTime round trip as AddTime, while the property of the
        /// same key name in TbOAPublicWorkWorkReportTT keeps it as text.
        /// </summary>
        public DateTime WorkStartDate
        {
            get { if (GetValue("WorkStartDate") != null && GetValue("WorkStartDate") != "") return Convert.ToDateTime(GetValue("WorkStartDate")); else return DateTime.MinValue; }
            set { SetValue("WorkStartDate", value.ToString()); }
        }

        /// <summary>
        /// WorkStartUserCode is text and is separate from WorkStartDate; setting one does not set
        /// the other.
        /// </summary>
        public string WorkStartUserCode
        {
            get { if (GetValue("WorkStartUserCode") != null && GetValue("WorkStartUserCode") != "") return GetValue("WorkStartUserCode"); else return null; }
            set { SetValue("WorkStartUserCode", value); }
        }

        /// <summary>
        /// AuditStatus is free text; nothing here restricts which status values may be stored.
        /// </summary>
        public string AuditStatus
        {
            get { if (GetValue("AuditStatus") != null && GetValue("AuditStatus") != "") return GetValue("AuditStatus"); else return null; }
            set { SetValue("AuditStatus", value); }
        }

        public string DetailId
        {
            get { if (GetValue("DetailId") != null && GetValue("DetailId") != "") return GetValue("DetailId"); else return null; }
            set { SetValue("DetailId", value); }
        }

        public string PlanType
        {
            get { if (GetValue("PlanType") != null && GetValue("PlanType") != "") return GetValue("PlanType"); else return null; }
            set { SetValue("PlanType", value); }
        }

        public string PlanName
        {
            get { if (GetValue("PlanName") != null && GetValue("PlanName") != "") return GetValue("PlanName"); else return null; }
            set { SetValue("PlanName", value); }
        }

        /// <summary>
        /// PlanStartTime and PlanEndTime are independent keys; no check here keeps the end after
        /// the start, and either reads DateTime.MinValue until set.
        /// </summary>
        public DateTime PlanStartTime
        {
            get { if (GetValue("PlanStartTime") != null && GetValue("PlanStartTime") != "") return Convert.ToDateTime(GetValue("PlanStartTime")); else return DateTime.MinValue; }
            set { SetValue("PlanStartTime", value.ToString()); }
        }

        /// <summary>
        /// PlanEndTime has the same culture and precision limits as AddTime, so comparing it with
        /// PlanStartTime after a round trip is only accurate to the second.
        /// </summary>
        public DateTime PlanEndTime
        {
            get { if (GetValue("PlanEndTime") != null && GetValue("PlanEndTime") != "") return Convert.ToDateTime(GetValue("PlanEndTime")); else return DateTime.MinValue; }
            set { SetValue("PlanEndTime", value.ToString()); }
        }

        public string PlanContent
        {
            get { if (GetValue("PlanContent") != null && GetValue("PlanContent") != "") return GetValue("PlanContent"); else return null; }
            set { SetValue("PlanContent", value); }
        }

        public string PlanExplain
        {
            get { if (GetValue("PlanExplain") != null && GetValue("PlanExplain") != "") return GetValue("PlanExplain"); else return null; }
            set { SetValue("PlanExplain", value); }
        }

        public string Target
        {
            get { if (GetValue("Target") != null && GetValue("Target") != "") return GetValue("Target"); else return null; }
            set { SetValue("Target", value); }
        }

        /// <summary>
        /// PlanCost, GetCost and Rate are text, so amounts are neither parsed nor validated; "12.5"
        /// is returned as the string "12.5".
        /// </summary>
        public string PlanCost
        {
            get { if (GetValue("PlanCost") != null && GetValue("PlanCost") != "") return GetValue("PlanCost"); else return null; }
            set { SetValue("PlanCost", value); }
        }

        public string PlanNode
        {
            get { if (GetValue("PlanNode") != null && GetValue("PlanNode") != "") return GetValue("PlanNode"); else return null; }
            set { SetValue("PlanNode", value); }
        }

        public string GetCost
        {
            get { if (GetValue("GetCost") != null && GetValue("GetCost") != "") return GetValue("GetCost"); else return null; }
            set { SetValue("GetCost", value); }
        }

        public string Point
        {
            get { if (GetValue("Point") != null && GetValue("Point") != "") return GetValue("Point"); else return null; }
            set { SetValue("Point", value); }
        }

        public string PlanRemark
        {
            get { if (GetValue("PlanRemark") != null && GetValue("PlanRemark") != "") return GetValue("PlanRemark"); else return null; }
            set { SetValue("PlanRemark", value); }
        }

        public string AssistMan
        {
            get { if (GetValue("AssistMan") != null && GetValue("AssistMan") != "") return GetValue("AssistMan"); else return null; }
            set { SetValue("AssistMan", value); }
        }

        public string PlanSource
        {
            get { if (GetValue("PlanSource") != null && GetValue("PlanSource") != "") return GetValue("PlanSource"); else return null; }
            set { SetValue("PlanSource", value); }
        }

        public string ImportantPlan
        {
            get { if (GetValue("ImportantPlan") != null && GetValue("ImportantPlan") != "") return GetValue("ImportantPlan"); else return null; }
            set { SetValue("ImportantPlan", value); }
        }

        /// <summary>
        /// ImportantPlanTitlen and ImportantPlanTitlenId are two separate string keys; setting one
        /// leaves the other untouched.
        /// </summary>
        public string ImportantPlanTitlen
        {
            get { if (GetValue("ImportantPlanTitlen") != null && GetValue("ImportantPlanTitlen") != "") return GetValue("ImportantPlanTitlen"); else return null; }
            set { SetValue("ImportantPlanTitlen", value); }
        }

        public string ImportantPlanTitlenId
        {
            get { if (GetValue("ImportantPlanTitlenId") != null && GetValue("ImportantPlanTitlenId") != "") return GetValue("ImportantPlanTitlenId"); else return null; }
            set { SetValue("ImportantPlanTitlenId", value); }
        }

        /// <summary>
        /// IsConnectBudget and IsClose are strings, unlike the int flags above, so "" reads back as
        /// null rather than 0 and any text is accepted.
        /// </summary>
        public string IsConnectBudget
        {
            get { if (GetValue("IsConnectBudget") != null && GetValue("IsConnectBudget") != "") return GetValue("IsConnectBudget"); else return null; }
            set { SetValue("IsConnectBudget", value); }
        }

        public string ConnectBudgetWay
        {
            get { if (GetValue("ConnectBudgetWay") != null && GetValue("ConnectBudgetWay") != "") return GetValue("ConnectBudgetWay"); else return null; }
            set { SetValue("ConnectBudgetWay", value); }
        }

        public string ConnectBudgetProject
        {
            get { if (GetValue("ConnectBudgetProject") != null && GetValue("ConnectBudgetProject") != "") return GetValue("ConnectBudgetProject"); else return null; }
            set { SetValue("ConnectBudgetProject", value); }
        }

        /// <summary>
        /// PlanCoding is kept as text, so leading zeros or other formatting survive unchanged.
        /// </summary>
        public string PlanCoding
        {
            get { if (GetValue("PlanCoding") != null && GetValue("PlanCoding") != "") return GetValue("PlanCoding"); else return null; }
            set { SetValue("PlanCoding", value); }
        }

        public string IsClose
        {
            get { if (GetValue("IsClose") != null && GetValue("IsClose") != "") return GetValue("IsClose"); else return null; }
            set { SetValue("IsClose", value); }
        }

        public string Rate
        {
            get { if (GetValue("Rate") != null && GetValue("Rate") != "") return GetValue("Rate"); else return null; }
            set { SetValue("Rate", value); }
        }

        /// <summary>
        /// PayDepCode is a text key with the usual empty-to-null read.
        /// </summary>
        public string PayDepCode
        {
            get { if (GetValue("PayDepCode") != null && GetValue("PayDepCode") != "") return GetValue("PayDepCode"); else return null; }
            set { SetValue("PayDepCode", value); }
        }

        /// <summary>
        /// RemindDate is text and is never parsed, unlike the DateTime properties such as
        /// PlanEndTime.
        /// </summary>
        public string RemindDate
        {
            get { if (GetValue("RemindDate") != null && GetValue("RemindDate") != "") return GetValue("RemindDate"); else return null; }
            set { SetValue("RemindDate", value); }
        }

        /// <summary>
        /// DistributeName passes text through unchanged, with "" read as null like every other
        /// string here.
        /// </summary>
        public string DistributeName
        {
            get { if (GetValue("DistributeName") != null && GetValue("DistributeName") != "") return GetValue("DistributeName"); else return null; }
            set { SetValue("DistributeName", value); }
        }
    }
}
