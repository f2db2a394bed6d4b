/*
 * Sends mobile push notifications for the steps of a quality-check workflow: saving and approving
 * a plan template, saving and approving a verification report, and completing and accepting a
 * rectification. Each method first looks up recipient mobile numbers on the calling thread with
 * Dapper. It then queues a background task that fetches push credentials for the logged-in
 * corporation, builds a PushModel addressed to those numbers and sends it. The methods share no
 * state with one another; they only read the static connection strings and the logged-in
 * corporation ID. The report and rectification methods read the report row by TaskId, so they can
 * only notify anyone once that row exists in the community database.
 */
using Dapper;
using ELBELIA.DBUtility;
using ELBELIA.Model.Cp;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using TWTools.Push;

namespace Libraries.逻辑.综合巡查
{
    /// <summary>
    /// Stateless holder; every member is a public static method, so callers invoke them directly
    /// without creating an instance.
    /// </summary>
    public class QualityManagementPush
    {
        /// <summary>
        /// 保存品质核查计划模板后的推送
        /// </summary>
        /// <param name="plan"></param>
        public static void SynchPushPlanTemplateSave(Tb_CP_Plan plan)
        {
            // Values are copied into locals before the background task starts, so the task uses
            // the connection string and corporation ID read on the calling thread.
            string tw2bsConnectionString = PubConstant.PublicConnectionString;
            string privateConnection = PubConstant.PrivateConnectionString;
            string corpId = Common.Global_Var.LoginCorpID;

            // Dapper opens the closed connection for the query and closes it afterwards. The query
            // picks users in this community whose role maps to the system role named as
            // AuditingRoleCode on the plan's task level.
            SqlConnection coopGuestCon = new SqlConnection(privateConnection);
            //获取核查人手机号
            var checkerMobileTels = coopGuestCon.Query<string>(@"SELECT MobileTels FROM view_Sys_RoleData_Filter WHERE CommID=@CommID
                                                AND RoleCode IN(SELECT RoleCode FROM dbo.Tb_Sys_Role 
                                                WHERE SysRoleCode=(SELECT AuditingRoleCode FROM dbo.Tb_CP_TaskLevel WHERE 
                                                LevelId =@LevelId)) 
                                                AND MobileTels IS NOT NULL
                                                ", new { CommID = plan.CommId, LevelId = plan.LevelId });

            // This counts rows, not numbers; a row holding only blanks still passes here and is
            // filtered out below.
            if (checkerMobileTels.Count() > 0)
            {
                //获取核查人手机号
                List<string> canExamineObjects = new List<string>();
                foreach (var mtel in checkerMobileTels)
                {
                    // The SQL filter already drops NULL values, but a blank or whitespace-only
                    // value would still reach the split without this check.
                    if (mtel != null && !string.IsNullOrEmpty(mtel.Trim()))
                    {
                        // One row may hold several comma-separated numbers. For example, rows
                        // "a,b" and "b,,c" add a, b, b and c, because RemoveEmptyEntries drops the
                        // empty piece between the two commas.
                        canExamineObjects.AddRange(mtel.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                    }
                }

                // Removes numbers that repeat across rows or roles, so each person gets one push;
                // the example above becomes a, b, c.
                canExamineObjects = canExamineObjects.Distinct().ToList();
                // The method returns as soon as the task is queued; nothing here waits for the
                // credential lookup or the send.
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    string communicationSecretKey; string appKey; string masterSecret;

                    // When no credentials are found for the corporation, the call returns false
                    // and no push is built or sent.
                    if (Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out communicationSecretKey, out appKey, out masterSecret))
                    {
                        var pushModel = new PushModel(appKey, masterSecret)
                        {
                            AppIdentifier = corpId,
                            Command = Common.PushCommand.QUALITY_TEMPLATE_SAVE,
                            CommandName = Common.PushCommand.CommandNameDict[Common.PushCommand.QUALITY_TEMPLATE_SAVE],
                            Badge = 1,
                            LowerExtraKey = false
                        };
                        // SpecificsMobileTel makes the audience entries mobile numbers rather than
                        // another kind of identifier.
                        pushModel.Audience.Category = PushAudienceCategory.SpecificsMobileTel;


                        // The list can be empty even though rows were found, for example when
                        // every row was blank, and in that case nothing is sent.
                        if (canExamineObjects.Count() > 0)
                        {
                            pushModel.Audience.Objects.AddRange(canExamineObjects);
                            pushModel.Message = string.Format("您有一条品质核查计划模板需要审核，申请人：" + plan.TaskUserName);

                            // 开始推送
                            TWTools.Push.Push.SendAsync(pushModel);
                        }
                    }
                });
            }
        }
        /// <summary>
        /// 保存品质核查计划计划模板审核推送
        /// </summary>
        /// <param name="plan"></param>
        public static void SynchPushPlanTemplateAudited(Tb_CP_Plan plan)
        {
            // Notifies only the user who created the template, found through the plan's
            // AddUserCode.
            string tw2bsConnectionString = PubConstant.PublicConnectionString;
            string privateConnection = PubConstant.PrivateConnectionString;
            string corpId = Common.Global_Var.LoginCorpID;

            // FirstOrDefault yields null when no user matches AddUserCode, and the check below
            // then skips the push.
            SqlConnection coopGuestCon = new SqlConnection(privateConnection);
            //推送给创建人
            var planAuthorMobileTel = coopGuestCon.Query<string>(@"SELECT MobileTel FROM Tb_Sys_User WHERE UserCode = @UserCode", new { UserCode = plan.AddUserCode }).FirstOrDefault();
            // Null and empty numbers are both rejected here, unlike the report methods further
            // down, which only test for null.
            if (!string.IsNullOrEmpty(planAuthorMobileTel))
            {
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {                    
                    string communicationSecretKey; string appKey; string masterSecret;

                    if (Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out communicationSecretKey, out appKey, out masterSecret))
                    {
                        var pushModel = new PushModel(appKey, masterSecret)
                        {
                            AppIdentifier = corpId,
                            Command = Common.PushCommand.QUALITY_TEMPLATE_AUDITED,
                            CommandName = Common.PushCommand.CommandNameDict[Common.PushCommand.QUALITY_TEMPLATE_AUDITED],
                            Badge = 1,
                            LowerExtraKey = false
                        };
                        pushModel.Audience.Category = PushAudienceCategory.SpecificsMobileTel;
                        // The audience has exactly one number, the template author's, and the
                        // message embeds the plan name.
                        pushModel.Audience.Objects.Add(planAuthorMobileTel);                 
                        pushModel.Message = string.Format("您提交的计划模板【" + plan.PlanName + "】已审核通过");

                        // 开始推送
                        TWTools.Push.Push.SendAsync(pushModel);
                    }
                });
            }
        }

        /// <summary>
        /// 保存品质核查报告后的推送
        /// </summary>
        /// <param name="commId"></param>
        /// <param name="TaskId"></param>
        public static void SynchPushVerificationReportAccept(string commId, string TaskId)
        {
            // Reads the task's level from the community's CP database, then collects the mobile
            // numbers of that level's auditing role in the same way as SynchPushPlanTemplateSave.
            string tw2bsConnectionString = PubConstant.PublicConnectionString;
            string privateConnection = PubConstant.PrivateConnectionString;
            string corpId = Common.Global_Var.LoginCorpID;
            // The list is declared before the queries and filled only when auditor rows exist; the
            // lambda captures the reassigned, de-duplicated list.
            List<string> canExamineObjects = new List<string>();

            SqlConnection connPrivate = new SqlConnection(new BasePage().GetBurstConnection(commId, "CP", "Main"));
            // Task and report tables are read through the per-community connection built from
            // commId, while role and user tables are read through the private connection string.
            SqlConnection coopGuestCon = new SqlConnection(privateConnection);
            //得层级
            var taskLeveId = connPrivate.Query<string>(@"SELECT TaskLevelId FROM Tb_CP_Task WHERE TaskId=@TaskId", new { TaskId = TaskId });

            //获取待审核人手机号
            var auditingMobileTels = coopGuestCon.Query<string>(@"SELECT MobileTels FROM view_Sys_RoleData_Filter WHERE CommID=@CommID
                                                AND RoleCode IN(SELECT RoleCode FROM dbo.Tb_Sys_Role 
                                                WHERE SysRoleCode=(SELECT AuditingRoleCode FROM dbo.Tb_CP_TaskLevel WHERE 
                                                LevelId =@LevelId)) 
                                                AND MobileTels IS NOT NULL", new { LevelId = taskLeveId, CommID = commId });
            // The same split and de-duplicate steps as in the template-save method: comma lists
            // are split, empty pieces dropped and repeats removed.
            if (auditingMobileTels.Count() > 0)
            {
                foreach (var mtel in auditingMobileTels)
                {
                    if (mtel != null && !string.IsNullOrEmpty(mtel.Trim()))
                    {
                        canExamineObjects.AddRange(mtel.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                    }
                }

                // After Distinct, each number appears once across all matching role rows.
                canExamineObjects = canExamineObjects.Distinct().ToList();
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    string communicationSecretKey; string appKey; string masterSecret;

                    if (Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out communicationSecretKey, out appKey, out masterSecret))
                    {
                        var pushModel = new PushModel(appKey, masterSecret)
                        {
                            AppIdentifier = corpId,
                            Command = Common.PushCommand.QUALITY_VERIFICATION_REPORT_SAVE,
                            CommandName = Common.PushCommand.CommandNameDict[Common.PushCommand.QUALITY_VERIFICATION_REPORT_SAVE],
                            Badge = 1,
                            LowerExtraKey = false
                        };
                        pushModel.Audience.Category = PushAudienceCategory.SpecificsMobileTel;


                        // A task whose auditor rows are all blank ends here with an empty list, so
                        // no push is sent.
                        if (canExamineObjects.Count() > 0)
                        {
                            pushModel.Audience.Objects.AddRange(canExamineObjects);
                            pushModel.Message = string.Format("您有一条核查报告需要审核");

                            // 开始推送
                            TWTools.Push.Push.SendAsync(pushModel);
                        }
                    }
                });
            }
        }
        /// <summary>
        /// 品质核查报告审核推送
        /// </summary>
        /// <param name="commId"></param>
        /// <param name="TaskId"></param>
        public static void SynchPushVerificationReportAudited(string commId, string TaskId)
        {
            // Reads the task's verification report and sends up to two independent pushes: one to
            // the person liable for rectification and one to the person responsible for
            // acceptance.
            string tw2bsConnectionString = PubConstant.PublicConnectionString;
            string privateConnection = PubConstant.PrivateConnectionString;
            string corpId = Common.Global_Var.LoginCorpID;

            // Both user-code lookups below go through the private connection, even though the
            // report row comes from the community connection.
            SqlConnection connPrivate = new SqlConnection(new BasePage().GetBurstConnection(commId, "CP", "Main"));
            SqlConnection coopGuestCon = new SqlConnection(privateConnection);

            //根据任务获取核查报告(提出人，整改责任人，验收负责人，)
            var models = connPrivate.Query(@"SELECT RectificationPersonLiable,
                                                        AcceptanceResponsiblePerson 
                                                        FROM Tb_CP_TaskVerificationRepor  WHERE TaskId=@TaskId", new { TaskId = TaskId }).FirstOrDefault();
            // When no report exists for the task, the untyped Dapper row is null and neither
            // person is notified.
            if (models != null)
            {
                //推送给整改责任人和验收负责人
                string rectificationPersonLiable = models.RectificationPersonLiable;
                // Columns are read from the dynamic row by name; a NULL column gives a null user
                // code, and the phone lookup then finds no row because an SQL comparison with NULL
                // matches nothing.
                string acceptanceResponsiblePerson = models.AcceptanceResponsiblePerson;

                //整改责任人手机号
                var rectificationPersonMobileTel = coopGuestCon.Query<string>(@"SELECT MobileTel FROM Tb_Sys_User WHERE UserCode = @UserCode", new { UserCode = rectificationPersonLiable }).FirstOrDefault();

                //验收负责人手机号
                var acceptanceResponsiblePersonMobileTel = coopGuestCon.Query<string>(@"SELECT MobileTel FROM Tb_Sys_User WHERE UserCode = @UserCode", new { UserCode = acceptanceResponsiblePerson }).FirstOrDefault();
                // Only null is rejected here, so an empty-string number would still be queued for
                // the push.
                if (rectificationPersonMobileTel != null)
                {
                    // Each recipient gets a separate task with its own credential lookup, so one
                    // push can be sent even if the other person has no number.
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        string communicationSecretKey; string appKey; string masterSecret;

                        if (Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out communicationSecretKey, out appKey, out masterSecret))
                        {
                            var pushModel = new PushModel(appKey, masterSecret)
                            {
                                AppIdentifier = corpId,
                                Command = Common.PushCommand.QUALITY_VERIFICATION_REPORT_AUDITED,
                                CommandName = Common.PushCommand.CommandNameDict[Common.PushCommand.QUALITY_VERIFICATION_REPORT_AUDITED],
                                Badge = 1,
                                LowerExtraKey = false
                            };
                            pushModel.Audience.Category = PushAudienceCategory.SpecificsMobileTel;
                            pushModel.Audience.Objects.Add(rectificationPersonMobileTel);
                            pushModel.Message = string.Format("您有一条核查报告已审核");

                            // 开始推送
                            TWTools.Push.Push.SendAsync(pushModel);
                        }
                    });
                }
                // This is independent of the rectification branch; if both people are the same
                // user, that user receives two pushes.
                if (acceptanceResponsiblePersonMobileTel != null)
                {
                    System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        string communicationSecretKey; string appKey; string masterSecret;

                        if (Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out communicationSecretKey, out appKey, out masterSecret))
                        {
                            // The acceptance person receives the report-saved command and the same
                            // "awaiting review" text that SynchPushVerificationReportAccept sends,
                            // not the audited command used for the rectification person.
                            var pushModel = new PushModel(appKey, masterSecret)
                            {
                                AppIdentifier = corpId,
                                Command = Common.PushCommand.QUALITY_VERIFICATION_REPORT_SAVE,
                                CommandName = Common.PushCommand.CommandNameDict[Common.PushCommand.QUALITY_VERIFICATION_REPORT_SAVE],
                                Badge = 1,
                                LowerExtraKey = false
                            };
                            pushModel.Audience.Category = PushAudienceCategory.SpecificsMobileTel;
                            pushModel.Audience.Objects.Add(acceptanceResponsiblePersonMobileTel);
                            pushModel.Message = string.Format("您有一条核查报告需要审核");

                            // 开始推送
                            TWTools.Push.Push.SendAsync(pushModel);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// 整改推送
        /// </summary>
        /// <param name="commId"></param>
        /// <param name="TaskId"></param>
        public static void SynchPushRectificationCompleted(string commId, string TaskId)
        {
            // Notifies the acceptance-responsible person from the task's report that the
            // rectification is waiting for acceptance; no push is sent when the report or that
            // person's number is missing.
            string tw2bsConnectionString = PubConstant.PublicConnectionString;
            string privateConnection = PubConstant.PrivateConnectionString;
            string corpId = Common.Global_Var.LoginCorpID;

            SqlConnection connPrivate = new SqlConnection(new BasePage().GetBurstConnection(commId, "CP", "Main"));
            SqlConnection coopGuestCon = new SqlConnection(privateConnection);


            //根据任务获取核查报告(提出人，整改责任人，验收负责人，)
            var acceptanceResponsiblePerson = connPrivate.Query<string>(@"SELECT 
                                                        AcceptanceResponsiblePerson 
                                                        FROM Tb_CP_TaskVerificationRepor  WHERE TaskId=@TaskId", new { TaskId = TaskId }).FirstOrDefault();

            //验收负责人手机号
            var acceptanceResponsiblePersonMobileTel = coopGuestCon.Query<string>(@"SELECT MobileTel FROM Tb_Sys_User WHERE UserCode = @UserCode", new { UserCode = acceptanceResponsiblePerson }).FirstOrDefault();
            // The report lookup returns null when the task has no report, the user lookup then
            // returns null as well, and this check ends the method quietly.
            if (acceptanceResponsiblePersonMobileTel != null)
            {
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    string communicationSecretKey; string appKey; string masterSecret;

                    if (Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out communicationSecretKey, out appKey, out masterSecret))
                    {
                        var pushModel = new PushModel(appKey, masterSecret)
                        {
                            AppIdentifier = corpId,
                            Command = Common.PushCommand.QUALITY_VERIFICATION_RECTIFICATION_COMPLETED,
                            CommandName = Common.PushCommand.CommandNameDict[Common.PushCommand.QUALITY_VERIFICATION_RECTIFICATION_COMPLETED],
                            Badge = 1,
                            LowerExtraKey = false
                        };
                        pushModel.Audience.Category = PushAudienceCategory.SpecificsMobileTel;
                        // There is exactly one recipient, the acceptance-responsible person,
                        // unlike the auditor pushes that can target many numbers.
                        pushModel.Audience.Objects.Add(acceptanceResponsiblePersonMobileTel);
                        pushModel.Message = string.Format("您有一条任务整改信息等待验收");

                        // 开始推送
                        TWTools.Push.Push.SendAsync(pushModel);
                    }
                });
            }
        }


        /// <summary>
        /// 验收推送
        /// </summary>
        /// <param name="commId"></param>
        /// <param name="TaskId"></param>
        public static void SynchPushRectificationAccepted(string commId, string TaskId)
        {
            // Mirrors SynchPushRectificationCompleted in the other direction: it notifies the
            // person liable for rectification, taken from the task's report, that their
            // rectification was accepted.
            string tw2bsConnectionString = PubConstant.PublicConnectionString;
            string privateConnection = PubConstant.PrivateConnectionString;
            string corpId = Common.Global_Var.LoginCorpID;

            SqlConnection connPrivate = new SqlConnection(new BasePage().GetBurstConnection(commId, "CP", "Main"));
            SqlConnection coopGuestCon = new SqlConnection(privateConnection);


            //根据任务获取核查报告(提出人，整改责任人，验收负责人，)
            var rectificationPersonLiable = connPrivate.Query<string>(@"SELECT RectificationPersonLiable
                                                        FROM Tb_CP_TaskVerificationRepor  WHERE TaskId=@TaskId", new { TaskId = TaskId }).FirstOrDefault();


            //整改责任人手机号
            var rectificationPersonMobileTel = coopGuestCon.Query<string>(@"SELECT MobileTel FROM Tb_Sys_User WHERE UserCode = @UserCode", new { UserCode = rectificationPersonLiable }).FirstOrDefault();
            // As in the method above, a missing report, an unknown user code or a NULL phone
            // column all end here without a push.
            if (rectificationPersonMobileTel != null)
            {
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    string communicationSecretKey; string appKey; string masterSecret;

                    if (Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out communicationSecretKey, out appKey, out masterSecret))
                    {
                        var pushModel = new PushModel(appKey, masterSecret)
                        {
                            AppIdentifier = corpId,
                            Command = Common.PushCommand.QUALITY_VERIFICATION_RECTIFICATION_ACCEPTED,
                            CommandName = Common.PushCommand.CommandNameDict[Common.PushCommand.QUALITY_VERIFICATION_RECTIFICATION_ACCEPTED],
                            Badge = 1,
                            LowerExtraKey = false
                        };
                        pushModel.Audience.Category = PushAudienceCategory.SpecificsMobileTel;
                        pushModel.Audience.Objects.Add(rectificationPersonMobileTel);
                        // The message is fixed text with no task or plan details, so the recipient
                        // cannot tell from it which task was accepted.
                        pushModel.Message = string.Format("任务整改已验收");

                        // 开始推送
                        TWTools.Push.Push.SendAsync(pushModel);
                    }
                });
            }
        }

    }
}
