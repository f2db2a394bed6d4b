/*
 * Presents one message-board post as typed properties over the string key/value store inherited
 * from ExtensibleObjectBase. Each getter fetches the text under its own key with GetValue. It
 * returns 0 for numbers or null for text when that value is null or empty, and otherwise returns
 * the text or converts it with Convert. Each setter passes text back to SetValue, using ToString
 * for numbers. The class has no fields of its own, so every read goes back through GetValue and
 * properties can be set in any order.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbMsgBoardPost : ExtensibleObjectBase
    {
        public TbMsgBoardPost()
        {
        }

        /// <summary>
        /// .NET runtime serialization calls a constructor with this (SerializationInfo,
        /// StreamingContext) signature for types implementing ISerializable. Here it hands both
        /// arguments to the inherited Deserialize to refill the store, while the parameterless
        /// constructor builds a new record.
        /// </summary>
        public TbMsgBoardPost(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Read as a 64-bit number: stored "9000000000" gives 9000000000, and missing or empty text
        /// gives 0. Non-numeric text such as "abc", or a lone space, makes Convert.ToInt64 throw
        /// FormatException.
        /// </summary>
        public long PostID
        {
            get { if (GetValue("PostID") != null && GetValue("PostID") != "") return Convert.ToInt64(GetValue("PostID")); else return 0; }
            set { SetValue("PostID", value.ToString()); }
        }

        public int CorpID
        {
            // Convert.ToInt32 throws OverflowException for stored text outside the int range, for
            // example "3000000000".
            get { if (GetValue("CorpID") != null && GetValue("CorpID") != "") return Convert.ToInt32(GetValue("CorpID")); else return 0; }
            set { SetValue("CorpID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long ParentID
        {
            get { if (GetValue("ParentID") != null && GetValue("ParentID") != "") return Convert.ToInt64(GetValue("ParentID")); else return 0; }
            set { SetValue("ParentID", value.ToString()); }
        }

        public int PostType
        {
            get { if (GetValue("PostType") != null && GetValue("PostType") != "") return Convert.ToInt32(GetValue("PostType")); else return 0; }
            set { SetValue("PostType", value.ToString()); }
        }

        /// <summary>
        /// Setting "" and then reading gives null, because empty text is treated the same as a
        /// missing key, so callers can't tell the two apart.
        /// </summary>
        public string Subject
        {
            get { if (GetValue("Subject") != null && GetValue("Subject") != "") return GetValue("Subject"); else return null; }
            set { SetValue("Subject", value); }
        }

        public string Content
        {
            get { if (GetValue("Content") != null && GetValue("Content") != "") return GetValue("Content"); else return null; }
            set { SetValue("Content", value); }
        }

        public long PostCustID
        {
            get { if (GetValue("PostCustID") != null && GetValue("PostCustID") != "") return Convert.ToInt64(GetValue("PostCustID")); else return 0; }
            set { SetValue("PostCustID", value.ToString()); }
        }

        public string PostUserCode
        {
            get { if (GetValue("PostUserCode") != null && GetValue("PostUserCode") != "") return GetValue("PostUserCode"); else return null; }
            set { SetValue("PostUserCode", value); }
        }

        /// <summary>
        /// Kept as plain text with no date parsing, so whatever format the setter receives comes
        /// back unchanged.
        /// </summary>
        public string PostDate
        {
            get { if (GetValue("PostDate") != null && GetValue("PostDate") != "") return GetValue("PostDate"); else return null; }
            set { SetValue("PostDate", value); }
        }

        public long ReadCustID
        {
            get { if (GetValue("ReadCustID") != null && GetValue("ReadCustID") != "") return Convert.ToInt64(GetValue("ReadCustID")); else return 0; }
            set { SetValue("ReadCustID", value.ToString()); }
        }

        public string ReadUserCode
        {
            get { if (GetValue("ReadUserCode") != null && GetValue("ReadUserCode") != "") return GetValue("ReadUserCode"); else return null; }
            set { SetValue("ReadUserCode", value); }
        }

        public string ReadDate
        {
            get { if (GetValue("ReadDate") != null && GetValue("ReadDate") != "") return GetValue("ReadDate"); else return null; }
            set { SetValue("ReadDate", value); }
        }

        public string IPAddress
        {
            get { if (GetValue("IPAddress") != null && GetValue("IPAddress") != "") return GetValue("IPAddress"); else return null; }
            set { SetValue("IPAddress", value); }
        }

        public int TotalViews
        {
            get { if (GetValue("TotalViews") != null && GetValue("TotalViews") != "") return Convert.ToInt32(GetValue("TotalViews")); else return 0; }
            set { SetValue("TotalViews", value.ToString()); }
        }

        /// <summary>
        /// An unset key and a stored "0" both read as 0, so this getter alone can't show whether
        /// the value was ever written.
        /// </summary>
        public int IsRead
        {
            get { if (GetValue("IsRead") != null && GetValue("IsRead") != "") return Convert.ToInt32(GetValue("IsRead")); else return 0; }
            set { SetValue("IsRead", value.ToString()); }
        }

        public int IsAuditing
        {
            get { if (GetValue("IsAuditing") != null && GetValue("IsAuditing") != "") return Convert.ToInt32(GetValue("IsAuditing")); else return 0; }
            set { SetValue("IsAuditing", value.ToString()); }
        }

        public int IsPublic
        {
            get { if (GetValue("IsPublic") != null && GetValue("IsPublic") != "") return Convert.ToInt32(GetValue("IsPublic")); else return 0; }
            set { SetValue("IsPublic", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
