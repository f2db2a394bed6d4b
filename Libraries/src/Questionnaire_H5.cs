/*
 * Drives a mobile follow-up questionnaire for property repair incidents: it expands short URL
 * keys, builds the currently published questionnaire, reports whether a visit is already settled,
 * and stores a submission. GetQuestionnaire, Checksubmitted and SaveQuestionnaire read community,
 * incident, room and customer ids from a DES-decrypted "encryptParams" JSON value. All queries use
 * the one connection string loaded by the static constructor. GetQPID picks the active
 * questionnaire, and each of those three methods stops early when it returns 0. On save, a first
 * answer of "否" reopens the incident and stores no answers; otherwise the answers and a reply row
 * are written in one transaction, followed by an extra incident for a poor rating and an incident
 * status update.
 */
namespace Libraries
{

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;

    using BusinessRule;
    using Common;
    using Dapper;
    using DBComTables.TELTEVIA;
    using ELBELIA.DBUtility;
    using Newtonsoft.Json.Linq;

    using VelneRo = BusinessRule.VelneRo;

    /// <summary>
    /// Instances hold no state of their own; the connection string and the lock are static, so
    /// every instance shares them.
    /// </summary>
    public class Questionnaire_H5
    {
        #region 常量字段

        /// <summary>
        /// 问题类别
        /// </summary>
        private const string QUESTIONAIRE_TYPE = "地产维修";

        /// <summary>
        /// 问卷名
        /// </summary>
        private const string QPTITLE = "金辉集团维修即时回访调查表";

        #endregion

        #region 参数

        /// <summary>
        /// Assigned once in the static constructor and shared by every query in the class.
        /// </summary>
        private static readonly string _connStr;

        /// <summary>
        /// 对象锁
        /// </summary>
        private static object _locker;

        #endregion

        #region 构造方法

        /// <summary>
        /// Runs once, before the first use of the class; if GetConnStr throws, the type initializer
        /// fails and every later use of the class throws as well.
        /// </summary>
        static Questionnaire_H5()
        {
            // The lock must exist before SaveQuestionnaire can run, which the static constructor
            // guarantees.
            _locker = new object();
            var busRule = new VelneRo();
            _connStr = busRule.GetConnStr("1329");
        }

        #endregion

        #region 声明公开方法

        /// <summary>
        /// 解析短 URL
        /// </summary>
        /// <param name="jObject">{urlKey: urlKey}</param>
        /// <returns></returns>
        public string ParseUrl(JObject jObject)
        {
            // A leading '?' is trimmed so a raw query string is accepted; for example "?aB3"
            // becomes "aB3". An empty key returns an empty string without any lookup.
            var urlKey = jObject.GetPropertyValue("urlKey").TrimStart('?');
            if (urlKey.IsNullOrEmpty()) return string.Empty;

            // The key is read as a base-62 number and turned into a 64-bit id, which is the key
            // ShortUrl uses to find the full URL.
            var id = new SixtyTwoScale(urlKey).ToInt64();
            var longUrl = new ShortUrl().GetFullUrlById(id);
            return longUrl;
        }

        /// <summary>
        /// 获取问卷
        /// </summary>
        /// <param name="jObject">jObject</param>
        /// <returns></returns>
        public string GetQuestionnaire(JObject jObject)
        {
            // The decrypted JSON supplies CommId and IncidentId, which are used right away for the
            // header fields below.
            var encryptParams = jObject.GetPropertyValue("encryptParams").DESDecrypt().FromJson<EncryptParams>();

            // The default response is built before the questionnaire lookup. The client therefore
            // always receives the community and incident header, a default first question with "是"
            // preselected, and an empty question list, even when nothing is published.
            var result = new
                             {
                                 OrganComm = GetCommunityById(encryptParams.CommId),
                                 IncidentNum = GetIncidentNumById(encryptParams.IncidentId),
                                 FristQuestionContent = "您报修的问题是否已经完成维修？",
                                 FristAnwerValue = "是",
                                 Questionnaires = new JArray()
                             }.ToJObject();

            var qpId = GetQPID();
            // GetQPID returns 0 when no questionnaire is currently published, so the defaults are
            // returned as a success.
            if (qpId == 0) return DResult.Success(result);

            DataTable qpTable;
            using (IDbConnection conn = new SqlConnection(_connStr))
            {
                // Each question is joined to its answer rows and given a display type. A
                // single-choice question whose fixed options are the five satisfaction levels
                // becomes "评分题"; one with a free-input option becomes "自由输入"; anything else keeps
                // its stored type. GROUP BY folds the answer rows back to one row per question and
                // derived type, so a question whose answers fall into two branches yields two
                // rows. "引申题" questions are excluded, and rows are ordered by QPQWHiddenSort.
                const string sql = @"
                SELECT a.QPQWID,
                       a.QPQWNum,
                       CASE
                           WHEN a.QPQWQuestionSelType = '单选题' AND b.QPQAType = '固定选项' AND b.QPQAContent IN ( '非常不满意', '不满意', '一般', '满意', '非常满意' ) THEN '评分题'
                           WHEN a.QPQWQuestionSelType = '单选题' AND b.QPQAType = '自由输入' THEN '自由输入'
                           ELSE a.QPQWQuestionSelType
                       END AS QPQWQuestionSelType,
                       a.QPQWName
                FROM dbo.tb_hspr_QuestionnairePublishQWarehouse AS a
                     LEFT JOIN dbo.tb_hspr_QuestionnairePublishQAnswer AS b ON CONVERT(INT, b.QPQAQPQWID) = a.QPQWID
                WHERE 1 = 1
                      AND a.QPQWQuPublishID = @qpId
                      AND QPQWQuestionType <> '引申题'
                GROUP BY a.QPQWID,
                         a.QPQWNum,
                         CASE
                             WHEN a.QPQWQuestionSelType = '单选题' AND b.QPQAType = '固定选项' AND b.QPQAContent IN ( '非常不满意', '不满意', '一般', '满意', '非常满意' ) THEN '评分题'
                             WHEN a.QPQWQuestionSelType = '单选题' AND b.QPQAType = '自由输入' THEN '自由输入'
                             ELSE a.QPQWQuestionSelType
                         END,
                         a.QPQWName,
                         QPQWHiddenSort
                ORDER BY QPQWHiddenSort";
                qpTable = conn.ExecuteReader(sql, new { qpId }).ToDataSet().Tables[0];
            }

            // With no questions, the default first-question text and answer are returned
            // unchanged.
            if (qpTable == null || qpTable.Rows.Count == 0) return DResult.Success(result);

            // The first question in display order replaces the default first-question text.
            result["FristQuestionContent"] = qpTable.Rows[0].GetCellValue("QPQWName");

            // These ids limit the answer query below to the questions just loaded.
            var qpqwIds = qpTable.AsEnumerable().Select(dr => dr.GetCellValue("QPQWID", 0)).ToArray();

            DataTable answerTable;
            using (IDbConnection conn = new SqlConnection(_connStr))
            {
                // Dapper expands the qpqwIds array into an IN list; ordering by question and then
                // QPQANum keeps each question's options in their configured order.
                const string sql = @"SELECT * FROM tb_hspr_QuestionnairePublishQAnswer WHERE QPQWQuPublishID = @qpId AND QPQAQPQWID IN @qpqwIds ORDER BY QPQAQPQWID, QPQANum";
                // Falling back to an empty table lets the per-question filtering below run without
                // null checks.
                answerTable = (conn.ExecuteReader(sql, new { qpId, qpqwIds }).ToDataSet().Tables[0] ?? new DataTable());
            }

            var result2 = new List<QuestionnaireDto>();
            foreach (DataRow queRow in qpTable.Rows)
            {
                var qpqwId = queRow.GetCellValue("QPQWID", 0);
                var qpqwSelType = queRow.GetCellValue("QPQWQuestionSelType");

                var que = new QuestionnaireDto() { Id = qpqwId, QuestionType = qpqwSelType, QuestionContent = queRow.GetCellValue("QPQWName") };

                // Only plain single-choice questions receive an option list; rating and free-input
                // questions keep the empty list from the DTO initializer, so the client supplies
                // their values itself.
                if (qpqwSelType == "单选题")
                {
                    que.AnwerItems = answerTable.AsEnumerable()
                        .Where(row => row.GetCellValue("QPQAQPQWID", 0) == qpqwId)
                        .Select(row => row.GetCellValue("QPQAContent"))
                        .ToList();

                    // Only the first question is preselected, and only when its options include
                    // both "是" and "否". For example, options {是, 否} give AnwerValue "是"; options
                    // {好, 差} leave it null.
                    if (qpTable.Rows.IndexOf(queRow) == 0 && que.AnwerItems != null && que.AnwerItems.Contains("是") && que.AnwerItems.Contains("否"))
                    {
                        que.AnwerValue = "是";
                    }
                }

                result2.Add(que);
            }

            // The question list replaces the empty JArray placed in the default result.
            result["Questionnaires"] = JArray.FromObject(result2);

            return DResult.Success(result);
        }

        /// <summary>
        /// 是否已提交过问卷
        /// </summary>
        /// <param name="jObject">jObject</param>
        /// <returns></returns>
        public string Checksubmitted(JObject jObject)
        {
            // Success is returned when the incident is still open or when a record already exists
            // for this visit; a failure result covers missing parameters, no active questionnaire,
            // and no record.
            var encryptParams = jObject.GetPropertyValue("encryptParams").DESDecrypt().FromJson<EncryptParams>();

            if (encryptParams == null) return DResult.SearchFailure();

            // 判断报事是否投诉转办中
            using (IDbConnection conn = new SqlConnection(_connStr))
            {
                // An incident that is neither closed nor deleted counts as open and returns
                // success before any questionnaire check.
                const string sql = @"SELECT COUNT(1) FROM dbo.Tb_HSPR_IncidentAccept WHERE IncidentID = @IncidentId AND ISNULL(IsClose, 0) = 0 AND ISNULL(IsDelete, 0) = 0";
                if (conn.ExecuteScalar<int>(sql, new { IncidentId = encryptParams.IncidentId }) > 0) return DResult.Success();
            }

            var qpId = GetQPID();
            if (qpId == 0) return DResult.SearchFailure();

            using (IDbConnection conn = new SqlConnection(_connStr))
            {
                // Yields 1 when a record exists for this community, customer, room, questionnaire
                // and incident, and 0 otherwise.
                const string sql = @"SELECT ISNULL((SELECT 1 FROM dbo.tb_hspr_QuestionnaireInvestigate WHERE commid = @CommId AND custid = @CustId AND roomid = @RoomId AND QPID = @qpId AND IncidentID = @IncidentId), 0)";
                if (conn.ExecuteScalar<int>(sql, new { encryptParams.CommId, encryptParams.CustId, encryptParams.RoomId, QpId = qpId, encryptParams.IncidentId }) > 0) return DResult.Success();
            }

            return DResult.SearchFailure();
        }

        /// <summary>
        /// 提交问卷
        /// </summary>
        /// <param name="jObject">jObject</param>
        /// <returns></returns>
        public string SaveQuestionnaire(JObject jObject)
        {
            // The static lock serializes saves within this process, so the duplicate check and the
            // inserts below do not interleave between concurrent requests here.
            lock (_locker)
            {
                var encryptParams = jObject.GetPropertyValue("encryptParams").DESDecrypt().FromJson<EncryptParams>();
                if (encryptParams == null) return DResult.IncorrectParams("获取参数失败");

                // Unanswered questions are dropped, so index 0 below is the first answered
                // question rather than necessarily the first question shown.
                var questionnaires = jObject.GetPropertyValue("questionnaires").FromJson<List<QuestionnaireDto>>()?.Where(x => x.AnwerValue.IsNotNullOrEmpty())?.ToList();

                if (questionnaires == null || questionnaires.Count == 0) return DResult.IncorrectParams("获取参数失败");

                #region 第一题为否

                // A first answer of "否" means the repair is not finished: the incident is reopened
                // and pushed on, and no questionnaire record or answers are written.
                if (questionnaires[0].AnwerValue == "否")
                {
                    try
                    {
                        #region 查询投诉时间和投诉人

                        TbHSPRIncidentAcceptNew ajSearch;
                        using (var conn = new SqlConnection(_connStr))
                        {
                            const string sql = @"SELECT * FROM Tb_HSPR_IncidentAccept WHERE IncidentID = @IncidentId";
                            // FirstOrDefault yields null when the incident row is missing; the
                            // push below is then skipped.
                            ajSearch = conn.Query<TbHSPRIncidentAcceptNew>(sql, new { IncidentId = encryptParams.IncidentId }).FirstOrDefault();
                        }

                        var remark = "业主确认业主报事维修未完成。";
                        var iYes = string.Empty;
                        var replyMan = "业主本人";

                        // Close details default to now and empty strings when the view has no row
                        // for the incident.
                        var closeTime = DateTime.Now;
                        string closeUserCode = string.Empty, closeUser = string.Empty, closeSituation = string.Empty;

                        using (var conn = new SqlConnection(_connStr))
                        {
                            const string sql = @"SELECT CloseTime, CloseUserCode, CloseUser, CloseSituation FROM dbo.view_HSPR_TorroTix_Search_Filter WHERE IncidentID = @IncidentId";
                            var dt = conn.ExecuteReader(sql, new { IncidentId = encryptParams.IncidentId }).ToDataSet().Tables[0];
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                closeTime = dt.Rows[0].GetCellValue("CloseTime").TryToDate();
                                closeUserCode = dt.Rows[0].GetCellValue("CloseUserCode");
                                closeUser = dt.Rows[0].GetCellValue("CloseUser");
                                closeSituation = dt.Rows[0].GetCellValue("CloseSituation");
                            }
                        }

                        #endregion

                        // 更新报派记录
                        new VelneRo(_connStr).HSPR_IncidentCancleCut_Update(encryptParams.IncidentId, encryptParams.CommId, remark, iYes, replyMan, closeTime, closeUserCode, closeUser, ajSearch?.CloseSituation);

                        // 报事推送给集团系统
                        if (ajSearch != null)
                        {
                            // The close user comes from the view query above, so it is empty when
                            // the view had no row.
                            IncidentAcceptPush_JH.SynchPushWhenReplyButReturn(ajSearch.IncidentID.ToString(), closeUser);
                        }

                        return DResult.Success("提交成功");

                    }
                    catch (Exception ex)
                    {
                        // Any exception from the lookups, the update or the push ends this branch
                        // with an error result.
                        return DResult.Error("提交失败", ex);
                    }
                }

                #endregion

                // Without an active questionnaire there is nothing to attach the answers to.
                var qpId = GetQPID();
                if (qpId == 0) return DResult.Failure("提交失败");

                using (IDbConnection conn = new SqlConnection(_connStr))
                {
                    // A repeated submission for the same visit returns success without writing
                    // anything, so resubmitting is harmless.
                    const string sql = @"SELECT ISNULL((SELECT 1 FROM dbo.tb_hspr_QuestionnaireInvestigate WHERE commid = @CommId AND custid = @CustId AND roomid = @RoomId AND QPID = @qpId AND IncidentID = @IncidentId), 0)";
                    var cnt = conn.ExecuteScalar<int>(sql, new { encryptParams.CommId, encryptParams.CustId, encryptParams.RoomId, QpId = qpId, encryptParams.IncidentId });
                    if (cnt > 0) return DResult.Success("提交成功");
                }

                DataTable anwers;
                using (IDbConnection conn = new SqlConnection(_connStr))
                {
                    const string sql = @"SELECT * FROM tb_hspr_QuestionnairePublishQAnswer WHERE QPQWQuPublishID = @qpId AND QPQAQPQWID IN @qpqwIds ORDER BY QPQAQPQWID, QPQANum";
                    // The option rows of the answered questions are needed to map each answer to a
                    // QPQAID.
                    anwers = conn.ExecuteReader(sql, new { qpId, qpqwIds = questionnaires.Select(x => x.Id).ToArray() }).ToDataSet().Tables[0] ?? new DataTable();
                }

                if (anwers == null || anwers.Rows.Count == 0) return DResult.Failure("提交失败");

                using (IDbConnection conn = new SqlConnection(_connStr))
                {
                    // BeginTransaction needs an open connection, and Dapper calls that carry a
                    // transaction do not open one themselves.
                    if (conn.State != ConnectionState.Open) conn.Open();
                    var transaction = conn.BeginTransaction();

                    try
                    {
                        int qpqaId;

                        // SELECT @@IDENTITY returns the new record's id, which every answer row
                        // stores as QITID.
                        const string tbRecordSql =
                                @"
                        INSERT dbo.tb_hspr_QuestionnaireInvestigate 
                        (
	                        commid, roomid, custid, mphone, QITQuestionType, QITMan, QITTime, QITResult, QITVisitEvaluate, QPID, QPTitle, IncidentID
                        )
                        VALUES
                        (
	                        @commid, @roomid, @custid, @mphone, @QITQuestionType, @QITMan, @QITTime, @QITResult, @QITVisitEvaluate, @QPId, @QPTitle, @IncidentID
                        );
                        SELECT @@IDENTITY";
                        // The record is marked as a successful, valid visit with fixed values; the
                        // question type and title come from the class constants.
                        var questionnaireInvestigateId = conn.ExecuteScalar<int>(tbRecordSql, new { encryptParams.CommId, encryptParams.RoomId, encryptParams.CustId, encryptParams.Mobilephone, QITQuestionType = QUESTIONAIRE_TYPE, encryptParams.QITMan, QITTime = DateTime.Now, QITResult = "成功回访", QITVisitEvaluate = "有效评价", QPId = qpId, QPTitle = QPTITLE, encryptParams.IncidentId }, transaction);

                        // Holds the text of the first rating answer that maps to a level; it feeds
                        // the reply row and decides whether a follow-up incident is created.
                        string satisScore = null;

                        // Inside this lambda, return only skips the current answer, much like
                        // continue, so an answer with no matching option is left out without
                        // failing the save.
                        questionnaires.ForEach(x => {
                            // Rating questions are stored with the type "单选题", because the rating
                            // type exists only in the query's derived column.
                            var qpqwSelType = (x.QuestionType == "评分题" ? "单选题" : x.QuestionType);

                            // A single-choice answer is matched to an option of the same question
                            // by its exact text.
                            if (x.QuestionType == "单选题")
                            {
                                qpqaId = anwers.AsEnumerable()
                                        .Where(row => row.GetCellValue("QPQAQPQWID", 0) == x.Id && row.GetCellValue("QPQAContent") == x.AnwerValue)
                                        .Select(row => row.GetCellValue("QPQAID", 0))
                                        .FirstOrDefault();

                                if (qpqaId == 0) return;
                            }
                            else if (x.QuestionType == "评分题")
                            {
                                var qpqaContent = string.Empty;
                                // The client sends ratings as "1" to "5", which map to option
                                // texts; for example "4" becomes "满意". Any other value leaves the
                                // text empty, no option matches, and the answer is skipped.
                                // Because the empty text still counts as blank, a later rating can
                                // set satisScore.
                                switch (x.AnwerValue)
                                {
                                    case "1":
                                        qpqaContent = "非常不满意";
                                        break;
                                    case "2":
                                        qpqaContent = "不满意";
                                        break;
                                    case "3":
                                        qpqaContent = "一般";
                                        break;
                                    case "4":
                                        qpqaContent = "满意";
                                        break;
                                    case "5":
                                        qpqaContent = "非常满意";
                                        break;
                                }
                                // 满意情况   默认选择第一条 是用于插入评价表的数据
                                if (string.IsNullOrWhiteSpace(satisScore)) satisScore = qpqaContent;


                                // The option is found by the mapped level text within this
                                // question's answers.
                                qpqaId = anwers.AsEnumerable()
                                            .Where(row => row.GetCellValue("QPQAQPQWID", 0) == x.Id && row.GetCellValue("QPQAContent") == qpqaContent)
                                            .Select(row => row.GetCellValue("QPQAID", 0))
                                            .FirstOrDefault();

                                if (qpqaId == 0) return;
                            }
                            else if (x.QuestionType == "自由输入")
                            {
                                // A free-input answer is tied to the question's "自由输入" option, and
                                // the typed text is stored in QVAContent.
                                qpqaId = anwers.AsEnumerable()
                                            .Where(row => row.GetCellValue("QPQAQPQWID", 0) == x.Id && row.GetCellValue("QPQAType") == "自由输入")
                                            .Select(row => row.GetCellValue("QPQAID", 0))
                                            .FirstOrDefault();

                                if (qpqaId == 0) return;
                            }
                            else
                            {
                                // Any other type, such as a multi-choice question, is not stored.
                                return;
                            }

                            const string sql = "INSERT dbo.tb_hspr_QuestionnaireInVestigateAnswer (QPQWID, QITID, QPQAID, QVAContent, QVAType) VALUES (@QPQWID, @QITID, @QPQAID, @QVAContent, @QVAType)";
                            // QVAContent carries text only for free-input answers; chosen options
                            // are identified by QPQAID alone.
                            conn.Execute(sql, new { QPQWID = x.Id, QITID = questionnaireInvestigateId, QPQAID = qpqaId, QVAContent = x.QuestionType == "自由输入" ? x.AnwerValue : string.Empty, QVAType = qpqwSelType }, transaction);
                        });

                        // 报事回复记录
                        const string replySql =
                                "INSERT dbo.Tb_HSPR_IncidentReply (CommID, IncidentID, ReplyMan, ReplyDate, ReplyContent, ServiceQuality, IsDelete, ReplyResult) VALUES (@CommID, @IncidentID, @ReplyMan, @ReplyDate, @ReplyContent, @ServiceQuality, @IsDelete, @ReplyResult)";
                        // If no rating was answered, satisScore is still null and the reply is
                        // written with empty content and quality.
                        conn.Execute(replySql, new { encryptParams.CommId, encryptParams.IncidentId, ReplyMan = "客户自助评价", ReplyDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), ReplyContent = satisScore, ServiceQuality = satisScore, IsDelete = 0, ReplyResult = 1 }, transaction);
                        // The answers and the reply are committed before the follow-up steps.
                        // After Commit, SqlTransaction.Connection is null, so the catch below
                        // skips Rollback for errors in those steps and the committed rows stay in
                        // place.
                        transaction.Commit();

                        // 二次回复调研时添加报事
                        if (satisScore == "一般" || satisScore == "不满意" || satisScore == "非常不满意")
                        {
                            // A rating of "一般" or lower triggers a second reply and a new
                            // follow-up incident through SaveIncidentReply.
                            this.SaveIncidentReply(encryptParams.IncidentId, encryptParams.CommId, satisScore);
                        }
                        // 修改工单的状态
                        var id = encryptParams.IncidentId;
                        // The incident id is passed by reference, as the VelneRo method requires,
                        // so a copy is used instead of the parameter object's property.
                        new VelneRo(_connStr).HSPR_ReplaYConfirm_UpDate(ref id);

                        return DResult.Success("提交成功");
                    }
                    catch (Exception ex)
                    {
                        // Rollback runs only while the transaction is still attached to a
                        // connection, which holds for failures before Commit.
                        if (transaction.Connection != null) transaction.Rollback();
                        return DResult.Error("提交失败", ex);
                    }
                }
            }
        }

        #endregion

        #region 内部类

        /// <summary>
        /// 问题及答案
        /// </summary>
        private class QuestionnaireDto
        {
            /// <summary>
            /// 问题 Id
            /// </summary>
            public int Id { get; set; }

            /// <summary>
            /// 问题类型
            /// </summary>
            public string QuestionType { get; set; }

            /// <summary>
            /// 问题内容
            /// </summary>
            public string QuestionContent { get; set; }

            /// <summary>
            /// 回答用值
            /// </summary>
            public string AnwerValue { get; set; }

            /// <summary>
            /// 回答内容
            /// </summary>
            public List<string> AnwerItems { get; set; } = new List<string>();
        }

        /// <summary>
        /// 参数大类
        /// </summary>
        private class EncryptParams
        {
            /// <summary>
            /// These properties are filled from the decrypted JSON, and their names are the keys
            /// the client must send.
            /// </summary>
            public int CommId { get; set; }
            public long IncidentId { get; set; }
            public long RoomId { get; set; }
            public long CustId { get; set; }
            public string Mobilephone { get; set; }
            public string QITMan { get; set; }
        }

        #endregion

        #region 声明内部方法

        /// <summary>
        /// 获取所属小区
        /// </summary>
        /// <param name="commId">小区Id</param>
        /// <returns>小区名</returns>
        private string GetCommunityById(int commId)
        {
            // Returns "organ name-community name", or only the community name when no undeleted
            // organ matches. The result is null when the community id has no row.
            using (IDbConnection conn = new SqlConnection(_connStr))
            {
                const string sql = @"
                SELECT ISNULL(o.OrganName + '-', '') + c.CommName AS OrganComm
                FROM dbo.Tb_HSPR_Community AS c
                     LEFT JOIN dbo.Tb_Sys_Organ AS o ON o.OrganCode = c.OrganCode AND ISNULL(o.IsDelete, 0) = 0
                WHERE CommID = @commId
                      AND ISNULL(o.IsDelete, 0) = 0";
                return conn.ExecuteScalar<string>(sql, new { commId });
            }
        }

        /// <summary>
        /// 获取报事编号
        /// </summary>
        /// <param name="incidentId">报事ID</param>
        /// <returns>报事编号</returns>
        private string GetIncidentNumById(long incidentId)
        {
            using (IDbConnection conn = new SqlConnection(_connStr))
            {
                // Builds "prefix+number:big type-fine type". For example, code "A", number "001",
                // big type "维修" and fine type "水电" give "A001:维修-水电". With no type names, the
                // result is just "A001". The community code prefix is added only when one is
                // configured.
                const string sql = @"
                SELECT ISNULL(IncidentNum + CASE WHEN ISNULL(BigCorpTypeName, '') + ISNULL(FineCorpTypeName, '') <> '' THEN ':' ELSE '' END, '') + ISNULL(BigCorpTypeName + CASE WHEN ISNULL(FineCorpTypeName, '') = '' THEN '' ELSE '-' END, '') + ISNULL(FineCorpTypeName, '')
                FROM (
	                SELECT CASE
			                   WHEN (SELECT b.IncidentCode FROM Tb_HSPR_IncidentCommCode b WHERE b.CommID = a.CommID) IS NULL THEN a.IncidentNum
			                   ELSE (SELECT b.IncidentCode FROM Tb_HSPR_IncidentCommCode b WHERE b.CommID = a.CommID) + a.IncidentNum
		                   END AS IncidentNum,
		                   (SELECT TOP 1 TypeName FROM dbo.Tb_HSPR_CorpIncidentType WHERE TypeCode = BigCorpTypeCode AND ISNULL(IsDelete, 0) = 0) AS BigCorpTypeName,
		                   (SELECT TOP 1 TypeName FROM dbo.Tb_HSPR_CorpIncidentType WHERE TypeCode = FineCorpTypeCode AND ISNULL(IsDelete, 0) = 0) AS FineCorpTypeName
	                FROM dbo.Tb_HSPR_IncidentAccept AS a
	                WHERE a.IncidentID = @incidentId
                ) AS t";
                return conn.ExecuteScalar<string>(sql, new { incidentId });
            }
        }

        /// <summary>
        /// QPID
        /// </summary>
        private int GetQPID()
        {
            using (IDbConnection conn = new SqlConnection(_connStr))
            {
                // Picks the published questionnaire whose time window contains now, that is not
                // marked "否", and whose type and title match the class constants. When several
                // qualify, the lowest SNum wins; ISNULL turns no match into 0.
                const string sql = @"
                SELECT ISNULL(
                       (
                           SELECT TOP 1
                                  a.QPID
                           FROM [tb_hspr_QuestionnairePublish] a
                                LEFT JOIN tb_hspr_QuestionnaireType b ON a.QPType = b.QTID
                           WHERE QPStarTime <= GETDATE()
                                 AND QPEndTime >= GETDATE()
                                 AND ISNULL(IsPublish, '') <> '否'
                                 AND QuestionaireType = '地产维修'
                                 AND QPTitle = '金辉集团维修即时回访调查表'
                           ORDER BY SNum ASC
                       ), 0)";
                return conn.ExecuteScalar<int>(sql);
            }
        }

        /// <summary>
        /// 保存投诉信息
        /// </summary>
        /// <param name="incidentId">报事ID</param>
        /// <param name="commId">小区ID</param>
        /// <param name="satisScore">满意度</param>
        private void SaveIncidentReply(long incidentId, int commId, string satisScore)
        {
            // A reply row is always inserted; the new incident below is created only for low
            // ratings. SaveQuestionnaire calls this only with those ratings, so on that path both
            // steps run.
            var reply = new TbHSPRIncidentReply
                            {
                                ReplyType = string.Empty,
                                CommID = commId,
                                IncidentID = incidentId,
                                ReplyMan = "客户自助评价",
                                ReplyDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                ReplyContent = satisScore,
                                ServiceQuality = satisScore,
                                ReplyResult = 1
                            };

            new VelneRo(_connStr).HSPR_IncidentReply_Insert(ref reply);

            if (reply.ServiceQuality == "一般" || reply.ServiceQuality == "不满意" || reply.ServiceQuality == "非常不满意")
            {
                // The original incident is fetched by id; its first row supplies the community and
                // customer details copied below.
                var sa = new TbHSPRIncidentAcceptNew { SQLEx = " and IncidentID=" + incidentId };

                var dt = new VelneRo(_connStr).HSPR_IncidentAccept_FilterNew(ref sa);

                // TypeID = 提派类ID
                string typeId = "", dealLimit = "", dispLimit = "", bigCorpTypeId = "", isTouSu = "", typeCode = "";

                // Selects the "客服类" type whose code starts with the four-character code of the
                // "口派类" type. If no row is found, the type fields stay empty strings.
                const string strTypeId = @"select CorpTypeID,DealLimit,DispLimit,TypeCode,IsTouSu,TypeCode from Tb_HSPR_CorpIncidentType where TypeName = '客服类' and Duty = '物业类' and left(TypeCode,4) = (select  TypeCode from Tb_HSPR_CorpIncidentType where TypeName = '口派类' and Duty = '物业类' )";

                var dsTypeId = new DbHelperSQLP(_connStr).Query(strTypeId);
                if (dsTypeId != null && dsTypeId.Tables[0].Rows.Count > 0)
                {
                    typeId = dsTypeId.Tables[0].Rows[0]["CorpTypeID"].ToString();
                    dealLimit = dsTypeId.Tables[0].Rows[0]["DealLimit"].ToString();
                    dispLimit = dsTypeId.Tables[0].Rows[0]["DispLimit"].ToString();
                    bigCorpTypeId = dsTypeId.Tables[0].Rows[0]["CorpTypeID"].ToString();
                    isTouSu = dsTypeId.Tables[0].Rows[0]["IsTouSu"].ToString();
                    typeCode = dsTypeId.Tables[0].Rows[0]["TypeCode"].ToString();
                }

                // fineCorpTypeID
                string fineCorpTypeId = "", fineTypeCode = "", ratedWorkHour = "", kpiRatio = "";

                // The fine type is the "回访评价" type configured for the original incident's
                // community.
                string strFineTypeId = $@"select CorpTypeID,TypeCode,RatedWorkHour,KPIRatio from Tb_HSPR_IncidentType where TypeName = '回访评价' and Duty = '物业类' and CommID = {dt.Rows[0]["CommID"]} ";

                var dsFineTypeId = new DbHelperSQLP(_connStr).Query(strFineTypeId);
                if (dsFineTypeId != null && dsFineTypeId.Tables[0].Rows.Count > 0)
                {
                    fineCorpTypeId = dsFineTypeId.Tables[0].Rows[0]["CorpTypeID"].ToString();
                    fineTypeCode = dsFineTypeId.Tables[0].Rows[0]["TypeCode"].ToString();
                    ratedWorkHour = dsFineTypeId.Tables[0].Rows[0]["RatedWorkHour"].ToString();
                    kpiRatio = dsFineTypeId.Tables[0].Rows[0]["KPIRatio"].ToString();
                }

                // A new incident number is generated for the community before the record is built.
                string incidentNum = new VelneRo(_connStr).HSPR_IncidentAssigned_GetCoordinateNumNew(commId, 3, ""); //推送物业生成编号

                // The new incident copies place, room, community, customer, region, reporter and
                // phone from the original. Its content joins the new number, the original content
                // and the rating; for example, number "N1", content "漏水" and rating "不满意" give
                // "N1-漏水-不满意".
                var ajAdd = new TbHSPRIncidentAcceptNew
                                {
                                    IncidentNum = incidentNum, //改变成现在生成的编号GetIncidentNumNew
                                    IncidentID = new VelneRo(_connStr).HSPR_IncidentAccept_GetMaxNumNew(commId, ""),
                                    DrClass = 2, //类型，事件类
                                    IncidentMode = "呼叫中心",
                                    IncidentSource = "自查报事",
                                    IncidentPlace = dt.Rows[0]["IncidentPlace"].ToString(),
                                    RoomID = AppGlobal.StrToLong(dt.Rows[0]["RoomID"].ToString()),
                                    CommID = AppGlobal.StrToInt(dt.Rows[0]["CommID"].ToString()),
                                    CustID = AppGlobal.StrToLong(dt.Rows[0]["CustID"].ToString()),
                                    RegionalID = AppGlobal.StrToLong(dt.Rows[0]["RegionalID"].ToString()),
                                    IncidentContent = incidentNum + "-" + dt.Rows[0]["IncidentContent"] + "-" + reply.ServiceQuality, //投诉原因
                                    IncidentMan = dt.Rows[0]["IncidentMan"].ToString(),
                                    AdmiMan = "客户自助评价",
                                    IncidentDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    AdmiDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    ReserveDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    Phone = dt.Rows[0]["Phone"].ToString(),
                                    DispType = 0,
                                    IsDelete = 0,
                                    TypeID = typeId,
                                    DealLimit = AppGlobal.StrToInt(dealLimit),
                                    DispLimit = AppGlobal.StrToInt(dispLimit),
                                    BigCorpTypeID = AppGlobal.StrToLong(bigCorpTypeId),
                                    BigCorpTypeCode = typeCode,
                                    IsTouSu = AppGlobal.StrToInt(isTouSu),
                                    FineCorpTypeID = AppGlobal.StrToLong(fineCorpTypeId),
                                    FineCorpTypeCode = fineTypeCode,
                                    RatedWorkHour = ratedWorkHour,
                                    KPIRatio = kpiRatio,
                                    Duty = "物业类"
                                };

                // The record is inserted through VelneRo with the type and limit values gathered
                // above.
                new VelneRo(_connStr).HSPR_IncidentNewAccept_Insert(ajAdd);
            }
        }

        #endregion
    }
}
