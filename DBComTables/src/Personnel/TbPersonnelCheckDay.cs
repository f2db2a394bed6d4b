/*
 * Carries one check-day record as key-value text in ExtensibleObjectBase. IID is the only numeric
 * property, and it uses Convert.ToInt64, so it holds values beyond the int range. Year, Month,
 * Count and the codes stay strings in whatever form the caller sets.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Personnel
{
    [Serializable]
    public class TbPersonnelCheckDay : ExtensibleObjectBase
    {
        public TbPersonnelCheckDay()
        {
        }

        public TbPersonnelCheckDay(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // With no stored IID, or an empty one, the getter returns 0 instead of throwing.
            // Non-numeric text still throws FormatException.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string Year
        {
            get { if (GetValue("Year") != null && GetValue("Year") != "") return GetValue("Year"); else return null; }
            set { SetValue("Year", value); }
        }

        public string Month
        {
            get { if (GetValue("Month") != null && GetValue("Month") != "") return GetValue("Month"); else return null; }
            set { SetValue("Month", value); }
        }

        /// <summary>
        /// Count is text rather than a number. Setting "5" reads back as "5", so any arithmetic
        /// needs the caller to parse it first.
        /// </summary>
        public string Count
        {
            get { if (GetValue("Count") != null && GetValue("Count") != "") return GetValue("Count"); else return null; }
            set { SetValue("Count", value); }
        }

        public string RoleClassCode
        {
            get { if (GetValue("RoleClassCode") != null && GetValue("RoleClassCode") != "") return GetValue("RoleClassCode"); else return null; }
            set { SetValue("RoleClassCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
