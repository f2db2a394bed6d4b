/*
 * Carries one TbEvaluationEvaluation record whose fields live as strings in the
 * ExtensibleObjectBase value store, each under a key equal to its property name. Reads convert the
 * text to long, int or decimal, or return it unchanged for strings, and fall back to 0 or null
 * when the entry is null or empty. Writes turn numbers into text with ToString before storing. The
 * date-named properties are plain strings, so this class does no date parsing or format check.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Evaluation
{
    [Serializable]
    public class TbEvaluationEvaluation : ExtensibleObjectBase
    {
        public TbEvaluationEvaluation()
        {
        }

        /// <summary>
        /// Passes the serialization data straight to the base Deserialize, which is the only place
        /// this type repopulates its values.
        /// </summary>
        public TbEvaluationEvaluation(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int EvaluationYear
        {
            // Convert.ToInt32 throws OverflowException for text beyond the Int32 range, such as
            // "3000000000". It throws FormatException for non-integer text such as "12.5".
            get { if (GetValue("EvaluationYear") != null && GetValue("EvaluationYear") != "") return Convert.ToInt32(GetValue("EvaluationYear")); else return 0; }
            set { SetValue("EvaluationYear", value.ToString()); }
        }

        public int EvaluationMonth
        {
            get { if (GetValue("EvaluationMonth") != null && GetValue("EvaluationMonth") != "") return Convert.ToInt32(GetValue("EvaluationMonth")); else return 0; }
            set { SetValue("EvaluationMonth", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string WorkingCategories
        {
            get { if (GetValue("WorkingCategories") != null && GetValue("WorkingCategories") != "") return GetValue("WorkingCategories"); else return null; }
            set { SetValue("WorkingCategories", value); }
        }

        public int WorkingType
        {
            get { if (GetValue("WorkingType") != null && GetValue("WorkingType") != "") return Convert.ToInt32(GetValue("WorkingType")); else return 0; }
            set { SetValue("WorkingType", value.ToString()); }
        }

        public string IndexName
        {
            get { if (GetValue("IndexName") != null && GetValue("IndexName") != "") return GetValue("IndexName"); else return null; }
            set { SetValue("IndexName", value); }
        }

        public string PlanStandard
        {
            get { if (GetValue("PlanStandard") != null && GetValue("PlanStandard") != "") return GetValue("PlanStandard"); else return null; }
            set { SetValue("PlanStandard", value); }
        }

        /// <summary>
        /// Stored and returned as raw text, and setting "" makes the getter return null. Callers
        /// must parse the value themselves if they need a date.
        /// </summary>
        public string PlanDate
        {
            get { if (GetValue("PlanDate") != null && GetValue("PlanDate") != "") return GetValue("PlanDate"); else return null; }
            set { SetValue("PlanDate", value); }
        }

        public string ActualStandard
        {
            get { if (GetValue("ActualStandard") != null && GetValue("ActualStandard") != "") return GetValue("ActualStandard"); else return null; }
            set { SetValue("ActualStandard", value); }
        }

        public string ActualDate
        {
            get { if (GetValue("ActualDate") != null && GetValue("ActualDate") != "") return GetValue("ActualDate"); else return null; }
            set { SetValue("ActualDate", value); }
        }

        public decimal WeightDivided
        {
            // Convert.ToDecimal parses with the current culture, so the setter's value.ToString()
            // and this read agree only while the culture is unchanged. For example, under a
            // culture whose decimal separator is a period, 0.25m is written as "0.25" and read
            // back as 0.25m.
            get { if (GetValue("WeightDivided") != null && GetValue("WeightDivided") != "") return Convert.ToDecimal(GetValue("WeightDivided")); else return 0; }
            set { SetValue("WeightDivided", value.ToString()); }
        }

        public decimal Score
        {
            // A stored score of 0 and a missing score both come back as 0, so this getter cannot
            // tell them apart.
            get { if (GetValue("Score") != null && GetValue("Score") != "") return Convert.ToDecimal(GetValue("Score")); else return 0; }
            set { SetValue("Score", value.ToString()); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
