/*
 * Serves write-off auditing screens for four record kinds: pre-payment receipts, fee receipts,
 * pre-payment offsets and waiver offsets. Operate takes an operation name and a DataTable whose
 * first row holds the request fields, then dispatches to list, per-community summary, detail and
 * audit methods. The list methods find every community the logged-in user has role data for, query
 * each community's own Charge/Main database, and merge the results into one EasyUI grid JSON
 * string. Audits check the user's role against the record's role-code chain, run a stored
 * procedure that reports through an @IsAuditSuccess output parameter, and then stamp the matching
 * auditing row. Filters are mostly appended to SQL as text through SqlText, while GetAppDetail
 * uses Dapper parameters and builds its JSON by hand with JsonText.
 */
using System;
using System.Linq;
using System.Text;
using Model;
using System.Data;
using Common;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using Dapper;
using Newtonsoft.Json.Linq;


namespace Libraries
{
    /// <summary>
    /// Derives from PubInfo and overrides Operate, so a caller going through Operate reaches the
    /// queries and audits here with one DataTable per request.
    /// </summary>
    public class WriteOffAuditingIndex : PubInfo
    {
        /// <summary>
        /// Data.Rows[0] is read before dispatch, so an empty table throws IndexOutOfRangeException
        /// whatever the OpType. An OpType that matches no case falls through and returns an empty
        /// string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree t = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder P_strSQL = new StringBuilder();
            switch (OpType)
            {
                case "GetList":    //查询
                    result = GetList(Data);
                    break;
                case "GetListGroupComm":    //按组织汇总查询
                    result = GetListGroupComm(Data);
                    break;
                case "WriteOffAudit":    //核销审核
                      result = WriteOffAudit(Data);
                      break;
                case "GetDetail":
                      result = GetDetail(Data);  //查询核销单明细
                      break;
                case "GetAppDetail":
                    result = GetAppDetail(Data);  //查询核销申请单明细
                    break;
            }
            return result;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(object value)
        {
            // Doubles each single quote so a value can sit inside a '...' SQL literal, e.g. it's
            // becomes it''s. Null gives an empty string, and DBNull.Value also yields an empty
            // string through ToString.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 转义JSON字符串内容
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string JsonText(object value)
        {
            // Escapes quotes, backslashes and control characters for use inside a JSON string
            // literal, e.g. a"b becomes a\"b, without adding the surrounding quotes, which the
            // caller writes. Convert.ToString turns null and DBNull into an empty string, so a
            // NULL column comes out as "".
            return System.Web.HttpUtility.JavaScriptStringEncode(Convert.ToString(value));
        }

        /// <summary>
        /// 查询核销申请单明细
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetAppDetail(DataTable Data)
        {
            // Returns one JSON object for a single waiver write-off application row. The key set
            // is the same whether a row is found, none is found or the query throws, so the caller
            // can read fields without checking for their presence. IID and CommID are sent as
            // empty strings when their columns are absent from Data.
            StringBuilder P_strSQL = new StringBuilder();
            string ResultStr = "";
            DataRow dr = Data.Rows[0];
            string IID = "";
            if (Data.Columns.Contains("IID"))
            {
                 IID = dr["IID"].ToString();
            }
            string CommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                CommID = dr["CommID"].ToString();
            }
            try
            {
                // The filter text is fixed and the values travel as @CommID and @IID, which Dapper
                // binds by the property names of the anonymous object below.
                P_strSQL.Append("  and CommID = @CommID AND ISNULL(IsDelete,0)!=1 AND IID=@IID");
                using(IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
                {
                    string strSQL = "select * from view_HSPR_OffsetWaivDetailWriteOff_Filter where 1=1 " + P_strSQL.ToString();
                    System.Data.DataTable list1 = conn.ExecuteReader(strSQL, new { CommID = CommID, IID = IID }).ToDataSet().Tables[0];
                    conn.Close();
                    conn.Open();
                    // Only the first row is used when several match.
                    if (list1.Rows.Count > 0)
                    {
                        DataRow dr1 = list1.Rows[0];
                        // DuringDate joins the waiver start and end periods with a hyphen, e.g.
                        // start S and end E give "S-E"; when both are NULL the value is just "-".
                        // Every other key maps one column, and all values, amounts included, are
                        // emitted as JSON strings.
                        ResultStr = "{\"DuringDate\":\"" + JsonText(dr1["WaivStateDuring"]) + "-" + JsonText(dr1["WaivEndDuring"]) + "\"" +
                            ",\"CustName\":\"" + JsonText(dr1["CustName"]) + "\"" +
                            ",\"RoomSign\":\"" + JsonText(dr1["RoomSign"]) + "\"" +
                            ",\"WaiversCategory\":\"" + JsonText(dr1["WaiversCategory"]) + "\"" +
                            ",\"CostName\":\"" + JsonText(dr1["CostName"]) + "\"" +
                            ",\"WaivReason\":\"" + JsonText(dr1["WaivReason"]) + "\"" +
                            ",\"WaivDate\":\"" + JsonText(dr1["WaivDate"]) + "\"" +
                            ",\"WaivTypeName\":\"" + JsonText(dr1["WaivTypeName"]) + "\"" +
                            ",\"WriteAmount\":\"" + JsonText(dr1["WriteAmount"]) + "\"" +
                            ",\"ReferReason\":\"" + JsonText(dr1["ReferReason"]) + "\"" +
                            ",\"WaivAmount\":\"" + JsonText(dr1["WaivAmount"]) + "\"" +
                            ",\"SubmitterUserName\":\"" + JsonText(dr1["SubmitterUserName"]) + "\"" +
                            ",\"SubmitterDate\":\"" + JsonText(dr1["SubmitterDate"]) + "\"" +
                            ",\"IID\":\"" + JsonText(dr1["IID"]) + "\"" +
                            ",\"IsAudit\":\"" + JsonText(dr1["IsAudit"]) + "\"" +
                            ",\"IsWriteOffID\":\"" + JsonText(dr1["IsWriteOffID"]) + "\"" +
                            ",\"SourceID\":\"" + JsonText(dr1["SourceID"]) + "\"" +
                            ",\"FeesRoleCodes\":\"" + JsonText(dr1["FeesRoleCodes"]) + "\"" +
                            "}";
                    }
                    else
                    {
                        // No matching row: the same keys with empty strings, and here DuringDate
                        // is empty rather than "-".
                        ResultStr = "{\"DuringDate\":\"\"" +
                            ",\"CustName\":\"\"" +
                            ",\"RoomSign\":\"\"" +
                            ",\"WaiversCategory\":\"\"" +
                            ",\"CostName\":\"\"" +
                            ",\"WaivTypeName\":\"\"" +
                            ",\"WaivReason\":\"\"" +
                            ",\"WaivDate\":\"\"" +
                            ",\"WriteAmount\":\"\"" +
                            ",\"ReferReason\":\"\"" +
                            ",\"WaivAmount\":\"\"" +
                            ",\"SubmitterUserName\":\"\"" +
                            ",\"SubmitterDate\":\"\"" +
                            ",\"IID\":\"\"" +
                            ",\"IsAudit\":\"\"" +
                            ",\"IsWriteOffID\":\"\"" +
                            ",\"SourceID\":\"\"" +
                            ",\"FeesRoleCodes\":\"\"" +
                            "}";
                    }
                }
            }
            catch
            {
                // Any exception from connecting, querying or reading a missing column lands here
                // and gets the same blank object, so to the caller a failure looks like a missing
                // row.
                ResultStr = "{\"DuringDate\":\"\"" +
                    ",\"CustName\":\"\"" +
                    ",\"RoomSign\":\"\"" +
                    ",\"WaiversCategory\":\"\"" +
                    ",\"CostName\":\"\"" +
                    ",\"WaivTypeName\":\"\"" +
                    ",\"WaivReason\":\"\"" +
                    ",\"WaivDate\":\"\"" +
                    ",\"WriteAmount\":\"\"" +
                    ",\"ReferReason\":\"\"" +
                    ",\"WaivAmount\":\"\"" +
                    ",\"SubmitterUserName\":\"\"" +
                    ",\"SubmitterDate\":\"\"" +
                    ",\"IID\":\"\"" +
                    ",\"IsAudit\":\"\"" +
                    ",\"IsWriteOffID\":\"\"" +
                    ",\"SourceID\":\"\"" +
                    ",\"FeesRoleCodes\":\"\"" +
                    "}";
            }
            return ResultStr;
        }

        /// <summary>
        /// 查询核销单明细
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetDetail(DataTable Data)
        {
            string result = "";
            // Selects only fee-receipt write-off rows that are not deleted and still unaudited
            // (IsAudit = 0). It returns EasyUI JSON, or an empty string when nothing matches;
            // exceptions are not caught here.
            string Strsql = "SELECT * FROM view_HSPR_FeesReceiptsWriteOff_Filter WHERE 1=1  AND ISNULL(IsDelete,0)!=1 AND IsAudit = 0 ";
            DataRow dr = Data.Rows[0];
            string IID = "";
            // KeyIDs, when present and non-empty, is compared as a single IID literal, so several
            // ids in one string are matched as one value. When KeyIDs or CommID is missing or
            // blank, the query is not narrowed by it.
            if (Data.Columns.Contains("KeyIDs") && !string.IsNullOrEmpty(dr["KeyIDs"].ToString()))
            {
                IID = dr["KeyIDs"].ToString();
                Strsql += " and IID='" + SqlText(IID) + "'";
            }
            string CommID = "";
            if (Data.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()))
            {
                CommID = dr["CommID"].ToString();
                Strsql += " and CommID='" + SqlText(CommID) + "'";
            }
            // Runs on Bp.ContionString_Burst_Charge_Main, not on a per-community connection as the
            // list methods do.
            DbHelperSQLP dbHelperSQLP = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
            DataSet ds = dbHelperSQLP.Query(Strsql);
            if (ds.Tables[0].Rows.Count > 0)
            {
                result = JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
            }
            return result;
        }

        /// <summary>
        /// 按组织汇总查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string GetListGroupComm(DataTable Data)
        {
            string result = string.Empty;
            DataRow dr = Data.Rows[0];
            string column = string.Empty;
            string type = string.Empty;
            // Picks the per-community summary query by ListType. The ListType column must exist or
            // the indexer throws, and an unrecognised value returns an empty string.
            switch (dr["ListType"].ToString())
            {
                case "WriteoffPreCostsReceiptsAudit":       //预交款核销审核查询
                    result = GetWriteoffPreCostsReceiptsAuditListGroupComm(Data);
                    break;
                case "WriteoffFeesReceiptsAudit":           //交款核销审核查询
                    result = GetWriteoffFeesReceiptsAuditListGroupComm(Data);
                    break;
                case "WriteoffPreCostsOffsetAudit":         //预交款核销审核查询
                    result = GetWriteoffPreCostsOffsetAuditListGroupComm(Data);
                    break;
                case "WriteoffWaiversFeeOffsetAudit":       //减免核销审核查询
                    result = GetWriteoffWaiversFeeOffsetAuditListGroupComm(Data);
                    break;
                        
            }
            return result;
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string GetList(DataTable Data)
        {
            string result = string.Empty;
            DataRow dr = Data.Rows[0];
            string column=string.Empty;
            string type = string.Empty;
            // Same ListType dispatch as GetListGroupComm, but to the paged detail lists.
            switch (dr["ListType"].ToString())
            {
                case "WriteoffPreCostsReceiptsAudit":       //预交款核销审核查询
                    result = GetWriteoffPreCostsReceiptsAuditList(Data);
                    break;
                case "WriteoffFeesReceiptsAudit":           //交款核销审核查询
                    result = GetWriteoffFeesReceiptsAuditList(Data);
                    break;
                case "WriteoffPreCostsOffsetAudit":         //预交款核销审核查询
                    result = GetWriteoffPreCostsOffsetAuditList(Data);
                    break;
                case "WriteoffWaiversFeeOffsetAudit":       //减免核销审核查询
                    result = GetWriteoffWaiversFeeOffsetAuditList(Data);
                    break;
                        
            }
            return result;
        }

        /// <summary>
        /// 审核
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string WriteOffAudit(DataTable Data)
        {
            // KeyIDs and IsAuditOK are read for every ListType before the switch, so both columns
            // must exist and IsAuditOK must parse as an integer, or the method throws. Pre-payment
            // receipt and offset audits go straight to a procedure. Fee-receipt and waiver audits
            // first check the user's role and may record only one step of a multi-role approval.
            // An unknown ListType returns an empty string.
            DataRow dr = Data.Rows[0];
            string result = string.Empty;
            string type = string.Empty;
            string KeyIDs = dr["KeyIDs"].ToString();
            int IsAuditOK = int.Parse(dr["IsAuditOK"].ToString());
            switch (dr["ListType"].ToString())
            {
                case "WriteoffPreCostsReceiptsAudit":       //预交款核销审核查询
                    // This branch does no role check; the result is the procedure's "True" or
                    // "False".
                    result = WriteOffAudit(KeyIDs, IsAuditOK, "Proc_HSPR_WriteoffPreCostsReceiptsAudit");
                    break;
                case "WriteoffFeesReceiptsAudit":           //交款核销审核查询
                    string audit = "";
                    if (Data.Columns.Contains("IsAuditOK"))
                    {
                        audit = dr["IsAuditOK"].ToString();
                    }
                    if (audit != "")
                    {
                        // With an empty WriteOffRoleCodes, result stays empty and neither the
                        // procedure nor the update runs.
                        if (!string.IsNullOrEmpty(dr["WriteOffRoleCodes"].ToString()))		//角色编码不为空
                        {
                            // Role codes are '|'-separated, and the first six characters of the
                            // first entry name the role expected to act now. IndexOf is a
                            // substring test on Bp.LoginRoles. Substring throws if that first
                            // entry is shorter than six characters.
                            string[] str = dr["WriteOffRoleCodes"].ToString().Split('|');   //执行人角色
                            if (Bp.LoginRoles.IndexOf(str[0].Substring(0, 6)) > -1)
                            {
                                // An approval with more than one role code, e.g.
                                // "R00001xx|R00002xx" (length 2), only sets "True" and records
                                // this role's step in the update below; the procedure runs only
                                // when a single code remains. A rejection runs the procedure at
                                // once, whatever the number of codes.
                                if (audit == "1")   //审批通过
                                {
                                    result = "True";
                                    if (str.Length == 1)
                                    {
                                        result = WriteOffAudit(KeyIDs, IsAuditOK, "Proc_HSPR_WriteoffFeesReceiptsAudit");
                                    }
                                }
                                else
                                {
                                    result = WriteOffAudit(KeyIDs, IsAuditOK, "Proc_HSPR_WriteoffFeesReceiptsAudit");
                                }

                                // Runs after the approve or reject path. It stamps the user, the
                                // current local time and the audit value on the audittype 16
                                // auditing row for this SourceID and acting role prefix. SourceID
                                // goes into IN(...) as one quoted value.
                                string sql = "update PMS_Base..Tb_HSPR_AuditCorpCostItemFeesAuditing set AuditUserCode='" + SqlText(Bp.LoginUserCode) + "',AuditDate='" +
                                            DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',IsAudit='" + SqlText(audit) + "' where SourceID in('" + SqlText(dr["SourceID"]) + "') and audittype='16' and rolecode='" + SqlText(str[0].Substring(0, 6)) + "' ";

                                DbHelperSQLP dbHelperSQLP = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
                                dbHelperSQLP.ExecuteSql(sql);

                            }
                            else
                            {
                                // The user does not hold the expected role, so nothing executes
                                // and a "false|..." message comes back, in the same pipe format as
                                // the other failure here.
                                result = "false|审核失败,没有权限!";
                            }
                        }
                    }
                    else
                    {
                        result = "false|审核失败";
                    }
                    break;
                case "WriteoffPreCostsOffsetAudit":         //预交款核销审核查询
                    result = WriteoffPreCostsOffsetAudit(KeyIDs, IsAuditOK, "Proc_HSPR_WriteoffPreCostsOffsetAudit");
                    break;
                case "WriteoffWaiversFeeOffsetAudit":       //减免核销审核查询
                    // UserCode and IsWriteOffID are required in this branch; the indexer throws if
                    // either column is missing.
                    string userCode = dr["UserCode"].ToString();
                    string IsWriteOffID = dr["IsWriteOffID"].ToString();
                    // audit was declared in the fee-receipt case, and a variable declared in one
                    // switch section is scoped to the whole switch, so it is reassigned here
                    // instead of redeclared.
                    audit = "";
                    if (Data.Columns.Contains("IsAuditOK"))
                    {
                        audit = dr["IsAuditOK"].ToString();
                    }
                    if (audit != "")
                    {

                        // Same approval chain as the fee-receipt branch, driven by FeesRoleCodes
                        // and the waiver procedure overload, which also receives IsWriteOffID.
                        if (!string.IsNullOrEmpty(dr["FeesRoleCodes"].ToString()))		//角色编码不为空
                        {
                            string[] str = dr["FeesRoleCodes"].ToString().Split('|');   //执行人角色
                            if (Bp.LoginRoles.IndexOf(str[0].Substring(0, 6)) > -1)
                            {
                                if (audit == "1")   //审批通过
                                {
                                    result = "True";
                                    if (str.Length == 1)
                                    {
                                        result = WriteOffAudit(KeyIDs, IsAuditOK, userCode, IsWriteOffID, "Proc_HSPR_WriteoffWaiversFeeOffsetAudit");
                                    }
                                }
                                else
                                {
                                    result = WriteOffAudit(KeyIDs, IsAuditOK, userCode, IsWriteOffID, "Proc_HSPR_WriteoffWaiversFeeOffsetAudit");
                                }

                                // Stamps the audittype 18 waiver auditing row for this SourceID
                                // and role prefix, after the procedure outcome is set.
                                string sql = "update PMS_Base..Tb_HSPR_OffsetWaivAuditing set AuditUserCode='" + SqlText(Bp.LoginUserCode) + "',AuditDate='" +
                                            DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',IsAudit='" + SqlText(audit) + "' where SourceID in('" + SqlText(dr["SourceID"]) + "') and audittype='18' and rolecode='" + SqlText(str[0].Substring(0, 6)) + "' ";

                                DbHelperSQLP dbHelperSQLP = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
                                dbHelperSQLP.ExecuteSql(sql);

                            }
                            else
                            {
                                result = "false|审核失败,没有权限!";
                            }
                        }
                    }
                    else
                    {
                        result = "false|审核失败";
                    }
                    break;
                        
            }
            return result;
        }

        #region Reading      核销查询

        /// <summary>
        /// 预交款核销审核查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string GetWriteoffPreCostsReceiptsAuditList(DataTable Data)
        {
            // The eight list and summary methods below share this shape: look up the user's
            // communities, build an AND-clause filter per community, query that community's
            // database through BaseGetData, and merge everything into one DataSet before
            // converting it to EasyUI grid JSON.
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            int pageCount;
            int recordCount;
            DataSet newDs=new DataSet();

            // Communities come from the login database: each CommID above zero for which the user
            // has role data. Each community then gets its own query.
            string sqlStr = "select CommID,OrganCode from pms_base..view_Sys_User_RoleData_Filter where usercode='" + SqlText(Bp.LoginUserCode) + "' and CommID > 0";
            DataTable comms = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlStr).Tables[0];
            foreach (DataRow _dr in comms.Rows)
            {
                string commid = _dr["CommID"].ToString();
                string myContionString_Main = Bp.GetBurstConnection(commid, "Charge", "Main");

                // An empty connection string from GetBurstConnection makes the loop skip that
                // community instead of failing the whole list.
                if (string.IsNullOrEmpty(myContionString_Main))
                {
                    continue;
                }

                StringBuilder strsql = new StringBuilder();
                string orderby = "SubmitterDate";

                // Every clause begins with AND and none with WHERE. CommID is inserted unquoted,
                // as read from the lookup row.
                strsql.Append(" AND ISNULL(IsDelete,0)!=1");
                strsql.Append(" AND CommID =  "+ commid);
                // IsAudit, AuditUser, AuditBeginDate, AuditEndDate, page and rows are read without
                // a Columns.Contains check, so each must exist in Data. Sorting moves from
                // SubmitterDate to AuditDate only when an IsAudit filter other than "0" is given:
                // "1" sorts by AuditDate, while "0" or blank sorts by SubmitterDate.
                if (!string.IsNullOrEmpty(dr["IsAudit"].ToString()))
                {
                    strsql.Append(" AND IsAudit = '" + SqlText(dr["IsAudit"]) + "'");
                    if (dr["IsAudit"].ToString() != "0")
                    {
                        orderby = "AuditDate";
                    }
                }
                if (!string.IsNullOrEmpty(dr["AuditUser"].ToString()))
                {
                    strsql.Append(" AND AuditUserName = '" + SqlText(dr["AuditUser"]) + "'");
                }
                // The date filter needs both dates; one date alone applies no date filter.
                // Appending 23:59:59 to the end date makes the range cover that whole day: begin B
                // and end E give AuditDate between 'B' and 'E 23:59:59'.
                if (!string.IsNullOrEmpty(dr["AuditBeginDate"].ToString()) && !string.IsNullOrEmpty(dr["AuditEndDate"].ToString()))
                {
                    strsql.Append(" AND AuditDate between '" + SqlText(dr["AuditBeginDate"]) + "' and '" + SqlText(dr["AuditEndDate"]) + " 23:59:59'");
                }

                // The same page number and row count go to each community's query, and pageCount
                // and recordCount are discarded. The merged grid is therefore built from each
                // community's result for that page, not from one page across all communities.
                ds = BaseGetData.GetList(myContionString_Main,out pageCount, out recordCount, strsql.ToString(),
                    Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), orderby, 1, "view_HSPR_PreCostsReceiptsWriteOff_Filter", "IID");
                // DataSet.Merge adds each community's tables into newDs, and tables with the same
                // name combine their rows.
                newDs.Merge(ds);
            }

            return JSONHelper.ToEasyUiGrid(newDs);
        }

        /// <summary>
        /// 预交款核销审核查询(按组织汇总)
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string GetWriteoffPreCostsReceiptsAuditListGroupComm(DataTable Data)
        {
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            int pageCount;
            int recordCount;
            DataSet newDs = new DataSet();

            string sqlStr = "select CommID,OrganCode from pms_base..view_Sys_User_RoleData_Filter where usercode='" + SqlText(Bp.LoginUserCode) + "' and CommID > 0";
            DataTable comms = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlStr).Tables[0];
            foreach (DataRow _dr in comms.Rows)
            {
                string commid = _dr["CommID"].ToString();
                string myContionString_Main = Bp.GetBurstConnection(commid, "Charge", "Main");

                if (string.IsNullOrEmpty(myContionString_Main))
                {
                    continue;
                }

                StringBuilder strsql = new StringBuilder();

                strsql.Append(" AND ISNULL(IsDelete,0)!=1");
                strsql.Append(" AND CommID =  " + commid);
                if (!string.IsNullOrEmpty(dr["IsAudit"].ToString()))
                {
                    strsql.Append(" AND IsAudit = '" + SqlText(dr["IsAudit"]) + "'");
                }
                if (!string.IsNullOrEmpty(dr["AuditUser"].ToString()))
                {
                    strsql.Append(" AND AuditUserName = '" + SqlText(dr["AuditUser"]) + "'");
                }
                if (!string.IsNullOrEmpty(dr["AuditBeginDate"].ToString()) && !string.IsNullOrEmpty(dr["AuditEndDate"].ToString()))
                {
                    strsql.Append(" AND AuditDate between '" + SqlText(dr["AuditBeginDate"]) + "' and '" + SqlText(dr["AuditEndDate"]) + " 23:59:59'");
                }
                // GROUP BY is appended after the filters so each community returns one count row
                // per CommId and CommName. "Counts" goes in the sort position, and the string held
                // in orderby, which lists CommID, CommName and COUNT(*) as Counts, goes as the
                // final argument.
                strsql.Append(" GROUP BY CommId,CommName ");
                string orderby = "CommID,CommName,COUNT(*) as Counts";
                ds = BaseGetData.GetList(myContionString_Main, out pageCount, out recordCount, strsql.ToString(),
                        Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "Counts", 1, "view_HSPR_PreCostsReceiptsWriteOff_Filter", "IID",orderby);
                newDs.Merge(ds);
            }
            return JSONHelper.ToEasyUiGrid(newDs);
        }

        /// <summary>
        /// 交款核销审核查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string GetWriteoffFeesReceiptsAuditList(DataTable Data)
        {
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            int pageCount;
            int recordCount;
            DataSet newDs = new DataSet();

            string sqlStr = "select CommID,OrganCode from pms_base..view_Sys_User_RoleData_Filter where usercode='" + SqlText(Bp.LoginUserCode) + "' and CommID > 0";
            DataTable comms = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlStr).Tables[0];
            foreach (DataRow _dr in comms.Rows)
            {
                string commid = _dr["CommID"].ToString();
                string myContionString_Main = Bp.GetBurstConnection(commid, "Charge", "Main");

                if (string.IsNullOrEmpty(myContionString_Main))
                {
                    continue;
                }

                StringBuilder strsql = new StringBuilder();
                string orderby = "SubmitterDate";

                strsql.Append(" AND ISNULL(IsDelete,0)!=1");
                strsql.Append(" AND CommID =  " + commid);
                if (!string.IsNullOrEmpty(dr["IsAudit"].ToString()))
                {
                    strsql.Append(" AND IsAudit = '" + SqlText(dr["IsAudit"]) + "'");
                    if (dr["IsAudit"].ToString() != "0")
                    {
                        orderby = "AuditDate";
                    }
                }
                if (!string.IsNullOrEmpty(dr["AuditUser"].ToString()))
                {
                    strsql.Append(" AND AuditUserName = '" + SqlText(dr["AuditUser"]) + "'");
                }
                if (!string.IsNullOrEmpty(dr["AuditBeginDate"].ToString()) && !string.IsNullOrEmpty(dr["AuditEndDate"].ToString()))
                {
                    strsql.Append(" AND AuditDate between '" + SqlText(dr["AuditBeginDate"]) + "' and '" + SqlText(dr["AuditEndDate"]) + " 23:59:59'");
                }

                // This list calls BaseGetData.GetListPJ instead of GetList, with arguments of the
                // same shape.
                ds = BaseGetData.GetListPJ(myContionString_Main, out pageCount, out recordCount, strsql.ToString(),
                    Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), orderby, 1, "view_HSPR_FeesReceiptsWriteOff_Filter", "IID");
                newDs.Merge(ds);
            }

            return JSONHelper.ToEasyUiGrid(newDs);
        }

        /// <summary>
        /// 交款核销审核查询(按组织汇总)
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string GetWriteoffFeesReceiptsAuditListGroupComm(DataTable Data)
        {
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            int pageCount;
            int recordCount;
            DataSet newDs = new DataSet();

            string sqlStr = "select CommID,OrganCode from pms_base..view_Sys_User_RoleData_Filter where usercode='" + SqlText(Bp.LoginUserCode) + "' and CommID > 0";
            DataTable comms = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlStr).Tables[0];
            foreach (DataRow _dr in comms.Rows)
            {
                string commid = _dr["CommID"].ToString();
                string myContionString_Main = Bp.GetBurstConnection(commid, "Charge", "Main");

                if (string.IsNullOrEmpty(myContionString_Main))
                {
                    continue;
                }

                StringBuilder strsql = new StringBuilder();

                strsql.Append(" AND ISNULL(IsDelete,0)!=1");
                strsql.Append(" AND CommID =  " + commid);
                if (!string.IsNullOrEmpty(dr["IsAudit"].ToString()))
                {
                    strsql.Append(" AND IsAudit = '" + SqlText(dr["IsAudit"]) + "'");
                }
                if (!string.IsNullOrEmpty(dr["AuditUser"].ToString()))
                {
                    strsql.Append(" AND AuditUserName = '" + SqlText(dr["AuditUser"]) + "'");
                }
                if (!string.IsNullOrEmpty(dr["AuditBeginDate"].ToString()) && !string.IsNullOrEmpty(dr["AuditEndDate"].ToString()))
                {
                    strsql.Append(" AND AuditDate between '" + SqlText(dr["AuditBeginDate"]) + "' and '" + SqlText(dr["AuditEndDate"]) + " 23:59:59'");
                }
                strsql.Append(" GROUP BY CommId,CommName ");
                string orderby = "CommID,CommName,COUNT(*) as Counts";
                // The fee-receipt summary uses GetList, not GetListPJ, on the same view as the
                // detail list.
                ds = BaseGetData.GetList(myContionString_Main, out pageCount, out recordCount, strsql.ToString(),
                        Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "Counts", 1, "view_HSPR_FeesReceiptsWriteOff_Filter", "IID", orderby);
                newDs.Merge(ds);
            }
            return JSONHelper.ToEasyUiGrid(newDs);
        }

        /// <summary>
        /// 预交款核销审核查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string GetWriteoffPreCostsOffsetAuditList(DataTable Data)
        {
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            int pageCount;
            int recordCount;
            DataSet newDs = new DataSet();

            string sqlStr = "select CommID,OrganCode from pms_base..view_Sys_User_RoleData_Filter where usercode='" + SqlText(Bp.LoginUserCode) + "' and CommID > 0";
            DataTable comms = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlStr).Tables[0];
            foreach (DataRow _dr in comms.Rows)
            {
                string commid = _dr["CommID"].ToString();
                string myContionString_Main = Bp.GetBurstConnection(commid, "Charge", "Main");
                if (string.IsNullOrEmpty(myContionString_Main))
                {
                    continue;
                }

                StringBuilder strsql = new StringBuilder();
                string orderby = "SubmitterDate";

                strsql.Append(" AND ISNULL(IsDelete,0)!=1");
                strsql.Append(" AND CommID =  " + commid);
                // This method and its summary check each filter column with Columns.Contains
                // before reading it, so an absent filter is skipped instead of throwing; page and
                // rows are still required.
                if (Data.Columns.Contains("IsAudit")&&!string.IsNullOrEmpty(dr["IsAudit"].ToString()))
                {
                    strsql.Append(" AND IsAudit = '" + SqlText(dr["IsAudit"]) + "'");
                    if (dr["IsAudit"].ToString() != "0")
                    {
                        orderby = "AuditDate";
                    }
                }
                if (Data.Columns.Contains("AuditUser") && !string.IsNullOrEmpty(dr["AuditUser"].ToString()))
                {
                    strsql.Append(" AND AuditUserName = '" + SqlText(dr["AuditUser"]) + "'");
                }
                if (Data.Columns.Contains("AuditBeginDate") && Data.Columns.Contains("AuditEndDate") && !string.IsNullOrEmpty(dr["AuditBeginDate"].ToString()) && !string.IsNullOrEmpty(dr["AuditEndDate"].ToString()))
                {
                    strsql.Append(" AND AuditDate between '" + SqlText(dr["AuditBeginDate"]) + "' and '" + SqlText(dr["AuditEndDate"]) + " 23:59:59'");
                }
                // An optional IID narrows the result to one record.
                if (Data.Columns.Contains("IID") && !string.IsNullOrEmpty(dr["IID"].ToString())) 
                {
                    strsql.Append(" AND IID = '" + SqlText(dr["IID"]) + "'");
                }
                // Keeps only records whose SourceID has at least one auditing entry under a role
                // the login user holds, found by joining the auditing table to the user's roles.
                // The GROUP BY SourceID inside the subquery only collapses duplicate SourceIDs.
                strsql.Append(" and (SourceID in (select SourceID from PMS_Base.dbo.Tb_HSPR_AuditCorpCostItemFeesAuditing  as a inner join ( select SysRoleCode from PMS_Base..view_Sys_UserRole_Filter where usercode='" + SqlText(Bp.LoginUserCode) + "') as b on a.RoleCode = b.SysRoleCode group by SourceID)) ");
                ds = BaseGetData.GetList(myContionString_Main, out pageCount, out recordCount, strsql.ToString(),
                    Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), orderby, 1, "view_HSPR_OffsetPreDetailWriteOff_Filter", "IID");
                newDs.Merge(ds);
            }

            return JSONHelper.ToEasyUiGrid(newDs);
        }

        /// <summary>
        /// 预交款核销审核查询(按组织汇总)
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string GetWriteoffPreCostsOffsetAuditListGroupComm(DataTable Data)
        {
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            int pageCount;
            int recordCount;
            DataSet newDs = new DataSet();

            string sqlStr = "select CommID,OrganCode from pms_base..view_Sys_User_RoleData_Filter where usercode='" + SqlText(Bp.LoginUserCode) + "' and CommID > 0";
            DataTable comms = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlStr).Tables[0];
            foreach (DataRow _dr in comms.Rows)
            {
                string commid = _dr["CommID"].ToString();
                string myContionString_Main = Bp.GetBurstConnection(commid, "Charge", "Main");
                if (string.IsNullOrEmpty(myContionString_Main))
                {
                    continue;
                }

                StringBuilder strsql = new StringBuilder();

                strsql.Append(" AND ISNULL(IsDelete,0)!=1");
                strsql.Append(" AND CommID =  " + commid);
                if (Data.Columns.Contains("IsAudit") && !string.IsNullOrEmpty(dr["IsAudit"].ToString()))
                {
                    strsql.Append(" AND IsAudit = '" + SqlText(dr["IsAudit"]) + "'");
                }
                if (Data.Columns.Contains("AuditUser") && !string.IsNullOrEmpty(dr["AuditUser"].ToString()))
                {
                    strsql.Append(" AND AuditUserName = '" + SqlText(dr["AuditUser"]) + "'");
                }
                if (Data.Columns.Contains("AuditBeginDate") && Data.Columns.Contains("AuditEndDate") && !string.IsNullOrEmpty(dr["AuditBeginDate"].ToString()) && !string.IsNullOrEmpty(dr["AuditEndDate"].ToString()))
                {
                    strsql.Append(" AND AuditDate between '" + SqlText(dr["AuditBeginDate"]) + "' and '" + SqlText(dr["AuditEndDate"]) + " 23:59:59'");
                }
                if (Data.Columns.Contains("IID") && !string.IsNullOrEmpty(dr["IID"].ToString()))
                {
                    strsql.Append(" AND IID = '" + SqlText(dr["IID"]) + "'");
                }
                strsql.Append(" and (SourceID in (select SourceID from PMS_Base.dbo.Tb_HSPR_AuditCorpCostItemFeesAuditing  as a inner join ( select SysRoleCode from PMS_Base..view_Sys_UserRole_Filter where usercode='" + SqlText(Bp.LoginUserCode) + "') as b on a.RoleCode = b.SysRoleCode group by SourceID)) ");
                // The role restriction is appended before GROUP BY so that GROUP BY stays the last
                // clause of the fragment.
                strsql.Append(" GROUP BY CommId,CommName ");
                string orderby = "CommID,CommName,COUNT(*) as Counts";

                ds = BaseGetData.GetList(myContionString_Main, out pageCount, out recordCount, strsql.ToString(),
                    Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "Counts", 1, "view_HSPR_OffsetPreDetailWriteOff_Filter", "IID", orderby);
                newDs.Merge(ds);
            }
            return JSONHelper.ToEasyUiGrid(newDs);
        }

        /// <summary>
        /// 减免核销审核查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string GetWriteoffWaiversFeeOffsetAuditList(DataTable Data)
        {
            // Same shape as the pre-payment receipt list, over the waiver offset view, with filter
            // columns read without Contains checks.
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            int pageCount;
            int recordCount;
            DataSet newDs = new DataSet();

            string sqlStr = "select CommID,OrganCode from pms_base..view_Sys_User_RoleData_Filter where usercode='" + SqlText(Bp.LoginUserCode) + "' and CommID > 0";
            DataTable comms = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlStr).Tables[0];
            foreach (DataRow _dr in comms.Rows)
            {
                string commid = _dr["CommID"].ToString();
                string myContionString_Main = Bp.GetBurstConnection(commid, "Charge", "Main");
                if (string.IsNullOrEmpty(myContionString_Main))
                {
                    continue;
                }

                StringBuilder strsql = new StringBuilder();
                string orderby = "SubmitterDate";

                strsql.Append(" AND ISNULL(IsDelete,0)!=1");
                strsql.Append(" AND CommID =  " + commid);
                if (!string.IsNullOrEmpty(dr["IsAudit"].ToString()))
                {
                    strsql.Append(" AND IsAudit = '" + SqlText(dr["IsAudit"]) + "'");
                    if (dr["IsAudit"].ToString() != "0")
                    {
                        orderby = "AuditDate";
                    }
                }
                if (!string.IsNullOrEmpty(dr["AuditUser"].ToString()))
                {
                    strsql.Append(" AND AuditUserName = '" + SqlText(dr["AuditUser"]) + "'");
                }
                if (!string.IsNullOrEmpty(dr["AuditBeginDate"].ToString()) && !string.IsNullOrEmpty(dr["AuditEndDate"].ToString()))
                {
                    strsql.Append(" AND AuditDate between '" + SqlText(dr["AuditBeginDate"]) + "' and '" + SqlText(dr["AuditEndDate"]) + " 23:59:59'");
                }

                ds = BaseGetData.GetList(myContionString_Main, out pageCount, out recordCount, strsql.ToString(),
                    Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), orderby, 1, "view_HSPR_OffsetWaivDetailWriteOff_Filter", "IID");
                newDs.Merge(ds);
            }

            return JSONHelper.ToEasyUiGrid(newDs);
        }

        /// <summary>
        /// 减免核销审核查询(按组织汇总)
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string GetWriteoffWaiversFeeOffsetAuditListGroupComm(DataTable Data)
        {
            // Waiver summary: same grouping and Counts arrangement as the other summaries, over
            // the waiver offset view.
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            int pageCount;
            int recordCount;
            DataSet newDs = new DataSet();

            string sqlStr = "select CommID,OrganCode from pms_base..view_Sys_User_RoleData_Filter where usercode='" + SqlText(Bp.LoginUserCode) + "' and CommID > 0";
            DataTable comms = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlStr).Tables[0];
            foreach (DataRow _dr in comms.Rows)
            {
                string commid = _dr["CommID"].ToString();
                string myContionString_Main = Bp.GetBurstConnection(commid, "Charge", "Main");
                if (string.IsNullOrEmpty(myContionString_Main))
                {
                    continue;
                }

                StringBuilder strsql = new StringBuilder();

                strsql.Append(" AND ISNULL(IsDelete,0)!=1");
                strsql.Append(" AND CommID =  " + commid);
                if (!string.IsNullOrEmpty(dr["IsAudit"].ToString()))
                {
                    strsql.Append(" AND IsAudit = '" + SqlText(dr["IsAudit"]) + "'");
                }
                if (!string.IsNullOrEmpty(dr["AuditUser"].ToString()))
                {
                    strsql.Append(" AND AuditUserName = '" + SqlText(dr["AuditUser"]) + "'");
                }
                if (!string.IsNullOrEmpty(dr["AuditBeginDate"].ToString()) && !string.IsNullOrEmpty(dr["AuditEndDate"].ToString()))
                {
                    strsql.Append(" AND AuditDate between '" + SqlText(dr["AuditBeginDate"]) + "' and '" + SqlText(dr["AuditEndDate"]) + " 23:59:59'");
                }
                strsql.Append(" GROUP BY CommId,CommName ");
                string orderby = "CommID,CommName,COUNT(*) as Counts";
                ds = BaseGetData.GetList(myContionString_Main, out pageCount, out recordCount, strsql.ToString(),
                    Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "Counts", 1, "view_HSPR_OffsetWaivDetailWriteOff_Filter", "IID", orderby);
                newDs.Merge(ds);
            }
            return JSONHelper.ToEasyUiGrid(newDs);
        }


        /// <summary>
        /// 预交款核销审核
        /// </summary>
        /// <param name="KeyIDs">预交款申请单IID</param>
        /// <param name="IsAuditOK">审核状态：1、审核通过 0、审核不通过</param>
        /// <param name="ProName">过程名</param>
        /// <returns>true|执行成功；fase|错误错误</returns>
        public string WriteoffPreCostsOffsetAudit(string KeyIDs, int IsAuditOK, string ProName)
        {
            // Unlike the three-argument WriteOffAudit, this sends the user's roles and login
            // community to the procedure as well as the keys, the decision and the auditing user.
            int outTime;
            string result = string.Empty;
            SqlParameter[] parameters = {
					new SqlParameter("@KeyIDs", SqlDbType.NVarChar,2000),
					new SqlParameter("@IsAuditOK", SqlDbType.Int,4),
                    new SqlParameter("@AuditUserCode",SqlDbType.VarChar,50),
                    new SqlParameter("@UserRoles",SqlDbType.VarChar,1000),
                    new SqlParameter("@CommID",SqlDbType.Int),
                    new SqlParameter("@IsAuditSuccess",SqlDbType.Int,4,ParameterDirection.Output,true,0,0,String.Empty,DataRowVersion.Default,null)
					  
					};
            parameters[0].Value = KeyIDs;
            parameters[1].Value = IsAuditOK;
            parameters[2].Value = Bp.LoginUserCode.ToString();
            // Single quotes are stripped from LoginRoles before it fills @UserRoles, e.g. 'A','B'
            // becomes A,B.
            parameters[3].Value = Bp.LoginRoles.Replace("'", "");
            // AppGlobal.StrToInt converts the login CommID for the int @CommID parameter.
            parameters[4].Value = AppGlobal.StrToInt(Bp.LoginCommID);
            
            DbHelperSQLP dbHelperSQLP = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
            dbHelperSQLP.RunProcedure(ProName, parameters, out outTime);
            // @IsAuditSuccess is read back after the call: 0 gives "False" and any other value
            // gives "True". If the procedure leaves it NULL, Convert.ToInt32 throws. These strings
            // are capitalised, unlike the lowercase "false|..." messages from
            // WriteOffAudit(DataTable).
            if (Convert.ToInt32(parameters[5].Value) == 0)
            {
                result = "False";
            }
            else
            {
                result = "True";
            }
            return result;
        }

        /// <summary>
        /// 交款核销审核
        /// </summary>
        /// <param name="KeyIDs">预交款申请单IID</param>
        /// <param name="IsAuditOK">审核状态：1、审核通过 0、审核不通过</param>
        /// <param name="ProName">过程名</param>
        /// <returns>true|执行成功；fase|错误错误</returns>
        public string WriteOffAudit(string KeyIDs, int IsAuditOK, string ProName)
        {
            // Called for pre-payment receipt and fee-receipt audits. It sends only the keys, the
            // decision and Bp.LoginUserCode, and reports through the output parameter at index 3.
            int outTime;
            string result = string.Empty;
            SqlParameter[] parameters = {
					new SqlParameter("@KeyIDs", SqlDbType.NVarChar,2000),
					new SqlParameter("@IsAuditOK", SqlDbType.Int,4),
                    new SqlParameter("@AuditUserCode",SqlDbType.VarChar,50),
                    new SqlParameter("@IsAuditSuccess",SqlDbType.Int,4,ParameterDirection.Output,true,0,0,String.Empty,DataRowVersion.Default,null)
					  
					};
            // KeyIDs goes as one NVarChar(2000) value; SqlParameter cuts longer input strings to
            // the declared size when sending.
            parameters[0].Value = KeyIDs;
            parameters[1].Value = IsAuditOK;
            parameters[2].Value = Bp.LoginUserCode.ToString();
            
            DbHelperSQLP dbHelperSQLP = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
            dbHelperSQLP.RunProcedure(ProName, parameters, out outTime);
            // Index 3 is @IsAuditSuccess: 0 gives "False", anything else "True", and NULL throws.
            if (Convert.ToInt32(parameters[3].Value) == 0)
            {
                result = "False";
            }
            else
            {
                result = "True";
            }
            return result;
        }

        /// <summary>
        /// 减免核销审核
        /// </summary>
        /// <param name="KeyID">预交款申请单IID</param>
        /// <param name="IsAuditOK">审核状态：1、审核通过 0、审核不通过</param>
        /// <param name="ProName">过程名</param>
        /// <returns>true|执行成功；fase|错误错误</returns>
        public string WriteOffAudit(string KeyID, int IsAuditOK, string userCode, string IsWriteOffID, string ProName)
        {
            // Waiver overload: a single key goes as @KeyID (VarChar 50), with IsWriteOffID
            // (VarChar 36) alongside it.
            int outTime;
            string result = string.Empty;
            SqlParameter[] parameters = {
					new SqlParameter("@KeyID", SqlDbType.VarChar,50),
					new SqlParameter("@IsAuditOK", SqlDbType.Int,4),
                    new SqlParameter("@AuditUserCode",SqlDbType.VarChar,50),
                    new SqlParameter("@UserCode",SqlDbType.NVarChar,50),
                    new SqlParameter("@IsWriteOffID",SqlDbType.VarChar,36),
                    new SqlParameter("@IsAuditSuccess",SqlDbType.Int,4,ParameterDirection.Output,true,0,0,String.Empty,DataRowVersion.Default,null)
				  
			   };
            parameters[0].Value = KeyID;
            parameters[1].Value = IsAuditOK;
            parameters[2].Value = Bp.LoginUserCode.ToString();
            parameters[3].Value = Bp.LoginUserCode.ToString();
            parameters[4].Value = IsWriteOffID;

            DbHelperSQLP dbHelperSQLP = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
            dbHelperSQLP.RunProcedure(ProName, parameters, out outTime);
            // The output parameter sits at index 5 here, the last of the six.
            if (Convert.ToInt32(parameters[5].Value) == 0)
            {
                result = "False";
            }
            else
            {
                result = "True";
            }
            return result;
        }
        #endregion  
    }

 
}
