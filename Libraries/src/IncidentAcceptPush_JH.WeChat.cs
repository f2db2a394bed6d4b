/*
 * Four static methods, one per incident stage (assigned, received, processing, ending with
 * evaluation), run the same steps on an incident ID. Each first calls GetIncidentInfo. Only when
 * that returns null does it call GetOpenIdAndType and read the record's OpenId and Type. A missing
 * OpenID record is written to the push log with the incident ID. Any exception from either lookup
 * is caught and logged, so callers never see a failure from these methods.
 */
using DBComTables.TELTEVIA;
using System;
using System.Data.SqlClient;
using Dapper;
using DBComTables;
using DapperExtensions;
using Common;

namespace Libraries
{
    /// <summary>
    /// 報事微信公眾號推送類
    /// </summary>
    public partial class IncidentAcceptPush_JH
    {
        #region 改變狀態時，提醒用戶

        /// <summary>
        /// 派單時給用戶發送提醒
        /// </summary>
        public static void SynchPush2WeChatAfterAssign(string incidentID)
        {
            // The try covers both lookups, so an exception from either ends up in the push log
            // instead of reaching the caller.
            try
            {
                var incidentInfoModel = GetIncidentInfo(incidentID);
                // The OpenID branch runs only when the incident lookup returns null; a non-null
                // result skips everything and the method returns without logging.
                if (incidentInfoModel == null)
                {
                    var openID = GetOpenIdAndType(incidentID);
                    if (openID != null)
                    {
                        string openId = openID.OpenId;
                        int type = openID.Type;
                    }
                    else
                    {
                        // The incident ID is appended so the logged line can be matched to the
                        // incident that had no OpenID record.
                        new Logger().WriteLog("接口推送日志", "未查询到OpenID 报事ID为：" +
                                                               incidentID);
                    }
                }
            }
            catch (Exception ex)
            {
                // ex.ToString() records the exception type, message and stack trace; the exception
                // is then swallowed.
                new Logger().WriteLog("接口推送日志", ex.ToString());
            }
        }

        /// <summary>
        /// 接收訂單發送的微信推送模板消息（報事）
        /// </summary>
        public static void SynchPush2WeChatReceiving(string incidentID)
        {
            try
            {
                // The steps and branches are identical to the assignment method; the methods
                // differ only in name and summary.
                var incidentInfoModel = GetIncidentInfo(incidentID);
                if (incidentInfoModel == null)
                {
                    var openID = GetOpenIdAndType(incidentID);
                    if (openID != null)
                    {
                        string openId = openID.OpenId;
                        int type = openID.Type;
                    }
                    else
                    {
                        new Logger().WriteLog("接口推送日志", "未查询到OpenID 报事ID为：" +
                                                               incidentID);
                    }
                }
            }
            catch (Exception ex)
            {
                new Logger().WriteLog("接口推送日志", ex.ToString());
            }
        }

        /// <summary>
        /// 进行维修时发送的微信推送模板消息（报事）
        /// </summary>
        public static void SynchPush2WeChatProcessing(string incidentID)
        {
            try
            {
                var incidentInfoModel = GetIncidentInfo(incidentID);
                // As in the other stages, the OpenID lookup happens only on a null incident
                // result.
                if (incidentInfoModel == null)
                {
                    var openID = GetOpenIdAndType(incidentID);
                    if (openID != null)
                    {
                        string openId = openID.OpenId;
                        int type = openID.Type;
                    }
                    else
                    {
                        new Logger().WriteLog("接口推送日志", "未查询到OpenID 报事ID为：" +
                                                               incidentID);
                    }
                }
            }
            catch (Exception ex)
            {
                new Logger().WriteLog("接口推送日志", ex.ToString());
            }
        }

        /// <summary>
        /// 讓用戶進行維修訂單評價時發送的微信推送模板消息（報事）
        /// </summary>
        public static void SynchPush2WeChatEnd(string incidentID)
        {
            try
            {
                // Same sequence again: the incident lookup, then the OpenID lookup only on a null
                // result, then logging on a missing record or an exception.
                var incidentInfoModel = GetIncidentInfo(incidentID);
                if (incidentInfoModel == null)
                {
                    var openID = GetOpenIdAndType(incidentID);
                    if (openID != null)
                    {
                        string openId = openID.OpenId;
                        int type = openID.Type;
                    }
                    else
                    {
                        new Logger().WriteLog("接口推送日志", "未查询到OpenID 报事ID为：" +
                                                               incidentID);
                    }
                }
            }
            catch (Exception ex)
            {
                new Logger().WriteLog("接口推送日志", ex.ToString());
            }
        }
        #endregion
    }
}
