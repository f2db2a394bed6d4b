/*
 * Sends push notifications for an accepted indoor incident: an optional notice to the reporting
 * customer, then notices to staff picked by role. SynchPushIndoorIncident loads the incident and,
 * for one corporation ID, first calls SynchPush2WeChatAccept. It then starts a background task
 * that reuses a single PushModel for every send, overwriting key, command, message and audience
 * each time. Staff audiences come from three mobile lists (housekeepers, assign-capable users, and
 * snatch-capable users from GetCanSnatchUserMobiles). These lists are split with set intersections
 * and differences, so numbers in several lists get one combined message instead of one per list.
 */
using Dapper;
using DBComTables.TELTEVIA;
using ELBELIA.DBUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using TWTools.Push;

namespace Libraries
{
    public partial class IncidentAcceptPush_JH
    {
        /// <summary>
        /// 获取指定通用岗位类型下（户内报事分类）的可抢单的人员的手机号码列表
        /// </summary>
        /// <param name="commId">小区ID</param>
        /// <param name="typeId">通用岗位流水号（户内报事分类流水号）</param>
        /// <returns></returns>
        private static List<string> GetCanSnatchUserMobiles(int commId, long typeId, IDbConnection db = null)
        {
            // Uses the caller's connection when one is passed; otherwise creates one from the
            // private connection string. The dispose step below is guarded by db == null, so a
            // caller's connection is left open for its further queries.
            IDbConnection conn;
            if (db == null)
            {
                conn = new SqlConnection(PubConstant.PrivateConnectionString);
            }
            else
            {
                conn = db;
            }
            List<string> mobiles = new List<string>();
            string sql = @"SELECT RoleCode FROM Tb_HSPR_IncidentTypeProcessPost WHERE CorpTypeID=@CorpTypeID";
            // The role rows are fetched only to test whether any process post is configured for
            // this type and are not read further. With none, the method returns an empty list.
            List<object> roles = conn.Query(sql, new { CorpTypeID = typeId }).ToList();
            if (roles.Count() > 0)
            {
                // Resolves mobiles in three steps: the general post role codes configured for the
                // type, then the concrete roles whose SysRoleCode is one of them, then the filter
                // view rows of those roles within the community. Each row's MobileTels may hold
                // several numbers.
                sql = @"SELECT MobileTels FROM view_Sys_RoleData_Filter WHERE CommID=@CommID AND RoleCode IN
                                (SELECT RoleCode '通用岗位下具体岗位' FROM Tb_Sys_Role WHERE SysRoleCode IN
	                                (SELECT RoleCode AS '可处理通用岗位' FROM Tb_HSPR_IncidentTypeProcessPost 
                                        WHERE CorpTypeID=@CorpTypeID))";
                IEnumerable<string> phones = conn.Query<string>(sql, new { CommID = commId, CorpTypeID = typeId });
                if (phones.Count() > 0)
                {
                    foreach (var phone in phones)
                    {
                        if (phone != null && !string.IsNullOrEmpty(phone))
                        {
                            // Splits on commas only and drops empty entries without trimming, so
                            // "A,,B," yields A and B, while "A, B" yields A and " B".
                            mobiles.AddRange(phone.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                        }
                    }
                }
                // Collapses repeats across rows, for example one person reached through two roles,
                // so that person is pushed once.
                mobiles = mobiles.Distinct().ToList();
                if (db == null)
                {
                    conn.Dispose();
                }
            }

            return mobiles;
        }

        /// <summary>
        /// Returns at once if the incident cannot be loaded. The pushes run on a task that is
        /// started and not awaited, so the caller neither waits for them nor sees their exceptions.
        /// </summary>
        public static void SynchPushIndoorIncident(string incidentId)
        {
            TbHSPRIncidentAcceptNew incidentInfo = GetIncidentInfo(incidentId, null);
            if (incidentInfo == null)
                return;

            // Connection strings and the corp ID are read on the calling thread and captured by
            // the task's closure, not read inside the task.
            string tw2bsConnectionString = PubConstant.PublicConnectionString;
            string hmWyglConnectionString = PubConstant.PrivateConnectionString;
            string corpId = Common.Global_Var.LoginCorpID;
            // For this one corporation, the WeChat notice is sent on the calling thread before the
            // app pushes start.
            if (corpId == "6008")
            {
                SynchPush2WeChatAccept(incidentId);
            }

            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                string appKey;
                string appSecret;
                string communicationSecretKey;
                // One PushModel serves every send in the task: key information is the incident ID,
                // badge is 1 and the audience is by alias. Each later send overwrites command,
                // command name, message and audience before calling Push.SendAsync.
                PushModel push = new PushModel()
                {
                    AppIdentifier = corpId,
                    Badge = 1,
                    LowerExtraKey = false,
                    KeyInfomation = incidentInfo.IncidentID.ToString()
                };
                push.Audience.Category = PushAudienceCategory.PushByAlias;

                // 先发送给业主
                if (corpId == "6008" && incidentInfo.CustID != 0)
                {
                    // The customer push needs both the key/secret setting and the H5 URL. If
                    // either is empty, or the key/secret value does not split into exactly two
                    // comma-separated parts, the customer is skipped and only staff are notified.
                    string bl_CustAppJGPushKeySecret = Common.Global_Fun.AppWebSettings("BL_CustAppJGPushKeySecret");
                    string bl_CustAppH5URL = Common.Global_Fun.AppWebSettings("BL_CustAppH5URL");
                    string suffix = Common.Global_Fun.AppWebSettings("BL_CustAppJGPushAliasSuffix");
                    if (!string.IsNullOrEmpty(bl_CustAppJGPushKeySecret) &&
                        !string.IsNullOrEmpty(bl_CustAppH5URL))
                    {
                        string[] bl_CustAppJGPushKeySecrets = bl_CustAppJGPushKeySecret.Split(new char[] { ',' })
                        .Select(o => o.Trim()).ToArray();
                        if (bl_CustAppJGPushKeySecrets.Count() == 2)
                        {
                            push.AppKey = bl_CustAppJGPushKeySecrets[0];
                            push.AppSecret = bl_CustAppJGPushKeySecrets[1];
                            push.Command = Common.PushCommand.INCIDENT_ACCEPT;
                            push.CommandName = Common.PushCommand.CommandNameDict[Common.PushCommand.INCIDENT_ACCEPT];
                            // Production APNS is chosen only when the setting is exactly "1".
                            push.APNSIsProduction = Common.Global_Fun.AppWebSettings("BL_AppPushIsProduction") == "1";
                            push.Title = "报事受理";
                            push.Message = "您提交的报事物业已受理。";
                            push.Extras.Add("pushMessageType", "push.cust_tw.report");
                            // Points the customer to the incident detail page, for example base +
                            // "/incident/Detail_v2?IncidentID=123".
                            push.Extras.Add("url", bl_CustAppH5URL + "/incident/Detail_v2?IncidentID=" + incidentInfo.IncidentID);
                            // 根据个人手机号获取推送别名
                            if (!string.IsNullOrEmpty(incidentInfo.Phone))
                            {
                                // The incident's contact phone is added as it is, without the
                                // alias suffix that the customer-record numbers below receive.
                                push.Audience.Objects.Add(incidentInfo.Phone);
                            }
                            using (SqlConnection hmWyglConnection = new SqlConnection(hmWyglConnectionString))
                            {
                                // 根据客户流水号获取手机号
                                string sql = "SELECT isnull(MobilePhone,'')+','+isnull(LinkmanTel,'') FROM Tb_HSPR_Customer WHERE CustID=@CustID";
                                // The query joins mobile and linkman phone with a comma. A
                                // customer with neither yields ",", which passes the trim test but
                                // splits into nothing, so no alias is added.
                                string phones = hmWyglConnection.Query<string>(sql, new { CustID = incidentInfo.CustID }).FirstOrDefault();
                                if (phones != null && !string.IsNullOrEmpty(phones.Trim()))
                                {
                                    // Numbers may be separated by many ASCII and full-width
                                    // delimiters. For example, "A，B/A" splits into A, B, A;
                                    // Distinct keeps A and B, and each gets the configured suffix
                                    // appended.
                                    string[] keys = phones.Trim().Split(new char[] { ',', '，', '|', '、', '&', '；', ';', '/', '\\', ' ' },
                                        StringSplitOptions.RemoveEmptyEntries);
                                    push.Audience.Objects.AddRange(keys.Distinct().Select(m => m = m + suffix));
                                }

                                // Sent once to the incident phone plus the customer's suffixed
                                // numbers. If no customer row is found, the audience is just the
                                // incident phone, or empty.
                                Push.SendAsync(push);
                            }
                        }
                    }
                }
                
                // Staff pushes use the key and secret looked up for the corp through the public
                // connection string. They run whether or not the customer push happened. If the
                // lookup returns false, no staff notice is sent.
                if (Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out communicationSecretKey, out appKey, out appSecret, false))
                {
                    push.AppKey = appKey;
                    push.AppSecret = appSecret;
                    push.Command = Common.PushCommand.INCIDENT_ASSIGN;
                    push.CommandName = Common.PushCommand.CommandNameDict[Common.PushCommand.INCIDENT_ASSIGN];
                    // Clearing audience and extras drops the customer phones, pushMessageType and
                    // url left by the customer push, so staff receive only the four incident
                    // extras added next.
                    push.Audience.Objects.Clear();
                    push.Extras.Clear();
                    push.Extras.Add("CommID", incidentInfo.CommID.ToString());
                    push.Extras.Add("IncidentID", incidentInfo.IncidentID.ToString());
                    push.Extras.Add("IncidentPlace", incidentInfo.IncidentPlace);
                    push.Extras.Add("Class", incidentInfo.DrClass.ToString());

                    // This one connection is handed to the name lookup and to the three audience
                    // helpers. GetCanSnatchUserMobiles therefore uses it and does not dispose it.
                    using (SqlConnection hmWyglConnection = new SqlConnection(hmWyglConnectionString))
                    {
                        string commName = "";
                        string roomName = "";
                        string regionName = "";
                        string sql = "";

                        // commName and roomName form the 【…】 prefix of every staff message below.
                        GetIncidentAssociatedName(incidentInfo.CommID, incidentInfo.RoomID, incidentInfo.RegionalID, out commName, out roomName, out regionName, hmWyglConnection);

                        // 户管管家
                        List<string> housekeeperMobiles = GetHousekeeperMobiles(corpId, incidentInfo.CommID, incidentInfo.RoomID, hmWyglConnection);
                        // 可以分派的人员
                        List<string> canAssignUserMobiles = GetCanAssignUserMobiles(incidentInfo.CommID, incidentInfo.BigCorpTypeID, hmWyglConnection);
                        // 可以抢单的人员
                        List<string> canSnatchUserMobiles = GetCanSnatchUserMobiles(incidentInfo.CommID, incidentInfo.BigCorpTypeID, hmWyglConnection);

                        // 户管管家为零，客户无法选择指定的处理人员者发给管理处所有客户服务部文员
                        if (housekeeperMobiles.Count() == 0 && canAssignUserMobiles.Count() == 0 && canSnatchUserMobiles.Count() == 0)
                        {
                            // Fallback when the housekeeper, assign and snatch lists are all
                            // empty. The audience becomes community users whose roles hold the
                            // given permission node, who are flagged mobile and have a non-empty
                            // mobile. With no such user, nothing is sent to staff.
                            sql = @"SELECT MobileTel FROM view_Sys_User_RoleData_Filter2 WHERE 
                                        RoleCode in(SELECT RoleCode FROM Tb_Sys_RolePope WHERE PNodeCode='0109060303') 
                                        AND CommID=@CommID
                                        AND IsMobile = 1 
                                        AND isnull(MobileTel,'')<>''";
                            // 可以分派的人员
                            canAssignUserMobiles = hmWyglConnection.Query<string>(sql, new { CommID = incidentInfo.CommID }).ToList();
                            if (canAssignUserMobiles.Count() > 0)
                            {
                                push.Message = string.Format("【{0}{1}】有一条新的户内报事需要分派，报事人：{2}，点击查看详情。", commName, roomName, incidentInfo.IncidentMan);
                                push.Command = Common.PushCommand.INCIDENT_ASSIGN;
                                // DrClass 2 marks a "口派" incident: message and command switch from
                                // assign to processing. CommandName is looked up from the command
                                // finally chosen, here and in each branch below.
                                if (incidentInfo.DrClass.ToString() == "2")
                                {
                                    push.Message = string.Format("【{0}{1}】有一条新的“口派”户内报事需要处理，报事人：{2}，点击查看详情。", commName, roomName, incidentInfo.IncidentMan);
                                    push.Command = Common.PushCommand.INCIDENT_PROCESSING;
                                }
                                push.CommandName = Common.PushCommand.CommandNameDict[push.Command];
                                push.Audience.Objects.Clear();
                                push.Audience.Objects.AddRange(canAssignUserMobiles);

                                Push.SendAsync(push);
                            }
                        }
                        else
                        {
                            // 用户管家、可分派人员、可抢单人员中获取三者的交集，如：
                            // housekeeperMobiles = 1、2、3
                            // canAssignUserMobiles = 2、3、4
                            // canSnatchUserMobiles = 1、5、9
                            // canAssignUserMobiles 中的人通知 INCIDENT_ASSIGN
                            // canSnatchUserMobiles 中的人通知 INCIDENT_SNATCH

                            List<string> intersectMobiles;
                            // Using the example above: assign loses the housekeepers, giving {4}.
                            // The overlap of housekeepers and snatch is {1}, which gets the
                            // combined notice. That leaves housekeepers {2,3}, which get the
                            // assign notice, and snatch {5,9}.
                            if (housekeeperMobiles.Count > 0)
                            {
                                // Housekeepers are removed from the assign list so they get only
                                // the housekeeper wording and not the plain assign message as
                                // well.
                                canAssignUserMobiles = canAssignUserMobiles.Except(housekeeperMobiles).ToList();
                                // 1、取3同时抢单又分派的，发抢单
                                intersectMobiles = housekeeperMobiles.Intersect(canSnatchUserMobiles).ToList();
                                if (intersectMobiles.Count() > 0)
                                {
                                    // Removing the overlap from both lists keeps these numbers out
                                    // of the housekeeper assign notice and the final snatch
                                    // notice.
                                    canSnatchUserMobiles = canSnatchUserMobiles.Except(intersectMobiles).ToList();
                                    housekeeperMobiles = housekeeperMobiles.Except(intersectMobiles).ToList();
                                    push.Message = string.Format("楼栋管家请注意：【{0}{1}】有一条新的户内报事需要处理，报事人：{2}，您可以分派给他人处理或自行抢单后处理，点击查看详情。",
                                        commName, roomName, incidentInfo.IncidentMan);
                                    // The combined snatch-or-assign command is used unless DrClass
                                    // is 2, which switches to processing.
                                    push.Command = Common.PushCommand.INCIDENT_SNATCH_ASSIGN;
                                    if (incidentInfo.DrClass == 2)
                                    {
                                        push.Message = string.Format("楼栋管家请注意：【{0}{1}】有一条新的“口派”户内报事需要处理，报事人：{2}，点击查看详情。",
                                        commName, roomName, incidentInfo.IncidentMan);
                                        push.Command = Common.PushCommand.INCIDENT_PROCESSING;
                                    }
                                    push.CommandName = Common.PushCommand.CommandNameDict[push.Command];
                                    push.Audience.Objects.Clear();
                                    push.Audience.Objects.AddRange(intersectMobiles);
                                    Push.SendAsync(push);
                                }
                                // 2、取1发分派
                                if (housekeeperMobiles.Count() > 0)
                                {
                                    push.Message = string.Format("楼栋管家请注意：【{0}{1}】有一条新的户内报事需要处理，报事人：{2}，请及时分派给相关人员处理，点击查看详情。",
                                       commName, roomName, incidentInfo.IncidentMan);
                                    push.Command = Common.PushCommand.INCIDENT_ASSIGN;
                                    if (incidentInfo.DrClass == 2)
                                    {
                                        push.Message = string.Format("楼栋管家请注意：【{0}{1}】有一条新的“口派”户内报事需要处理，报事人：{2}，点击查看详情。",
                                        commName, roomName, incidentInfo.IncidentMan);
                                        push.Command = Common.PushCommand.INCIDENT_PROCESSING;
                                    }
                                    push.CommandName = Common.PushCommand.CommandNameDict[push.Command];
                                    push.Audience.Objects.Clear();
                                    push.Audience.Objects.AddRange(housekeeperMobiles);
                                    Push.SendAsync(push);
                                }
                            }
                            #region
                            // Only DrClass 1 notifies the remaining assign-capable users; for any
                            // other class they receive nothing here. In the example, assign {4}
                            // shares nothing with snatch {5,9}, so {4} gets the plain assign
                            // notice.
                            if (incidentInfo.DrClass == 1)
                            {
                                // 4、取2、3作为抢单发抢单
                                intersectMobiles = canAssignUserMobiles.Intersect(canSnatchUserMobiles).ToList();
                                if (intersectMobiles.Count() > 0)
                                {
                                    // Numbers present in both remaining lists are removed from
                                    // both, so each receives this single combined message instead
                                    // of two.
                                    canAssignUserMobiles = canAssignUserMobiles.Except(intersectMobiles).ToList();
                                    canSnatchUserMobiles = canSnatchUserMobiles.Except(intersectMobiles).ToList();
                                    push.Message = string.Format("【{0}{1}】有一条新的户内报事需要处理，报事人：{2}，您可以分派给他人处理或自行抢单后处理，点击查看详情。",
                                        commName, roomName, incidentInfo.IncidentMan);
                                    push.Command = Common.PushCommand.INCIDENT_SNATCH; // 兼容以前的做法，抢单又分派推送还是抢单
                                    push.CommandName = Common.PushCommand.CommandNameDict[push.Command];
                                    push.Audience.Objects.Clear();
                                    push.Audience.Objects.AddRange(intersectMobiles);
                                    Push.SendAsync(push);
                                }
                                if (canAssignUserMobiles.Count > 0)
                                {
                                    // Reached by assign-capable users who are neither housekeepers
                                    // nor snatch-capable.
                                    push.Message = string.Format("【{0}{1}】有一条新的户内报事需要分派，报事人：{2}，请及时分派给相关人员处理，点击查看详情。",
                                      commName, roomName, incidentInfo.IncidentMan);
                                    push.Command = Common.PushCommand.INCIDENT_ASSIGN;
                                    push.CommandName = Common.PushCommand.CommandNameDict[push.Command];
                                    push.Audience.Objects.Clear();
                                    push.Audience.Objects.AddRange(canAssignUserMobiles);
                                    Push.SendAsync(push);
                                }
                            }
                            #endregion
                            // 以上处理发送完成，处理其他抢单人员
                            if (canSnatchUserMobiles.Count > 0)
                            {
                                // Whatever remains in the snatch list, {5,9} in the example, gets
                                // the snatch notice for any DrClass, with processing wording and
                                // command when DrClass is 2. When there are no housekeepers, the
                                // housekeeper steps are skipped and this list is the full snatch
                                // list minus any DrClass 1 overlap.
                                push.Message = string.Format("【{0}{1}】有一条新的户内报事需要处理，报事人：{2}，您可以进行抢单处理，点击查看详情。",
                                       commName, roomName, incidentInfo.IncidentMan);
                                push.Command = Common.PushCommand.INCIDENT_SNATCH;
                                if (incidentInfo.DrClass == 2)
                                {
                                    push.Message = string.Format("【{0}{1}】有一条新的“口派”户内报事需要处理，报事人：{2}，点击查看详情。",
                                      commName, roomName, incidentInfo.IncidentMan);
                                    push.Command = Common.PushCommand.INCIDENT_PROCESSING;
                                }
                                push.CommandName = Common.PushCommand.CommandNameDict[push.Command];
                                push.Audience.Objects.Clear();
                                push.Audience.Objects.AddRange(canSnatchUserMobiles);

                                Push.SendAsync(push);
                            }
                        }
                    }
                }
            });
        }
    }
}
