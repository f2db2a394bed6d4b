/*
 * Holds one community-service record with a long InfoId, organisation, department and user codes,
 * content, title, issue date and type name, all kept as text in the base class. The InfoId getter
 * returns 0 for a missing or empty entry and otherwise parses with Convert.ToInt64, which throws
 * on non-numeric text. Text getters return null for empty and the stored string otherwise. Setters
 * store the text form.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Common
{
    [Serializable]
    public class TbCommonCommunityService : ExtensibleObjectBase
    {
        public TbCommonCommunityService()
        {
        }

        public TbCommonCommunityService(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long InfoId
        {
            // The key is spelled "InfoId" rather than "IID", so code reading it must use this
            // exact literal.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt64(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public string OrganCode
        {
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string DepCode
        {
            get { if (GetValue("DepCode") != null && GetValue("DepCode") != "") return GetValue("DepCode"); else return null; }
            set { SetValue("DepCode", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string Content
        {
            get { if (GetValue("Content") != null && GetValue("Content") != "") return GetValue("Content"); else return null; }
            set { SetValue("Content", value); }
        }

        public string Title
        {
            get { if (GetValue("Title") != null && GetValue("Title") != "") return GetValue("Title"); else return null; }
            set { SetValue("Title", value); }
        }

        public string IssueDate
        {
            // The issue date stays plain text, with no format check.
            get { if (GetValue("IssueDate") != null && GetValue("IssueDate") != "") return GetValue("IssueDate"); else return null; }
            set { SetValue("IssueDate", value); }
        }

        public string InfoTypeName
        {
            // The type is stored by name rather than by code, so the name is the only type value
            // this record carries.
            get { if (GetValue("InfoTypeName") != null && GetValue("InfoTypeName") != "") return GetValue("InfoTypeName"); else return null; }
            set { SetValue("InfoTypeName", value); }
        }

        public string SQLEx
        {
            // Returns null for empty, like every text getter here.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
