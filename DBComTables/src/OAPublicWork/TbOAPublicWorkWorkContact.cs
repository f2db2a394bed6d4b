/*
 * Exposes one record in the ExtensibleObjectBase keyed store as properties: two ints and many text
 * entries. Every getter calls GetValue and every setter calls SetValue with a key equal to the
 * property name, so all state lives in the base store. The ints are parsed on each read, and "" or
 * null gives 0. The strings are returned as stored, except that "" becomes null. Each property is
 * independent: no setter touches another key and no value is checked against another.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    [Serializable]
    public class TbOAPublicWorkWorkContact : ExtensibleObjectBase
    {
        public TbOAPublicWorkWorkContact()
        {
        }

        /// <summary>
        /// The serialization constructor restores the whole keyed store through the inherited
        /// Deserialize, without going through the setters.
        /// </summary>
        public TbOAPublicWorkWorkContact(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            // Parsed with the current culture on every read. "8" gives 8, null or "" gives 0, and
            // text out of Int32 range such as "2147483648" throws OverflowException.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public int Tb_WorkFlow_FlowSort_InfoId
        {
            // Changing this key string changes which stored entry the property reads and writes.
            // The getter's three uses and the setter's one must stay identical.
            get { if (GetValue("Tb_WorkFlow_FlowSort_InfoId") != null && GetValue("Tb_WorkFlow_FlowSort_InfoId") != "") return Convert.ToInt32(GetValue("Tb_WorkFlow_FlowSort_InfoId")); else return 0; }
            set { SetValue("Tb_WorkFlow_FlowSort_InfoId", value.ToString()); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string Title
        {
            get { if (GetValue("Title") != null && GetValue("Title") != "") return GetValue("Title"); else return null; }
            set { SetValue("Title", value); }
        }

        public string WorkSper
        {
            get { if (GetValue("WorkSper") != null && GetValue("WorkSper") != "") return GetValue("WorkSper"); else return null; }
            set { SetValue("WorkSper", value); }
        }

        public string Ask
        {
            get { if (GetValue("Ask") != null && GetValue("Ask") != "") return GetValue("Ask"); else return null; }
            set { SetValue("Ask", value); }
        }

        /// <summary>
        /// ConferenceEndDate, WorkEndDate and ArrangeDate are free text, with no date parsing or
        /// ordering check.
        /// </summary>
        public string ConferenceEndDate
        {
            get { if (GetValue("ConferenceEndDate") != null && GetValue("ConferenceEndDate") != "") return GetValue("ConferenceEndDate"); else return null; }
            set { SetValue("ConferenceEndDate", value); }
        }

        public string WorkEndDate
        {
            get { if (GetValue("WorkEndDate") != null && GetValue("WorkEndDate") != "") return GetValue("WorkEndDate"); else return null; }
            set { SetValue("WorkEndDate", value); }
        }

        /// <summary>
        /// ContactImportant is a string, so no fixed set of values is enforced.
        /// </summary>
        public string ContactImportant
        {
            get { if (GetValue("ContactImportant") != null && GetValue("ContactImportant") != "") return GetValue("ContactImportant"); else return null; }
            set { SetValue("ContactImportant", value); }
        }

        public string InfoContent
        {
            get { if (GetValue("InfoContent") != null && GetValue("InfoContent") != "") return GetValue("InfoContent"); else return null; }
            set { SetValue("InfoContent", value); }
        }

        public string DocumentUrl
        {
            get { if (GetValue("DocumentUrl") != null && GetValue("DocumentUrl") != "") return GetValue("DocumentUrl"); else return null; }
            set { SetValue("DocumentUrl", value); }
        }

        public string ArrangeDate
        {
            get { if (GetValue("ArrangeDate") != null && GetValue("ArrangeDate") != "") return GetValue("ArrangeDate"); else return null; }
            set { SetValue("ArrangeDate", value); }
        }

        /// <summary>
        /// AssumeDepart and AssumeUser, like CooperDepart and CooperUser, are stored as separate
        /// entries, and nothing keeps a department and a user consistent with each other.
        /// </summary>
        public string AssumeDepart
        {
            get { if (GetValue("AssumeDepart") != null && GetValue("AssumeDepart") != "") return GetValue("AssumeDepart"); else return null; }
            set { SetValue("AssumeDepart", value); }
        }

        public string AssumeUser
        {
            get { if (GetValue("AssumeUser") != null && GetValue("AssumeUser") != "") return GetValue("AssumeUser"); else return null; }
            set { SetValue("AssumeUser", value); }
        }

        public string CooperDepart
        {
            get { if (GetValue("CooperDepart") != null && GetValue("CooperDepart") != "") return GetValue("CooperDepart"); else return null; }
            set { SetValue("CooperDepart", value); }
        }

        public string CooperUser
        {
            get { if (GetValue("CooperUser") != null && GetValue("CooperUser") != "") return GetValue("CooperUser"); else return null; }
            set { SetValue("CooperUser", value); }
        }

        public string ContactUser
        {
            get { if (GetValue("ContactUser") != null && GetValue("ContactUser") != "") return GetValue("ContactUser"); else return null; }
            set { SetValue("ContactUser", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
