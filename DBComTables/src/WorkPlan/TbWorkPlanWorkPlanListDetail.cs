using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.WorkPlan
{
    /// <summary>
    /// All state lives in the base store, and each property reads and writes the entry that has its
    /// own name.
    /// </summary>
    [Serializable]
    public class TbWorkPlanWorkPlanListDetail : ExtensibleObjectBase
    {
        public TbWorkPlanWorkPlanListDetail()
        {
        }

        /// <summary>
        /// Forwards to the base Deserialize. Bad numeric text only shows up later, when a getter
        /// parses it.
        /// </summary>
        public TbWorkPlanWorkPlanListDetail(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Holds one line of a work plan as text entries in the ExtensibleObjectBase store, keyed
        /// by property name. DetailInfoId and PlanInfoId are parsed as Int64 and Sort as Int32, and
        /// all three give 0 when the entry is missing or empty. String properties give null in that
        /// case. Setters write strings as given and numbers through ToString. The serialization
        /// constructor restores the entries through the base Deserialize.
        /// </summary>
        public long DetailInfoId
        {
            // Setting 7 stores "7", which reads back as 7. Both "" and a missing entry give 0.
            get { if (GetValue("DetailInfoId") != null && GetValue("DetailInfoId") != "") return Convert.ToInt64(GetValue("DetailInfoId")); else return 0; }
            set { SetValue("DetailInfoId", value.ToString()); }
        }

        public long PlanInfoId
        {
            // Also read with Convert.ToInt64, so it holds the same range as DetailInfoId.
            get { if (GetValue("PlanInfoId") != null && GetValue("PlanInfoId") != "") return Convert.ToInt64(GetValue("PlanInfoId")); else return 0; }
            set { SetValue("PlanInfoId", value.ToString()); }
        }

        public int Sort
        {
            // Sort is read with Convert.ToInt32. A stored "2" reads back as 2, a missing entry
            // reads as 0, and "2.5" throws a FormatException.
            get { if (GetValue("Sort") != null && GetValue("Sort") != "") return Convert.ToInt32(GetValue("Sort")); else return 0; }
            set { SetValue("Sort", value.ToString()); }
        }

        public string WorkPlanContent
        {
            get { if (GetValue("WorkPlanContent") != null && GetValue("WorkPlanContent") != "") return GetValue("WorkPlanContent"); else return null; }
            set { SetValue("WorkPlanContent", value); }
        }

        public string CompleteGoal
        {
            get { if (GetValue("CompleteGoal") != null && GetValue("CompleteGoal") != "") return GetValue("CompleteGoal"); else return null; }
            set { SetValue("CompleteGoal", value); }
        }

        public string StartDate
        {
            // Dates here are kept as plain text, so nothing checks that StartDate comes before
            // EndDate.
            get { if (GetValue("StartDate") != null && GetValue("StartDate") != "") return GetValue("StartDate"); else return null; }
            set { SetValue("StartDate", value); }
        }

        public string EndDate
        {
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        public string LiabilityMan
        {
            get { if (GetValue("LiabilityMan") != null && GetValue("LiabilityMan") != "") return GetValue("LiabilityMan"); else return null; }
            set { SetValue("LiabilityMan", value); }
        }

        public string WorkPlanResult
        {
            get { if (GetValue("WorkPlanResult") != null && GetValue("WorkPlanResult") != "") return GetValue("WorkPlanResult"); else return null; }
            set { SetValue("WorkPlanResult", value); }
        }

        public string WorkPlanResultDate
        {
            get { if (GetValue("WorkPlanResultDate") != null && GetValue("WorkPlanResultDate") != "") return GetValue("WorkPlanResultDate"); else return null; }
            set { SetValue("WorkPlanResultDate", value); }
        }

        public string VerificationDate
        {
            get { if (GetValue("VerificationDate") != null && GetValue("VerificationDate") != "") return GetValue("VerificationDate"); else return null; }
            set { SetValue("VerificationDate", value); }
        }

        public string VerificationResult
        {
            // Text is returned as set, except that "" comes back as null.
            get { if (GetValue("VerificationResult") != null && GetValue("VerificationResult") != "") return GetValue("VerificationResult"); else return null; }
            set { SetValue("VerificationResult", value); }
        }

        public string LiabilityManCode
        {
            // Stored separately from LiabilityMan under its own key, so setting one does not
            // change the other.
            get { if (GetValue("LiabilityManCode") != null && GetValue("LiabilityManCode") != "") return GetValue("LiabilityManCode"); else return null; }
            set { SetValue("LiabilityManCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
