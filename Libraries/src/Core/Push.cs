/*
 * Names the push commands and looks up push credentials per company. PushCommand holds each
 * command code as a constant, and CommandNameDict maps every code to its display name, so a new
 * command needs both a constant and a dictionary entry. Push reads three settings, preferring a
 * company-suffixed key over the shared one. It then reports whether enough of them exist for a
 * push to be made.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 推送命令（PushModel.Command）与其名称（PushModel.CommandName）
    /// </summary>
    public static class PushCommand
    {
        /// <summary>
        /// Each constant's value equals its own name; this string is the command code carried by a
        /// push.
        /// </summary>
        public const string FEES_SPORADIC = "FEES_SPORADIC";
        public const string INCIDENT_ACCEPT = "INCIDENT_ACCEPT";
        public const string INCIDENT_APPLY_ASSIST = "INCIDENT_APPLY_ASSIST";
        public const string INCIDENT_APPLY_DELAY = "INCIDENT_APPLY_DELAY";
        public const string INCIDENT_APPLY_UNNORMAL_CLOSE = "INCIDENT_APPLY_UNNORMAL_CLOSE";
        public const string INCIDENT_ASSIGN = "INCIDENT_ASSIGN";
        public const string INCIDENT_CLOSED = "INCIDENT_CLOSED";
        public const string INCIDENT_END = "INCIDENT_END";
        public const string INCIDENT_PROCESSING = "INCIDENT_PROCESSING";
        public const string INCIDENT_SNATCH = "INCIDENT_SNATCH";
        public const string INCIDENT_SNATCH_ASSIGN = "INCIDENT_SNATCH_ASSIGN";
        public const string INCIDENT_TRANSMIT = "INCIDENT_TRANSMIT";
        public const string INCIDENT_URGING = "INCIDENT_URGING";
        public const string NEWS_COMMUNITY = "NEWS_COMMUNITY";
        public const string QUALITY_TEMPLATE_AUDITED = "QUALITY_TEMPLATE_AUDITED";
        public const string QUALITY_TEMPLATE_SAVE = "QUALITY_TEMPLATE_SAVE";
        public const string QUALITY_VERIFICATION_RECTIFICATION_ACCEPTED = "QUALITY_VERIFICATION_RECTIFICATION_ACCEPTED";
        public const string QUALITY_VERIFICATION_RECTIFICATION_COMPLETED = "QUALITY_VERIFICATION_RECTIFICATION_COMPLETED";
        public const string QUALITY_VERIFICATION_REPORT_AUDITED = "QUALITY_VERIFICATION_REPORT_AUDITED";
        public const string QUALITY_VERIFICATION_REPORT_SAVE = "QUALITY_VERIFICATION_REPORT_SAVE";

        /// <summary>
        /// The keys are the constants above. Looking up an unlisted code with the indexer throws
        /// KeyNotFoundException, so TryGetValue suits codes that come from input.
        /// </summary>
        public static readonly Dictionary<string, string> CommandNameDict = new Dictionary<string, string>
        {
            { FEES_SPORADIC, "费用推送" },
            { INCIDENT_ACCEPT, "报事受理" },
            { INCIDENT_APPLY_ASSIST, "报事申请协助" },
            { INCIDENT_APPLY_DELAY, "报事申请延期" },
            { INCIDENT_APPLY_UNNORMAL_CLOSE, "报事申请非正常关闭" },
            { INCIDENT_ASSIGN, "报事分派" },
            { INCIDENT_CLOSED, "报事关闭" },
            { INCIDENT_END, "报事完成" },
            { INCIDENT_PROCESSING, "报事处理" },
            { INCIDENT_SNATCH, "报事抢单" },
            { INCIDENT_SNATCH_ASSIGN, "报事抢单分派" },
            { INCIDENT_TRANSMIT, "报事转发" },
            { INCIDENT_URGING, "报事催办" },
            { NEWS_COMMUNITY, "社区资讯" },
            { QUALITY_TEMPLATE_AUDITED, "品质核查模板审核" },
            { QUALITY_TEMPLATE_SAVE, "品质核查模板保存" },
            { QUALITY_VERIFICATION_RECTIFICATION_ACCEPTED, "品质核查整改验收" },
            { QUALITY_VERIFICATION_RECTIFICATION_COMPLETED, "品质核查整改完成" },
            { QUALITY_VERIFICATION_REPORT_AUDITED, "品质核查报告审核" },
            { QUALITY_VERIFICATION_REPORT_SAVE, "品质核查报告保存" },
        };
    }

    /// <summary>
    /// 推送密钥：Web.config appSettings 的 PushCommunicationSecretKey / PushAppKey / PushMasterSecret
    /// （业主端 isOwnerApp=true 时读 OwnerPush 开头的同名键），可按公司加后缀 _&lt;corpId&gt;；没有键时不推送（false）
    /// </summary>
    public static class Push
    {
        public static bool GetAppKeyAndAppSecret(string connStr, string corpId, out string communicationSecretKey, out string appKey, out string masterSecret, bool isOwnerApp = false)
        {
            // The prefix selects the owner-app key set, for example OwnerPushAppKey instead of
            // PushAppKey.
            string prefix = isOwnerApp ? "OwnerPush" : "Push";
            communicationSecretKey = Setting(prefix + "CommunicationSecretKey", corpId);
            appKey = Setting(prefix + "AppKey", corpId);
            masterSecret = Setting(prefix + "MasterSecret", corpId);
            // Only the app key and the master secret decide the result; the communication key may
            // be empty and is still returned through its out parameter.
            return !string.IsNullOrEmpty(appKey) && !string.IsNullOrEmpty(masterSecret);
        }

        private static string Setting(string key, string corpId)
        {
            // For example, key PushAppKey with corp 1001 first reads PushAppKey_1001, and if that
            // gives an empty string it falls back to PushAppKey. A null corpId leaves only the
            // trailing underscore as the suffix.
            string v = Global_Fun.AppWebSettings(key + "_" + corpId);
            return v != "" ? v : Global_Fun.AppWebSettings(key);
        }
    }
}
