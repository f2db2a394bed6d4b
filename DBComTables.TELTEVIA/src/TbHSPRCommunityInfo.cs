/*
 * Typed entity for one convenience-information row, backed by the string store of
 * ExtensibleObjectBase. Each property uses its own name as the key for GetValue and SetValue.
 * InfoID, CommID and IsAudit convert through text and read 0 when missing or empty, and every
 * string property reads null in that case. Lists of communities and buildings, with their names,
 * are carried as single strings alongside the content fields. The business layer writes InfoID
 * back after an insert and keys deletes by InfoKey.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRCommunityInfo : ExtensibleObjectBase
    {
        public TbHSPRCommunityInfo()
        {
        }

        public TbHSPRCommunityInfo(SerializationInfo info, StreamingContext context)
        {
            // Deserialize restores the stored values from info and context.
            Deserialize(info, context);
        }

        public long InfoID
        {
            // InfoID reads 0 until set. The business Insert writes it from the first cell of its
            // result table, and Shield sets it from a converted string. Non-numeric stored text
            // makes Convert.ToInt64 throw FormatException.
            get { if (GetValue("InfoID") != null && GetValue("InfoID") != "") return Convert.ToInt64(GetValue("InfoID")); else return 0; }
            set { SetValue("InfoID", value.ToString()); }
        }

        public string InfoKey
        {
            // InfoKey is the key the business delete uses, and it is passed as text without
            // conversion.
            get { if (GetValue("InfoKey") != null && GetValue("InfoKey") != "") return GetValue("InfoKey"); else return null; }
            set { SetValue("InfoKey", value); }
        }

        public string CreateUser
        {
            get { if (GetValue("CreateUser") != null && GetValue("CreateUser") != "") return GetValue("CreateUser"); else return null; }
            set { SetValue("CreateUser", value); }
        }

        public string CreateTime
        {
            get { if (GetValue("CreateTime") != null && GetValue("CreateTime") != "") return GetValue("CreateTime"); else return null; }
            set { SetValue("CreateTime", value); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string Heading
        {
            get { if (GetValue("Heading") != null && GetValue("Heading") != "") return GetValue("Heading"); else return null; }
            set { SetValue("Heading", value); }
        }

        /// <summary>
        /// IssueDate, CreateTime and ShowEndDate are plain text, with no date parsing or checks.
        /// The paged list orders by TypeName, then IssueDate.
        /// </summary>
        public string IssueDate
        {
            get { if (GetValue("IssueDate") != null && GetValue("IssueDate") != "") return GetValue("IssueDate"); else return null; }
            set { SetValue("IssueDate", value); }
        }

        /// <summary>
        /// InformCommIDList and InformBuildIDList are single strings. This class neither splits nor
        /// parses them, and nothing here keeps them in step with InformCommNameList and
        /// InformBuildNameList.
        /// </summary>
        public string InformCommIDList
        {
            get { if (GetValue("InformCommIDList") != null && GetValue("InformCommIDList") != "") return GetValue("InformCommIDList"); else return null; }
            set { SetValue("InformCommIDList", value); }
        }

        public string InformBuildIDList
        {
            get { if (GetValue("InformBuildIDList") != null && GetValue("InformBuildIDList") != "") return GetValue("InformBuildIDList"); else return null; }
            set { SetValue("InformBuildIDList", value); }
        }

        public string InformAbstract
        {
            get { if (GetValue("InformAbstract") != null && GetValue("InformAbstract") != "") return GetValue("InformAbstract"); else return null; }
            set { SetValue("InformAbstract", value); }
        }

        public string InfoSource
        {
            get { if (GetValue("InfoSource") != null && GetValue("InfoSource") != "") return GetValue("InfoSource"); else return null; }
            set { SetValue("InfoSource", value); }
        }

        /// <summary>
        /// InfoType is text, while CommID and IsAudit below are ints that read 0 when unset.
        /// </summary>
        public string InfoType
        {
            get { if (GetValue("InfoType") != null && GetValue("InfoType") != "") return GetValue("InfoType"); else return null; }
            set { SetValue("InfoType", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public int IsAudit
        {
            get { if (GetValue("IsAudit") != null && GetValue("IsAudit") != "") return Convert.ToInt32(GetValue("IsAudit")); else return 0; }
            set { SetValue("IsAudit", value.ToString()); }
        }

        public string ImageUrl
        {
            get { if (GetValue("ImageUrl") != null && GetValue("ImageUrl") != "") return GetValue("ImageUrl"); else return null; }
            set { SetValue("ImageUrl", value); }
        }

        public string InfoContent
        {
            get { if (GetValue("InfoContent") != null && GetValue("InfoContent") != "") return GetValue("InfoContent"); else return null; }
            set { SetValue("InfoContent", value); }
        }

        public string ShowEndDate
        {
            get { if (GetValue("ShowEndDate") != null && GetValue("ShowEndDate") != "") return GetValue("ShowEndDate"); else return null; }
            set { SetValue("ShowEndDate", value); }
        }

        /// <summary>
        /// IsEmphasisInform is a string, unlike the int IsAudit, so when unset it reads null rather
        /// than 0.
        /// </summary>
        public string IsEmphasisInform
        {
            get { if (GetValue("IsEmphasisInform") != null && GetValue("IsEmphasisInform") != "") return GetValue("IsEmphasisInform"); else return null; }
            set { SetValue("IsEmphasisInform", value); }
        }

        public string InformCommNameList
        {
            get { if (GetValue("InformCommNameList") != null && GetValue("InformCommNameList") != "") return GetValue("InformCommNameList"); else return null; }
            set { SetValue("InformCommNameList", value); }
        }

        public string InformBuildNameList
        {
            get { if (GetValue("InformBuildNameList") != null && GetValue("InformBuildNameList") != "") return GetValue("InformBuildNameList"); else return null; }
            set { SetValue("InformBuildNameList", value); }
        }

        public string SQLEx
        {
            // SQLEx shares the store with the row fields; a stored "" reads back as null, like
            // every string property here.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
