/*
 * Presents one room-state record as typed properties backed by the base class's keyed text values.
 * RoomState and NewRoomState are held as two separate int entries. ChangeDate and ChangeMemo stay
 * as text. Each getter screens out null and "" before parsing, so a missing entry reads as 0 or
 * null instead of throwing.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRRoomStateHis : ExtensibleObjectBase
    {
        public TbHSPRRoomStateHis()
        {
        }

        /// <summary>
        /// Restores the object from serialized data by calling the inherited Deserialize with info
        /// and context.
        /// </summary>
        public TbHSPRRoomStateHis(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // IID is read with Convert.ToInt64, so text of any 64-bit value round-trips, while
            // non-numeric text throws on read.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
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

        public int NewRoomState
        {
            // Setting 3 stores "3"; an absent NewRoomState reads 0, the same as a state that was
            // really set to 0.
            get { if (GetValue("NewRoomState") != null && GetValue("NewRoomState") != "") return Convert.ToInt32(GetValue("NewRoomState")); else return 0; }
            set { SetValue("NewRoomState", value.ToString()); }
        }

        public int RoomState
        {
            // RoomState is parsed as an int on every read, with no check against NewRoomState.
            get { if (GetValue("RoomState") != null && GetValue("RoomState") != "") return Convert.ToInt32(GetValue("RoomState")); else return 0; }
            set { SetValue("RoomState", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string ChangeDate
        {
            // ChangeDate is returned exactly as stored, with no date parsing, and only an empty
            // value is mapped to null.
            get { if (GetValue("ChangeDate") != null && GetValue("ChangeDate") != "") return GetValue("ChangeDate"); else return null; }
            set { SetValue("ChangeDate", value); }
        }

        public string ChangeMemo
        {
            get { if (GetValue("ChangeMemo") != null && GetValue("ChangeMemo") != "") return GetValue("ChangeMemo"); else return null; }
            set { SetValue("ChangeMemo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
