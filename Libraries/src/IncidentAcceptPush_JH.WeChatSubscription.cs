/*
 * Builds the JSON payloads for WeChat notifications about an incident at each stage it passes
 * through: accepted, dispatched, received, processing, finished and evaluated. There are two
 * payload shapes. Subscription payloads share one template setting and a first/keyword1–keyword4
 * layout with a colour on every field. Mini-program payloads use a template setting per stage and
 * the field keys character_string1, thing2, time5 and thing3. Both shapes take the recipient
 * OpenId from the caller and link to the incident detail H5 page through GetBLH5JumpURL.
 * SynchPush2WeChatEvaluation ties the pieces together: it loads the incident, finds the recipient
 * and push type with GetOpenIdAndType, and for type 1 logs the evaluation payload. The two
 * evaluation builders also read the incident's first reply row from Tb_HSPR_IncidentReply.
 */
using Dapper;
using DBComTables.TELTEVIA;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;

namespace Libraries
{
    /// <summary>
    /// 工单创建推送
    /// </summary>
    public partial class IncidentAcceptPush_JH
    {
        /// <summary>
        /// 同步推送微信报事评价提醒
        /// </summary>
        /// <param name="incidentID"></param>
        public static void SynchPush2WeChatEvaluation(string incidentID)
        {
            // Every failure in the lookup, in the dynamic conversions or in payload building is
            // caught below and only logged, so the caller never sees an exception from this
            // method.
            try
            {
                // When no incident is found, the method returns without logging anything. Only a
                // missing push record produces a log line.
                var incidentInfo = GetIncidentInfo(incidentID, null);
                if (incidentInfo != null)
                {
                    // The result is a Dapper dynamic row, or null when Tb_TwApi_Incident_Push has
                    // no row for this incident. Its OpenId and Type members are bound at run time.
                    dynamic openIdAndType = GetOpenIdAndType(incidentID);
                    if (openIdAndType != null)
                    {
                        string openId = openIdAndType.OpenId;
                        // The dynamic value is converted to int at run time. If the Type column is
                        // NULL or not numeric, the conversion throws and the exception ends up in
                        // the catch block's log.
                        int type = openIdAndType.Type;
                        switch (type) // From Tb_TwApi_Incident_Push
                        {
                            // Type 0 is matched but produces no payload. Any Type other than 0 or
                            // 1 matches no case and is ignored without a log entry.
                            case 0:
                                {
                                    // 服务中心
                                    break;
                                }
                            // For type 1, the mini-program evaluation message is only built and
                            // written to the log together with the BL_WeChatSmallProgramURL setting;
                            // nothing else is done with it in this method.
                            case 1:
                                {
                                    // 小程序

                                    new Common.Logger().WriteLog("小程序推送日志", "IncidentID:" + incidentID + "参数：" + Common.Global_Fun.AppWebSettings("BL_WeChatSmallProgramURL") + GetSmallProgramParamIncidentEvaluation(incidentInfo, openId));
                                    // The logged text is the setting value directly followed by
                                    // the JSON payload. Nothing separates them, so the log line
                                    // shows the two strings joined together.
                                    break;
                                }
                        }
                    }
                    else
                    {
                        // The incident's own IncidentID is logged here, so the entry identifies
                        // the incident that has no push record.
                        new Common.Logger().WriteLog("接口推送日志", "未查询到OpenID 报事ID为：" + incidentInfo.IncidentID.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // ex.ToString() keeps the exception type, message and stack trace in the log
                // entry.
                new Common.Logger().WriteLog("接口推送日志", $"{ex.ToString()}");
            }
        }

        /// <summary>
        /// 生成报事创建提醒订阅消息参数
        /// </summary>
        /// <param name="incidentInfo"></param>
        /// <returns></returns>
        private static string GetSubscripionParamIncidentAccept(TbHSPRIncidentAcceptNew incidentInfo, string openId)

        {
            // The anonymous object's member names become the JSON keys exactly as written.
            // Json.NET keeps their casing, so renaming a member changes the payload the receiver
            // gets. URL is type 0, which makes it the plain, unencoded H5 detail address.
            var result = new
            {
                OpenId = openId,
                TemplateID = Common.Global_Fun.AppWebSettings("CONST_TEMPLATEID_SUBSCRIPTION"),
                URL = GetBLH5JumpURL(incidentInfo.IncidentID, 0),
                topColor = "",
                Data = new
                {
                    first = new { value = "尊敬的业主您好：", color = CONST_TEXT_COLOR },
                    keyword1 = new { value = incidentInfo.IncidentNum, color = CONST_TEXT_COLOR },
                    keyword2 = new { value = "[" + incidentInfo.AdmiMan + "]" + "已经受理", color = CONST_TEXT_COLOR },
                    keyword3 = new { value = GetDate(incidentInfo.IncidentDate.ToString()), color = CONST_TEXT_COLOR },
                    keyword4 = new { value = "工单内容：" + incidentInfo.IncidentContent, color = CONST_TEXT_COLOR }
                },
            };

            // Json.NET uses its default settings here, so null members such as a missing AdmiMan
            // are written as JSON null. They are not dropped.
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 生成报事派遣提醒订阅消息参数
        /// </summary>
        /// <param name="incidentInfo"></param>
        /// <returns></returns>
        private static string GetSubscripionParamIncidentAfterAssign(TbHSPRIncidentAcceptNew incidentInfo, string openId)

        {
            // This has the same layout as the accept payload. keyword2 names the dispatch target
            // DispMan, and keyword3 formats DispDate instead of IncidentDate.
            var result = new
            {
                OpenId = openId,
                TemplateID = Common.Global_Fun.AppWebSettings("CONST_TEMPLATEID_SUBSCRIPTION"),
                URL = GetBLH5JumpURL(incidentInfo.IncidentID, 0),
                topColor = "",
                Data = new
                {
                    first = new { value = "尊敬的业主您好：", color = CONST_TEXT_COLOR },
                    keyword1 = new { value = incidentInfo.IncidentNum, color = CONST_TEXT_COLOR },
                    keyword2 = new { value = "工单已派至" + incidentInfo.DispMan, color = CONST_TEXT_COLOR },
                    keyword3 = new { value = GetDate(incidentInfo.DispDate.ToString()), color = CONST_TEXT_COLOR },
                    keyword4 = new { value = "工单内容：" + incidentInfo.IncidentContent, color = CONST_TEXT_COLOR }
                },
            };

            // Every subscription builder uses the CONST_TEMPLATEID_SUBSCRIPTION template. The
            // stage shows only in keyword2's wording and in which date fills keyword3.
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 生成报事接单提醒订阅消息参数
        /// </summary>
        /// <param name="incidentInfo"></param>
        /// <param name="openId"></param>
        /// <returns></returns>
        private static string GetSubscripionParamIncidentReceiving(TbHSPRIncidentAcceptNew incidentInfo, string openId)

        {
            // keyword2 reports that DealMan has taken the order, and keyword3 formats
            // ReceivingDate. If DealMan is null, the string concatenation treats it as empty, so
            // the text starts directly with the suffix.
            var result = new
            {
                OpenId = openId,
                TemplateID = Common.Global_Fun.AppWebSettings("CONST_TEMPLATEID_SUBSCRIPTION"),
                URL = GetBLH5JumpURL(incidentInfo.IncidentID, 0),
                topColor = "",
                Data = new
                {
                    first = new { value = "尊敬的业主您好：", color = CONST_TEXT_COLOR },
                    keyword1 = new { value = incidentInfo.IncidentNum, color = CONST_TEXT_COLOR },
                    keyword2 = new { value = incidentInfo.DealMan + "已经接单", color = CONST_TEXT_COLOR },
                    keyword3 = new { value = GetDate(incidentInfo.ReceivingDate.ToString()), color = CONST_TEXT_COLOR },
                    keyword4 = new { value = "工单内容：" + incidentInfo.IncidentContent, color = CONST_TEXT_COLOR }
                },
            };

            // The serialized string is returned as is. Sending it is left to the caller.
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 生成报事处理中提醒订阅消息参数
        /// </summary>
        /// <param name="incidentInfo"></param>
        /// <param name="openId"></param>
        /// <returns></returns>
        private static string GetSubscripionParamIncidentProcessing(TbHSPRIncidentAcceptNew incidentInfo, string openId)

        {
            // The processing stage takes its date from ArriveData, the same field the mini-program
            // processing payload uses.
            var result = new
            {
                OpenId = openId,
                TemplateID = Common.Global_Fun.AppWebSettings("CONST_TEMPLATEID_SUBSCRIPTION"),
                URL = GetBLH5JumpURL(incidentInfo.IncidentID, 0),
                topColor = "",
                Data = new
                {
                    first = new { value = "尊敬的业主您好：", color = CONST_TEXT_COLOR },
                    keyword1 = new { value = incidentInfo.IncidentNum, color = CONST_TEXT_COLOR },
                    keyword2 = new { value = incidentInfo.DealMan + "已经开始为您处理", color = CONST_TEXT_COLOR },
                    keyword3 = new { value = GetDate(incidentInfo.ArriveData.ToString()), color = CONST_TEXT_COLOR },
                    keyword4 = new { value = "工单内容：" + incidentInfo.IncidentContent, color = CONST_TEXT_COLOR }
                },
            };

            // Apart from keyword2 and keyword3, this payload is identical to the other stage
            // builders.
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 生成报事完成提醒订阅消息参数
        /// </summary>
        /// <param name="incidentInfo"></param>
        /// <param name="openId"></param>
        /// <returns></returns>
        private static string GetSubscripionParamIncidentEnd(TbHSPRIncidentAcceptNew incidentInfo, string openId)

        {
            // Unlike the other builders, FinishDate is passed to GetDate without calling ToString.
            // keyword4 invites an evaluation instead of repeating the incident content.
            var result = new
            {
                OpenId = openId,
                TemplateID = Common.Global_Fun.AppWebSettings("CONST_TEMPLATEID_SUBSCRIPTION"),
                URL = GetBLH5JumpURL(incidentInfo.IncidentID, 0),
                topColor = "",
                Data = new
                {
                    first = new { value = "尊敬的业主您好：", color = CONST_TEXT_COLOR },
                    keyword1 = new { value = incidentInfo.IncidentNum, color = CONST_TEXT_COLOR },
                    keyword2 = new { value = incidentInfo.DealMan + "已处理完毕", color = CONST_TEXT_COLOR },
                    keyword3 = new { value = GetDate(incidentInfo.FinishDate), color = CONST_TEXT_COLOR },
                    keyword4 = new { value = "欢迎您对我们的服务进行评价！", color = CONST_TEXT_COLOR }
                },
            };

            // The returned string has the same layout as the earlier subscription builders, so the
            // same sender can handle any stage.
            return JsonConvert.SerializeObject(result);
        }

        /// <summary>
        /// 生成报事评价提醒订阅消息参数
        /// </summary>
        /// <param name="incidentInfo"></param>
        /// <param name="openId"></param>
        /// <returns></returns>
        private static string GetSubscripionParamIncidentEvaluation(TbHSPRIncidentAcceptNew incidentInfo, string openId)

        {


            // A separate connection is opened only to read the reply, because the evaluation
            // message needs the reply date, which is not on the incident record.
            using (SqlConnection conn = new SqlConnection(ELBELIA.DBUtility.PubConstant.PrivateConnectionString))
            {
                string strSQL = "SELECT ReplyDate,ReplyContent FROM Tb_HSPR_IncidentReply WHERE IncidentID=@IncidentID";
                // The query has no ORDER BY. When an incident has several reply rows, the one read
                // below is whichever row the database returns first.
                DataSet ReplyDs = conn.ExecuteReader(strSQL, new { IncidentID = incidentInfo.IncidentID }).ToDataSet();
                conn.Dispose();
                // Both values default to empty strings. With no reply row, keyword3 is built from
                // GetDate("").
                string ReplyDate = "";
                string ReplyContent = "";
                // The code assumes ToDataSet yields at least one table. Only that first table's
                // row count decides whether reply values are read.
                if (ReplyDs != null && ReplyDs.Tables[0].Rows.Count > 0)
                {
                    // DBNull.ToString() returns an empty string, so a NULL ReplyDate also results
                    // in an empty date.
                    ReplyDate = ReplyDs.Tables[0].Rows[0]["ReplyDate"].ToString();
                    ReplyContent = ReplyDs.Tables[0].Rows[0]["ReplyContent"].ToString();
                }

                // keyword3 carries the formatted reply date. keyword2 and keyword4 are fixed
                // wording and do not depend on the reply.
                var result = new
                {
                    OpenId = openId,
                    TemplateID = Common.Global_Fun.AppWebSettings("CONST_TEMPLATEID_SUBSCRIPTION"),
                    URL = GetBLH5JumpURL(incidentInfo.IncidentID, 0),
                    topColor = "",
                    Data = new
                    {
                        first = new { value = "尊敬的业主您好：", color = CONST_TEXT_COLOR },
                        keyword1 = new { value = incidentInfo.IncidentNum, color = CONST_TEXT_COLOR },
                        keyword2 = new { value = "评价已完成", color = CONST_TEXT_COLOR },
                        keyword3 = new { value = GetDate(ReplyDate), color = CONST_TEXT_COLOR },
                        keyword4 = new { value = "感谢你对我们的服务进行评价，欢迎下次继续使用~", color = CONST_TEXT_COLOR }
                    },
                };

                // The return happens inside the using block, so the connection is disposed as the
                // method exits.
                return JsonConvert.SerializeObject(result);
            }
        }

        /// <summary>
        /// 生成报事创建提醒小程序订阅消息参数
        /// </summary>
        /// <param name="incidentInfo"></param>
        /// <returns></returns>
        private static string GetSmallProgramParamIncidentAccept(TbHSPRIncidentAcceptNew incidentInfo, string openId)
        {
            // The mini-program shape has no colours and no URL. page is empty, so the message
            // opens no particular page, and miniprogram_state is empty, which leaves the version
            // choice to the default described in the inline note.
            var model = new
            {
                touser = openId,
                template_id = Common.Global_Fun.AppWebSettings("CONST_TEMPLATEID_ACCEPT"),
                page = "",
                miniprogram_state = "",//跳转小程序类型：developer为开发版；trial为体验版；formal为正式版；默认为正式版
                data = new
                {
                    character_string1 = new { value = incidentInfo.IncidentNum },
                    thing2 = new { value = incidentInfo.AdmiMan ?? "" },
                    time5 = new { value = incidentInfo.IncidentDate },
                    thing3 = new { value = incidentInfo.IncidentContent ?? "" }
                },
            };

            // IncidentDate is passed as its raw value, not through GetDate. Its JSON text is
            // therefore Json.NET's default rendering of that type.
            return JsonConvert.SerializeObject(model);
        }

        /// <summary>
        /// 生成报事派遣提醒小程序订阅消息参数
        /// </summary>
        /// <param name="incidentInfo"></param>
        /// <returns></returns>
        private static string GetSmallProgramParamIncidentAfterAssign(TbHSPRIncidentAcceptNew incidentInfo, string openId)
        {
            // Each mini-program stage reads its own template setting. Here
            // CONST_TEMPLATEID_AFTERASSIGN is used with DispMan and DispDate.
            var model = new
            {
                touser = openId,
                template_id = Common.Global_Fun.AppWebSettings("CONST_TEMPLATEID_AFTERASSIGN"),
                page = "",
                miniprogram_state = "",//跳转小程序类型：developer为开发版；trial为体验版；formal为正式版；默认为正式版
                data = new
                {
                    character_string1 = new { value = incidentInfo.IncidentNum },
                    thing2 = new { value = incidentInfo.DispMan ?? "" },
                    time5 = new { value = incidentInfo.DispDate },
                    thing3 = new { value = incidentInfo.IncidentContent ?? "" }
                },
            };

            // Returns the dispatch payload in the same four-field data layout as the accept
            // payload.
            return JsonConvert.SerializeObject(model);
        }

        /// <summary>
        /// 生成报事接单提醒小程序订阅消息参数
        /// </summary>
        /// <param name="incidentInfo"></param>
        /// <param name="openId"></param>
        /// <returns></returns>
        private static string GetSmallProgramParamIncidentReceiving(TbHSPRIncidentAcceptNew incidentInfo, string openId)
        {
            // The receiving stage uses CONST_TEMPLATEID_RECEIVING. DealMan fills thing2 and
            // ReceivingDate fills time5, again unformatted.
            var model = new
            {
                touser = openId,
                template_id = Common.Global_Fun.AppWebSettings("CONST_TEMPLATEID_RECEIVING"),
                page = "",
                miniprogram_state = "",//跳转小程序类型：developer为开发版；trial为体验版；formal为正式版；默认为正式版
                data = new
                {
                    character_string1 = new { value = incidentInfo.IncidentNum },
                    thing2 = new { value = incidentInfo.DealMan ?? "" },
                    time5 = new { value = incidentInfo.ReceivingDate },
                    thing3 = new { value = incidentInfo.IncidentContent ?? "" }
                },
            };

            // As in the other mini-program builders, null text fields have already been turned
            // into empty strings before serialization.
            return JsonConvert.SerializeObject(model);
        }

        /// <summary>
        /// 生成报事处理中提醒小程序订阅消息参数
        /// </summary>
        /// <param name="incidentInfo"></param>
        /// <param name="openId"></param>
        /// <returns></returns>
        private static string GetSmallProgramParamIncidentProcessing(TbHSPRIncidentAcceptNew incidentInfo, string openId)
        {
            // The processing message sends ArriveData as time5.
            var model = new
            {
                touser = openId,
                template_id = Common.Global_Fun.AppWebSettings("CONST_TEMPLATEID_PROCESSING"),
                page = "",
                miniprogram_state = "",//跳转小程序类型：developer为开发版；trial为体验版；formal为正式版；默认为正式版
                data = new
                {
                    character_string1 = new { value = incidentInfo.IncidentNum },
                    thing2 = new { value = incidentInfo.DealMan ?? "" },
                    time5 = new { value = incidentInfo.ArriveData },
                    thing3 = new { value = incidentInfo.IncidentContent ?? "" }
                },
            };

            // The processing payload differs from the receiving payload only in its template
            // setting and its time5 source.
            return JsonConvert.SerializeObject(model);
        }

        /// <summary>
        /// 生成报事完成提醒小程序订阅消息参数
        /// </summary>
        /// <param name="incidentInfo"></param>
        /// <param name="openId"></param>
        /// <returns></returns>
        private static string GetSmallProgramParamIncidentEnd(TbHSPRIncidentAcceptNew incidentInfo, string openId)
        {
            // This is the only mini-program builder that sets page. It uses the type 1 jump path,
            // so tapping the message opens the incident detail inside the mini-program's web view.
            var model = new
            {
                touser = openId,
                template_id = Common.Global_Fun.AppWebSettings("CONST_TEMPLATEID_END"),
                page = GetBLH5JumpURL(incidentInfo.IncidentID, 1),
                miniprogram_state = "",//跳转小程序类型：developer为开发版；trial为体验版；formal为正式版；默认为正式版
                data = new
                {
                    phrase2 = new { value = "报事已完成" },
                    character_string1 = new { value = incidentInfo.IncidentNum },
                    time6 = new { value = GetDate(incidentInfo.EndDate.ToString()) }
                },
            };

            // Returns the completion payload. No incident content is included, only a fixed status
            // phrase, the number and the end time.
            return JsonConvert.SerializeObject(model);
        }

        /// <summary>
        /// 生成报事评价提醒小程序订阅消息参数
        /// </summary>
        /// <param name="incidentInfo"></param>
        /// <param name="openId"></param>
        /// <returns></returns>
        private static string GetSmallProgramParamIncidentEvaluation(TbHSPRIncidentAcceptNew incidentInfo, string openId)
        {
            // This repeats the reply lookup of the subscription evaluation builder. Changes to the
            // query or to the empty-result handling need to be made in both places.
            using (SqlConnection conn = new SqlConnection(ELBELIA.DBUtility.PubConstant.PrivateConnectionString))
            {
                string strSQL = "SELECT ReplyDate,ReplyContent FROM Tb_HSPR_IncidentReply WHERE IncidentID=@IncidentID";
                DataSet ReplyDs = conn.ExecuteReader(strSQL, new { IncidentID = incidentInfo.IncidentID }).ToDataSet();
                conn.Dispose();
                string ReplyDate = "";
                string ReplyContent = "";
                // With no reply row, thing2 and time5 are sent as empty strings.
                if (ReplyDs != null && ReplyDs.Tables[0].Rows.Count > 0)
                {
                    ReplyDate = ReplyDs.Tables[0].Rows[0]["ReplyDate"].ToString();
                    ReplyContent = ReplyDs.Tables[0].Rows[0]["ReplyContent"].ToString();
                }
                // Here the reply content is shown in thing2, and the raw reply date string is used
                // as time5 without passing through GetDate.
                var model = new
                {
                    touser = openId,
                    template_id = Common.Global_Fun.AppWebSettings("CONST_TEMPLATEID_EVALUTION"),
                    page = "",
                    miniprogram_state = "",//跳转小程序类型：developer为开发版；trial为体验版；formal为正式版；默认为正式版
                    data = new
                    {
                        character_string1 = new { value = incidentInfo.IncidentNum },
                        thing2 = new { value = ReplyContent },
                        time5 = new { value = ReplyDate },
                        thing3 = new { value = "感谢支持，您的反馈是我们进步的动力，欢迎继续使用我们的服务" }
                    },
                };

                // This is the payload that SynchPush2WeChatEvaluation logs for push type 1.
                return JsonConvert.SerializeObject(model);
            }
        }

        /// <summary>
        /// Returns the first push record for the incident, with dynamic OpenId and Type members, or
        /// null when there is none. Callers must null-check before reading the members.
        /// </summary>
        public static dynamic GetOpenIdAndType(string incidentId)
        {
            using (SqlConnection conn = new SqlConnection(ELBELIA.DBUtility.PubConstant.PrivateConnectionString))
            {
                // FirstOrDefault keeps only one row. With duplicate push rows and no ORDER BY,
                // which OpenId and Type are chosen depends on the row order the database returns.
                var userOpenIdAndType = conn.Query("SELECT OpenId,Type FROM Tb_TwApi_Incident_Push WHERE IncidentID = @IncidentID", new { IncidentID = incidentId }).FirstOrDefault();
                conn.Dispose();
                return userOpenIdAndType;
            }
        }

        /// <summary>
        /// 构建报事CustApp移动端H5访问地址
        /// </summary>
        /// <param name="incidentId">工单流水</param>
        /// <param name="type">0订阅消息 1小程序消息</param>
        /// <returns></returns>
        private static string GetBLH5JumpURL(long incidentId, int type)
        {
            // For the same incident, both cases build the same detail address from the
            // BL_CustAppH5URL setting. They differ only in how that address is packaged.
            switch (type)
            {
                case 0:
                    // Type 0 returns the address unencoded, for example
                    // {base}/incident/Detail_v2?IncidentID=123 when incidentId is 123.
                    return string.Format("{0}/incident/Detail_v2?IncidentID={1}", Common.Global_Fun.AppWebSettings("BL_CustAppH5URL"), incidentId).ToString();
                case 1:
                    // The whole address is URL-encoded in UTF-8 so its '?', '=' and '/' survive as
                    // a single query value. For incidentId 123, "?IncidentID=123" becomes
                    // "%3fIncidentID%3d123".
                    string encURL = HttpUtility.UrlEncode(string.Format("{0}/incident/Detail_v2?IncidentID={1}", Common.Global_Fun.AppWebSettings("BL_CustAppH5URL"), incidentId).ToString(), Encoding.UTF8);

                    // The mini-program page path is prefixed, so the result looks like
                    // /pages/common/webViewPage?url= followed by the encoded address, which that
                    // page receives in its url parameter.
                    return "/pages/common/webViewPage?url=" + encURL;
                default:
                    // Any type other than 0 or 1 gets an empty string, which leaves URL or page
                    // blank in the payload.
                    return "";
            }
        }
    }
}
