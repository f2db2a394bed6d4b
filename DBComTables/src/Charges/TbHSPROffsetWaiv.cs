/*
 * Keeps one record's values as strings through ExtensibleObjectBase's GetValue and SetValue, read
 * and written by typed properties under fixed keys. The int and long getters parse with Convert
 * and give 0 for a null or empty entry. The string getters, including dates and the range, give
 * the stored text or null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPROffsetWaiv : ExtensibleObjectBase
    {
        public TbHSPROffsetWaiv()
        {
        }

        /// <summary>
        /// Builds the instance from serialized data by way of the base Deserialize, so the stored
        /// keys are readable right away.
        /// </summary>
        public TbHSPROffsetWaiv(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long OffsetID
        {
            // OffsetID is a long, so a stored "12345678901" reads as 12345678901L, which an int
            // property would reject with OverflowException.
            get { if (GetValue("OffsetID") != null && GetValue("OffsetID") != "") return Convert.ToInt64(GetValue("OffsetID")); else return 0; }
            set { SetValue("OffsetID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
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

        public string WaivDate
        {
            get { if (GetValue("WaivDate") != null && GetValue("WaivDate") != "") return GetValue("WaivDate"); else return null; }
            set { SetValue("WaivDate", value); }
        }

        public string WaivRange
        {
            // WaivRange is free text and is not parsed into bounds here, so a caller must
            // interpret its format itself.
            get { if (GetValue("WaivRange") != null && GetValue("WaivRange") != "") return GetValue("WaivRange"); else return null; }
            set { SetValue("WaivRange", value); }
        }

        public int CreYear
        {
            // CreYear has no range check, and "0" and a null entry both read as 0, so a year of 0
            // cannot be told apart from no year.
            get { if (GetValue("CreYear") != null && GetValue("CreYear") != "") return Convert.ToInt32(GetValue("CreYear")); else return 0; }
            set { SetValue("CreYear", value.ToString()); }
        }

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

        public int IsDelete
        {
            // IsDelete is an int, and any stored integer, not only 0 or 1, comes back unchanged.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            // SQLEx maps "" to null on read, so a caller checking for an empty string never sees
            // one.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
