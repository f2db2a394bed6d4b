/*
 * Exposes one TbHSPRIncidentRemindersInfo record as typed properties over the inherited string
 * key-value store. InfoID, IncidentID and CommID are parsed from text with a default of 0, and the
 * other fields return null when absent or empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRIncidentRemindersInfo : ExtensibleObjectBase
    {
        public TbHSPRIncidentRemindersInfo()
        {
        }

        /// <summary>
        /// Runtime deserialization enters here; info and context go unchanged to the inherited
        /// Deserialize.
        /// </summary>
        public TbHSPRIncidentRemindersInfo(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long InfoID
        {
            get { if (GetValue("InfoID") != null && GetValue("InfoID") != "") return Convert.ToInt64(GetValue("InfoID")); else return 0; }
            set { SetValue("InfoID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long IncidentID
        {
            get { if (GetValue("IncidentID") != null && GetValue("IncidentID") != "") return Convert.ToInt64(GetValue("IncidentID")); else return 0; }
            set { SetValue("IncidentID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// RemindersDate is plain text rather than a DateTime, so nothing here parses or validates
        /// it, and ordering or comparing reminders by this value compares strings.
        /// </summary>
        public string RemindersDate
        {
            get { if (GetValue("RemindersDate") != null && GetValue("RemindersDate") != "") return GetValue("RemindersDate"); else return null; }
            set { SetValue("RemindersDate", value); }
        }

        /// <summary>
        /// UserID is text, unlike the numeric IDs above, so a value such as "007" keeps its leading
        /// zeros.
        /// </summary>
        public string UserID
        {
            get { if (GetValue("UserID") != null && GetValue("UserID") != "") return GetValue("UserID"); else return null; }
            set { SetValue("UserID", value); }
        }

        /// <summary>
        /// UserName is stored on its own and is not looked up from UserID.
        /// </summary>
        public string UserName
        {
            get { if (GetValue("UserName") != null && GetValue("UserName") != "") return GetValue("UserName"); else return null; }
            set { SetValue("UserName", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}
