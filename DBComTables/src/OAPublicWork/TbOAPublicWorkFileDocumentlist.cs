/*
 * Maps a list record onto typed properties backed by the inherited ExtensibleObjectBase value
 * store, one key per property, named exactly as the property. Every get goes to GetValue and every
 * set goes to SetValue with text, so instance state lives only in that store and conversions
 * happen on each read. Text fields give null for missing or empty values, and int fields parse
 * with Convert.ToInt32, giving 0 when absent. A static property of the class's own type sits
 * beside the per-record fields. It is shared by every caller in the process rather than kept in
 * any record's store.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    [Serializable]
    public class TbOAPublicWorkFileDocumentlist : ExtensibleObjectBase
    {
        public TbOAPublicWorkFileDocumentlist()
        {
        }

        /// <summary>
        /// Serialization constructor that leaves rebuilding to the inherited Deserialize. The
        /// static property below is not restored this way because it is not part of any instance.
        /// </summary>
        public TbOAPublicWorkFileDocumentlist(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Auto-property with its own static backing field, outside the GetValue/SetValue store. It
        /// is one slot for the whole process, shared by all threads and instances, null until
        /// something assigns it, and not carried along when an instance is serialized.
        /// </summary>
        public static TbOAPublicWorkFileDocumentlist Tb_OAPublicWorkFile_Documentlist { get; set; }

        public int InfoId
        {
            // Example: stored "7" gives 7, missing or "" gives 0, and "7.0" throws FormatException
            // because Convert.ToInt32 on a string accepts only whole numbers.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public string WorkFlowTypeName
        {
            get { if (GetValue("WorkFlowTypeName") != null && GetValue("WorkFlowTypeName") != "") return GetValue("WorkFlowTypeName"); else return null; }
            set { SetValue("WorkFlowTypeName", value); }
        }

        public string StartUserName
        {
            get { if (GetValue("StartUserName") != null && GetValue("StartUserName") != "") return GetValue("StartUserName"); else return null; }
            set { SetValue("StartUserName", value); }
        }

        public string FName
        {
            // FName is returned as stored, with only null and "" mapped to null.
            get { if (GetValue("FName") != null && GetValue("FName") != "") return GetValue("FName"); else return null; }
            set { SetValue("FName", value); }
        }

        public string FileCode
        {
            get { if (GetValue("FileCode") != null && GetValue("FileCode") != "") return GetValue("FileCode"); else return null; }
            set { SetValue("FileCode", value); }
        }

        public string SendCompany
        {
            get { if (GetValue("SendCompany") != null && GetValue("SendCompany") != "") return GetValue("SendCompany"); else return null; }
            set { SetValue("SendCompany", value); }
        }

        public string DraftUserName
        {
            get { if (GetValue("DraftUserName") != null && GetValue("DraftUserName") != "") return GetValue("DraftUserName"); else return null; }
            set { SetValue("DraftUserName", value); }
        }

        public string DraftDate
        {
            // DraftDate and the other date fields are strings, so no format is enforced and any
            // comparison on them is textual unless the caller parses them.
            get { if (GetValue("DraftDate") != null && GetValue("DraftDate") != "") return GetValue("DraftDate"); else return null; }
            set { SetValue("DraftDate", value); }
        }

        public string ThemeWord
        {
            get { if (GetValue("ThemeWord") != null && GetValue("ThemeWord") != "") return GetValue("ThemeWord"); else return null; }
            set { SetValue("ThemeWord", value); }
        }

        public string ThemeDate
        {
            get { if (GetValue("ThemeDate") != null && GetValue("ThemeDate") != "") return GetValue("ThemeDate"); else return null; }
            set { SetValue("ThemeDate", value); }
        }

        public string FileSecretary
        {
            get { if (GetValue("FileSecretary") != null && GetValue("FileSecretary") != "") return GetValue("FileSecretary"); else return null; }
            set { SetValue("FileSecretary", value); }
        }

        public string Urgency
        {
            get { if (GetValue("Urgency") != null && GetValue("Urgency") != "") return GetValue("Urgency"); else return null; }
            set { SetValue("Urgency", value); }
        }

        public string ComeFileType
        {
            get { if (GetValue("ComeFileType") != null && GetValue("ComeFileType") != "") return GetValue("ComeFileType"); else return null; }
            set { SetValue("ComeFileType", value); }
        }

        public string TwoFileType
        {
            get { if (GetValue("TwoFileType") != null && GetValue("TwoFileType") != "") return GetValue("TwoFileType"); else return null; }
            set { SetValue("TwoFileType", value); }
        }

        public string FileTypeName
        {
            get { if (GetValue("FileTypeName") != null && GetValue("FileTypeName") != "") return GetValue("FileTypeName"); else return null; }
            set { SetValue("FileTypeName", value); }
        }

        public int FilePageSize
        {
            // FilePageSize parses like InfoId, so a page count of 0 and an unset value both read
            // as 0.
            get { if (GetValue("FilePageSize") != null && GetValue("FilePageSize") != "") return Convert.ToInt32(GetValue("FilePageSize")); else return 0; }
            set { SetValue("FilePageSize", value.ToString()); }
        }

        public string ResponsibilityUserName
        {
            get { if (GetValue("ResponsibilityUserName") != null && GetValue("ResponsibilityUserName") != "") return GetValue("ResponsibilityUserName"); else return null; }
            set { SetValue("ResponsibilityUserName", value); }
        }

        public string RetentionDate
        {
            // RetentionDate is text; nothing here checks that it holds a date.
            get { if (GetValue("RetentionDate") != null && GetValue("RetentionDate") != "") return GetValue("RetentionDate"); else return null; }
            set { SetValue("RetentionDate", value); }
        }

        public string ReceCompany
        {
            get { if (GetValue("ReceCompany") != null && GetValue("ReceCompany") != "") return GetValue("ReceCompany"); else return null; }
            set { SetValue("ReceCompany", value); }
        }

        public string FileRemark
        {
            get { if (GetValue("FileRemark") != null && GetValue("FileRemark") != "") return GetValue("FileRemark"); else return null; }
            set { SetValue("FileRemark", value); }
        }

        public string FileComRemark
        {
            get { if (GetValue("FileComRemark") != null && GetValue("FileComRemark") != "") return GetValue("FileComRemark"); else return null; }
            set { SetValue("FileComRemark", value); }
        }

        public string FileCheckInfo
        {
            get { if (GetValue("FileCheckInfo") != null && GetValue("FileCheckInfo") != "") return GetValue("FileCheckInfo"); else return null; }
            set { SetValue("FileCheckInfo", value); }
        }

        public string FileAddress
        {
            get { if (GetValue("FileAddress") != null && GetValue("FileAddress") != "") return GetValue("FileAddress"); else return null; }
            set { SetValue("FileAddress", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public int IsRead
        {
            // IsRead is an int, not a bool; any whole number is stored and returned, with no
            // restriction to 0 or 1.
            get { if (GetValue("IsRead") != null && GetValue("IsRead") != "") return Convert.ToInt32(GetValue("IsRead")); else return 0; }
            set { SetValue("IsRead", value.ToString()); }
        }

        public int IsDelete
        {
            // IsDelete follows the same rule and reads 0 when never set, so an unsaved record
            // counts as 0 for any caller that tests this flag.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public int InstanceInfoId
        {
            // InstanceInfoId uses the int fallback too, which makes 0 the value for a record with
            // no stored instance id.
            get { if (GetValue("InstanceInfoId") != null && GetValue("InstanceInfoId") != "") return Convert.ToInt32(GetValue("InstanceInfoId")); else return 0; }
            set { SetValue("InstanceInfoId", value.ToString()); }
        }

        public string SQLEx
        {
            // Last text field; returned as stored, with null for missing or empty text.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
