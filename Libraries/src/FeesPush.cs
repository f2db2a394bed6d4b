/*
 * Sends app push notifications about property fees to the phone numbers stored for a customer and
 * their household members. Each of the three public methods reads the connection string and login
 * company ID on the calling thread, then starts a background task and returns at once, so the
 * caller gets no result and no exception from the push work. Inside the task, the phone fields are
 * read from the property database and split into separate numbers. A configured suffix turns each
 * number into a push alias, and the message goes out through TWTools push with a payment page URL
 * in its extras. A message is built only when the login company ID is "6008" and the push
 * key/secret and H5 URL settings are present and well formed.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using Common;
using ELBELIA.DBUtility;
using Dapper;
using TWTools.Push;

namespace Libraries
{
    /// <summary>
    /// 物业缴费消息推送
    /// </summary>
    public class FeesPush
    {
        // 同步推送零星账单消息
        public static void SynchPushFeesSporadic(long custId, long roomId)
        {
            // 1.公共数据库连接字符串
            string PubDbConn = PubConstant.PublicConnectionString;
            // 2.物业物管数据库连接字符串
            string HmWyglDbConn = PubConstant.PrivateConnectionString;
            // 3.登录公司ID
            string corpId = Global_Var.LoginCorpID;
            // 创建线程执行推送消息操作
            System.Threading.Tasks.Task.Factory.StartNew(new Action(() =>
            {
                // 4.查询出客户和住户的手机号码
                using (SqlConnection conn = new SqlConnection(HmWyglDbConn))
                {
                    // Each branch joins mobile and contact phone with a comma, and UNION merges
                    // identical strings from the customer row and the household rows. For example,
                    // with custId 15, a customer "111," and a household ",222" give two rows.
                    IEnumerable<string> dataTable = conn.Query<string>(" SELECT isnull(MobilePhone,'')+','+isnull(LinkmanTel,'') FROM Tb_HSPR_Customer" +
                        "                                                            WHERE CustID=@CustID AND isnull(IsDelete,0)=0 " +
                        "                                                         UNION " +
                        " SELECT isnull(MobilePhone,'')+','+isnull(LinkmanTel,'') FROM Tb_HSPR_Household " +
                        "                                                            WHERE CustID=@CustID AND isnull(IsDelete,0)=0",
                        new { CustID = custId });
                    // If no customer or household row for custId is left after the IsDelete
                    // filter, there is nobody to notify and the task ends without sending.
                    if (dataTable.Count() == 0) { return; }
                    // 5.获取联系方式
                    if (string.IsNullOrEmpty(string.Join(",", dataTable).Trim())) { return; }
                    // All rows are joined with commas and then split on any of the listed
                    // separators, dropping empty pieces. So "111," and ",222" join to "111,,,222"
                    // and give ["111","222"], and a field holding "111/333" also gives two
                    // numbers.
                    string[] userPhones = string.Join(",", dataTable).Split(new char[] { ',', '，', '|', '、', '&', '；', ';', '/', '\\', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // This catches rows whose fields held only separators, such as ",". They pass
                    // the trim check above but split to nothing.
                    if (userPhones.Length == 0) { return; }
                    // A push is built only for this company ID. For any other login company, the
                    // numbers just queried are not used.
                    if (corpId == "6008")
                    {
                        // 极光推送标识和密钥
                        string jgPushKeySecret = Global_Fun.AppWebSettings("BL_CustAppJGPushKeySecret");
                        // 在线缴费H5连接地址
                        string custAppH5Url = Global_Fun.AppWebSettings("BL_CustAppH5URL");
                        if (!string.IsNullOrEmpty(jgPushKeySecret))
                        {
                            // The setting must hold a key and a secret separated by one comma. "k,
                            // s" becomes ["k","s"] after trimming, while "k" or "k,s,x" fails the
                            // count check below and nothing is sent.
                            string[] jgKeysecrets = jgPushKeySecret.Split(new char[] { ',' }).Select(o => o.Trim()).ToArray();
                            if (jgKeysecrets.Count() == 2 && !string.IsNullOrEmpty(custAppH5Url))
                            {
                                #region 准备推送消息参数
                                // KeyInfomation carries customer and room as "custId,roomId", so
                                // 15 and 302 give "15,302". APNSIsProduction is true only when the
                                // setting is exactly "1".
                                PushModel info = new PushModel
                                {
                                    Command = PushCommand.FEES_SPORADIC,
                                    CommandName = PushCommand.CommandNameDict[PushCommand.FEES_SPORADIC],
                                    APNSIsProduction = Global_Fun.AppWebSettings("BL_AppPushIsProduction") == "1" ? true : false,
                                    Badge = 1,
                                    KeyInfomation = custId.ToString() + "," + roomId.ToString()
                                };
                                #region 推送关键值
                                // Index 0 is taken as the app key and index 1 as the secret, in
                                // the order they appear in the setting.
                                info.AppKey = jgKeysecrets[0];
                                info.AppSecret = jgKeysecrets[1];
                                info.AppIdentifier = corpId;
                                // The message targets aliases. Duplicate numbers are dropped
                                // before the configured suffix is appended, so "111" found in both
                                // customer and household rows becomes a single alias, "111"
                                // followed by the suffix.
                                info.Audience.Category = PushAudienceCategory.Alias;
                                // 推送对象,就是客户和住户的联系方式
                                info.Audience.Objects.AddRange(userPhones.Distinct().Select(m => m = m + Global_Fun.AppWebSettings("BL_CustAppJGPushAliasSuffix")));
                                // The extras carry a fixed type tag and the payment page URL. With
                                // base URL setting B, custId 15 and roomId 302 give
                                // B/payment/Index?CustID=15&RoomID=302.
                                info.Extras.Add("pushMessageType", "push.bill_tw");
                                // 推送地址带上客户标识和房间标识
                                info.Extras.Add("url", string.Format("{0}/payment/Index?CustID={1}&RoomID={2}", custAppH5Url, custId, roomId));
                                #endregion
                                // The message text is set after the audience and extras but before
                                // the send, so every field is filled when the model is handed
                                // over.
                                info.Message = "您有一条新的物业账单信息，点击查看详情";
                                #endregion
                                // The value returned by SendAsync is neither awaited nor
                                // inspected, and the background task finishes right after the
                                // hand-off.
                                TWTools.Push.Push.SendAsync(info);
                            }
                        }
                    }
                }
            }));
        }
        // 同步推送根据缴费通知单推送消息
        public static void SynchPushFeesAudited(string auditId)
        {
            // 1.公共数据库连接字符串
            string PubDbConn = PubConstant.PublicConnectionString;
            // 2.物业物管数据库连接字符串
            string HmWyglDbConn = PubConstant.PrivateConnectionString;
            // 3.登录公司ID
            string corpId = Global_Var.LoginCorpID;
            // 创建线程执行推送消息操作
            System.Threading.Tasks.Task.Factory.StartNew(new Action(() =>
            {
                #region  4.业主住户手机
                // The query gives one row per customer, room and phone string. The first branch
                // takes each CustID and RoomID on fee notice AuditID together with that customer's
                // phones; the LEFT JOIN yields "," when the customer is missing or deleted. The
                // second branch adds household members in the notice's nonzero rooms whose mobile
                // differs from their customer's. The outer WHERE drops rows whose combined string
                // is just ",", meaning both fields were empty.
                using (SqlConnection conn = new SqlConnection(HmWyglDbConn))
                {
                    // 查询出订阅账单客户的手机编码
                    var dataAll = conn.Query(" SELECT * FROM" +
                            "                                                (" +
                            "                                                  SELECT DISTINCT a.CustID,a.RoomID,isnull(b.MobilePhone,'')+','+isnull(b.LinkmanTel,'') AS MobilePhone" +
                            "                                                    FROM Tb_HSPR_AuditingFeesDetail a LEFT JOIN Tb_HSPR_Customer b ON a.CustID=b.CustID AND isnull(b.IsDelete,0)=0" +
                            "                                                    WHERE a.AuditID=@AuditID" +
                            "                                                  UNION" +
                            "                                                  SELECT CustID,RoomID,isnull(MobilePhone,'')+','+isnull(LinkmanTel,'') AS MobilePhone FROM Tb_HSPR_Household b " +
                            "                                                    WHERE isnull(IsDelete,0)=0 " +
                            "                                                    AND MobilePhone<>isnull((SELECT MobilePhone FROM Tb_HSPR_Customer a WHERE a.CustID=b.CustID),'')  " +
                            "                                                    AND RoomID IN (SELECT RoomID FROM Tb_HSPR_AuditingFeesDetail WHERE AuditID=@AuditID AND RoomID<>0)" +
                            "                                                ) AS a" +
                            "                                                WHERE MobilePhone<>','",
                                                    new { AuditID = auditId });
                    // Count enumerates the query result. With no rows, no settings are read and
                    // nothing is sent.
                    if (dataAll.Count() > 0)
                    {
                        // This uses the same company ID gate as the other two pushes. Other login
                        // companies get no message.
                        if (corpId == "6008")
                        {
                            // 极光推送标识和密钥
                            string jgPushKeySecret = Global_Fun.AppWebSettings("BL_CustAppJGPushKeySecret");
                            // 在线缴费H5连接地址
                            string custAppH5Url = Global_Fun.AppWebSettings("BL_CustAppH5URL");
                            if (!string.IsNullOrEmpty(jgPushKeySecret))
                            {
                                // The same key/secret format applies: exactly two comma-separated
                                // parts, trimmed. Any other count skips the whole notice.
                                string[] jgKeysecrets = jgPushKeySecret.Split(new char[] { ',' }).Select(o => o.Trim()).ToArray();
                                if (jgKeysecrets.Count() == 2 && !string.IsNullOrEmpty(custAppH5Url))
                                {
                                    #region  推送消息
                                    #region 循环获取对应的客户
                                    // One PushModel is built once and reused for every row. Here
                                    // KeyInfomation holds the notice ID instead of the customer
                                    // and room pair.
                                    PushModel info = new PushModel
                                    {
                                        Command = PushCommand.FEES_SPORADIC,
                                        CommandName = PushCommand.CommandNameDict[PushCommand.FEES_SPORADIC],
                                        APNSIsProduction = Global_Fun.AppWebSettings("BL_AppPushIsProduction") == "1" ? true : false,
                                        Badge = 1,
                                        Message = "您有新的物业账单信息，点击查看详情",
                                        KeyInfomation=auditId
                                    };
                                    // Key, secret, app identifier and alias category are set once
                                    // before the loop. The loop below leaves them unchanged.
                                    info.AppKey = jgKeysecrets[0];
                                    info.AppSecret = jgKeysecrets[1];
                                    info.AppIdentifier = corpId;
                                    info.Audience.Category = PushAudienceCategory.Alias;
                                    // Each result row is sent on its own. A customer with two
                                    // rooms on one notice gets one message per room, each linking
                                    // to that room's payment page.
                                    foreach (var row in dataAll)
                                    {
                                        // The audience and extras are cleared at the start of each
                                        // row, so the shared model does not carry the previous
                                        // row's aliases or URL into this row's list.
                                        info.Audience.Objects.Clear();
                                        info.Extras.Clear();
                                        #region 推送消息
                                        #region 推送关键值
                                        string phone = row.MobilePhone;//取得手机编码
                                        // Rows whose phone string is empty after trimming are
                                        // skipped entirely, with no extras and no send.
                                        if (phone != null && !string.IsNullOrEmpty(phone.ToString().Trim()))
                                        {
                                            // This uses the same separator set as the
                                            // single-customer pushes. "111,222" gives two numbers,
                                            // and ",222" gives one.
                                            string[] userPhones = phone.ToString().Trim().Split(new char[] { ',', '，', '|', '、', '&', '；', ';', '/', '\\', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                            // If the string held only separators, the audience
                                            // stays empty here, but the extras below are still set
                                            // and a send is still made for this row.
                                            if (userPhones.Length > 0)
                                            {
                                                info.Audience.Objects.AddRange(userPhones.Distinct().Select(m => m = m + Global_Fun.AppWebSettings("BL_CustAppJGPushAliasSuffix")));
                                            }
                                            // The type tag is the same as in the sporadic bill
                                            // push. The URL uses this row's CustID and RoomID
                                            // rather than any method argument.
                                            info.Extras.Add("pushMessageType", "push.bill_tw");
                                            // 推送地址带上客户标识，房间标识
                                            info.Extras.Add("url", string.Format("{0}/payment/Index?CustID={1}&RoomID={2}", custAppH5Url, row.CustID, row.RoomID));
                                            // A send is issued once per row that has a non-blank
                                            // phone string, and the result is not awaited.
                                            TWTools.Push.Push.SendAsync(info);
                                        }
                                        #endregion
                                        #endregion
                                    }
                                    #endregion
                                    #endregion
                                }
                            }
                        }
                    }
                }
                #endregion
            }));
        }

        // 同步推送在线缴费消息
        public static void SynchPushReceFees(long custId, long roomId, decimal amount)
        {
            // 1.公共数据库连接字符串
            string PubDbConn = PubConstant.PublicConnectionString;
            // 2.物业物管数据库连接字符串
            string HmWyglDbConn = PubConstant.PrivateConnectionString;
            // 3.登录公司ID
            string corpId = Global_Var.LoginCorpID;
            // 创建线程执行推送消息操作
            System.Threading.Tasks.Task.Factory.StartNew(new Action(() =>
            {
                // 4.查询出客户和住户的手机号码
                using (SqlConnection conn = new SqlConnection(HmWyglDbConn))
                {
                    // This is the same customer and household phone lookup as the sporadic bill
                    // push, keyed by custId and filtered on IsDelete.
                    IEnumerable<string> dataTable = conn.Query<string>("SELECT isnull(MobilePhone,'')+','+isnull(LinkmanTel,'') FROM Tb_HSPR_Customer" +
                        "                                                            WHERE CustID=@CustID AND isnull(IsDelete,0)=0 " +
                        "                                                         UNION " +
                        "SELECT isnull(MobilePhone,'')+','+isnull(LinkmanTel,'') FROM Tb_HSPR_Household " +
                        "                                                            WHERE CustID=@CustID AND isnull(IsDelete,0)=0",
                        new { CustID = custId });
                    // An empty result means no live customer or household row for custId, so the
                    // task ends quietly.
                    if (dataTable.Count() == 0) { return; }
                    // 5.获取联系方式
                    if (string.IsNullOrEmpty(string.Join(",", dataTable).Trim())) { return; }
                    // The phone strings are joined and split on the same separators, dropping
                    // empty pieces. "111,,,222" gives ["111","222"].
                    string[] userPhones = string.Join(",", dataTable).Split(new char[] { ',', '，', '|', '、', '&', '；', ';', '/', '\\', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    // This catches strings that held only separators and so produce no numbers.
                    if (userPhones.Length == 0) { return; }
                    // Like the other pushes, this runs only for company ID "6008".
                    if (corpId == "6008")
                    {
                        // 极光推送标识和密钥
                        string jgPushKeySecret = Global_Fun.AppWebSettings("BL_CustAppJGPushKeySecret");
                        // 在线缴费H5连接地址
                        string custAppH5Url = Global_Fun.AppWebSettings("BL_CustAppH5URL");
                        if (!string.IsNullOrEmpty(jgPushKeySecret))
                        {
                            // The key/secret setting must split into exactly two trimmed parts,
                            // and the H5 URL must be non-empty.
                            string[] jgKeysecrets = jgPushKeySecret.Split(new char[] { ',' }).Select(o => o.Trim()).ToArray();
                            if (jgKeysecrets.Count() == 2 && !string.IsNullOrEmpty(custAppH5Url))
                            {
                                #region 准备推送消息参数
                                // This model also sets a Title, which the bill pushes do not set.
                                // KeyInfomation is again "custId,roomId".
                                PushModel info = new PushModel
                                {
                                    Command = PushCommand.FEES_SPORADIC,
                                    CommandName = PushCommand.CommandNameDict[PushCommand.FEES_SPORADIC],
                                    APNSIsProduction = Global_Fun.AppWebSettings("BL_AppPushIsProduction") == "1" ? true : false,
                                    Badge = 1,
                                    Title = "在线缴费",
                                    KeyInfomation = custId.ToString() + "," + roomId.ToString()
                                };
                                #region 推送关键值
                                // Key, secret and app identifier come from the settings split
                                // above and from the login company ID.
                                info.AppKey = jgKeysecrets[0];
                                info.AppSecret = jgKeysecrets[1];
                                info.AppIdentifier = corpId;
                                // The aliases are the distinct numbers plus the configured suffix,
                                // as in the sporadic bill push.
                                info.Audience.Category = PushAudienceCategory.Alias;
                                // 推送对象,就是客户和住户的联系方式
                                info.Audience.Objects.AddRange(userPhones.Distinct().Select(m => m = m + Global_Fun.AppWebSettings("BL_CustAppJGPushAliasSuffix")));
                                // The URL points to the payment/Bill page instead of
                                // payment/Index. With custId 15 and roomId 302 it is
                                // B/payment/Bill?CustID=15&RoomID=302 for base URL B.
                                info.Extras.Add("pushMessageType", "push.bill_tw");
                                // 推送地址带上客户标识和房间标识
                                info.Extras.Add("url", string.Format("{0}/payment/Bill?CustID={1}&RoomID={2}", custAppH5Url, custId, roomId));
                                #endregion
                                // The amount is formatted with two decimals in the current
                                // culture, so 120.5 shows as "120.50".
                                info.Message = "您已经成功缴费" + amount.ToString("f2") + "元。";
                                #endregion
                              
                                // The model is handed to the push library and not awaited, and the
                                // background task then ends.
                                TWTools.Push.Push.SendAsync(info);
                            }
                        }
                    }
                }
            }));
        }
    }
}
