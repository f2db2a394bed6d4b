/*
 * Holds one record over the inherited string value store, with each property keyed by its own
 * name. ConfID and OCDayID are longs that read 0 when the entry is missing or empty; the name,
 * date, moderator, participants, content and SQLEx are text that reads null in that case. ConfID
 * uses the same key and type as in TbHSPROwnersCoConferenceAdjunct. OCDayID uses the same as in
 * TbHSPROwnersCoDays and TbHSPROwnersCoMembers.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPROwnersCoConference : ExtensibleObjectBase
    {
        public TbHSPROwnersCoConference()
        {
        }

        /// <summary>
        /// State is restored only through the base's Deserialize.
        /// </summary>
        public TbHSPROwnersCoConference(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long ConfID
        {
            get { if (GetValue("ConfID") != null && GetValue("ConfID") != "") return Convert.ToInt64(GetValue("ConfID")); else return 0; }
            set { SetValue("ConfID", value.ToString()); }
        }

        public long OCDayID
        {
            get { if (GetValue("OCDayID") != null && GetValue("OCDayID") != "") return Convert.ToInt64(GetValue("OCDayID")); else return 0; }
            set { SetValue("OCDayID", value.ToString()); }
        }

        public string ConfName
        {
            get { if (GetValue("ConfName") != null && GetValue("ConfName") != "") return GetValue("ConfName"); else return null; }
            set { SetValue("ConfName", value); }
        }

        public string ConfDate
        {
            // ConfDate is unparsed text, and an empty string reads as null.
            get { if (GetValue("ConfDate") != null && GetValue("ConfDate") != "") return GetValue("ConfDate"); else return null; }
            set { SetValue("ConfDate", value); }
        }

        public string Moderator
        {
            get { if (GetValue("Moderator") != null && GetValue("Moderator") != "") return GetValue("Moderator"); else return null; }
            set { SetValue("Moderator", value); }
        }

        public string Participants
        {
            // Participants is a single string, and nothing here splits it into separate entries.
            get { if (GetValue("Participants") != null && GetValue("Participants") != "") return GetValue("Participants"); else return null; }
            set { SetValue("Participants", value); }
        }

        public string ConfContent
        {
            get { if (GetValue("ConfContent") != null && GetValue("ConfContent") != "") return GetValue("ConfContent"); else return null; }
            set { SetValue("ConfContent", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
