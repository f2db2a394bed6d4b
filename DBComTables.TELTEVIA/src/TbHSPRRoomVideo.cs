/*
 * Represents one record that links a room to a change from one customer id to another, as typed
 * properties over the ExtensibleObjectBase string store. Each getter reads its column text by name
 * and returns 0 or null when it is null or empty. Numeric getters parse with Convert, and each
 * setter writes the text form back through SetValue.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRRoomVideo : ExtensibleObjectBase
    {
        public TbHSPRRoomVideo()
        {
        }

        public TbHSPRRoomVideo(SerializationInfo info, StreamingContext context)
        {
            // Runtime serialization path; values are refilled by the base Deserialize.
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public long LiveID
        {
            // LiveID is parsed as long. Text that is not a number throws FormatException on read.
            get { if (GetValue("LiveID") != null && GetValue("LiveID") != "") return Convert.ToInt64(GetValue("LiveID")); else return 0; }
            set { SetValue("LiveID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public long OldCustID
        {
            // OldCustID and NewCustID are separate columns and may hold the same value, since no
            // comparison is made here. Each reads 0 until set.
            get { if (GetValue("OldCustID") != null && GetValue("OldCustID") != "") return Convert.ToInt64(GetValue("OldCustID")); else return 0; }
            set { SetValue("OldCustID", value.ToString()); }
        }

        public long NewCustID
        {
            get { if (GetValue("NewCustID") != null && GetValue("NewCustID") != "") return Convert.ToInt64(GetValue("NewCustID")); else return 0; }
            set { SetValue("NewCustID", value.ToString()); }
        }

        public string ChangeDate
        {
            // ChangeDate is raw text with no date parsing.
            get { if (GetValue("ChangeDate") != null && GetValue("ChangeDate") != "") return GetValue("ChangeDate"); else return null; }
            set { SetValue("ChangeDate", value); }
        }

        public string UserCode
        {
            // Stored as given; empty text reads back as null.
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
