/*
 * Sends app push notifications after an incident assist request has been audited, working on a
 * background task so the caller returns at once. The push keys are fetched first, and then the
 * incident and the audit record are loaded from the private database by the assist-apply ID. One
 * push model is built and reused. If the audit state is approved, assistants are notified first.
 * The person handling the incident is then notified of approval or rejection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dapper;

namespace Libraries
{
    public partial class IncidentAcceptPush_JH
    {
        /// <summary>
        /// 推送辅助处理
        /// </summary>
        /// <param name="iid"></param>
        public static void SynchPushAssist(string iid)
        {
            // These values are read on the calling thread and captured by the lambda, so the
            // background task uses the values current when the method was called.
            string tw2bsConnectionString = ELBELIA.DBUtility.PubConstant.PublicConnectionString;//二线整体
            string hmWyglConnectionString = ELBELIA.DBUtility.PubConstant.PrivateConnectionString;//私有专属
            string corpId = Common.Global_Var.LoginCorpID;//当前登录公司编号

            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                string appKey, masterSecret, communicationSecretKey;
                // When no app key and secret can be found for the company, nothing is queried or
                // sent.
                if (Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out communicationSecretKey, out appKey, out masterSecret,false))
                {
                    using (var conn = new System.Data.SqlClient.SqlConnection(hmWyglConnectionString))
                    {
                        // The incident is found through the assist application's IncidentID. An
                        // unknown iid yields null and ends the task silently.
                        var incidentModel = conn.Query<DBComTables.TELTEVIA.TbHSPRIncidentAcceptNew>(@"SELECT * FROM Tb_HSPR_IncidentAccept WHERE IncidentID=
                                        (SELECT IncidentID FROM Tb_HSPR_IncidentAssistApply WHERE IID=@IID)", new { IID = iid }).FirstOrDefault();
                        if (incidentModel == null) return;

                        //查询审核人信息
                        var auditRes = conn.Query(@"SELECT AuditUser,AuditState,b.UserName AS AuditUserName FROM Tb_HSPR_IncidentAssistApply a 
                                                            LEFT JOIN Tb_Sys_User b ON a.AuditUser=b.UserCode WHERE a.IID=@IID", new { IID = iid }).FirstOrDefault();
                        // Without an assist application row there is no audit state or auditor
                        // name to report, so no push is sent.
                        if (auditRes == null) return;

                        TWTools.Push.PushModel pushToAll = new TWTools.Push.PushModel(appKey, masterSecret, default(TWTools.Push.PushChannel), 3)
                        {
                            AppIdentifier = corpId,
                            Command = Common.PushCommand.INCIDENT_PROCESSING,
                            CommandName = Common.PushCommand.CommandNameDict[Common.PushCommand.INCIDENT_APPLY_ASSIST],
                            Badge = 1,
                            LowerExtraKey = false,
                            
                        };
                        // Audience targets are aliases, and the values added later are user mobile
                        // numbers, so a phone number serves as the alias.
                        pushToAll.Audience.Category = TWTools.Push.PushAudienceCategory.Alias;

                        // These extras are set once and carried by both the assistant push and the
                        // handler push, because the same model is reused.
                        pushToAll.KeyInfomation = incidentModel.IncidentID.ToString();
                        pushToAll.Extras.Add("CommID", incidentModel.CommID.ToString());
                        pushToAll.Extras.Add("IncidentID", incidentModel.IncidentID.ToString());
                        pushToAll.Extras.Add("IncidentPlace", incidentModel.IncidentPlace);
                        pushToAll.Extras.Add("CoordinateNum", incidentModel.CoordinateNum);
                        pushToAll.Extras.Add("Class", incidentModel.DrClass.ToString());

                        // Any state other than this exact string takes the rejection path, where
                        // only the handler is notified.
                        if (auditRes.AuditState == "已审核")//审核不通过的，只推报事单人
                        {
                            //推送协助人
                            const string QA_ASSIST = @"SELECT b.UserName,b.UserCode,b.MobileTel FROM Tb_HSPR_IncidentAssistDetail AS a
                                            LEFT JOIN Tb_Sys_User AS b ON a.UserCode = b.UserCode
                                            WHERE isnull(b.IsDelete,0)=0 AND b.IsMobile=1 AND isnull(b.MobileTel,'')<>'' AND AssistID = @AssistID";
                            // Only assistants who are not deleted, are mobile-enabled and have a
                            // non-empty phone number are returned, so every row has a usable
                            // alias.
                            var assistRes = conn.Query(QA_ASSIST, new { AssistID = iid });

                            if (assistRes.Count() > 0)
                            {
                                // Distinct keeps two detail rows that share one phone number from
                                // giving a duplicate alias.
                                pushToAll.Audience.Objects.AddRange(assistRes.Select(obj => (string)obj.MobileTel.ToString()).Distinct());
                                pushToAll.Message = string.Format("【{0}】请求您协助处理的{1}报事编号为{2}的申请审核已通过，审核人：{3}，请及时联系{3}了解情况协助处理，点击查看详情。",
                                    incidentModel.DealMan, incidentModel.IncidentPlace, incidentModel.IncidentNum, auditRes.AuditUserName);
                                TWTools.Push.Push.SendAsync(pushToAll);
                            }
                        }

                        //推送报事单人
                        string incidentMobileTel = conn.Query<string>("SELECT MobileTel FROM Tb_Sys_User WHERE UserCode=@UserCode", new { UserCode = incidentModel.DealManCode }).FirstOrDefault();
                        if (!string.IsNullOrEmpty(incidentMobileTel))
                        {
                            // Clearing removes the assistant aliases added above, so the handler's
                            // message reaches only the handler.
                            pushToAll.Audience.Objects.Clear();
                            pushToAll.Audience.Objects.Add(incidentMobileTel);
                            
                            if (auditRes.AuditState == "已审核")
                            {
                                pushToAll.Message = string.Format("您请求协助处理的报事编号为{0}的申请审核已通过，审核人：{1}，请及时联系相关人员配合处理，点击查看详情。",
                                    incidentModel.IncidentNum, auditRes.AuditUserName);
                            }
                            else
                            {
                                // The rejection text names the auditor so that the handler can ask
                                // the auditor for the reason.
                                pushToAll.Message = string.Format("您请求协助处理的报事编号为{0}的申请被拒，审核人：{1}，请联系{1}了解原因，点击查看详情。",
                                   incidentModel.IncidentNum, auditRes.AuditUserName);
                            }
                            TWTools.Push.Push.SendAsync(pushToAll);
                        }
                    }
                }
            });
        }
    }
}
