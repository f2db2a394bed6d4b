/*
 * Carries out the incident-reply operation named by OpType on the first row of the passed
 * DataTable. Write operations return "true" or "false", and read operations return JSON text.
 * Optional fields are read up front, but only when their column exists, and the search branch
 * turns them into an extra SQL condition fragment for BaseGetData.GetList. Database work goes
 * through VelneRo objects built on Bp.LoginSQLConnStr. The batch branch asks getIncidentByID for
 * each incident's CommID, and LoadReplyBaseInfo condenses an incident's replies into one JSON row;
 * an unrecognised OpType returns an empty string.
 */
using System;
using System.Data;
using System.Text;
using Dapper;
using DapperExtensions;
using BusinessRule;
using DBComTables;
using DBComTables.TELTEVIA;
using Model;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using TWTools;
///<summary>
///报事回复业务功能类
///</summary>
namespace Libraries
{
    public class IncidentReply: PubInfo
    {
        /// <summary>
        /// Overrides PubInfo.Operate and reads only Data.Rows[0], so an empty table throws before
        /// the switch, outside every try/catch. Insert, Edit, batch and delete turn any exception
        /// into "false". LoadReplyBaseInfo, GetReplyImage and search have no catch, so their
        /// exceptions reach the caller.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = "";
            EasyUiTree eui = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow row = Data.Rows[0];

            // Each filter value stays an empty string unless its column exists, and the search
            // branch treats an empty string as no filter.
            string strIncidentNum = "";
            string strTypeID = "";
            string strIncidentID = "";
            string strIncidentPlace = "";
            string strIncidentMan = "";
            string strIncidentMode = "";
            string strTouSu = "";
            string strDrFees = "";
            string strReplyMemo = "";

            if (Data.Columns.Contains("IncidentID"))
            {
                strIncidentID = row["IncidentID"].ToString();
            }
            if (Data.Columns.Contains("IncidentNum"))
            {
                strIncidentNum = row["IncidentNum"].ToString();
            }
            if (Data.Columns.Contains("TypeID"))
            {
                strTypeID = row["TypeID"].ToString();
            }
            if (Data.Columns.Contains("IncidentPlace"))
            {
                strIncidentPlace = row["IncidentPlace"].ToString();
            }
            if (Data.Columns.Contains("IncidentMan"))
            {
                strIncidentMan = row["IncidentMan"].ToString();
            }
            if (Data.Columns.Contains("IncidentMode"))
            {
                strIncidentMode = row["IncidentMode"].ToString();
            }
            if (Data.Columns.Contains("TouSu"))
            {
                strTouSu = row["TouSu"].ToString();
            }
            if (Data.Columns.Contains("DrFees"))
            {
                strDrFees = row["DrFees"].ToString();
            }
            if (Data.Columns.Contains("ReplyMemo"))
            {
                strReplyMemo = row["ReplyMemo"].ToString();
            }

            switch (OpType)
            {
                case "Insert":
                    try
                    {
                        // BaseModel.ToModel turns the row into a TbHSPRIncidentReply. CommID and
                        // IsDelete are then overwritten with the login community and 0, whatever
                        // the row held.
                        var model = BaseModel<TbHSPRIncidentReply>.ToModel(row);
                        model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                        model.IsDelete = 0;
                        // The insert returns the new reply id, which the memo call needs. Because
                        // the memo is written by a second call, a throw there leaves the reply
                        // already inserted while the result is "false".
                        long id = new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentReply_Insert(ref model);
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentReply_UpdateMemo(id, strReplyMemo);
                        strResult = "true";
                    }
                    catch
                    {
                        strResult = "false";
                    }

                    break;
                case "Edit":
                    try
                    {
                        var model = BaseModel<TbHSPRIncidentReply>.ToModel(row);
                        model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                        model.IsDelete = 0;
                        // Three calls run in this order: the general update, the result update,
                        // then the memo keyed by model.IID. The row must therefore carry the
                        // reply's IID for the memo to reach that reply.
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentReply_Update(ref model);
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentReply_ResultUpdate(ref model);
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentReply_UpdateMemo(model.IID, strReplyMemo);

                        strResult = "true";
                    }
                    catch
                    {

                        strResult = "false";
                    }
                    break;
                case "batch":
                    {
                        try
                        {
                            // Incidents is a '|'-separated list of incident IDs with empty pieces
                            // dropped, so "12||15|" yields 12 and 15. Each ID gets its own reply
                            // built from the same RepType, ReplyContent, ServiceQuality and
                            // ReplyWay columns; if any of these is missing, the whole batch
                            // returns "false".
                            string[] Incidents = row["Incidents"].ToString().Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string IID in Incidents)
                            {
                                var re = new TbHSPRIncidentReply();
                                re.ReplyType = row["RepType"].ToString();
                                // CommID comes from the incident's own record, not from the login.
                                // An unmatched ID leaves getIncidentByID with no rows, Rows[0]
                                // throws, and the batch stops with "false" while replies for
                                // earlier IDs stay inserted.
                                re.CommID = AppGlobal.StrToInt(getIncidentByID(IID).Rows[0]["CommID"].ToString());
                                re.IncidentID = AppGlobal.StrToLong(IID);
                                re.ReplyMan = Bp.LoginUserName;
                                // The reply time is the server's local clock written as text, and
                                // the reply man is the logged-in user name.
                                re.ReplyDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                re.ReplyContent = row["ReplyContent"].ToString();
                                re.ServiceQuality = row["ServiceQuality"].ToString();
                                re.IsDelete = 0;
                                re.ReplyWay = row["ReplyWay"].ToString();
                                // ReplyResult is optional here and defaults to 0 when the column
                                // is missing.
                                re.ReplyResult = row.Table.Columns.Contains("ReplyResult") ? AppGlobal.StrToInt(row["ReplyResult"].ToString()) : 0;
                                // Unlike the single Insert branch, no memo is written for batch
                                // replies.
                                new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentReply_Insert(ref re);
                            }
                            strResult = "true";
                        }
                        catch
                        {
                            strResult = "false";
                        }

                    }
                    break;
                case "delete":
                    try
                    {
                        // Without an IID column, strIID stays empty and is still passed through
                        // AppGlobal.StrToLong to the delete call.
                        string strIID = string.Empty;
                        if (Data.Columns.Contains("IID"))
                        {
                            strIID = row["IID"].ToString();
                        }
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentReply_Delete(AppGlobal.StrToLong(strIID));

                        strResult = "true";
                    }
                    catch
                    {
                        strResult = "false";
                    }
                    break;
                case "LoadReplyBaseInfo":
                    // IncidentID is read straight from the row, so a missing column throws here
                    // instead of falling back to the empty default.
                    strResult = LoadReplyBaseInfo(row["IncidentID"].ToString());
                    break;
                case "GetReplyImage":
                    


                        // No try/catch guards this branch. The filter picks the incident's
                        // attachment rows named '报事关闭图片', and the ID is parsed to a number before
                        // it goes into the SQL text.
                        String strifilerr = "";
                        strifilerr = "  IncidentID =" + AppGlobal.StrToLong(strIncidentID) + " AND AdjunctName='报事关闭图片' ";
                        DataTable dtAccepripath = new VelneRo(Bp.LoginSQLConnStr).GetIncidentImage(strifilerr);
                        if (dtAccepripath != null && dtAccepripath.Rows.Count > 0)
                        {
                            // Only the first attachment row is used, and its parts are joined with
                            // no separator. For example, path "/upload/", code "A1" and extension
                            // ".jpg" give "/upload/A1.jpg", so FilPath must end with a separator
                            // and FileExName must include the dot.
                            string Code = dtAccepripath.Rows[0]["AdjunctCode"].ToString();
                            string path = dtAccepripath.Rows[0]["FilPath"].ToString();
                            string exName = dtAccepripath.Rows[0]["FileExName"].ToString();

                            strResult = path + Code + exName;//返回 路径+Code+后缀名 的字符串
                        }
                        else
                        {
                            strResult = "false";
                        }
                	break;
                case "search":
                    {
                        StringBuilder sql = new StringBuilder();
                        // The default fragment keeps undeleted rows with DealState 1, IsClose 1
                        // and DrClass 1. It stays in use for search types 2 to 4, for unknown
                        // types, and when SearchType is absent or empty.
                        sql.Append("  and IsDelete = 0 and DealState = 1 and IsClose=1  and DrClass=1 ");
                        int intSearch = 1;
                        string strSearchType = "1"; // 1= 今日投诉  2=未回访 3=满意 4 不满意 
                        // These three values go to BaseGetData.GetList. Only search type 1 changes
                        // them, switching to Tb_HSPR_IncidentAcceptEx sorted by ID.
                        string sortby = "IncidentID";
                        string viewname = "view_HSPR_IncidentProcessing_Filter";
                        string sortkey = "CloseTime";
                        if (Data.Columns.Contains("SearchType") && !string.IsNullOrEmpty(row["SearchType"].ToString()))
                        {
                            strSearchType = row["SearchType"].ToString();
                            switch (strSearchType)
                            {
                                case "1": //今日未回访
                                    sql = new StringBuilder();
                                    // Type 1 throws away the default fragment. Style 120 cut to 10
                                    // characters yields the yyyy-mm-dd date, so CloseTime must
                                    // fall between 00:00:00 and 23:59:59 of the previous day.
                                    // After UNION ALL, every undeleted Tb_HSPR_IncidentAcceptEx
                                    // row with ReplyWay '继续跟进' is added whatever its date. Text
                                    // placed before this fragment limits the first SELECT and text
                                    // appended after it limits the second, which is why each
                                    // filter below wraps sql on both sides for this type.
                                    sql.Append(@" AND IsDelete =0 AND CloseTime>=(convert(varchar(10),DATEADD(DAY,-1,GETDATE()),120)+' 00:00:00') AND CloseTime<= (convert(varchar(10), DATEADD(DAY, -1, GETDATE()), 120) + ' 23:59:59') AND ISNULL( ReplyWay ,'') !='继续跟进' 
                                        UNION ALL 
                                        SELECT * FROM Tb_HSPR_IncidentAcceptEx WHERE IsDelete =0 AND ReplyWay='继续跟进'");
                                    viewname = "Tb_HSPR_IncidentAcceptEx";
                                    sortkey = "ID";
                                    break;
                                case "2":   //未回访记录
                                    // Types 2 to 4 append to the default fragment and all require
                                    // a ReplyDate. Type 2 keeps ReplyResult 0, while types 3 and 4
                                    // need ReplyResult 1 and split rows by the listed
                                    // ServiceQuality values.
                                    sql.Append("  AND (ReplyDate IS NOT NULL ) AND ReplyResult = 0 ");
                                    break;
                                case "3":   //满意记录
                                    sql.Append("  AND (ReplyDate IS NOT NULL ) AND (ReplyResult = 1 AND (ServiceQuality = '非常满意' or  ServiceQuality = '满意' or ServiceQuality = '一般' or ServiceQuality = '无效评价' )) ");
                                    break;
                                case "4":   //不满意记录
                                    sql.Append("  AND (ReplyDate IS NOT NULL ) AND (ReplyResult = 1 AND  (ServiceQuality = '非常不满意' or ServiceQuality = '不满意' ) ) ");
                                    break;
                            }
                        }

                        // When SearchType is absent, strSearchType keeps "1" while sql keeps the
                        // default fragment, so each filter is added both before and after it; the
                        // repeated AND conditions select the same rows. TouSu goes through
                        // int.Parse, so a non-numeric value throws out of this uncaught branch.
                        if (strTouSu != "")
                        {
                            if (strSearchType == "1")
                            {
                              sql = new StringBuilder (" and IsTouSu =" + int.Parse(strTouSu)+sql+" and IsTouSu =" + int.Parse(strTouSu));
                            }else
                            {
                                sql.Append(" and IsTouSu =" + int.Parse(strTouSu));
                            }
                        }
                        if (strDrFees != "")
                        {
                            // DrFees "1" keeps rows whose DueAmount is nonzero, and "0" keeps rows
                            // where it is zero or null; any other value adds nothing.
                            if (strDrFees == "1")
                            {
                                if (strSearchType == "1")
                                {
                                    sql = new StringBuilder(" and isnull(DueAmount,0) <> 0 " + sql + " and isnull(DueAmount,0) <> 0");
                                }
                                else
                                {
                                    sql.Append(" and isnull(DueAmount,0) <> 0 ");
                                }
                            }
                            if (strDrFees == "0")
                            {
                                if (strSearchType == "1")
                                {
                                    sql = new StringBuilder(" and isnull(DueAmount,0) = 0 " + sql + " and isnull(DueAmount,0) = 0");
                                }
                                else
                                {
                                    sql.Append(" and isnull(DueAmount,0) = 0 ");
                                }
                            }
                        }
                        // When the login community converts to 0, no CommID condition is added.
                        int commid = AppGlobal.StrToInt(Bp.LoginCommID);
                        if(commid!=0){
                            if (strSearchType == "1")
                            {
                                sql = new StringBuilder(" And CommID = " + commid + " " + sql + " And CommID = " + commid + " ");
                            }
                            else
                            {
                                sql.Append(" And CommID = " + commid + " ");
                            }
                        }
                        if (strTypeID != "")
                        {
                            //支持多个类型查询
                            string[] strTypeArray = strTypeID.Replace("'", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                            // Quotes are removed and each comma-separated code becomes a substring
                            // match joined by OR, so "01,'02'" gives " TypeCode like '%01%' OR
                            // TypeCode like '%02%'". Blank entries are skipped, but kept entries
                            // are used untrimmed, so " 02" keeps its leading space.
                            string sqlTypeIds = "";
                            for (int i = 0; i < strTypeArray.Length; i++)
                            {
                                if (strTypeArray[i].Trim() != "")
                                {
                                    if (sqlTypeIds == "")
                                    {
                                        sqlTypeIds += " TypeCode like '%" + strTypeArray[i] + "%'";
                                    }
                                    else
                                    {
                                        sqlTypeIds += " OR TypeCode like '%" + strTypeArray[i] + "%'";
                                    }
                                }
                            }
                            if (sqlTypeIds != "")
                            {
                                if (strSearchType == "1")
                                {
                                    sql = new StringBuilder(" and (" + sqlTypeIds + ")" + sql + " and (" + sqlTypeIds + ") ");
                                }
                                else
                                {
                                    sql.Append(" and (" + sqlTypeIds + ") ");
                                }
                            }
                        }
                        if (strIncidentMode != "")
                        {
                            if (strSearchType == "1")
                            {
                                // Single quotes are doubled before the value goes into the SQL
                                // literal. IncidentMode and IncidentPlace must match exactly,
                                // while IncidentNum below is a prefix match.
                                sql = new StringBuilder(" and IncidentMode ='" + strIncidentMode.Replace("'", "''") + "' " + sql + " and IncidentMode ='" + strIncidentMode.Replace("'", "''") + "' ");
                            }
                            else
                            {
                                sql.Append(" and IncidentMode ='" + strIncidentMode.Replace("'", "''") + "' ");
                            }
                        }
                        if (strIncidentPlace != "")
                        {
                            if (strSearchType == "1")
                            {
                                sql = new StringBuilder(" and IncidentPlace = '" + strIncidentPlace.Replace("'", "''") + "' " + sql + " and IncidentPlace = '" + strIncidentPlace.Replace("'", "''") + "' ");
                            }
                            else
                            {
                                sql.Append(" and IncidentPlace = '" + strIncidentPlace.Replace("'", "''") + "' ");
                            }
                        }
                        if (strIncidentNum != "")
                        {
                            if (strSearchType == "1")
                            {
                                sql = new StringBuilder(" and IncidentNum  like '" + strIncidentNum.Replace("'", "''") + "%' " + sql + " and IncidentNum  like '" + strIncidentNum.Replace("'", "''") + "%' ");
                            }
                            else
                            {
                                sql.Append(" and IncidentNum  like '" + strIncidentNum.Replace("'", "''") + "%' ");
                            }
                        }

                        int pageCount = 0, recordCount = 0;
                        // The page and rows columns must be present and numeric, and the EasyUI
                        // grid JSON of the chosen page is the result.
                        ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sql.ToString(),
                            Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), sortkey, intSearch, viewname, sortby);
                        strResult = JSONHelper.ToEasyUiGrid(ds);
                    }
                    break;
            }
            return strResult;
        }

        /// <summary>
        /// Looks up one incident record by asking GetList for page 1 with one row from
        /// Tb_HSPR_IncidentAccept. An empty ID adds no condition, so the row returned is simply the
        /// first one GetList yields; an unmatched ID gives a table with no rows.
        /// </summary>
        private DataTable getIncidentByID(string IncidentID)
        {
            int pageCount = 0, recordCount = 0;
            int intSearch = 1;
            //设置默认页为第一页，记录数为1条
            int pageindex = 1;
            int pagerows = 1;
            string strSearch = string.Empty;
            if (!string.IsNullOrEmpty(IncidentID))
            {
                strSearch += " AND IncidentID = " + AppGlobal.StrToLong(IncidentID);
            }
            DataTable dt = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSearch.ToString(),
                pageindex, pagerows, "IncidentID", 0, "Tb_HSPR_IncidentAccept", "IncidentID").Tables[0];
            return dt;
        }

        /// <summary>
        /// Builds a one-row summary of an incident's replies. IsReplyStatus is "是" when any
        /// undeleted reply exists, FirstReplyDate is the earliest ReplyDate, and ReplyResult and
        /// ReplyContent come from the latest reply; with no replies the row holds "否" and three
        /// empty strings.
        /// </summary>
        private string LoadReplyBaseInfo(string IncidentID)
        {
            string strResult = string.Empty;
            string strIsReplyStatus = "否";
            string strFirstReplyDate = string.Empty;
            string strReplyResult = string.Empty;
            string strReplyContent = string.Empty;

            TbHSPRIncidentReply m = new TbHSPRIncidentReply();
            // The ID is parsed to a number before it enters the filter text.
            m.SQLEx = string.Format(" AND IncidentID = {0} AND IsDelete = 0 ", AppGlobal.StrToLong(IncidentID));//条件为投诉编号以及未删除
            using (DataTable dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentReply_Filter(ref m))
            {
                if (dt.Rows.Count > 0)//说明已创建有回访
                {
                    strIsReplyStatus = "是";
                    // Rows are ordered by ReplyDate converted to DateTime, so an empty or
                    // unparsable ReplyDate throws. The sort is stable, so among equal dates the
                    // first row in filter order wins, both here and in the descending sort below.
                    using (DataTable dtStart = dt.AsEnumerable().OrderBy(o => Convert.ToDateTime(o["ReplyDate"].ToString())).CopyToDataTable())//得到最早一次回访
                    {
                        strFirstReplyDate = dtStart.Rows[0]["ReplyDate"].ToString();
                    }
                    using (DataTable dtEnd = dt.AsEnumerable().OrderByDescending(o => Convert.ToDateTime(o["ReplyDate"].ToString())).CopyToDataTable())//得到最近一次回访
                    {
                        // An empty ReplyResult or "1" counts as "成功回访", and any other value, such
                        // as "0", gives "不成功回访".
                        strReplyResult = (!string.IsNullOrEmpty(dtEnd.Rows[0]["ReplyResult"].ToString()) && dtEnd.Rows[0]["ReplyResult"].ToString() != "1") ? "不成功回访" : "成功回访";
                        strReplyContent = dtEnd.Rows[0]["ReplyContent"].ToString();
                    }
                }
                else//说明未创建有回访
                {
                    strIsReplyStatus = "否";
                }
            }
            using (DataTable newTbale = new DataTable())
            {
                // The columns are added without a type, so each holds a string, and the table is
                // disposed only after FromDataTable has produced the JSON.
                newTbale.Columns.Add("IsReplyStatus");
                newTbale.Columns.Add("FirstReplyDate");
                newTbale.Columns.Add("ReplyResult");
                newTbale.Columns.Add("ReplyContent");
                DataRow row = newTbale.NewRow();
                row["FirstReplyDate"] = strFirstReplyDate;
                row["IsReplyStatus"] = strIsReplyStatus;
                row["ReplyResult"] = strReplyResult;
                row["ReplyContent"] = strReplyContent;
                newTbale.Rows.Add(row);
                strResult = JSONHelper.FromDataTable(newTbale);
            }
            return strResult;
        }
    }
}
