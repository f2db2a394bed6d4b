/*
 * Holds one record over the inherited string value store: a long OCDayID, an int CommID, begin and
 * end dates as text, a name and SQLEx, each keyed by its property name. Numbers read 0 and text
 * reads null when the entry is missing or empty. OCDayID uses the same key and long type as in
 * TbHSPROwnersCoConference and TbHSPROwnersCoMembers.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPROwnersCoDays : ExtensibleObjectBase
    {
        public TbHSPROwnersCoDays()
        {
        }

        /// <summary>
        /// The base's Deserialize restores the store from the given data.
        /// </summary>
        public TbHSPROwnersCoDays(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long OCDayID
        {
            get { if (GetValue("OCDayID") != null && GetValue("OCDayID") != "") return Convert.ToInt64(GetValue("OCDayID")); else return 0; }
            set { SetValue("OCDayID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string BeginDate
        {
            // BeginDate and EndDate are separate strings with no parsing or ordering check, so an
            // EndDate before BeginDate is stored as given.
            get { if (GetValue("BeginDate") != null && GetValue("BeginDate") != "") return GetValue("BeginDate"); else return null; }
            set { SetValue("BeginDate", value); }
        }

        public string EndDate
        {
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        public string OCDayName
        {
            get { if (GetValue("OCDayName") != null && GetValue("OCDayName") != "") return GetValue("OCDayName"); else return null; }
            set { SetValue("OCDayName", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
