/*
 * Models a group record as properties backed by the inherited string key/value store. Text values
 * come back as stored, or null when null or empty. CommID and GroupType are parsed with
 * Convert.ToInt32 and read 0 when absent. Setters write text through SetValue, turning numbers
 * into text with ToString.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysGroup : ExtensibleObjectBase
    {
        public TbSysGroup()
        {
        }

        /// <summary>
        /// Restores the stored values from serialized data via the inherited Deserialize.
        /// </summary>
        public TbSysGroup(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string GroupCode
        {
            get { if (GetValue("GroupCode") != null && GetValue("GroupCode") != "") return GetValue("GroupCode"); else return null; }
            set { SetValue("GroupCode", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string GroupName
        {
            get { if (GetValue("GroupName") != null && GetValue("GroupName") != "") return GetValue("GroupName"); else return null; }
            set { SetValue("GroupName", value); }
        }

        public string GroupDescribe
        {
            get { if (GetValue("GroupDescribe") != null && GetValue("GroupDescribe") != "") return GetValue("GroupDescribe"); else return null; }
            set { SetValue("GroupDescribe", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// Plain text; null and "" both read back as null, so clearing it either way looks the same
        /// to readers.
        /// </summary>
        public string GroupLead
        {
            get { if (GetValue("GroupLead") != null && GetValue("GroupLead") != "") return GetValue("GroupLead"); else return null; }
            set { SetValue("GroupLead", value); }
        }

        /// <summary>
        /// Example: setting 2 stores "2" and reads 2, while an unset key reads 0, so 0 doubles as
        /// the result when no value is stored.
        /// </summary>
        public int GroupType
        {
            get { if (GetValue("GroupType") != null && GetValue("GroupType") != "") return Convert.ToInt32(GetValue("GroupType")); else return 0; }
            set { SetValue("GroupType", value.ToString()); }
        }
    }
}
