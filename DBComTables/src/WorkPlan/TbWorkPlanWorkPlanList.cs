/*
 * Holds one work-plan header as text entries in the ExtensibleObjectBase store, each keyed by the
 * property's own name. InfoId is parsed as Int32 and returns 0 when the entry is missing or empty.
 * The string properties return null in that case. Setters write back under the same keys, with
 * InfoId stored as its ToString text. The serialization constructor refills the entries through
 * the base Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.WorkPlan
{
    /// <summary>
    /// Keeps no fields of its own, so the base store is the only state.
    /// </summary>
    [Serializable]
    public class TbWorkPlanWorkPlanList : ExtensibleObjectBase
    {
        public TbWorkPlanWorkPlanList()
        {
        }

        /// <summary>
        /// Forwards info and context to the base Deserialize without checking any entry.
        /// </summary>
        public TbWorkPlanWorkPlanList(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            // Read as Int32, while TbWorkPlanWorkPlanListDetail reads PlanInfoId as Int64. An id
            // above 2147483647 reads there but throws an OverflowException here.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public string WorkPlanUser
        {
            get { if (GetValue("WorkPlanUser") != null && GetValue("WorkPlanUser") != "") return GetValue("WorkPlanUser"); else return null; }
            set { SetValue("WorkPlanUser", value); }
        }

        public string WorkPlanMonth
        {
            // The month is kept as raw text with no date parsing, so "" reads as null and any
            // other text comes back unchanged.
            get { if (GetValue("WorkPlanMonth") != null && GetValue("WorkPlanMonth") != "") return GetValue("WorkPlanMonth"); else return null; }
            set { SetValue("WorkPlanMonth", value); }
        }

        public string WorkPlanDepart
        {
            get { if (GetValue("WorkPlanDepart") != null && GetValue("WorkPlanDepart") != "") return GetValue("WorkPlanDepart"); else return null; }
            set { SetValue("WorkPlanDepart", value); }
        }

        public string WorkPlanName
        {
            get { if (GetValue("WorkPlanName") != null && GetValue("WorkPlanName") != "") return GetValue("WorkPlanName"); else return null; }
            set { SetValue("WorkPlanName", value); }
        }

        public string WorkStartDate
        {
            // Stored and returned as text, so comparing start and end dates is left to the caller.
            get { if (GetValue("WorkStartDate") != null && GetValue("WorkStartDate") != "") return GetValue("WorkStartDate"); else return null; }
            set { SetValue("WorkStartDate", value); }
        }

        public string WorkEndDate
        {
            get { if (GetValue("WorkEndDate") != null && GetValue("WorkEndDate") != "") return GetValue("WorkEndDate"); else return null; }
            set { SetValue("WorkEndDate", value); }
        }

        public string WorkEndImportant
        {
            get { if (GetValue("WorkEndImportant") != null && GetValue("WorkEndImportant") != "") return GetValue("WorkEndImportant"); else return null; }
            set { SetValue("WorkEndImportant", value); }
        }

        public string WorkTypeName
        {
            get { if (GetValue("WorkTypeName") != null && GetValue("WorkTypeName") != "") return GetValue("WorkTypeName"); else return null; }
            set { SetValue("WorkTypeName", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
