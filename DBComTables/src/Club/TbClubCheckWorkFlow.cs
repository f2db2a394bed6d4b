/*
 * Holds one record pairing an AuditType with a RoleCode, an OrganCode, an OrderId and a StartValue
 * and EndValue, stored as strings by key in ExtensibleObjectBase. AuditID and OrderId convert to
 * numbers on read, and the rest pass through as text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubCheckWorkFlow : ExtensibleObjectBase
    {
        public TbClubCheckWorkFlow()
        {
        }

        public TbClubCheckWorkFlow(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long AuditID
        {
            // AuditID reads as a long, returning 0 when the stored text is null or empty.
            get { if (GetValue("AuditID") != null && GetValue("AuditID") != "") return Convert.ToInt64(GetValue("AuditID")); else return 0; }
            set { SetValue("AuditID", value.ToString()); }
        }

        public int OrderId
        {
            // OrderId is an int here: "2" gives 2, empty text gives 0, and non-numeric text throws
            // FormatException.
            get { if (GetValue("OrderId") != null && GetValue("OrderId") != "") return Convert.ToInt32(GetValue("OrderId")); else return 0; }
            set { SetValue("OrderId", value.ToString()); }
        }

        public string AuditType
        {
            get { if (GetValue("AuditType") != null && GetValue("AuditType") != "") return GetValue("AuditType"); else return null; }
            set { SetValue("AuditType", value); }
        }

        public string RoleCode
        {
            get { if (GetValue("RoleCode") != null && GetValue("RoleCode") != "") return GetValue("RoleCode"); else return null; }
            set { SetValue("RoleCode", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string StartValue
        {
            // StartValue and EndValue are strings, so any bound they hold is not parsed or
            // compared here; "100" and "20" stay text, and nothing checks that one is below the
            // other.
            get { if (GetValue("StartValue") != null && GetValue("StartValue") != "") return GetValue("StartValue"); else return null; }
            set { SetValue("StartValue", value); }
        }

        public string EndValue
        {
            get { if (GetValue("EndValue") != null && GetValue("EndValue") != "") return GetValue("EndValue"); else return null; }
            set { SetValue("EndValue", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
