/*
 * Represents one record as named text values owned by ExtensibleObjectBase, with int, long and
 * string properties that each map onto the key of the same name. Reads go through GetValue and
 * turn null or empty text into null for strings and 0 for numbers. Writes go through SetValue,
 * with numbers first turned into their decimal text. Date-like and user-code properties stay plain
 * strings, so any format rule lies with whoever sets them. The serialization constructor lets a
 * formatter rebuild the object from data it wrote earlier.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRAuditingFees : ExtensibleObjectBase
    {
        public TbHSPRAuditingFees()
        {
        }

        /// <summary>
        /// Rebuilds the values by passing the data straight to the base class's Deserialize. The
        /// parameterless constructor sets no key, so every getter on a new object reads null or 0.
        /// </summary>
        public TbHSPRAuditingFees(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // GetValue is called up to three times per read. A stored "12" reads back as 12, but
            // "3000000000" is beyond the int range and makes Convert.ToInt32 throw
            // OverflowException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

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

        public string BCreUserCode
        {
            get { if (GetValue("BCreUserCode") != null && GetValue("BCreUserCode") != "") return GetValue("BCreUserCode"); else return null; }
            set { SetValue("BCreUserCode", value); }
        }

        public string BCreDate
        {
            // Kept as text with no parsing, so any format that is set comes back unchanged, except
            // that an empty string comes back as null.
            get { if (GetValue("BCreDate") != null && GetValue("BCreDate") != "") return GetValue("BCreDate"); else return null; }
            set { SetValue("BCreDate", value); }
        }

        public string BCreRange
        {
            get { if (GetValue("BCreRange") != null && GetValue("BCreRange") != "") return GetValue("BCreRange"); else return null; }
            set { SetValue("BCreRange", value); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        public int CreYear
        {
            // Each year and month property reads its own key independently. Nothing here links
            // CreYear to CreMonth or keeps months within 1 to 12, so a stored "13" reads back as
            // 13.
            get { if (GetValue("CreYear") != null && GetValue("CreYear") != "") return Convert.ToInt32(GetValue("CreYear")); else return 0; }
            set { SetValue("CreYear", value.ToString()); }
        }

        public int CreMonth
        {
            get { if (GetValue("CreMonth") != null && GetValue("CreMonth") != "") return Convert.ToInt32(GetValue("CreMonth")); else return 0; }
            set { SetValue("CreMonth", value.ToString()); }
        }

        public int CreYear1
        {
            get { if (GetValue("CreYear1") != null && GetValue("CreYear1") != "") return Convert.ToInt32(GetValue("CreYear1")); else return 0; }
            set { SetValue("CreYear1", value.ToString()); }
        }

        public int CreMonth1
        {
            get { if (GetValue("CreMonth1") != null && GetValue("CreMonth1") != "") return Convert.ToInt32(GetValue("CreMonth1")); else return 0; }
            set { SetValue("CreMonth1", value.ToString()); }
        }

        public int CreYear2
        {
            get { if (GetValue("CreYear2") != null && GetValue("CreYear2") != "") return Convert.ToInt32(GetValue("CreYear2")); else return 0; }
            set { SetValue("CreYear2", value.ToString()); }
        }

        public int CreMonth2
        {
            get { if (GetValue("CreMonth2") != null && GetValue("CreMonth2") != "") return Convert.ToInt32(GetValue("CreMonth2")); else return 0; }
            set { SetValue("CreMonth2", value.ToString()); }
        }

        public int CreateType
        {
            get { if (GetValue("CreateType") != null && GetValue("CreateType") != "") return Convert.ToInt32(GetValue("CreateType")); else return 0; }
            set { SetValue("CreateType", value.ToString()); }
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

        public int IsAuditing
        {
            // A value never set and a value set to 0 both read as 0, because the setter stores "0"
            // and the getter maps missing text to 0 as well.
            get { if (GetValue("IsAuditing") != null && GetValue("IsAuditing") != "") return Convert.ToInt32(GetValue("IsAuditing")); else return 0; }
            set { SetValue("IsAuditing", value.ToString()); }
        }
    }
}
