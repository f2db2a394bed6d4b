/*
 * Gives typed access to one record whose values are held as text in the inherited store, read
 * through GetValue and written through SetValue. String properties yield null for missing or empty
 * text, and EntryID and EntryType parse as int with 0 as the fallback.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysUserEntry : ExtensibleObjectBase
    {
        public TbSysUserEntry()
        {
        }

        public TbSysUserEntry(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string EntryCode
        {
            get { if (GetValue("EntryCode") != null && GetValue("EntryCode") != "") return GetValue("EntryCode"); else return null; }
            set { SetValue("EntryCode", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public int EntryID
        {
            get { if (GetValue("EntryID") != null && GetValue("EntryID") != "") return Convert.ToInt32(GetValue("EntryID")); else return 0; }
            set { SetValue("EntryID", value.ToString()); }
        }

        /// <summary>
        /// Any integer text parses, and no enum or range check is applied here, so an unexpected
        /// number such as 99 is returned as is. A missing entry gives 0, which callers cannot tell
        /// apart from a stored "0".
        /// </summary>
        public int EntryType
        {
            get { if (GetValue("EntryType") != null && GetValue("EntryType") != "") return Convert.ToInt32(GetValue("EntryType")); else return 0; }
            set { SetValue("EntryType", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
