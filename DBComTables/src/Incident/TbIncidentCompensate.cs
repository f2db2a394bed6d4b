/*
 * Carries one compensation record as typed properties over the base class's named text values.
 * Apart from CommID and IsDelete, every field stays as text, including Money, Num, CostNum and the
 * date fields, so none of them is validated or parsed. A missing or "" entry reads as null for
 * text and 0 for the two numeric fields. The serialization constructor rebuilds an instance
 * through the inherited Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Incident
{
    [Serializable]
    public class TbIncidentCompensate : ExtensibleObjectBase
    {
        /// <summary>
        /// Leaves the store empty, so text fields read null and CommID and IsDelete read 0 until
        /// they are set.
        /// </summary>
        public TbIncidentCompensate()
        {
        }

        /// <summary>
        /// Called by the serialization formatter; it hands info and context to Deserialize in the
        /// base class.
        /// </summary>
        public TbIncidentCompensate(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// CompensateCode matches the CompensateCode field in the compensation-task class, and both
        /// keep it as text with "" read back as null.
        /// </summary>
        public string CompensateCode
        {
            get { if (GetValue("CompensateCode") != null && GetValue("CompensateCode") != "") return GetValue("CompensateCode"); else return null; }
            set { SetValue("CompensateCode", value); }
        }

        public string CompensateReason
        {
            get { if (GetValue("CompensateReason") != null && GetValue("CompensateReason") != "") return GetValue("CompensateReason"); else return null; }
            set { SetValue("CompensateReason", value); }
        }

        public string Calculate
        {
            get { if (GetValue("Calculate") != null && GetValue("Calculate") != "") return GetValue("Calculate"); else return null; }
            set { SetValue("Calculate", value); }
        }

        public string Operator
        {
            get { if (GetValue("Operator") != null && GetValue("Operator") != "") return GetValue("Operator"); else return null; }
            set { SetValue("Operator", value); }
        }

        public long CommID
        {
            // CommID is parsed with Convert.ToInt64 here, so values above the int range
            // round-trip. Setting 3000000000 stores "3000000000" and reads it back unchanged.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string Num
        {
            get { if (GetValue("Num") != null && GetValue("Num") != "") return GetValue("Num"); else return null; }
            set { SetValue("Num", value); }
        }

        public string BigReasonCode
        {
            get { if (GetValue("BigReasonCode") != null && GetValue("BigReasonCode") != "") return GetValue("BigReasonCode"); else return null; }
            set { SetValue("BigReasonCode", value); }
        }

        public string Money
        {
            // Money is kept as text with no numeric conversion, so "12.50" and "abc" are both
            // stored and returned unchanged, and only "" becomes null.
            get { if (GetValue("Money") != null && GetValue("Money") != "") return GetValue("Money"); else return null; }
            set { SetValue("Money", value); }
        }

        public string IsDesign
        {
            // IsDesign is a string, unlike IsDelete, so whatever text is written is returned
            // unchanged.
            get { if (GetValue("IsDesign") != null && GetValue("IsDesign") != "") return GetValue("IsDesign"); else return null; }
            set { SetValue("IsDesign", value); }
        }

        public string SubmitDate
        {
            get { if (GetValue("SubmitDate") != null && GetValue("SubmitDate") != "") return GetValue("SubmitDate"); else return null; }
            set { SetValue("SubmitDate", value); }
        }

        public string Docs
        {
            get { if (GetValue("Docs") != null && GetValue("Docs") != "") return GetValue("Docs"); else return null; }
            set { SetValue("Docs", value); }
        }

        public string ExpertsView
        {
            get { if (GetValue("ExpertsView") != null && GetValue("ExpertsView") != "") return GetValue("ExpertsView"); else return null; }
            set { SetValue("ExpertsView", value); }
        }

        public string ReasonAnalysis
        {
            get { if (GetValue("ReasonAnalysis") != null && GetValue("ReasonAnalysis") != "") return GetValue("ReasonAnalysis"); else return null; }
            set { SetValue("ReasonAnalysis", value); }
        }

        public string Result
        {
            get { if (GetValue("Result") != null && GetValue("Result") != "") return GetValue("Result"); else return null; }
            set { SetValue("Result", value); }
        }

        public string CostNum
        {
            get { if (GetValue("CostNum") != null && GetValue("CostNum") != "") return GetValue("CostNum"); else return null; }
            set { SetValue("CostNum", value); }
        }

        public string CostState
        {
            get { if (GetValue("CostState") != null && GetValue("CostState") != "") return GetValue("CostState"); else return null; }
            set { SetValue("CostState", value); }
        }

        public string CostOverDate
        {
            // The cost date fields are text, so their format is whatever the caller writes.
            get { if (GetValue("CostOverDate") != null && GetValue("CostOverDate") != "") return GetValue("CostOverDate"); else return null; }
            set { SetValue("CostOverDate", value); }
        }

        public string CostPayDate
        {
            get { if (GetValue("CostPayDate") != null && GetValue("CostPayDate") != "") return GetValue("CostPayDate"); else return null; }
            set { SetValue("CostPayDate", value); }
        }

        public int IsDelete
        {
            // IsDelete is written as the int's text and read back with Convert.ToInt32. A missing
            // value reads as 0.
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
