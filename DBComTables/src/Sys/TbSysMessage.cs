/*
 * Typed properties for a message record over the inherited key/value store. MessageCode is a
 * string key, and TbSysMessageAdjunct also carries it as text. MsgState and MsgType are ints
 * converted from the stored text and read 0 when empty. Every other property is a string that
 * reads null when empty. SendTime is kept as text, not as a DateTime.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysMessage : ExtensibleObjectBase
    {
        public TbSysMessage()
        {
        }

        public TbSysMessage(SerializationInfo info, StreamingContext context)
        {
            // The serialization data goes straight to the inherited Deserialize.
            Deserialize(info, context);
        }

        public string MessageCode
        {
            get { if (GetValue("MessageCode") != null && GetValue("MessageCode") != "") return GetValue("MessageCode"); else return null; }
            set { SetValue("MessageCode", value); }
        }

        public string MsgTitle
        {
            get { if (GetValue("MsgTitle") != null && GetValue("MsgTitle") != "") return GetValue("MsgTitle"); else return null; }
            set { SetValue("MsgTitle", value); }
        }

        public string Content
        {
            get { if (GetValue("Content") != null && GetValue("Content") != "") return GetValue("Content"); else return null; }
            set { SetValue("Content", value); }
        }

        public string SendTime
        {
            get { if (GetValue("SendTime") != null && GetValue("SendTime") != "") return GetValue("SendTime"); else return null; }
            set { SetValue("SendTime", value); }
        }

        /// <summary>
        /// Only the int is stored, and this class does not define what each MsgState number stands
        /// for. An unset state reads the same as 0.
        /// </summary>
        public int MsgState
        {
            get { if (GetValue("MsgState") != null && GetValue("MsgState") != "") return Convert.ToInt32(GetValue("MsgState")); else return 0; }
            set { SetValue("MsgState", value.ToString()); }
        }

        public int MsgType
        {
            get { if (GetValue("MsgType") != null && GetValue("MsgType") != "") return Convert.ToInt32(GetValue("MsgType")); else return 0; }
            set { SetValue("MsgType", value.ToString()); }
        }

        public string SendMan
        {
            get { if (GetValue("SendMan") != null && GetValue("SendMan") != "") return GetValue("SendMan"); else return null; }
            set { SetValue("SendMan", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        /// <summary>
        /// URL is returned exactly as stored, with no validation or encoding.
        /// </summary>
        public string URL
        {
            get { if (GetValue("URL") != null && GetValue("URL") != "") return GetValue("URL"); else return null; }
            set { SetValue("URL", value); }
        }

        /// <summary>
        /// HaveSendUsers is a single string. Any list it holds is encoded by the caller, because
        /// this property only stores the text and returns it as given.
        /// </summary>
        public string HaveSendUsers
        {
            get { if (GetValue("HaveSendUsers") != null && GetValue("HaveSendUsers") != "") return GetValue("HaveSendUsers"); else return null; }
            set { SetValue("HaveSendUsers", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
