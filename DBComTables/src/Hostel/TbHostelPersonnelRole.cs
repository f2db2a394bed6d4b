/*
 * Exposes a TbHostelPersonnelRole record through typed properties over the ExtensibleObjectBase
 * string store, each keyed by its property name. PersonRoleId is read as long; CommID, OrderId and
 * IsDelete as int; the rest as text. A null or empty entry reads as 0 or null, and numbers are
 * written back with ToString.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Hostel
{
    [Serializable]
    public class TbHostelPersonnelRole : ExtensibleObjectBase
    {
        public TbHostelPersonnelRole()
        {
        }

        /// <summary>
        /// Only the base Deserialize call fills the store here.
        /// </summary>
        public TbHostelPersonnelRole(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long PersonRoleId
        {
            // Convert.ToInt64 reads a stored "-7" as -7, so negative ids are not rejected here.
            get { if (GetValue("PersonRoleId") != null && GetValue("PersonRoleId") != "") return Convert.ToInt64(GetValue("PersonRoleId")); else return 0; }
            set { SetValue("PersonRoleId", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string RoleCode
        {
            get { if (GetValue("RoleCode") != null && GetValue("RoleCode") != "") return GetValue("RoleCode"); else return null; }
            set { SetValue("RoleCode", value); }
        }

        public string RoleSign
        {
            // RoleSign is returned exactly as stored, apart from the empty-to-null rule, so case
            // and whitespace are kept.
            get { if (GetValue("RoleSign") != null && GetValue("RoleSign") != "") return GetValue("RoleSign"); else return null; }
            set { SetValue("RoleSign", value); }
        }

        public string RoleName
        {
            get { if (GetValue("RoleName") != null && GetValue("RoleName") != "") return GetValue("RoleName"); else return null; }
            set { SetValue("RoleName", value); }
        }

        public int OrderId
        {
            // Text with a decimal point, such as "3.0", throws FormatException from
            // Convert.ToInt32 rather than being rounded.
            get { if (GetValue("OrderId") != null && GetValue("OrderId") != "") return Convert.ToInt32(GetValue("OrderId")); else return 0; }
            set { SetValue("OrderId", value.ToString()); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
