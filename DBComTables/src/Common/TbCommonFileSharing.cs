/*
 * Presents one record held in ExtensibleObjectBase's named string values: a long IID and many text
 * fields for codes, names, dates, content and an adjunct file. Getters reread the stored text for
 * their key and return null, or 0 for IID, when it is null or empty. Setters write the given text,
 * or IID's decimal text, under the same key. The Read... and HaveRead... pairs are independent
 * strings; nothing here keeps a name field in step with its code field.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Common
{
    [Serializable]
    public class TbCommonFileSharing : ExtensibleObjectBase
    {
        public TbCommonFileSharing()
        {
        }

        /// <summary>
        /// Serialization constructor; the base's Deserialize fills in all stored values.
        /// </summary>
        public TbCommonFileSharing(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // Parsed with Convert.ToInt64, so "9000000000" reads back as that long. An empty value
            // reads as 0, and non-numeric text throws.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string UserName
        {
            get { if (GetValue("UserName") != null && GetValue("UserName") != "") return GetValue("UserName"); else return null; }
            set { SetValue("UserName", value); }
        }

        public string TypeCode
        {
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public string Title
        {
            get { if (GetValue("Title") != null && GetValue("Title") != "") return GetValue("Title"); else return null; }
            set { SetValue("Title", value); }
        }

        public string IssueDate
        {
            // The date is held as text and returned unparsed; an empty string comes back as null.
            get { if (GetValue("IssueDate") != null && GetValue("IssueDate") != "") return GetValue("IssueDate"); else return null; }
            set { SetValue("IssueDate", value); }
        }

        public string ReadDepartCode
        {
            // ReadDepartCode and ReadDepartName are stored under separate keys. Setting one does
            // not change the other.
            get { if (GetValue("ReadDepartCode") != null && GetValue("ReadDepartCode") != "") return GetValue("ReadDepartCode"); else return null; }
            set { SetValue("ReadDepartCode", value); }
        }

        public string ReadDepartName
        {
            // Returns the stored text as is, or null when it is unset or empty.
            get { if (GetValue("ReadDepartName") != null && GetValue("ReadDepartName") != "") return GetValue("ReadDepartName"); else return null; }
            set { SetValue("ReadDepartName", value); }
        }

        public string ReadUserName
        {
            get { if (GetValue("ReadUserName") != null && GetValue("ReadUserName") != "") return GetValue("ReadUserName"); else return null; }
            set { SetValue("ReadUserName", value); }
        }

        public string ReadUserCode
        {
            get { if (GetValue("ReadUserCode") != null && GetValue("ReadUserCode") != "") return GetValue("ReadUserCode"); else return null; }
            set { SetValue("ReadUserCode", value); }
        }

        public string Content
        {
            get { if (GetValue("Content") != null && GetValue("Content") != "") return GetValue("Content"); else return null; }
            set { SetValue("Content", value); }
        }

        public string DepCode
        {
            get { if (GetValue("DepCode") != null && GetValue("DepCode") != "") return GetValue("DepCode"); else return null; }
            set { SetValue("DepCode", value); }
        }

        public string AdjunctFile
        {
            // Holds AdjunctFile as plain text under its own key; no path or file checks happen
            // here.
            get { if (GetValue("AdjunctFile") != null && GetValue("AdjunctFile") != "") return GetValue("AdjunctFile"); else return null; }
            set { SetValue("AdjunctFile", value); }
        }

        public string HaveReadUserName
        {
            // HaveReadUserName and HaveReadUserCode are separate strings; a caller must set both
            // to keep them matched.
            get { if (GetValue("HaveReadUserName") != null && GetValue("HaveReadUserName") != "") return GetValue("HaveReadUserName"); else return null; }
            set { SetValue("HaveReadUserName", value); }
        }

        public string HaveReadUserCode
        {
            get { if (GetValue("HaveReadUserCode") != null && GetValue("HaveReadUserCode") != "") return GetValue("HaveReadUserCode"); else return null; }
            set { SetValue("HaveReadUserCode", value); }
        }

        public string SQLEx
        {
            // Text under "SQLEx", returned as stored unless it is empty, in which case the getter
            // returns null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
