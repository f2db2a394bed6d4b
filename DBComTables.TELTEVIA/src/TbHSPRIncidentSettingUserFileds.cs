/*
 * Exposes one TbHSPRIncidentSettingUserFileds record as typed properties over the inherited string
 * key-value store. The ID is parsed from text with a default of 0, and the text fields return null
 * when absent or empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentSettingUserFileds : ExtensibleObjectBase
    {
        public TbHSPRIncidentSettingUserFileds()
        {
        }

        /// <summary>
        /// Runtime deserialization calls this constructor; it passes info and context to the
        /// inherited Deserialize.
        /// </summary>
        public TbHSPRIncidentSettingUserFileds(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long SettingUserFiledsID
        {
            // SettingUserFiledsID is a long, so values up to 9223372036854775807 parse, while
            // larger text throws OverflowException.
            get { if (GetValue("SettingUserFiledsID") != null && GetValue("SettingUserFiledsID") != "") return Convert.ToInt64(GetValue("SettingUserFiledsID")); else return 0; }
            set { SetValue("SettingUserFiledsID", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string FiledsName
        {
            get { if (GetValue("FiledsName") != null && GetValue("FiledsName") != "") return GetValue("FiledsName"); else return null; }
            set { SetValue("FiledsName", value); }
        }

        /// <summary>
        /// FiledsCode and FiledsName are independent keys; nothing here keeps them paired.
        /// </summary>
        public string FiledsCode
        {
            get { if (GetValue("FiledsCode") != null && GetValue("FiledsCode") != "") return GetValue("FiledsCode"); else return null; }
            set { SetValue("FiledsCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
