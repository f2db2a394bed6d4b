/*
 * Wraps one record as typed properties over the base GetValue and SetValue, each keyed by its own
 * name. Its fields follow TbMaterialNewBatchIn with Out-prefixed keys, except InTotal, plus
 * OutUse. The two classes share no code beyond the base. Numeric fields are parsed from text on
 * each read and written with ToString, and a null or empty value reads as 0 or null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbMaterialNewBatchOut : ExtensibleObjectBase
    {
        public TbMaterialNewBatchOut()
        {
        }

        public TbMaterialNewBatchOut(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// This value is parsed as Int64. Setting long.MaxValue stores its full digits and reads
        /// back unchanged, while text beyond Int64 range throws OverflowException.
        /// </summary>
        public long BatchOutID
        {
            get { if (GetValue("BatchOutID") != null && GetValue("BatchOutID") != "") return Convert.ToInt64(GetValue("BatchOutID")); else return 0; }
            set { SetValue("BatchOutID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string OutBatchCode
        {
            get { if (GetValue("OutBatchCode") != null && GetValue("OutBatchCode") != "") return GetValue("OutBatchCode"); else return null; }
            set { SetValue("OutBatchCode", value); }
        }

        public string OutDep
        {
            get { if (GetValue("OutDep") != null && GetValue("OutDep") != "") return GetValue("OutDep"); else return null; }
            set { SetValue("OutDep", value); }
        }

        public string OutMan
        {
            get { if (GetValue("OutMan") != null && GetValue("OutMan") != "") return GetValue("OutMan"); else return null; }
            set { SetValue("OutMan", value); }
        }

        /// <summary>
        /// Plain text with no date parsing, which the getter returns unchanged unless it is empty.
        /// </summary>
        public string OutDate
        {
            get { if (GetValue("OutDate") != null && GetValue("OutDate") != "") return GetValue("OutDate"); else return null; }
            set { SetValue("OutDate", value); }
        }

        public string DoMan
        {
            get { if (GetValue("DoMan") != null && GetValue("DoMan") != "") return GetValue("DoMan"); else return null; }
            set { SetValue("DoMan", value); }
        }

        public string AuditingMan
        {
            get { if (GetValue("AuditingMan") != null && GetValue("AuditingMan") != "") return GetValue("AuditingMan"); else return null; }
            set { SetValue("AuditingMan", value); }
        }

        public string OutZD
        {
            get { if (GetValue("OutZD") != null && GetValue("OutZD") != "") return GetValue("OutZD"); else return null; }
            set { SetValue("OutZD", value); }
        }

        public decimal AmountSum
        {
            // ToString writes the decimal text in the current culture, and Convert.ToDecimal
            // parses it in the current culture, so round trips hold only while the culture stays
            // the same.
            get { if (GetValue("AmountSum") != null && GetValue("AmountSum") != "") return Convert.ToDecimal(GetValue("AmountSum")); else return 0; }
            set { SetValue("AmountSum", value.ToString()); }
        }

        /// <summary>
        /// This keeps the key InTotal rather than an Out-prefixed name, so code that addresses the
        /// value by key must use InTotal.
        /// </summary>
        public decimal InTotal
        {
            get { if (GetValue("InTotal") != null && GetValue("InTotal") != "") return Convert.ToDecimal(GetValue("InTotal")); else return 0; }
            set { SetValue("InTotal", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        /// <summary>
        /// Like the other text fields, an empty string written here reads back as null.
        /// </summary>
        public string OutUse
        {
            get { if (GetValue("OutUse") != null && GetValue("OutUse") != "") return GetValue("OutUse"); else return null; }
            set { SetValue("OutUse", value); }
        }
    }
}
