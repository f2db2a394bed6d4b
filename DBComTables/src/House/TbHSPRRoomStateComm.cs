/*
 * Holds one row pairing a CommID with a RoomState under an IID key, stored as named string values
 * in the inherited store. Numbers are parsed on read and written with ToString, missing or empty
 * values read as 0, and SQLEx carries filter text for RDAHSPRRoomStateComm.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRRoomStateComm : ExtensibleObjectBase
    {
        public TbHSPRRoomStateComm()
        {
        }

        public TbHSPRRoomStateComm(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Key used by the data-access filter and delete; 0 means no key condition in the filter.
        /// </summary>
        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public int RoomState
        {
            get { if (GetValue("RoomState") != null && GetValue("RoomState") != "") return Convert.ToInt32(GetValue("RoomState")); else return 0; }
            set { SetValue("RoomState", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
