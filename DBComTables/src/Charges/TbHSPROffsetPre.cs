/*
 * Keeps one record's values as strings through ExtensibleObjectBase's GetValue and SetValue, with
 * typed properties that parse on read and format on write. Numbers read as 0 and strings as null
 * when their entry is null or empty. Dates and the range are kept as raw text and are never
 * parsed, and no property is derived from another.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPROffsetPre : ExtensibleObjectBase
    {
        public TbHSPROffsetPre()
        {
        }

        /// <summary>
        /// Takes its values from serialized data through the base Deserialize, while the
        /// parameterless constructor sets nothing itself.
        /// </summary>
        public TbHSPROffsetPre(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long OffsetID
        {
            get { if (GetValue("OffsetID") != null && GetValue("OffsetID") != "") return Convert.ToInt64(GetValue("OffsetID")); else return 0; }
            set { SetValue("OffsetID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public int AuditType
        {
            // AuditType is an unrestricted int, so any stored integer such as 3 or -1 comes back
            // unchanged; only a null or empty entry gives 0.
            get { if (GetValue("AuditType") != null && GetValue("AuditType") != "") return Convert.ToInt32(GetValue("AuditType")); else return 0; }
            set { SetValue("AuditType", value.ToString()); }
        }

        /// <summary>
        /// String setters hand the value to SetValue without conversion, so assigning null passes
        /// null on.
        /// </summary>
        public string PreUserCode
        {
            get { if (GetValue("PreUserCode") != null && GetValue("PreUserCode") != "") return GetValue("PreUserCode"); else return null; }
            set { SetValue("PreUserCode", value); }
        }

        public string PreDate
        {
            // No date parsing or format check happens here, and whatever text was set is returned
            // unchanged.
            get { if (GetValue("PreDate") != null && GetValue("PreDate") != "") return GetValue("PreDate"); else return null; }
            set { SetValue("PreDate", value); }
        }

        public string PreRange
        {
            get { if (GetValue("PreRange") != null && GetValue("PreRange") != "") return GetValue("PreRange"); else return null; }
            set { SetValue("PreRange", value); }
        }

        public int CreYear
        {
            // CreYear and CreMonth are written under separate keys with no range check, so a month
            // of "13" reads back as 13.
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
            // IsDelete is an int rather than a bool, so values other than 0 and 1 survive a round
            // trip.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
