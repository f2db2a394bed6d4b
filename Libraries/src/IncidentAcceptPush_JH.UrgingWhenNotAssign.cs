/*
 * Sends "please handle" reminder pushes for one incident to the mobile users who can act on it.
 * The caller's thread loads the incident and reads the connection strings and login context. A
 * background task then resolves the app credentials, builds one PushModel and queries four
 * recipient groups on a shared connection. Those groups are building keepers, public-area keepers,
 * users who may assign and users who may snatch orders. Earlier groups are removed from later ones
 * so a user is normally pushed in only one role, and each send rewrites the message, command and
 * audience of that same model.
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
        /// 同步推送催办通知
        /// </summary>
        /// <param name="incidentId">报事ID</param>
        public static void SynchPushUrgingWhenNotAssign(string incidentId)
        {
            // A null result is the only condition that stops the reminder before any push work
            // starts.
            var incidentInfo = GetIncidentInfo(incidentId, null); // 报事信息

            #region 不满足推送条件则返回
            if (incidentInfo == null) return; // 不存在则退出

            #endregion

            // These values are read here, before the task starts, so the background work uses the
            // login company and user that were current at call time. Changes made by the caller
            // afterwards do not affect it.
            var tw2bsConnectionString = ELBELIA.DBUtility.PubConstant.PublicConnectionString;
            var hmWyglConnectionString = ELBELIA.DBUtility.PubConstant.PrivateConnectionString;//数据库连接字符串（WYGL管理系统）
            string corpId = Common.Global_Var.LoginCorpID;//公司ID
            string userName = Common.Global_Var.LoginUserName;//发送人名字

            // Fire-and-forget: the method returns at once, and the pushes and database queries run
            // later on a thread-pool thread.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                string appKey;
                string appSecret;
                string communicationSecretKey;
                // When the credentials for the company cannot be resolved, the task ends without
                // querying recipients or sending anything.
                if (Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out communicationSecretKey, out appKey, out appSecret, false))
                {
                    // One model is built here and reused for every send below, so only the fields
                    // each send overwrites differ between pushes. The badge, key information and
                    // Extras stay the same for all of them.
                    var pushModel = new TWTools.Push.PushModel(appKey, appSecret, TWTools.Push.PushChannel.Jpush, 3)
                    {
                        AppIdentifier = corpId,
                        Badge = 1,
                        LowerExtraKey = false,
                        KeyInfomation = incidentInfo.IncidentID.ToString()
                    }; // 推送信息
                    // The audience category is set once and never changed, and later sends only
                    // swap the contents of Audience.Objects.
                    pushModel.Audience.Category = TWTools.Push.PushAudienceCategory.Tags; // 推送范围：按角色编码推送
                    pushModel.Extras.Add("CommID", incidentInfo.CommID.ToString());
                    pushModel.Extras.Add("IncidentID", incidentInfo.IncidentID.ToString());
                    pushModel.Extras.Add("IncidentPlace", incidentInfo.IncidentPlace.ToString()); // 报事地点
                    pushModel.Extras.Add("CoordinateNum", incidentInfo.CoordinateNum); // 投诉坐席号
                    // DrClass also picks the message variant below: 2 selects the "口派" wording
                    // with the processing command, and 1 is the only value that allows the plain
                    // assign push.
                    pushModel.Extras.Add("Class", incidentInfo.DrClass.ToString()); // 投诉类型(1=报事,2=上门维修)

                    // The same open connection is shared by every recipient lookup and the
                    // fallback query, and it is disposed when this block exits.
                    using (var conn = new System.Data.SqlClient.SqlConnection(hmWyglConnectionString))
                    {
                        #region 获取目标用户移动端Id集合
                        string commName; // 小区
                        string roomName; // 房间
                        string regionName; // 公共区域
                        string sql = "";

                        // 获取报事地点
                        GetIncidentAssociatedName(incidentInfo.CommID, incidentInfo.RoomID, incidentInfo.RegionalID, out commName, out roomName, out regionName, conn);

                        // These lists are filtered and overwritten further down, so their order
                        // matters. The building keepers are taken first, then the public-area
                        // keepers, then the users in both the assign and snatch lists, then the
                        // remaining assign users and the remaining snatch users.
                        var houseKeeperMobilesTemp = GetHousekeeperMobiles(corpId, incidentInfo.CommID, incidentInfo.RoomID, conn); // 楼栋管家
                        var region_broker_mobiles_temp = GetRegionkeeperMobiles(incidentInfo.CommID, incidentInfo.RegionalID, conn); // 公区管家
                        var assign_user_mobiles_temp = GetCanAssignUserMobiles(incidentInfo.CommID, incidentInfo.BigCorpTypeID, conn); // 具备报事分派权限的人
                        var snatch_user_mobiles_temp = GetCanSnatchUserMobiles(incidentInfo.CommID, incidentInfo.BigCorpTypeID, conn); // 具备报事抢单权限的人

                        
                        // 如果楼盘管家、分单人员、抢单人员都为空,则从工程人员中取出来
                        if (houseKeeperMobilesTemp.Count() == 0 && assign_user_mobiles_temp.Count() == 0 && snatch_user_mobiles_temp.Count() == 0) {
                            // Fallback recipients are users in the incident's community whose role
                            // holds the given permission node, who are flagged as mobile users and
                            // who have a non-empty MobileTel.
                            sql = @"SELECT MobileTel FROM view_Sys_User_RoleData_Filter2 WHERE 
                                        RoleCode in(SELECT RoleCode FROM Tb_Sys_RolePope WHERE PNodeCode='0109060303') 
                                        AND CommID=@CommID
                                        AND IsMobile = 1 
                                        AND isnull(MobileTel,'')<>''";
                            // The result replaces the empty assign list. The public-area keeper
                            // list is not consulted on this path, even when it is not empty.
                            assign_user_mobiles_temp = conn.Query<string>(sql, new { CommID = incidentInfo.CommID }).ToList();

                            // If the fallback query also finds nobody, no push is sent at all.
                            if (assign_user_mobiles_temp.Count() > 0) {
                                pushModel.Message = $"【{userName}】给您发送了一条{incidentInfo.IncidentPlace}报事催办信息，报事编号：{incidentInfo.IncidentNum}，请及时分派或联系相关人员处理，点击查看详情。"; // 推送内容
                                pushModel.Command = Common.PushCommand.INCIDENT_ASSIGN;

                                // This check compares the text form of DrClass with "2", which
                                // picks the same "口派" variant that the numeric DrClass == 2 checks
                                // pick further down.
                                if (incidentInfo.DrClass.ToString() == "2") {
                                    pushModel.Message = $"【{userName}】给您发送了一条“口派”{incidentInfo.IncidentPlace}报事催办信息，报事编号：{incidentInfo.IncidentNum}，请及时联系相关人员处理，点击查看详情。"; // 推送内容
                                    pushModel.Command = Common.PushCommand.INCIDENT_PROCESSING;
                                }

                                pushModel.CommandName = Common.PushCommand.CommandNameDict[pushModel.Command];
                                pushModel.Audience.Objects.AddRange(assign_user_mobiles_temp); // 推送范围：指定的设备标识
                                TWTools.Push.Push.SendAsync(pushModel);
                            }
                            // This return ends the whole task, so none of the keeper, shared,
                            // assign or snatch sends below run on the fallback path.
                            return;
                        }






                        // 去除重复（楼栋管家优先）
                        if (houseKeeperMobilesTemp.Count > 0) {
                            // Removing the intersection means any building keeper is not pushed
                            // again as an assigner or snatcher. Except also returns distinct
                            // values, so for example assign {A, B, B, C} with keepers {B} becomes
                            // {A, C}.
                            assign_user_mobiles_temp
                                = assign_user_mobiles_temp.Except(assign_user_mobiles_temp.Intersect(houseKeeperMobilesTemp)).ToList();
                            snatch_user_mobiles_temp
                                = snatch_user_mobiles_temp.Except(snatch_user_mobiles_temp.Intersect(houseKeeperMobilesTemp)).ToList();

                            // 楼栋管家发送报事催办
                            pushModel.Message = $"楼栋管家请注意：【{userName}】给您发送了一条{incidentInfo.IncidentPlace}报事催办信息，报事编号：{incidentInfo.IncidentNum}，请及时分派，点击查看详情。"; // 推送内容
                            pushModel.Command = Common.PushCommand.INCIDENT_ASSIGN;

                            if (incidentInfo.DrClass == 2) // 口派
                            {
                                pushModel.Message = $"楼栋管家请注意：【{userName}】给您发送了一条“口派”{incidentInfo.IncidentPlace}报事催办信息，报事编号：{incidentInfo.IncidentNum}，请及时联系相关人员处理，点击查看详情。"; // 推送内容
                                pushModel.Command = Common.PushCommand.INCIDENT_PROCESSING;
                            }

                            pushModel.CommandName = Common.PushCommand.CommandNameDict[pushModel.Command];
                            // The audience is not cleared before this add; this is the first send
                            // that fills Audience.Objects.
                            pushModel.Audience.Objects.AddRange(houseKeeperMobilesTemp); // 推送范围：指定的设备标识
                            TWTools.Push.Push.SendAsync(pushModel);
                        }

                        // 去除重复（公区管家优先）
                        if (region_broker_mobiles_temp.Count > 0) {
                            // This does the same removal for public-area keepers. The keeper list
                            // itself is not reduced by the building keeper list, so someone in
                            // both lists is pushed in each role.
                            assign_user_mobiles_temp
                                = assign_user_mobiles_temp.Except(assign_user_mobiles_temp.Intersect(region_broker_mobiles_temp)).ToList();
                            snatch_user_mobiles_temp
                                = snatch_user_mobiles_temp.Except(snatch_user_mobiles_temp.Intersect(region_broker_mobiles_temp)).ToList();

                            // 公区管家发送报事催办
                            pushModel.Message = $"公区管家请注意：【{userName}】给您发送了一条{incidentInfo.IncidentPlace}报事催办信息，报事编号：{incidentInfo.IncidentNum}，请及时分派，点击查看详情。"; // 推送内容
                            pushModel.Command = Common.PushCommand.INCIDENT_ASSIGN;

                            if (incidentInfo.DrClass == 2) // 口派
                            {
                                pushModel.Message = $"公区管家请注意：【{userName}】给您发送了一条“口派”{incidentInfo.IncidentPlace}报事催办信息，报事编号：{incidentInfo.IncidentNum}，请及时联系相关人员处理，点击查看详情。"; // 推送内容
                                pushModel.Command = Common.PushCommand.INCIDENT_PROCESSING;
                            }

                            pushModel.CommandName = Common.PushCommand.CommandNameDict[pushModel.Command];
                            // Clearing first stops the building keepers from this push's audience
                            // list from receiving the public-area message as well.
                            pushModel.Audience.Objects.Clear(); // 清除之前的推送对象
                            pushModel.Audience.Objects.AddRange(region_broker_mobiles_temp); // 推送范围：指定的设备标识
                            TWTools.Push.Push.SendAsync(pushModel);
                        }

                        // 责任区间优先
                        List<string> own_range_mobiles = assign_user_mobiles_temp.Intersect(snatch_user_mobiles_temp).ToList(); // 取出有责任区间的Id
                        // 责任区间发送报事催办
                        if (own_range_mobiles.Count > 0) {
                            // After this step assign and snatch share no members, so the two sends
                            // below reach separate users. For example, assign {A, C} and snatch
                            // {C, D} give shared {C}, then assign {A} and snatch {D}.
                            assign_user_mobiles_temp = assign_user_mobiles_temp.Except(own_range_mobiles).ToList(); // 去除责任区间用户
                            snatch_user_mobiles_temp = snatch_user_mobiles_temp.Except(own_range_mobiles).ToList();

                            // Users who can both assign and snatch get the snatch command, so the
                            // message offers either assigning or taking the order.
                            pushModel.Message = $"【{userName}】给您发送了一条{incidentInfo.IncidentPlace}报事催办信息，报事编号：{incidentInfo.IncidentNum}，请及时分派或自行抢单后处理，点击查看详情。"; // 推送内容
                            pushModel.Command = Common.PushCommand.INCIDENT_SNATCH;

                            if (incidentInfo.DrClass == 2) // 口派
                            {
                                pushModel.Message = $"【{userName}】给您发送了一条“口派”{incidentInfo.IncidentPlace}报事催办信息，报事编号：{incidentInfo.IncidentNum}，请及时处理或联系相关人员处理，点击查看详情。"; // 推送内容
                                pushModel.Command = Common.PushCommand.INCIDENT_PROCESSING;
                            }

                            pushModel.CommandName = Common.PushCommand.CommandNameDict[pushModel.Command];
                            pushModel.Audience.Objects.Clear(); // 清除之前的推送对象
                            pushModel.Audience.Objects.AddRange(own_range_mobiles); // 推送范围：指定的设备标识
                            TWTools.Push.Push.SendAsync(pushModel);
                        }

                        // 分派人员
                        if (assign_user_mobiles_temp.Count > 0 && incidentInfo.DrClass == 1)
                        {
                            // Only DrClass 1 incidents reach the assign-only users. For other
                            // values these users get no push, because they were already removed
                            // from the snatch list.
                            pushModel.Message = $"【{userName}】给您发送了一条{incidentInfo.IncidentPlace}报事催办信息，报事编号：{incidentInfo.IncidentNum}，请及时分派，点击查看详情。"; // 推送内容
                            pushModel.Command = Common.PushCommand.INCIDENT_ASSIGN;
                            pushModel.CommandName = Common.PushCommand.CommandNameDict[pushModel.Command];
                            pushModel.Audience.Objects.Clear(); // 清除之前的推送对象
                            pushModel.Audience.Objects.AddRange(assign_user_mobiles_temp); // 推送范围：指定的设备标识
                            TWTools.Push.Push.SendAsync(pushModel);
                        }

                        // 抢单人员
                        if (!(snatch_user_mobiles_temp.Count > 0))
                            return; // 如果没有抢单人员,则退出

                        // This last push goes to snatch users that no earlier group covered; the
                        // preceding check ends the task when that list is empty.
                        pushModel.Message = $"【{userName}】给您发送了一条{incidentInfo.IncidentPlace}报事催办信息，报事编号：{incidentInfo.IncidentNum}，您可以抢单处理，点击查看详情。"; // 推送内容
                        pushModel.Command = Common.PushCommand.INCIDENT_SNATCH;

                        if (incidentInfo.DrClass == 2) // 口派
                        {
                            pushModel.Message = $"【{userName}】给您发送了一条“口派”{incidentInfo.IncidentPlace}报事催办信息，报事编号：{incidentInfo.IncidentNum}，请及时处理或联系相关人员处理，点击查看详情。"; // 推送内容
                            pushModel.Command = Common.PushCommand.INCIDENT_PROCESSING;
                        }

                        pushModel.CommandName = Common.PushCommand.CommandNameDict[pushModel.Command];
                        pushModel.Audience.Objects.Clear(); // 清除之前的推送对象
                        pushModel.Audience.Objects.AddRange(snatch_user_mobiles_temp); // 推送范围：指定的设备标识
                        // The send is not awaited, so the task and the using block can end before
                        // the delivery finishes.
                        TWTools.Push.Push.SendAsync(pushModel);
                        #endregion

                    }
                }
            });
        }
    }
}
