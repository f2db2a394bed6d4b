/*
 * Sends a push notification about the audit result of a request to close an incident abnormally,
 * and adds a date-formatting helper and a handler that looks up a WeChat OpenID for an incident.
 * SynchPushUnnormalClose reads the connection strings and corp id on the calling thread, then
 * hands the rest to a background task. That task gets the app credentials, loads the incident and
 * the audit row through Dapper, builds a PushModel and sends it. The caller gets nothing back, and
 * a lookup that finds nothing ends the task without a push. The WeChat handler catches every
 * exception and writes it to a log.
 */
using Common;
using Dapper;
using DBComTables.TELTEVIA;
using ELBELIA.DBUtility;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using TWTools.Push;

namespace Libraries
{
    /// <summary>
    /// 客户端消息推送
    /// </summary>
    public partial class IncidentAcceptPush_JH
    {
        #region 报事管理
        #region 非正常关闭推送
        /// <summary>
        /// 非正常关闭审核结果推送
        /// </summary>
        /// <param name="iid">非正常关闭申请id</param>
        public static void SynchPushUnnormalClose(string iid)
        {
            //通过参数传入进来，因为在异步线程中，无法获取HttpContext.Current
            string tw2bsConnectionString = PubConstant.PublicConnectionString;
            string hmWyglConnectionString = PubConstant.PrivateConnectionString;
            // The corp id is also read before the task starts, and it becomes the push's
            // AppIdentifier.
            string corpId = Global_Var.LoginCorpID;
            //执行多线程异步推送
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                string appKey, appSecret, _;
                // The first out value is discarded. If the credential lookup fails, the task runs
                // no query and sends nothing.
                bool getAppKeyAndAppSecretRes = Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out _, out appKey, out appSecret);
                if (getAppKeyAndAppSecretRes)
                {
                    using (SqlConnection sqlConnection = new SqlConnection(hmWyglConnectionString))
                    {
                        //为什么不能用Tb_HSPR_IncidentAccept当前视图，因为报事经过转移操作后，在报事表Tb_HSPR_IncidentAccept存在两条相同报事编号跟报事ID但报事表是历史表的报事记录，此时通过IncidentID关联会查到两条记录，导致查询报错，显示的数据不符合实际
                        TbHSPRIncidentAcceptNew model = sqlConnection.Query<TbHSPRIncidentAcceptNew>(@"SELECT * FROM Tb_HSPR_IncidentAccept WHERE IncidentID=
                                                (SELECT IncidentID FROM Tb_HSPR_IncidentUnnormalClose WHERE IID=@IID)", new { IID = iid }).FirstOrDefault();
                        // FirstOrDefault gives null when the IID has no close request, or when its
                        // IncidentID matches no incident, so the task stops here silently.
                        if (model == null)
                            return;
                        // The LEFT JOIN keeps the audit row even when AuditUser matches no
                        // Tb_Sys_User record. In that case AuditUserName is null and shows up
                        // blank in the message text.
                        var auditInfo = sqlConnection.Query(@"SELECT AuditUser,AuditState,b.UserName AS AuditUserName FROM Tb_HSPR_IncidentUnnormalClose a 
                                                            LEFT JOIN Tb_Sys_User b ON a.AuditUser=b.UserCode WHERE a.IID=@IID", new { IID = iid }).FirstOrDefault();
                        if (auditInfo == null)
                            return;
                        PushModel pushModel = new PushModel(appKey, appSecret, PushChannel.Both, 3)
                        {
                            AppIdentifier = corpId,
                            Command = PushCommand.INCIDENT_APPLY_UNNORMAL_CLOSE,
                            CommandName = PushCommand.CommandNameDict[PushCommand.INCIDENT_APPLY_UNNORMAL_CLOSE],
                            Badge = 1,
                            KeyInfomation = model.IncidentID.ToString(),
                            LowerExtraKey = false //不转换key为小写
                        };
                        //通过apk渠道发送，只能发客户端登录账户id，若客户端切换账户登录，通过该id也能找到对应的设备进行消息推送
                        pushModel.Audience.Category = PushAudienceCategory.Alias;
                        // Every extra is stored as a string, so the numeric CommID and DrClass are
                        // converted with ToString.
                        pushModel.Extras.Add("CommID", model.CommID.ToString());
                        pushModel.Extras.Add("IncidentID", model.IncidentID.ToString());
                        pushModel.Extras.Add("IncidentPlace", model.IncidentPlace);
                        pushModel.Extras.Add("CoordinateNum", model.CoordinateNum);
                        pushModel.Extras.Add("Class", model.DrClass.ToString());
                        // The alias the push targets is the MobileTel of the user whose UserCode
                        // equals AuditUser. A null or empty number means no push is sent.
                        string user = sqlConnection.Query<string>("SELECT MobileTel FROM Tb_Sys_User WHERE UserCode=@UserCode", new { UserCode = auditInfo.AuditUser }).FirstOrDefault();
                        if (!string.IsNullOrEmpty(user))
                        {
                            pushModel.Audience.Objects.Add(user);
                            // Only the exact text 已审核 produces the approval message. Any other
                            // state, null included, produces the rejection message.
                            if (auditInfo.AuditState == "已审核")
                            {
                                pushModel.Message = $"您请求非正常关闭的报事编号为{model.IncidentNum}的申请审核已通过，最终审核人：{auditInfo.AuditUserName}，点击查看详情。";
                            }
                            else
                            {
                                pushModel.Message = $"您请求非正常关闭的报事编号为{model.IncidentNum}的申请被拒，审核人：{auditInfo.AuditUserName}，请联系{auditInfo.AuditUserName}了解原因，点击查看详情。";
                            }
                            // SendAsync is called without waiting for it, and the task ends when
                            // the using block disposes the connection.
                            TWTools.Push.Push.SendAsync(pushModel);
                        }
                    }
                }
            });
        }
        #endregion

        #region 通过微信新增报事消息推送
        /// <summary>
        /// If parsing fails, or the input is null, the current local time is used. The result is
        /// always formatted with the pattern below.
        /// </summary>
        private static string GetDate(string parsedate)
        {
            DateTime date;
            if (!DateTime.TryParse(parsedate, out date))
            {
                date = DateTime.Now;
            }
            return date.ToString("yyyy年MM月dd日 HH:mm:ss");
        }
        /// <summary>
        /// Calls GetIncidentInfo first, and looks up the OpenId and Type only when that call
        /// returns null. Both values are read from a dynamic object, so a Type that cannot convert
        /// to int throws and is caught below.
        /// </summary>
        public static void SynchPush2WeChatAccept(string incidentID)
        {
            try
            {
                var modle = GetIncidentInfo(incidentID);
                if (modle == null)
                {
                    dynamic openIdandType = GetOpenIdAndType(incidentID);
                    if (openIdandType != null)
                    {
                        string openId = openIdandType.OpenId;
                        int type = openIdandType.Type;
                        switch (type)
                        {
                            case 0:
                                break;
                            case 1:
                                break;
                        }
                    }
                    else
                    {
                        // Logged under the same category as exceptions, with the incident id so
                        // the missing OpenID can be traced.
                        new Logger().WriteLog("接口推送日志", "未查询到OpenID 报事ID为：" + incidentID);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the lookups or in dynamic binding is written to the log and not
                // rethrown, so callers never see an exception.
                new Logger().WriteLog("接口推送日志", ex.ToString() ?? "");
            }
        }
        #endregion
        #endregion
    }
}
