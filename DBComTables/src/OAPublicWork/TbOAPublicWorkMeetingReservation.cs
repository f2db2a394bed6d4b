/*
 * Gives one record typed properties backed by the ExtensibleObjectBase key/value store, each keyed
 * by its own name. MeetingId, Tb_WorkFlow_FlowSort_InfoId and Attendance are parsed with
 * Convert.ToInt32 and read 0 when their text is null or empty. All other properties, including
 * start and end times, are strings returned as stored, or null when empty. Setters write integers
 * via ToString and strings unchanged, so an explicit 0 or "" reads the same as a value never set.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    [Serializable]
    public class TbOAPublicWorkMeetingReservation : ExtensibleObjectBase
    {
        public TbOAPublicWorkMeetingReservation()
        {
        }

        /// <summary>
        /// Serialization constructor: it restores the stored values through the base Deserialize
        /// and sets nothing else.
        /// </summary>
        public TbOAPublicWorkMeetingReservation(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int MeetingId
        {
            // A non-numeric stored value makes Convert.ToInt32 throw FormatException. Only null or
            // empty text falls back to 0.
            get { if (GetValue("MeetingId") != null && GetValue("MeetingId") != "") return Convert.ToInt32(GetValue("MeetingId")); else return 0; }
            set { SetValue("MeetingId", value.ToString()); }
        }

        public int Tb_WorkFlow_FlowSort_InfoId
        {
            get { if (GetValue("Tb_WorkFlow_FlowSort_InfoId") != null && GetValue("Tb_WorkFlow_FlowSort_InfoId") != "") return Convert.ToInt32(GetValue("Tb_WorkFlow_FlowSort_InfoId")); else return 0; }
            set { SetValue("Tb_WorkFlow_FlowSort_InfoId", value.ToString()); }
        }

        public string UserName
        {
            get { if (GetValue("UserName") != null && GetValue("UserName") != "") return GetValue("UserName"); else return null; }
            set { SetValue("UserName", value); }
        }

        public string MeetingName
        {
            get { if (GetValue("MeetingName") != null && GetValue("MeetingName") != "") return GetValue("MeetingName"); else return null; }
            set { SetValue("MeetingName", value); }
        }

        public string MeetingType
        {
            get { if (GetValue("MeetingType") != null && GetValue("MeetingType") != "") return GetValue("MeetingType"); else return null; }
            set { SetValue("MeetingType", value); }
        }

        public string ReservationTime
        {
            get { if (GetValue("ReservationTime") != null && GetValue("ReservationTime") != "") return GetValue("ReservationTime"); else return null; }
            set { SetValue("ReservationTime", value); }
        }

        public int Attendance
        {
            // Attendance is an integer: writing 25 stores "25", which reads back as 25. Writing 0
            // reads back the same as an unset count.
            get { if (GetValue("Attendance") != null && GetValue("Attendance") != "") return Convert.ToInt32(GetValue("Attendance")); else return 0; }
            set { SetValue("Attendance", value.ToString()); }
        }

        public string DispatchUnits
        {
            get { if (GetValue("DispatchUnits") != null && GetValue("DispatchUnits") != "") return GetValue("DispatchUnits"); else return null; }
            set { SetValue("DispatchUnits", value); }
        }

        public string Contacts
        {
            get { if (GetValue("Contacts") != null && GetValue("Contacts") != "") return GetValue("Contacts"); else return null; }
            set { SetValue("Contacts", value); }
        }

        public string Telephone
        {
            get { if (GetValue("Telephone") != null && GetValue("Telephone") != "") return GetValue("Telephone"); else return null; }
            set { SetValue("Telephone", value); }
        }

        public string StartTime
        {
            get { if (GetValue("StartTime") != null && GetValue("StartTime") != "") return GetValue("StartTime"); else return null; }
            // StartTime is free text. No time format is checked, and nothing compares it with
            // EendTime.
            set { SetValue("StartTime", value); }
        }

        public string ConferenceRoom
        {
            get { if (GetValue("ConferenceRoom") != null && GetValue("ConferenceRoom") != "") return GetValue("ConferenceRoom"); else return null; }
            set { SetValue("ConferenceRoom", value); }
        }

        public string EendTime
        {
            get { if (GetValue("EendTime") != null && GetValue("EendTime") != "") return GetValue("EendTime"); else return null; }
            // The key is "EendTime", spelled exactly as the property name. Any other code that
            // reads this field by key must use the same spelling.
            set { SetValue("EendTime", value); }
        }

        public string Other
        {
            get { if (GetValue("Other") != null && GetValue("Other") != "") return GetValue("Other"); else return null; }
            set { SetValue("Other", value); }
        }

        public string EquipmentRequire
        {
            get { if (GetValue("EquipmentRequire") != null && GetValue("EquipmentRequire") != "") return GetValue("EquipmentRequire"); else return null; }
            set { SetValue("EquipmentRequire", value); }
        }

        public string ConferenceRequire
        {
            get { if (GetValue("ConferenceRequire") != null && GetValue("ConferenceRequire") != "") return GetValue("ConferenceRequire"); else return null; }
            set { SetValue("ConferenceRequire", value); }
        }

        public string OtherRequire
        {
            get { if (GetValue("OtherRequire") != null && GetValue("OtherRequire") != "") return GetValue("OtherRequire"); else return null; }
            set { SetValue("OtherRequire", value); }
        }

        public string ConferenceLeader
        {
            get { if (GetValue("ConferenceLeader") != null && GetValue("ConferenceLeader") != "") return GetValue("ConferenceLeader"); else return null; }
            // ConferenceLeader and ConferencePersonnel are single strings. Any list of people
            // inside them is whatever format the caller writes.
            set { SetValue("ConferenceLeader", value); }
        }

        public string ConferencePersonnel
        {
            get { if (GetValue("ConferencePersonnel") != null && GetValue("ConferencePersonnel") != "") return GetValue("ConferencePersonnel"); else return null; }
            set { SetValue("ConferencePersonnel", value); }
        }

        public string ConferenceTheme
        {
            get { if (GetValue("ConferenceTheme") != null && GetValue("ConferenceTheme") != "") return GetValue("ConferenceTheme"); else return null; }
            set { SetValue("ConferenceTheme", value); }
        }

        public string DocumentUrl
        {
            get { if (GetValue("DocumentUrl") != null && GetValue("DocumentUrl") != "") return GetValue("DocumentUrl"); else return null; }
            set { SetValue("DocumentUrl", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            // Follows the same null-or-empty rule as the other string properties.
            set { SetValue("SQLEx", value); }
        }
    }
}
