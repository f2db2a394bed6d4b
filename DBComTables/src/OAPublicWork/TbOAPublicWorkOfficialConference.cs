/*
 * Maps one record onto typed properties over the key/value store of ExtensibleObjectBase, using
 * each property name as its key. InfoId and Tb_WorkFlow_FlowSort_InfoId are parsed as integers and
 * read 0 when their text is null or empty. Every other property is a string returned unchanged, or
 * null when empty. Setters write integers through ToString and strings as given, so a write
 * followed by a read returns the same value, apart from "" coming back as null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.OAPublicWork
{
    [Serializable]
    public class TbOAPublicWorkOfficialConference : ExtensibleObjectBase
    {
        public TbOAPublicWorkOfficialConference()
        {
        }

        /// <summary>
        /// Refills the stored values from serialized data by calling the base Deserialize.
        /// </summary>
        public TbOAPublicWorkOfficialConference(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int InfoId
        {
            // Stored text "104" reads as 104. A missing or empty value gives 0, and non-numeric
            // text throws FormatException.
            get { if (GetValue("InfoId") != null && GetValue("InfoId") != "") return Convert.ToInt32(GetValue("InfoId")); else return 0; }
            set { SetValue("InfoId", value.ToString()); }
        }

        public int Tb_WorkFlow_FlowSort_InfoId
        {
            // Holds an integer reference under a key name shared with the other classes in this
            // namespace. 0 stands for either an unset value or a stored zero.
            get { if (GetValue("Tb_WorkFlow_FlowSort_InfoId") != null && GetValue("Tb_WorkFlow_FlowSort_InfoId") != "") return Convert.ToInt32(GetValue("Tb_WorkFlow_FlowSort_InfoId")); else return 0; }
            set { SetValue("Tb_WorkFlow_FlowSort_InfoId", value.ToString()); }
        }

        public string ConferenceName
        {
            get { if (GetValue("ConferenceName") != null && GetValue("ConferenceName") != "") return GetValue("ConferenceName"); else return null; }
            set { SetValue("ConferenceName", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        public string ConferenceCode
        {
            get { if (GetValue("ConferenceCode") != null && GetValue("ConferenceCode") != "") return GetValue("ConferenceCode"); else return null; }
            set { SetValue("ConferenceCode", value); }
        }

        public string ConferenceTitle
        {
            get { if (GetValue("ConferenceTitle") != null && GetValue("ConferenceTitle") != "") return GetValue("ConferenceTitle"); else return null; }
            set { SetValue("ConferenceTitle", value); }
        }

        public string ConferenceExplain
        {
            get { if (GetValue("ConferenceExplain") != null && GetValue("ConferenceExplain") != "") return GetValue("ConferenceExplain"); else return null; }
            set { SetValue("ConferenceExplain", value); }
        }

        public string StartDate
        {
            get { if (GetValue("StartDate") != null && GetValue("StartDate") != "") return GetValue("StartDate"); else return null; }
            // StartDate and EndDate are plain text, with no date parsing or ordering check between
            // them.
            set { SetValue("StartDate", value); }
        }

        public string EndDate
        {
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        public string Moderator
        {
            get { if (GetValue("Moderator") != null && GetValue("Moderator") != "") return GetValue("Moderator"); else return null; }
            set { SetValue("Moderator", value); }
        }

        public string Convenor
        {
            get { if (GetValue("Convenor") != null && GetValue("Convenor") != "") return GetValue("Convenor"); else return null; }
            set { SetValue("Convenor", value); }
        }

        public string ConferenceList
        {
            get { if (GetValue("ConferenceList") != null && GetValue("ConferenceList") != "") return GetValue("ConferenceList"); else return null; }
            // ConferenceList is a single string. Its internal format is left entirely to the code
            // that writes it.
            set { SetValue("ConferenceList", value); }
        }

        public string DraftingUser
        {
            get { if (GetValue("DraftingUser") != null && GetValue("DraftingUser") != "") return GetValue("DraftingUser"); else return null; }
            set { SetValue("DraftingUser", value); }
        }

        public string DocumentUrl
        {
            get { if (GetValue("DocumentUrl") != null && GetValue("DocumentUrl") != "") return GetValue("DocumentUrl"); else return null; }
            set { SetValue("DocumentUrl", value); }
        }

        public string ConferencePlace
        {
            get { if (GetValue("ConferencePlace") != null && GetValue("ConferencePlace") != "") return GetValue("ConferencePlace"); else return null; }
            set { SetValue("ConferencePlace", value); }
        }

        public string ConferenceContent
        {
            get { if (GetValue("ConferenceContent") != null && GetValue("ConferenceContent") != "") return GetValue("ConferenceContent"); else return null; }
            set { SetValue("ConferenceContent", value); }
        }

        public string ConferenceAsk
        {
            get { if (GetValue("ConferenceAsk") != null && GetValue("ConferenceAsk") != "") return GetValue("ConferenceAsk"); else return null; }
            set { SetValue("ConferenceAsk", value); }
        }

        public string ConferenceDepart
        {
            get { if (GetValue("ConferenceDepart") != null && GetValue("ConferenceDepart") != "") return GetValue("ConferenceDepart"); else return null; }
            set { SetValue("ConferenceDepart", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            // Stored under "SQLEx". Assigning null or "" makes the getter return null.
            set { SetValue("SQLEx", value); }
        }
    }
}
