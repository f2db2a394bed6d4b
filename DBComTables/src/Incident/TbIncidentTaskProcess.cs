/*
 * Holds one processing record as named text values in the ExtensibleObjectBase store, each
 * property mapped to a fixed key through GetValue and SetValue. Every property here is a string,
 * and none is converted. Each getter returns the stored text, or null when it is null or "". Each
 * setter passes the value to SetValue as given. Nothing checks formats or ties fields together, so
 * dates, flags, counts and matching user and code pairs are left for callers to keep consistent.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Incident
{
    [Serializable]
    public class TbIncidentTaskProcess : ExtensibleObjectBase
    {
        /// <summary>
        /// Builds an object with no values of its own. Any key the base store holds no text for
        /// reads back as null through these getters.
        /// </summary>
        public TbIncidentTaskProcess()
        {
        }

        /// <summary>
        /// Fills the base store from serialized data. Afterwards each property returns the text
        /// saved under its key, with "" still mapped to null.
        /// </summary>
        public TbIncidentTaskProcess(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// The key string, not the property name, picks the stored value. Renaming the property
        /// keeps the data, but editing the quoted key reads a different entry.
        /// </summary>
        public string TaskCode
        {
            // Calls GetValue up to three times with the same key: once for the null test, once for
            // the "" test and once for the return.
            get { if (GetValue("TaskCode") != null && GetValue("TaskCode") != "") return GetValue("TaskCode"); else return null; }
            // Stores value unchanged. Both null and "" are accepted, and both read back as null
            // through the getter above.
            set { SetValue("TaskCode", value); }
        }

        /// <summary>
        /// InfoType is free text. No list of allowed values is enforced here.
        /// </summary>
        public string InfoType
        {
            get { if (GetValue("InfoType") != null && GetValue("InfoType") != "") return GetValue("InfoType"); else return null; }
            set { SetValue("InfoType", value); }
        }

        /// <summary>
        /// ProcessCode is a plain text key value. Nothing here generates it or checks that it is
        /// unique.
        /// </summary>
        public string ProcessCode
        {
            get { if (GetValue("ProcessCode") != null && GetValue("ProcessCode") != "") return GetValue("ProcessCode"); else return null; }
            set { SetValue("ProcessCode", value); }
        }

        /// <summary>
        /// The key is spelled "BussType" exactly as written. Any code reading this entry directly
        /// must use the same spelling.
        /// </summary>
        public string BussType
        {
            get { if (GetValue("BussType") != null && GetValue("BussType") != "") return GetValue("BussType"); else return null; }
            set { SetValue("BussType", value); }
        }

        /// <summary>
        /// Long content is stored whole, and this class applies no length limit.
        /// </summary>
        public string ProcessContent
        {
            get { if (GetValue("ProcessContent") != null && GetValue("ProcessContent") != "") return GetValue("ProcessContent"); else return null; }
            set { SetValue("ProcessContent", value); }
        }

        /// <summary>
        /// The date is kept as text and never parsed here. "2020-13-45" would be stored and
        /// returned unchanged, while "" reads back as null.
        /// </summary>
        public string ProcessDate
        {
            get { if (GetValue("ProcessDate") != null && GetValue("ProcessDate") != "") return GetValue("ProcessDate"); else return null; }
            set { SetValue("ProcessDate", value); }
        }

        /// <summary>
        /// VisitDate is handled the same way as ProcessDate: whatever text is set is returned, so
        /// callers must agree on its format.
        /// </summary>
        public string VisitDate
        {
            get { if (GetValue("VisitDate") != null && GetValue("VisitDate") != "") return GetValue("VisitDate"); else return null; }
            set { SetValue("VisitDate", value); }
        }

        /// <summary>
        /// VisitedUser and VisitUser further down use different keys. A value set through one is
        /// not visible through the other.
        /// </summary>
        public string VisitedUser
        {
            get { if (GetValue("VisitedUser") != null && GetValue("VisitedUser") != "") return GetValue("VisitedUser"); else return null; }
            set { SetValue("VisitedUser", value); }
        }

        /// <summary>
        /// ProcessUser is independent of VisitedUser and VisitUser. Setting it does not change
        /// either of them.
        /// </summary>
        public string ProcessUser
        {
            get { if (GetValue("ProcessUser") != null && GetValue("ProcessUser") != "") return GetValue("ProcessUser"); else return null; }
            set { SetValue("ProcessUser", value); }
        }

        /// <summary>
        /// The key is spelled "VisiteExitType", and the store only matches that exact text.
        /// "VisitExitType" would be a separate, empty entry.
        /// </summary>
        public string VisiteExitType
        {
            get { if (GetValue("VisiteExitType") != null && GetValue("VisiteExitType") != "") return GetValue("VisiteExitType"); else return null; }
            set { SetValue("VisiteExitType", value); }
        }

        /// <summary>
        /// The memo is returned as stored. Whitespace-only text such as " " is not "", so it comes
        /// back as " " rather than null.
        /// </summary>
        public string VisiteMemo
        {
            get { if (GetValue("VisiteMemo") != null && GetValue("VisiteMemo") != "") return GetValue("VisiteMemo"); else return null; }
            set { SetValue("VisiteMemo", value); }
        }

        /// <summary>
        /// LitigationStartDate is also unparsed text. A comparison with another date here would be
        /// a string comparison unless the caller parses it first.
        /// </summary>
        public string LitigationStartDate
        {
            get { if (GetValue("LitigationStartDate") != null && GetValue("LitigationStartDate") != "") return GetValue("LitigationStartDate"); else return null; }
            set { SetValue("LitigationStartDate", value); }
        }

        /// <summary>
        /// LitigationMemo follows the same text rules as VisiteMemo: only null or "" read as null.
        /// </summary>
        public string LitigationMemo
        {
            get { if (GetValue("LitigationMemo") != null && GetValue("LitigationMemo") != "") return GetValue("LitigationMemo"); else return null; }
            set { SetValue("LitigationMemo", value); }
        }

        /// <summary>
        /// NetAddr is stored as given. Nothing here validates its form.
        /// </summary>
        public string NetAddr
        {
            get { if (GetValue("NetAddr") != null && GetValue("NetAddr") != "") return GetValue("NetAddr"); else return null; }
            set { SetValue("NetAddr", value); }
        }

        /// <summary>
        /// The document list is one text value. Any separator inside it is the caller's convention,
        /// not something split here.
        /// </summary>
        public string LitigationDocs
        {
            get { if (GetValue("LitigationDocs") != null && GetValue("LitigationDocs") != "") return GetValue("LitigationDocs"); else return null; }
            set { SetValue("LitigationDocs", value); }
        }

        /// <summary>
        /// LitigationNoticeUser and LitigationNoticeUserCode below are separate keys. Setting one
        /// leaves the other as it was.
        /// </summary>
        public string LitigationNoticeUser
        {
            get { if (GetValue("LitigationNoticeUser") != null && GetValue("LitigationNoticeUser") != "") return GetValue("LitigationNoticeUser"); else return null; }
            set { SetValue("LitigationNoticeUser", value); }
        }

        /// <summary>
        /// Keeping this code in step with LitigationNoticeUser is up to the caller. Clearing one
        /// with "" does not clear the other.
        /// </summary>
        public string LitigationNoticeUserCode
        {
            get { if (GetValue("LitigationNoticeUserCode") != null && GetValue("LitigationNoticeUserCode") != "") return GetValue("LitigationNoticeUserCode"); else return null; }
            set { SetValue("LitigationNoticeUserCode", value); }
        }

        /// <summary>
        /// NegotiationNoticeSys is plain text. No flag or number conversion is applied.
        /// </summary>
        public string NegotiationNoticeSys
        {
            get { if (GetValue("NegotiationNoticeSys") != null && GetValue("NegotiationNoticeSys") != "") return GetValue("NegotiationNoticeSys"); else return null; }
            set { SetValue("NegotiationNoticeSys", value); }
        }

        /// <summary>
        /// NegotiationNoticeMsg is returned verbatim. An empty message reads null, so callers
        /// printing it should handle null.
        /// </summary>
        public string NegotiationNoticeMsg
        {
            get { if (GetValue("NegotiationNoticeMsg") != null && GetValue("NegotiationNoticeMsg") != "") return GetValue("NegotiationNoticeMsg"); else return null; }
            set { SetValue("NegotiationNoticeMsg", value); }
        }

        /// <summary>
        /// LitigationStartUser is a separate key from LitigationNoticeUser, even though both hold
        /// user text.
        /// </summary>
        public string LitigationStartUser
        {
            get { if (GetValue("LitigationStartUser") != null && GetValue("LitigationStartUser") != "") return GetValue("LitigationStartUser"); else return null; }
            set { SetValue("LitigationStartUser", value); }
        }

        /// <summary>
        /// TaskLevelCode is kept as text under its own key. Nothing here looks it up in another
        /// table.
        /// </summary>
        public string TaskLevelCode
        {
            get { if (GetValue("TaskLevelCode") != null && GetValue("TaskLevelCode") != "") return GetValue("TaskLevelCode"); else return null; }
            set { SetValue("TaskLevelCode", value); }
        }

        /// <summary>
        /// Negotiation and NegotiationCode below are separate keys. This class does not copy either
        /// one into the other.
        /// </summary>
        public string Negotiation
        {
            get { if (GetValue("Negotiation") != null && GetValue("Negotiation") != "") return GetValue("Negotiation"); else return null; }
            set { SetValue("Negotiation", value); }
        }

        /// <summary>
        /// CC and CCCode below are independent entries. Setting CC to "" reads back null here but
        /// leaves CCCode unchanged.
        /// </summary>
        public string CC
        {
            get { if (GetValue("CC") != null && GetValue("CC") != "") return GetValue("CC"); else return null; }
            set { SetValue("CC", value); }
        }

        /// <summary>
        /// NegotiationContent is stored whole. As with the other text, null and "" are
        /// indistinguishable on read.
        /// </summary>
        public string NegotiationContent
        {
            get { if (GetValue("NegotiationContent") != null && GetValue("NegotiationContent") != "") return GetValue("NegotiationContent"); else return null; }
            set { SetValue("NegotiationContent", value); }
        }

        /// <summary>
        /// NegotiationDocs is a single text value, handled like LitigationDocs.
        /// </summary>
        public string NegotiationDocs
        {
            get { if (GetValue("NegotiationDocs") != null && GetValue("NegotiationDocs") != "") return GetValue("NegotiationDocs"); else return null; }
            set { SetValue("NegotiationDocs", value); }
        }

        /// <summary>
        /// NegotiationScope is free text. No list of allowed values is enforced here.
        /// </summary>
        public string NegotiationScope
        {
            get { if (GetValue("NegotiationScope") != null && GetValue("NegotiationScope") != "") return GetValue("NegotiationScope"); else return null; }
            set { SetValue("NegotiationScope", value); }
        }

        /// <summary>
        /// NegotiationNoticeUser pairs by name with NegotiationNoticeUserCode, but the two are
        /// stored and cleared separately.
        /// </summary>
        public string NegotiationNoticeUser
        {
            get { if (GetValue("NegotiationNoticeUser") != null && GetValue("NegotiationNoticeUser") != "") return GetValue("NegotiationNoticeUser"); else return null; }
            set { SetValue("NegotiationNoticeUser", value); }
        }

        /// <summary>
        /// NegotiationStartUser is kept apart from NegotiationNoticeUser under its own key.
        /// </summary>
        public string NegotiationStartUser
        {
            get { if (GetValue("NegotiationStartUser") != null && GetValue("NegotiationStartUser") != "") return GetValue("NegotiationStartUser"); else return null; }
            set { SetValue("NegotiationStartUser", value); }
        }

        /// <summary>
        /// NegotiationStartDate is unparsed date text, with the same rules as the other date
        /// properties.
        /// </summary>
        public string NegotiationStartDate
        {
            get { if (GetValue("NegotiationStartDate") != null && GetValue("NegotiationStartDate") != "") return GetValue("NegotiationStartDate"); else return null; }
            set { SetValue("NegotiationStartDate", value); }
        }

        /// <summary>
        /// NegotiationCode is read and written only as text. Nothing here assigns or checks it.
        /// </summary>
        public string NegotiationCode
        {
            get { if (GetValue("NegotiationCode") != null && GetValue("NegotiationCode") != "") return GetValue("NegotiationCode"); else return null; }
            set { SetValue("NegotiationCode", value); }
        }

        /// <summary>
        /// CCCode is set independently of CC, so one can be null while the other holds text.
        /// </summary>
        public string CCCode
        {
            get { if (GetValue("CCCode") != null && GetValue("CCCode") != "") return GetValue("CCCode"); else return null; }
            set { SetValue("CCCode", value); }
        }

        /// <summary>
        /// NegotiationNoticeUserCode is not derived from NegotiationNoticeUser. Each must be set on
        /// its own.
        /// </summary>
        public string NegotiationNoticeUserCode
        {
            get { if (GetValue("NegotiationNoticeUserCode") != null && GetValue("NegotiationNoticeUserCode") != "") return GetValue("NegotiationNoticeUserCode"); else return null; }
            set { SetValue("NegotiationNoticeUserCode", value); }
        }

        /// <summary>
        /// VisitUser uses the key "VisitUser", which is distinct from "VisitedUser" above.
        /// </summary>
        public string VisitUser
        {
            get { if (GetValue("VisitUser") != null && GetValue("VisitUser") != "") return GetValue("VisitUser"); else return null; }
            set { SetValue("VisitUser", value); }
        }

        /// <summary>
        /// The flag is stored as text, not bool. "1" or "true" is returned exactly as set, and an
        /// unset flag reads null rather than false.
        /// </summary>
        public string VisiteIsTimely
        {
            get { if (GetValue("VisiteIsTimely") != null && GetValue("VisiteIsTimely") != "") return GetValue("VisiteIsTimely"); else return null; }
            set { SetValue("VisiteIsTimely", value); }
        }

        /// <summary>
        /// VisiteIsSolve is handled like VisiteIsTimely. Callers must interpret the text and treat
        /// null as not set.
        /// </summary>
        public string VisiteIsSolve
        {
            get { if (GetValue("VisiteIsSolve") != null && GetValue("VisiteIsSolve") != "") return GetValue("VisiteIsSolve"); else return null; }
            set { SetValue("VisiteIsSolve", value); }
        }

        /// <summary>
        /// VisiteIsCharge follows the same text-flag rules. Nothing here converts it to a number or
        /// bool.
        /// </summary>
        public string VisiteIsCharge
        {
            get { if (GetValue("VisiteIsCharge") != null && GetValue("VisiteIsCharge") != "") return GetValue("VisiteIsCharge"); else return null; }
            set { SetValue("VisiteIsCharge", value); }
        }

        /// <summary>
        /// VisiteEvaluation is free text, returned as stored.
        /// </summary>
        public string VisiteEvaluation
        {
            get { if (GetValue("VisiteEvaluation") != null && GetValue("VisiteEvaluation") != "") return GetValue("VisiteEvaluation"); else return null; }
            set { SetValue("VisiteEvaluation", value); }
        }

        /// <summary>
        /// VisiteSuggest is free text. An empty suggestion reads as null.
        /// </summary>
        public string VisiteSuggest
        {
            get { if (GetValue("VisiteSuggest") != null && GetValue("VisiteSuggest") != "") return GetValue("VisiteSuggest"); else return null; }
            set { SetValue("VisiteSuggest", value); }
        }

        /// <summary>
        /// ProcessDocs is one text value, with any inner format left to the caller.
        /// </summary>
        public string ProcessDocs
        {
            get { if (GetValue("ProcessDocs") != null && GetValue("ProcessDocs") != "") return GetValue("ProcessDocs"); else return null; }
            set { SetValue("ProcessDocs", value); }
        }

        /// <summary>
        /// The key "RepeatIncidnetDate" must stay spelled exactly as written to reach the same
        /// stored entry. The value is unparsed date text.
        /// </summary>
        public string RepeatIncidnetDate
        {
            get { if (GetValue("RepeatIncidnetDate") != null && GetValue("RepeatIncidnetDate") != "") return GetValue("RepeatIncidnetDate"); else return null; }
            set { SetValue("RepeatIncidnetDate", value); }
        }

        /// <summary>
        /// RemindersContent is returned as set, and "" reads back as null.
        /// </summary>
        public string RemindersContent
        {
            get { if (GetValue("RemindersContent") != null && GetValue("RemindersContent") != "") return GetValue("RemindersContent"); else return null; }
            set { SetValue("RemindersContent", value); }
        }

        /// <summary>
        /// RemindersDocs is a single text value, like the other document properties.
        /// </summary>
        public string RemindersDocs
        {
            get { if (GetValue("RemindersDocs") != null && GetValue("RemindersDocs") != "") return GetValue("RemindersDocs"); else return null; }
            set { SetValue("RemindersDocs", value); }
        }

        /// <summary>
        /// RemindersNoticeMethod is free text. No set of methods is checked here.
        /// </summary>
        public string RemindersNoticeMethod
        {
            get { if (GetValue("RemindersNoticeMethod") != null && GetValue("RemindersNoticeMethod") != "") return GetValue("RemindersNoticeMethod"); else return null; }
            set { SetValue("RemindersNoticeMethod", value); }
        }

        /// <summary>
        /// RemindersNoticeUser and RemindersUser below are separate keys with no link between them.
        /// </summary>
        public string RemindersNoticeUser
        {
            get { if (GetValue("RemindersNoticeUser") != null && GetValue("RemindersNoticeUser") != "") return GetValue("RemindersNoticeUser"); else return null; }
            set { SetValue("RemindersNoticeUser", value); }
        }

        /// <summary>
        /// RemindersUser is set independently of RemindersNoticeUser.
        /// </summary>
        public string RemindersUser
        {
            get { if (GetValue("RemindersUser") != null && GetValue("RemindersUser") != "") return GetValue("RemindersUser"); else return null; }
            set { SetValue("RemindersUser", value); }
        }

        /// <summary>
        /// RemindersDate is unparsed text, handled like the other date properties.
        /// </summary>
        public string RemindersDate
        {
            get { if (GetValue("RemindersDate") != null && GetValue("RemindersDate") != "") return GetValue("RemindersDate"); else return null; }
            set { SetValue("RemindersDate", value); }
        }

        /// <summary>
        /// LiableCompanyCode is plain text under its own key.
        /// </summary>
        public string LiableCompanyCode
        {
            get { if (GetValue("LiableCompanyCode") != null && GetValue("LiableCompanyCode") != "") return GetValue("LiableCompanyCode"); else return null; }
            set { SetValue("LiableCompanyCode", value); }
        }

        /// <summary>
        /// The key name matches TbIncidentThreeCompany.ThreeCompanyCode, but the two objects are
        /// separate. Matching the values is left to callers.
        /// </summary>
        public string ThreeCompanyCode
        {
            get { if (GetValue("ThreeCompanyCode") != null && GetValue("ThreeCompanyCode") != "") return GetValue("ThreeCompanyCode"); else return null; }
            set { SetValue("ThreeCompanyCode", value); }
        }

        /// <summary>
        /// UpgradeType is free text, returned as stored.
        /// </summary>
        public string UpgradeType
        {
            get { if (GetValue("UpgradeType") != null && GetValue("UpgradeType") != "") return GetValue("UpgradeType"); else return null; }
            set { SetValue("UpgradeType", value); }
        }

        /// <summary>
        /// LitigationNotice is a separate key from LitigationNoticeUser and
        /// LitigationNoticeUserCode.
        /// </summary>
        public string LitigationNotice
        {
            get { if (GetValue("LitigationNotice") != null && GetValue("LitigationNotice") != "") return GetValue("LitigationNotice"); else return null; }
            set { SetValue("LitigationNotice", value); }
        }

        /// <summary>
        /// TimeOutRemark is free text. An empty remark reads null.
        /// </summary>
        public string TimeOutRemark
        {
            get { if (GetValue("TimeOutRemark") != null && GetValue("TimeOutRemark") != "") return GetValue("TimeOutRemark"); else return null; }
            set { SetValue("TimeOutRemark", value); }
        }

        /// <summary>
        /// NoticeRange is kept as text. Any range format inside it is not parsed here.
        /// </summary>
        public string NoticeRange
        {
            get { if (GetValue("NoticeRange") != null && GetValue("NoticeRange") != "") return GetValue("NoticeRange"); else return null; }
            set { SetValue("NoticeRange", value); }
        }

        /// <summary>
        /// ReporterMan is plain text under its own key.
        /// </summary>
        public string ReporterMan
        {
            get { if (GetValue("ReporterMan") != null && GetValue("ReporterMan") != "") return GetValue("ReporterMan"); else return null; }
            set { SetValue("ReporterMan", value); }
        }

        /// <summary>
        /// ReporterDate is unparsed date text. An empty value reads null, not a default date.
        /// </summary>
        public string ReporterDate
        {
            get { if (GetValue("ReporterDate") != null && GetValue("ReporterDate") != "") return GetValue("ReporterDate"); else return null; }
            set { SetValue("ReporterDate", value); }
        }

        /// <summary>
        /// The key is "ReplayContent" exactly. Code using another spelling reaches a different
        /// entry.
        /// </summary>
        public string ReplayContent
        {
            get { if (GetValue("ReplayContent") != null && GetValue("ReplayContent") != "") return GetValue("ReplayContent"); else return null; }
            set { SetValue("ReplayContent", value); }
        }

        /// <summary>
        /// ReplayCount is text here, unlike the int ReplyCount of TbIncidentTaskReply. "5" stays
        /// "5", "abc" is accepted, and an unset count reads null rather than 0.
        /// </summary>
        public string ReplayCount
        {
            get { if (GetValue("ReplayCount") != null && GetValue("ReplayCount") != "") return GetValue("ReplayCount"); else return null; }
            set { SetValue("ReplayCount", value); }
        }

        /// <summary>
        /// SQLEx is stored under its own key like any other value. This class never reads it
        /// itself.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
