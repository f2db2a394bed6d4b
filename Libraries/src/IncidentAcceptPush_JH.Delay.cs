/*
 * Sends push notifications on a background task after an incident delay request has been audited.
 * It loads the incident and the delay request from the private database. It then pushes an
 * approved or rejected message to the handling staff member's phone. For approved requests from
 * corp 6008 with the matching incident mode, it reuses the same push model to notify the customer
 * app.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TWTools.Push;
using Common;
using ELBELIA.DBUtility;
using Dapper;
using System.Data.SqlClient;
using DBComTables.TELTEVIA;

namespace Libraries
{
    /// <summary>
    /// 报事受理发Push消息
    /// </summary>
    public partial class IncidentAcceptPush_JH
    {
        /// <summary>
        /// 从客户端-营运端推送
        /// </summary>
        /// <param name="iid">申请ID</param>
        public static void SynchPushDelay(string iid)
        {
            // These values are read on the calling thread and captured, so the background task
            // uses the values in effect when the method was called.
            var tw2bsConnectionString = PubConstant.PublicConnectionString;
            var brariRenConnectionString = PubConstant.PrivateConnectionString;
            var corpId = Global_Var.LoginCorpID;
            // Fire-and-forget: the method returns at once, and any exception thrown inside the
            // task is not seen by the caller.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                var model = new TWTools.Push.PushModel
                {
                    AppIdentifier = corpId,
                    Command = Common.PushCommand.INCIDENT_PROCESSING,
                    CommandName = Common.PushCommand.CommandNameDict[Common.PushCommand.INCIDENT_APPLY_DELAY],
                    Badge = 1,
                    LowerExtraKey = false,
                };

                model.Audience.Category = PushAudienceCategory.CorpApp;

                // A single connection serves every query in the task and is disposed when the task
                // finishes.
                using (var cn = new SqlConnection(brariRenConnectionString))
                {
                    //报事
                    var incient = cn.Query<TbHSPRIncidentAcceptNew>(@"SELECT * FROM Tb_HSPR_IncidentAccept WHERE IncidentID=
                                                (SELECT IncidentID FROM Tb_HSPR_IncidentDelayApply WHERE IID=@IID)", new { IID = iid }).FirstOrDefault();
                    if (incient == null)
                        return;

                    var sql = @"SELECT DelayHours,AuditUser,AuditState,b.UserName AS AuditUserName FROM Tb_HSPR_IncidentDelayApply a 
                                        LEFT JOIN Tb_Sys_User b ON a.AuditUser=b.UserCode 
                                        WHERE a.IID=@IID";
                    // This is a dynamic row. Because of the LEFT JOIN, AuditUserName is null when
                    // no user matches AuditUser, and the message then shows an empty auditor name.
                    var iapply = cn.Query(sql, new { IID = iid }).FirstOrDefault();
                    if (iapply == null)
                        return;

                    string communicationSecretKey, appKey, masterSecret;
                    // If the keys cannot be obtained, only the staff push is skipped. The customer
                    // push below does not sit inside this block and sets its own key and secret.
                    if (Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out communicationSecretKey, out appKey, out masterSecret, false))
                    {
                        model.AppKey = appKey;
                        model.AppSecret = masterSecret;
                        model.KeyInfomation = incient.IncidentID.ToString();
                        model.Extras.Add("CommID", incient.CommID.ToString());
                        model.Extras.Add("IncidentID", incient.IncidentID.ToString());
                        model.Extras.Add("IncidentPlace", incient.IncidentPlace);
                        model.Extras.Add("CoordinateNum", incient.CoordinateNum);
                        model.Extras.Add("Class", incient.DrClass.ToString());

                        // The recipient is the phone of the user in DealManCode. A missing or
                        // empty number means no staff push.
                        var deployPhone= cn.Query<string>("SELECT MobileTel FROM Tb_Sys_User WHERE UserCode=@UserCode", new { UserCode = incient.DealManCode }).FirstOrDefault();
                        if (!string.IsNullOrEmpty(deployPhone))
                        {
                            model.Audience.Objects.Add(deployPhone);
                            //客户端
                            if(iapply.AuditState == "已审核")
                            {
                                model.Message = string.Format("您请求延期处理的报事编号为{0}的申请审核已通过，审核人：{1}，点击查看详情。", incient.IncidentNum,iapply.AuditUserName);
                            }else{
                                model.Message = string.Format("您请求延期处理的报事编号为{0}的申请被拒，审核人：{1}，请联系{1}了解原因，点击查看详情。", incient.IncidentNum, iapply.AuditUserName);
                            }
                            
                            // The send is not awaited, and the same model object is changed below
                            // for the customer push.
                            TWTools.Push.Push.SendAsync(model);
                        }
                    }

                    if (iapply.AuditState == "已审核")
                    {
                        if (corpId == "6008")
                        {
                            if(incient.IncidentMode == "业主APP/微信")
                            {
                                var jgPushKeySecret = Global_Fun.AppWebSettings("BL_CustAppJGPushKeySecret");
                                var p2h5Url = Global_Fun.AppWebSettings("BL_CustAppH5URL");
                                var suffix = Global_Fun.AppWebSettings("BL_CustAppJGPushAliasSuffix");

                                if (!string.IsNullOrEmpty(jgPushKeySecret) &&
                                    !string.IsNullOrEmpty(p2h5Url))
                                {
                                    // The setting is expected as "key,secret". For example, "abc,
                                    // def" becomes ["abc","def"]. Any other number of parts sends
                                    // nothing.
                                    var kss = jgPushKeySecret.Split(',').Select(o => o.Trim()).ToArray();
                                    if (kss.Count() == 2)
                                    {
                                        model.AppKey = kss[0];
                                        model.AppSecret = kss[1];
                                        // Production is used only when the setting is exactly "1".
                                        model.APNSIsProduction = Global_Fun.AppWebSettings("BL_AppPushIsProduction") == "1";

                                        // Clearing the extras and recipients stops the staff
                                        // fields and the staff phone from going into the customer
                                        // push.
                                        model.Extras.Clear();
                                        model.Audience.Objects.Clear();

                                        model.Title = "延期提醒";
                                        model.Message = string.Format("您提交的报事已延期至{0}小时后处理，点击查看详情。", iapply.DelayHours);
                                        // The incident's own phone is added without the alias
                                        // suffix, unlike the customer phones below.
                                        if (!string.IsNullOrEmpty(incient.Phone))
                                        {
                                            model.Audience.Objects.Add(incient.Phone);
                                        }
                                        // The query returns "mobile,linkman". A null column
                                        // becomes empty, so two nulls give ",". The result is null
                                        // when no customer row exists.
                                        var custPhone = cn.Query<string>("SELECT isnull(MobilePhone,'')+','+isnull(LinkmanTel,'') FROM Tb_HSPR_Customer WHERE CustID=@CustID", new { CustID = incient.CustID }).FirstOrDefault();
                                        if (custPhone != null && !string.IsNullOrEmpty(custPhone.Trim()))
                                        {
                                            // For example, "138x/139y" splits into two numbers.
                                            // Duplicates are removed and the suffix is appended to
                                            // each. With RemoveEmptyEntries, a lone "," yields no
                                            // entries.
                                            var custPhones = custPhone.Trim().Split(new char[] { ',', '，', '|', '、', '&', '；', ';', '/', '\\', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                            model.Audience.Objects.AddRange(custPhones.Distinct().Select(m => m += suffix)); 
                                        }

                                        model.Extras.Add("pushMessageType", "push.cust_tw.report");
                                        // The detail link is the configured H5 base URL plus the
                                        // incident detail path and the incident's ID.
                                        model.Extras.Add("url", p2h5Url + "/incident/Detail_v2?IncidentID=" + incient.IncidentID.ToString());

                                        TWTools.Push.Push.SendAsync(model);
                                    }
                                }
                            }
                        }
                    }
                }
            });
        }
    }
}
