/*
 * Audits three kinds of incident side requests (time extensions, assistance and abnormal closes)
 * and serves their detail views. Operate reads OpType and hands the request table, or just its
 * first row, to one handler. Detail readers load a request row from a view plus its workflow steps
 * from Tb_HSPR_IncidentAuditingWorkFlow, and return both as one JSON DataSet. Audit writers reload
 * the request and match the login's roles against its FeesRoleCodes_Order list. They then update
 * the request, and where the decision is final, also the incident or assistee rows, mark the
 * workflow step and call IncidentAcceptPush_JH. All statements are built as SQL text and run
 * through DbHelperSQLP, one ExecuteSql call per statement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using Newtonsoft.Json;
using ELBELIA.DBUtility;
using System.Dynamic;

namespace Libraries
{
    /// <summary>
    /// Overrides PubInfo's Operate entry point and holds no fields; the login's roles, codes and
    /// connection string are read from Bp on every call.
    /// </summary>
    public class IncidentAudit_H5 : PubInfo
    {
        /// <summary>
        /// Returns the chosen handler's string, or "" when OpType matches no case. Callers tell
        /// results apart by text: JSON for detail reads, "true", "true|…" or "false|message" for
        /// audits.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string Return = ""; EasyUiTree eut = new EasyUiTree(); DataSet Ds = new DataSet();
            // Data must hold at least one row: Rows[0] is read here before dispatch, so an empty
            // table throws IndexOutOfRangeException even for handlers that take the whole table.
            DataRow dr = Data.Rows[0]; StringBuilder StrSql = new StringBuilder();
            #region 编写区
            switch (OpType)
            {
                // Delay and assist handlers get the whole table so they can test Data.Columns for
                // optional fields; the two close handlers get row 0 and index its columns
                // directly.
                case "IncidentGetDelayApply":
                    Return = IncidentGetDelayApply(Data);
                    break;
                case "IncidentDelayApplyRecord":
                    Return = IncidentDelayApplyRecord(Data);
                    break;
                case "IncidentGetAssist":
                    Return = IncidentGetAssist(Data);
                    break;
                case "IncidentAssistApplyRecord":
                    Return = IncidentAssistApplyRecord(Data);
                    break;
                case "GetModelNewspaperReportClose":
                    Return = GetModelNewspaperReportClose(dr);
                    break;
                case "NewspaperReportCloseExamine":
                    Return = NewspaperReportCloseExamine(dr);
                    break;
            }
            #endregion
            return Return;

        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, e.g. a'b
        /// becomes a''b; null gives "", and a DBNull cell also gives "" because its ToString is
        /// empty.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        //非正常关闭审核信息
        private string GetModelNewspaperReportClose(DataRow dr)
        {
            // Builds a two-table DataSet for the abnormal-close request keyed by dr["ID"]: the
            // request row (TOP 1, so at most one) and its workflow steps, both queried through
            // Bp.LoginSQLConnStr.
            DataSet Ds = new DataSet();
            string sql = string.Format("SELECT TOP 1 * FROM View_HSPR_IncidentUnnormalCloseList WHERE 1=1 AND IID='{0}'", SqlText(dr["ID"]));
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            dt.TableName = "IncidentUnnormalClose";
            // Copy is needed because the queried table still belongs to the DataSet that Query
            // returned, and ADO.NET throws when a table that already has a DataSet owner is added
            // to another.
            Ds.Tables.Add(dt.Copy());

            // Steps sort by orderID, and within one order audited rows come first (IsAudit DESC);
            // the LEFT JOINs keep steps with no matching user or role, leaving UserName or
            // RoleName null.
            sql = string.Format(@"SELECT a.*,b.UserName,c.RoleName FROM dbo.Tb_HSPR_IncidentAuditingWorkFlow AS a 
                                            LEFT JOIN dbo.Tb_Sys_User AS b ON a.AuditUserCode = b.UserCode 
                                            LEFT JOIN dbo.Tb_Sys_Role AS c ON a.RoleCode = c.RoleCode
                        WHERE     a.KeyIID = '{0}'
                        ORDER BY a.orderID, a.IsAudit DESC; ", SqlText(dr["ID"]));
            dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            dt.TableName = "RoleCodeData";
            Ds.Tables.Add(dt.Copy());

            // Json.NET writes a DataSet as an object keyed by table name, so the caller reads
            // IncidentUnnormalClose and RoleCodeData as arrays of row objects.
            return JsonConvert.SerializeObject(Ds);
        }

        //非正常关闭审核
        private string NewspaperReportCloseExamine(DataRow dr)
        {
            // These column reads sit outside the try, so a missing ID, ExamineType or CloseReason
            // column throws to the caller instead of becoming a "false|" message.
            string IID = dr["ID"].ToString();
            string AuditState = dr["ExamineType"].ToString();
            string CloseReason = dr["CloseReason"].ToString();
            // Stays "true" unless a branch below replaces it with "false|" plus a message.
            string returnMsg = "true";
            try
            {
                string sql = " SELECT * from [View_HSPR_IncidentUnnormalCloseList] WHERE IID = '" + SqlText(IID) + "' ";
                // The request is reloaded through PubConstant.PrivateConnectionString; its
                // FeesRoleCodes_Order names the roles allowed to audit it, and IncidentID links it
                // to the Tb_HSPR_IncidentAccept row to close.
                DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sql).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    string strSql = "";
                    string jsonMain = "";
                    string FeesRoleCodes_Order = dt.Rows[0]["FeesRoleCodes_Order"].ToString();
                    string IncidentID = dt.Rows[0]["IncidentID"].ToString();

                    // An empty role list means no approval chain: the else branch applies the
                    // decision at once, with no role check and no workflow step update.
                    if (!string.IsNullOrEmpty(FeesRoleCodes_Order))
                    {
                        string[] roleCodeArr = FeesRoleCodes_Order.Split(',');
                        bool IsRolesHas = false;
                        bool IsHas = true;
                        string order = string.Empty;
                        // Two list formats are handled. Plain "R1,R2": only the first role may
                        // audit, and the decision is final (IsHas) only when it is the sole entry.
                        // Ordered "R1|1,R2|1,R3|2": order is the first entry's stage, "1"; R1 or
                        // R2 qualifies, and IsHas turns false because stage 2 is higher.
                        if (roleCodeArr[0].Split('|').Length <= 1)
                        {
                            // LoginRoles is comma-separated and its items may be quoted, so quotes
                            // are stripped before comparing; "'R5','R1'" matches a first entry of
                            // R1.
                            IsRolesHas = Bp.LoginRoles.Split(',').Any(r => r.Replace("'", "") == roleCodeArr[0]);
                            IsHas = roleCodeArr.Length == 1;
                        }
                        else
                        {
                            // The role match below compares stage text exactly, while the
                            // final-stage test parses it as integers, so "01" and "1" differ for
                            // matching but are equal for ranking.
                            order = roleCodeArr[0].Split('|')[1];
                            foreach (var roleCode in Bp.LoginRoles.Split(','))//审核操作的人的角色
                            {
                                foreach (string str in FeesRoleCodes_Order.Split(','))//需要审核的角色
                                {
                                    if (str.Split('|')[0] == roleCode.Replace("'", "") && str.Split('|')[1] == order)
                                    {
                                        IsRolesHas = true;
                                        break;
                                    }
                                }
                                if (IsRolesHas) { break; }
                            }
                            // Each ordered entry needs a numeric part after '|'; one without it
                            // throws IndexOutOfRangeException or FormatException, which the catch
                            // reports. With "R1|2,R2|1" order is 2, nothing exceeds it, and IsHas
                            // stays true.
                            foreach (string str in FeesRoleCodes_Order.Split(','))//需要审核的角色
                            {
                                if (Convert.ToInt32(str.Split('|')[1]) > Convert.ToInt32(order))
                                {
                                    IsHas = false;
                                }
                            }

                        }

                        // A login with no qualifying role gets the permission message, and no
                        // table is written.
                        if (IsRolesHas)
                        {
                            if (AuditState == "审批通过")
                            {
                                // Only a final-stage audit changes the request and incident; an
                                // earlier stage skips to the workflow step update, leaving
                                // AuditState as it was.
                                if (IsHas)
                                {
                                    // Marks the request audited under the current user, then
                                    // closes the incident row with CloseType '1', isClose '1', the
                                    // caller's close reason and the current time in a fixed
                                    // yyyy-MM-dd HH:mm:ss form.
                                    jsonMain = "update Tb_HSPR_IncidentUnnormalClose set AuditState='已审核',AuditUser='" + Bp.LoginUserCode + "' where IID='" + SqlText(IID) + "'";
                                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(jsonMain);

                                    strSql = "update Tb_HSPR_IncidentAccept set CloseUser='" + Bp.LoginUserName + "',CloseUserCode='" + Bp.LoginUserCode + "',CloseTime='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',NoNormalCloseReasons='" + SqlText(CloseReason) + "',CloseType='1',isClose='1' where IncidentID='" + IncidentID + "'";
                                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql);
                                    // Runs after both rows are written, so the pushed request
                                    // already shows its final state.
                                    IncidentAcceptPush_JH.SynchPushUnnormalClose(IID);
                                }
                            }
                            else
                            {
                                if (IsHas)
                                {
                                    jsonMain = "update Tb_HSPR_IncidentUnnormalClose set AuditState='审核不通过',AuditUser='" + Bp.LoginUserCode + "' where IID='" + SqlText(IID) + "'";
                                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(jsonMain);
                                    IncidentAcceptPush_JH.SynchPushUnnormalClose(IID);
                                }
                            }
                            // Picks the workflow rows to mark: every row of the current stage by
                            // orderid in ordered format, or the first role's row in plain format;
                            // audittype '2' limits it to abnormal-close steps of this request.
                            string strWhere = !string.IsNullOrEmpty(order) ? " and orderid='" + order + "'" : " and rolecode='" + roleCodeArr[0] + "' ";
                            // The step is marked for approvals and rejections alike, and also at
                            // stages where IsHas is false, recording who audited and when.
                            string flowStr = "update Tb_HSPR_IncidentAuditingWorkFlow set AuditUserCode='" + Bp.LoginUserCode + "',AuditDate='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',IsAudit='1' where KeyIID='" + SqlText(IID) + "' and audittype='2' " + strWhere + "  ";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(flowStr);
                        }
                        else
                        {
                            returnMsg = "false|审核失败,没有权限!";
                        }

                    }
                    else
                    {
                        // No role check applies in this branch; the decision is written straight
                        // to the request and, on approval, to the incident.
                        if (AuditState == "审批通过")
                        {
                            jsonMain = "update Tb_HSPR_IncidentUnnormalClose set AuditState='已审核',AuditUser='" + Bp.LoginUserCode + "' where IID='" + SqlText(IID) + "'";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(jsonMain);

                            // CloseTime here comes from DateTime.Now.ToString() with no format, so
                            // its text follows the current culture, unlike the fixed pattern used
                            // in the role-list branch.
                            strSql = "update Tb_HSPR_IncidentAccept set CloseUser='" + Bp.LoginUserName + "',CloseUserCode='" + Bp.LoginUserCode + "',CloseTime='" + System.DateTime.Now.ToString() + "',NoNormalCloseReasons='" + SqlText(CloseReason) + "',CloseType='1',isClose='1' where IncidentID='" + IncidentID + "'";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql);
                            IncidentAcceptPush_JH.SynchPushUnnormalClose(IID);
                        }
                        else
                        {
                            jsonMain = "update Tb_HSPR_IncidentUnnormalClose set AuditState='审核不通过',AuditUser='" + Bp.LoginUserCode + "' where IID='" + SqlText(IID) + "'";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(jsonMain);
                            IncidentAcceptPush_JH.SynchPushUnnormalClose(IID);
                        }

                    }

                }
                else
                {
                    // Reached when no request row matches the ID; nothing is changed.
                    returnMsg = "false|未查询到当前延期申请信息!";
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the queries, stage parsing or pushes end here with ex.Message
                // wrapped in the "false|" form; statements that already ran are not undone by this
                // method.
                returnMsg = "false|审核异常【'" + ex.Message + "'】!";
            }
            return returnMsg;
        }

        //延期申请详情
        private string IncidentGetDelayApply(DataTable Data)
        {
            // Same two-table shape as the close detail, for the delay request named by
            // DelayApplyIID. Returns "" when that column is missing or empty, and on an exception
            // returns the bare message with no "false|" prefix.
            String Return = "";
            DataSet Ds = new DataSet();
            try
            {
                String strSql = string.Empty;
                if (Data.Columns.Contains("DelayApplyIID") && !string.IsNullOrEmpty(Data.Rows[0]["DelayApplyIID"].ToString()))
                {
                    string IID = Data.Rows[0]["DelayApplyIID"].ToString();
                    // The request row comes through PrivateConnectionString, while its workflow
                    // steps below come through Bp.LoginSQLConnStr.
                    String sql = " SELECT * from [View_HSPR_IncidentDelayApplyList] WHERE IID = '" + SqlText(IID) + "' ";
                    DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sql).Tables[0];
                    dt.TableName = "IncidentDelayApplyData";
                    Ds.Tables.Add(dt.Copy());
                    sql = @"SELECT a.*,b.UserName,c.RoleName FROM dbo.Tb_HSPR_IncidentAuditingWorkFlow AS a 
                                            LEFT JOIN dbo.Tb_Sys_User AS b ON a.AuditUserCode = b.UserCode 
                                            LEFT JOIN dbo.Tb_Sys_Role AS c ON a.RoleCode = c.RoleCode
                        WHERE     a.KeyIID = '" + SqlText(IID) + @"'
                        ORDER BY a.orderID, a.IsAudit DESC; ";
                    dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
                    dt.TableName = "RoleCodeData";
                    Ds.Tables.Add(dt.Copy());
                    Return = JsonConvert.SerializeObject(Ds);
                }
                else
                {
                    Return = "";
                }
            }
            catch (Exception ex)
            {
                Return = ex.Message.ToString();

            }
            return Return;
        }

        //延期申请审核
        private string IncidentDelayApplyRecord(DataTable Data)
        {
            // Reads DelayApplyIID and DelayApplyType only when those columns exist, so a missing
            // column and an empty value end in the same validation message.
            string returnMsg = "";
            DataRow dataRow = Data.Rows[0];
            string IID = string.Empty;
            string AuditState = string.Empty;
            if (Data.Columns.Contains("DelayApplyIID"))
            {
                IID = dataRow["DelayApplyIID"].ToString();
            }
            if (Data.Columns.Contains("DelayApplyType"))
            {
                AuditState = dataRow["DelayApplyType"].ToString();
            }
            // These two checks return before any query runs.
            if (string.IsNullOrEmpty(IID))
            {
                return "false|请选择需要审核的数据！";
            }
            else if (string.IsNullOrEmpty(AuditState))
            {
                return "false|操作类型不能为空！";
            }

            // Unlike the close audit, success here returns "true|审核完成", and a permission failure
            // returns from inside the try.
            try
            {
                string sql = " SELECT * from [View_HSPR_IncidentDelayApplyList] WHERE IID = '" + SqlText(IID) + "' ";
                DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sql).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    // DelayHours stays text; it is added to the incident's dealLimit only on a
                    // final approval or when there is no role list.
                    string DelayHours = dt.Rows[0]["DelayHours"].ToString();
                    string FeesRoleCodes_Order = dt.Rows[0]["FeesRoleCodes_Order"].ToString();
                    string IncidentID = dt.Rows[0]["IncidentID"].ToString();
                    string strSql = "";
                    string jsonMain = "";
                    if (!string.IsNullOrEmpty(FeesRoleCodes_Order))
                    {
                        string[] roleCodeArr = FeesRoleCodes_Order.Split(',');
                        bool IsRolesHas = false;
                        bool IsHas = true;
                        string order = string.Empty;
                        // Same role-list rules as NewspaperReportCloseExamine: plain lists let
                        // only the first role audit, ordered lists let any role at the first
                        // entry's stage audit, and IsHas is true only when no higher stage exists.
                        if (roleCodeArr[0].Split('|').Length <= 1)
                        {
                            IsRolesHas = Bp.LoginRoles.Split(',').Any(r => r.Replace("'", "") == roleCodeArr[0]);
                            IsHas = roleCodeArr.Length == 1;
                        }
                        else
                        {
                            order = roleCodeArr[0].Split('|')[1];
                            foreach (var roleCode in Bp.LoginRoles.Split(','))//审核操作的人的角色
                            {
                                foreach (string str in FeesRoleCodes_Order.ToString().Split(','))//需要审核的角色
                                {
                                    if (str.Split('|')[0] == roleCode.Replace("'", "") && str.Split('|')[1] == order)
                                    {
                                        IsRolesHas = true;
                                        break;
                                    }
                                }
                                if (IsRolesHas) { break; }
                            }
                            foreach (string str in FeesRoleCodes_Order.ToString().Split(','))//需要审核的角色
                            {
                                if (Convert.ToInt32(str.Split('|')[1]) > Convert.ToInt32(order))
                                {
                                    IsHas = false;
                                }
                            }
                        }

                        if (IsRolesHas)
                        {
                            if (AuditState == "审批通过")
                            {
                                if (IsHas)
                                {
                                    jsonMain = "update Tb_HSPR_IncidentDelayApply set AuditState='已审核',AuditUser='" + Bp.LoginUserCode + "' where IID='" + SqlText(IID) + "'";
                                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(jsonMain);
                                    // SQL Server converts the quoted DelayHours to dealLimit's
                                    // numeric type and isnull counts a null limit as 0: with
                                    // DelayHours "12", null becomes 12 and 24 becomes 36.
                                    strSql = "update Tb_HSPR_IncidentAccept set dealLimit=isnull(dealLimit,0)+'" + DelayHours.ToString() + "' where IncidentID='" + IncidentID.ToString() + "'";
                                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql);
                                    // Pushes the delay decision after the request and the incident
                                    // are both updated.
                                    IncidentAcceptPush_JH.SynchPushDelay(IID);
                                }

                            }
                            else
                            {
                                if (IsHas)
                                {
                                    jsonMain = "update Tb_HSPR_IncidentDelayApply set AuditState='审核不通过',AuditUser='" + Bp.LoginUserCode + "' where IID='" + SqlText(IID) + "'";
                                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(jsonMain);
                                    IncidentAcceptPush_JH.SynchPushDelay(IID);
                                }
                            }
                            string strWhere = !string.IsNullOrEmpty(order) ? " and orderid='" + order + "'" : " and rolecode='" + roleCodeArr[0] + "' ";
                            // audittype '0' limits the step update to delay steps of this request.
                            string flowStr = "update Tb_HSPR_IncidentAuditingWorkFlow set AuditUserCode='" + Bp.LoginUserCode + "',AuditDate='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',IsAudit='1' where KeyIID='" + SqlText(IID) + "' and audittype='0' " + strWhere + "  ";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(flowStr);
                        }
                        else
                        {
                            // Returns before the workflow update, so nothing is written for a
                            // login without a qualifying role.
                            return "false|审核失败,没有权限";
                        }

                    }
                    else
                    {
                        if (AuditState == "审批通过")
                        {
                            jsonMain = "update Tb_HSPR_IncidentDelayApply set AuditState='已审核',AuditUser='" + Bp.LoginUserCode + "' where IID='" + SqlText(IID) + "'";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(jsonMain);
                            strSql = "update Tb_HSPR_IncidentAccept set dealLimit=isnull(dealLimit,0)+'" + DelayHours.ToString() + @"' where IncidentID='" + IncidentID + "'";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql);
                            IncidentAcceptPush_JH.SynchPushDelay(IID);
                        }
                        else
                        {
                            jsonMain = "update Tb_HSPR_IncidentDelayApply set AuditState='审核不通过',AuditUser='" + Bp.LoginUserCode + "' where IID='" + SqlText(IID) + "'";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(jsonMain);
                            IncidentAcceptPush_JH.SynchPushDelay(IID);
                        }

                    }
                    // Set after either branch completes, including earlier stages where only the
                    // workflow step changed.
                    returnMsg = "true|审核完成";

                }
                else
                {
                    returnMsg = "false|未查询到当前延期申请信息!";
                }
            }
            catch (Exception ex)
            {
                // Wraps any exception in the "false|" form; statements already run stay applied.
                returnMsg = "false|审核异常【'" + ex.Message + "'】!";
            }

            return returnMsg;
        }

        /// <summary>
        /// Assist version of IncidentGetDelayApply: loads the request named by AssistIID from
        /// View_HSPR_IncidentAssistList plus its workflow steps, returning JSON with tables
        /// IncidentAssistData and RoleCodeData, "" when AssistIID is absent or empty, or the bare
        /// exception message.
        /// </summary>
        private string IncidentGetAssist(DataTable Data)
        {
            String Return = "";
            DataSet Ds = new DataSet();
            try
            {
                String strSql = string.Empty;
                if (Data.Columns.Contains("AssistIID") && !string.IsNullOrEmpty(Data.Rows[0]["AssistIID"].ToString()))
                {
                    string IID = Data.Rows[0]["AssistIID"].ToString();
                    String sql = " SELECT * from View_HSPR_IncidentAssistList WHERE IID = '" + SqlText(IID) + "' ";
                    DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sql).Tables[0];
                    dt.TableName = "IncidentAssistData";
                    Ds.Tables.Add(dt.Copy());
                    sql = @"SELECT a.*,b.UserName,c.RoleName FROM dbo.Tb_HSPR_IncidentAuditingWorkFlow AS a 
                                            LEFT JOIN dbo.Tb_Sys_User AS b ON a.AuditUserCode = b.UserCode 
                                            LEFT JOIN dbo.Tb_Sys_Role AS c ON a.RoleCode = c.RoleCode
                        WHERE     a.KeyIID = '" + SqlText(IID) + @"'
                        ORDER BY a.orderID, a.IsAudit DESC; ";
                    dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
                    dt.TableName = "RoleCodeData";
                    Ds.Tables.Add(dt.Copy());
                    Return = JsonConvert.SerializeObject(Ds);
                }
                else
                {
                    Return = "";
                }
            }
            catch (Exception ex)
            {
                Return = ex.Message.ToString();

            }
            return Return;
        }
        /// <summary>
        /// Audits an assist request and rewrites its assignees in Tb_HSPR_IncidentAssistDetail.
        /// There is no try block, so database and stage-parsing errors reach the caller as
        /// exceptions, and each path that doesn't return early ends in plain "true".
        /// </summary>
        private string IncidentAssistApplyRecord(DataTable Data)
        {
            string returnMsg = "";
            string strSql = "";
            DataRow dataRow = Data.Rows[0];
            string IID = string.Empty;
            string AssistPersonIDs = string.Empty;
            string AuditState = string.Empty;
            string FeesRoleCodes_Order = string.Empty;
            if (Data.Columns.Contains("AssistIID"))
            {
                IID = dataRow["AssistIID"].ToString();
            }
            if (Data.Columns.Contains("AssistPersonIDs"))
            {
                AssistPersonIDs = dataRow["AssistPersonIDs"].ToString();
            }
            if (Data.Columns.Contains("AssistApplyType"))
            {
                // From here on returnMsg holds the requested decision (AssistApplyType), not a
                // result; every later check against "审批通过" reads it.
                returnMsg = dataRow["AssistApplyType"].ToString();
            }
            // Approval needs at least one assistee ID; a rejection may come with none.
            if (returnMsg == "审批通过" && string.IsNullOrEmpty(AssistPersonIDs))
            {
                return "false|请选择协助人！";
            }
            // IID is not checked for empty: an empty AssistIID queries IID = '' and, when that
            // matches nothing, returns the not-found message.
            string assistSql = " SELECT * from View_HSPR_IncidentAssistList WHERE IID = '" + SqlText(IID) + "' ";
            DataTable assistDt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(assistSql).Tables[0];
            if (assistDt.Rows.Count > 0)
            {
                FeesRoleCodes_Order = assistDt.Rows[0]["FeesRoleCodes_Order"].ToString();
            }
            else
            {
                return "false|未查询到当前协助申请信息!";
            }
            if (!string.IsNullOrEmpty(FeesRoleCodes_Order.ToString()))
            {
                string[] roleCodeArr = FeesRoleCodes_Order.ToString().Split(',');
                bool IsRolesHas = false;
                bool IsHas = true;
                string order = string.Empty;
                // Same role-list rules as the delay and close audits; order and roleCodeArr are
                // also used below to choose the workflow rows to mark.
                if (roleCodeArr[0].Split('|').Length <= 1)
                {
                    IsRolesHas = Bp.LoginRoles.Split(',').Any(r => r.Replace("'", "") == roleCodeArr[0]);
                    IsHas = roleCodeArr.Length == 1;
                }
                else
                {
                    order = roleCodeArr[0].Split('|')[1];
                    foreach (var roleCode in Bp.LoginRoles.Split(','))//审核操作的人的角色
                    {
                        foreach (string str in FeesRoleCodes_Order.ToString().Split(','))//需要审核的角色
                        {
                            if (str.Split('|')[0] == roleCode.Replace("'", "") && str.Split('|')[1] == order)
                            {
                                IsRolesHas = true;
                                break;
                            }
                        }
                        if (IsRolesHas) { break; }
                    }
                    foreach (string str in FeesRoleCodes_Order.ToString().Split(','))//需要审核的角色
                    {
                        if (Convert.ToInt32(str.Split('|')[1]) > Convert.ToInt32(order))
                        {
                            IsHas = false;
                        }
                    }
                }

                if (IsRolesHas)
                {
                    string jsonMain = "";
                    if (returnMsg == "审批通过")
                    {
                        if (IsHas)
                        {
                            // Assistee rows are replaced as a whole: every row for this AssistID
                            // is deleted, then one row is inserted per non-empty ID.
                            strSql = " delete Tb_HSPR_IncidentAssistDetail where AssistID='" + SqlText(IID) + "'";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql);
                            strSql = @"insert into Tb_HSPR_IncidentAssistDetail
                                                         (IID, AssistID, UserCode)
                                                          values  
                                                            ";
                            string addStr = string.Empty;
                            foreach (var user in AssistPersonIDs.Split(','))
                            {
                                if (!string.IsNullOrEmpty(user))
                                {
                                    // Each row gets a fresh 32-character GUID (format "N") as its
                                    // IID. The leading comma is dropped before running, so IDs
                                    // "u1,,u2" give two value tuples, for u1 and u2.
                                    addStr += string.Format(",('{0}','{1}','{2}')", Guid.NewGuid().ToString("N"), SqlText(IID), SqlText(user));
                                }
                            }
                            // Skips the insert when every ID was empty, since an INSERT with no
                            // value tuples can't run.
                            if (!string.IsNullOrEmpty(addStr))
                            {
                                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql + addStr.Remove(0, 1));
                            }
                            // Only the final stage marks the request audited and pushes it; IID
                            // goes through AppGlobal.CutSqlStr here rather than SqlText.
                            jsonMain = "update Tb_HSPR_IncidentAssistApply set AuditState='已审核',AuditUser='" + Bp.LoginUserCode + "' where IID='" + AppGlobal.CutSqlStr(IID) + "'";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(jsonMain);
                            IncidentAcceptPush_JH.SynchPushAssist(AppGlobal.CutSqlStr(IID));
                        }
                        else
                        {
                            // At an earlier stage an approval still saves the chosen assistees,
                            // but leaves AuditState unchanged and pushes nothing; only the
                            // workflow step below changes.
                            strSql = " delete Tb_HSPR_IncidentAssistDetail where AssistID='" + SqlText(IID) + "'";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql);
                            strSql = @"insert into Tb_HSPR_IncidentAssistDetail
                                                         (IID, AssistID, UserCode)
                                                          values  
                                                            ";
                            string addStr = string.Empty;
                            foreach (var user in AssistPersonIDs.Split(','))
                            {
                                if (!string.IsNullOrEmpty(user))
                                {
                                    addStr += string.Format(",('{0}','{1}','{2}')", Guid.NewGuid().ToString("N"), SqlText(IID), SqlText(user));
                                }
                            }
                            if (!string.IsNullOrEmpty(addStr))
                            {
                                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql + addStr.Remove(0, 1));
                            }
                        }

                    }
                    else
                    {
                        // A rejection still replaces the assistee list with whatever
                        // AssistPersonIDs holds; with no IDs, the delete runs and no insert
                        // follows, so the list ends empty.
                        strSql = " delete Tb_HSPR_IncidentAssistDetail where AssistID='" + SqlText(IID) + "'";
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql);
                        strSql = @"insert into Tb_HSPR_IncidentAssistDetail
                                                         (IID, AssistID, UserCode)
                                                          values  
                                                            ";
                        string addStr = string.Empty;
                        foreach (var user in AssistPersonIDs.Split(','))
                        {
                            if (!string.IsNullOrEmpty(user))
                            {
                                addStr += string.Format(",('{0}','{1}','{2}')", Guid.NewGuid().ToString("N"), SqlText(IID), SqlText(user));
                            }
                        }
                        if (!string.IsNullOrEmpty(addStr))
                        {
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql + addStr.Remove(0, 1));
                        }
                        // Only a final-stage rejection changes the request state and pushes it.
                        if (IsHas)
                        {
                            strSql = "update Tb_HSPR_IncidentAssistApply set AuditState='审核不通过',AuditUser='" + Bp.LoginUserCode + "' where IID='" + SqlText(IID) + "'";
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql);
                            IncidentAcceptPush_JH.SynchPushAssist(IID);
                        }
                    }
                    // audittype '1' in the update below limits it to assist steps of this request,
                    // marked for both approval and rejection.
                    string strWhere = !string.IsNullOrEmpty(order) ? " and orderid='" + order + "'" : " and rolecode='" + roleCodeArr[0] + "' ";
                    string flowStr = "update Tb_HSPR_IncidentAuditingWorkFlow set AuditUserCode='" + Bp.LoginUserCode + "',AuditDate='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',IsAudit='1' where KeyIID='" + SqlText(IID) + "' and audittype='1' " + strWhere + "  ";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(flowStr);
                }
                else
                {
                    return "false|审核失败,没有权限！";
                }
            }
            else
            {
                // No role list: approval marks the request and rewrites the assistees, and
                // rejection marks the request and pushes.
                if (returnMsg == "审批通过")
                {
                    string jsonMain = "update Tb_HSPR_IncidentAssistApply set AuditState='已审核',AuditUser='" + Bp.LoginUserCode + "' where IID='" + AppGlobal.CutSqlStr(IID) + "'";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(jsonMain);
                    strSql = " delete Tb_HSPR_IncidentAssistDetail where AssistID='" + SqlText(IID) + "'";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql);
                    strSql = @"insert into Tb_HSPR_IncidentAssistDetail
                                                         (IID, AssistID, UserCode)
                                                          values  
                                                            ";
                    string addStr = string.Empty;
                    foreach (var user in AssistPersonIDs.Split(','))
                    {
                        if (!string.IsNullOrEmpty(user))
                        {
                            addStr += string.Format(",('{0}','{1}','{2}')", Guid.NewGuid().ToString("N"), SqlText(IID), SqlText(user));
                        }
                    }
                    if (!string.IsNullOrEmpty(addStr))
                    {
                        new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql + addStr.Remove(0, 1));
                        // Here the push runs only when at least one assistee row was inserted; IDs
                        // such as ",," pass the earlier check but insert nothing, so no push
                        // follows.
                        IncidentAcceptPush_JH.SynchPushAssist(IID.ToString());
                    }
                }
                else
                {
                    strSql = "update Tb_HSPR_IncidentAssistApply set AuditState='审核不通过',AuditUser='" + Bp.LoginUserCode + "' where IID='" + SqlText(IID) + "'";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql);
                    IncidentAcceptPush_JH.SynchPushAssist(IID);
                }

            }
            // Returned after any completed path, including earlier stages where only the workflow
            // step changed.
            return "true";
        }
    }
}
