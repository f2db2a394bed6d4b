/*
 * Links a manager to a role through three string codes, ManagerRoleCode, ManagerCode and RoleCode,
 * plus SQLEx, all kept as text in the inherited store under their own names. None of them is
 * parsed, so no read throws a conversion exception, and an empty stored string reads as null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.BackSys
{
    [Serializable]
    public class TbSystemManagerRole : ExtensibleObjectBase
    {
        public TbSystemManagerRole()
        {
        }

        public TbSystemManagerRole(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string ManagerRoleCode
        {
            get { if (GetValue("ManagerRoleCode") != null && GetValue("ManagerRoleCode") != "") return GetValue("ManagerRoleCode"); else return null; }
            set { SetValue("ManagerRoleCode", value); }
        }

        public string ManagerCode
        {
            get { if (GetValue("ManagerCode") != null && GetValue("ManagerCode") != "") return GetValue("ManagerCode"); else return null; }
            set { SetValue("ManagerCode", value); }
        }

        /// <summary>
        /// RoleCode is stored as given; nothing here checks that it matches an existing role.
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
