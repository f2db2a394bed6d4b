/*
 * Exposes the values of one record, held as strings by the ExtensibleObjectBase base, through
 * typed properties keyed by their own names. InfoID (Int64), IsReply and IsDelete (both Int32)
 * parse the stored text and read 0 when it is null or empty. All other fields, dates included,
 * come back as the stored string or null. Nothing here links IsReply to ReplyDate or ReplyContent;
 * each is read and written on its own.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Corp
{
    [Serializable]
    public class TbCorpGeneralManagerMailbox : ExtensibleObjectBase
    {
        public TbCorpGeneralManagerMailbox()
        {
        }

        public TbCorpGeneralManagerMailbox(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long InfoID
        {
            get { if (GetValue("InfoID") != null && GetValue("InfoID") != "") return Convert.ToInt64(GetValue("InfoID")); else return 0; }
            set { SetValue("InfoID", value.ToString()); }
        }

        public string InfoTypeCode
        {
            get { if (GetValue("InfoTypeCode") != null && GetValue("InfoTypeCode") != "") return GetValue("InfoTypeCode"); else return null; }
            set { SetValue("InfoTypeCode", value); }
        }

        public string IssueDate
        {
            // The date is never parsed, so its format is whatever was written, and invalid dates
            // pass through without error.
            get { if (GetValue("IssueDate") != null && GetValue("IssueDate") != "") return GetValue("IssueDate"); else return null; }
            set { SetValue("IssueDate", value); }
        }

        public string InfoSource
        {
            get { if (GetValue("InfoSource") != null && GetValue("InfoSource") != "") return GetValue("InfoSource"); else return null; }
            set { SetValue("InfoSource", value); }
        }

        public string InfoContent
        {
            get { if (GetValue("InfoContent") != null && GetValue("InfoContent") != "") return GetValue("InfoContent"); else return null; }
            set { SetValue("InfoContent", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public int IsReply
        {
            // Any Int32 text is accepted, not only 0 and 1; an unset or empty value reads as 0,
            // the same as an explicit 0.
            get { if (GetValue("IsReply") != null && GetValue("IsReply") != "") return Convert.ToInt32(GetValue("IsReply")); else return 0; }
            set { SetValue("IsReply", value.ToString()); }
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

        public int IsDelete
        {
            // Reading this property filters nothing; when it holds 1, every other property still
            // reads as before.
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
