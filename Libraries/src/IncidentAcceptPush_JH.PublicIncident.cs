/*
 * Sends push notifications when a public-area incident is accepted. A background task first
 * notifies the reporting customer, but only for one corp ID and a known customer, and then
 * notifies staff. Staff recipients come from four mobile lists for the incident's community:
 * building keepers, area keepers, users who can assign and users who can snatch. Numbers held by
 * two groups are split out so those people get the combined message. If the relevant keeper list
 * and both role lists are empty, a permission query supplies a fallback audience and the method
 * stops there. One PushModel is reused for every send, so Message, Command, CommandName and
 * Audience are reset before each SendAsync.
 */
using Dapper;
using DBComTables.TELTEVIA;
using ELBELIA.DBUtility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using TWTools.Push;

namespace Libraries
{
    public partial class IncidentAcceptPush_JH
    {
        /// <summary>
        /// The task returned by StartNew is not kept, so the caller returns at once and neither
        /// waits for the pushes nor sees exceptions thrown inside them.
        /// </summary>
        public static void SynchPushPublicIncident(string incidentId)
        {
            TbHSPRIncidentAcceptNew incidentInfo = GetIncidentInfo(incidentId, null);
            // With no incident found, nothing is pushed and no task is started.
            if (incidentInfo == null)
                return;
            // The connection strings and corp ID are read here, on the calling thread, and the
            // lambda captures these locals rather than reading the globals later from the
            // background thread.
            string tw2bsConnectionString = PubConstant.PublicConnectionString;
            string hmWyglConnectionString = PubConstant.PrivateConnectionString;
            string corpId = Common.Global_Var.LoginCorpID;

            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                // This single model object carries every notification below; fields set here
                // (AppIdentifier, Badge, KeyInfomation, alias audience) stay the same for the
                // customer message and all staff messages.
                PushModel model = new PushModel();
                model.AppIdentifier = corpId;
                model.Badge = 1;
                model.LowerExtraKey = false;
                model.KeyInfomation = incidentInfo.IncidentID.ToString();
                // Audience entries are aliases, which here are mobile numbers, possibly with a
                // configured suffix appended.
                model.Audience.Category = PushAudienceCategory.Alias;
                string communicationSecretKey, appKey, appSecret;

                // The customer notice is limited to corp "6008" and to incidents with a nonzero
                // CustID; every other incident skips straight to the staff section.
                if (corpId == "6008" && incidentInfo.CustID != 0)
                {
                    #region 给客户发送报事受理推送

                    string pushKeySecret = Common.Global_Fun.AppWebSettings("BL_CustAppJGPushKeySecret");
                    string h5Url = Common.Global_Fun.AppWebSettings("BL_CustAppH5URL");
                    string suffix = Common.Global_Fun.AppWebSettings("BL_CustAppJGPushAliasSuffix");
                    // Both the key/secret setting and the H5 base URL must be non-empty, otherwise
                    // the customer push is skipped silently.
                    if (!string.IsNullOrEmpty(pushKeySecret) && !string.IsNullOrEmpty(h5Url))
                    {
                        // The setting is "key,secret"; each part is trimmed, so "abc , def" gives
                        // AppKey "abc" and AppSecret "def". Any other count of parts skips the
                        // customer push.
                        string[] keySecretArr = pushKeySecret.Split(',').Select(o => o.Trim()).ToArray();
                        if (keySecretArr.Count() == 2)
                        {
                            model.AppKey = keySecretArr[0];
                            model.AppSecret = keySecretArr[1];
                            model.Command = Common.PushCommand.INCIDENT_ACCEPT;
                            model.CommandName = Common.PushCommand.CommandNameDict[Common.PushCommand.INCIDENT_ACCEPT];
                            // APNSIsProduction is set only in this branch, so the staff messages
                            // later keep whatever value it leaves on the shared model.
                            model.APNSIsProduction = Common.Global_Fun.AppWebSettings("BL_AppPushIsProduction") == "1";

                            #region 消息大标题
                            model.Title = "报事受理";
                            model.Message = "您提交的报事物业已受理。";
                            #endregion

                            #region 额外数据字段
                            model.Extras.Add("pushMessageType", "push.cust_tw.report");
                            model.Extras.Add("url", h5Url + "/incident/Detail_v2?IncidentID=" + incidentInfo.IncidentID);
                            #endregion

                            #region 手机号码
                            if (!string.IsNullOrEmpty(incidentInfo.Phone))
                            {
                                // The incident's contact phone is added as it is, without the
                                // alias suffix that the customer numbers below receive.
                                model.Audience.Objects.Add(incidentInfo.Phone);
                            }
                            #endregion

                            #region 客户电话
                            using (SqlConnection sqlConn = new SqlConnection(hmWyglConnectionString))
                            {
                                // Both phone columns are joined with a comma and nulls become
                                // empty strings, so a customer with only a linkman phone "X"
                                // yields ",X" and one with neither yields ",".
                                string custMobile = sqlConn.Query<string>("SELECT isnull(MobilePhone,'')+','+isnull(LinkmanTel,'') FROM Tb_HSPR_Customer WHERE CustID=@CustID", 
                                    new {CustID=incidentInfo.CustID}).FirstOrDefault();
                                // A result of "," passes this check, but splitting it with
                                // RemoveEmptyEntries yields no numbers, so nothing extra is added.
                                if (!string.IsNullOrEmpty(custMobile) && !string.IsNullOrEmpty(custMobile.Trim()))
                                {
                                    // Numbers can be separated by many ASCII and full-width
                                    // delimiters; empty pieces are dropped.
                                    string[] custMobileArr = custMobile.Trim().Split(new char[] { ',', '，', '|', '、', '&', '；', ';', '/', '\\', ' ' },StringSplitOptions.RemoveEmptyEntries);
                                    // Duplicates are removed before the suffix is appended, e.g.
                                    // "A,A" with suffix "_c" adds only "A_c"; a null suffix leaves
                                    // numbers unchanged.
                                    model.Audience.Objects.AddRange(custMobileArr.Distinct().Select(m => m = (m + suffix)));
                                }

                                // The send is not awaited, and it runs only when the key/secret
                                // setting parsed into two parts; the staff section below then
                                // reuses the same model.
                                Push.SendAsync(model);
                            }

                            #endregion
                        }
                    }

                    #endregion
                }

                // Staff notices depend only on finding the corp's app key and secret, not on
                // whether the customer notice was sent.
                if (Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out communicationSecretKey, out appKey, out appSecret, false))
                {
                    #region 给员工推送报事受理消息
                    model.AppKey = appKey;
                    model.AppSecret = appSecret;
                    model.Command = Common.PushCommand.INCIDENT_ASSIGN;
                    model.CommandName = Common.PushCommand.CommandNameDict[Common.PushCommand.INCIDENT_ASSIGN];
                    // Clearing the audience and extras keeps customer numbers and the customer URL
                    // out of the staff messages; the Title set for the customer stays on the
                    // model.
                    model.Audience.Objects.Clear();
                    model.Extras.Clear();

                    model.Extras.Add("CommID", incidentInfo.CommID.ToString());
                    model.Extras.Add("IncidentID", incidentInfo.IncidentID.ToString());
                    model.Extras.Add("IncidentPlace", incidentInfo.IncidentPlace);
                    // DrClass decides the wording and command below: 2 switches every group to the
                    // processing command, and 1 enables the assign/snatch split near the end.
                    model.Extras.Add("Class", incidentInfo.DrClass.ToString());

                    using (SqlConnection sqlConn = new SqlConnection(hmWyglConnectionString))
                    {
                        string commName = "";
                        string roomName = "";
                        string regionName = "";
                        string sql = "";

                        // Fills commName, roomName and regionName with the location names used
                        // in every staff message.
                        GetIncidentAssociatedName(incidentInfo.CommID, incidentInfo.RoomID, incidentInfo.RegionalID, out commName, out roomName, out regionName, sqlConn);


                        // Each list feeds one recipient group; they are narrowed below with Except
                        // and Intersect, which also remove duplicate numbers from the results.
                        List<string> houseKeeperMobiles = GetHousekeeperMobiles(corpId, incidentInfo.CommID, incidentInfo.RoomID, sqlConn);
                        List<string> regionKeeperMobiles = GetRegionkeeperMobiles(incidentInfo.CommID, incidentInfo.RegionalID, sqlConn);
                        List<string> allCanAssignUserMobiles = GetCanAssignUserMobiles(incidentInfo.CommID, incidentInfo.BigCorpTypeID, sqlConn);
                        List<string> allCanSnatchUserMobiles = GetCanSnatchUserMobiles(incidentInfo.CommID, incidentInfo.BigCorpTypeID, sqlConn);

                        // The fallback applies when the incident has no target group: for a room
                        // incident (RoomID nonzero) it checks building keepers, otherwise area
                        // keepers, together with the assign and snatch lists.
                        bool bl1 = false;
                        if (incidentInfo.RoomID != 0)
                        {
                            if (houseKeeperMobiles.Count() == 0 && allCanAssignUserMobiles.Count() == 0 && allCanSnatchUserMobiles.Count() == 0)
                            {
                                bl1 = true;//没有楼栋管家和可分派人员
                            }
                        }
                        else
                        {
                            if (regionKeeperMobiles.Count() == 0 && allCanAssignUserMobiles.Count() == 0 && allCanSnatchUserMobiles.Count() == 0)
                            {
                                bl1 = true;//没有公区管家和可分派人员
                            }
                        }
                        if (bl1)
                        {
                            #region 此种情况下推送给所有可管理人员
                            // Selects mobile-enabled users with a non-empty MobileTel whose role
                            // holds the given permission node in this community.
                            sql = "SELECT MobileTel FROM view_Sys_User_RoleData_Filter2 WHERE \r\n                                        RoleCode in(SELECT RoleCode FROM Tb_Sys_RolePope WHERE PNodeCode='0109060303') \r\n                                        AND CommID=@CommID\r\n                                        AND IsMobile = 1 \r\n                                        AND isnull(MobileTel,'')<>''";
                            var mobileList1 = sqlConn.Query(sql, new { CommID = incidentInfo.CommID });
                            // If the query finds nobody, no staff push is sent at all, yet the
                            // method still returns below.
                            if (mobileList1.Count() > 0)
                            {
                                foreach (var item in mobileList1)
                                {
                                    // allCanAssignUserMobiles is empty whenever this branch runs,
                                    // so after this loop it holds only the fallback query's
                                    // numbers, duplicates included.
                                    allCanAssignUserMobiles.Add(item.MobileTel);
                                }
                                model.Message = string.Format("【{0}{1}{2}】有一条新的公区报事需要分派，报事人：{3}，点击查看详情。", commName, roomName, regionName, incidentInfo.IncidentMan);
                                model.Command = Common.PushCommand.INCIDENT_ASSIGN;
                                // DrClass 2 is compared through its string form here; the later
                                // sections compare it as a number, with the same result.
                                if (incidentInfo.DrClass.ToString() == "2")
                                {
                                    model.Message = string.Format("【{0}{1}{2}】有一条新的“口派”公区报事需要处理，报事人：{3}，点击查看详情。", commName, roomName, regionName, incidentInfo.IncidentMan);
                                    model.Command = Common.PushCommand.INCIDENT_PROCESSING;
                                }
                                // CommandName is looked up from the command just chosen, so it
                                // must come after the Command assignment.
                                model.CommandName = Common.PushCommand.CommandNameDict[model.Command];
                                model.Audience.Objects.Clear();
                                model.Audience.Objects.AddRange(allCanAssignUserMobiles);
                                Push.SendAsync(model);
                            }
                            #endregion

                            // Returning here skips the keeper and role sections, which would find
                            // empty lists in this case anyway.
                            return;
                        }


                        #region 楼栋管家
                        // Holds the overlap of a keeper list and the snatch list; it is reused for
                        // the area keepers and again for the assign/snatch overlap.
                        List<string> bothManageMobiles = new List<string>();//既是管家可分派也可抢单的人员
                        // Building keepers are used only for room incidents. Example: keepers
                        // {A,B}, assign {A,C}, snatch {B,D} end as assign {C}, snatch {D}, keepers
                        // {A}; B gets the assign-or-snatch message and A the assign message.
                        if (houseKeeperMobiles.Count > 0 && incidentInfo.RoomID != 0)
                        {
                            //移除楼栋管家人员
                            allCanAssignUserMobiles = allCanAssignUserMobiles.Except(houseKeeperMobiles).ToList();
                            //楼栋管家人员中可抢单的人员
                            bothManageMobiles = houseKeeperMobiles.Intersect(allCanSnatchUserMobiles).ToList();
                            if (bothManageMobiles.Count() > 0)
                            {
                                //移除这部分人员（楼栋管家可抢单人员）
                                allCanSnatchUserMobiles = allCanSnatchUserMobiles.Except(bothManageMobiles).ToList();
                                //楼栋管家中移除这部分人员
                                houseKeeperMobiles = houseKeeperMobiles.Except(bothManageMobiles).ToList();

                                // Building messages use commName and roomName; area messages below
                                // use commName and regionName.
                                model.Message = string.Format("楼栋管家请注意：【{0}{1}】有一条新的公区报事需要处理，报事人：{2}，您可以分派给他人处理或自行抢单后处理，点击查看详情。", commName, roomName, incidentInfo.IncidentMan);
                                // Keepers who can also snatch get the command that offers both
                                // assigning and snatching, unless DrClass is 2.
                                model.Command = Common.PushCommand.INCIDENT_SNATCH_ASSIGN;
                                if (incidentInfo.DrClass == 2)
                                {
                                    model.Message = string.Format("楼栋管家请注意：【{0}{1}】有一条新的“口派”公区报事需要处理，报事人：{2}，点击查看详情。", commName, roomName, incidentInfo.IncidentMan);
                                    model.Command = Common.PushCommand.INCIDENT_PROCESSING;
                                }
                                model.CommandName = Common.PushCommand.CommandNameDict[model.Command];
                                model.Audience.Objects.Clear();
                                model.Audience.Objects.AddRange(bothManageMobiles);
                                Push.SendAsync(model);
                            }
                            // Remaining keepers are the ones who cannot snatch, so they are told
                            // only to assign.
                            if (houseKeeperMobiles.Count > 0)
                            {
                                model.Message = string.Format("楼栋管家请注意：【{0}{1}】有一条新的公区报事需要处理，报事人：{2}，请及时分派给相关人员处理，点击查看详情。", commName, roomName, incidentInfo.IncidentMan);
                                model.Command = Common.PushCommand.INCIDENT_ASSIGN;
                                if (incidentInfo.DrClass == 2)
                                {
                                    model.Message = string.Format("楼栋管家请注意：【{0}{1}】有一条新的“口派”公区报事需要处理，报事人：{2}，点击查看详情。", commName, roomName, incidentInfo.IncidentMan);
                                    model.Command = Common.PushCommand.INCIDENT_PROCESSING;
                                }
                                model.CommandName = Common.PushCommand.CommandNameDict[model.Command];
                                model.Audience.Objects.Clear();
                                model.Audience.Objects.AddRange(houseKeeperMobiles);
                                Push.SendAsync(model);
                            }
                        }
                        #endregion

                        #region 公区管家
                        // This runs independently of the building section, so an incident with
                        // both RoomID and RegionalID nonzero notifies both keeper groups, each
                        // narrowed as above.
                        if (regionKeeperMobiles.Count > 0 && incidentInfo.RegionalID != 0)
                        {
                            //移除公区管家人员
                            allCanAssignUserMobiles = allCanAssignUserMobiles.Except(regionKeeperMobiles).ToList();
                            //公区管家人员中可抢单的人员
                            bothManageMobiles = regionKeeperMobiles.Intersect(allCanSnatchUserMobiles).ToList();
                            if (bothManageMobiles.Count() > 0)
                            {
                                //移除这部分人员（公区管家可抢单人员）
                                allCanSnatchUserMobiles = allCanSnatchUserMobiles.Except(bothManageMobiles).ToList();
                                //公区管家中移除这部分人员
                                regionKeeperMobiles = regionKeeperMobiles.Except(bothManageMobiles).ToList();

                                model.Message = string.Format("公区管家请注意：【{0}{1}】有一条新的公区报事需要处理，报事人：{2}，您可以分派给他人处理或自行抢单后处理，点击查看详情。", commName, regionName, incidentInfo.IncidentMan);
                                model.Command = Common.PushCommand.INCIDENT_SNATCH_ASSIGN;
                                if (incidentInfo.DrClass == 2)
                                {
                                    model.Message = string.Format("公区管家请注意：【{0}{1}】有一条新的“口派”公区报事需要处理，报事人：{2}，点击查看详情。", commName, regionName, incidentInfo.IncidentMan);
                                    model.Command = Common.PushCommand.INCIDENT_PROCESSING;
                                }
                                model.CommandName = Common.PushCommand.CommandNameDict[model.Command];
                                model.Audience.Objects.Clear();
                                model.Audience.Objects.AddRange(bothManageMobiles);
                                Push.SendAsync(model);
                            }
                            // Area keepers who cannot snatch get the assign-only message.
                            if (regionKeeperMobiles.Count > 0)
                            {
                                model.Message = string.Format("公区管家请注意：【{0}{1}】有一条新的公区报事需要处理，报事人：{2}，请及时分派给相关人员处理，点击查看详情。", commName, regionName, incidentInfo.IncidentMan);
                                model.Command = Common.PushCommand.INCIDENT_ASSIGN;
                                if (incidentInfo.DrClass == 2)
                                {
                                    model.Message = string.Format("公区管家请注意：【{0}{1}】有一条新的“口派”公区报事需要处理，报事人：{2}，点击查看详情。", commName, regionName, incidentInfo.IncidentMan);
                                    model.Command = Common.PushCommand.INCIDENT_PROCESSING;
                                }
                                model.CommandName = Common.PushCommand.CommandNameDict[model.Command];
                                model.Audience.Objects.Clear();
                                model.Audience.Objects.AddRange(regionKeeperMobiles);
                                Push.SendAsync(model);
                            }
                        }
                        #endregion

                        #region 分派和抢单人员推送
                        #region 可分派人员推送报事处理
                        // Plain assign and overlap messages go out only for DrClass 1; for any
                        // other class, users left only in the assign list receive nothing from
                        // this section.
                        if (incidentInfo.DrClass == 1)
                        {
                            // Users in both role lists, after keepers were removed, are taken out
                            // of each list so they get a single combined message rather than two.
                            bothManageMobiles = allCanAssignUserMobiles.Intersect(allCanSnatchUserMobiles).ToList();//既可以分派也可以抢单的人员
                            if (bothManageMobiles.Count() > 0)
                            {
                                //移除能分派又能抢单的人员
                                allCanAssignUserMobiles = allCanAssignUserMobiles.Except(bothManageMobiles).ToList();
                                allCanSnatchUserMobiles = allCanSnatchUserMobiles.Except(bothManageMobiles).ToList();

                                model.Message = string.Format("【{0}{1}{2}】有一条新的公区报事需要处理，报事人：{3}，您可以分派给他人处理或自行抢单后处理，点击查看详情。", commName, roomName, regionName, incidentInfo.IncidentMan);
                                // The overlap group gets the snatch command here, even though its
                                // text also mentions assigning.
                                model.Command = Common.PushCommand.INCIDENT_SNATCH;
                                model.CommandName = Common.PushCommand.CommandNameDict[model.Command];
                                model.Audience.Objects.Clear();
                                model.Audience.Objects.AddRange(bothManageMobiles);
                                Push.SendAsync(model);
                            }
                            // Those left can assign but not snatch.
                            if (allCanAssignUserMobiles.Count > 0)
                            {
                                model.Message = string.Format("【{0}{1}{2}】有一条新的公区报事需要分派，报事人：{3}，请及时分派给相关人员处理，点击查看详情。", commName, roomName, regionName, incidentInfo.IncidentMan);
                                model.Command = Common.PushCommand.INCIDENT_ASSIGN;
                                model.CommandName = Common.PushCommand.CommandNameDict[model.Command];
                                model.Audience.Objects.Clear();
                                model.Audience.Objects.AddRange(allCanAssignUserMobiles);
                                Push.SendAsync(model);
                            }
                        }
                        #endregion
                        #region 可抢单人员推送报事处理
                        // Whatever remains after every removal above can only snatch; this runs
                        // for every DrClass, with class 2 switching to the processing wording and
                        // command.
                        if (allCanSnatchUserMobiles.Count > 0)
                        {
                            model.Message = string.Format("【{0}{1}{2}】有一条新的公区报事需要处理，报事人：{3}，您可以进行抢单处理，点击查看详情。", commName, roomName, regionName, incidentInfo.IncidentMan);
                            model.Command = Common.PushCommand.INCIDENT_SNATCH;
                            if (incidentInfo.DrClass == 2)
                            {
                                model.Message = string.Format("【{0}{1}{2}】有一条新的“口派”公区报事需要处理，报事人：{3}，点击查看详情。", commName, roomName, regionName, incidentInfo.IncidentMan);
                                model.Command = Common.PushCommand.INCIDENT_PROCESSING;
                            }
                            model.CommandName = Common.PushCommand.CommandNameDict[model.Command];
                            // Clearing before AddRange matters because every section writes into
                            // the same audience list of the shared model.
                            model.Audience.Objects.Clear();
                            model.Audience.Objects.AddRange(allCanSnatchUserMobiles);
                            Push.SendAsync(model);
                        }
                        #endregion

                        #endregion
                    }
                    #endregion
                }
            });
        }
    }
}
