/*
 * Presents a news record as typed properties whose values all live as text in the base class's
 * key/value store. A read calls GetValue with the property's key and maps null or empty text to
 * null for strings or 0 for numbers. Any other text is converted to int or long. A write stores
 * the text form through SetValue, so these setters only ever hand strings to the store.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysCommNews : ExtensibleObjectBase
    {
        public TbSysCommNews()
        {
        }

        /// <summary>
        /// Serialization entry point; it adds no state beyond what the inherited Deserialize
        /// restores into the store.
        /// </summary>
        public TbSysCommNews(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long InfoID
        {
            get { if (GetValue("InfoID") != null && GetValue("InfoID") != "") return Convert.ToInt64(GetValue("InfoID")); else return 0; }
            set { SetValue("InfoID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// The setter passes null through untouched, and the getter then returns null, the same as
        /// for an empty or never-set heading.
        /// </summary>
        public string Heading
        {
            get { if (GetValue("Heading") != null && GetValue("Heading") != "") return GetValue("Heading"); else return null; }
            set { SetValue("Heading", value); }
        }

        public string IssueDate
        {
            get { if (GetValue("IssueDate") != null && GetValue("IssueDate") != "") return GetValue("IssueDate"); else return null; }
            set { SetValue("IssueDate", value); }
        }

        public string InfoSource
        {
            get { if (GetValue("InfoSource") != null && GetValue("InfoSource") != "") return GetValue("InfoSource"); else return null; }
            set { SetValue("InfoSource", value); }
        }

        /// <summary>
        /// Unlike the numeric fields, no conversion is applied, so any text, including "abc", reads
        /// back unchanged.
        /// </summary>
        public string InfoType
        {
            get { if (GetValue("InfoType") != null && GetValue("InfoType") != "") return GetValue("InfoType"); else return null; }
            set { SetValue("InfoType", value); }
        }

        public int IsAudit
        {
            get { if (GetValue("IsAudit") != null && GetValue("IsAudit") != "") return Convert.ToInt32(GetValue("IsAudit")); else return 0; }
            set { SetValue("IsAudit", value.ToString()); }
        }

        public string InfoContent
        {
            get { if (GetValue("InfoContent") != null && GetValue("InfoContent") != "") return GetValue("InfoContent"); else return null; }
            set { SetValue("InfoContent", value); }
        }

        public int BullNum
        {
            get { if (GetValue("BullNum") != null && GetValue("BullNum") != "") return Convert.ToInt32(GetValue("BullNum")); else return 0; }
            set { SetValue("BullNum", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
