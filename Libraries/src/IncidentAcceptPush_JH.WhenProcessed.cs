/*
 * Sends app push notifications about an incident once it has been handled, plus a reminder to the
 * person handling it. Both public methods load the incident through GetIncidentInfo and read the
 * connection strings and login corp on the calling thread. They then hand the sending to a
 * background task, so they return at once without waiting for any push. SynchPushWhenProcessed
 * reuses one PushModel for every send and changes its audience, message, command and keys between
 * sends, so each block depends on the steps before it. IncidentInfo holds the key names for the
 * extras attached to each push.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using ELBELIA.DBUtility;
using Dapper;
using TWTools.Push;
using Common;
using DBComTables.TELTEVIA;

namespace Libraries
{
    /// <summary>
    /// 生成一个报事后的“异步推送集合”
    /// </summary>
    public partial class IncidentAcceptPush_JH
    {
        /// <summary>
        /// 推送：报事处理人提醒（师傅定时提醒）
        /// </summary>
        /// <param name="incidentId"></param>
        public static void SynchPushRenoticeDealMan(string incidentId)
        {
            // An unknown incident ends the call quietly, with no task started and nothing sent.
            var incidentInfo = GetIncidentInfo(incidentId);
            if (incidentInfo is null) return;
            var tw2bsConnectionString = PubConstant.PublicConnectionString;
            var hmWyglConnectionString = PubConstant.PrivateConnectionString;
            // The corp and user are copied into locals before the task starts, so the background
            // work uses the values from call time.
            var corpId = Global_Var.LoginCorpID;
            var userName = Global_Var.LoginUserName;
            // The task is started and never awaited, so the caller gets no result and sees no
            // exception from the lookup, query or send.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // If no app key and secret are found for the corp, nothing is sent. The first out
                // value is discarded.
                if (Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out string throwAway, out string appKey, out string appSecret))
                {
                    var pushModel = new PushModel(appKey, appSecret)
                    {
                        AppIdentifier = corpId,
                        Command = PushCommand.INCIDENT_PROCESSING,
                        CommandName = PushCommand.CommandNameDict[PushCommand.INCIDENT_PROCESSING],
                        Badge = 1,
                        LowerExtraKey = false,
                        KeyInfomation = incidentInfo.IncidentID.ToString()
                    };
                    // Recipients are addressed by alias, and the handler's mobile number is used
                    // as that alias.
                    pushModel.Audience.Category = PushAudienceCategory.Alias;
                    pushModel.Extras.Add(IncidentInfo.commId, incidentInfo.CommID.ToString());
                    pushModel.Extras.Add(IncidentInfo.incidentId, incidentInfo.IncidentID.ToString());
                    pushModel.Extras.Add(IncidentInfo.incidentPlace, incidentInfo.IncidentPlace.ToString());
                    pushModel.Extras.Add(IncidentInfo.coordinateNum, incidentInfo.CoordinateNum.ToString());
                    pushModel.Extras.Add(IncidentInfo.drClass, incidentInfo.DrClass.ToString());
                    using (var conn = new SqlConnection(hmWyglConnectionString))
                    {
                        var sql = @"SELECT UserName,UserCode,MobileTel FROM Tb_Sys_User WHERE UserCode IN 
                                        (SELECT UserCode FROM Tb_HSPR_IncidentAcceptDeal WHERE IncidentID=@IncidentID)";
                        // Only the first row is used, so when several handlers are recorded for
                        // the incident, just one of them is reminded.
                        var dealManInfo = conn.Query(sql, new { incidentInfo.IncidentID }).FirstOrDefault();
                        if (dealManInfo != null)
                        {
                            // A blank mobile number means there is no alias to push to, so the
                            // reminder is skipped.
                            if (dealManInfo.MobileTel.ToString().Trim() != "")
                            {
                                pushModel.Audience.Objects.Add(dealManInfo.MobileTel);
                                pushModel.Message = $"温馨提示：请尽快处理报事编号为【{incidentInfo.IncidentNum}】的{incidentInfo.IncidentPlace}报事，点击查看详情。";
                                TWTools.Push.Push.SendAsync(pushModel);
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Key names for the push extras. Both methods use the same keys, so the receiving app can
        /// read the incident fields the same way from either push.
        /// </summary>
        protected class IncidentInfo
        {
            public const string commId = "CommID";
            public const string incidentId = "IncidentID";
            public const string incidentPlace = "IncidentPlace";
            public const string coordinateNum = "CoordinateNum";
            /// <summary>
            /// The key is "Class", but the value sent under it is DrClass.
            /// </summary>
            public const string drClass = "Class";
        }

        /// <summary>
        /// 推送：报事被处理
        /// </summary>
        /// <param name="incidentId"></param>
        public static void SynchPushWhenProcessed(string incidentId)
        {
            TbHSPRIncidentAcceptNew incidentInfo = GetIncidentInfo(incidentId);
            if (incidentInfo is null)
            {
                return;
            }

            var tw2bsConnectionString = PubConstant.PublicConnectionString;
            var hmWyglConnectionString = PubConstant.PrivateConnectionString;
            var corpId = Global_Var.LoginCorpID;

            // For corp "6008", SynchPush2WeChatEnd runs synchronously on the calling thread before
            // the background task is queued.
            if (corpId == "6008")
            {
                SynchPush2WeChatEnd(incidentId);
            }

            string commName = "";
            string roomName = "";
            string regionName = "";

            // The community, room and region names are resolved before the task starts and are
            // only used to build the message text.
            GetIncidentAssociatedName(incidentInfo.CommID, incidentInfo.RoomID, incidentInfo.RegionalID, out commName, out roomName, out regionName);

            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // The model is created without keys. Keys are filled in later from whichever
                // lookup or setting applies to each send.
                var pushModel = new PushModel()
                {
                    AppIdentifier = corpId,
                    Badge = 1,
                    LowerExtraKey = false,
                    KeyInfomation = incidentInfo.IncidentID.ToString()
                };
                pushModel.Audience.Category = PushAudienceCategory.Alias;
                pushModel.Extras.Add(IncidentInfo.commId, incidentInfo.CommID.ToString());
                pushModel.Extras.Add(IncidentInfo.incidentId, incidentInfo.IncidentID.ToString());
                pushModel.Extras.Add(IncidentInfo.incidentPlace, incidentInfo.IncidentPlace);
                pushModel.Extras.Add(IncidentInfo.coordinateNum, incidentInfo.CoordinateNum.ToString());
                pushModel.Extras.Add(IncidentInfo.drClass, incidentInfo.DrClass.ToString());
                // If this lookup fails, all staff notifications are skipped, but the block after
                // it that notifies the reporter still runs.
                if (Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out string throwAway_appId, out string appKey, out string appSecret))
                {
                    pushModel.AppKey = appKey;
                    pushModel.AppSecret = appSecret;

                    // Only a self-reported incident (自查报事) in the public area (公区) notifies its
                    // reporter here. The phone stays in the audience until a later Clear.
                    if (incidentInfo.IncidentSource=="自查报事" && incidentInfo.IncidentPlace=="公区")
                    {
                        pushModel.Audience.Objects.Add(incidentInfo.Phone);
                        pushModel.Message = $"【{commName}】您提交的报事编号为【{incidentInfo.IncidentNum}】的公区自查报事已处理完毕。";
                        pushModel.Command = PushCommand.INCIDENT_END;
                        pushModel.CommandName = PushCommand.CommandNameDict[PushCommand.INCIDENT_END];
                        TWTools.Push.Push.SendAsync(pushModel);
                    }
                    #region 通知相关 生活管家、维修主管、设施主管、维修助理、设施助理

                    // Staff are notified only when DrClass is 1.
                    if (incidentInfo.DrClass == 1)
                    {
                        pushModel.Command = PushCommand.INCIDENT_END;
                        pushModel.CommandName = PushCommand.CommandNameDict[PushCommand.INCIDENT_END];
                        // 可指派责任人
                        var incidentCanAssignUserMobiles = GetCanAssignUserMobiles(incidentInfo.CommID, incidentInfo.BigCorpTypeID, new SqlConnection(hmWyglConnectionString));
                        if (incidentCanAssignUserMobiles.Count() > 0)
                        {
                            // Clear is needed so the reporter added above does not also receive
                            // the staff message.
                            pushModel.Audience.Objects.Clear();
                            pushModel.Audience.Objects.AddRange(incidentCanAssignUserMobiles);
                            pushModel.Message = $"【{commName}{roomName}】报事编号为【{incidentInfo.IncidentNum}】的{incidentInfo.IncidentPlace}报事处理完毕，处理人：{incidentInfo.DealMan}，请及时关闭，点击查看详情。";
                            TWTools.Push.Push.SendAsync(pushModel);
                        }
                        // 楼栋管家（仅业主）
                        if (incidentInfo.RoomID != 0)
                        {
                            // 楼栋管家
                            var incidentHousekeeperMobiles = GetHousekeeperMobiles(corpId, incidentInfo.CommID, incidentInfo.RoomID, new SqlConnection(hmWyglConnectionString));
                            if (incidentHousekeeperMobiles.Count() > 0)
                            {
                                pushModel.Audience.Objects.Clear();
                                pushModel.Audience.Objects.AddRange(incidentHousekeeperMobiles);
                                pushModel.Message = $"楼栋管家请注意：【{commName}{roomName}】报事编号为【{incidentInfo.IncidentNum}】的{incidentInfo.IncidentPlace}报事处理完毕，处理人：{incidentInfo.DealMan}，请及时关闭，点击查看详情。";
                                TWTools.Push.Push.SendAsync(pushModel);
                            }
                        }
                        // 公区管家（仅公区）
                        if (incidentInfo.RegionalID != 0)
                        {
                            // 公区管家
                            var regionIncidentHandleManMobiles = GetRegionkeeperMobiles(incidentInfo.CommID, incidentInfo.RegionalID, new SqlConnection(hmWyglConnectionString));
                            if (regionIncidentHandleManMobiles.Count() > 0)
                            {
                                pushModel.Message = $"公区管家请注意：【{commName}{regionName}】报事编号为【{incidentInfo.IncidentNum}】的{incidentInfo.IncidentPlace}报事处理完毕，处理人：{incidentInfo.DealMan}，请及时关闭，点击查看详情。";
                                pushModel.Audience.Objects.Clear();
                                pushModel.Audience.Objects.AddRange(regionIncidentHandleManMobiles);
                                TWTools.Push.Push.SendAsync(pushModel);
                            }
                        }
                    }

                    #endregion 通知相关 生活管家、维修主管、设施主管、维修助理、设施助理
                }
                // The command is set again here, so the reporter's push carries INCIDENT_END even
                // when the staff blocks did not run.
                pushModel.Command = PushCommand.INCIDENT_END;
                pushModel.CommandName = PushCommand.CommandNameDict[PushCommand.INCIDENT_END];
                if (corpId == "6008")
                {
                    // Under corp "6008", only incidents reported through the owner app or WeChat
                    // notify the customer. Other modes send nothing here.
                    if (incidentInfo.IncidentMode == "业主APP/微信")
                    {
                        var cpIdAppKeySecret = Global_Fun.AppWebSettings("BL_CustAppJGPushKeySecret");

                        var cpIdH5URL = Global_Fun.AppWebSettings("BL_CustAppH5URL");

                        var cpIdCustMobileSuffix = Global_Fun.AppWebSettings("BL_CustAppJGPushAliasSuffix");

                        if (!string.IsNullOrEmpty(cpIdAppKeySecret) && !string.IsNullOrEmpty(cpIdH5URL))
                        {
                            // The setting must hold exactly two comma-separated parts. For
                            // example, "k1, s1" trims to key "k1" and secret "s1". Any other count
                            // skips the push.
                            var arr = cpIdAppKeySecret.Split(',').Select(o => o.Trim()).ToArray();
                            if (arr.Count() == 2)
                            {
                                // 能找到对应
                                pushModel.AppKey = arr[0];
                                pushModel.AppSecret = arr[1];
                                pushModel.APNSIsProduction = Global_Fun.AppWebSettings("BL_AppPushIsProduction") == "1";
                                // The extras and audience are emptied so that the staff data and
                                // recipients set earlier do not carry into the customer push.
                                pushModel.Extras.Clear();
                                pushModel.Audience.Objects.Clear();
                                if (!string.IsNullOrEmpty(incidentInfo.Phone))
                                {
                                    pushModel.Audience.Objects.Add(incidentInfo.Phone);
                                }

                                using (var conn = new SqlConnection(hmWyglConnectionString))
                                {
                                    // ISNULL turns missing columns into empty strings, so the
                                    // result is always two phone fields joined by a comma.
                                    var custMobiles = conn.Query<string>("SELECT isnull(MobilePhone,'')+','+isnull(LinkmanTel,'') FROM Tb_HSPR_Customer WHERE CustID=@CustID", new { incidentInfo.CustID }).FirstOrDefault();
                                    if (!string.IsNullOrEmpty(custMobiles?.Trim()))
                                    {
                                        // The phone fields may use various separators. For
                                        // example, "A,A;B" splits into A, A and B. Empty pieces
                                        // are dropped, and Distinct then leaves A and B, each with
                                        // the configured suffix appended as its alias.
                                        var mobiles = custMobiles.Trim().Split(new[] { ',', '，', '|', '、', '&', '；', ';', '/', '\\', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                        pushModel.Audience.Objects.AddRange(mobiles.Distinct().Select(m => m + cpIdCustMobileSuffix));
                                    }

                                    // When both type IDs match these values, the title and text
                                    // refer to a release request (门岗放行). Every other incident gets
                                    // the general processed message.
                                    if (incidentInfo.BigCorpTypeID == 100000313 && incidentInfo.FineCorpTypeID == 100000332)
                                    {
                                        pushModel.Title = "门岗放行";
                                        pushModel.Message = $"您提交的放行请求已处理。";
                                    }
                                    else
                                    {
                                        pushModel.Title = "报事处理";
                                        pushModel.Message = $"您提交的报事已处理完毕。";
                                    }
                                    pushModel.Extras.Add("pushMessageType", "push.cust_tw.report");
                                    // The link points the app to the incident detail page under
                                    // the configured H5 base URL.
                                    pushModel.Extras.Add("url", cpIdH5URL + $"/incident/Detail_v2?IncidentID={incidentInfo.IncidentID}");

                                    TWTools.Push.Push.SendAsync(pushModel);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Outside corp "6008", a reporter with no phone gets nothing, and no key
                    // lookup is made.
                    if (!string.IsNullOrEmpty(incidentInfo.Phone))
                    {
                        // This is a second key lookup with an extra true argument. Its keys
                        // replace any set at the first lookup.
                        if (Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out throwAway_appId, out appKey, out appSecret, true))
                        {
                            pushModel.AppKey = appKey;
                            pushModel.AppSecret = appSecret;
                            // The wording depends on the place. Owner-owned or indoor places ask
                            // for a rating, public places get a community note, and any other
                            // place gets the plain message.
                            if (incidentInfo.IncidentPlace == "业主权属" || incidentInfo.IncidentPlace == "户内")
                            {
                                pushModel.Message = "您提交的报事已处理完毕，记得打开App给师傅的服务打分哦。";
                            }
                            else if (incidentInfo.IncidentPlace == "公共区域" || incidentInfo.IncidentPlace == "公区")
                            {
                                pushModel.Message = "您提交的报事已处理完毕，爱护社区公共区域，人人有责，感谢您的支持。";
                            }
                            else
                            {
                                pushModel.Message = "您提交的报事已处理完毕。";
                            }
                            // Only the reporter receives this push, so any staff recipients left
                            // from earlier sends are cleared first.
                            pushModel.Audience.Objects.Clear();
                            pushModel.Audience.Objects.Add(incidentInfo.Phone);

                            TWTools.Push.Push.SendAsync(pushModel);
                        }
                    }
                }
            });
        }
    }
}
