/*
 * Typed entity for one complaint and report row, backed by the string store of
 * ExtensibleObjectBase. Each property uses its own name as the key for GetValue and SetValue.
 * ReferID, CommID, CustID, RoomID and IsPublic convert through text and read 0 when missing or
 * empty; the string properties read null. The row holds both the submitted report and its reply,
 * each with a person, a date and content, and every date is kept as text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRCommunityRefer : ExtensibleObjectBase
    {
        public TbHSPRCommunityRefer()
        {
        }

        public TbHSPRCommunityRefer(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long ReferID
        {
            // ReferID reads 0 until set. The business delete fills it by running long.Parse on a
            // string.
            get { if (GetValue("ReferID") != null && GetValue("ReferID") != "") return Convert.ToInt64(GetValue("ReferID")); else return 0; }
            set { SetValue("ReferID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string ReferType
        {
            get { if (GetValue("ReferType") != null && GetValue("ReferType") != "") return GetValue("ReferType"); else return null; }
            set { SetValue("ReferType", value); }
        }

        /// <summary>
        /// CustID and RoomID are longs, so when unset they read 0, while RoomSign, a string, reads
        /// null.
        /// </summary>
        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public string RoomSign
        {
            get { if (GetValue("RoomSign") != null && GetValue("RoomSign") != "") return GetValue("RoomSign"); else return null; }
            set { SetValue("RoomSign", value); }
        }

        public string ReferMan
        {
            get { if (GetValue("ReferMan") != null && GetValue("ReferMan") != "") return GetValue("ReferMan"); else return null; }
            set { SetValue("ReferMan", value); }
        }

        /// <summary>
        /// ReferDate and ReplyDate are plain text with no date parsing. The paged list orders by
        /// ReferDate.
        /// </summary>
        public string ReferDate
        {
            get { if (GetValue("ReferDate") != null && GetValue("ReferDate") != "") return GetValue("ReferDate"); else return null; }
            set { SetValue("ReferDate", value); }
        }

        public string ReferContent
        {
            get { if (GetValue("ReferContent") != null && GetValue("ReferContent") != "") return GetValue("ReferContent"); else return null; }
            set { SetValue("ReferContent", value); }
        }

        public string Contact
        {
            get { if (GetValue("Contact") != null && GetValue("Contact") != "") return GetValue("Contact"); else return null; }
            set { SetValue("Contact", value); }
        }

        public string ReplyMan
        {
            get { if (GetValue("ReplyMan") != null && GetValue("ReplyMan") != "") return GetValue("ReplyMan"); else return null; }
            set { SetValue("ReplyMan", value); }
        }

        public string ReplyDate
        {
            get { if (GetValue("ReplyDate") != null && GetValue("ReplyDate") != "") return GetValue("ReplyDate"); else return null; }
            set { SetValue("ReplyDate", value); }
        }

        public string ReplyContent
        {
            get { if (GetValue("ReplyContent") != null && GetValue("ReplyContent") != "") return GetValue("ReplyContent"); else return null; }
            set { SetValue("ReplyContent", value); }
        }

        /// <summary>
        /// AcceptType is text and reads null when unset or empty.
        /// </summary>
        public string AcceptType
        {
            get { if (GetValue("AcceptType") != null && GetValue("AcceptType") != "") return GetValue("AcceptType"); else return null; }
            set { SetValue("AcceptType", value); }
        }

        /// <summary>
        /// IsPublic is an int: "1" reads 1, unset reads 0, and non-numeric text throws
        /// FormatException.
        /// </summary>
        public int IsPublic
        {
            get { if (GetValue("IsPublic") != null && GetValue("IsPublic") != "") return Convert.ToInt32(GetValue("IsPublic")); else return 0; }
            set { SetValue("IsPublic", value.ToString()); }
        }

        public string SQLEx
        {
            // SQLEx shares the store with the row fields and reads null when unset or empty.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
