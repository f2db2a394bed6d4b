/*
 * Represents one person entry for an activity, linked by ActivitiesID text and by the CommID,
 * CustID and RoomID numbers, with PersonCount and the IsDelete flag. All values live as strings in
 * the inherited store. Numeric properties parse on read and format with ToString on write, and
 * text properties turn empty strings into null. This class has no DataRow conversion of its own.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRCommActivitiesPerson : ExtensibleObjectBase
    {
        public TbHSPRCommActivitiesPerson()
        {
        }

        /// <summary>
        /// Rebuilds the object during .NET serialization by passing info and context to the
        /// inherited Deserialize.
        /// </summary>
        public TbHSPRCommActivitiesPerson(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string ActivitiesPersonID
        {
            get { if (GetValue("ActivitiesPersonID") != null && GetValue("ActivitiesPersonID") != "") return GetValue("ActivitiesPersonID"); else return null; }
            set { SetValue("ActivitiesPersonID", value); }
        }

        /// <summary>
        /// ActivitiesID is text here, matching the string ActivitiesID of TbHSPRCommActivities, so
        /// the two compare without conversion.
        /// </summary>
        public string ActivitiesID
        {
            get { if (GetValue("ActivitiesID") != null && GetValue("ActivitiesID") != "") return GetValue("ActivitiesID"); else return null; }
            set { SetValue("ActivitiesID", value); }
        }

        public string CustName
        {
            get { if (GetValue("CustName") != null && GetValue("CustName") != "") return GetValue("CustName"); else return null; }
            set { SetValue("CustName", value); }
        }

        public long CustID
        {
            // An unset CustID reads as 0, and callers cannot tell it from a real 0.
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public string RoomName
        {
            get { if (GetValue("RoomName") != null && GetValue("RoomName") != "") return GetValue("RoomName"); else return null; }
            set { SetValue("RoomName", value); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public string LinkPhone
        {
            get { if (GetValue("LinkPhone") != null && GetValue("LinkPhone") != "") return GetValue("LinkPhone"); else return null; }
            set { SetValue("LinkPhone", value); }
        }

        public int PersonCount
        {
            // PersonCount is an int, and empty text gives 0. Text such as "3" gives 3, but "3.5"
            // or a value over 2147483647 throws from Convert.ToInt32.
            get { if (GetValue("PersonCount") != null && GetValue("PersonCount") != "") return Convert.ToInt32(GetValue("PersonCount")); else return 0; }
            set { SetValue("PersonCount", value.ToString()); }
        }

        public long CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public int IsDelete
        {
            // 0 is the result both for a missing IsDelete and for a stored "0".
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
