/*
 * Holds one record as named string values with typed properties over it. Four properties are
 * numbers and the rest are text. Reads go through GetValue with the property's own key text.
 * Numeric properties convert with Convert.ToInt32 or Convert.ToInt64, and text properties return
 * the string as stored, except that null and empty both come back as 0 or null. Writes go through
 * SetValue, with numbers first turned into their decimal text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Corp
{
    [Serializable]
    public class TbCorpInvite : ExtensibleObjectBase
    {
        public TbCorpInvite()
        {
        }

        public TbCorpInvite(SerializationInfo info, StreamingContext context)
        {
            // .NET serialization calls this when it restores an object. Unlike the empty
            // constructor, it loads the values through the inherited Deserialize.
            Deserialize(info, context);
        }

        public int InviID
        {
            // GetValue is called up to three times per read. A stored value that is not a whole
            // number, such as "7a", makes Convert.ToInt32 throw FormatException. A value above
            // 2147483647 throws OverflowException.
            get { if (GetValue("InviID") != null && GetValue("InviID") != "") return Convert.ToInt32(GetValue("InviID")); else return 0; }
            set { SetValue("InviID", value.ToString()); }
        }

        public long CorpSID
        {
            // This is read as a 64-bit number, unlike the int InviID. A stored "3000000000"
            // converts to 3000000000 here instead of overflowing.
            get { if (GetValue("CorpSID") != null && GetValue("CorpSID") != "") return Convert.ToInt64(GetValue("CorpSID")); else return 0; }
            set { SetValue("CorpSID", value.ToString()); }
        }

        public string JobsName
        {
            // Text getters return the stored string as it is, except that "" is returned as null,
            // so callers never get an empty string from these properties.
            get { if (GetValue("JobsName") != null && GetValue("JobsName") != "") return GetValue("JobsName"); else return null; }
            set { SetValue("JobsName", value); }
        }

        public string WorkNature
        {
            get { if (GetValue("WorkNature") != null && GetValue("WorkNature") != "") return GetValue("WorkNature"); else return null; }
            set { SetValue("WorkNature", value); }
        }

        public string WorkPlace
        {
            get { if (GetValue("WorkPlace") != null && GetValue("WorkPlace") != "") return GetValue("WorkPlace"); else return null; }
            set { SetValue("WorkPlace", value); }
        }

        public int InviteNumber
        {
            get { if (GetValue("InviteNumber") != null && GetValue("InviteNumber") != "") return Convert.ToInt32(GetValue("InviteNumber")); else return 0; }
            // Setting 5 passes "5". An int's ToString never returns null, so these setters always
            // pass text. Writing 0 passes "0", which reads back as 0, the same as a missing value.
            set { SetValue("InviteNumber", value.ToString()); }
        }

        public string ReqDegree
        {
            get { if (GetValue("ReqDegree") != null && GetValue("ReqDegree") != "") return GetValue("ReqDegree"); else return null; }
            set { SetValue("ReqDegree", value); }
        }

        public string ReqLanguage
        {
            get { if (GetValue("ReqLanguage") != null && GetValue("ReqLanguage") != "") return GetValue("ReqLanguage"); else return null; }
            set { SetValue("ReqLanguage", value); }
        }

        public string ReqAge
        {
            get { if (GetValue("ReqAge") != null && GetValue("ReqAge") != "") return GetValue("ReqAge"); else return null; }
            set { SetValue("ReqAge", value); }
        }

        public string ReqSex
        {
            get { if (GetValue("ReqSex") != null && GetValue("ReqSex") != "") return GetValue("ReqSex"); else return null; }
            set { SetValue("ReqSex", value); }
        }

        public string ReqOther
        {
            get { if (GetValue("ReqOther") != null && GetValue("ReqOther") != "") return GetValue("ReqOther"); else return null; }
            set { SetValue("ReqOther", value); }
        }

        public string TreatmentMon
        {
            get { if (GetValue("TreatmentMon") != null && GetValue("TreatmentMon") != "") return GetValue("TreatmentMon"); else return null; }
            set { SetValue("TreatmentMon", value); }
        }

        public string TreatmentOther
        {
            get { if (GetValue("TreatmentOther") != null && GetValue("TreatmentOther") != "") return GetValue("TreatmentOther"); else return null; }
            set { SetValue("TreatmentOther", value); }
        }

        public string InviteWay
        {
            get { if (GetValue("InviteWay") != null && GetValue("InviteWay") != "") return GetValue("InviteWay"); else return null; }
            set { SetValue("InviteWay", value); }
        }

        public string Contact
        {
            get { if (GetValue("Contact") != null && GetValue("Contact") != "") return GetValue("Contact"); else return null; }
            set { SetValue("Contact", value); }
        }

        /// <summary>
        /// Dates are kept as raw text. The getter does no date parsing or format check.
        /// </summary>
        public string IssueDate
        {
            get { if (GetValue("IssueDate") != null && GetValue("IssueDate") != "") return GetValue("IssueDate"); else return null; }
            set { SetValue("IssueDate", value); }
        }

        public string EffectDate
        {
            get { if (GetValue("EffectDate") != null && GetValue("EffectDate") != "") return GetValue("EffectDate"); else return null; }
            set { SetValue("EffectDate", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public int KnockCount
        {
            get { if (GetValue("KnockCount") != null && GetValue("KnockCount") != "") return Convert.ToInt32(GetValue("KnockCount")); else return 0; }
            // Setting the count overwrites it with the new number's text. Nothing here increments
            // it, so a caller has to read, add and write back.
            set { SetValue("KnockCount", value.ToString()); }
        }

        public string SQLEx
        {
            // The key text inside GetValue and SetValue decides which value is read, not the
            // property name. Renaming the property leaves the stored key unchanged.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
