/*
 * Carries one waiver audit record as a serializable object, keeping each field as text in the base
 * class store under a key named after the property. Numeric getters parse that text and return 0
 * when it is null or empty, and text getters return null in that case. Setters write the ToString
 * form, or the string itself, back under the same key.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRAuditingWaiv : ExtensibleObjectBase
    {
        public TbHSPRAuditingWaiv()
        {
        }

        /// <summary>
        /// Rebuilds an instance from serialized data only through the base Deserialize; no property
        /// is set here.
        /// </summary>
        public TbHSPRAuditingWaiv(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// AuditID and CostID use long parsing, so "5000000000" reads as 5000000000. CommID,
        /// AuditType, CreYear, CreMonth and IsAuditing use int parsing and throw OverflowException
        /// on that same text.
        /// </summary>
        public long AuditID
        {
            get { if (GetValue("AuditID") != null && GetValue("AuditID") != "") return Convert.ToInt64(GetValue("AuditID")); else return 0; }
            set { SetValue("AuditID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public int AuditType
        {
            get { if (GetValue("AuditType") != null && GetValue("AuditType") != "") return Convert.ToInt32(GetValue("AuditType")); else return 0; }
            set { SetValue("AuditType", value.ToString()); }
        }

        public string WaivUserCode
        {
            get { if (GetValue("WaivUserCode") != null && GetValue("WaivUserCode") != "") return GetValue("WaivUserCode"); else return null; }
            set { SetValue("WaivUserCode", value); }
        }

        /// <summary>
        /// WaivDate and AuditDate are kept as plain text with no parsing or format check. Whatever
        /// string is set comes back unchanged, unless it is empty, which reads as null.
        /// </summary>
        public string WaivDate
        {
            get { if (GetValue("WaivDate") != null && GetValue("WaivDate") != "") return GetValue("WaivDate"); else return null; }
            set { SetValue("WaivDate", value); }
        }

        public string WaivRange
        {
            get { if (GetValue("WaivRange") != null && GetValue("WaivRange") != "") return GetValue("WaivRange"); else return null; }
            set { SetValue("WaivRange", value); }
        }

        public int CreYear
        {
            get { if (GetValue("CreYear") != null && GetValue("CreYear") != "") return Convert.ToInt32(GetValue("CreYear")); else return 0; }
            set { SetValue("CreYear", value.ToString()); }
        }

        /// <summary>
        /// No range check is made: setting 13 stores "13" and reads back 13. Only a missing or
        /// empty value reads 0.
        /// </summary>
        public int CreMonth
        {
            get { if (GetValue("CreMonth") != null && GetValue("CreMonth") != "") return Convert.ToInt32(GetValue("CreMonth")); else return 0; }
            set { SetValue("CreMonth", value.ToString()); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public string AuditUserCode
        {
            get { if (GetValue("AuditUserCode") != null && GetValue("AuditUserCode") != "") return GetValue("AuditUserCode"); else return null; }
            set { SetValue("AuditUserCode", value); }
        }

        public string AuditDate
        {
            get { if (GetValue("AuditDate") != null && GetValue("AuditDate") != "") return GetValue("AuditDate"); else return null; }
            set { SetValue("AuditDate", value); }
        }

        /// <summary>
        /// Reads as 0 both when never set and when set to 0, so callers cannot tell those two cases
        /// apart through this property.
        /// </summary>
        public int IsAuditing
        {
            get { if (GetValue("IsAuditing") != null && GetValue("IsAuditing") != "") return Convert.ToInt32(GetValue("IsAuditing")); else return 0; }
            set { SetValue("IsAuditing", value.ToString()); }
        }
    }
}
