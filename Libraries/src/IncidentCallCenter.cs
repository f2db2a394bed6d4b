/*
 * Dispatches call-center incident commands: Operate maps a command string to a private handler,
 * which reads its inputs from the first row of a DataTable and returns text. That text is mostly
 * an EasyUI grid or JSON, "true"/"false", or a "true|..." pair. Lookups build a SQL filter
 * fragment, escaping text with SqlStr and ID lists with SqlIdList, and page it through
 * BaseGetData.GetList; writes go through BusinessRule.VelneRo, Dapper stored procedures or
 * DapperExtensions. The call statistics report needs three calls in order: start the task, poll
 * its progress, then load the rows. Bp supplies the login connection, user and corp, and holds
 * LoginExcelSQL, which two searches overwrite.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Dapper;
using DapperExtensions;

namespace Libraries
{
    /// <summary>
    /// 事件处理
    /// </summary>
    public class IncidentCallCenter : PubInfo
    {
        
        /// <summary>
        /// 业务逻辑调用
        /// </summary>
        /// <param name="OpType">方法类型</param>
        /// <param name="Attribute">参数描述（Json格式）</param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Attribute)
        {
            string Result = string.Empty;
            switch (OpType)
            {
                case "search":     //查询
                    Result = Search(Attribute);
                    break;

                case "CustSearch":       //查询房号信息
                    Result = CustSearch(Attribute);
                    break;
                case "CallPhone":  //查询是否有权限拨打电话
                    Result = CallPhone(Attribute);
                    break;
                case "MemberSearch":     //查询住户信息
                    Result = MemberSearch(Attribute);
                    break;
                case "UpdateCustTele":   //更新房屋联系方式
                    Result = UpdateCustTele(Attribute);
                    break;
                case "GetIncidentNum":   //刷新当日的报修编号
                    Result = GetIncidentNum(Attribute);
                    break;
                case "GetRegionalPlace":     //获取地点
                    Result = GetRegionalPlace(Attribute);
                    break;
                case "IncidentReplySearch": //查询
                    Result = IncidentReplySearch(Attribute);
                    break;
                case "InsertIncidentReply":  //新增
                    Result = InsertIncidentReply(Attribute);
                    break;
                case "BackIncident":      //改派
                    Result = BackIncident(Attribute);
                    break;
                case "GetIncidentInfo":   //查询事件信息
                    Result = GetIncidentInfo(Attribute);
                    break;
                case "NoticeSearch": //查询挂牌通告
                    Result = NoticeSearch(Attribute);
                    break;
                case "GetUrgentNotice":  //查询紧急通告
                    Result = GetUrgentNotice(Attribute);
                    break;
                case "IncidentNewAccept":    //新增事件
                    Result = IncidentNewAccept(Attribute);
                    break;

                case "SelectReplyList":  //查询回复记录
                    Result = SelectReplyList(Attribute);
                    break;
                case "SelectReplyBackList":  //查询回复取消记录
                    Result = SelectReplyBackList(Attribute);
                    break;
                case "SelectCloseBackList":  //查询取消归档/结案记录
                    Result = SelectCloseBackList(Attribute);
                    break;
                case "SelectTransmitList":   //查询传送记录
                    Result = SelectTransmitList(Attribute);
                    break;
                case "SelectForwardList":    //查询 转交记录
                    Result = SelectForwardList(Attribute);
                    break;
                // The command name "WYorDC" is routed to GetContSubDate, so the command and the
                // handler go by different names.
                case "WYorDC":       //获取合同到期时间
                    Result = GetContSubDate(Attribute);
                    break;

                case "IncidentVerbalSearch":     //查询口派事件
                    Result = IncidentVerbalSearch(Attribute);
                    break;
                case "InCommingTelephoneADD":     //记录来电信息（添加）
                    Result = InCommingTelephoneADD(Attribute);
                    break;
                case "InCommingTelephoneUpdate":     //记录来电信息（修改）
                    Result = InCommingTelephoneUpdate(Attribute);
                    break;
                case "InCommingTelephoneSearch":    //查找来电信息
                    Result = InCommingTelephoneSearch(Attribute);
                    break;
                case "InCommingTelStaticLoadData":    //查找来电统计报表
                    Result = InCommingTelStaticLoadData(Attribute);
                    break;
                case "InCommingTelStaticStartTask":      //启动来电统计报表TASK
                    Result = InCommingTelStaticStartTask(Attribute);
                    break;
                case "InCommingTelStaticTakeProgress":      //取得来电统计报表TASK进度信息
                    Result = InCommingTelStaticTakeProgress(Attribute);
                    break;
                case "LoadParkInfo":            //查询车辆信息
                    Result = LoadParkInfo(Attribute);
                    break;
            }

            // An OpType that matches no case leaves Result empty, so callers get "" for an unknown
            // command instead of an exception. Every case passes the whole DataTable on, and the
            // handlers read only its first row.
            return Result;
        }

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        private static string SqlStr(string value)
        {
            // Doubles every single quote so the value can sit inside a '...' literal, and turns
            // null into "". For example O'Neil becomes O''Neil. The % and _ characters are left
            // alone, so a value used after LIKE keeps its wildcard meaning.
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// SQL编号列表过滤
        /// </summary>
        private static string SqlIdList(string value)
        {
            // Keeps only digits, commas and spaces, so the result can go inside IN(...) or a bare
            // numeric comparison. Example: "12, 3a;4" loses the a and the semicolon and becomes
            // "12, 34", which joins the last two digits into one number. Null, or text with none
            // of these characters, gives "".
            return new string((value ?? "").Where(ch => char.IsDigit(ch) || ch == ',' || ch == ' ').ToArray());
        }

        /// <summary>
        /// 查询车辆信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadParkInfo(DataTable Data)
        {
            string Result = string.Empty;
            EasyUiTree easyui = new EasyUiTree();
            DataSet ds = new DataSet();
            int pageCount = 0;
            int dataCount = 0;
            // Rows[0] is read without a check, so an empty table throws here. This handler has no
            // try block, so the exception reaches whoever called Operate.
            DataRow dr = Data.Rows[0];
            StringBuilder sbWhere = new StringBuilder();

            string commIDs = "";

            if (Data.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(dr["CommIDs"].ToString()))
            {
                commIDs = dr["CommIDs"].ToString();
            }

            // Soft-deleted parking rows are always excluded. The CommID list is added only when
            // CommIDs is present and non-empty; without it, rows from every community come back.
            sbWhere.Append(string.Format(" AND IsDelete = 0  "));
            if (commIDs != "")
            {
                sbWhere.Append(" AND CommID in(" + SqlIdList(commIDs) + ") ");
            }

            // Page number and page size come from the request's page and rows columns, and a
            // missing column or non-numeric text makes Convert.ToInt32 throw. The list is keyed
            // and ordered by ParkID with direction flag 1 on view_HSPR_ParkingSel_Filter.
            ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out dataCount, sbWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ParkID", 1, "view_HSPR_ParkingSel_Filter", "ParkID");

            Result = JSONHelper.ToEasyUiGrid(ds);
            return Result;
        }

        /// <summary>
        /// 拨打电话记录
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string CallPhone(DataTable Data)
        {
            string Result = string.Empty;
            // Data is not read at all. The filter uses only the logged-in corp ID and user code,
            // so the result is the current user's HSPR_TelCall_Filter rows whatever the request
            // contains.
            string swhere = string.Format(" and CorpID = {0} and UserCode = '{1}' ", Bp.LoginCorpID, Bp.LoginUserCode);
            BusinessRule.VelneRo RuleVelneRo = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
            DataTable dt = RuleVelneRo.HSPR_TelCall_Filter(swhere);
            Result = JSONHelper.DataTableToEasyUiJson(dt);
            return Result;
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Search(DataTable Data)
        {
            string Result = string.Empty;
            EasyUiTree easyui = new EasyUiTree();
            DataSet ds = new DataSet();
            int pageCount = 0;
            int dataCount = 0;
            DataRow dr = Data.Rows[0];
            StringBuilder sbWhere = new StringBuilder();
            string hiIncidentPlace = "";
            string CommIds = "";
            if (Data.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(dr["CommIDs"].ToString()))
            {
                CommIds = dr["CommIDs"].ToString();
            }
            //录报修时提交当前的项目
            if (Data.Columns.Contains("IsSearch"))
            {
                if (dr["IsSearch"].ToString() != "0" && CommIds != "")
                {
                    sbWhere.Append(string.Format(" and CommID={0}", SqlIdList(CommIds)));
                }
            }
            if (Data.Columns.Contains("hiIncidentPlace") && !string.IsNullOrEmpty(dr["hiIncidentPlace"].ToString()))
            {
                hiIncidentPlace = dr["hiIncidentPlace"].ToString();
                // A hiIncidentPlace of "1" selects indoor (户内) incidents tied to the given CustID;
                // with no CustID the filter becomes CustID = -1, which matches only rows stored
                // with that ID. Any other non-empty value selects public-area (公区) incidents,
                // narrowed by phone only when tphone is supplied. An absent or empty
                // hiIncidentPlace adds neither branch.
                if (hiIncidentPlace == "1")
                {
                    sbWhere.Append(string.Format(" and IncidentPlace='户内'"));
                    if (Data.Columns.Contains("CustID") && !string.IsNullOrEmpty(dr["CustID"].ToString()))
                    {
                        // The text goes through AppGlobal.StrToLong before it is formatted in, so
                        // it is written as a number without quotes.
                        sbWhere.Append(string.Format(" AND  CustID = {0} ", AppGlobal.StrToLong(dr["CustID"].ToString())));
                    }
                    else
                    {
                        sbWhere.Append(" AND  CustID = -1 ");
                    }
                }
                else
                {
                    sbWhere.Append(string.Format(" and IncidentPlace='公区'"));
                    if (Data.Columns.Contains("tphone") && !string.IsNullOrEmpty(dr["tphone"].ToString()))
                    {
                        sbWhere.Append(string.Format(" AND  Phone = '{0}' ", SqlStr(dr["tphone"].ToString())));
                    }
                }
            }

            if (Data.Columns.Contains("IncidentNums") && !string.IsNullOrEmpty(dr["IncidentNums"].ToString()))
            {
                // LIKE with % on both sides finds partial incident numbers. SqlStr only doubles
                // quotes, so any % or _ typed by the user still acts as a wildcard.
                sbWhere.Append(string.Format(" and IncidentNum like'%{0}%'", SqlStr(dr["IncidentNums"].ToString())));
            }

            string strIncidentDate = string.Empty;
            DateTime dtNow = DateTime.Now;
            // Results cover only the last three months. AddMonths(-3) steps back three calendar
            // months and clamps to the last day of a shorter month. The format string then
            // replaces the time of day with 00:00:00, so the window opens at midnight of that day,
            // not at the current hour.
            dtNow = dtNow.AddMonths(-3);
            strIncidentDate = dtNow.ToString("yyyy-MM-dd 00:00:00");

            sbWhere.Append(string.Format(" AND IsDelete = 0 AND IncidentDate >= '{0}' ", strIncidentDate));

            // Uses the same paging as the other grids, over view_HSPR_TorroTix_Search_Filter keyed
            // by IncidentID; IncidentVerbalSearch and GetIncidentInfo read the same view.
            ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out dataCount, sbWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IncidentID", 1, "view_HSPR_TorroTix_Search_Filter", "IncidentID");

            Result = JSONHelper.ToEasyUiGrid(ds);
            return Result;
        }

        /// <summary>
        /// 查询客户信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string CustSearch(DataTable Data)
        {
            string Result = string.Empty;
            int pageCount = 0;
            int dataCount = 0;
            DataRow dr = Data.Rows[0];
            StringBuilder sbWhere = new StringBuilder();
            // Filters accumulate with AND, and each optional one is added only when its column
            // exists and its value is non-empty. A request carrying only page and rows therefore
            // returns every non-deleted telephone row.
            sbWhere.Append(" AND IsDelete = 0");

            if (Data.Columns.Contains("inputTelephone") && !string.IsNullOrEmpty(dr["inputTelephone"].ToString()))
            {
                // Telephone goes through AppGlobal.ChkStr, names through SqlStr and RoomSign
                // through AppGlobal.ToWildcard, so the three kinds of text are prepared by
                // different helpers. Each is trimmed first.
                sbWhere.Append(string.Format(" AND Telephone like '%{0}%' ", AppGlobal.ChkStr(dr["inputTelephone"].ToString().Trim())));
            }
            if (Data.Columns.Contains("PayerName") && !string.IsNullOrEmpty(dr["PayerName"].ToString()))
            {
                sbWhere.Append(string.Format(" AND TelName LIKE '%{0}%' ", SqlStr(dr["PayerName"].ToString().Trim())));
            }
            DataSet ds;
            if (Data.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(dr["CommIDs"].ToString()))
            {
                // The IDs become an OR chain opened by the always-false 1 <> 1, so each ID can be
                // appended with a leading OR without treating the first one specially. Example:
                // CommIDs "5,,7" splits into 5 and 7, because empty pieces are dropped, and yields
                // " AND (1 <> 1  OR CommID = 5  OR CommID = 7  ) ". A value of only commas
                // produces no pieces and adds no filter.
                string[] CommIDsArr = dr["CommIDs"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (CommIDsArr.Length > 0)
                {
                    sbWhere.Append(string.Format(" AND (1 <> 1 ", dr["CommIDs"].ToString().Trim()));
                    foreach (var s in CommIDsArr)
                    {
                        sbWhere.Append(string.Format(" OR CommID = {0} ", AppGlobal.StrToLong(s.Trim())));
                    }
                    sbWhere.Append(" ) ");
                }
            }
            if (Data.Columns.Contains("CustName") && !string.IsNullOrEmpty(dr["CustName"].ToString()))
            {
                sbWhere.Append(string.Format(" AND CustName LIKE '%{0}%' ", SqlStr(dr["CustName"].ToString().Trim())));
            }
            if (Data.Columns.Contains("RoomSign") && !string.IsNullOrEmpty(dr["RoomSign"].ToString()))
            {
                sbWhere.Append(string.Format(" AND Roomsign LIKE '%{0}%' ", AppGlobal.ToWildcard(dr["RoomSign"].ToString().Trim())));
                // The cusIsDelete=0 condition is added only together with a RoomSign filter, so
                // customer deletion status is ignored on every other path.
                sbWhere.Append(" and   cusIsDelete=0");
            }

            if (Data.Columns.Contains("RoomSignID") && !string.IsNullOrEmpty(dr["RoomSignID"].ToString()))
            {
                sbWhere.Append(string.Format(" AND RoomID = {0} ", AppGlobal.StrToLong(dr["RoomSignID"].ToString().Trim())));
            }

            // Rows are keyed and sorted by TelID on view_HSPR_Telephone_HJZX_Filter.
            ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out dataCount, sbWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "TelID", 1, "view_HSPR_Telephone_HJZX_Filter", "TelID");

            Result = JSONHelper.ToEasyUiGrid(ds);
            return Result;
        }
        /// <summary>
        /// 查询回复记录
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SelectReplyList(DataTable Data)
        {
            string Result = "";
            try
            {
                // The history queries below share one shape. The IncidentID is turned into a
                // number with StrToLong; a missing or blank value passes "" to it. Only the first
                // result table is serialized. Any exception, including a missing page or rows
                // column, is returned as the text 出现错误 followed by the exception details instead
                // of being thrown.
                DataRow dr = Data.Rows[0];
                string IncidentId = "";
                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(dr["IncidentID"].ToString()))
                {
                    IncidentId = dr["IncidentID"].ToString();
                }
                string swhere = " AND IncidentID=" + AppGlobal.StrToLong(IncidentId);
                int PageCount = 0;
                int DataCount = 0;
                // Reply history comes from Tb_HSPR_IncidentReply, keyed by IID and ordered by
                // ReplyDate.
                DataSet Condition_ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out DataCount, swhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ReplyDate", 1, "Tb_HSPR_IncidentReply", "IID");
                Result = JSONHelper.DataTableToEasyUiJson(Condition_ds.Tables[0]);
            }
            catch (Exception ex)
            {
                Result = "出现错误" + ex.ToString();
            }
            return Result;
        }
        /// <summary>
        /// 查询回复取消记录
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SelectReplyBackList(DataTable Data)
        {
            string Result = "";
            try
            {
                DataRow dr = Data.Rows[0];
                string IncidentId = "";
                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(dr["IncidentID"].ToString()))
                {
                    IncidentId = dr["IncidentID"].ToString();
                }
                string swhere = " AND IncidentID=" + AppGlobal.StrToLong(IncidentId);
                int PageCount = 0;
                int DataCount = 0;
                // Reply cancellations come from Tb_HSPR_IncidentReplyGoBack, keyed by
                // ReplyGoBackIID and ordered by ReplyGoBackTime.
                DataSet Condition_ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out DataCount, swhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ReplyGoBackTime", 1, "Tb_HSPR_IncidentReplyGoBack", "ReplyGoBackIID");
                Result = JSONHelper.DataTableToEasyUiJson(Condition_ds.Tables[0]);
            }
            catch (Exception ex)
            {
                Result = "出现错误" + ex.ToString();
            }
            return Result;
        }
        /// <summary>
        /// 查询取消归档/结案记录
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SelectCloseBackList(DataTable Data)
        {
            string Result = "";
            try
            {
                DataRow dr = Data.Rows[0];
                string IncidentId = "";
                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(dr["IncidentID"].ToString()))
                {
                    IncidentId = dr["IncidentID"].ToString();
                }
                string swhere = " AND IncidentID=" + AppGlobal.StrToLong(IncidentId);
                int PageCount = 0;
                int DataCount = 0;
                // Undone archive and close actions come from Tb_HSPR_IncidentCloseGoBack, keyed by
                // GoBackIID and ordered by CloseGoBackTime.
                DataSet Condition_ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out DataCount, swhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CloseGoBackTime", 1, "Tb_HSPR_IncidentCloseGoBack", "GoBackIID");
                Result = JSONHelper.DataTableToEasyUiJson(Condition_ds.Tables[0]);
            }
            catch (Exception ex)
            {
                Result = "出现错误" + ex.ToString();
            }
            return Result;
        }
        /// <summary>
        /// 查询传送记录
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SelectTransmitList(DataTable Data)
        {
            string Result = "";
            try
            {
                DataRow dr = Data.Rows[0];
                string IncidentId = "";
                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(dr["IncidentID"].ToString()))
                {
                    IncidentId = dr["IncidentID"].ToString();
                }
                string swhere = " AND IncidentID=" + AppGlobal.StrToLong(IncidentId);
                int PageCount = 0;
                int DataCount = 0;
                // Transmission records are read from View_HSPR_TransmitInfo for the incident and
                // ordered by TransmitDateTime.
                DataSet Condition_ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out DataCount, swhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "TransmitDateTime", 1, "View_HSPR_TransmitInfo", "IID");
                Result = JSONHelper.DataTableToEasyUiJson(Condition_ds.Tables[0]);
            }
            catch (Exception ex)
            {
                Result = "出现错误" + ex.ToString();
            }
            return Result;
        }
        /// <summary>
        /// 查询 转交记录
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SelectForwardList(DataTable Data)
        {
            string Result = "";
            try
            {
                DataRow dr = Data.Rows[0];
                string IncidentId = "";
                string swhere = " ";
                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(dr["IncidentID"].ToString()))
                {
                    IncidentId = dr["IncidentID"].ToString();
                }
                // Unlike the three handlers above, a blank IncidentID adds no filter here, so the
                // query pages through all forwarding records on the view.
                if (IncidentId != "")
                {
                    swhere = swhere + " and IncidentID = " + AppGlobal.StrToLong(IncidentId);
                }
                // The filter is also stored in Bp.LoginExcelSQL. InCommingTelephoneSearch writes
                // the same property, so it holds whichever of these two searches ran last on that
                // Bp.
                Bp.LoginExcelSQL = swhere;
                int PageCount = 0;
                int DataCount = 0;
                DataSet Condition_ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out DataCount, swhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ForwardDateTime", 1, "view_HSPR_IncidentForward_Search_Filter", "IID");
                Result = JSONHelper.DataTableToEasyUiJson(Condition_ds.Tables[0]);
            }
            catch (Exception ex)
            {
                Result = "出现错误" + ex.ToString();
            }
            return Result;
        }
        /// <summary>
        /// 获取合同到期时间
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetContSubDate(DataTable Data)
        {
            string Result = "";
            try
            {
                DataRow dr = Data.Rows[0];
                DataSet ds = new DataSet();
                string RoomID = "";
                if (Data.Columns.Contains("RoomID") && !string.IsNullOrEmpty(dr["RoomID"].ToString()))
                {
                    RoomID = dr["RoomID"].ToString();
                }
                int PageCount = 0;
                int DataCount = 0;
                // Fetches at most one room row (page 1, size 1) and formats its ContSubDate as
                // yyyy-MM-dd after AppGlobal.StrToDate. When no room matches, Rows[0] throws and
                // the caught exception comes back as 出现错误 text, so callers must tell a date from
                // an error message by its content.
                string strWhere = " AND IsDelete=0 AND RoomID=" + AppGlobal.StrToLong(RoomID);
                ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out DataCount, strWhere, 1, 1, "RoomID", 1, "Tb_HSPR_Room", "RoomID");
                Result = AppGlobal.StrToDate(ds.Tables[0].Rows[0]["ContSubDate"].ToString()).ToString("yyyy-MM-dd");
            }
            catch (Exception ex)
            {
                Result = "出现错误" + ex.ToString();
            }
            return Result;
        }
        /// <summary>
        /// 查询口派事件
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string IncidentVerbalSearch(DataTable Data)
        {
            // Data.Rows[0] is read before the try block, so an empty table throws to the caller
            // instead of producing the 出现错误 text this handler returns for other failures.
            DataRow dr = Data.Rows[0];
            string Result = "";
            try
            {
                // The base filter keeps non-deleted incidents with DrClass 2 whose DealState is 0;
                // isnull maps NULL to 0, so rows with no DealState are kept too. Every further
                // condition narrows this with AND.
                string swhere = "  and IsDelete = 0   and DrClass = 2  And isnull(DealState,0) = 0 ";
                if (Data.Columns.Contains("RoomSignId"))
                {
                    if (!string.IsNullOrEmpty(dr["RoomSignId"].ToString()) && dr["RoomSignId"].ToString().Trim() != "")
                    {
                        // The column named RoomSignId carries room-sign text, which is matched as
                        // a substring with LIKE rather than compared as a numeric ID.
                        swhere = swhere + " and RoomSign like '%" + SqlStr(dr["RoomSignId"].ToString().Trim()) + "%' ";
                    }
                }
                if (Data.Columns.Contains("DealManName"))
                {
                    if (!string.IsNullOrEmpty(dr["DealManName"].ToString()) && dr["DealManName"].ToString().Trim() != "")
                    {
                        swhere = swhere + " and DealMan like '%" + SqlStr(dr["DealManName"].ToString().Trim()) + "%' ";
                    }
                }
                if (Data.Columns.Contains("TypeID"))
                {
                    if (!string.IsNullOrEmpty(dr["TypeID"].ToString()))
                    {
                        // TypeID has its first and last characters cut off before cleaning.
                        // Example: "[3,4]" becomes "3,4" and then BigCorpTypeID in (3,4). A
                        // one-character value makes Substring throw, which surfaces as the 出现错误
                        // text.
                        swhere = swhere + " and BigCorpTypeID in (" + SqlIdList(dr["TypeID"].ToString().Substring(1, dr["TypeID"].ToString().Length - 2)) + ") ";
                    }
                }
                if (Data.Columns.Contains("Achieve"))
                {
                    if (!string.IsNullOrEmpty(dr["Achieve"].ToString()))
                    {
                        // Achieve and IsBeoverdue both filter the IsBeoverdue column. When both
                        // are sent, both equality conditions must hold.
                        swhere = swhere + " and IsBeoverdue = '" + SqlStr(dr["Achieve"].ToString()) + "' ";
                    }
                }
                if (Data.Columns.Contains("IncidentSource"))
                {
                    if (!string.IsNullOrEmpty(dr["IncidentSource"].ToString()))
                    {
                        swhere = swhere + " and IncidentSource = '" + SqlStr(dr["IncidentSource"].ToString()) + "' ";
                    }
                }
                if (Data.Columns.Contains("IncidentPlace"))
                {
                    if (!string.IsNullOrEmpty(dr["IncidentPlace"].ToString()))
                    {
                        swhere = swhere + " and IncidentPlace = '" + SqlStr(dr["IncidentPlace"].ToString()) + "' ";
                    }
                }
                if (Data.Columns.Contains("AchieveMore"))
                {
                    if (!string.IsNullOrEmpty(dr["AchieveMore"].ToString()))
                    {
                        swhere = swhere + " and AchieveMore = '" + SqlStr(dr["AchieveMore"].ToString()) + "' ";
                    }
                }
                if (Data.Columns.Contains("IncidentNum"))
                {
                    if (!string.IsNullOrEmpty(dr["IncidentNum"].ToString()))
                    {
                        swhere = swhere + " and IncidentNum='" + SqlStr(dr["IncidentNum"].ToString()) + "'";
                    }
                }
                if (Data.Columns.Contains("CoordinateNum"))
                {
                    if (!string.IsNullOrEmpty(dr["CoordinateNum"].ToString()))
                    {
                        swhere = swhere + " and CoordinateNum='" + SqlStr(dr["CoordinateNum"].ToString()) + "'";
                    }
                }
                if (Data.Columns.Contains("hiInfoSource"))
                {
                    if (!string.IsNullOrEmpty(dr["hiInfoSource"].ToString()))
                    {
                        // hiInfoSource filters the IncidentMode column, not a column of its own
                        // name.
                        swhere = swhere + " and IncidentMode='" + SqlStr(dr["hiInfoSource"].ToString()) + "'";
                    }
                }
                if (Data.Columns.Contains("RegionSNum"))
                {
                    if (!string.IsNullOrEmpty(dr["RegionSNum"].ToString()))
                    {
                        swhere = swhere + " and RegionSNum='" + SqlStr(dr["RegionSNum"].ToString()) + "'";
                    }
                }
                if (Data.Columns.Contains("CustID"))
                {
                    if (!string.IsNullOrEmpty(dr["CustID"].ToString()))
                    {
                        // CustID is compared here as quoted text, whereas Search formats it as a
                        // number.
                        swhere = swhere + " and CustID='" + SqlStr(dr["CustID"].ToString()) + "'";
                    }
                }
                if (Data.Columns.Contains("RegionalPlace"))
                {
                    if (!string.IsNullOrEmpty(dr["RegionalPlace"].ToString()))
                    {
                        swhere = swhere + " and RegionalPlace='" + SqlStr(dr["RegionalPlace"].ToString()) + "'";
                    }
                }
                if (Data.Columns.Contains("Duty"))
                {
                    if (!string.IsNullOrEmpty(dr["Duty"].ToString()))
                    {
                        swhere = swhere + " and Duty='" + SqlStr(dr["Duty"].ToString()) + "'";
                    }
                }
                if (Data.Columns.Contains("IsBeoverdue"))
                {
                    if (!string.IsNullOrEmpty(dr["IsBeoverdue"].ToString()))
                    {
                        swhere = swhere + " and IsBeoverdue='" + SqlStr(dr["IsBeoverdue"].ToString()) + "'";
                    }
                }
                if (Data.Columns.Contains("Phone"))
                {
                    if (!string.IsNullOrEmpty(dr["Phone"].ToString()))
                    {
                        swhere = swhere + " and Phone='" + SqlStr(dr["Phone"].ToString()) + "'";
                    }
                }
                if (Data.Columns.Contains("AdmiMan"))
                {
                    if (!string.IsNullOrEmpty(dr["AdmiMan"].ToString()))
                    {
                        swhere = swhere + " and AdmiMan='" + SqlStr(dr["AdmiMan"].ToString()) + "'";
                    }
                }
                if (Data.Columns.Contains("AdmiMan1"))
                {
                    if (!string.IsNullOrEmpty(dr["AdmiMan1"].ToString()))
                    {
                        // AdmiMan1 also filters the AdmiMan column, so sending AdmiMan and
                        // AdmiMan1 with different values matches no row.
                        swhere = swhere + " and AdmiMan='" + SqlStr(dr["AdmiMan1"].ToString()) + "'";
                    }
                }
                if (Data.Columns.Contains("DealMan"))
                {
                    if (!string.IsNullOrEmpty(dr["DealMan"].ToString()))
                    {
                        swhere = swhere + " and DealMan='" + SqlStr(dr["DealMan"].ToString()) + "'";
                    }
                }
                string CommID = "";
                if (Data.Columns.Contains("CommID"))
                {
                    CommID = dr["CommID"].ToString();
                    if (!string.IsNullOrEmpty(dr["CommID"].ToString()))
                    {
                        // CommID is cleaned with SqlIdList and may hold a comma-separated list for
                        // IN.
                        swhere = swhere + " and CommID in( " + SqlIdList(CommID) + " ) ";
                    }
                }
                if (Data.Columns.Contains("IncidentDateStart"))
                {
                    if (!string.IsNullOrEmpty(dr["IncidentDateStart"].ToString()))
                    {
                        // Date bounds are passed as quoted text exactly as sent, leaving the
                        // conversion to the database. The Start and End pairs are inclusive (>=
                        // and <=) for IncidentDate, ReserveDate and MainEndDate alike.
                        swhere = swhere + " and IncidentDate>='" + SqlStr(dr["IncidentDateStart"].ToString()) + "'";
                    }
                }
                if (Data.Columns.Contains("IncidentDateEnd"))
                {
                    if (!string.IsNullOrEmpty(dr["IncidentDateEnd"].ToString()))
                    {
                        swhere = swhere + " and IncidentDate <='" + SqlStr(dr["IncidentDateEnd"].ToString()) + "'";
                    }
                }
                if (Data.Columns.Contains("ReserveDateStart"))
                {
                    if (!string.IsNullOrEmpty(dr["ReserveDateStart"].ToString()))
                    {
                        swhere = swhere + " and ReserveDate >='" + SqlStr(dr["ReserveDateStart"].ToString()) + "'";
                    }
                }
                if (Data.Columns.Contains("ReserveDateEnd"))
                {
                    if (!string.IsNullOrEmpty(dr["ReserveDateEnd"].ToString()))
                    {
                        swhere = swhere + " and ReserveDate <='" + SqlStr(dr["ReserveDateEnd"].ToString()) + "'";
                    }
                }
                if (Data.Columns.Contains("MainEndDateStart"))
                {
                    if (!string.IsNullOrEmpty(dr["MainEndDateStart"].ToString()))
                    {
                        swhere = swhere + " and MainEndDate >='" + SqlStr(dr["MainEndDateStart"].ToString()) + "'";
                    }
                }
                if (Data.Columns.Contains("MainEndDateEnd"))
                {
                    if (!string.IsNullOrEmpty(dr["MainEndDateEnd"].ToString()))
                    {
                        swhere = swhere + " and MainEndDate <='" + SqlStr(dr["MainEndDateEnd"].ToString()) + "'";
                    }
                }
                int PageCount = 0;
                int DataCount = 0;
                // Results are keyed by IncidentID and ordered by ReserveDate with flag 1.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out DataCount, swhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "ReserveDate", 1, "view_HSPR_TorroTix_Search_Filter", "IncidentID");
                Result = JSONHelper.ToEasyUiGrid(ds);
            }
            catch (Exception ex)
            {
                Result = "出现错误" + ex.ToString();
            }
            return Result;
        }
        /// <summary>
        /// 装入住户信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string MemberSearch(DataTable Data)
        {
            string Result = string.Empty;
            int pageCount = 0;
            int dataCount = 0;
            DataRow dr = Data.Rows[0];
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append("  and IsDelete = 0");

            if (Data.Columns.Contains("InsertCommID") && !string.IsNullOrEmpty(dr["InsertCommID"].ToString()))
            {
                // InsertCommID goes through StrToInt and CustID1 through StrToLong; both end up as
                // numbers, so neither is quoted.
                sbWhere.Append("  and CommID = " + AppGlobal.StrToInt(dr["InsertCommID"].ToString()) + " ");
            }

            if (Data.Columns.Contains("CustID1") && !string.IsNullOrEmpty(dr["CustID1"].ToString()))
            {
                sbWhere.Append(string.Format(" and CustID = {0} ", AppGlobal.StrToLong(dr["CustID1"].ToString().Trim())));
            }

            // Household rows are ordered by HoldID with direction flag 0, where most other grids
            // here pass 1.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out dataCount, sbWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "HoldID", 0, "view_HSPR_Household_Filter", "HoldID");

            Result = JSONHelper.ToEasyUiGrid(ds);
            return Result;
        }
        /// <summary>
        /// 更新房屋联系方式
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string UpdateCustTele(DataTable Data)
        {
            string Result = string.Empty;
            DataRow dr = Data.Rows[0];
            try
            {
                string CommID = dr["CommID"].ToString();
                string CustID = dr["CustID"].ToString();
                string Telephone = dr["Telephone"].ToString();
                Result = "true";
            }
            catch
            {
                Result = "false";
            }
            return Result;

        }
        /// <summary>
        /// 返回当日的报修编号
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetIncidentNum(DataTable Data)
        {
            string Result = string.Empty;
            DataRow dr = Data.Rows[0];
            try
            {
                // CommID is read without a column check, so a missing column throws and is caught.
                // The result is "true|", then the coordinate number, a comma and the max number,
                // so callers split first on | and then on the comma; any failure gives "false|-1".
                // InsertIncidentReply calls the same two generators with the same arguments, but
                // stores the coordinate number as IncidentNum and the max number as IncidentID.
                string CommID = dr["CommID"].ToString();
                string MaxID = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAccept_GetMaxNumNew(AppGlobal.StrToInt(CommID), "").ToString();
                string CommIncID = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAssigned_GetCoordinateNumNew(AppGlobal.StrToInt(CommID), 3, "");
                Result = "true|" + CommIncID + "," + MaxID;
            }
            catch (Exception ex)
            {
                Result = "false|-1";
            }
            return Result;

        }
        /// <summary>
        /// 获取地点
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetRegionalPlace(DataTable Data)
        {
            string Result = string.Empty;
            DataRow dr = Data.Rows[0];
            // The option list always starts with an empty option whose value is 0. That seed is
            // kept on failure, so "false|" is still followed by at least this option.
            string RegionalPlaceOpt = "<option value=0></option>";
            try
            {
                string CommID = dr["CommID"].ToString();

                DBComTables.TELTEVIA.TbHSPRIncidentRegional tbH = new DBComTables.TELTEVIA.TbHSPRIncidentRegional();
                // CommID is made numeric but then wrapped in quotes, which leaves the comparison
                // to the database's implicit conversion. ISNULL keeps rows that have no IsDelete
                // value.
                tbH.SQLEx = " AND ISNULL(IsDelete,0)=0 AND CommID='" + AppGlobal.StrToInt(CommID) + "'";
                DataTable dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentRegional_Filter(ref tbH);
                foreach (DataRow drT in dt.Rows)
                {
                    // Only the display text is HTML-encoded; the value attribute is the raw
                    // RegionalID, unquoted. Example: rows (5, A&B) and (6, Lobby) give <option
                    // value=0></option><option value=5>A&amp;B</option><option
                    // value=6>Lobby</option>.
                    RegionalPlaceOpt += "<option value=" + drT["RegionalID"] + ">" + System.Net.WebUtility.HtmlEncode(drT["RegionalPlace"].ToString()) + "</option>";
                }
                Result = "true|" + RegionalPlaceOpt;
            }
            catch (Exception ex)
            {
                Result = "false|" + RegionalPlaceOpt;
            }
            return Result;
        }
        #region 事件跟踪处理
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string IncidentReplySearch(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            int pageCount, dataCount;
            string sbWhere = "";
            string CommIds = "";
            // CommIDs is read whenever the column exists, even when blank. A blank value skips the
            // IN filter, so the grid then covers every community on view_HSPR_IncidentAccept_HJZX.
            // Unlike most searches here, this one adds no IsDelete condition and has no try block;
            // it sorts by CommID, then IncidentDate.
            if (Data.Columns.Contains("CommIDs"))
            {
                CommIds = dr["CommIDs"].ToString();
            }
            if (CommIds != "")
            {
                sbWhere = sbWhere + " And CommID in(" + SqlIdList(CommIds) + " )";
            }

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out dataCount, sbWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CommID,IncidentDate", 1, "view_HSPR_IncidentAccept_HJZX", "IncidentID");
            return JSONHelper.ToEasyUiGrid(ds);
        }
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string InsertIncidentReply(DataTable Data)
        {
            string Result = string.Empty;
            DataRow dr = Data.Rows[0];
            try
            {
               
                // Every input is optional and defaults to "". ReplyResult, however, is later
                // parsed with Int32.Parse, so a missing or non-numeric value throws and the method
                // returns "false" before anything is inserted.
                string CommID = "";
                if (Data.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()))
                {
                    CommID = dr["CommID"].ToString();
                }
                string IncidentID = "";
                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrEmpty(dr["IncidentID"].ToString()))
                {
                    IncidentID = dr["IncidentID"].ToString();
                }
                string ReplyMan = "";
                if (Data.Columns.Contains("ReplyMan") && !string.IsNullOrEmpty(dr["ReplyMan"].ToString()))
                {
                    ReplyMan = dr["ReplyMan"].ToString();
                }
                string ReplyManCode = "";
                if (Data.Columns.Contains("ReplyManCode") && !string.IsNullOrEmpty(dr["ReplyManCode"].ToString()))
                {
                    ReplyManCode = dr["ReplyManCode"].ToString();
                }
                string ReplyContent = "";
                if (Data.Columns.Contains("ReplyContent") && !string.IsNullOrEmpty(dr["ReplyContent"].ToString()))
                {
                    ReplyContent = dr["ReplyContent"].ToString();
                }
                string ServiceQuality = "";
                if (Data.Columns.Contains("ServiceQuality") && !string.IsNullOrEmpty(dr["ServiceQuality"].ToString()))
                {
                    ServiceQuality = dr["ServiceQuality"].ToString();
                }
                string ReplyResult = "";
                if (Data.Columns.Contains("ReplyResult") && !string.IsNullOrEmpty(dr["ReplyResult"].ToString()))
                {
                    ReplyResult = dr["ReplyResult"].ToString();
                }
                string ReplyWay = "";
                if (Data.Columns.Contains("ReplyWay") && !string.IsNullOrEmpty(dr["ReplyWay"].ToString()))
                {
                    ReplyWay = dr["ReplyWay"].ToString();
                }

                DBComTables.TELTEVIA.TbHSPRIncidentReply tb = new DBComTables.TELTEVIA.TbHSPRIncidentReply();
                tb.ReplyType = "";
                tb.CommID = AppGlobal.StrToInt(CommID);
                tb.IncidentID = AppGlobal.StrToLong(IncidentID);
                tb.ReplyManCode = ReplyManCode;
                tb.ReplyMan = ReplyMan;
                // ReplyDate is stamped with the server's local time, not taken from the request.
                tb.ReplyDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                tb.ReplyContent = ReplyContent;
                tb.ServiceQuality = ServiceQuality;
                tb.ReplyResult = Int32.Parse(ReplyResult);
                tb.ReplyWay = ReplyWay;
                // ReplyResult 0 clears ServiceQuality and 1 clears ReplyWay, so a reply with
                // result 0 can never trigger the follow-up complaint below. Any other value keeps
                // both fields.
                if (tb.ReplyResult == 0)
                {
                    tb.ServiceQuality = "";
                }
                if (tb.ReplyResult == 1)
                {
                    tb.ReplyWay = "";
                }
                // With no IncidentID nothing is written and Result stays "", which is neither
                // "true" nor "false".
                if (IncidentID != "")
                {
                    // The reply insert runs first. If any later step throws, the catch returns
                    // "false" even though this insert has already been called.
                    new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentReply_Insert(ref tb);

                    //满意度不满意的进行投诉
                    if (tb.ServiceQuality == "一般" || tb.ServiceQuality == "不满意" || tb.ServiceQuality == "非常不满意")
                    {
                        //报事信息
                        DBComTables.TELTEVIA.TbHSPRIncidentAcceptNew tbIA = new DBComTables.TELTEVIA.TbHSPRIncidentAcceptNew();
                        tbIA.SQLEx = " and IncidentID=" + AppGlobal.StrToLong(IncidentID);
                        // Loads the rated incident, whose row 0 supplies community, room,
                        // customer, place and caller for the new record. A missing incident makes
                        // dtIA.Rows[0] throw, and the method returns "false".
                        DataTable dtIA = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAccept_FilterNew(ref tbIA);

                        //投诉类型
                        string typeID = "";       //物业类
                        string dealLimit = "";    //完成时限
                        string dispLimit = "";    //派工时限
                        string CorpTypeID = "";   //大类(即物业类)
                        string IsTouSu = "";      //是否投诉
                        string TypeCode = "";    //典型案例类型编码
                      
                        //获取投诉类型对应的信息
                        string tSql = "select CorpTypeID,DealLimit,DispLimit,TypeCode,IsTouSu,TypeCode from Tb_HSPR_CorpIncidentType where TypeName = '客服类' and Duty = '物业类' and left(TypeCode,4) = (select  TypeCode from Tb_HSPR_CorpIncidentType where TypeName = '口派类' and Duty = '物业类' )";
                        // DbHelperSQL is used through static members, so the connection string
                        // must be assigned before Query; the later tSqlT query relies on this same
                        // assignment.
                        BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
                        DataSet ds = BusinessRule.DbHelperSQL.Query(tSql);
                        if (ds != null && ds.Tables[0].Rows.Count > 0)
                        {
                            // typeID and CorpTypeID are both read from CorpTypeID, so the new
                            // incident's TypeID and BigCorpTypeID carry the same value.
                            typeID = ds.Tables[0].Rows[0]["CorpTypeID"].ToString();//投诉的物业类编号
                            dealLimit = ds.Tables[0].Rows[0]["DealLimit"].ToString();
                            dispLimit = ds.Tables[0].Rows[0]["DispLimit"].ToString();
                            CorpTypeID = ds.Tables[0].Rows[0]["CorpTypeID"].ToString();
                            IsTouSu = ds.Tables[0].Rows[0]["IsTouSu"].ToString();
                            TypeCode = ds.Tables[0].Rows[0]["TypeCode"].ToString();
                        }

                        //典型案例类型
                        string FineCorpTypeID = "";//中类(回访)
                        string FineCorpTypeCode = "";
                        string RatedWorkHour = "";
                        string KPIRatio = "";
                        // The 回访评价 subtype is looked up for the rated incident's community, whose
                        // CommID is taken from the row as text. If no row matches, the Fine*
                        // fields, RatedWorkHour and KPIRatio stay "".
                        string tSqlT = "select CorpTypeID,TypeCode,RatedWorkHour,KPIRatio from Tb_HSPR_IncidentType where TypeName = '回访评价' and Duty = '物业类' and CommID = " + dtIA.Rows[0]["CommID"].ToString() + " ";
                        DataSet dsT = BusinessRule.DbHelperSQL.Query(tSqlT);
                        if (dsT != null && dsT.Tables[0].Rows.Count > 0)
                        {
                            FineCorpTypeID = dsT.Tables[0].Rows[0]["CorpTypeID"].ToString();
                            FineCorpTypeCode = dsT.Tables[0].Rows[0]["TypeCode"].ToString();
                            RatedWorkHour = dsT.Tables[0].Rows[0]["RatedWorkHour"].ToString();
                            KPIRatio = dsT.Tables[0].Rows[0]["KPIRatio"].ToString();
                        }
                        //报事数据
                        DBComTables.TELTEVIA.TbHSPRIncidentAcceptNew tbInAccNew = new DBComTables.TELTEVIA.TbHSPRIncidentAcceptNew();
                        // The new incident gets a fresh number and ID for the rated incident's
                        // community from the same two generators GetIncidentNum uses.
                        tbInAccNew.IncidentNum = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAssigned_GetCoordinateNumNew(AppGlobal.StrToInt(dtIA.Rows[0]["CommID"].ToString()), 3, "");
                        tbInAccNew.IncidentID = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentAccept_GetMaxNumNew(AppGlobal.StrToInt(dtIA.Rows[0]["CommID"].ToString()), "");
                        tbInAccNew.DrClass = 2; //动态班的安排
                        tbInAccNew.IncidentMode = "呼叫中心";   //维修方式: 
                        tbInAccNew.IncidentSource = "自查报事";    //事件来源
                        tbInAccNew.IncidentPlace = dtIA.Rows[0]["IncidentPlace"].ToString();//户内/公区
                        tbInAccNew.RoomID = AppGlobal.StrToLong(dtIA.Rows[0]["RoomID"].ToString());//房屋ID
                        tbInAccNew.CommID = AppGlobal.StrToInt(dtIA.Rows[0]["CommID"].ToString());
                        tbInAccNew.CustID = AppGlobal.StrToLong(dtIA.Rows[0]["CustID"].ToString());
                        tbInAccNew.RegionalID = (AppGlobal.StrToLong(dtIA.Rows[0]["RegionalID"].ToString()));
                        // The content records where the incident came from: the rated incident's
                        // ID, its content and the rating, joined by hyphens. Example: incident
                        // 1001 rated 一般 gives "1001-<original content>-一般".
                        tbInAccNew.IncidentContent = IncidentID + "-" + dtIA.Rows[0]["IncidentContent"].ToString() + "-" + tb.ServiceQuality;
                        tbInAccNew.IncidentMan = dtIA.Rows[0]["IncidentMan"].ToString();
                        // AdmiMan is the logged-in user. The incident, admission and reserve times
                        // are three separate reads of the local clock, each in the same text
                        // format.
                        tbInAccNew.AdmiMan = Bp.LoginUserName;
                        tbInAccNew.IncidentDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        tbInAccNew.AdmiDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        tbInAccNew.ReserveDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        tbInAccNew.Phone = dtIA.Rows[0]["Phone"].ToString();
                        tbInAccNew.DispType = 0;
                        tbInAccNew.IsDelete = 0;
                        tbInAccNew.TypeID = typeID;
                        tbInAccNew.DealLimit = AppGlobal.StrToInt(dealLimit);
                        tbInAccNew.DispLimit = AppGlobal.StrToInt(dispLimit);
                        tbInAccNew.BigCorpTypeID = AppGlobal.StrToLong(CorpTypeID);
                        tbInAccNew.BigCorpTypeCode = TypeCode;
                        tbInAccNew.IsTouSu = AppGlobal.StrToInt(IsTouSu);
                        tbInAccNew.FineCorpTypeID = AppGlobal.StrToLong(FineCorpTypeID);
                        tbInAccNew.FineCorpTypeCode = FineCorpTypeCode;
                        tbInAccNew.RatedWorkHour = RatedWorkHour;
                        tbInAccNew.KPIRatio = KPIRatio;
                        tbInAccNew.Duty = "物业类";
                        //插入新的事件数据
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentNewAccept_Insert(tbInAccNew);
                    }

                    Result = "true";
                }

            }
            catch
            {
                Result = "false";
            }
            return Result;

        }
        /// <summary>
        /// 改派
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string BackIncident(DataTable Data)
        {
            string Result = string.Empty;
            DataRow dr = Data.Rows[0];
            try
            {
                // BackReasons, LastTime, LastUserCode, LastUser and BackType are read whenever
                // their column exists, even when blank; CommID and IncidentID are read only when
                // non-empty.
                string BackReasons = "";
                if (Data.Columns.Contains("BackReasons"))
                {
                    BackReasons = dr["BackReasons"].ToString();
                }
                string LastTime = "";
                if (Data.Columns.Contains("LastTime"))
                {
                    LastTime = dr["LastTime"].ToString();
                }
                string LastUserCode = "";
                if (Data.Columns.Contains("LastUserCode"))
                {
                    LastUserCode = dr["LastUserCode"].ToString();
                }
                string LastUser = "";
                if (Data.Columns.Contains("LastUser"))
                {
                    LastUser = dr["LastUser"].ToString();
                }
                string BackType = "";
                if (Data.Columns.Contains("BackType"))
                {
                    BackType = dr["BackType"].ToString();
                }
                string CommID = "";
                if (Data.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()))
                {
                    CommID = dr["CommID"].ToString();

                }
                string IncidentID = "";
                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrEmpty(dr["IncidentID"].ToString()))
                {
                    IncidentID = dr["IncidentID"].ToString();

                }

                // The connection is disposed when the block ends; the VelneRo calls inside receive
                // the connection string and do not share this connection object.
                using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                {
                    // Fetches the current incident row with a parameterized Dapper query so that
                    // its existing DealSituation or CloseSituation can be passed on.
                    // FirstOrDefault gives null when no row matches; the branches below then throw
                    // on the property access, and the catch turns that into "false".
                    DBComTables.TELTEVIA.TbHSPRIncidentAcceptNew tbHSPRIncidentAccept = conn.Query<DBComTables.TELTEVIA.TbHSPRIncidentAcceptNew>("SELECT * FROM Tb_HSPR_IncidentAccept WHERE IncidentID=@IncidentID", new
                    {
                        IncidentID = AppGlobal.StrToLong(IncidentID),
                    }).FirstOrDefault();
                    string UserCode = Bp.LoginUserCode;
                    string UserName = Bp.LoginUserName;
                    //没有回复改派的方法，直接调取取消归档和结案的方法
                    if (BackType == "CancleFinished")
                    {
                        // Convert.ToDateTime(LastTime) throws on blank or unparsable text, so both
                        // branches need a valid LastTime. The acting user comes from Bp, not from
                        // the request.
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentCancleFinish_Update(AppGlobal.StrToLong(IncidentID), AppGlobal.StrToInt(CommID), BackReasons, UserCode, UserName,
                           Convert.ToDateTime(LastTime), LastUserCode, LastUser, tbHSPRIncidentAccept.DealSituation);
                    }
                    else if (BackType == "CancleCut")
                    {
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentCancleCut_Update(AppGlobal.StrToLong(IncidentID), AppGlobal.StrToInt(CommID), BackReasons, UserCode, UserName,
                            Convert.ToDateTime(LastTime), LastUserCode, LastUser, tbHSPRIncidentAccept.CloseSituation);
                    }
                }
                Result = "true";
            }
            catch
            {
                Result = "false";
            }
            return Result;

        }
        #endregion
        /// <summary>
        /// 获取当前事件的信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetIncidentInfo(DataTable Data)
        {
            string Result = "";
            try
            {
                DataRow dr = Data.Rows[0];
                DataSet ds = new DataSet();
                string IncidentId = "";
                string CommID = "";
                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(dr["IncidentID"].ToString()))
                {
                    IncidentId = dr["IncidentID"].ToString();
                }
                if (Data.Columns.Contains("CommID") && !string.IsNullOrWhiteSpace(dr["CommID"].ToString()))
                {
                    CommID = dr["CommID"].ToString();
                }

                int PageCount = 0;
                int DataCount = 0;
                // Both IncidentID and CommID must match, and at most one row is fetched. Any
                // exception is swallowed and "" is returned, so an empty string signals failure,
                // while no match yields whatever ToEasyUiGrid makes of an empty result.
                string strWhere = " AND IncidentID=" + AppGlobal.StrToLong(IncidentId) + " AND CommID=" + AppGlobal.StrToInt(CommID);
                ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out DataCount, strWhere, 1, 1, "IncidentDate", 1, "view_HSPR_TorroTix_Search_Filter", "IncidentID");
                Result = JSONHelper.ToEasyUiGrid(ds);
            }
            catch { }
            return Result;
        }

        #region 通告
        //查询挂牌通告
        private string NoticeSearch(DataTable Data)
        {
            string Result = "";
            try
            {
                DataRow dr = Data.Rows[0];
                DataSet ds = new DataSet();
                string InsertCommID = "";
                if (Data.Columns.Contains("InsertCommID") && !string.IsNullOrWhiteSpace(dr["InsertCommID"].ToString()))
                {
                    InsertCommID = dr["InsertCommID"].ToString();
                }
                
                int PageCount = 0;
                int DataCount = 0;
                // The current time is inserted as DateTime.Now.ToString(), in the current
                // culture's format. A notice is returned only while BeginTime <= now <= EndTime.
                // CommIDStr is compared against a single number taken from InsertCommID.
                string NowDate = DateTime.Now.ToString();
                string strWhere = " and IsDelete=0 AND CommIDStr=" + AppGlobal.StrToInt(InsertCommID) + " and BeginTime <='" + NowDate + "' and EndTime >='" + NowDate + "'";
                // Reads up to 100 rows from T_CC_Notice in the CallCenter database; the two dots
                // select the default schema. Ordering is by CreateTime, then Code, with flag 1.
                ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out DataCount, strWhere, 1, 100, "CreateTime,Code", 1, "CallCenter..T_CC_Notice", "Code");
                Result = JSONHelper.ToEasyUiGrid(ds);
            }
            catch { }
            return Result;
        }

        //查询紧急通告
        private string GetUrgentNotice(DataTable Data)
        {
            string Result = "";
            try
            {
                DataRow dr = Data.Rows[0];
                DataSet ds = new DataSet();
                string CommID = "";
                if (Data.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()))
                {
                    CommID = dr["CommID"].ToString();
                }
                int PageCount = 0;
                int DataCount = 0;
                string NowDate = DateTime.Now.ToString();
                // Uses the same time window and 100-row cap as NoticeSearch, but reads
                // T_CC_UrgentNotice with the plain CommID column; a failure resets Result to "".
                string strWhere = " and IsDelete=0 AND CommID=" + AppGlobal.StrToInt(CommID) + "  and  BeginTime <='" + NowDate + "' and EndTime >='" + NowDate + "'";
                ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out DataCount, strWhere, 1, 100, "CreateTime,Code", 1, "CallCenter..T_CC_UrgentNotice", "Code");
                Result = JSONHelper.ToEasyUiGrid(ds);
            }
            catch
            {
                Result = "";
            }
            return Result;
        }
        #endregion


        /// <summary>
        /// 新增报修
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string IncidentNewAccept(DataTable Data)
        {
            try
            {
                DataRow dr = Data.Rows[0];
                string CommID = "0";
                // A missing, blank or "0" CommID all leave the default "0", which StrToInt then
                // passes to the insert.
                if (Data.Columns.Contains("CommID") && !string.IsNullOrWhiteSpace(dr["CommID"].ToString()) && dr["CommID"].ToString() != "0" )
                {
                    CommID = dr["CommID"].ToString();
                }
                string IncidentPlace = "";
                if (Data.Columns.Contains("IncidentPlace") && !string.IsNullOrEmpty(dr["IncidentPlace"].ToString()))
                {
                    IncidentPlace = dr["IncidentPlace"].ToString();
                }
                string CustID = "";
                if (Data.Columns.Contains("CustID") && !string.IsNullOrEmpty(dr["CustID"].ToString()))
                {
                    CustID = dr["CustID"].ToString();
                }
                string RoomID = "";
                if (Data.Columns.Contains("RoomID") && !string.IsNullOrEmpty(dr["RoomID"].ToString()))
                {
                    RoomID = dr["RoomID"].ToString();
                }
                string IncidentMan = "";
                if (Data.Columns.Contains("IncidentMan") && !string.IsNullOrEmpty(dr["IncidentMan"].ToString()))
                {
                    IncidentMan = dr["IncidentMan"].ToString();
                }
                string IncidentContent = "";
                if (Data.Columns.Contains("IncidentContent") && !string.IsNullOrEmpty(dr["IncidentContent"].ToString()))
                {
                    IncidentContent = dr["IncidentContent"].ToString();
                }
                string Phone = "";
                if (Data.Columns.Contains("Phone") && !string.IsNullOrEmpty(dr["Phone"].ToString()))
                {
                    Phone = dr["Phone"].ToString();
                }
                string AdmiMan = "";
                if (Data.Columns.Contains("AdmiMan") && !string.IsNullOrEmpty(dr["AdmiMan"].ToString()))
                {
                    AdmiMan = dr["AdmiMan"].ToString();
                }
                string IncidentID = "";
                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrEmpty(dr["IncidentID"].ToString()))
                {
                    IncidentID = dr["IncidentID"].ToString();
                }

                //动态班
                string DrClass = "1";
                if (Data.Columns.Contains("DrClass") && !string.IsNullOrEmpty(dr["DrClass"].ToString()))
                {
                    DrClass = dr["DrClass"].ToString();
                }
                //地点（常见地点）
                long RegionalID = 0;
                if (Data.Columns.Contains("RegionalID") && !string.IsNullOrEmpty(dr["RegionalID"].ToString()))
                {
                    RegionalID = AppGlobal.StrToLong(dr["RegionalID"].ToString());
                }
                //大类
                long bigCorpTypeID =0;
                if (Data.Columns.Contains("bigCorpTypeID") && !string.IsNullOrEmpty(dr["bigCorpTypeID"].ToString()))
                {
                    bigCorpTypeID = AppGlobal.StrToLong(dr["bigCorpTypeID"].ToString());
                }

                #region 原有新增逻辑

                // The insert receives community, place, customer, room, reporter, content, phone,
                // admin and regional place ID; the place name also decides which push follows.
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentNewAccept_Insert(AppGlobal.StrToInt(CommID), IncidentPlace, CustID, RoomID, IncidentMan, IncidentContent, Phone, AdmiMan, RegionalID);
                // 业主权属 and 户内 choose the indoor push, and every other place, including "", chooses
                // the public one. The push receives the IncidentID sent in the request, not a
                // value returned by the insert. Any exception from the insert or the push returns
                // "false".
                if (IncidentPlace == "业主权属" || IncidentPlace == "户内")   //户内
                {
                    IncidentAcceptPush_JH.SynchPushIndoorIncident(IncidentID);
                }
                else
                {
                    IncidentAcceptPush_JH.SynchPushPublicIncident(IncidentID);
                }
                return "true";
                #endregion
            }
            catch
            {
                return "false";
            }
        }

        #region 来电记录
        /// <summary>
        /// 来电记录(添加)
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string InCommingTelephoneADD(DataTable Data)
        {
            string Result = "";
            try
            {
                DataRow dr = Data.Rows[0];
                string ID = "";
                // Columns are checked through dr.Table, which is the same table as Data. Each
                // missing or empty value stays "".
                if (dr.Table.Columns.Contains("ID"))
                {
                    if (!string.IsNullOrEmpty(dr["ID"].ToString()))
                    {
                        ID = dr["ID"].ToString();
                    }
                }
                string InCommingNumber = "";
                if (dr.Table.Columns.Contains("InCommingNumber"))
                {
                    if (!string.IsNullOrEmpty(dr["InCommingNumber"].ToString()))
                    {
                        InCommingNumber = dr["InCommingNumber"].ToString();
                    }
                }
                string InCommingDate = "";
                if (dr.Table.Columns.Contains("InCommingDate"))
                {
                    if (!string.IsNullOrEmpty(dr["InCommingDate"].ToString()))
                    {
                        InCommingDate = dr["InCommingDate"].ToString();
                    }
                }
                string IsIdentify = "";
                if (dr.Table.Columns.Contains("IsIdentify"))
                {
                    if (!string.IsNullOrEmpty(dr["IsIdentify"].ToString()))
                    {
                        IsIdentify = dr["IsIdentify"].ToString();
                    }
                }
                string IncidentID = "";
                if (dr.Table.Columns.Contains("IncidentID"))
                {
                    if (!string.IsNullOrEmpty(dr["IncidentID"].ToString()))
                    {
                        IncidentID = dr["IncidentID"].ToString();
                    }
                }
                using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                {
                    Dapper.DynamicParameters param = new Dapper.DynamicParameters();
                    // ID, number, date and IsIdentify go to the procedure as strings; only
                    // IncidentID is converted, with StrToLong. The call may run for up to 120
                    // seconds, and any failure inside the try, including opening the connection,
                    // returns "false".
                    param.Add("@ID", ID);
                    param.Add("@InCommingNumber", InCommingNumber);
                    param.Add("@InCommingDate", InCommingDate);
                    param.Add("@IsIdentify", IsIdentify);
                    param.Add("@IncidentID", AppGlobal.StrToLong(IncidentID));
                    conn.Execute("PROC_HSPR_InCommingTelephone_ADD", param: param, commandTimeout: 120, commandType: CommandType.StoredProcedure);
                    Result = "true";
                }
            }
            catch (Exception ex)
            {
                Result = "false";
            }

            return Result;
        }
        /// <summary>
        /// 来电记录(修改)
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string InCommingTelephoneUpdate(DataTable Data)
        {
            string Result = "";
            try
            {
                DataRow dr = Data.Rows[0];
                string ID = "";
                if (dr.Table.Columns.Contains("ID"))
                {
                    if (!string.IsNullOrEmpty(dr["ID"].ToString()))
                    {
                        ID = dr["ID"].ToString();
                    }
                }
                string InCommingNumber = "";
                if (dr.Table.Columns.Contains("InCommingNumber"))
                {
                    if (!string.IsNullOrEmpty(dr["InCommingNumber"].ToString()))
                    {
                        InCommingNumber = dr["InCommingNumber"].ToString();
                    }
                }
                string IncidentID = "";
                if (dr.Table.Columns.Contains("IncidentID"))
                {
                    if (!string.IsNullOrEmpty(dr["IncidentID"].ToString()))
                    {
                        IncidentID = dr["IncidentID"].ToString();
                    }
                }
                using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                {
                    // Only the ID, number and incident are passed; date and IsIdentify are not
                    // sent on update.
                    Dapper.DynamicParameters param = new Dapper.DynamicParameters();
                    param.Add("@ID", ID);
                    param.Add("@InCommingNumber", InCommingNumber);
                    param.Add("@IncidentID", AppGlobal.StrToLong(IncidentID));
                    conn.Execute("PROC_HSPR_InCommingTelephone_Update", param: param, commandTimeout: 120, commandType: CommandType.StoredProcedure);
                    Result = "true";
                }
            }
            catch (Exception ex)
            {
                // Unlike the add handler, this catch rethrows with throw;, which keeps the
                // original stack trace. Callers of Operate therefore see the exception rather than
                // "false".
                throw;
            }

            return Result;
        }
        /// <summary>
        /// 来电记录(查询)
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string InCommingTelephoneSearch(DataTable Data)
        {
            string Result = "";
            string swhere = "";
            DataRow dr = Data.Rows[0];
            StringBuilder sbWhere = new StringBuilder();
            if (dr.Table.Columns.Contains("CommIDs"))
            {
                // A CommIDs value of "0" is treated like an empty one, so it means all communities
                // rather than community 0.
                if (!string.IsNullOrEmpty(dr["CommIDs"].ToString()) && dr["CommIDs"].ToString() != "0")
                {
                    swhere = swhere + " and CommID in( " + SqlIdList(dr["CommIDs"].ToString()) + " ) ";          //项目IDs
                }
            }
            if (dr.Table.Columns.Contains("InCommingDate1"))
            {

                if (!string.IsNullOrEmpty(dr["InCommingDate1"].ToString()))
                {
                    // The start and end bounds are inclusive and passed as typed, after quote
                    // escaping.
                    swhere = swhere + " and InCommingDate>='" + SqlStr(dr["InCommingDate1"].ToString()) + "'";    //起始时间
                }
            }

            if (dr.Table.Columns.Contains("InCommingDate2"))
            {

                if (!string.IsNullOrEmpty(dr["InCommingDate2"].ToString()))
                {
                    swhere = swhere + " and InCommingDate <='" + SqlStr(dr["InCommingDate2"].ToString()) + "'";    //终止时间
                }
            }
            string IsIdentify = "";
            if (dr.Table.Columns.Contains("IsIdentify"))
            {

                if (!string.IsNullOrEmpty(dr["IsIdentify"].ToString()))
                {
                    IsIdentify = dr["IsIdentify"].ToString();
                    // IsIdentify is applied as a number through StrToInt, so it is not quoted.
                    swhere = swhere + " and IsIdentify=" + AppGlobal.StrToInt(IsIdentify);    //是否识别
                }

            }
            // Saves the filter in Bp.LoginExcelSQL, overwriting whatever SelectForwardList may
            // have stored there.
            Bp.LoginExcelSQL = swhere;

            #region 分页
            int PageCount = 0;
            int DataCount = 0;
            // With no filters at all, swhere is "" and every row on
            // view_HSPR_InCommingTel_Search_filter is paged, ordered by InCommingDate.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out DataCount, swhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "InCommingDate", 1, "view_HSPR_InCommingTel_Search_filter", "ID");
            Result = JSONHelper.ToEasyUiGrid(ds);
            #endregion

            return Result;
        }
        /// <summary>
        /// 来电报表(加载)
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string InCommingTelStaticLoadData(DataTable Data)
        {
            int pageCount = 0;
            int dataCount = 0;
            DataRow dr = Data.Rows[0];

            // Rows are limited to those stored under the current user code, the same code passed
            // to the statistics procedure. When hiIsSQLData is "-1", the always-false 1<0 is
            // appended, so the query still runs but returns no rows.
            string WhereUserCode = " AND UserCode='" + Bp.LoginUserCode.ToString() + "' ";
            //hiIsSQLData = -1 没有SQL权限
            string IsSQLData = "";
            if (dr.Table.Columns.Contains("hiIsSQLData"))
            {
                IsSQLData = dr["hiIsSQLData"].ToString();
            }
            if (IsSQLData == "-1")
            {
                WhereUserCode += " AND 1<0";
            }
            StringBuilder sbWhere = new StringBuilder();
            sbWhere.Append(" select * from Tb_HSPR_IncidentInCommingTelStatistics_JH ");
            sbWhere.Append("  where 1=1 ");
            sbWhere.Append(WhereUserCode);
            // GetDefinitionList takes a full SELECT rather than a filter fragment. Page 1 with
            // size 9999 returns at most that many rows in one page, ordered by Organcode, then
            // Commid.
            DataTable dt = BaseGetData.GetDefinitionList(Bp.LoginSQLConnStr, out pageCount, out dataCount, 1, 9999, "Organcode,Commid", 1, sbWhere.ToString(), "IID").Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dt);
        }

        /// <summary>
        /// 来电报表(开始)
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string InCommingTelStaticStartTask(DataTable Data)
        {
            // The user and connection string come from a new BasePage here, but from Bp in
            // ExecuteInCommingTelStatistics and InCommingTelStaticTakeProgress. Both must refer to
            // the same login, or the progress lookup will not find the task row written here.
            BasePage page = new BasePage();
            DataRow dr = Data.Rows[0];
            // Curr starts at 0, and InCommingTelStaticTakeProgress ends the job only when Curr
            // equals 100, the same number given as Amount.
            var tb = new ELBELIA.Model.Task.Tb_Task()
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = page.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "来电统计",
                MessageInfo = "初始化报表",
                SqlEx = "",
                Amount = 100,
                Curr = 0
            };

            IDbConnection con = new SqlConnection(page.LoginSQLConnStr);
            string Result = "true";

            #region 查询任务是否存在，如果不存在则插入记录
            ELBELIA.DBUtility.DbHelperSQLP dbP = new ELBELIA.DBUtility.DbHelperSQLP(page.LoginSQLConnStr);
            // The first run for a user and report name inserts the new record. Later runs find the
            // first matching row, load it by Id and reset Curr, IsComplete and MessageInfo,
            // keeping its original Id and StartDate.
            System.Data.DataTable tbInfo = dbP.Query("SELECT  * FROM Tb_Task WHERE UserCode='" + tb.UserCode.ToString() + "' AND TaskName='" + tb.TaskName.ToString() + "'").Tables[0];
            if (tbInfo.Rows.Count <= 0)
            {
                con.Insert(tb);
                Result = "true";
            }
            else
            {
                string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                ELBELIA.Model.Task.Tb_Task updateTb = con.Query<ELBELIA.Model.Task.Tb_Task>(sql, new { Id = tbInfo.Rows[0]["Id"].ToString() }).SingleOrDefault();
                updateTb.Curr = 0;
                updateTb.IsComplete = 0;
                updateTb.MessageInfo = "初始化报表";
                con.Update(updateTb);
            }
            #endregion

            // The job is queued only after the task row is reset, so a progress poll made right
            // after this call reads Curr 0 rather than a previous run's 100. Result is "true" on
            // every path that does not throw.
            ExecuteInCommingTelStatistics(Data);
            return Result;
        }
        /// <summary>
        /// 来电统计报表(SQL)
        /// </summary>
        /// <param name="Data"></param>
        void ExecuteInCommingTelStatistics(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string IsSQLData = "";
            if (dr.Table.Columns.Contains("hiIsSQLData"))
            {
                IsSQLData = dr["hiIsSQLData"].ToString();
            }
            string WhereUserCode = " AND UserCode = '" + Bp.LoginUserCode + "' ";

            // Without InCommingDate1 or InCommingDate2, the range falls back to wide fixed bounds,
            // so the report covers every call on record.
            string btime = "2000-01-01 00:00:00";
            if (dr.Table.Columns.Contains("InCommingDate1") && !string.IsNullOrEmpty(dr["InCommingDate1"].ToString()))
            {
                btime = dr["InCommingDate1"].ToString();
            }

            string etime = "2099-12-31 23:59:59";
            if (dr.Table.Columns.Contains("InCommingDate2") && !string.IsNullOrEmpty(dr["InCommingDate2"].ToString()))
            {
                etime = dr["InCommingDate2"].ToString();
            }
            string CommIds = "";
            #region 获取项目可查看的项目
            // CommIDs is handled in three ways. An absent column falls back to Bp.LoginCommID; a
            // real list is used as given; a present but empty or "0" value leaves "", so the
            // procedure gets an empty @CommIDs.
            if (dr.Table.Columns.Contains("CommIDs"))
            {
                if (!string.IsNullOrEmpty(dr["CommIDs"].ToString()) && dr["CommIDs"].ToString() != "0")
                {
                    CommIds = dr["CommIDs"].ToString();
                }
            }
            else
            {
                CommIds = Bp.LoginCommID.ToString();
            }
            #endregion


            //是否识别
            string IsIdentify = "";
            if (dr.Table.Columns.Contains("IsIdentify") && !string.IsNullOrEmpty(dr["IsIdentify"].ToString()))
            {
                IsIdentify = dr["IsIdentify"].ToString();
            }
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                Dapper.DynamicParameters param = new Dapper.DynamicParameters();
                // The statistics call is built as text and not executed here. IDs go through
                // SqlIdList and dates through SqlStr, and the text is handed as @ExecuteSQL to
                // Proc_Job_Begin along with corp, user, the report name 来电统计 and the database name
                // from AppGlobal.GetDBName.
                string sql = "exec Proc_HSPR_IncidentInCommingTelStatistics_JH_Static  @CommIDs='" + SqlIdList(CommIds) + "',@BeginInCommingDate='" + SqlStr(btime) + "',@EndInCommingDate='" + SqlStr(etime) + "',@UserCode='" + Bp.LoginUserCode + "' ";

                #region SQL Job
                param = new Dapper.DynamicParameters();
                param.Add("@CorpID", Bp.LoginCorpID);
                param.Add("@UserCode", Bp.LoginUserCode);
                param.Add("@ReportName", "来电统计");
                param.Add("@ExecuteSQL", sql);
                param.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                // This call only registers the job, with a 120-second timeout; the report query
                // itself travels inside the @ExecuteSQL text.
                conn.Execute("Proc_Job_Begin", param: param, commandTimeout: 120, commandType: CommandType.StoredProcedure);


                #endregion
            }




        }
        /// <summary>
        /// 来电统计报表进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string InCommingTelStaticTakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            var tb = new ELBELIA.Model.Task.Tb_Task()
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "来电统计"
            };
            #region 查询进度
            ELBELIA.DBUtility.DbHelperSQLP dbP = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr);
            // Finds the task by the same user code and the name 来电统计 that the start call used.
            DataTable dt = dbP.Query("SELECT  * FROM Tb_Task WHERE UserCode='" + tb.UserCode.ToString() + "' AND TaskName='" + tb.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                //当进度为100%时 结束JOB
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_来电统计";
                        Dapper.DynamicParameters param = new Dapper.DynamicParameters();
                        param.Add("@UserCode", Bp.LoginUserCode);
                        param.Add("@JobName", JobName);
                        conn.Execute("Proc_Job_End", param: param, commandTimeout: 120, commandType: CommandType.StoredProcedure);
                    }
                }
            }
            #endregion
            // The task rows are returned whether or not the job was ended, so the caller reads
            // Curr and MessageInfo from them; with no task row, an empty table is serialized.
            return JSONHelper.FromDataTable(dt);

        }
        #endregion
    }
}
