/*
 * Holds one rule record as named text values in the inherited ExtensibleObjectBase store and
 * exposes them through typed properties that call GetValue and SetValue with a key equal to the
 * property name. Identifiers and flags are parsed from text on each read, while dates and
 * descriptive fields come back as stored text. Empty or missing values read as null or 0. Objects
 * built by the serialization constructor go through Deserialize first.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRRenoCustRule : ExtensibleObjectBase
    {
        public TbHSPRRenoCustRule()
        {
        }

        public TbHSPRRenoCustRule(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // Each read may call GetValue three times: twice for the null and empty checks and
            // once for the value. IID here is long, unlike the int IID in TbHSPRRenoCustAudit, so
            // the two classes accept different ranges for the same key name.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long RenoID
        {
            get { if (GetValue("RenoID") != null && GetValue("RenoID") != "") return Convert.ToInt64(GetValue("RenoID")); else return 0; }
            set { SetValue("RenoID", value.ToString()); }
        }

        public string RuleDate
        {
            get { if (GetValue("RuleDate") != null && GetValue("RuleDate") != "") return GetValue("RuleDate"); else return null; }
            set { SetValue("RuleDate", value); }
        }

        public string RuleSituation
        {
            get { if (GetValue("RuleSituation") != null && GetValue("RuleSituation") != "") return GetValue("RuleSituation"); else return null; }
            set { SetValue("RuleSituation", value); }
        }

        public int IsRectification
        {
            // IsRectification is an int flag with no range check, so integer text such as "2" or
            // "-1" is returned as is. It returns 0 both for "0" and for a missing value.
            get { if (GetValue("IsRectification") != null && GetValue("IsRectification") != "") return Convert.ToInt32(GetValue("IsRectification")); else return 0; }
            set { SetValue("IsRectification", value.ToString()); }
        }

        public string OpenAccordingDate
        {
            get { if (GetValue("OpenAccordingDate") != null && GetValue("OpenAccordingDate") != "") return GetValue("OpenAccordingDate"); else return null; }
            set { SetValue("OpenAccordingDate", value); }
        }

        public string RectificationSign
        {
            get { if (GetValue("RectificationSign") != null && GetValue("RectificationSign") != "") return GetValue("RectificationSign"); else return null; }
            set { SetValue("RectificationSign", value); }
        }

        public string RectificationState
        {
            get { if (GetValue("RectificationState") != null && GetValue("RectificationState") != "") return GetValue("RectificationState"); else return null; }
            set { SetValue("RectificationState", value); }
        }

        public int IsSubmitted
        {
            // Follows the same rules as IsRectification: Convert.ToInt32 on the stored text, 0
            // when absent, and FormatException on non-numeric text.
            get { if (GetValue("IsSubmitted") != null && GetValue("IsSubmitted") != "") return Convert.ToInt32(GetValue("IsSubmitted")); else return 0; }
            set { SetValue("IsSubmitted", value.ToString()); }
        }

        public string SubmittedDate
        {
            // SubmittedDate is not tied to IsSubmitted in this class, and setting one leaves the
            // other unchanged.
            get { if (GetValue("SubmittedDate") != null && GetValue("SubmittedDate") != "") return GetValue("SubmittedDate"); else return null; }
            set { SetValue("SubmittedDate", value); }
        }

        public string SubmittedDepartment
        {
            get { if (GetValue("SubmittedDepartment") != null && GetValue("SubmittedDepartment") != "") return GetValue("SubmittedDepartment"); else return null; }
            set { SetValue("SubmittedDepartment", value); }
        }

        public string SubmittedResults
        {
            get { if (GetValue("SubmittedResults") != null && GetValue("SubmittedResults") != "") return GetValue("SubmittedResults"); else return null; }
            set { SetValue("SubmittedResults", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string QueryMan
        {
            get { if (GetValue("QueryMan") != null && GetValue("QueryMan") != "") return GetValue("QueryMan"); else return null; }
            set { SetValue("QueryMan", value); }
        }

        public string Cource
        {
            // The key "Cource" is used as spelled, so data stored under any other spelling is not
            // seen by this property.
            get { if (GetValue("Cource") != null && GetValue("Cource") != "") return GetValue("Cource"); else return null; }
            set { SetValue("Cource", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
