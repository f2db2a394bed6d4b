/*
 * Holds one record linking a role code and a node code to a Functions string, plus a 64-bit code,
 * all held as strings in the inherited GetValue/SetValue store. Reads map null or empty entries to
 * 0 or null before parsing or returning them.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.BackSys
{
    [Serializable]
    public class TbSystemRolePope : ExtensibleObjectBase
    {
        public TbSystemRolePope()
        {
        }

        public TbSystemRolePope(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long RolePopeCode
        {
            // Uses Convert.ToInt64, so "" reads as 0 and non-numeric text throws FormatException.
            // Values up to Int64 range parse without overflow.
            get { if (GetValue("RolePopeCode") != null && GetValue("RolePopeCode") != "") return Convert.ToInt64(GetValue("RolePopeCode")); else return 0; }
            set { SetValue("RolePopeCode", value.ToString()); }
        }

        public string PNodeCode
        {
            get { if (GetValue("PNodeCode") != null && GetValue("PNodeCode") != "") return GetValue("PNodeCode"); else return null; }
            set { SetValue("PNodeCode", value); }
        }

        public string RoleCode
        {
            get { if (GetValue("RoleCode") != null && GetValue("RoleCode") != "") return GetValue("RoleCode"); else return null; }
            set { SetValue("RoleCode", value); }
        }

        public string Functions
        {
            // Functions is one opaque string here; any inner layout is left to callers. An empty
            // string written through the setter reads back as null.
            get { if (GetValue("Functions") != null && GetValue("Functions") != "") return GetValue("Functions"); else return null; }
            set { SetValue("Functions", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
