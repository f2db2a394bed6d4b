/*
 * Handles SMS work for the logged-in user: it searches sent, received and one-click-send records,
 * manages message templates and per-address-book send limits, builds a pending-send queue and
 * passes it on for sending. Operate is the single entry point. It picks a branch by operation
 * name, reads its parameters from the first row of the given DataTable, and returns a
 * "true"/"false" flag, a pipe-delimited status, or JSON for a grid. Each search filter built here
 * starts with the login's organization code, and the pending-queue work also filters on the
 * login's user code. Operate sets the connection-string field that the private methods hand to
 * VelneRo. MaySendCre and ReSend clear the user's queue before they refill it. LoadMaySend,
 * MaySendEdit and DeleteMaySend work on that queue, and PushMaySend compares it against the
 * account balance before calling the batch send.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using BusinessRule;
using DBComTables.BackSys;
using DBComTables.Charges;
using DBComTables.Sms;

namespace Libraries
{
    /// <summary>
    /// Implements PubInfo.Operate for SMS operations; all other members are private helpers reached
    /// only through that dispatch.
    /// </summary>
    public  class SMS : PubInfo
    {
        /// <summary>
        /// Source of the login values used throughout (organization code, user code, corp ID,
        /// connection string); the list methods also write their filter back into its
        /// LoginExcelSQL.
        /// </summary>
        private BasePage Bp = new BasePage();

        /// <summary>
        /// Connection string given to every VelneRo built with one; it stays empty until Operate
        /// copies the login's string in, so the private methods rely on running inside Operate.
        /// </summary>
        private string ContionString = "";
        /// <summary>
        /// Routes OpType to a handler and returns that handler's string; an unknown OpType matches
        /// no case and returns an empty string. The insert, update and delete branches written
        /// inline here catch every exception and report "false", while the search handlers let
        /// exceptions escape to the caller.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strReturn = string.Empty;

            // Reassigned on every call, so each operation uses the connection of whoever is logged
            // in at that moment.
            ContionString = Bp.LoginSQLConnStr;

            switch (OpType)
            {

                case "SendReadSearch"://查询已发短信
                    strReturn = SendReadSearch(Data);
                    break;
                case "AcceptSearch"://查询已收短信
                    strReturn = AcceptSearch(Data);
                    break;
                case "CustCanSearch"://我能发送客户
                    strReturn = CustCanSearch(Data);
                    break;
                case "SmsInfoSearch"://常用短信模板
                    strReturn = SmsInfoSearch(Data);
                    break;
                case "HasSendSearch"://一键发送短信查询
                    strReturn = HasSendSearch(Data);
                    break;
                case "DeleteSmsInfo"://删除常用短信模板
                    strReturn = DeleteSmsInfo(Data);
                    break;
                case "SmsLimitSearch"://短信发送时间限制
                    strReturn = SmsLimitSearch(Data);
                    break;
                case "DeleteLimitSmsInfo"://删除短信发送时间限制
                    try
                    {
                        // Deletes one limit record by the IID in the first row; an empty table, a
                        // missing IID column or a failing delete all end in "false".
                        VelneRo bRule = new VelneRo(ContionString);
                        bRule.Sms_Limit_Base_Delete(AppGlobal.StrToLong(Data.Rows[0]["IID"].ToString()));
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                case "InsertSmsLimitInfo"://插入短信发送时间限制
                    try
                    {

                        // Only columns that exist and hold a non-empty value are copied, so any
                        // field left out keeps TbSmsLimit's default; OrganCode always comes from
                        // the login, never from the caller's row.
                        DataRow dr = Data.Rows[0];
                        TbSmsLimit tbsms = new TbSmsLimit();
                        tbsms.OrganCode = Bp.LoginOrganCorp;
                        if (Data.Columns.Contains("IID") && !string.IsNullOrEmpty(dr["IID"].ToString()))
                        {
                            tbsms.IID = AppGlobal.StrToLong(dr["IID"].ToString());
                        }
                        if (Data.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()))
                        {
                            tbsms.CommID = AppGlobal.StrToInt(dr["CommID"].ToString());
                        }
                        if (Data.Columns.Contains("startDate") && !string.IsNullOrEmpty(dr["startDate"].ToString()))
                        {
                            tbsms.StartDate = dr["startDate"].ToString();
                        }
                        if (Data.Columns.Contains("endDate") && !string.IsNullOrEmpty(dr["endDate"].ToString()))
                        {
                            tbsms.EndDate = dr["endDate"].ToString();
                        }
                        if (Data.Columns.Contains("Counts") && !string.IsNullOrEmpty(dr["Counts"].ToString()))
                        {
                            tbsms.Counts = AppGlobal.StrToInt(dr["Counts"].ToString());
                        }

                        // tbsms goes by ref, so the insert is free to write values back into it,
                        // but nothing reads it afterwards and only "true" is returned.
                        VelneRo bRule = new VelneRo(ContionString);
                        bRule.Sms_Limit_Base_Insert(ref tbsms);
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                case "EditSmsLimitInfo"://更新短信发送时间限制
                    try
                    {

                        // Same field mapping as the insert branch. The update acts on whatever IID
                        // the row supplied, so a row without IID leaves the model's default key in
                        // place.
                        DataRow dr = Data.Rows[0];
                        TbSmsLimit tbsms = new TbSmsLimit();
                        tbsms.OrganCode = Bp.LoginOrganCorp;
                        if (Data.Columns.Contains("IID") && !string.IsNullOrEmpty(dr["IID"].ToString()))
                        {
                            tbsms.IID = AppGlobal.StrToLong(dr["IID"].ToString());
                        }
                        if (Data.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()))
                        {
                            tbsms.CommID = AppGlobal.StrToInt(dr["CommID"].ToString());
                        }
                        if (Data.Columns.Contains("startDate") && !string.IsNullOrEmpty(dr["startDate"].ToString()))
                        {
                            tbsms.StartDate = dr["startDate"].ToString();
                        }
                        if (Data.Columns.Contains("endDate") && !string.IsNullOrEmpty(dr["endDate"].ToString()))
                        {
                            tbsms.EndDate = dr["endDate"].ToString();
                        }
                        if (Data.Columns.Contains("Counts") && !string.IsNullOrEmpty(dr["Counts"].ToString()))
                        {
                            tbsms.Counts = AppGlobal.StrToInt(dr["Counts"].ToString());
                        }

                        VelneRo bRule = new VelneRo(ContionString);
                        // Any exception from the mapping above or from the update is swallowed
                        // into "false", and the caller gets no detail.
                        bRule.Sms_Limit_Base_Update(ref tbsms);
                        strReturn = "true";

                    }
                    catch
                    {

                        strReturn = "false";
                    }
                    break;
                case "InsertSmsInfo"://插入常用短信模板
                    // ToModel runs before the try, so a row that cannot be converted throws out of
                    // Operate instead of returning "false"; OrganCode is then overwritten with the
                    // login's code.
                    TbSmsInfo tbInsobj = BaseModel<TbSmsInfo>.ToModel(Data.Rows[0]);
                    tbInsobj.OrganCode = Bp.LoginOrganCorp;
                    try
                    {
                        VelneRo bRule = new VelneRo(ContionString);
                        bRule.Sms_Info_Base_Insert(ref tbInsobj);
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                case "EditSmsInfo"://编辑常用短信模板
                    // Same pattern as the insert branch: conversion outside the try, login
                    // organization forced, and the update failure reduced to "false".
                    TbSmsInfo tbEdtobj = BaseModel<TbSmsInfo>.ToModel(Data.Rows[0]);
                    tbEdtobj.OrganCode = Bp.LoginOrganCorp;
                    try
                    {
                        VelneRo bRule = new VelneRo(ContionString);
                        bRule.Sms_Info_Base_Update(ref tbEdtobj);
                        strReturn = "true";
                    }
                    catch
                    {
                        strReturn = "false";
                    }
                    break;
                case "ListSmsInfo":
                    strReturn = ListSmsInfo(Data);
                    break;
                case "HasSendCount"://统计一键发送内容
                    strReturn = HasSendMsgCount(Data);
                    break;
                case "ReSend": //一键发送入队
                    strReturn = ReSend(Data);
                    break;
                case "AcceptReply": //短信回复
                    strReturn = AcceptReply(Data);
                    break;
                case "MaySendCre": //生成入队
                    strReturn = MaySendCre(Data);
                    break;
                case "MaySendEdit":
                    strReturn = MaySendEdit(Data);
                    break;
                case "PushMaySend":
                    strReturn = PushMaySend(Data);
                    break;
                case "LoadMaySend":
                    strReturn = LoadMaySend(Data);
                    break;
                case "LoadBalance":
                    strReturn = LoadBalance(Data);
                    break;
                case "DeleteMaySend":
                    strReturn = DeleteMaySend(Data);
                    break;
                default:
                    break;
            }
            // The caller's table is disposed once the handler has produced its string, so handlers
            // must not hold on to Data.
            Data.Dispose();
            return strReturn;
        }

        //查询已收短信
        private string AcceptSearch(DataTable Data)
        {
            // Reads nYear1, nMonth1, page and rows without a Contains check, so the row must carry
            // all four or the lookup throws out of Operate.
            DataRow dr = Data.Rows[0];
            string strRet = string.Empty;
            // The filter is a string of fragments that each begin with " and ". Organization and
            // the year/month of RequestDate are always applied; the other conditions are added
            // only when their column is present and non-empty.
            StringBuilder strCon = new StringBuilder();

            //机构权限
            strCon.Append(string.Format(" and OrganCode = '{0}'", Bp.LoginOrganCorp));
            //接收日期
            strCon.Append(string.Format(string.Format(" And year(RequestDate) = {0} and month(RequestDate) = {1} "
                , AppGlobal.StrToInt(dr["nYear1"].ToString()), AppGlobal.StrToInt(dr["nMonth1"].ToString())), new object[0]));
            // A CommID of "0" is treated like a missing one, so the search spans every address
            // book of the organization.
            if (Data.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()) && dr["CommID"].ToString() != "0")
            {
                strCon.Append(string.Format(" and CommID = {0} ", AppGlobal.StrToInt(dr["CommID"].ToString())));
            }
            //手机
            if (Data.Columns.Contains("Mobile") && !string.IsNullOrEmpty(dr["Mobile"].ToString()))
            {
                // Text filters are trimmed, passed through AppGlobal.ChkStr, and wrapped in
                // '%...%', so a match can sit anywhere in the column.
                strCon.Append(string.Format(" And Mobile like '%{0}%'", AppGlobal.ChkStr(dr["Mobile"].ToString().Trim())));
            }
            //短信内容
            if (Data.Columns.Contains("Message") && !string.IsNullOrEmpty(dr["Message"].ToString()))
            {
                strCon.Append(string.Format(" And Message like '%{0}%'", AppGlobal.ChkStr(dr["Message"].ToString().Trim())));
            }
            //回复
            if (Data.Columns.Contains("IsReply") && !string.IsNullOrEmpty(dr["IsReply"].ToString()))
            {
                // isnull turns a NULL IsReply into 0, so asking for 0 also returns messages never
                // marked either way.
                strCon.Append(string.Format(" and isnull(IsReply,0) = {0}", AppGlobal.StrToInt(dr["IsReply"].ToString())));
            }

            int pageCount = 0, recordCount = 0;
            VelneRo bLinkman = new VelneRo(ContionString);

            // page and rows come from the row as page number and page size. The page-count and
            // record-count outputs are filled but not passed on; only the returned rows are turned
            // into JSON.
            DataTable tbUser = bLinkman.Sms_Accept_CutPage(out pageCount, out recordCount, strCon.ToString(), AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString()));
            strRet = JSONHelper.FromDataTable(tbUser);

            return strRet;
        }

        //查询已发短信
        private string SendReadSearch(DataTable Data)
        {
            // Requires page and rows in the first row; every other column is optional.
            DataRow dr = Data.Rows[0];
            string strRet = string.Empty;
            StringBuilder strCon = new StringBuilder();

            //机构权限
            strCon.Append(string.Format(" and OrganCode = '{0}'", Bp.LoginOrganCorp));
            //通讯录
            if (Data.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(dr["CommIDs"].ToString()))
            {
                // Unlike CustCanSearch and AcceptSearch, this filter does not skip a "0" value, so
                // "0" becomes the condition CommID = 0.
                strCon.Append(string.Format(" and CommID = {0} ", AppGlobal.StrToInt(dr["CommIDs"].ToString())));
            }
            //手机
            if (Data.Columns.Contains("Mobile") && !string.IsNullOrEmpty(dr["Mobile"].ToString()))
            {
                strCon.Append(string.Format(" And Mobile like '%{0}%'", AppGlobal.ChkStr(dr["Mobile"].ToString().Trim())));
            }
            //短信内容
            if (Data.Columns.Contains("Message") && !string.IsNullOrEmpty(dr["Message"].ToString()))
            {
                strCon.Append(string.Format(" And Message like '%{0}%'", AppGlobal.ChkStr(dr["Message"].ToString().Trim())));
            }
            //操作人
            if (Data.Columns.Contains("UserName") && !string.IsNullOrEmpty(dr["UserName"].ToString()))
            {
                // UserName matches the operator recorded on the sent message, using the same
                // trimmed, ChkStr-filtered substring match as Mobile and Message.
                strCon.Append(string.Format(" And UserName like '%{0}%'", AppGlobal.ChkStr(dr["UserName"].ToString().Trim())));
            }

            int pageCount = 0, recordCount = 0;
            VelneRo bLinkman = new VelneRo(ContionString);

            // The table from Sms_Send_CutPage is disposed by the using block as soon as it has
            // been turned into JSON.
            using (DataTable tbUser = bLinkman.Sms_Send_CutPage(out pageCount, out recordCount, strCon.ToString(), AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString())))
            {
                strRet = JSONHelper.FromDataTable(tbUser);
            }


            return strRet;
        }

        //我能发短信的客户查询
        private string CustCanSearch(DataTable Data)
        {
            // Searches customers that can receive messages. Page and rows are required, and each
            // birthday bound is ignored when it is missing, empty or "0".
            DataRow dr = Data.Rows[0];
            string strRet = string.Empty;
            StringBuilder strCon = new StringBuilder();

            //机构权限
            strCon.Append(string.Format(" and OrganCode like '{0}%'", Bp.LoginOrganCorp));

            // The organization condition just above uses like '{0}%', so it matches every
            // organization code that starts with the login's code, not only an exact match.
            if (Data.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(dr["CommIDs"].ToString()) && dr["CommIDs"].ToString() != "0")
            {
                strCon.Append(string.Format(" and CommID = {0} ", AppGlobal.StrToInt(dr["CommIDs"].ToString())));
            }

            //生日
            if (Data.Columns.Contains("nMonth") && !string.IsNullOrEmpty(dr["nMonth"].ToString()) && dr["nMonth"].ToString() != "0")
            {
                // The start month alone keeps birthdays whose month is at or after it. Every
                // birthday condition also requires BirthDay after 1900-1-1, so rows dated on or
                // before that never match.
                strCon.Append(string.Format("  and BirthDay > '1900-1-1' and month(BirthDay) >= {0} ", AppGlobal.StrToInt(dr["nMonth"].ToString())));
            }
            //生日
            if (Data.Columns.Contains("nDay") && !string.IsNullOrEmpty(dr["nDay"].ToString()) && dr["nDay"].ToString() != "0")
            {
                int nStartMonth = Data.Columns.Contains("nMonth") ? AppGlobal.StrToInt(dr["nMonth"].ToString()) : 0;
                // The start day only binds inside the start month. With nMonth=3 and nDay=15, a 20
                // March birthday passes on day ≥ 15, a 10 March one fails, and any April birthday
                // passes because its month differs from 3. With no usable start month, {1} is 0
                // and the rule becomes day ≥ nDay in every month.
                strCon.Append(string.Format("  and BirthDay > '1900-1-1' and (({1} <> 0 and month(BirthDay) <> {1}) or day(BirthDay) >= {0}) ", AppGlobal.StrToInt(dr["nDay"].ToString()), nStartMonth));
            }
            //生日
            if (Data.Columns.Contains("endnMonth") && !string.IsNullOrEmpty(dr["endnMonth"].ToString()) && dr["endnMonth"].ToString() != "0")
            {
                // The end month alone keeps birthdays whose month is at or before it; it is
                // combined with the start bounds by "and".
                strCon.Append(string.Format("  and BirthDay > '1900-1-1' and month(BirthDay) <= {0} ", AppGlobal.StrToInt(dr["endnMonth"].ToString())));
            }
            //生日
            if (Data.Columns.Contains("endnDay") && !string.IsNullOrEmpty(dr["endnDay"].ToString()) && dr["endnDay"].ToString() != "0")
            {
                int nEndMonth = Data.Columns.Contains("endnMonth") ? AppGlobal.StrToInt(dr["endnMonth"].ToString()) : 0;
                // Mirror of the start-day rule. With endnMonth=6 and endnDay=10, June birthdays
                // need day ≤ 10 and earlier months pass. Together with nMonth=3 and nDay=15, the
                // range kept is 15 March through 10 June.
                strCon.Append(string.Format("  and BirthDay > '1900-1-1' and (({1} <> 0 and month(BirthDay) <> {1}) or day(BirthDay) <= {0}) ", AppGlobal.StrToInt(dr["endnDay"].ToString()), nEndMonth));
            }
            //联系电话
            if (Data.Columns.Contains("Telephone") && !string.IsNullOrEmpty(dr["Telephone"].ToString().Trim()))
            {
                // Telephone, CustName and RoomSigns are checked for emptiness after trimming, so
                // input made only of spaces adds no condition.
                strCon.Append(string.Format(" And Telephone like '%{0}%'", AppGlobal.ChkStr(dr["Telephone"].ToString().Trim())));
            }
            //执行人
            if (Data.Columns.Contains("CustName") && !string.IsNullOrEmpty(dr["CustName"].ToString().Trim()))
            {
                strCon.Append(string.Format(" And CustName like '%{0}%'", AppGlobal.ChkStr(dr["CustName"].ToString().Trim())));
            }
            //房间号
            if (Data.Columns.Contains("RoomSigns") && !string.IsNullOrEmpty(dr["RoomSigns"].ToString().Trim()))
            {
                strCon.Append(string.Format(" And RoomSigns like '%{0}%'", AppGlobal.ChkStr(dr["RoomSigns"].ToString().Trim())));
            }

            int pageCount = 0, recordCount = 0;
            VelneRo bLinkman = new VelneRo(ContionString);

            // Paged through Sms_CustCan_CutPage with the same filter-string, page and page-size
            // contract as the other searches.
            using (DataTable tbUser = bLinkman.Sms_CustCan_CutPage(out pageCount, out recordCount, strCon.ToString(), AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString())))
            {

                strRet = JSONHelper.FromDataTable(tbUser);
            }

            return strRet;
        }

        //常用短信模板查询
        private string SmsInfoSearch(DataTable Data)
        {

            // Paged template search scoped to the login's organization; page and rows are
            // required.
            DataRow dr = Data.Rows[0];
            string strRet = string.Empty;
            StringBuilder strCon = new StringBuilder();

            //机构权限
            strCon.Append(string.Format(" and OrganCode = '{0}'", Bp.LoginOrganCorp));

            if (Data.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()) && dr["CommID"].ToString() != "0")
            {
                // When an address book is chosen, templates tied to it and templates with a NULL
                // or 0 CommID are both returned. With no CommID or "0", no address-book condition
                // is added at all.
                strCon.Append(string.Format(" and (CommID = {0} or isnull(CommID,0) = 0) ", AppGlobal.StrToInt(dr["CommID"].ToString())));
            }
            //短信标题
            if (Data.Columns.Contains("InfoTitle") && !string.IsNullOrEmpty(dr["InfoTitle"].ToString().Trim()))
            {
                // Matches the title anywhere, after trimming and ChkStr.
                strCon.Append(string.Format(" And InfoTitle like '%{0}%'", AppGlobal.ChkStr(dr["InfoTitle"].ToString().Trim())));
            }


            int pageCount = 0, recordCount = 0;
            VelneRo bLinkman = new VelneRo(ContionString);

            using (DataTable tbUser = bLinkman.Sms_Info_CutPage(out pageCount, out recordCount, strCon.ToString(), AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString())))
            {

                strRet = JSONHelper.FromDataTable(tbUser);
            }

            return strRet;
        }
        //删除短信模板
        private string DeleteSmsInfo(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            // Starts as "true" and becomes "false" only if the row has no IID or the delete
            // throws; a delete that matches no record still reports "true".
            string strRet = "true";
            try
            {
                VelneRo bRule = new VelneRo(ContionString);
                bRule.Sms_Info_Base_Delete(AppGlobal.StrToLong(dr["IID"].ToString()));
            }
            catch
            {
                strRet = "false";
            }
            return strRet;
        }
        //一键发送统计
        private string HasSendMsgCount(DataTable Data)
        {
            // Counts one-click-send records with the same filter that HasSendSearch pages through,
            // so the totals shown agree with the grid.
            string strRet = string.Empty;

            //组装where条件
            string strFilter = HasSendSQL(Data);

            // The VelneRo here is created inline with the call connection, and its result table is
            // disposed right after the JSON conversion.
            using (DataTable tbUser = new VelneRo(ContionString).Sms_HasSend_FilterCounts(strFilter))
            {
                strRet = JSONHelper.FromDataTable(tbUser);
            }
            return strRet;
        }
        //一键发送表查询SQL拼接
        private string HasSendSQL(DataTable Data)
        {

            // Builds the filter shared by HasSendSearch, HasSendMsgCount and ReSend, so any change
            // here alters what all three see. Every fragment starts with " and ".
            StringBuilder strCon = new StringBuilder();
            DataRow dr = Data.Rows[0];

            // 机构
            strCon.Append(string.Format(" and OrganCode = '{0}'", Bp.LoginOrganCorp));
            //通讯录编码
            if (Data.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()) && dr["CommID"].ToString() != "0")
            {
                // A CommID of "0" is skipped, which leaves every address book of the organization
                // in scope.
                strCon.Append(string.Format(" and CommID = {0}", AppGlobal.StrToInt(dr["CommID"].ToString())));
            }
            //操作日期
            if (Data.Columns.Contains("StartDate") && Data.Columns.Contains("EndDate") && !string.IsNullOrEmpty(dr["StartDate"].ToString()) && !string.IsNullOrEmpty(dr["EndDate"].ToString()))
            {
                // The range applies only when both StartDate and EndDate are given. The start is
                // moved to 00:00:00 and the end to 23:59:59, so with equal start and end dates the
                // whole of that one day is included.
                string starttime = AppGlobal.StrToDate(dr["StartDate"].ToString()).ToString("yyyy-MM-dd 00:00:00");
                string endtime = AppGlobal.StrToDate(dr["EndDate"].ToString()).ToString("yyyy-MM-dd 23:59:59");
                strCon.Append(string.Format(" And SendDate between '{0}' and '{1}' ", starttime, endtime));
            }

            //执行人
            if (Data.Columns.Contains("CustName") && !string.IsNullOrEmpty(dr["CustName"].ToString().Trim()))
            {
                strCon.Append(string.Format(" And CustName like '%{0}%'", AppGlobal.ChkStr(dr["CustName"].ToString().Trim())));
            }
            //房间号
            if (Data.Columns.Contains("RoomSigns") && !string.IsNullOrEmpty(dr["RoomSigns"].ToString().Trim()))
            {
                strCon.Append(string.Format(" And RoomSigns like '%{0}%'", AppGlobal.ChkStr(dr["RoomSigns"].ToString().Trim())));
            }
            //手机
            if (Data.Columns.Contains("Mobile") && !string.IsNullOrEmpty(dr["Mobile"].ToString()))
            {
                strCon.Append(string.Format(" And Mobile like '%{0}%'", AppGlobal.ChkStr(dr["Mobile"].ToString().Trim())));
            }
            //短信内容
            if (Data.Columns.Contains("Message") && !string.IsNullOrEmpty(dr["Message"].ToString()))
            {
                strCon.Append(string.Format(" And Message like '%{0}%'", AppGlobal.ChkStr(dr["Message"].ToString().Trim())));
            }
            //操作人
            if (Data.Columns.Contains("UserName") && !string.IsNullOrEmpty(dr["UserName"].ToString()))
            {
                strCon.Append(string.Format(" And UserName like '%{0}%'", AppGlobal.ChkStr(dr["UserName"].ToString().Trim())));
            }
            //发送结果
            if (Data.Columns.Contains("ErrMsg") && !string.IsNullOrEmpty(dr["ErrMsg"].ToString()))
            {
                // ErrMsg matches by substring the stored send result, so a fragment of a result
                // text is enough.
                strCon.Append(string.Format(" And ErrMsg like '%{0}%'", AppGlobal.ChkStr(dr["ErrMsg"].ToString().Trim())));
            }
            // Returned without the leading "where"; callers pass it to methods that take such "
            // and " fragments.
            return strCon.ToString();
        }


        //短信发送时间限制
        private string SmsLimitSearch(DataTable Data)
        {
            // Lists limit settings for the login's organization, optionally narrowed by
            // address-book name; page and rows are required.
            string strRet = string.Empty;
            DataRow dr = Data.Rows[0];
            int pageCount = 0, recordCount = 0;
            StringBuilder strCon = new StringBuilder();
            strCon.Append(string.Format(" and OrganCode = '{0}'", Bp.LoginOrganCorp));

            //通讯录
            if (Data.Columns.Contains("CommName") && !string.IsNullOrEmpty(dr["CommName"].ToString()))
            {
                // Unlike most text filters in this class, CommName is not trimmed before ChkStr,
                // so leading or trailing spaces become part of the pattern.
                strCon.Append(string.Format(" And CommName like '%{0}%'", AppGlobal.ChkStr(dr["CommName"].ToString())));
            }

            VelneRo bRule = new VelneRo(ContionString);
            // Uses the same out-parameter paging call shape as the other CutPage searches; only
            // the rows reach the JSON.
            using (DataTable tbUser = bRule.Sms_Limit_CutPage(out pageCount, out recordCount, strCon.ToString()
              , AppGlobal.StrToInt(dr["page"].ToString()), AppGlobal.StrToInt(dr["rows"].ToString())))
            {
                strRet = JSONHelper.FromDataTable(tbUser);
            }

            return strRet;
        }
        //查询一键发送短信
        private string HasSendSearch(DataTable Data)
        {
            // Grid query over the one-click-send view, with the shared HasSendSQL filter.
            string strReturn = string.Empty;
            DataSet dsList = new DataSet();
            DataRow dr = Data.Rows[0];
            int pageCount, recordCount;

            //组装where条件
            string strFilter = HasSendSQL(Data);

            //表名
            string tbName = "view_Sms_HasSend_Filter";

            // GetList pages view_Sms_HasSend_Filter with CutID as key and sort column. page and
            // rows go through Convert.ToInt32, so a missing or non-numeric value throws. The
            // connection string is read from Bp directly, which is the same value Operate stored.
            dsList = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strFilter.ToString()
                , Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString())
                , "CutID", 0, tbName, "CutID");

            // ToEasyUiGrid converts the data set into the grid's JSON shape, unlike the
            // FromDataTable calls used by the CutPage searches.
            strReturn = JSONHelper.ToEasyUiGrid(dsList);
            return strReturn;
        }
        /// <summary>
        /// Re-queues previously sent one-click messages: it clears this user's pending queue, reads
        /// every record matching the HasSendSQL filter, and inserts each one that has text into the
        /// queue under new SMS IDs. Any exception turns the result into "false".
        /// </summary>
        private string ReSend(DataTable Data)
        {
            string strReturn = string.Empty;
            // Scopes the queue clearing to this organization and user, so other users' pending
            // messages stay untouched.
            string filter = " and OrganCode = '" + Bp.LoginOrganCorp + "' and UserCode = '" + Bp.LoginUserCode + "'";
            try
            {
                //清空该用户当日待发送测试表记录
                new VelneRo(ContionString).Sms_MaySend_DeleteMain(filter);

                // Main number for this batch: a date-based code from BulidAutoDateCode(3) followed
                // by the user code. Each queued message adds a six-digit sequence to it.
                string strMainNo = new VelneRo().BulidAutoDateCode(3) + Bp.LoginUserCode;
                string strFilter = HasSendSQL(Data);
                long nDetailNo = 0;
                long lCustID = 0;
                string strMessage = string.Empty;
                string strAtTime = string.Empty;

                // Padding source for the sequence; Substring(1, ...) drops one character so the
                // padding plus the number always give six digits for numbers up to six digits
                // long.
                string codeWF = "000000";
                //明细表插入
                using (DataTable tbW = new VelneRo(ContionString).Sms_HasSend_Filter(strFilter))
                {
                    foreach (DataRow dr in tbW.Rows)
                    {
                        string tmpMobile = dr["Mobile"].ToString();
                        strMessage = dr["Message"].ToString();

                        // Rows with empty text are skipped without using up a sequence number, so
                        // the IDs stay consecutive.
                        if (!string.IsNullOrEmpty(strMessage))
                        {
                            nDetailNo++;
                            // With nDetailNo = 42, Substring(1, 4) gives "0000", so the ID ends in
                            // "000042"; with 1 it ends in "000001".
                            string strSMSID = strMainNo + codeWF.Substring(1, codeWF.Length - nDetailNo.ToString().Length) + nDetailNo.ToString();

                            // The stored MsgLen of the original record is passed on as the count
                            // for the queued copy, instead of being recomputed from the text.
                            int msgLen = AppGlobal.StrToInt(dr["MsgLen"].ToString());
                            // The sender's CustID is passed through; the next argument is lCustID,
                            // which stays 0 for every row, and the send time is strAtTime, which
                            // stays empty.
                            new VelneRo(ContionString).Sms_MaySend_Insert(Bp.LoginOrganCorp, AppGlobal.StrToInt(dr["CommID"].ToString()), AppGlobal.StrToLong(dr["CustID"].ToString())
                                , lCustID, tmpMobile, strMessage, strAtTime, Bp.LoginUserCode, strSMSID, msgLen);
                        }
                        // Once the counter reaches 1,000,000, a fresh main number is generated
                        // after each later row, while the counter itself keeps growing.
                        if (nDetailNo >= 1000000)
                        {
                            strMainNo = new VelneRo().BulidAutoDateCode(3) + Bp.LoginUserCode;
                        }

                    }
                }

                strReturn = "true";
            }
            catch
            {
                // Any failure, including one partway through the rows, is reported only as
                // "false".
                strReturn = "false";
            }
            return strReturn;
        }
        //短信回复
        private string AcceptReply(DataTable Data)
        {
            // Stores a reply to a received message, then queues the reply text to the given mobile
            // and sends the user's batch. It reads SMSID, ReplyMsg, Mobile and CommID from the
            // row, and any exception gives "false".
            string strReturn = "true";
            DataRow dr = Data.Rows[0];
            try
            {
                //生成的待发短信回复
                string SMSID = dr["SMSID"].ToString();//短信编码
                string ReplyMsg = dr["ReplyMsg"].ToString().Trim();//回复内容
                string UserCode = Bp.LoginUserCode;

                //插入到收短信表格中
                VelneRo bRule = new VelneRo(ContionString);
                // Records the reply against the original SMSID together with the replying user's
                // code before anything is queued.
                bRule.Sms_Accept_Reply(SMSID, ReplyMsg, UserCode);

                //通过回复内容生成待发短信表
                string strMobile = dr["Mobile"].ToString();
                string OrganCode = Bp.LoginOrganCorp;
                int CommID = AppGlobal.StrToInt(dr["CommID"].ToString());
                long CustID = 0;
                long RoomID = 0;
                int CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
                string FeesState = "";
                // Characters per message part when the corp has no SMS account row.
                string Circle = "60";
                string strWayType = "";

                TbSystemSmsAccount tbSystemSmsAccount = new TbSystemSmsAccount();
                tbSystemSmsAccount.SQLEx = " and CorpID = " + CorpID.ToString() + " ";
                // The SMS account is looked up by the login's corp ID. When a row exists, its
                // WayType and LimitNum replace the defaults; this method takes the part length
                // from LimitNum, not from the Circle column.
                DataTable tbusSms = new VelneRo().System_SmsAccount_Base_Filter(ref tbSystemSmsAccount);
                if (tbusSms.Rows.Count > 0)
                {
                    DataRow drSms = tbusSms.Rows[0];
                    strWayType = drSms["WayType"].ToString();
                    Circle = drSms["LimitNum"].ToString();//每条短信字符数
                }
                tbusSms.Dispose();

                // If LimitNum parses to 0, WayType "1" falls back to 63 characters and WayType "7"
                // to 65. Any other type with 0 leaves SeNum at 0, and the count stays 1 below.
                int SeNum = AppGlobal.StrToInt(Circle);
                if (strWayType == "1")//移动
                {
                    if (SeNum == 0)
                    {
                        SeNum = 63;
                    }
                }
                if (strWayType == "7")//铁通
                {
                    if (SeNum == 0)
                    {
                        SeNum = 65;
                    }
                }
                long nDetailNo = 1;
                string codeWF = "000000";

                string strMainNo = new VelneRo().BulidAutoDateCode(3) + UserCode;
                // nDetailNo is fixed at 1, so this reply's ID is the new main number followed by
                // "000001".
                string strSMSID = strMainNo + codeWF.Substring(1, codeWF.Length - nDetailNo.ToString().Length) + nDetailNo.ToString();

                int msgLen = ReplyMsg.Length;

                int P = 1;
                if (SeNum > 0)
                {
                    // Part count is the reply length divided by the part size, rounded up: a
                    // 130-character reply with SeNum 63 gives 2.06, so 3.
                    double SmsNum = msgLen / Convert.ToDouble(SeNum);
                    P = Convert.ToInt32(Math.Ceiling(SmsNum));
                }

                int N = P;

                // The reply is queued with CustID and RoomID of 0 and the computed part count,
                // addressed only by the Mobile from the row.
                new VelneRo(ContionString).Sms_MaySend_Insert(OrganCode, CommID, CustID, RoomID, strMobile
                    , ReplyMsg, FeesState, UserCode, strSMSID, N);

                //发送

                new VelneRo(ContionString).Sms_Send_BatchIns(OrganCode, UserCode);
            }
            catch
            {
                // A failure at any step, including after the reply was recorded, makes the result
                // "false".
                strReturn = "false";
            }

            return strReturn;
        }
        //得到常用短信分页信息
        private string ListSmsInfo(DataTable Data)
        {
            // Grid list of templates for the login's organization, filtered by address book, title
            // and content; page and rows are required.
            DataRow dr = Data.Rows[0];
            //1写入筛选条件

            //写入通讯录
            string StrCommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                StrCommID = dr["CommID"].ToString();
            }
            //短信标题
            string StrInfoTitle = "";
            if (Data.Columns.Contains("InfoTitle"))
            {
                StrInfoTitle = dr["InfoTitle"].ToString();
            }
            //短信内容
            string StrInfoContent = "";
            if (Data.Columns.Contains("InfoContent"))
            {
                StrInfoContent = dr["InfoContent"].ToString();
            }
            //2写入where条件
            int nCommID = AppGlobal.StrToInt(StrCommID);

            string userOrganCode = Bp.LoginOrganCorp;
            string userCode = Bp.LoginUserCode;


            //限制机构
            string filter = " and OrganCode = '" + userOrganCode + "' ";
            // A non-zero CommID returns that address book's templates plus the shared ones with
            // CommID 0. Zero, or a CommID that is missing or does not parse, returns only the
            // shared ones. This differs from SmsInfoSearch, which adds no CommID condition in that
            // case.
            if (nCommID != 0)
            {
                //如果通讯录不等于 0
                filter = filter + " and (CommID = " + nCommID + " or CommID = 0) ";
            }
            else
            {
                filter += " and CommID = 0 ";
            }
            if (StrInfoTitle != "")
            {
                // Title and content go through AppGlobal.ToWildcard, not ChkStr, before the
                // substring match. The finished filter is also kept in Bp.LoginExcelSQL so an
                // export can reuse it.
                filter = filter + " and InfoTitle like '%" + AppGlobal.ToWildcard(StrInfoTitle) + "%' ";
            }
            if (StrInfoContent != "")
            {
                filter = filter + " and InfoContent like '%" + AppGlobal.ToWildcard(StrInfoContent) + "%' ";
            }

            //保存filter对象到导出excel用
            Bp.LoginExcelSQL = filter;

            //3写入要查询的数据表名
            string tbName = "view_Sms_Info_Filter";

            // GetList pages view_Sms_Info_Filter keyed and sorted on IID, and the data set goes
            // back as grid JSON.
            int pageCount, recordCount;
            //4取符合条件的分页结果集  输出分页号 纪录总数
            DataSet dsList = BaseGetData.GetList(ContionString, out pageCount, out recordCount, filter.ToString()
                , Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString())
                , "IID", 0, tbName, "IID");

            //接本过程数据后可用publicBase中jsonHelper类将数据集转换为Json字符串发回客户端显示
            return JSONHelper.ToEasyUiGrid(dsList);
        }

        //手机余额
        private string LoadBalance(DataTable Data)
        {
            // Reports the corp's SMS account state for the send screen as one pipe-delimited
            // string; with a positive CommID, that address book's signature and daily limit are
            // filled in too.
            DataRow dr = Data.Rows[0];
            string StrCommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                StrCommID = dr["CommID"].ToString();
            }
            string Circle = "";//每条短信字符数
            string PassWord = "";//密码
            string Balance = "";//余额
            string WayType = "";//方式 1-移动 2-联通 3-电信
            string IsLimit = "";//是否生成限拼
            string LimitNum = "";//发送条数
            string IsSign = "";//是否允许增加前缀
            string Signature = "";//手机签名
            string resultCounts = "";


            int CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            TbSystemSmsAccount tbSystemSmsAccount = new TbSystemSmsAccount();
            tbSystemSmsAccount.SQLEx = " and CorpID = " + CorpID.ToString() + " ";
            // Account fields stay empty strings when the corp has no account row; that empty state
            // is what produces the error message below.
            DataTable tbusSms = new VelneRo().System_SmsAccount_Base_Filter(ref tbSystemSmsAccount);
            if (tbusSms.Rows.Count > 0)
            {
                DataRow drSms = tbusSms.Rows[0];
                Circle = drSms["Circle"].ToString();//每条短信字符数
                PassWord = drSms["PassWord"].ToString();//密码
                Balance = drSms["Balance"].ToString();//余额
                WayType = drSms["WayType"].ToString();//方式 1-移动 2-联通 3-电信
                IsLimit = drSms["IsLimit"].ToString();//是否生成限拼
                LimitNum = drSms["LimitNum"].ToString();//发送条数
                IsSign = drSms["IsSign"].ToString();//是否允许增加前缀
                Signature = drSms["Signature"].ToString();//手机签名
            }
            tbusSms.Dispose();

            int nCommID = AppGlobal.StrToInt(StrCommID);
            // Address-book settings only apply for a positive CommID, and a signature row for that
            // address book replaces the account-level IsSign and Signature.
            if (nCommID > 0)
            {
                string comm = " and CommID = " + nCommID.ToString() + " ";
                DataTable tbSign = new VelneRo(ContionString).Sms_Sign_Filter(comm);
                if (tbSign.Rows.Count > 0)
                {
                    IsSign = tbSign.Rows[0]["IsSign"].ToString();
                    Signature = tbSign.Rows[0]["Signature"].ToString();
                }
                tbSign.Dispose();
                //每日限时发送设置
                DataTable tbCount = new VelneRo(ContionString).Sms_Limit_FilterCount(nCommID);
                // When the address book's limit row has IsLimit "1", its Result text is reported.
                // Otherwise a fixed "not limited" text is used, and with no row at all
                // resultCounts stays empty.
                if (tbCount.Rows.Count > 0)
                {
                    DataRow drc = tbCount.Rows[0];
                    string ISLimit = drc["IsLimit"].ToString();
                    if (ISLimit == "1")
                    {
                        resultCounts = drc["Result"].ToString();
                    }
                    else
                    {
                        resultCounts = "未限制";
                    }
                }
                tbCount.Dispose();
            }
            //确定每条拼接的字数
            //移动云MAS
            if (WayType == "1")
            {
                // An empty or "0" LimitNum defaults to "63" for WayType "1" and "65" for WayType
                // "7"; other types report it unchanged.
                if (LimitNum == "" || LimitNum == "0")
                {
                    LimitNum = "63";
                }
            }
            //铁通
            if (WayType == "7")
            {
                if (LimitNum == "" || LimitNum == "0")
                {
                    LimitNum = "65";
                }
            }

            string errorMsg = "";
            // Missing Circle or PassWord, which includes the case with no account row, produces
            // the "account not set" message while the reply still begins with "true".
            if (Circle == "" || PassWord == "")
            {
                errorMsg = "未设置发送短信的账号！";
            }
            else
            {
                errorMsg = "";
            }

            // Field order is Balance, limit result, IsSign, Signature, IsLimit, LimitNum and error
            // message after a leading "true", eight fields in all. The client splits on "|", so
            // the order must not change.
            string strSend = "true|" + Balance + "|" + resultCounts + "|" + IsSign + "|" + Signature + "|" + IsLimit + "|" + LimitNum + "|" + errorMsg;
            return strSend;

        }

        /// <summary>
        /// Fills the custom fee-item placeholders of an already rendered message. Each fee item
        /// that is neither deleted nor a tree root is applied in turn, and each pass gets the
        /// previous pass's output.
        /// </summary>
        private string GetCostMsg(int CommID, long CustID, long RoomID, string FeesStateDate, string FeesEndDate, string Message)
        {
            string strAfter = Message;
            TbHSPRCorpCostItem tbCorpCostItem = new TbHSPRCorpCostItem();
            // This lookup runs on the call connection and has no organization condition; the
            // filter is only the deletion and tree-root flags.
            tbCorpCostItem.SQLEx = " and IsDelete = 0 and IsTreeRoot = 0 ";
            DataTable tbusCorpCostItem = new VelneRo(ContionString).HSPR_CorpCostItem_Base_Filter(ref tbCorpCostItem);
            foreach (DataRow drC in tbusCorpCostItem.Rows)
            {
                long CorpCostID = AppGlobal.StrToLong(drC["CorpCostID"].ToString());
                string CostName = drC["CostName"].ToString();
                // Chaining strAfter means every item sees the text as changed by the items before
                // it. With no items, the message comes back unchanged.
                strAfter = new VelneRo(ContionString).Sms_MaySend_UpdateMsgOne(CommID, CustID, RoomID
                    , FeesStateDate, FeesEndDate, CorpCostID, CostName, strAfter);
            }
            // The item table is disposed only after the loop has finished, since the rows are read
            // during the loop.
            tbusCorpCostItem.Dispose();
            return strAfter;
        }

        //生成待发短信
        private string MaySendCre(DataTable Data)
        {
            // Builds the pending queue for this user. It saves the split and signature settings,
            // clears the user's earlier pending messages, then renders the message once per unique
            // customer ID, or once per unique mobile when no customers are chosen. Each result is
            // queued whole or split into numbered parts.
            DataRow dr = Data.Rows[0];
            //1写入筛选条件

            //写入通讯录
            string StrCommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                StrCommID = dr["CommID"].ToString();
            }
            //执行人
            string StrCustIDs = "";
            if (Data.Columns.Contains("CustIDs"))
            {
                StrCustIDs = dr["CustIDs"].ToString();
            }
            //费项开始期间
            string StrFeesStateDate = "";
            if (Data.Columns.Contains("FeesStateDate"))
            {
                // Fee dates are normalized to "yyyy-MM-dd HH:mm:ss" whenever the column exists;
                // they are passed into the message rendering for each recipient.
                StrFeesStateDate = AppGlobal.StrToDate(dr["FeesStateDate"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
            }
            //费项结束期间
            string StrFeesEndDate = "";
            if (Data.Columns.Contains("FeesEndDate"))
            {
                StrFeesEndDate = AppGlobal.StrToDate(dr["FeesEndDate"].ToString()).ToString("yyyy-MM-dd HH:mm:ss");
            }

            //手机短信
            string StrMessage = "";
            if (Data.Columns.Contains("Message"))
            {
                StrMessage = dr["Message"].ToString();
            }
            //写入手机签名
            string strhiIsSign = "";
            if (Data.Columns.Contains("hiIsSign"))
            {
                strhiIsSign = dr["hiIsSign"].ToString();
            }
            // hiIsSign, hiIsMul and hiIsAtTime count as switched on only when they parse to
            // exactly 1; anything else leaves the option off.
            int IsSign = AppGlobal.StrToInt(strhiIsSign);
            bool AcSign = false;
            if (IsSign == 1)
            {
                AcSign = true;
            }
            string StrSignature = "";
            if (Data.Columns.Contains("Signature"))
            {
                StrSignature = dr["Signature"].ToString();
            }
            string strhiIsMul = "";
            if (Data.Columns.Contains("hiIsMul"))
            {
                strhiIsMul = dr["hiIsMul"].ToString();
            }
            int IsMul = AppGlobal.StrToInt(strhiIsMul);
            bool AcMul = false;
            if (IsMul == 1)
            {
                AcMul = true;
            }
            //写入限拼设置
            string StrLimitNum = "";
            if (Data.Columns.Contains("LimitNum"))
            {
                StrLimitNum = dr["LimitNum"].ToString();
            }
            // LimitNum is the part length used for counting and splitting. A value of 0 means
            // counts stay 1 and no splitting size is defined.
            int Circle = AppGlobal.StrToInt(StrLimitNum);



            //定时发送
            string AtTime = "";
            string strhiIsAtTime = "";
            if (Data.Columns.Contains("hiIsAtTime"))
            {
                strhiIsAtTime = dr["hiIsAtTime"].ToString();
            }
            int hiIsAtTime = AppGlobal.StrToInt(strhiIsAtTime);
            bool IsAt = false;
            if (hiIsAtTime == 1)
            {
                IsAt = true;
            }
            //手机号码
            string StrMobile = "";
            if (Data.Columns.Contains("Mobile"))
            {
                StrMobile = dr["Mobile"].ToString();
            }

            //写入定时发送日期
            if (IsAt)
            {
                string YearT = "";
                if (Data.Columns.Contains("nYear"))
                {
                    YearT = dr["nYear"].ToString();
                }
                string MonthT = "";
                if (Data.Columns.Contains("nMonth"))
                {
                    MonthT = dr["nMonth"].ToString();
                }
                string DayT = "";
                if (Data.Columns.Contains("nDay"))
                {
                    DayT = dr["nDay"].ToString();
                }
                string HourT = "";
                if (Data.Columns.Contains("nHour"))
                {
                    HourT = dr["nHour"].ToString();
                }
                string MinuteT = "";
                if (Data.Columns.Contains("nMinute"))
                {
                    MinuteT = dr["nMinute"].ToString();
                }

                int nYearBegin = AppGlobal.StrToInt(YearT);
                int nMonthBegin = AppGlobal.StrToInt(MonthT);
                int nDayBegin = AppGlobal.StrToInt(DayT);
                int nHourBegin = AppGlobal.StrToInt(HourT);
                int nMinuteBegin = AppGlobal.StrToInt(MinuteT);
                // The scheduled time is assembled from nYear to nMinute and kept only if it lies
                // after now, so a past or unchanged time leaves AtTime empty.
                DateTime dtBegin = AppGlobal.CheckDateTime(nYearBegin, nMonthBegin, nDayBegin, nHourBegin, nMinuteBegin, 0);
                if (dtBegin > DateTime.Now)
                {
                    AtTime = dtBegin.ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
            int StrintCommID = AppGlobal.StrToInt(StrCommID);
            int CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            string userOrganCode = Bp.LoginOrganCorp;
            // Everything from here on is scoped by the login's organization and user codes.
            string userCode = Bp.LoginUserCode;
            //写入限拼设置到系统表
            new VelneRo().System_SmsAccount_UpdateLimit(CorpID, IsMul, Circle);

            //写入是否生成手机签名和签名
            new VelneRo().System_SmsAccount_UpdateSign(CorpID, IsSign, StrSignature);
            // Split and signature settings are saved to the corp account before generation, and
            // the signature is also saved for the address book when one is chosen.
            if (StrintCommID > 0)
            {
                new VelneRo(ContionString).Sms_Sign_InsUpdate(StrintCommID, IsSign, StrSignature);
            }


            /*清除不发机构编码+帐户编码  的待发短信表记录*/
            string filter = " and OrganCode = '" + userOrganCode + "' and UserCode = '" + userCode + "'";
            // Clears this user's earlier pending messages so that the queue holds only what this
            // call generates.
            new VelneRo(ContionString).Sms_MaySend_DeleteMain(filter);
            long lCustID = 0;
            long lRoomID = 0;
            decimal decCount = 0;
            string strReturn = "";

            string tmpMobile;
            // Same ID scheme as ReSend: a date code plus the user code, followed by a six-digit
            // sequence.
            string strMainNo = new VelneRo().BulidAutoDateCode(3) + userCode;
            string codeWF = "000000";

            // Customer IDs take priority: when CustIDs is non-empty the mobile list is ignored
            // entirely.
            long nDetailNo = 0;
            //如果在执行人查询里面选择了执行人或房间号
            if (StrCustIDs != "")
            {
                lRoomID = 0;
                // Duplicate IDs are removed with AppGlobal.RemoveDup before the loop, so each
                // customer is rendered at most once per call.
                string[] arrCustID = StrCustIDs.Split(',');
                arrCustID = AppGlobal.RemoveDup(arrCustID);
                decCount = Convert.ToDecimal(arrCustID.Length);
                //只要选择一个，就发送一条
                foreach (string strs in arrCustID)
                {
                    lCustID = AppGlobal.StrToLong(strs);
                    // Entries that do not parse to a non-zero ID are skipped.
                    if (lCustID != 0)
                    {
                        string strPMobile = "";
                        // The mobile argument is always empty in this branch and RoomID is 0, so
                        // the recipient is identified by the address book and customer ID when the
                        // message is rendered.
                        strReturn = new VelneRo(ContionString).Sms_MaySend_UpdateMsg(StrintCommID, lCustID, lRoomID, strPMobile.Trim(), StrMessage
                                , StrFeesStateDate, StrFeesEndDate);
                        // Only texts that still contain the custom fee-item marker pay for the
                        // extra per-item pass in GetCostMsg.
                        if (strReturn.IndexOf("$期间未收自定义费项金额(") >= 0)
                        {
                            strReturn = GetCostMsg(StrintCommID, lCustID, lRoomID, StrFeesStateDate, StrFeesEndDate, strReturn);
                        }
                        // An empty rendered text means nothing is queued for this customer.
                        if (strReturn != "")
                        {
                            if (AcSign)
                            {
                                if (StrSignature != "")
                                {
                                    // The signature is appended in 【】 before the length is
                                    // measured, so it counts toward the part count and can be
                                    // split along with the text.
                                    strReturn = strReturn + "【" + StrSignature + "】";
                                }
                            }
                            if (!AcMul)
                            {
                                nDetailNo++;
                                string strSMSID = strMainNo + codeWF.Substring(1, codeWF.Length - nDetailNo.ToString().Length) + nDetailNo.ToString();
                                int msgLen = strReturn.Length;
                                int p = 1;
                                int n = 1;
                                if (Circle > 0)
                                {
                                    // Unsplit mode queues the whole text as one record and stores
                                    // its part count: 150 characters with Circle 70 gives
                                    // ceil(2.14), so 3.
                                    double mun = msgLen / Convert.ToDouble(Circle);
                                    n = Convert.ToInt32(Math.Ceiling(mun));
                                    p = n;
                                }
                                new VelneRo(ContionString).Sms_MaySend_Insert(userOrganCode, StrintCommID, lCustID, lRoomID, strPMobile.Trim()
                                        , strReturn, AtTime, userCode, strSMSID, p);
                            }
                            else  //判断是否生成限拼
                            {
                                // Split mode with Circle 70 and 150 characters: n starts at 3.
                                // Because 150 > 70, n is recomputed against 70 minus the five
                                // characters of "(3-3)", so ceil(150/65) = 3, and the first part
                                // is characters 0–64 plus "(3-1)".
                                int msgLen = strReturn.Length;
                                int p = 1;
                                int n = 1;
                                if (Circle > 0)
                                {
                                    double mun = msgLen / Convert.ToDouble(Circle);
                                    n = Convert.ToInt32(Math.Ceiling(mun));
                                    p = n;
                                }
                                int ci = 1;
                                int ka = 0;
                                string kl = "";
                                string tmpMsg = "";
                                // A text that fits in one part is queued once with no "(n-i)"
                                // suffix; the loop then stops after that single insert because
                                // msgLen ≤ Circle.
                                if (msgLen <= ci * Circle)
                                {
                                    kl = "";
                                    tmpMsg = strReturn.Substring(((ci - 1) * Circle));
                                }
                                else
                                {
                                    n = Convert.ToInt32(Math.Ceiling(msgLen / Convert.ToDouble(Circle - ("(" + n.ToString() + "-" + n.ToString() + ")").Length)));
                                    p = n;
                                    kl = "(" + n.ToString() + "-" + ci.ToString() + ")";
                                    ka = kl.Length;
                                    tmpMsg = strReturn.Substring(((ci - 1) * (Circle - ka)), Circle - ka) + kl;
                                }
                                // Each pass queues the current part under the next sequence
                                // number, with p as the total count. In the example, the second
                                // part is characters 65–129 plus "(3-2)". The third part is the
                                // remaining 20 characters plus "(3-3)", and then 150 ≤ 3×65 ends
                                // the loop.
                                while (tmpMsg != "")
                                {
                                    nDetailNo++;
                                    string strSMSID = strMainNo + codeWF.Substring(1, codeWF.Length - nDetailNo.ToString().Length) + nDetailNo.ToString();
                                    new VelneRo(ContionString).Sms_MaySend_Insert(userOrganCode, StrintCommID, lCustID, lRoomID, strPMobile.Trim()
                                        , tmpMsg, AtTime, userCode, strSMSID, p);

                                    ci++;
                                    if (msgLen <= ((ci - 1) * (Circle - ka)))
                                    {
                                        break;
                                    }
                                    // When the rest fits in the next slot, the final part takes
                                    // everything from the offset onward without a fixed length.
                                    if (msgLen <= ci * (Circle - ka))
                                    {
                                        kl = "(" + n.ToString() + "-" + ci.ToString() + ")";
                                        ka = kl.Length;
                                        tmpMsg = strReturn.Substring(((ci - 1) * (Circle - ka))) + kl;
                                    }
                                    else
                                    {
                                        kl = "(" + n.ToString() + "-" + ci.ToString() + ")";
                                        ka = kl.Length;
                                        tmpMsg = strReturn.Substring(((ci - 1) * (Circle - ka)), Circle - ka) + kl;
                                    }
                                }
                            }

                        }

                    }
                    // The same renewal as in ReSend: once past 1,000,000, each later recipient
                    // gets a fresh main number.
                    if (nDetailNo >= 1000000)
                    {
                        strMainNo = new VelneRo().BulidAutoDateCode(3) + userCode;
                    }
                }
                // Success is reported even when every customer was skipped or rendered empty.
                return "true|生成成功";
            }
            //如果在批量生成中未选择执行人并且填写了手机号
            else
            {
                // Used only when no customers were chosen; an empty mobile list is the one case
                // that returns failure.
                if (StrMobile != "")
                {
                    lCustID = 0;
                    lRoomID = 0;
                    // Line breaks and spaces are removed before splitting on commas, so a list
                    // pasted one number per line must still use commas. Duplicates are removed and
                    // empty entries are skipped.
                    StrMobile = StrMobile.Replace("\r\n", "");
                    StrMobile = StrMobile.Replace("\r", "");
                    StrMobile = StrMobile.Replace("\n", "");
                    StrMobile = StrMobile.Replace(" ", "");
                    string[] arrMobile = StrMobile.Split(',');
                    arrMobile = AppGlobal.RemoveDup(arrMobile);
                    decCount = Convert.ToDecimal(arrMobile.Length);
                    foreach (string strs in arrMobile)
                    {
                        if (strs != "")
                        {
                            tmpMobile = strs;
                            // Same rendering as the customer branch, but with CustID 0 and the
                            // mobile supplied, so the message is rendered per number.
                            strReturn = new VelneRo(ContionString).Sms_MaySend_UpdateMsg(StrintCommID, lCustID, lRoomID, tmpMobile.Trim(), StrMessage
                                    , StrFeesStateDate, StrFeesEndDate);
                            if (strReturn.IndexOf("$期间未收自定义费项金额(") >= 0)
                            {
                                strReturn = GetCostMsg(StrintCommID, lCustID, lRoomID, StrFeesStateDate, StrFeesEndDate, strReturn);
                            }
                            // From here the signature, unsplit and split handling match the
                            // customer branch exactly, except that the trimmed mobile is stored on
                            // each queued record.
                            if (strReturn != "")
                            {
                                if (AcSign)
                                {
                                    if (StrSignature != "")
                                    {
                                        strReturn = strReturn + "【" + StrSignature + "】";
                                    }
                                }
                                if (!AcMul)
                                {
                                    nDetailNo++;
                                    string strSMSID = strMainNo + codeWF.Substring(1, codeWF.Length - nDetailNo.ToString().Length) + nDetailNo.ToString();
                                    int msgLen = strReturn.Length;
                                    int p = 1;
                                    int n = 1;
                                    if (Circle > 0)
                                    {
                                        double mun = msgLen / Convert.ToDouble(Circle);
                                        n = Convert.ToInt32(Math.Ceiling(mun));
                                        p = n;
                                    }
                                    new VelneRo(ContionString).Sms_MaySend_Insert(userOrganCode, StrintCommID, lCustID, lRoomID, tmpMobile.Trim()
                                        , strReturn, AtTime, userCode, strSMSID, p);
                                }
                                else  //判断是否生成限拼
                                {
                                    int msgLen = strReturn.Length;
                                    int p = 1;
                                    int n = 1;
                                    if (Circle > 0)
                                    {
                                        double mun = msgLen / Convert.ToDouble(Circle);
                                        n = Convert.ToInt32(Math.Ceiling(mun));
                                        p = n;
                                    }
                                    int ci = 1;
                                    int ka = 0;
                                    string kl = "";
                                    string tmpMsg = "";
                                    if (msgLen <= ci * Circle)
                                    {
                                        kl = "";
                                        tmpMsg = strReturn.Substring(((ci - 1) * Circle));
                                    }
                                    else
                                    {
                                        // Same recalculation of the part count with the suffix
                                        // length subtracted as in the customer branch; see the
                                        // worked 150-character example there.
                                        n = Convert.ToInt32(Math.Ceiling(msgLen / Convert.ToDouble(Circle - ("(" + n.ToString() + "-" + n.ToString() + ")").Length)));
                                        p = n;
                                        kl = "(" + n.ToString() + "-" + ci.ToString() + ")";
                                        ka = kl.Length;
                                        tmpMsg = strReturn.Substring(((ci - 1) * (Circle - ka)), Circle - ka) + kl;
                                    }
                                    while (tmpMsg != "")
                                    {
                                        nDetailNo++;
                                        string strSMSID = strMainNo + codeWF.Substring(1, codeWF.Length - nDetailNo.ToString().Length) + nDetailNo.ToString();
                                        new VelneRo(ContionString).Sms_MaySend_Insert(userOrganCode, StrintCommID, lCustID, lRoomID, tmpMobile.Trim()
                                            , tmpMsg, AtTime, userCode, strSMSID, p);

                                        ci++;
                                        if (msgLen <= ((ci - 1) * (Circle - ka)))
                                        {
                                            break;
                                        }
                                        if (msgLen <= ci * (Circle - ka))
                                        {
                                            kl = "(" + n.ToString() + "-" + ci.ToString() + ")";
                                            ka = kl.Length;
                                            tmpMsg = strReturn.Substring(((ci - 1) * (Circle - ka))) + kl;
                                        }
                                        else
                                        {
                                            kl = "(" + n.ToString() + "-" + ci.ToString() + ")";
                                            ka = kl.Length;
                                            tmpMsg = strReturn.Substring(((ci - 1) * (Circle - ka)), Circle - ka) + kl;
                                        }
                                    }
                                }

                            }
                        }

                        if (nDetailNo >= 1000000)
                        {
                            strMainNo = new VelneRo().BulidAutoDateCode(3) + userCode;
                        }
                    }

                    // Success is reported even if every number was empty or every render returned
                    // nothing.
                    return "true|生成成功";

                }
                else
                {
                    return "false|生成失败";
                }

            }

        }


        //对待发短信的记录编辑
        private string MaySendEdit(DataTable Data)
        {
            // Edits one pending message. Only a positive IID leads to the update, and Message and
            // SendAtTime are passed on as given, including empty values.
            DataRow dr = Data.Rows[0];
            string IID = "";
            if (Data.Columns.Contains("IID"))
            {
                IID = dr["IID"].ToString();
            }
            //短信内容
            string Message = "";
            if (Data.Columns.Contains("Message"))
            {
                Message = dr["Message"].ToString();
            }
            //定时发送
            string SendAtTime = "";
            if (Data.Columns.Contains("SendAtTime"))
            {
                SendAtTime = dr["SendAtTime"].ToString();
            }
            long nIID = AppGlobal.StrToLong(IID);
            // A missing, empty or non-positive IID returns "false" without touching the queue.
            if (nIID > 0)
            {
                new VelneRo(ContionString).Sms_MaySend_Update(nIID, Message, SendAtTime);
                return "true";
            }
            else
            {
                return "false";
            }
        }

        //发往短信队列表
        private string PushMaySend(DataTable Data)
        {
            // Sends this user's pending queue only if the corp balance covers it. The pending
            // count comes from the filtered count query, and the balance from the corp's SMS
            // account row.
            string Ban = "";//移动发送的数量
            string Bal = "";//账户的剩余条数
            string userOrganCode = Bp.LoginOrganCorp;
            string userCode = Bp.LoginUserCode;

            string filter = " and OrganCode = '" + userOrganCode + "' and UserCode = '" + userCode + "'";
            // Counts only this organization's and user's pending records, matching the scope used
            // when the queue was filled.
            DataTable tbusSms = new VelneRo(ContionString).Sms_MaySend_FilterCounts(filter);
            if (tbusSms.Rows.Count > 0)
            {
                DataRow drSms = tbusSms.Rows[0];
                Ban = drSms["Counts"].ToString();
            }
            tbusSms.Dispose();

            int CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            TbSystemSmsAccount tbSystemSmsAccount = new TbSystemSmsAccount();
            tbSystemSmsAccount.SQLEx = " and CorpID = " + CorpID.ToString() + " ";
            // With no account row, Bal stays empty and parses as the balance, so any pending count
            // larger than it blocks the send.
            DataTable tbusSmsAccount = new VelneRo().System_SmsAccount_Base_Filter(ref tbSystemSmsAccount);
            if (tbusSmsAccount.Rows.Count > 0)
            {
                DataRow drSms = tbusSmsAccount.Rows[0];
                Bal = drSms["Balance"].ToString();
            }
            tbusSmsAccount.Dispose();

            int bal = AppGlobal.StrToInt(Bal);
            int ban = AppGlobal.StrToInt(Ban);
            // Comparison example: 120 pending parts against a balance of 100 is refused with the
            // "not enough remaining" message, while 100 against 100 proceeds.
            if (ban > bal)
            {
                return "false|账户剩余条数不足！";
            }
            else
            {
                // Hands the whole pending queue of this organization and user to the batch send in
                // one call.
                new VelneRo(ContionString).Sms_Send_BatchIns(userOrganCode, userCode);
                return "false|发送成功";
            }

        }

        //待发短信队列表

        private string LoadMaySend(DataTable Data)
        {
            // Grid list of this user's pending queue, with optional substring filters on customer
            // name, room sign, mobile and message text; page and rows are required.
            DataRow dr = Data.Rows[0];
            //写入通讯录
            string StrCommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                StrCommID = dr["CommID"].ToString();
            }
            //执行人
            string strCustName = "";
            if (Data.Columns.Contains("S_CustName"))
            {
                strCustName = dr["S_CustName"].ToString();
            }
            string strRoomSign = "";
            if (Data.Columns.Contains("S_RoomSign"))
            {
                strRoomSign = dr["S_RoomSign"].ToString();
            }
            //手机
            string strMobile = "";
            if (Data.Columns.Contains("S_Mobile"))
            {
                strMobile = dr["S_Mobile"].ToString();
            }
            //发送短信
            string strMessage = "";
            if (Data.Columns.Contains("S_Message"))
            {
                strMessage = dr["S_Message"].ToString();
            }
            int nCommID = AppGlobal.StrToInt(StrCommID);
            string userOrganCode = Bp.LoginOrganCorp;
            string userCode = Bp.LoginUserCode;
            // The queue view is always limited to the login's organization and user code. The text
            // filters go through ToWildcard, and the final filter is also kept in Bp.LoginExcelSQL
            // for export.
            string filter = " and OrganCode = '" + userOrganCode + "' and UserCode = '" + userCode + "'";
            if (strCustName != "")
            {
                filter = filter + " and CustName like '%" + AppGlobal.ToWildcard(strCustName) + "%' ";
            }
            if (strRoomSign != "")
            {
                filter = filter + " and RoomSigns like '%" + AppGlobal.ToWildcard(strRoomSign) + "%' ";
            }
            if (strMobile != "")
            {
                filter = filter + " and Mobile like '%" + AppGlobal.ToWildcard(strMobile) + "%' ";
            }
            if (strMessage != "")
            {
                filter = filter + " and Message like '%" + AppGlobal.ToWildcard(strMessage) + "%' ";
            }
            //保存filter对象到导出excel用
            Bp.LoginExcelSQL = filter;

            //3写入要查询的数据表名
            string tbName = "view_Sms_MaySend_Filter";

            // GetList pages view_Sms_MaySend_Filter keyed and sorted on IID, and the data set is
            // returned as grid JSON.
            int pageCount, recordCount;
            //4取符合条件的分页结果集  输出分页号 纪录总数
            DataSet dsList = BaseGetData.GetList(ContionString, out pageCount, out recordCount, filter.ToString()
                , Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString())
                , "IID", 0, tbName, "IID");

            //接本过程数据后可用publicBase中jsonHelper类将数据集转换为Json字符串发回客户端显示
            return JSONHelper.ToEasyUiGrid(dsList);
        }
        //删除待发短信队列
        private string DeleteMaySend(DataTable Data)
        {
            // Removes one pending message by IID and returns a pipe-delimited status with a
            // message.
            DataRow dr = Data.Rows[0];
            string strReturn = "";
            string IID = "";
            if (Data.Columns.Contains("IID"))
            {
                IID = dr["IID"].ToString();
            }
            long nIID = AppGlobal.StrToLong(IID);
            // Only a positive IID reaches the delete. Otherwise the "nothing to delete" status is
            // returned and the queue is left unchanged.
            if (nIID > 0)
            {
                new VelneRo(ContionString).Sms_MaySend_Delete(nIID);
                strReturn = "true|删除成功";
            }
            else
            {
                strReturn = "false|没有要删除的数据!";
            }
            return strReturn;
        }
    }
}
