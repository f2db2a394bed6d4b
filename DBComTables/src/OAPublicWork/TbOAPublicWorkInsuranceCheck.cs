/*
 * Maps one record onto typed properties backed by the key/value store of ExtensibleObjectBase,
 * each property using its own name as the key. Only InfoId and Tb_WorkFlow_FlowSort_InfoId are
 * integers: they are parsed on read with Convert.ToInt32 and written with ToString, reading 0 when
 * the stored text is null or empty. All other properties, including dates, day counts and salary
 * figures, are plain strings that are stored and returned without any parsing or validation. Empty
 * strings read back as null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    [Serializable]
    public class TbOAPublicWorkInsuranceCheck : ExtensibleObjectBase
    {
        public TbOAPublicWorkInsuranceCheck()
        {
        }

        /// <summary>
        /// Restores the property values from serialized data through the base Deserialize. It sets
        /// nothing else.
        /// </summary>
        public TbOAPublicWorkInsuranceCheck(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            // A stored value such as "37" reads as 37. Non-numeric text throws FormatException
            // from Convert.ToInt32, and a missing or empty value gives 0.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public int Tb_WorkFlow_FlowSort_InfoId
        {
            // Holds an integer reference under the same key name used by the other classes in this
            // namespace. As with InfoId, 0 means either unset or an explicit zero.
            get { if (GetValue("Tb_WorkFlow_FlowSort_InfoId") != null && GetValue("Tb_WorkFlow_FlowSort_InfoId") != "") return Convert.ToInt32(GetValue("Tb_WorkFlow_FlowSort_InfoId")); else return 0; }
            set { SetValue("Tb_WorkFlow_FlowSort_InfoId", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string Title
        {
            get { if (GetValue("Title") != null && GetValue("Title") != "") return GetValue("Title"); else return null; }
            set { SetValue("Title", value); }
        }

        public string AgentUserCode
        {
            get { if (GetValue("AgentUserCode") != null && GetValue("AgentUserCode") != "") return GetValue("AgentUserCode"); else return null; }
            set { SetValue("AgentUserCode", value); }
        }

        public string HandleContent
        {
            get { if (GetValue("HandleContent") != null && GetValue("HandleContent") != "") return GetValue("HandleContent"); else return null; }
            set { SetValue("HandleContent", value); }
        }

        public string HandleDate
        {
            // HandleDate is text: any format the caller writes is kept as is, and the getter does
            // no date conversion.
            get { if (GetValue("HandleDate") != null && GetValue("HandleDate") != "") return GetValue("HandleDate"); else return null; }
            set { SetValue("HandleDate", value); }
        }

        public string WorkStartDate
        {
            get { if (GetValue("WorkStartDate") != null && GetValue("WorkStartDate") != "") return GetValue("WorkStartDate"); else return null; }
            set { SetValue("WorkStartDate", value); }
        }

        public string DocumentUrl
        {
            get { if (GetValue("DocumentUrl") != null && GetValue("DocumentUrl") != "") return GetValue("DocumentUrl"); else return null; }
            set { SetValue("DocumentUrl", value); }
        }

        public string BeforeClassRole
        {
            get { if (GetValue("BeforeClassRole") != null && GetValue("BeforeClassRole") != "") return GetValue("BeforeClassRole"); else return null; }
            set { SetValue("BeforeClassRole", value); }
        }

        public string AfterClassRole
        {
            get { if (GetValue("AfterClassRole") != null && GetValue("AfterClassRole") != "") return GetValue("AfterClassRole"); else return null; }
            set { SetValue("AfterClassRole", value); }
        }

        public string NatureList
        {
            get { if (GetValue("NatureList") != null && GetValue("NatureList") != "") return GetValue("NatureList"); else return null; }
            set { SetValue("NatureList", value); }
        }

        public string LeaveDays
        {
            get { if (GetValue("LeaveDays") != null && GetValue("LeaveDays") != "") return GetValue("LeaveDays"); else return null; }
            // LeaveDays is a string even though it holds a count, so no numeric check is done.
            // Arithmetic on it needs parsing by the caller.
            set { SetValue("LeaveDays", value); }
        }

        public string StartDate
        {
            get { if (GetValue("StartDate") != null && GetValue("StartDate") != "") return GetValue("StartDate"); else return null; }
            // StartDate and EndDate are stored independently. Nothing here checks that one
            // precedes the other or that either is a valid date.
            set { SetValue("StartDate", value); }
        }

        public string EndDate
        {
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        public string HandleType
        {
            get { if (GetValue("HandleType") != null && GetValue("HandleType") != "") return GetValue("HandleType"); else return null; }
            set { SetValue("HandleType", value); }
        }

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

        public string BeforeSalary
        {
            get { if (GetValue("BeforeSalary") != null && GetValue("BeforeSalary") != "") return GetValue("BeforeSalary"); else return null; }
            // Salary values are text, not decimals, so a write keeps the caller's exact formatting
            // and a read returns it unchanged.
            set { SetValue("BeforeSalary", value); }
        }

        public string AfterSalary
        {
            get { if (GetValue("AfterSalary") != null && GetValue("AfterSalary") != "") return GetValue("AfterSalary"); else return null; }
            set { SetValue("AfterSalary", value); }
        }

        public string Reward
        {
            get { if (GetValue("Reward") != null && GetValue("Reward") != "") return GetValue("Reward"); else return null; }
            // Setting Reward to "" stores an empty value, which the getter turns into null.
            set { SetValue("Reward", value); }
        }

        public string Punishment
        {
            get { if (GetValue("Punishment") != null && GetValue("Punishment") != "") return GetValue("Punishment"); else return null; }
            set { SetValue("Punishment", value); }
        }

        public string WorkOvertime
        {
            get { if (GetValue("WorkOvertime") != null && GetValue("WorkOvertime") != "") return GetValue("WorkOvertime"); else return null; }
            set { SetValue("WorkOvertime", value); }
        }

        public string UseDepart
        {
            get { if (GetValue("UseDepart") != null && GetValue("UseDepart") != "") return GetValue("UseDepart"); else return null; }
            set { SetValue("UseDepart", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            // Uses the same null-or-empty rule as the other string properties: an unset key and an
            // empty one both read as null.
            set { SetValue("SQLEx", value); }
        }
    }
}
