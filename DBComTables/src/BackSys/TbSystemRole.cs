/*
 * Holds one role record as string entries in the inherited GetValue/SetValue store, keyed by
 * property name. Every property is text, so each read returns the stored string, or null when the
 * entry is null or empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.BackSys
{
    [Serializable]
    public class TbSystemRole : ExtensibleObjectBase
    {
        public TbSystemRole()
        {
        }

        public TbSystemRole(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string RoleCode
        {
            // The code is kept as text rather than a number, so a value such as "007" keeps its
            // leading zeros. An empty code reads as null.
            get { if (GetValue("RoleCode") != null && GetValue("RoleCode") != "") return GetValue("RoleCode"); else return null; }
            set { SetValue("RoleCode", value); }
        }

        public string RoleName
        {
            get { if (GetValue("RoleName") != null && GetValue("RoleName") != "") return GetValue("RoleName"); else return null; }
            set { SetValue("RoleName", value); }
        }

        public string RoleDescribe
        {
            get { if (GetValue("RoleDescribe") != null && GetValue("RoleDescribe") != "") return GetValue("RoleDescribe"); else return null; }
            set { SetValue("RoleDescribe", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
