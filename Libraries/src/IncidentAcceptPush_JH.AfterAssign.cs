/*
 * After an incident is assigned, looks it up and, if it exists, sends app push notifications on a
 * background task: first to the assigned handler, then to the building and public-area stewards,
 * then to the customer. One PushModel is built once and reused for every send, so each step
 * overwrites its message, audience and, where needed, keys and extras before calling
 * Push.SendAsync. For corp "6008" a WeChat push runs synchronously first, and the customer notice
 * uses app settings. Other corps notify the customer only when noticeCustomter is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DBComTables.TELTEVIA;
using System.Data.SqlClient;
using Dapper;
using TWTools.Push;

namespace Libraries
{
    /// <summary>
    /// 报事派单自动推送
    /// </summary>
    public partial class IncidentAcceptPush_JH
    {
        /// <summary>
        /// 同步推送：派单后
        /// </summary>
        public static void SynchPushAfterAssign(string incidentId, bool noticeCustomter)
        {
            // A null result ends the method before anything is pushed, including the WeChat push.
            TbHSPRIncidentAcceptNew incidentInfo = GetIncidentInfo(incidentId, null);
            if (incidentInfo == null) { return; }
            // The connection strings and corp ID are read on the calling thread; the lambda below
            // captures these locals.
            string tw2bsConnectionString = ELBELIA.DBUtility.PubConstant.PublicConnectionString;
            string hmWyglConnectionString = ELBELIA.DBUtility.PubConstant.PrivateConnectionString;
            string corpId = Common.Global_Var.LoginCorpID;
            if (corpId == "6008")
            {
                // This runs before the background task is queued, so the caller waits for it to
                // finish.
                SynchPush2WeChatAfterAssign(incidentId);
            }
            // The method returns as soon as this work is queued, and nothing waits on the returned
            // task.
            System.Threading.Tasks.Task.Factory.StartNew(() => {
                PushModel pushModel = new PushModel()
                {
                    AppIdentifier = corpId,
                    Badge = 1,
                    Command = Common.PushCommand.INCIDENT_PROCESSING,
                    CommandName = Common.PushCommand.CommandNameDict[Common.PushCommand.INCIDENT_PROCESSING],
                    LowerExtraKey = false,
                    KeyInfomation = incidentInfo.IncidentID.ToString()
                };
                // Audience entries are used as aliases: staff mobile numbers here, and the
                // customer's phone and suffixed numbers in the 6008 branch.
                pushModel.Audience.Category = PushAudienceCategory.Alias;
                pushModel.Extras.Add("CommID", incidentInfo.CommID.ToString());
                pushModel.Extras.Add("IncidentID", incidentInfo.IncidentID.ToString());
                pushModel.Extras.Add("IncidentPlace", incidentInfo.IncidentPlace);
                pushModel.Extras.Add("CoordinateNum", incidentInfo.CoordinateNum);
                // These extras stay on the model for the staff pushes and the non-6008 customer
                // push; only the 6008 customer branch clears them.
                pushModel.Extras.Add("Class", incidentInfo.DrClass.ToString());

                #region 给处理人推送(极光)

                string appKey = null;
                string masterSecret = null;
                string communicationSecretKey = null;

                // The last argument is false here and true in the customer branch below. If this
                // lookup fails, no staff or steward push is sent, but the customer section still
                // runs.
                if (Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out communicationSecretKey, out appKey, out masterSecret, false))
                {
                    pushModel.AppKey = appKey;
                    pushModel.AppSecret = masterSecret;
                    using (SqlConnection conn = new SqlConnection(hmWyglConnectionString))
                    {
                        string sql = @"SELECT UserName,UserCode,MobileTel FROM Tb_Sys_User WHERE isnull(IsDelete,0)=0 
                                        AND IsMobile=1 AND isnull(MobileTel,'')<>'' AND UserCode=@UserCode";
                        // Deleted users, users not flagged for mobile and users with no mobile
                        // number are filtered out, so FirstOrDefault gives null when the handler
                        // fails any of these.
                        var userInfo = conn.Query(sql, new { UserCode = incidentInfo.DealManCode }).FirstOrDefault();
                        if (userInfo != null && userInfo.MobileTel.ToString().Trim() != "")
                        {
                            pushModel.Audience.Objects.Add(userInfo.MobileTel);
                            pushModel.Message = string.Format("【{0}】通过ERP给您分派了一条{1}报事，报事人：{2}，请及时处理，点击查看详情。"
                                , incidentInfo.DispMan, incidentInfo.IncidentPlace, incidentInfo.IncidentMan);
                            Push.SendAsync(pushModel);
                        }
                        #region 给楼栋管家（该报事房间关联的所有管家）、公区管家推送

                        string commName, roomName, regionName;
                        // The names are looked up once and shared by both steward messages.
                        // commName is used as a prefix in each of them.
                        GetIncidentAssociatedName(incidentInfo.CommID, incidentInfo.RoomID, incidentInfo.RegionalID, out commName, out roomName, out regionName, conn);
                        // A RoomID of 0 skips the building-steward push.
                        if (incidentInfo.RoomID != 0)
                        {
                            List<string> houseKeeperMobiles = GetHousekeeperMobiles(corpId, incidentInfo.CommID, incidentInfo.RoomID, conn);
                            if (houseKeeperMobiles.Count() > 0)
                            {
                                pushModel.Message = string.Format("楼栋管家请注意：【{0}{1}】报事编号为【{2}】的{3}报事已分派给{4}处理，点击查看详情。"
                                    , commName, roomName, incidentInfo.IncidentNum, incidentInfo.IncidentPlace, incidentInfo.DealMan);
                                // Clearing first keeps the handler's number from the previous send
                                // out of this audience.
                                pushModel.Audience.Objects.Clear();
                                pushModel.Audience.Objects.AddRange(houseKeeperMobiles);
                                Push.SendAsync(pushModel);
                            }
                        }
                        // This check does not depend on the room branch, so both steward pushes
                        // can fire, each replacing the audience.
                        if (incidentInfo.RegionalID != 0)
                        {
                            List<string> regionkeeperMobiles = GetRegionkeeperMobiles(incidentInfo.CommID, incidentInfo.RegionalID, conn);
                            if (regionkeeperMobiles.Count() > 0)
                            {
                                pushModel.Message = string.Format("公区管家请注意：【{0}{1}】报事编号为【{2}】的{3}报事已分派给{4}处理，点击查看详情。"
                                    , commName, regionName, incidentInfo.IncidentNum, incidentInfo.IncidentPlace, incidentInfo.DealMan);
                                pushModel.Audience.Objects.Clear();
                                pushModel.Audience.Objects.AddRange(regionkeeperMobiles);
                                Push.SendAsync(pushModel);
                            }
                        }

                        #endregion
                    }
                }

                #endregion

                #region 给客户推送

                // This runs whether or not the key lookup for staff succeeded.
                if (corpId == "6008")
                {
                    // Only incidents whose IncidentMode equals this exact string get the customer
                    // push.
                    if (incidentInfo.IncidentMode == "业主APP/微信")
                    {
                        string tw2bsConnStrKS0 = Common.Global_Fun.AppWebSettings("BL_CustAppJGPushKeySecret");
                        string cust_h5 = Common.Global_Fun.AppWebSettings("BL_CustAppH5URL");
                        string suffix = Common.Global_Fun.AppWebSettings("BL_CustAppJGPushAliasSuffix");//别名后缀
                        if (!string.IsNullOrEmpty(tw2bsConnStrKS0) && !string.IsNullOrEmpty(cust_h5))
                        {
                            // The setting must be a comma-separated key and secret. For example,
                            // "k, s" gives ["k","s"] and is used, while a single value or three
                            // parts skips the push.
                            string[] keySecretArray = tw2bsConnStrKS0.Split(',').Select(o => o.Trim()).ToArray();
                            if (keySecretArray.Count() == 2)
                            {
                                pushModel.AppKey = keySecretArray[0];
                                pushModel.AppSecret = keySecretArray[1];
                                // Production mode is on only when the setting is exactly "1".
                                pushModel.APNSIsProduction = Common.Global_Fun.AppWebSettings("BL_AppPushIsProduction") == "1";
                                // The staff extras (CommID, IncidentID and others) are dropped,
                                // and the customer-specific extras are added below.
                                pushModel.Extras.Clear();
                                pushModel.Audience.Objects.Clear();
                                if (!string.IsNullOrEmpty(incidentInfo.Phone))
                                {
                                    pushModel.Audience.Objects.Add(incidentInfo.Phone);
                                }
                                using (SqlConnection conn = new SqlConnection(hmWyglConnectionString))
                                {
                                    // The SQL always joins the two fields with a comma. If the
                                    // customer row is missing, FirstOrDefault gives null and only
                                    // the incident phone is targeted.
                                    string mobilePhoneAndLinkManTel = conn.Query<string>(@"SELECT isnull(MobilePhone,'')+','+isnull(LinkmanTel,'') FROM Tb_HSPR_Customer WHERE CustID=@CustID", new { CustID = incidentInfo.CustID }).FirstOrDefault();
                                    if (!string.IsNullOrWhiteSpace(mobilePhoneAndLinkManTel))
                                    {
                                        // For example, "A、B," splits into "A" and "B". If both
                                        // fields are empty, the query gives "," and nothing is
                                        // added.
                                        string[] mobilePhoneAndLinkManTelArray = mobilePhoneAndLinkManTel.Trim().Split(new[] { ',', '，', '|', '、', '&', '；', ';', '/', '\\', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                        // Duplicates are removed before the alias suffix is
                                        // appended, and a null suffix leaves the numbers
                                        // unchanged. The incident phone added above has no suffix.
                                        pushModel.Audience.Objects.AddRange(mobilePhoneAndLinkManTelArray.Distinct().Select(m => m = m + suffix));
                                    }
                                    pushModel.Title = "报事分派";
                                    pushModel.Message = "您提交的报事已分派给相关物管工作人员，稍后将会有物管人员联系您，请保持电话畅通。";
                                    pushModel.Extras.Add("pushMessageType", "push.cust_tw.report");
                                    // The detail link is the configured H5 base plus the
                                    // incident's ID.
                                    pushModel.Extras.Add("url", cust_h5 + "/incident/Detail_v2?IncidentID=" + incidentInfo.IncidentID.ToString());
                                    Push.SendAsync(pushModel);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // For corps other than 6008, the customer is notified only when the caller
                    // asks for it and the incident has a phone.
                    if (noticeCustomter)
                    {
                        if (!string.IsNullOrEmpty(incidentInfo.Phone))
                        {
                            // If this lookup fails, no customer push is sent. The staff extras are
                            // still on the model.
                            if (Common.Push.GetAppKeyAndAppSecret(tw2bsConnectionString, corpId, out communicationSecretKey, out appKey, out masterSecret, true))
                            {
                                pushModel.AppKey = appKey;
                                pushModel.AppSecret = masterSecret;
                                pushModel.Message = "您提交的报事已分派给相关物管工作人员，稍后将会有物管人员联系您，请保持电话畅通。";
                                pushModel.Audience.Objects.Clear();
                                // Only the incident phone is targeted here, without any alias
                                // suffix.
                                pushModel.Audience.Objects.Add(incidentInfo.Phone);
                                Push.SendAsync(pushModel);
                            }
                        }
                    }
                }

                #endregion
            });
        }
    }
}
