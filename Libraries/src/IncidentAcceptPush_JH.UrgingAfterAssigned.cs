/*
 * Sends app push notifications about a work-order incident to staff's mobiles. Both public methods
 * run the same sequence. They load the incident and read the connection strings and the login corp
 * and user on the calling thread. They then start a background task that fetches the corp's app
 * key and secret, builds one PushModel and sends it with Push.SendAsync to mobile-number aliases.
 * The audience list and message text are swapped between sends. One method handles an incident
 * whose close was returned and picks one recipient group. The other sends urging reminders after
 * assignment, to up to three groups in turn.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using TWTools.Push;

namespace Libraries
{
    /// <summary>
    /// 报事通知外发接口
    /// </summary>
    public partial class IncidentAcceptPush_JH
    {
        #region 【报事推送】

        /// <summary>
        /// 楼栋管家退回之后推送
        /// </summary>
        /// <param name="incidentId"></param>
        /// <param name="closeUser">被退回的人</param>
        public static void SynchPushWhenReplyButReturn(string incidentId, string closeUser)
        {
            // An unknown incident ends the call here, before any task is started, so nothing is
            // pushed.
            var incidentInfo = GetIncidentInfo(incidentId);
            if (incidentInfo == null)
                return;
            // These values are read before the task starts, and the lambda captures them. The
            // background work therefore uses the connection strings and login corp and user that
            // were current at call time.
            string tw2bsConnectionString = ELBELIA.DBUtility.PubConstant.PublicConnectionString;
            string hmWyglConnectionString = ELBELIA.DBUtility.PubConstant.PrivateConnectionString;
            string corpId = Common.Global_Var.LoginCorpID;
            string userName = Common.Global_Var.LoginUserName;
            // Fire-and-forget: the method returns at once, and the caller never sees exceptions or
            // results from the task.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                string communicationSecretKey, appKey, appSecret;
                // If the corp's app key and secret cannot be obtained, the task ends without
                // sending anything.
                if (Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out communicationSecretKey, out appKey, out appSecret))
                {
                    // One model is reused for the whole call. The extras and key information set
                    // here travel with the push, and the audience and message are filled in per
                    // recipient group.
                    var model = new PushModel(appKey, appSecret)
                    {
                        AppIdentifier = corpId,
                        Command = Common.PushCommand.INCIDENT_PROCESSING,
                        CommandName = Common.PushCommand.CommandNameDict[Common.PushCommand.INCIDENT_PROCESSING],
                        Badge = 1,
                        LowerExtraKey = false,
                        KeyInfomation = incidentInfo.IncidentID.ToString()
                    };
                    // Audience entries are aliases, and the values added below are mobile numbers.
                    model.Audience.Category = PushAudienceCategory.Alias;
                    model.Extras.Add("CommID", incidentInfo.CommID.ToString());
                    model.Extras.Add("IncidentID", incidentInfo.IncidentID.ToString());
                    model.Extras.Add("IncidentPlace", incidentInfo.IncidentPlace.ToString());
                    model.Extras.Add("CoordinateNum", incidentInfo.CoordinateNum);
                    model.Extras.Add("Class", incidentInfo.DrClass.ToString());
                    using (var conn = new SqlConnection(hmWyglConnectionString))
                    {
                        // A non-zero RoomID routes the push to that room's building housekeepers.
                        // A zero RoomID routes it instead to users who can assign work for the
                        // incident's community and BigCorpTypeID. Only one of the two groups is
                        // notified.
                        if (incidentInfo.RoomID != 0)
                        {
                            //发送给楼栋管家（房间id不为0）
                            var arr = GetHousekeeperMobiles(corpId, incidentInfo.CommID, incidentInfo.RoomID, conn);
                            // An empty recipient list means no push for this branch.
                            if (arr.Count() > 0)
                            {
                                model.Audience.Objects.AddRange(arr);
                                model.Message = string.Format("楼栋管家请注意：【{0}】退回了【{1}】关闭的报事编号为【{2}】的{3}报事，请重新检查关闭，点击查看详情。",
                                    userName, closeUser, incidentInfo.IncidentNum, incidentInfo.IncidentPlace);
                                // The message names the current login user as the one who returned
                                // the incident and closeUser as the one whose close was returned.
                                Push.SendAsync(model);
                            }
                        }
                        else
                        {
                            //发送给公区管家
                            var list = GetCanAssignUserMobiles(incidentInfo.CommID, incidentInfo.BigCorpTypeID, conn);
                            if (list.Count() > 0)
                            {
                                // The audience is cleared before the list is added, so only this
                                // group's mobiles are targeted.
                                model.Audience.Objects.Clear();
                                model.Audience.Objects.AddRange(list);
                                model.Message = string.Format("【{0}】退回了【{1}】关闭的编号为【{2}】的{3}报事，请重新检查关闭，点击查看详情。",
                                    userName, closeUser, incidentInfo.IncidentNum, incidentInfo.IncidentPlace);
                                Push.SendAsync(model);
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// 分配工单之后推送催办提醒
        /// </summary>
        /// <param name="incidentId"></param>
        public static void SynchPushUrgingAfterAssigned(string incidentId)
        {
            var incidentInfo = GetIncidentInfo(incidentId);
            if (incidentInfo == null)
                return;
            string tw2bsConnectionString = ELBELIA.DBUtility.PubConstant.PublicConnectionString;
            string hmWyglConnectionString = ELBELIA.DBUtility.PubConstant.PrivateConnectionString;
            string corpId = Common.Global_Var.LoginCorpID;
            string userName = Common.Global_Var.LoginUserName;
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                string communicationSecretKey, appKey, appSecret;
                // Same key lookup as the return notice; failure means no reminders at all.
                if (Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out communicationSecretKey, out appKey, out appSecret))
                {
                    var model = new PushModel(appKey, appSecret)
                    {
                        AppIdentifier = corpId,
                        Command = Common.PushCommand.INCIDENT_URGING,
                        CommandName = Common.PushCommand.CommandNameDict[Common.PushCommand.INCIDENT_URGING],
                        Badge = 1,
                        LowerExtraKey = false,
                        KeyInfomation = incidentInfo.IncidentID.ToString()
                    };
                    model.Audience.Category = PushAudienceCategory.Alias;
                    model.Extras.Add("CommID", incidentInfo.CommID.ToString());
                    model.Extras.Add("IncidentID", incidentInfo.IncidentID.ToString());
                    model.Extras.Add("IncidentPlace", incidentInfo.IncidentPlace.ToString());
                    model.Extras.Add("CoordinateNum", incidentInfo.CoordinateNum);
                    model.Extras.Add("Class", incidentInfo.DrClass.ToString());
                    using (var conn = new SqlConnection(hmWyglConnectionString))
                    {
                        #region 给员工发送催办信息
                        //获取工单分配人的手机号,催办信息也发送给分配人
                        string sql = @"SELECT UserName,UserCode,MobileTel FROM Tb_Sys_User WHERE UserCode IN 
                                        (SELECT DealManCode FROM Tb_HSPR_IncidentAccept WHERE IncidentID=@IncidentID)";
                        // Dapper returns dynamic rows; FirstOrDefault keeps only the first user
                        // whose code matches the incident's handler, or null when none match.
                        var row = conn.Query(sql, new { IncidentID = incidentInfo.IncidentID }).FirstOrDefault();
                        // A missing handler or a null or blank mobile skips the handler reminder,
                        // but the housekeeper steps below still run.
                        if (row != null && row.MobileTel != null && row.MobileTel.Trim().ToString() != "")
                        {
                            model.Audience.Objects.Add(row.MobileTel);
                            model.Message = string.Format("【{0}】给您发送了一条{1}报事催办信息，报事编号：{2}，请尽快处理，点击查看详情。",
                                                      userName, incidentInfo.IncidentPlace, incidentInfo.IncidentNum, incidentInfo.IncidentMan);
                            Push.SendAsync(model);
                        }
                        #endregion

                        #region 给物业管家发送催办信息
                        string commName, roomName, regionName;
                        GetIncidentAssociatedName(incidentInfo.CommID, incidentInfo.RoomID, incidentInfo.RegionalID, out commName, out roomName, out regionName, conn);
                        // The room check and the region check below are independent, not
                        // either/or. Example: RoomID=12 and RegionalID=3 with a valid handler
                        // mobile gives three separate sends (handler, building housekeepers,
                        // regional keepers). RoomID=0 and RegionalID=0 reaches only the handler.
                        if (incidentInfo.RoomID != 0)
                        {
                            //发送给楼栋管家（房间id不为0）
                            var arr = GetHousekeeperMobiles(corpId, incidentInfo.CommID, incidentInfo.RoomID, conn);
                            if (arr.Count() > 0)
                            {
                                // Clearing removes the handler's mobile added above, so the
                                // handler does not also receive the housekeeper wording.
                                model.Audience.Objects.Clear();
                                model.Audience.Objects.AddRange(arr);
                                model.Message = string.Format("楼栋管家请注意：【{0}】给您发送了一条{1}报事催办信息，报事编号：{2}，请及时跟踪，点击查看详情。",
                                    userName, incidentInfo.IncidentPlace, incidentInfo.IncidentNum);
                                Push.SendAsync(model);
                            }
                        }
                        // Runs whether or not the room branch sent anything, using the same model
                        // with whatever the previous step left in it.
                        if (incidentInfo.RegionalID != 0)
                        {
                            //发送给公区管家
                            var list = GetRegionkeeperMobiles(incidentInfo.CommID, incidentInfo.RegionalID, conn);
                            if (list.Count() > 0)
                            {
                                // The message is set before the audience is swapped; both are in
                                // place before the send, so this order makes no difference.
                                model.Message = string.Format("公区管家请注意：【{0}】给您发送了一条{1}报事催办信息，报事编号：{2}，请及时跟踪，点击查看详情。",
                                    userName, incidentInfo.IncidentPlace, incidentInfo.IncidentNum);
                                // Clearing drops the handler or building housekeeper mobiles left
                                // from the earlier sends.
                                model.Audience.Objects.Clear();
                                model.Audience.Objects.AddRange(list);
                                Push.SendAsync(model);
                            }
                        }
                        #endregion
                    }
                }
            });
        }
        #endregion
    }
}
