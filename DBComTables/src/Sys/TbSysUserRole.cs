/*
 * Exposes four string entries from the inherited value store as properties. Each one returns null
 * when its text is missing or empty and passes assigned values straight to SetValue.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysUserRole : ExtensibleObjectBase
    {
        public TbSysUserRole()
        {
        }

        public TbSysUserRole(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string UserRoleCode
        {
            get { if (GetValue("UserRoleCode") != null && GetValue("UserRoleCode") != "") return GetValue("UserRoleCode"); else return null; }
            set { SetValue("UserRoleCode", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        /// <summary>
        /// Nothing here checks that UserCode and RoleCode are both set; a record holding only one
        /// of them reads null for the other.
        /// </summary>
        public string RoleCode
        {
            get { if (GetValue("RoleCode") != null && GetValue("RoleCode") != "") return GetValue("RoleCode"); else return null; }
            set { SetValue("RoleCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
