/*
 * Sends mobile push notifications when an incident is closed, forwarded to another handler, or
 * sent back after being closed. Each public method loads the incident with GetIncidentInfo, takes
 * a snapshot of the login context on the calling thread, and then does its database lookups and
 * pushes on a background task. One PushModel per task is reused for several sends, and its
 * audience list is cleared and refilled before each send. Recipients come from helpers that return
 * staff mobile numbers. For the "6008" corp, closing also triggers an evaluation push and a
 * customer push that uses separate push keys.
 */
using System;
using System.Collections.Generic; 
using System.Data;
using Common;
using ELBELIA.DBUtility;
using System.Linq; 
using System.Threading.Tasks;
using TWTools.Push;
using Dapper;
using System.Data.SqlClient;
using static Common.Global_Fun;
using Newtonsoft.Json;

namespace Libraries
{
    /// <summary>
    /// 报事推送
    /// </summary>
    public partial class IncidentAcceptPush_JH
    {
        /// <summary>
        /// 完结报事-推送
        /// </summary>
        /// <param name="incidentId"></param>
        public static void SynchPushWhenClosed(string incidentId)
        {
            // Loads the incident; an unknown ID returns before any push or background task is
            // started.
            var incidentInfo = GetIncidentInfo(incidentId);
            if (incidentInfo == null) return;
            // Connection strings and the login corp, user code and name are read here, before the
            // background task starts, so the lambda uses these captured values and not whatever
            // Global_Var holds when the task runs.
            string tw2bsConnectionString = PubConstant.PublicConnectionString;
            string hmWyglConnectionString = PubConstant.PrivateConnectionString;
            string corpId = Global_Var.LoginCorpID;
            string userCode = Global_Var.LoginUserCode;
            string userName = Global_Var.LoginUserName;

            // 指定公司进行报事完结评分
            if (corpId == "6008")
            {
                // Runs synchronously, before names are looked up and before the background task is
                // queued, and only when the login corp ID equals "6008".
                SynchPush2WeChatEvaluation(incidentId); 
            }
            
            string commName = "", roomName = "", regionName = "";
            // Resolves the display names used in the message text; they start as empty strings, so
            // a message still formats if a name is not filled in.
            GetIncidentAssociatedName(incidentInfo.CommID, incidentInfo.RoomID, incidentInfo.RegionalID, out commName, out roomName, out regionName);

            // The caller returns as soon as the task is queued and does not wait for the sends or
            // see any exception raised inside the task.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                //   为发布报事的人员推送
                PushModel model = new PushModel()
                {
                    AppIdentifier = corpId,
                    Command = PushCommand.INCIDENT_CLOSED,
                    CommandName = PushCommand.CommandNameDict[PushCommand.INCIDENT_CLOSED],
                    Badge = 1,
                    LowerExtraKey = false,
                    KeyInfomation = incidentInfo.IncidentID.ToString(),
                };
                // Staff pushes target the Portal audience category, and each audience entry is a
                // mobile number.
                model.Audience.Category = PushAudienceCategory.Portal;
                string appId = null, appKey = null, masterSecret = null;
                // If no app key and secret are found for the corp, every staff push below is
                // skipped, but the customer push block after this if still runs with the same
                // model.
                if (Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out appId, out appKey, out masterSecret, false))
                {
                    model.AppKey = appKey;
                    model.AppSecret = masterSecret;
                    // Staff are notified only when the incident's DrClass equals 1.
                    if (incidentInfo.DrClass == 1)
                    {
                        using (SqlConnection conn = new SqlConnection(hmWyglConnectionString))
                        {
                            // Looks up the operator's own mobile number so the operator can be
                            // removed from each recipient list below; a user with no row gives
                            // null.
                            var localMobileTel = conn.Query<string>("SELECT MobileTel FROM Tb_Sys_User WHERE UserCode=@UserCode", new { UserCode = userCode }).FirstOrDefault();

                            // 获取可报事派工的用户手机号，排除操作人
                            var canAssignUserMobilePhones = GetCanAssignUserMobiles(incidentInfo.CommID, incidentInfo.BigCorpTypeID, conn);
                            // Takes the operator out of the recipient list; when the operator has
                            // no number, the code removes an empty string instead of passing null.
                            canAssignUserMobilePhones.Remove(localMobileTel ?? "");
                            if (canAssignUserMobilePhones.Count() > 0)
                            {
                                // The same model is reused for every send, so the previous send's
                                // audience is cleared before the new numbers are added.
                                model.Audience.Objects.Clear();
                                model.Audience.Objects.AddRange(canAssignUserMobilePhones);
                                model.Message = $"【{commName}{roomName}】报事编号为【{incidentInfo.IncidentNum}】的{incidentInfo.IncidentPlace}报事已被【{userName}】关闭。";
                                TWTools.Push.Push.SendAsync(model);
                            }
                            // 楼栋管家
                            if (incidentInfo.RoomID != 0)
                            {
                                var houseKeeperMobiles = GetHousekeeperMobiles(corpId, incidentInfo.CommID, incidentInfo.RoomID, conn);
                                houseKeeperMobiles.Remove(localMobileTel ?? "");
                                if (houseKeeperMobiles.Count() > 0)
                                {
                                    model.Audience.Objects.Clear();
                                    model.Audience.Objects.AddRange(houseKeeperMobiles);
                                    model.Message = $"楼栋管家请注意：【{commName}{roomName}】报事编号为【{incidentInfo.IncidentNum}】的{incidentInfo.IncidentPlace}报事已被【{userName}】关闭。";
                                    TWTools.Push.Push.SendAsync(model);
                                }
                            }
                            // 公共区域管家
                            if (incidentInfo.RegionalID != 0)
                            {
                                var RegionkeeperMobiles = GetRegionkeeperMobiles(incidentInfo.CommID, incidentInfo.RegionalID, conn);
                                RegionkeeperMobiles.Remove(localMobileTel ?? "");
                                if (RegionkeeperMobiles.Count() > 0)
                                {
                                    model.Message = $"公区管家请注意：【{commName}{regionName}】报事编号为【{incidentInfo.IncidentNum}】的{incidentInfo.IncidentPlace}报事已被【{userName}】关闭。";
                                    model.Audience.Objects.Clear();
                                    model.Audience.Objects.AddRange(RegionkeeperMobiles);
                                    TWTools.Push.Push.SendAsync(model);
                                }
                            }


                        }
                    }
                }
                //  向客户的手机发送推送消息
                if (corpId == "6008" && incidentInfo.IncidentMode == "业主APP/微信")
                {
                    using (SqlConnection conn = new SqlConnection(hmWyglConnectionString))
                    {
                        // Both the key/secret setting and the H5 URL must be present for the
                        // customer push; the alias suffix may be empty.
                        string jgKeySecret = AppWebSettings("BL_CustAppJGPushKeySecret");
                        string h5Url = AppWebSettings("BL_CustAppH5URL");
                        string suffix = AppWebSettings("BL_CustAppJGPushAliasSuffix");
                        if (!string.IsNullOrEmpty(jgKeySecret) && !string.IsNullOrEmpty(h5Url))
                        {
                            // The setting must hold exactly two comma-separated parts, trimmed, in
                            // the order key then secret. For example, "k1, s1" gives AppKey "k1"
                            // and AppSecret "s1", while a value with one or three parts skips the
                            // push.
                            var splits = jgKeySecret.Split(',').Select(o => o.Trim()).ToArray();
                            if (splits.Count() == 2)
                            {
                                // 替换为极光推送AppKey/AppSecret
                                model.AppKey = splits[0];
                                model.AppSecret = splits[1];
                                // Production APNS delivery is enabled only when the setting is
                                // exactly "1"; any other value, or a missing one, gives false.
                                model.APNSIsProduction = AppWebSettings("BL_AppPushIsProduction") == "1";
                                model.Title = "报事评价";
                                model.Message ="您提交的报事已关闭，请您对物业处理的报事进行服务评价。";
                                // Extras are cleared so the staff fields do not leak into the
                                // customer message; the url extra links to the incident detail
                                // page under the configured H5 base.
                                model.Extras.Clear();
                                model.Extras.Add("pushMessageType", "push.cust_tw.report");
                                model.Extras.Add("url", $"{h5Url}/incident/Detail_v2?IncidentID={incidentInfo.IncidentID.ToString()}");
                                model.Audience.Objects.Clear();
                                // The phone stored on the incident is added as it is, without the
                                // alias suffix.
                                if (!string.IsNullOrEmpty(incidentInfo.Phone))
                                {
                                    model.Audience.Objects.Add(incidentInfo.Phone);
                                }
                                // The SQL joins the customer's mobile and linkman numbers with a
                                // comma, turning NULLs into empty strings, so a customer with
                                // neither number returns "," and an unknown CustID returns null.
                                var custMobilePhones = conn.Query<string>("SELECT isnull(MobilePhone,'')+','+isnull(LinkmanTel,'') FROM Tb_HSPR_Customer WHERE CustID=@CustID", new { CustID = incidentInfo.CustID }).FirstOrDefault();
                                if (!string.IsNullOrEmpty(custMobilePhones?.Trim()))
                                {
                                    // Splits on ASCII and full-width separators and on spaces, and
                                    // drops empty pieces. For example, "A,B" gives two numbers,
                                    // and "," gives none, so nothing is added.
                                    var mobiles = custMobilePhones.Trim().Split(new char[] { ',', '，', '|', '、', '&', '；', ';', '/', '\\', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                    // 报事保存时移动了手机号，推送报事保存时是旧手机号，现在是新手机号
                                    model.Audience.Objects.AddRange(mobiles.Distinct().Select(m => m = m + suffix));
                                }

                                // Sends even when the audience is empty, for example when the
                                // incident has no phone and the customer row has no numbers.
                                TWTools.Push.Push.SendAsync(model);
                            } 
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Notifies staff after an incident is forwarded: first the new handler, then building and
        /// public-area housekeepers, each with its own message. Unlike the closing push, the
        /// operator's number is not removed from these lists.
        /// </summary>
        public static void SynchPushWhenTransmit(string incidentId)
        {
            var incidentInfo = GetIncidentInfo(incidentId);
            if (incidentInfo == null) return;
            string tw2bsConnectionString = PubConstant.PublicConnectionString;
            string hmWyglConnectionString = PubConstant.PrivateConnectionString;
            string corpId = Global_Var.LoginCorpID;
            string userName = Global_Var.LoginUserName;
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // Everything in this task depends on finding the corp's push key and secret;
                // without them, nothing is sent.
                if (Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out string appId, out string appKey, out string masterSecret, false))
                {
                    // 为被指派的人发送推送
                    PushModel model = new PushModel(appKey, masterSecret, PushChannel.Portal, 3)
                    {
                        AppIdentifier = corpId,
                        Command = PushCommand.INCIDENT_TRANSMIT,
                        CommandName = PushCommand.CommandNameDict[PushCommand.INCIDENT_TRANSMIT],
                        Badge = 1,
                        LowerExtraKey = false,
                        KeyInfomation = incidentInfo.IncidentID.ToString(),
                    };
                    model.Audience.Category = PushAudienceCategory.Portal;
                    // These extras stay on the model for all three sends below, because only the
                    // audience and the message are replaced between sends.
                    model.Extras.Add("CommID", incidentInfo.CommID.ToString());
                    model.Extras.Add("IncidentID", incidentInfo.IncidentID.ToString());
                    model.Extras.Add("IncidentPlace", incidentInfo.IncidentPlace);
                    model.Extras.Add("CoordinateNum", incidentInfo.CoordinateNum);
                    model.Extras.Add("Class", incidentInfo.DrClass.ToString());

                    using (SqlConnection conn = new SqlConnection(hmWyglConnectionString))
                    {
                        string commName = "", roomName = "", regionName = "";
                        GetIncidentAssociatedName(incidentInfo.CommID, incidentInfo.RoomID, incidentInfo.RegionalID, out commName, out roomName, out regionName, conn);

                        // Returns the handler's number only for a user who is not deleted, has
                        // IsMobile set to 1 and has a non-empty MobileTel; otherwise it returns
                        // null and the handler push is skipped.
                        var mobilePhones = conn.Query<string>(@"SELECT MobileTel FROM Tb_Sys_User WHERE isnull(IsDelete,0)=0 AND IsMobile=1 AND isnull(IsDelete,0)=0 
                                                    AND isnull(MobileTel,'')<>'' AND UserCode=@UserCode", new { UserCode = incidentInfo.DealManCode }).FirstOrDefault();
                        if (!string.IsNullOrEmpty(mobilePhones))
                        {
                            // The audience is not cleared before this first Add, so it relies on
                            // the model starting with no audience entries.
                            model.Audience.Objects.Add(mobilePhones);
                            model.Message = $"【{incidentInfo.DispMan}】通过ERP给您转发了一条【{commName}{roomName}】报事编号为【{incidentInfo.IncidentNum}】的{incidentInfo.IncidentPlace}报事，请及时处理，点击查看详情。";
                            TWTools.Push.Push.SendAsync(model);
                        }
                        // 楼栋管家
                        if (incidentInfo.RoomID != 0)
                        {
                            var houseKeeperMobiles = GetHousekeeperMobiles(corpId, incidentInfo.CommID, incidentInfo.RoomID, conn);
                            // Later sends clear the audience first, so the handler's number from
                            // the first send is not repeated here.
                            if (houseKeeperMobiles.Count() > 0)
                            {
                                model.Audience.Objects.Clear();
                                model.Audience.Objects.AddRange(houseKeeperMobiles);
                                model.Message = $"楼栋管家请注意：【{commName}{roomName}】报事编号为【{incidentInfo.IncidentNum}】的{incidentInfo.IncidentPlace}报事已被{userName}转发给{incidentInfo.DealMan}处理，点击查看详情。";
                                TWTools.Push.Push.SendAsync(model);
                            }
                        }
                        // 公共区域管家
                        if (incidentInfo.RegionalID != 0)
                        {
                            var RegionkeeperMobiles = GetRegionkeeperMobiles(incidentInfo.CommID, incidentInfo.RegionalID, conn);
                            if (RegionkeeperMobiles.Count() > 0)
                            {
                                model.Message = $"公区管家请注意：【{commName}{regionName}】报事编号为【{incidentInfo.IncidentNum}】的{incidentInfo.IncidentPlace}报事已被{userName}转发给{incidentInfo.DealMan}处理，点击查看详情。";
                                model.Audience.Objects.Clear();
                                model.Audience.Objects.AddRange(RegionkeeperMobiles);
                                TWTools.Push.Push.SendAsync(model);
                            }
                        }

                    }
                }
            });
        }

        /// <summary>
        /// Notifies staff when a closed incident is sent back for rework: the handler who closed
        /// it, and, for incidents with a room, the users who can assign it.
        /// </summary>
        public static void SyschPushWhenCloseButReturn(string incidentId)
        {
            var incidentInfo = GetIncidentInfo(incidentId);
            if (incidentInfo == null) return;
            string tw2bsConnectionString = PubConstant.PublicConnectionString;
            string hmWyglConnectionString = PubConstant.PrivateConnectionString;
            string corpId = Global_Var.LoginCorpID;
            string userName = Global_Var.LoginUserName;
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {

                // Without a key and secret for the corp, neither the handler push nor the assigner
                // push is sent.
                if (Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out string appId, out string appKey, out string masterSecret, false))
                {
                    // 为被指派的人发送推送
                    PushModel model = new PushModel(appKey, masterSecret, PushChannel.Portal, 3)
                    {
                        AppIdentifier = corpId,
                        Command = PushCommand.INCIDENT_PROCESSING,
                        CommandName = PushCommand.CommandNameDict[PushCommand.INCIDENT_PROCESSING],
                        Badge = 1,
                        LowerExtraKey = false,
                        KeyInfomation = incidentInfo.IncidentID.ToString(),
                    };
                    model.Audience.Category = PushAudienceCategory.Portal;
                    model.Extras.Add("CommID", incidentInfo.CommID.ToString());
                    model.Extras.Add("IncidentID", incidentInfo.IncidentID.ToString());
                    model.Extras.Add("IncidentPlace", incidentInfo.IncidentPlace);
                    model.Extras.Add("CoordinateNum", incidentInfo.CoordinateNum);
                    model.Extras.Add("Class", incidentInfo.DrClass.ToString());

                    using (SqlConnection conn = new SqlConnection(hmWyglConnectionString))
                    {
                        // Uses the same filters as the forward lookup, but also returns the user's
                        // name and code, and reads the result through dynamic members.
                        string selectSql = @"SELECT UserName,UserCode,MobileTel FROM Tb_Sys_User WHERE isnull(IsDelete,0)=0 
                                        AND IsMobile=1 AND isnull(MobileTel,'')<>'' AND UserCode=@UserCode";
                        var obj = conn.Query(selectSql,new { UserCode = incidentInfo.DealManCode ,IncidentID= incidentInfo.IncidentID })
                            .FirstOrDefault();
                       // A null row, meaning no matching active mobile user, skips the handler
                       // push; MobileTel is trimmed before it is compared with an empty string.
                       if (obj != null && obj.MobileTel.ToString().Trim() != "")
                        {
                            model.Audience.Objects.Add(obj.MobileTel);
                            model.Message =
                                $"【{userName}】退回了您完结的报事编号为【{incidentInfo.IncidentNum}】的{incidentInfo.IncidentPlace}报事，请重新处理，点击查看详情。";
                            TWTools.Push.Push.SendAsync(model);
                        }                     
                        // 推送给派工人员
                        if (incidentInfo.RoomID != 0)
                        {
                            string commName = "", roomName = "", regionName = "";
                            GetIncidentAssociatedName(incidentInfo.CommID, incidentInfo.RoomID, incidentInfo.RegionalID, out commName, out roomName, out regionName, conn);
                            // Assignable users are chosen by community and BigCorpTypeID, and the
                            // operator is not removed from this list.
                            var assignUserMobilePhones = GetCanAssignUserMobiles(incidentInfo.CommID, incidentInfo.BigCorpTypeID, conn);
                            if (assignUserMobilePhones.Count() > 0)
                            {
                                // Clears the handler's number so that only the assigners receive
                                // the second message.
                                model.Audience.Objects.Clear();
                                model.Audience.Objects.AddRange(assignUserMobilePhones);
                                model.Message = $"【{userName}】退回了已完结的报事编号为【{incidentInfo.IncidentNum}】的{incidentInfo.IncidentPlace}报事，请联系相关人员重新处理，点击查看详情。";
                                TWTools.Push.Push.SendAsync(model);
                            }
                        }
                    }
                }
            });
        }

    }
}
