/*
 * Holds one record over ExtensibleObjectBase: an Int64 IID; text OrganCode, SmsType, Content and
 * UserCode; and integer nHour, nMinute, IsUsed and CommID. Values live in the base store as
 * strings under keys equal to the property names. Numeric setters write value.ToString(), and
 * numeric getters parse it back with Convert. A missing or empty entry reads as 0 for a number and
 * null for text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sms
{
    [Serializable]
    public class TbSmsAutoSend : ExtensibleObjectBase
    {
        public TbSmsAutoSend()
        {
        }

        public TbSmsAutoSend(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string SmsType
        {
            get { if (GetValue("SmsType") != null && GetValue("SmsType") != "") return GetValue("SmsType"); else return null; }
            set { SetValue("SmsType", value); }
        }

        /// <summary>
        /// No range check is made: setting 25 stores "25" and reads back as 25, and a negative
        /// value is stored just as given. The same holds for nMinute.
        /// </summary>
        public int nHour
        {
            get { if (GetValue("nHour") != null && GetValue("nHour") != "") return Convert.ToInt32(GetValue("nHour")); else return 0; }
            set { SetValue("nHour", value.ToString()); }
        }

        public int nMinute
        {
            get { if (GetValue("nMinute") != null && GetValue("nMinute") != "") return Convert.ToInt32(GetValue("nMinute")); else return 0; }
            set { SetValue("nMinute", value.ToString()); }
        }

        /// <summary>
        /// Content is stored unchanged with no length limit applied here, and an empty string reads
        /// back as null.
        /// </summary>
        public string Content
        {
            get { if (GetValue("Content") != null && GetValue("Content") != "") return GetValue("Content"); else return null; }
            set { SetValue("Content", value); }
        }

        /// <summary>
        /// IsUsed is an int, not a bool, so any integer round-trips unchanged, and an unset entry
        /// reads as 0.
        /// </summary>
        public int IsUsed
        {
            get { if (GetValue("IsUsed") != null && GetValue("IsUsed") != "") return Convert.ToInt32(GetValue("IsUsed")); else return 0; }
            set { SetValue("IsUsed", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
