/*
 * Holds one auditing record that refers to another row by a table name and a long row ID, with a
 * date, user code, an int auditing flag, title, content and issue date. All fields live as text in
 * the base class. Numeric getters return 0 when the entry is missing or empty and otherwise parse
 * with Convert; text getters return null for empty. Setters store the text form, and
 * deserialization is handed to the base class.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Common
{
    [Serializable]
    public class TbCommonAuditing : ExtensibleObjectBase
    {
        public TbCommonAuditing()
        {
        }

        public TbCommonAuditing(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string TableName
        {
            // The table name is stored as given, and nothing ties it to an existing table or
            // checks it against TableIID.
            get { if (GetValue("TableName") != null && GetValue("TableName") != "") return GetValue("TableName"); else return null; }
            set { SetValue("TableName", value); }
        }

        public long TableIID
        {
            // Read as Int64; an unset entry reads as 0, which callers cannot tell apart from a
            // stored row ID of 0.
            get { if (GetValue("TableIID") != null && GetValue("TableIID") != "") return Convert.ToInt64(GetValue("TableIID")); else return 0; }
            set { SetValue("TableIID", value.ToString()); }
        }

        public string AuditingDate
        {
            // Kept as text with no parsing, so the date format is whatever the caller wrote.
            get { if (GetValue("AuditingDate") != null && GetValue("AuditingDate") != "") return GetValue("AuditingDate"); else return null; }
            set { SetValue("AuditingDate", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public int IsAuditing
        {
            // Any integer text is accepted; nothing limits the flag to 0 or 1.
            get { if (GetValue("IsAuditing") != null && GetValue("IsAuditing") != "") return Convert.ToInt32(GetValue("IsAuditing")); else return 0; }
            set { SetValue("IsAuditing", value.ToString()); }
        }

        public string Title
        {
            get { if (GetValue("Title") != null && GetValue("Title") != "") return GetValue("Title"); else return null; }
            set { SetValue("Title", value); }
        }

        public string Content
        {
            get { if (GetValue("Content") != null && GetValue("Content") != "") return GetValue("Content"); else return null; }
            set { SetValue("Content", value); }
        }

        public string IssueDate
        {
            get { if (GetValue("IssueDate") != null && GetValue("IssueDate") != "") return GetValue("IssueDate"); else return null; }
            set { SetValue("IssueDate", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
