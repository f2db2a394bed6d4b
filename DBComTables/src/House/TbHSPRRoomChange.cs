/*
 * Gives typed access to one change record whose fields all live as text in the base class's named
 * value store. Identifiers and flags are written with ToString and read back with Convert.ToInt64
 * or Convert.ToInt32, with 0 standing for a missing or empty value. Dates and user codes pass
 * through unchanged as text, except that "" becomes null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRRoomChange : ExtensibleObjectBase
    {
        /// <summary>
        /// Creates an instance with nothing set, so every numeric property reads 0 and every text
        /// property reads null until it is assigned.
        /// </summary>
        public TbHSPRRoomChange()
        {
        }

        public TbHSPRRoomChange(SerializationInfo info, StreamingContext context)
        {
            // Lets the serialization formatter restore the stored values through the base class's
            // Deserialize.
            Deserialize(info, context);
        }

        public long ChangeID
        {
            // Setting 1001 stores "1001" and reads back 1001; a missing ChangeID reads 0.
            get { if (GetValue("ChangeID") != null && GetValue("ChangeID") != "") return Convert.ToInt64(GetValue("ChangeID")); else return 0; }
            set { SetValue("ChangeID", value.ToString()); }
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

        public long OldRoomID
        {
            // OldRoomID and RoomID are independent entries in the store, so writing one leaves the
            // other as it was.
            get { if (GetValue("OldRoomID") != null && GetValue("OldRoomID") != "") return Convert.ToInt64(GetValue("OldRoomID")); else return 0; }
            set { SetValue("OldRoomID", value.ToString()); }
        }

        public int ChangeType
        {
            get { if (GetValue("ChangeType") != null && GetValue("ChangeType") != "") return Convert.ToInt32(GetValue("ChangeType")); else return 0; }
            set { SetValue("ChangeType", value.ToString()); }
        }

        public string ChangeDate
        {
            get { if (GetValue("ChangeDate") != null && GetValue("ChangeDate") != "") return GetValue("ChangeDate"); else return null; }
            set { SetValue("ChangeDate", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string DelDate
        {
            // DelDate and DelUserCode are plain text, so a "" written to either reads back as
            // null.
            get { if (GetValue("DelDate") != null && GetValue("DelDate") != "") return GetValue("DelDate"); else return null; }
            set { SetValue("DelDate", value); }
        }

        public string DelUserCode
        {
            get { if (GetValue("DelUserCode") != null && GetValue("DelUserCode") != "") return GetValue("DelUserCode"); else return null; }
            set { SetValue("DelUserCode", value); }
        }

        public int IsDelete
        {
            // Stored as the text of an int, so IsDelete accepts any int, not just 0 and 1. A
            // missing value reads as 0.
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
