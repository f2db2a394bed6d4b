/*
 * Serves the write-off audit screens: Operate routes each request by OpType to list queries,
 * single-record detail lookups or the audit action, and every path reads only the first row of the
 * request table. List queries build a WHERE fragment from that row (deletion flag, CommID, audit
 * state, auditor, audit date range). They page through a view with BaseGetData, copy the fragment
 * into Bp.LoginExcelSQL and return EasyUI grid JSON. The audit path picks a stored procedure by
 * ListType, runs it on the default or a FromIndex-selected connection, and turns its
 * IsAuditSuccess output into "True" or "False". Two list types also check a role code first and
 * record a role-level approval row in a PMS_Base table.
 */
using System;
using System.Linq;
using System.Text;
using Dapper;
using ELBELIA.DBUtility;

namespace Libraries
{
/// <summary>
/// Overrides the PubInfo request entry point and holds no fields, so every call works only from its
/// Data argument and values read from Bp.
/// </summary>
public class WriteOffAuditing:PubInfo
{
    /// <summary>
    /// Returns whatever string the chosen handler builds; an OpType outside the four cases returns
    /// the empty string.
    /// </summary>
    public override string Operate(string OpType, System.Data.DataTable Data)
    {
        string strResult = "";
        EasyUiTree tree = new EasyUiTree();
        System.Data.DataSet ds = new System.Data.DataSet();
        // Reading the first row here means a request table with no rows throws
        // IndexOutOfRangeException before any case runs.
        System.Data.DataRow dr = Data.Rows[0];

        System.Text.StringBuilder strSql = new System.Text.StringBuilder();

        switch (OpType)
        {
            // Goes on to a second dispatch on the ListType column inside GetList.
            case "GetList"://预收款审核

                strResult = GetList(Data); 
                break;

            // Overload resolution picks the DataTable version of WriteOffAudit, which then calls
            // one of the procedure-running overloads.
            case "WriteOffAudit"://核销审核 

                strResult = WriteOffAudit(Data);
                break;

            case "GetDetail"://核销详情

                strResult = GetDetail(Data);
                break;


            // Returns a single JSON object rather than a grid, unlike GetList and GetDetail.
            case "GetAppDetail"://核销审批详情

                strResult = GetAppDetail(Data);
                break;
        }
        return strResult;
    }

    /// <summary>
    /// Looks up one non-deleted row of view_HSPR_OffsetWaivDetailWriteOff_Filter by CommID and IID
    /// and returns it as a flat JSON object of 18 string fields. A missing IID or CommID column
    /// leaves that key as an empty string, which is still bound and compared. No match and any
    /// exception both give the same object with every field empty, so a caller cannot tell them
    /// apart.
    /// </summary>
    private string GetAppDetail(System.Data.DataTable Data)
    {
        System.Text.StringBuilder strSql = new System.Text.StringBuilder();
        string result = "";
        System.Data.DataRow dr = Data.Rows[0];
        string iId = "";
        if (Data.Columns.Contains("IID")) { iId = dr["IID"].ToString(); }

        string commid = "";
        if (Data.Columns.Contains("CommID")) { commid = dr["CommID"].ToString(); }


        try
        {
            // Appended after "where 1=1" so the fragment can start with AND; @CommID and @IID are
            // bound by Dapper from the anonymous object below.
            string commSql = "  and CommID = @CommID AND ISNULL(IsDelete,0)!=1 AND IID=@IID";

            using (System.Data.IDbConnection sqlConnection = new System.Data.SqlClient.SqlConnection(Bp.ContionString_Burst_Charge_Main))
            {
                string sql = "select * from view_HSPR_OffsetWaivDetailWriteOff_Filter where 1=1 " + commSql;
                // The reader is turned into a DataSet and its first table is taken, so all
                // matching rows are loaded even though only one is used.
                System.Data.DataTable dt = sqlConnection.ExecuteReader(sql, new { CommID = commid, IID = iId }).ToDataSet().Tables[0];
                    sqlConnection.Close();
                    sqlConnection.Open();
                    if (dt.Rows.Count > 0)
                    {
                        // If several rows match, only the first one returned is reported.
                        System.Data.DataRow orderRow = dt.Rows[0];

                        // Each value is emitted as a JSON string, numbers included, so a
                        // WaivAmount of 12.50 becomes "12.50"; DBNull turns into "" through
                        // ToString. DuringDate joins the start and end values with a hyphen, so
                        // "A" and "B" give "A-B".
                        result = "{\"DuringDate\":\"" + JsonEscape(orderRow["WaivStateDuring"].ToString()) + "-" + JsonEscape(orderRow["WaivEndDuring"].ToString()) + "\""
                            + ",\"CustName\":\"" + JsonEscape(orderRow["CustName"].ToString()) + "\""
                            + ",\"RoomSign\":\"" + JsonEscape(orderRow["RoomSign"].ToString()) + "\""
                            + ",\"WaiversCategory\":\"" + JsonEscape(orderRow["WaiversCategory"].ToString()) + "\""
                            + ",\"CostName\":\"" + JsonEscape(orderRow["CostName"].ToString()) + "\""
                            + ",\"WaivReason\":\"" + JsonEscape(orderRow["WaivReason"].ToString()) + "\""
                            + ",\"WaivDate\":\"" + JsonEscape(orderRow["WaivDate"].ToString()) + "\""
                            + ",\"WaivTypeName\":\"" + JsonEscape(orderRow["WaivTypeName"].ToString()) + "\""
                            + ",\"WriteAmount\":\"" + JsonEscape(orderRow["WriteAmount"].ToString()) + "\""
                            + ",\"ReferReason\":\"" + JsonEscape(orderRow["ReferReason"].ToString()) + "\""
                            + ",\"WaivAmount\":\"" + JsonEscape(orderRow["WaivAmount"].ToString()) + "\""
                            + ",\"SubmitterUserName\":\"" + JsonEscape(orderRow["SubmitterUserName"].ToString()) + "\""
                            + ",\"SubmitterDate\":\"" + JsonEscape(orderRow["SubmitterDate"].ToString()) + "\""
                            + ",\"IID\":\"" + JsonEscape(orderRow["IID"].ToString()) + "\""
                            + ",\"IsAudit\":\"" + JsonEscape(orderRow["IsAudit"].ToString()) + "\""
                            + ",\"IsWriteOffID\":\"" + JsonEscape(orderRow["IsWriteOffID"].ToString()) + "\""
                            + ",\"SourceID\":\"" + JsonEscape(orderRow["SourceID"].ToString()) + "\""
                            + ",\"FeesRoleCodes\":\"" + JsonEscape(orderRow["FeesRoleCodes"].ToString()) + "\""
                            + "}";
                    }
                    else
                    {
                        // Same 18 keys as the filled object, all empty, so the client sees one
                        // shape whether or not a row was found.
                        result = "{\"DuringDate\":\"\",\"CustName\":\"\",\"RoomSign\":\"\",\"WaiversCategory\":\"\",\"CostName\":\"\",\"WaivTypeName\":\"\",\"WaivReason\":\"\",\"WaivDate\":\"\",\"WriteAmount\":\"\",\"ReferReason\":\"\",\"WaivAmount\":\"\",\"SubmitterUserName\":\"\",\"SubmitterDate\":\"\",\"IID\":\"\",\"IsAudit\":\"\",\"IsWriteOffID\":\"\",\"SourceID\":\"\",\"FeesRoleCodes\":\"\"}";
                    
            }
        }
        }
        catch
        {
            // Catches every exception, including connection and query failures, and returns the
            // empty shape instead of rethrowing.
            result = "{\"DuringDate\":\"\",\"CustName\":\"\",\"RoomSign\":\"\",\"WaiversCategory\":\"\",\"CostName\":\"\",\"WaivTypeName\":\"\",\"WaivReason\":\"\",\"WaivDate\":\"\",\"WriteAmount\":\"\",\"ReferReason\":\"\",\"WaivAmount\":\"\",\"SubmitterUserName\":\"\",\"SubmitterDate\":\"\",\"IID\":\"\",\"IsAudit\":\"\",\"IsWriteOffID\":\"\",\"SourceID\":\"\",\"FeesRoleCodes\":\"\"}";
        }

        return result;
    }

    /// <summary>
    /// JavaScriptStringEncode escapes quotes, backslashes and control characters without adding
    /// surrounding quotes, which the caller writes itself; for example He said "hi" becomes He said
    /// \"hi\".
    /// </summary>
    private static string JsonEscape(string value)
    {
        return System.Web.HttpUtility.JavaScriptStringEncode(value);
    }

    /// <summary>
    /// Returns unaudited (IsAudit = 0), non-deleted rows of view_HSPR_FeesReceiptsWriteOff_Filter
    /// as EasyUI JSON, narrowed by KeyIDs and CommID when those columns are present and non-empty.
    /// It returns the empty string when nothing matches. With neither filter given, the query
    /// covers every CommID.
    /// </summary>
    private string GetDetail(System.Data.DataTable Data)
    {
        string result = "";
        string strSql = "SELECT * FROM view_HSPR_FeesReceiptsWriteOff_Filter WHERE 1=1  AND ISNULL(IsDelete,0)!=1 AND IsAudit = 0 ";
        System.Data.DataRow dr = Data.Rows[0];
        string iId = "";
        // KeyIDs is compared to IID with = as one whole value, and embedded quotes are doubled so
        // the text stays inside the literal: O'Neil becomes 'O''Neil'.
        if (Data.Columns.Contains("KeyIDs") && !string.IsNullOrEmpty(dr["KeyIDs"].ToString())) { iId = dr["KeyIDs"].ToString(); strSql = strSql + " and IID='" + iId.Replace("'", "''") + "'"; }


        string commid = "";
        // Only added when CommID is present and non-empty; otherwise rows from every CommID stay
        // in the result.
        if (Data.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString())) { commid = dr["CommID"].ToString(); strSql = strSql + " and CommID='" + commid.Replace("'", "''") + "'"; }

        ELBELIA.DBUtility.DbHelperSQLP dbHelper = new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);

        System.Data.DataSet ds_NOTICELIST = dbHelper.Query(strSql);

        // An empty result leaves result as "", not an empty grid object.
        if (ds_NOTICELIST.Tables[0].Rows.Count > 0)
        {
            result = JSONHelper.DataTableToEasyUiJson(ds_NOTICELIST.Tables[0]);
        }
        return result;

    }

    /// <summary>
    /// 获取列表数据对象
    /// </summary>
    /// <param name="Data"></param>
    /// <returns></returns>
    public string GetList(System.Data.DataTable Data)
    {
        //获取Data对象中，第一行元素
        System.Data.DataRow dr = Data.Rows[0];
        //定义返回变量字串
        string Result = string.Empty;
        string str_Table = string.Empty;

        // The ListType column must exist or the indexer throws ArgumentException; an unrecognised
        // value falls through and GetList returns string.Empty.
        switch (dr["ListType"].ToString())
        {
            case "WriteoffPreCostsReceiptsAudit":
                Result = GetWriteoffPreCostsReceiptsAuditList(Data);
                break;
            case "WriteoffFeesReceiptsAudit":
                Result = GetWriteoffFeesReceiptsAuditList(Data);
                break;
            case "WriteoffPreCostsOffsetAudit":
                Result = GetWriteoffPreCostsOffsetAuditList(Data);
                break;
            case "WriteoffWaiversFeeOffsetAudit":
                Result = GetWriteoffWaiversFeeOffsetAuditList(Data);
                break;

        }
        return Result;
    }

    /// <summary>
    /// Reads KeyIDs, IsAuditOK and ListType from the first row, chooses the connection and CommID,
    /// then dispatches by ListType to one of three procedure-running overloads. Two list types also
    /// apply a role-code gate and a role-level audit record. The result is "True", "False", an
    /// error text of the form "false|message", or string.Empty when a gate condition is not met.
    /// </summary>
    public string WriteOffAudit(System.Data.DataTable Data)
    {
        //获取Data对象中，第一行元素
        System.Data.DataRow dr = Data.Rows[0];
        //定义返回变量字串
        string Result = string.Empty;
        string str_Table = string.Empty;
        string KeyIDs = dr["KeyIDs"].ToString();
        // Int32.Parse throws FormatException for empty or non-numeric text, so IsAuditOK must
        // always hold an integer, for example "1" or "0".
        int IsAuditOK = Int32.Parse(dr["IsAuditOK"].ToString());
        // Defaults to the login CommID and the main connection; only the
        // WriteoffPreCostsOffsetAudit case passes int_jzcommid on.
        int int_jzcommid = AppGlobal.StrToInt(Bp.LoginCommID);
        string Base_ContionString = Bp.ContionString_Burst_Charge_Main;
        // A non-empty FromIndex replaces both the CommID and the connection string, the latter
        // built by Bp.GetBurstConnection with "Charge" and "Main".
        if (dr.Table.Columns.Contains("FromIndex"))
        {
            string strFromIndex = dr["FromIndex"].ToString();
            if (!string.IsNullOrEmpty(strFromIndex))
            {
                int_jzcommid = AppGlobal.StrToInt(strFromIndex);
                Base_ContionString = Bp.GetBurstConnection(strFromIndex, "Charge", "Main");
            }
        }

        switch (dr["ListType"].ToString())
        {
            //预收款核销审核
            case "WriteoffPreCostsReceiptsAudit":
                Result = WriteOffAudit(KeyIDs, IsAuditOK, "Proc_HSPR_WriteoffPreCostsReceiptsAudit", Base_ContionString);
                break;
            //营业款核销审核
            case "WriteoffFeesReceiptsAudit":
                // str_RoleCodes holds the IsAuditOK text; it chooses the branch below and is also
                // written as IsAudit into the role-level table.
                string str_RoleCodes = "";
                if (Data.Columns.Contains("IsAuditOK"))
                {
                    str_RoleCodes = dr["IsAuditOK"].ToString();
                }

                // An empty value ends with "false|审核失败" and runs nothing.
                if (str_RoleCodes != "")
                {
                    // When WriteOffRoleCodes is empty, Result stays string.Empty and neither the
                    // procedure nor the update runs.
                    if (!string.IsNullOrEmpty(dr["WriteOffRoleCodes"].ToString()))
                    {
                        // Segments are split on '|', and the first six characters of the first
                        // segment form the role code; "ABCDEF01|GHIJKL02" gives "ABCDEF". That
                        // segment must have at least six characters or Substring throws.
                        string[] ss = dr["WriteOffRoleCodes"].ToString().Split('|');
                        // IndexOf is a substring search over the Bp.LoginRoles text, so the role
                        // code only has to appear somewhere inside it.
                        if (Bp.LoginRoles.IndexOf(ss[0].Substring(0, 6)) > -1)
                        {
                            // For an approval ("1") the result is set to "True" and the procedure
                            // runs only when a single role segment remains. With more segments,
                            // only this role's approval is recorded below.
                            if (str_RoleCodes == "1")
                            {
                                Result = "True";
                                if (ss.Length == 1)
                                {
                                    Result = WriteOffAudit(KeyIDs, IsAuditOK, "Proc_HSPR_WriteoffFeesReceiptsAudit", Base_ContionString);
                                }
                            }
                            else
                            {
                                // Any value other than "1", such as "0", runs the procedure at
                                // once whatever the number of role segments.
                                Result = WriteOffAudit(KeyIDs, IsAuditOK, "Proc_HSPR_WriteoffFeesReceiptsAudit", Base_ContionString);

                            }
                            // Marks the audit-type '16' row for this SourceID and role code;
                            // @SourceID is bound as one value, so IN matches just that single
                            // value.
                            string strSql = "update PMS_Base..Tb_HSPR_AuditCorpCostItemFeesAuditing set AuditUserCode=@AuditUserCode,AuditDate=@AuditDate,IsAudit=@IsAudit where SourceID in(@SourceID) and audittype='16' and rolecode=@RoleCode ";
                            // The role-level update is skipped only when the procedure reported
                            // exactly "False"; "True", including the multi-segment approval case,
                            // lets it run.
                            if (Result != "False")
                            using (System.Data.IDbConnection auditConnection = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr))
                            {
                                // AuditDate is sent as local time formatted text, for example
                                // "yyyy-MM-dd HH:mm:ss", and the update goes through
                                // Bp.LoginSQLConnStr rather than the connection chosen from
                                // FromIndex.
                                auditConnection.Execute(strSql, new
                                {
                                    AuditUserCode = Bp.LoginUserCode.ToString(),
                                    AuditDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    IsAudit = str_RoleCodes,
                                    SourceID = dr["SourceID"].ToString(),
                                    RoleCode = ss[0].Substring(0, 6)
                                });
                            }

                        }
                        else
                        {
                            // Reached when the first six characters of the first segment are not
                            // found in Bp.LoginRoles; nothing is executed.
                            Result = "false|审核失败,没有权限!";
                        }
                    }
                }
                else
                {
                    Result = "false|审核失败";
                }
                break;

            //预付款冲减审核
            case "WriteoffPreCostsOffsetAudit":
                // Unlike the other cases, this procedure also receives the caller's roles and the
                // resolved CommID.
                Result = WriteoffPreCostsOffsetAudit(KeyIDs, IsAuditOK, "Proc_HSPR_WriteoffPreCostsOffsetAudit", Base_ContionString, int_jzcommid);
                break;
            //优抵退费冲减审核
            case "WriteoffWaiversFeeOffsetAudit":
                // UserCode and IsWriteOffID must be columns of the request, or the indexer throws
                // before any gate is checked.
                string userCode = dr["UserCode"].ToString();
                string IsWriteOffID = dr["IsWriteOffID"].ToString();
                // Reuses the str_RoleCodes variable declared in the earlier case, since all switch
                // sections share one scope; it is reassigned here before use.
                str_RoleCodes = "";
                if (Data.Columns.Contains("IsAuditOK"))
                {
                    str_RoleCodes = dr["IsAuditOK"].ToString();
                }

                if (str_RoleCodes != "")
                {
                    // Same gate as the fees-receipts case, but driven by FeesRoleCodes, for
                    // example "ABCDEF01|GHIJKL02" giving role code "ABCDEF".
                    if (!string.IsNullOrEmpty(dr["FeesRoleCodes"].ToString()))
                    {
                        string[] ss = dr["FeesRoleCodes"].ToString().Split('|');
                        if (Bp.LoginRoles.IndexOf(ss[0].Substring(0, 6)) > -1)
                        {
                            if (str_RoleCodes == "1")
                            {
                                Result = "True";
                                if (ss.Length == 1)
                                {
                                    // Uses the six-argument overload, which passes a single KeyID
                                    // together with the IsWriteOffID value.
                                    Result = WriteOffAudit(KeyIDs, IsAuditOK, userCode, IsWriteOffID, "Proc_HSPR_WriteoffWaiversFeeOffsetAudit", Base_ContionString);
                                }
                            }
                            else
                            {
                                Result = WriteOffAudit(KeyIDs, IsAuditOK, userCode, IsWriteOffID, "Proc_HSPR_WriteoffWaiversFeeOffsetAudit", Base_ContionString);

                            }
                            // Marks the audit-type '18' row in Tb_HSPR_OffsetWaivAuditing for this
                            // SourceID and role code.
                            string strSql = "update PMS_Base..Tb_HSPR_OffsetWaivAuditing set AuditUserCode=@AuditUserCode,AuditDate=@AuditDate,IsAudit=@IsAudit where SourceID in(@SourceID) and audittype='18' and rolecode=@RoleCode ";
                            // This update runs whatever Result holds, including "False".
                            using (System.Data.IDbConnection auditConnection = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr))
                            {
                                auditConnection.Execute(strSql, new
                                {
                                    AuditUserCode = Bp.LoginUserCode.ToString(),
                                    AuditDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                    IsAudit = str_RoleCodes,
                                    SourceID = dr["SourceID"].ToString(),
                                    RoleCode = ss[0].Substring(0, 6)
                                });
                            }

                        }
                        else
                        {
                            Result = "false|审核失败,没有权限!";
                        }
                    }
                }
                else
                {
                    Result = "false|审核失败";
                }
                break;

        }
        return Result;
    }


    /// <summary>
    /// 预存款核销审核
    /// </summary>
    /// <param name="Data"></param>
    /// <returns></returns>
    public string GetWriteoffPreCostsReceiptsAuditList(System.Data.DataTable Data)
    {
        // Filters non-deleted view_HSPR_PreCostsReceiptsWriteOff_Filter rows by CommID, optional
        // audit state, auditor and audit date range. It pages with BaseGetData.GetList keyed on
        // IID and returns EasyUI grid JSON. IsAudit, AuditUser, AuditBeginDate, AuditEndDate, page
        // and rows must all be columns of the request.
        System.Data.DataSet ds = new System.Data.DataSet();
        System.Data.DataRow dr = Data.Rows[0];
        string strjzcommid = Bp.LoginCommID;
        string Base_ContionString = Bp.ContionString_Burst_Charge_Main;
        if (dr.Table.Columns.Contains("FromIndex"))
        {
            string strFromIndex = dr["FromIndex"].ToString();
            if (!string.IsNullOrEmpty(strFromIndex))
            {
                strjzcommid = strFromIndex;
                Base_ContionString = Bp.GetBurstConnection(strFromIndex, "Charge", "Main");
            }
        }
        int pageCount, recordCount;
        //定义变量，查询SQL, 搜索SQL
        string strSql = string.Empty, strSql1 = string.Empty;
        System.Text.StringBuilder strWhere = new System.Text.StringBuilder();
        //WHERE字串
        string IsAudit = string.Empty, AuditBeginDate = string.Empty, AuditEndDate = string.Empty, AuditUser = string.Empty;
        //排序字段
        string orderstr = "SubmitterDate";
        //控制用户只能查询当前账套的信息
        strWhere.Append(" AND ISNULL(IsDelete,0)!=1");
        // StrToInt turns CommID into a number, so the value is inlined without quotes, for example
        // " AND CommID =  12".
        strWhere.Append(" AND CommID =  " + AppGlobal.StrToInt(strjzcommid));
        //处理审核标识
        if (!string.IsNullOrEmpty(dr["IsAudit"].ToString()))
        {
            // Any non-empty IsAudit adds the filter; values other than "0" also switch sorting
            // from SubmitterDate to AuditDate.
            strWhere.Append(" AND IsAudit = " + AppGlobal.StrToInt(dr["IsAudit"].ToString()));

            if (dr["IsAudit"].ToString() != "0")
            {
                //排序字段
                orderstr = "AuditDate";
            }

        }

        //处理审核人
        if (!string.IsNullOrEmpty(dr["AuditUser"].ToString()))
        {
            // Matches the auditor name exactly, with embedded quotes doubled to stay inside the
            // literal.
            strWhere.Append(" AND AuditUserName = '" + dr["AuditUser"].ToString().Replace("'", "''") + "'");
        }
        //处理审核时间
        if (!string.IsNullOrEmpty(dr["AuditBeginDate"].ToString()) && !string.IsNullOrEmpty(dr["AuditEndDate"].ToString()))
        {
            // Applied only when both dates are given; the end gets " 23:59:59" appended, so a
            // range from X to Y includes all of day Y.
            strWhere.Append(" AND AuditDate between '" + dr["AuditBeginDate"].ToString().Replace("'", "''") + "' and '" + dr["AuditEndDate"].ToString().Replace("'", "''") + " 23:59:59'");
        }
        // page and rows must be numeric or Convert.ToInt32 throws; the fragment starts with "
        // AND", so BaseGetData is given it for appending to its own condition.
        ds = BaseGetData.GetList(Base_ContionString, out pageCount, out recordCount, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), orderstr, 1, "view_HSPR_PreCostsReceiptsWriteOff_Filter", "IID");
        // Keeps the same WHERE fragment in Bp.LoginExcelSQL, replacing any earlier value.
        Bp.LoginExcelSQL = strWhere.ToString();
        return JSONHelper.ToEasyUiGrid(ds);
    }

    /// <summary>
    /// Builds the same filters as the pre-costs receipts list over
    /// view_HSPR_FeesReceiptsWriteOff_Filter, but pages with BaseGetData.GetListPJ instead of
    /// GetList.
    /// </summary>
    public string GetWriteoffFeesReceiptsAuditList(System.Data.DataTable Data)
    {
        System.Data.DataSet ds = new System.Data.DataSet();
        System.Data.DataRow dr = Data.Rows[0];
        int pageCount, recordCount;
        System.Text.StringBuilder strWhere = new System.Text.StringBuilder();

        string IsAudit = string.Empty, AuditBeginDate = string.Empty, AuditEndDate = string.Empty, AuditUser = string.Empty;

        //排序字段
        string orderstr = "SubmitterDate";

        //控制用户只能查询当前账套的信息
        strWhere.Append(" AND ISNULL(IsDelete,0)!=1");
        string strjzcommid = Bp.LoginCommID;
        string Base_ContionString = Bp.ContionString_Burst_Charge_Main;
        if (dr.Table.Columns.Contains("FromIndex"))
        {
            string strFromIndex = dr["FromIndex"].ToString();
            if (!string.IsNullOrEmpty(strFromIndex))
            {
                strjzcommid = strFromIndex;
                Base_ContionString = Bp.GetBurstConnection(strFromIndex, "Charge", "Main");
            }
        }
        // The CommID filter is added after FromIndex is resolved, so it uses the FromIndex value
        // when one is given.
        strWhere.Append(" AND CommID =  " + AppGlobal.StrToInt(strjzcommid));
        //处理审核标识
        if (!string.IsNullOrEmpty(dr["IsAudit"].ToString()))
        {
            strWhere.Append(" AND IsAudit = " + AppGlobal.StrToInt(dr["IsAudit"].ToString()));
            if(dr["IsAudit"].ToString()!="0")
            {
                //排序字段
                orderstr = "AuditDate";
            }
            
        }
      
        //处理审核人
        if (!string.IsNullOrEmpty(dr["AuditUser"].ToString()))
        {
            strWhere.Append(" AND AuditUserName = '" + dr["AuditUser"].ToString().Replace("'", "''") + "'");
        }
        //处理审核时间
        if (!string.IsNullOrEmpty(dr["AuditBeginDate"].ToString()) && !string.IsNullOrEmpty(dr["AuditEndDate"].ToString()))
        {
            strWhere.Append(" AND AuditDate between '" + dr["AuditBeginDate"].ToString().Replace("'", "''") + "' and '" + dr["AuditEndDate"].ToString().Replace("'", "''") + " 23:59:59'");
        }
        // Same paging arguments as the other lists, with IID as the key column.
        ds = BaseGetData.GetListPJ(Base_ContionString, out pageCount, out recordCount, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), orderstr, 1, "view_HSPR_FeesReceiptsWriteOff_Filter", "IID");
        Bp.LoginExcelSQL = strWhere.ToString();
        return JSONHelper.ToEasyUiGrid(ds);
    }

    /// <summary>
    /// 预付款冲减审核
    /// </summary>
    /// <param name="Data"></param>
    /// <returns></returns>
    public string GetWriteoffPreCostsOffsetAuditList(System.Data.DataTable Data)
    {
        // Lists non-deleted view_HSPR_OffsetPreDetailWriteOff_Filter rows for one CommID, further
        // limited to sources that have an audit row for one of the caller's roles. Each optional
        // filter first checks that its column exists, so missing columns are skipped instead of
        // throwing. page and rows are still required.
        System.Data.DataSet ds = new System.Data.DataSet();
        System.Data.DataRow dr = Data.Rows[0];
        string strjzcommid = Bp.LoginCommID;
        string Base_ContionString = Bp.ContionString_Burst_Charge_Main;
        if (dr.Table.Columns.Contains("FromIndex"))
        {
            string strFromIndex = dr["FromIndex"].ToString();
            if (!string.IsNullOrEmpty(strFromIndex))
            {
                strjzcommid = strFromIndex;
                Base_ContionString = Bp.GetBurstConnection(strFromIndex, "Charge", "Main");
            }
        }
        int pageCount, recordCount;
        //定义变量，查询SQL, 搜索SQL
        string strSql = string.Empty, strSql1 = string.Empty;
        System.Text.StringBuilder strWhere = new System.Text.StringBuilder();
        //WHERE字串
        string IsAudit = string.Empty, AuditBeginDate = string.Empty, AuditEndDate = string.Empty, AuditUser = string.Empty;
        string IID = string.Empty;
        //排序字段
        string orderstr = "SubmitterDate";
        //控制用户只能查询当前账套的信息
        strWhere.Append(" AND ISNULL(IsDelete,0)!=1");
        strWhere.Append(" AND CommID =  " + AppGlobal.StrToInt(strjzcommid));
        //处理审核标识
        if (Data.Columns.Contains("IsAudit") && !string.IsNullOrEmpty(dr["IsAudit"].ToString()))
        {
            strWhere.Append(" AND IsAudit = " + AppGlobal.StrToInt(dr["IsAudit"].ToString()));

            if (dr["IsAudit"].ToString() != "0")
            {
                //排序字段
                orderstr = "AuditDate";
            }

        }

        //处理审核人
        if (Data.Columns.Contains("AuditUser") && !string.IsNullOrEmpty(dr["AuditUser"].ToString()))
        {
            strWhere.Append(" AND AuditUserName = '" + dr["AuditUser"].ToString().Replace("'", "''") + "'");
        }
        //处理审核时间
        if (Data.Columns.Contains("AuditBeginDate") && Data.Columns.Contains("AuditEndDate") && !string.IsNullOrEmpty(dr["AuditBeginDate"].ToString()) && !string.IsNullOrEmpty(dr["AuditEndDate"].ToString()))
        {
            strWhere.Append(" AND AuditDate between '" + dr["AuditBeginDate"].ToString().Replace("'", "''") +"' and '" + dr["AuditEndDate"].ToString().Replace("'", "''")+" 23:59:59'");
        }
        // An optional IID narrows the list to a single record.
        if (Data.Columns.Contains("IID") && !string.IsNullOrEmpty(dr["IID"].ToString()))
        {
            strWhere.Append(" AND IID = '" + dr["IID"].ToString().Replace("'", "''") + "'");
        }
        // Keeps only SourceIDs that have a row in Tb_HSPR_AuditCorpCostItemFeesAuditing whose
        // RoleCode is among the values dbo.funGetSysRoleCode returns for the caller's roles, with
        // quotes removed. GROUP BY lists each SourceID once.
        strWhere.Append(" and (SourceID in (select SourceID from PMS_Base.dbo.Tb_HSPR_AuditCorpCostItemFeesAuditing  as a inner join dbo.funGetSysRoleCode('" + Bp.LoginRoles.Replace("'", "") + "') as b on a.RoleCode = b.value group by SourceID)) ");
        ds = BaseGetData.GetList(Base_ContionString, out pageCount, out recordCount, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), orderstr, 1, "view_HSPR_OffsetPreDetailWriteOff_Filter", "IID");
        Bp.LoginExcelSQL = strWhere.ToString();
        return JSONHelper.ToEasyUiGrid(ds);
    }

    /// <summary>
    /// 优抵退费冲减审核
    /// </summary>
    /// <param name="Data"></param>
    /// <returns></returns>
    public string GetWriteoffWaiversFeeOffsetAuditList(System.Data.DataTable Data)
    {
        // Lists view_HSPR_OffsetWaivDetailWriteOff_Filter, the same view GetAppDetail reads, with
        // the same CommID, audit-state, auditor and date filters as the receipts lists. Unlike the
        // pre-costs offset list, it has no role filter.
        System.Data.DataSet ds = new System.Data.DataSet();
        System.Data.DataRow dr = Data.Rows[0];
        int pageCount, recordCount;
        System.Text.StringBuilder strWhere = new System.Text.StringBuilder();

        string IsAudit = string.Empty, AuditBeginDate = string.Empty, AuditEndDate = string.Empty, AuditUser = string.Empty;

        //排序字段
        string orderstr = "SubmitterDate";

        //控制用户只能查询当前账套的信息
        strWhere.Append(" AND ISNULL(IsDelete,0)!=1");
        string strjzcommid = Bp.LoginCommID;
        string Base_ContionString = Bp.ContionString_Burst_Charge_Main;
        if (dr.Table.Columns.Contains("FromIndex"))
        {
            string strFromIndex = dr["FromIndex"].ToString();
            if (!string.IsNullOrEmpty(strFromIndex))
            {
                strjzcommid = strFromIndex;
                Base_ContionString = Bp.GetBurstConnection(strFromIndex, "Charge", "Main");
            }
        }
        strWhere.Append(" AND CommID =  " + AppGlobal.StrToInt(strjzcommid));
        //处理审核标识
        if (!string.IsNullOrEmpty(dr["IsAudit"].ToString()))
        {
            strWhere.Append(" AND IsAudit = " + AppGlobal.StrToInt(dr["IsAudit"].ToString()));
            if(dr["IsAudit"].ToString()!="0")
            {
                //排序字段
                orderstr = "AuditDate";
            }
        }
      
        //处理审核人
        if (!string.IsNullOrEmpty(dr["AuditUser"].ToString()))
        {
            strWhere.Append(" AND AuditUserName = '" + dr["AuditUser"].ToString().Replace("'", "''") + "'");
        }
        //处理审核时间
        if (!string.IsNullOrEmpty(dr["AuditBeginDate"].ToString()) && !string.IsNullOrEmpty(dr["AuditEndDate"].ToString()))
        {
            strWhere.Append(" AND AuditDate between '" + dr["AuditBeginDate"].ToString().Replace("'", "''") + "' and '" + dr["AuditEndDate"].ToString().Replace("'", "''") + " 23:59:59'");
        }
        // Pages with BaseGetData.GetList keyed on IID, sorted by SubmitterDate or AuditDate as
        // chosen above.
        ds = BaseGetData.GetList(Base_ContionString, out pageCount, out recordCount, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), orderstr, 1, "view_HSPR_OffsetWaivDetailWriteOff_Filter", "IID");
        Bp.LoginExcelSQL = strWhere.ToString();
        return JSONHelper.ToEasyUiGrid(ds);
    }


    /// <summary>
    /// 预付款冲减数据审核  新版
    /// </summary>
    /// <param name="KeyIDs"></param>
    /// <param name="IsAuditOK"></param>
    /// <param name="ProName"></param>
    /// <returns></returns>
    public string WriteoffPreCostsOffsetAudit(string KeyIDs, int IsAuditOK, string ProName, string ContionString_Burst_Charge_Main, int CommID)
    {
        // Runs the named procedure with five inputs plus the @IsAuditSuccess output and maps that
        // output to a string: 0 gives "False" and any other integer gives "True". The procedure
        // must assign the output, since Convert.ToInt32 on DBNull throws InvalidCastException.
        int result;
        string strResult = string.Empty;

        System.Data.SqlClient.SqlParameter[] paras = {
                 new System.Data.SqlClient.SqlParameter("@KeyIDs",System.Data.SqlDbType.NVarChar,2000)
                ,  new System.Data.SqlClient.SqlParameter("@IsAuditOK",System.Data.SqlDbType.Int)
                ,  new System.Data.SqlClient.SqlParameter("@AuditUserCode",System.Data.SqlDbType.VarChar,50)
                ,  new System.Data.SqlClient.SqlParameter("@UserRoles",System.Data.SqlDbType.VarChar,1000)
                ,  new System.Data.SqlClient.SqlParameter("@CommID",System.Data.SqlDbType.Int)
                ,  new System.Data.SqlClient.SqlParameter("@IsAuditSuccess",System.Data.SqlDbType.Int,4, System.Data.ParameterDirection.Output, true, ((byte)(0)), ((byte)(0)),string.Empty, System.Data.DataRowVersion.Default, null)};

        //将值赋给参数
        paras[0].Value = KeyIDs;

        paras[1].Value = IsAuditOK;

        paras[2].Value = Bp.LoginUserCode.ToString();
        // Single quotes are stripped from the role text before it is sent, so "'A','B'" becomes
        // "A,B".
        paras[3].Value = Bp.LoginRoles.Replace("'", "");
        paras[4].Value = CommID;

        DbHelperSQLP helper = new DbHelperSQLP(ContionString_Burst_Charge_Main);
        string procName = ProName;
        System.Data.IDataParameter[] parameters = paras;
        helper.RunProcedure(procName, parameters, out result);
        // Index 5 is the @IsAuditSuccess output, read only after RunProcedure has returned.
        if (Convert.ToInt32(paras[5].Value) == 0)
        {
            strResult = "False";
        }
        else
        {
            strResult = "True";
        }

        return strResult;

    }

    /// <summary>
    /// 审核 
    /// </summary>
    /// <param name="KeyIDs"></param>
    /// <param name="IsAuditOK"></param>
    /// <param name="ProName"></param>
    /// <returns></returns>
    public string WriteOffAudit(string KeyIDs, int IsAuditOK, string ProName, string ContionString_Burst_Charge_Main)
    {
        // Runs the named procedure with KeyIDs, IsAuditOK and the login user code as
        // @AuditUserCode, then maps @IsAuditSuccess to "False" for 0 and "True" otherwise. Both
        // the pre-costs receipts case and the fees receipts case use it.
        int result;
        string strResult = string.Empty;

        System.Data.SqlClient.SqlParameter[] paras = {
                 new System.Data.SqlClient.SqlParameter("@KeyIDs",System.Data.SqlDbType.NVarChar,2000)
                ,  new System.Data.SqlClient.SqlParameter("@IsAuditOK",System.Data.SqlDbType.Int)
                ,  new System.Data.SqlClient.SqlParameter("@AuditUserCode",System.Data.SqlDbType.VarChar,50)
                ,  new System.Data.SqlClient.SqlParameter("@IsAuditSuccess",System.Data.SqlDbType.Int,4, System.Data.ParameterDirection.Output, true, ((byte)(0)), ((byte)(0)),string.Empty, System.Data.DataRowVersion.Default, null)};

        //将值赋给参数
        paras[0].Value = KeyIDs;

        paras[1].Value = IsAuditOK;

        //提交人
        paras[2].Value = Bp.LoginUserCode.ToString();



        DbHelperSQLP helper = new DbHelperSQLP(ContionString_Burst_Charge_Main);
        string procName = ProName;
        System.Data.IDataParameter[] parameters = paras;
        helper.RunProcedure(procName, parameters, out result);
        // The output sits at index 3 in this overload because only three inputs come before it.
        if (Convert.ToInt32(paras[3].Value) == 0)
        {
            strResult = "False";
        }
        else
        {
            strResult = "True";
        }

        return strResult;

    }

    /// <summary>
    /// 审核
    /// </summary>
    /// <param name="KeyID"></param>
    /// <param name="IsAuditOK"></param>
    /// <param name="userCode"></param>
    /// <param name="IsWriteOffID"></param>
    /// <param name="ProName"></param>
    /// <param name="ContionString_Burst_Charge_Main"></param>
    /// <returns></returns>
    public string WriteOffAudit(string KeyID, int IsAuditOK, string userCode, string IsWriteOffID, string ProName, string ContionString_Burst_Charge_Main)
    {
        // Single-key overload for waiver offsets: @KeyID is varchar(50) rather than a KeyIDs list,
        // and @IsWriteOffID (varchar(36)) is passed as well. The output @IsAuditSuccess at index 5
        // is mapped to "False" for 0 and "True" otherwise.
        int result;
        string strResult = string.Empty;

        System.Data.SqlClient.SqlParameter[] paras = {
                 new System.Data.SqlClient.SqlParameter("@KeyID",System.Data.SqlDbType.VarChar,50)
                ,  new System.Data.SqlClient.SqlParameter("@IsAuditOK",System.Data.SqlDbType.Int)
                ,  new System.Data.SqlClient.SqlParameter("@AuditUserCode",System.Data.SqlDbType.VarChar,50)
                ,  new System.Data.SqlClient.SqlParameter("@UserCode",System.Data.SqlDbType.NVarChar,50) 
                  ,  new System.Data.SqlClient.SqlParameter("@IsWriteOffID",System.Data.SqlDbType.VarChar,36) 
                ,  new System.Data.SqlClient.SqlParameter("@IsAuditSuccess",System.Data.SqlDbType.Int,4, System.Data.ParameterDirection.Output, true, ((byte)(0)), ((byte)(0)),string.Empty, System.Data.DataRowVersion.Default, null)};

        //将值赋给参数
        paras[0].Value = KeyID;

        paras[1].Value = IsAuditOK;

        //提交人
        paras[2].Value = Bp.LoginUserCode.ToString();

        //费用申请人
        paras[3].Value = Bp.LoginUserCode.ToString();
        // IsWriteOffID is taken unchanged from the request row read by the DataTable overload of
        // WriteOffAudit.
        paras[4].Value = IsWriteOffID;


        DbHelperSQLP helper = new DbHelperSQLP(ContionString_Burst_Charge_Main);
        string procName = ProName;
        System.Data.IDataParameter[] parameters = paras;
        helper.RunProcedure(procName, parameters, out result);
        // As in the other overloads, the procedure must set @IsAuditSuccess, or converting DBNull
        // throws.
        if (Convert.ToInt32(paras[5].Value) == 0)
        {
            strResult = "False";
        }
        else
        {
            strResult = "True";
        }

        return strResult;

    }

}
}
