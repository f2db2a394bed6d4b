/*
 * Keeps a reply record as text values in the ExtensibleObjectBase store: a string ID, two
 * whole-number counts and SQLEx. The numeric setters write value.ToString(), and their getters
 * parse the text back with Convert.ToInt32, reading 0 when the text is null or "".
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Incident
{
    [Serializable]
    public class TbIncidentTaskReply : ExtensibleObjectBase
    {
        public TbIncidentTaskReply()
        {
        }

        public TbIncidentTaskReply(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string ReplyID
        {
            get { if (GetValue("ReplyID") != null && GetValue("ReplyID") != "") return GetValue("ReplyID"); else return null; }
            set { SetValue("ReplyID", value); }
        }

        /// <summary>
        /// A stored "12" reads as 12. An unset value also reads 0, just like a stored "0".
        /// </summary>
        public int ReplyCount
        {
            get { if (GetValue("ReplyCount") != null && GetValue("ReplyCount") != "") return Convert.ToInt32(GetValue("ReplyCount")); else return 0; }
            set { SetValue("ReplyCount", value.ToString()); }
        }

        /// <summary>
        /// Text such as "1.5", or a number outside the int range, makes Convert.ToInt32 throw
        /// rather than read as 0.
        /// </summary>
        public int ReplyHours
        {
            get { if (GetValue("ReplyHours") != null && GetValue("ReplyHours") != "") return Convert.ToInt32(GetValue("ReplyHours")); else return 0; }
            set { SetValue("ReplyHours", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
