/*
 * Gives typed access to the string entries that ExtensibleObjectBase keeps under fixed key names.
 * The two long getters and the int getter parse the entry and fall back to 0 when it is null or
 * empty, and the string getters fall back to null. Every setter stores text. The key strings, not
 * the property names, decide where a value lives, so renaming a key leaves old data unread by that
 * property.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Hostel
{
    [Serializable]
    public class TbHostelRoomAssign : ExtensibleObjectBase
    {
        public TbHostelRoomAssign()
        {
        }

        public TbHostelRoomAssign(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long AssignID
        {
            // AssignID is parsed as Int64, so "5000000000" reads back as 5000000000. The same text
            // under CommID below would make Convert.ToInt32 throw OverflowException.
            get { if (GetValue("AssignID") != null && GetValue("AssignID") != "") return Convert.ToInt64(GetValue("AssignID")); else return 0; }
            set { SetValue("AssignID", value.ToString()); }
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

        public string Sex
        {
            get { if (GetValue("Sex") != null && GetValue("Sex") != "") return GetValue("Sex"); else return null; }
            set { SetValue("Sex", value); }
        }

        public string OrganizeCode
        {
            get { if (GetValue("OrganizeCode") != null && GetValue("OrganizeCode") != "") return GetValue("OrganizeCode"); else return null; }
            set { SetValue("OrganizeCode", value); }
        }

        public string OperateUserCode
        {
            get { if (GetValue("OperateUserCode") != null && GetValue("OperateUserCode") != "") return GetValue("OperateUserCode"); else return null; }
            set { SetValue("OperateUserCode", value); }
        }

        public string OperateDate
        {
            // OperateDate is kept as raw text with no date parsing, so its format is whatever was
            // last set or loaded.
            get { if (GetValue("OperateDate") != null && GetValue("OperateDate") != "") return GetValue("OperateDate"); else return null; }
            set { SetValue("OperateDate", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
