/*
 * Exposes a string-keyed value store, inherited from ExtensibleObjectBase, as typed properties
 * with one key each. Every getter reads its key through GetValue and maps null or empty text to a
 * default: 0 for the int properties and null for the string ones. Otherwise it returns the text as
 * is, or parsed with Convert.ToInt32. Every setter writes text back through SetValue, and the
 * properties share only that store, so they can be set and read in any order.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    /// <summary>
    /// Marks the type for runtime serialization; together with the constructor taking
    /// SerializationInfo, a deserialized copy gets its values back through the inherited store.
    /// </summary>
    [Serializable]
    public class TbOAPublicWorkWorkReport : ExtensibleObjectBase
    {
        public TbOAPublicWorkWorkReport()
        {
        }

        /// <summary>
        /// Has the signature .NET serialization invokes when rebuilding an object; the inherited
        /// Deserialize refills the store, so every property afterwards reads the restored text.
        /// </summary>
        public TbOAPublicWorkWorkReport(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            // Stored "42" reads as 42, while null or "" reads as 0, just like a stored "0".
            // Non-numeric text makes Convert.ToInt32 throw FormatException, and digits beyond int
            // range throw OverflowException.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public int Tb_WorkFlow_FlowSort_InfoId
        {
            get { if (GetValue("Tb_WorkFlow_FlowSort_InfoId") != null && GetValue("Tb_WorkFlow_FlowSort_InfoId") != "") return Convert.ToInt32(GetValue("Tb_WorkFlow_FlowSort_InfoId")); else return 0; }
            set { SetValue("Tb_WorkFlow_FlowSort_InfoId", value.ToString()); }
        }

        public string UserCode
        {
            // Writing "" and reading it back yields null, so callers see no difference between an
            // empty value and an unset one.
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string Title
        {
            get { if (GetValue("Title") != null && GetValue("Title") != "") return GetValue("Title"); else return null; }
            set { SetValue("Title", value); }
        }

        public string ContactNervous
        {
            get { if (GetValue("ContactNervous") != null && GetValue("ContactNervous") != "") return GetValue("ContactNervous"); else return null; }
            set { SetValue("ContactNervous", value); }
        }

        public string InfoContent
        {
            get { if (GetValue("InfoContent") != null && GetValue("InfoContent") != "") return GetValue("InfoContent"); else return null; }
            set { SetValue("InfoContent", value); }
        }

        public string ReportExplain
        {
            get { if (GetValue("ReportExplain") != null && GetValue("ReportExplain") != "") return GetValue("ReportExplain"); else return null; }
            set { SetValue("ReportExplain", value); }
        }

        public string ReportDate
        {
            get { if (GetValue("ReportDate") != null && GetValue("ReportDate") != "") return GetValue("ReportDate"); else return null; }
            set { SetValue("ReportDate", value); }
        }

        public string DocumentUrl
        {
            get { if (GetValue("DocumentUrl") != null && GetValue("DocumentUrl") != "") return GetValue("DocumentUrl"); else return null; }
            set { SetValue("DocumentUrl", value); }
        }

        public string UseDepart
        {
            get { if (GetValue("UseDepart") != null && GetValue("UseDepart") != "") return GetValue("UseDepart"); else return null; }
            set { SetValue("UseDepart", value); }
        }

        public string UseUser
        {
            get { if (GetValue("UseUser") != null && GetValue("UseUser") != "") return GetValue("UseUser"); else return null; }
            set { SetValue("UseUser", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
