/*
 * Exposes an evaluation record as typed properties over the inherited string key/value store,
 * mixing 64-bit ids, integer year and month, decimal scores and free text. Each getter looks up
 * its own key with GetValue and returns 0 or null for null or empty text. Other text is converted
 * with the matching Convert method. Each setter writes the text form back with SetValue. The
 * properties are independent of each other, so they can be set in any order.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysEvaluation : ExtensibleObjectBase
    {
        public TbSysEvaluation()
        {
        }

        /// <summary>
        /// Restores field values from serialized data through the inherited Deserialize.
        /// </summary>
        public TbSysEvaluation(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        /// <summary>
        /// Read with Convert.ToInt64, so values above int.MaxValue, such as "3000000000", read
        /// correctly here.
        /// </summary>
        public long InnEstID
        {
            get { if (GetValue("InnEstID") != null && GetValue("InnEstID") != "") return Convert.ToInt64(GetValue("InnEstID")); else return 0; }
            set { SetValue("InnEstID", value.ToString()); }
        }

        public string DepCode
        {
            get { if (GetValue("DepCode") != null && GetValue("DepCode") != "") return GetValue("DepCode"); else return null; }
            set { SetValue("DepCode", value); }
        }

        public string RoleCode
        {
            get { if (GetValue("RoleCode") != null && GetValue("RoleCode") != "") return GetValue("RoleCode"); else return null; }
            set { SetValue("RoleCode", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public int EvaluationYear
        {
            get { if (GetValue("EvaluationYear") != null && GetValue("EvaluationYear") != "") return Convert.ToInt32(GetValue("EvaluationYear")); else return 0; }
            set { SetValue("EvaluationYear", value.ToString()); }
        }

        /// <summary>
        /// There is no range check: setting 13 or 0 stores "13" or "0" and reads them back
        /// unchanged, and 0 also results when nothing is stored.
        /// </summary>
        public int EvaluationMonth
        {
            get { if (GetValue("EvaluationMonth") != null && GetValue("EvaluationMonth") != "") return Convert.ToInt32(GetValue("EvaluationMonth")); else return 0; }
            set { SetValue("EvaluationMonth", value.ToString()); }
        }

        public string EvaluationMemo
        {
            get { if (GetValue("EvaluationMemo") != null && GetValue("EvaluationMemo") != "") return GetValue("EvaluationMemo"); else return null; }
            set { SetValue("EvaluationMemo", value); }
        }

        /// <summary>
        /// A decimal round trip through text: under a culture using '.', setting 87.50m stores
        /// "87.50", and Convert.ToDecimal restores 87.50 with its two decimal places. Both steps
        /// use the current culture, so writer and reader need the same one for the text to parse.
        /// </summary>
        public decimal DepartmentScores
        {
            get { if (GetValue("DepartmentScores") != null && GetValue("DepartmentScores") != "") return Convert.ToDecimal(GetValue("DepartmentScores")); else return 0; }
            set { SetValue("DepartmentScores", value.ToString()); }
        }

        /// <summary>
        /// Text that isn't a number, or a lone space, makes Convert.ToDecimal throw FormatException
        /// instead of reading 0.
        /// </summary>
        public decimal CompanyScore
        {
            get { if (GetValue("CompanyScore") != null && GetValue("CompanyScore") != "") return Convert.ToDecimal(GetValue("CompanyScore")); else return 0; }
            set { SetValue("CompanyScore", value.ToString()); }
        }

        public string DepartmentUserCode
        {
            get { if (GetValue("DepartmentUserCode") != null && GetValue("DepartmentUserCode") != "") return GetValue("DepartmentUserCode"); else return null; }
            set { SetValue("DepartmentUserCode", value); }
        }

        public string CompanyUserCode
        {
            get { if (GetValue("CompanyUserCode") != null && GetValue("CompanyUserCode") != "") return GetValue("CompanyUserCode"); else return null; }
            set { SetValue("CompanyUserCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
