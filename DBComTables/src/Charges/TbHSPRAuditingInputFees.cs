/*
 * Exposes one record held as named text values by ExtensibleObjectBase through typed properties,
 * each bound to the key of its own name. Getters call GetValue and map null or empty text to null
 * or 0; otherwise they return the text or convert it with Convert. Setters turn the value into
 * text and call SetValue. Because the base class holds all state and no two properties share a
 * key, properties can be set in any order.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRAuditingInputFees : ExtensibleObjectBase
    {
        public TbHSPRAuditingInputFees()
        {
        }

        public TbHSPRAuditingInputFees(SerializationInfo info, StreamingContext context)
        {
            // Used when a formatter rebuilds the object. All values come from the base class's
            // Deserialize, and no property is set here.
            Deserialize(info, context);
        }

        public int CommID
        {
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

        public string BCreUserCode
        {
            get { if (GetValue("BCreUserCode") != null && GetValue("BCreUserCode") != "") return GetValue("BCreUserCode"); else return null; }
            set { SetValue("BCreUserCode", value); }
        }

        public string BCreDate
        {
            get { if (GetValue("BCreDate") != null && GetValue("BCreDate") != "") return GetValue("BCreDate"); else return null; }
            set { SetValue("BCreDate", value); }
        }

        public int CreYear
        {
            get { if (GetValue("CreYear") != null && GetValue("CreYear") != "") return Convert.ToInt32(GetValue("CreYear")); else return 0; }
            set { SetValue("CreYear", value.ToString()); }
        }

        public int CreMonth
        {
            // A stored "7" reads back as 7. An empty string reads back as 0, the same as a month
            // that was never set.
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

        public int IsAuditing
        {
            get { if (GetValue("IsAuditing") != null && GetValue("IsAuditing") != "") return Convert.ToInt32(GetValue("IsAuditing")); else return 0; }
            set { SetValue("IsAuditing", value.ToString()); }
        }

        public string dFeesStartDate
        {
            // The start and end dates are separate strings with no parsing, so nothing here checks
            // that dFeesStartDate falls before dFeesEndDate.
            get { if (GetValue("dFeesStartDate") != null && GetValue("dFeesStartDate") != "") return GetValue("dFeesStartDate"); else return null; }
            set { SetValue("dFeesStartDate", value); }
        }

        public string dFeesEndDate
        {
            get { if (GetValue("dFeesEndDate") != null && GetValue("dFeesEndDate") != "") return GetValue("dFeesEndDate"); else return null; }
            set { SetValue("dFeesEndDate", value); }
        }

        public int IsSplit
        {
            // The value is stored as its decimal text. Any int is accepted, not only 0 and 1, so
            // setting 2 reads back as 2.
            get { if (GetValue("IsSplit") != null && GetValue("IsSplit") != "") return Convert.ToInt32(GetValue("IsSplit")); else return 0; }
            set { SetValue("IsSplit", value.ToString()); }
        }

        public int CreateType
        {
            // Like the other int properties, a stored value is trusted to parse. Text with letters
            // throws FormatException on read instead of giving 0.
            get { if (GetValue("CreateType") != null && GetValue("CreateType") != "") return Convert.ToInt32(GetValue("CreateType")); else return 0; }
            set { SetValue("CreateType", value.ToString()); }
        }
    }
}
