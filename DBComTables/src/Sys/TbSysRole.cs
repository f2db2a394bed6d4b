/*
 * Typed properties over the inherited GetValue/SetValue store for a role record with RoleCode,
 * DepCode, SysRoleCode, a name, a description and two ints. IsSysRole and CommID convert the
 * stored text to int and read 0 when it is null or empty. The string keys read null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysRole : ExtensibleObjectBase
    {
        public TbSysRole()
        {
        }

        public TbSysRole(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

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

        public string DepCode
        {
            get { if (GetValue("DepCode") != null && GetValue("DepCode") != "") return GetValue("DepCode"); else return null; }
            set { SetValue("DepCode", value); }
        }

        /// <summary>
        /// SysRoleCode is a separate string key from RoleCode. This class neither sets one from the
        /// other nor checks that they agree.
        /// </summary>
        public string SysRoleCode
        {
            get { if (GetValue("SysRoleCode") != null && GetValue("SysRoleCode") != "") return GetValue("SysRoleCode"); else return null; }
            set { SetValue("SysRoleCode", value); }
        }

        public string RoleName
        {
            get { if (GetValue("RoleName") != null && GetValue("RoleName") != "") return GetValue("RoleName"); else return null; }
            set { SetValue("RoleName", value); }
        }

        /// <summary>
        /// Setting RoleDescribe to an empty string reads back as null.
        /// </summary>
        public string RoleDescribe
        {
            get { if (GetValue("RoleDescribe") != null && GetValue("RoleDescribe") != "") return GetValue("RoleDescribe"); else return null; }
            set { SetValue("RoleDescribe", value); }
        }

        /// <summary>
        /// IsSysRole is an int rather than a bool, so any value, not only 0 or 1, is stored and
        /// read back.
        /// </summary>
        public int IsSysRole
        {
            get { if (GetValue("IsSysRole") != null && GetValue("IsSysRole") != "") return Convert.ToInt32(GetValue("IsSysRole")); else return 0; }
            set { SetValue("IsSysRole", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }
    }
}
