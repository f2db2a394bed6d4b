/*
 * Represents one information item as typed properties over the inherited string store: a long ID
 * plus several text fields. Getters turn a missing or empty entry into 0 or null, and setters
 * write strings, the ID via ToString. The serialization constructor refills the store with
 * Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Service
{
    [Serializable]
    public class TbServiceInfoDynamic : ExtensibleObjectBase
    {
        public TbServiceInfoDynamic()
        {
        }

        public TbServiceInfoDynamic(SerializationInfo info, StreamingContext context)
        {
            // All state comes from the inherited store that this call fills.
            Deserialize(info, context);
        }

        public long InfoID
        {
            // For example, a stored "7" reads as 7, while a stored "" reads as 0, the same as a
            // value that was never set.
            get { if (GetValue("InfoID") != null && GetValue("InfoID") != "") return Convert.ToInt64(GetValue("InfoID")); else return 0; }
            set { SetValue("InfoID", value.ToString()); }
        }

        public string Heading
        {
            get { if (GetValue("Heading") != null && GetValue("Heading") != "") return GetValue("Heading"); else return null; }
            set { SetValue("Heading", value); }
        }

        public string IssueDate
        {
            // Text, not a DateTime, so whatever string was set comes back unchanged.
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

        public string TypeCode
        {
            // Free text that nothing here checks against any list of codes.
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
