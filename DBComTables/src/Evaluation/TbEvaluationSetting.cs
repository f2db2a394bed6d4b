/*
 * Wraps a TbEvaluationSetting record in typed properties backed by the string store of
 * ExtensibleObjectBase, with each property reading and writing the entry named like itself. Most
 * fields are strings returned as stored. Only IID and IsDelete are converted to numbers, and they
 * return 0 for a null or empty entry.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Evaluation
{
    [Serializable]
    public class TbEvaluationSetting : ExtensibleObjectBase
    {
        public TbEvaluationSetting()
        {
        }

        /// <summary>
        /// Used when the object is deserialized; all values come from the base Deserialize, not
        /// from the property setters.
        /// </summary>
        public TbEvaluationSetting(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string EvaluationDepCode
        {
            get { if (GetValue("EvaluationDepCode") != null && GetValue("EvaluationDepCode") != "") return GetValue("EvaluationDepCode"); else return null; }
            // The setter stores the string as given, but a later read of "" returns null rather
            // than the empty string.
            set { SetValue("EvaluationDepCode", value); }
        }

        public string EvaluationRoleCode
        {
            get { if (GetValue("EvaluationRoleCode") != null && GetValue("EvaluationRoleCode") != "") return GetValue("EvaluationRoleCode"); else return null; }
            set { SetValue("EvaluationRoleCode", value); }
        }

        public long IID
        {
            // Convert.ToInt64 accepts surrounding whitespace, so a stored " 15 " reads as 15. Text
            // such as "15a" throws FormatException.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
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

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public int IsDelete
        {
            // Setting IsDelete to 0 stores "0", which reads back identically to never having set
            // it.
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
