/*
 * Runs incident operations chosen by an operation-type string. Each handler reads its parameters
 * from the first row of the incoming DataTable and returns a string. Query handlers build a string
 * of " AND ..." SQL conditions in a StringBuilder and pass it, with page and rows from the row, to
 * BaseGetData.GetList against a named view or table; JSONHelper.ToEasyUiGrid turns the DataSet
 * into grid JSON. Write handlers call stored procedures through Dapper, or methods on
 * BusinessRule.VelneRo, and then trigger pushes through IncidentAcceptPush_JH. Some of them also
 * mark OA to-do messages as done. They report plain "true", "false" or "false1" strings, and
 * exceptions are caught and turned into those strings. Free-text values go through SqlEncode
 * before being joined into SQL, and numeric IDs go through AppGlobal.StrToLong or StrToInt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using ELBELIA.DBUtility;
using Common;
using Dapper;
using DapperExtensions;
using System.Data.SqlClient;

namespace Libraries
{
    /// <summary>
    /// Handlers fall into two groups. Paged list queries return EasyUI grid JSON. Actions return
    /// "true", "false" or a "false1"-prefixed result. The caller can only tell which format to
    /// expect from the OpType it sent, because both come back as a plain string.
    /// </summary>
    public class IncidentProcessingNew : PubInfo
    {
        /// <summary>
        /// 执行推送操作
        /// </summary>
        /// <param name="OpType">操作类型，如search,del,render等</param>
        /// <param name="Data">具体数据</param>
        /// <returns>操作结果</returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = "";
            EasyUiTree eTree = new EasyUiTree();
            DataSet DS = new DataSet();

            // Rows[0] is read here, before the switch. An empty Data table therefore throws from
            // Operate itself, whatever the OpType, and no handler ever runs.
            DataRow Row = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            string TypeID = "";
            string IncidentSource = "";
            string IncidentPlace = "";
            string DrClass = "1";
            //报事类型
            if (Data.Columns.Contains("TypeID") && !string.IsNullOrWhiteSpace(Row["TypeID"].ToString()) && Row["TypeID"].ToString() != "0")
            {
                TypeID = Row["TypeID"].ToString().Trim(',', ' ');
            }
            if (Data.Columns.Contains("IncidentSource") && !string.IsNullOrWhiteSpace(Row["IncidentSource"].ToString()))
            {
                IncidentSource = Row["IncidentSource"].ToString();
            }
            if (Data.Columns.Contains("IncidentPlace") && !string.IsNullOrWhiteSpace(Row["IncidentPlace"].ToString()))
            {
                IncidentPlace = Row["IncidentPlace"].ToString();
            }

            if (Data.Columns.Contains("DrClass") && !string.IsNullOrWhiteSpace(Row["DrClass"].ToString()))
            {
                DrClass = Row["DrClass"].ToString();
            }
            // Matching is exact and case-sensitive: "VerbalTransmit" and "verbaldeal" differ in
            // casing and must be sent exactly as written. An OpType with no case leaves strResult
            // at its initial empty string, and that empty string is what the caller receives.
            switch (OpType)
            {
                // Search, the action handlers and the detail handlers take the whole table. From
                // GetIncidentDelayList onward the handlers take only Row and reach the column list
                // through Row.Table.Columns.
                case "search": strResult = Search(Data); break; //查询
                case "verbaldeal": strResult = VerbalDeal(Data); break; //口头处理
                case "delete": strResult = Delete(Data); break; //删除
                case "VerbalTransmit": strResult = VerbalTransmit(Data); break; //口头转发引发
                case "tranbook": strResult = Transmit(Data); break; //通讯录转发
                case "tranbookVerification": strResult = TransmitVerification(Data); break; //通讯录转发验证
                case "IncidentForward": strResult = IncidentForward(Data); break; //转办
                case "IncidentDeal": strResult = IncidentDeal(Data); break; //处理
                case ("IncidentFinish"): strResult = IncidentFinish(Data); break; //完成
                case ("GetIncidentInfo"): strResult = GetIncidentInfo(Data); break; //详情
                case ("GetIncidentFiles"): strResult = GetIncidentFiles(Data); break; //报事附件
                // These list handlers let exceptions escape to the caller of Operate, because none
                // of them has a try/catch. A missing or non-numeric page or rows value therefore
                // surfaces as an exception, not as an empty grid.
                case ("GetIncidentDelayList"): strResult = GetIncidentDelayList(Row); break; //延时申请
                case ("GetIncidentUnnormalCloseList"): strResult = GetIncidentUnnormalCloseList(Row); break; //非正常关闭申请
                case ("GetIncidentAssistList"): strResult = GetIncidentAssistList(Row); break; //需求协助
                case ("GetIncidentAuditList"): strResult = GetIncidentAuditList(Row); break; //工时审核
                case ("GetIncidentAssistPeopleList"): strResult = GetIncidentAssistPeopleList(Row); break; //选择完工标准化人员
                case ("GetIncidentDelayListGroupComm"): strResult = GetIncidentDelayListGroupComm(Row); break;//延时申请
                case ("GetIncidentUnnormalCloseListGroupComm"): strResult = GetIncidentUnnormalCloseListGroupComm(Row); break; //非正常关闭申请
                case ("GetIncidentAssistListGroupComm"): strResult = GetIncidentAssistListGroupComm(Row); break; //需求协助
            }

            return strResult;
        }

        /// <summary>
        /// 公司汇总
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetIncidentAssistListGroupComm(DataRow Row)
        {
            int pageCount;
            int recordCount;

            var sb = new StringBuilder();
            // Each filter is added only when its column exists and its value is non-empty. Every
            // fragment starts with AND, so the order of these blocks does not change the resulting
            // condition.
            if (Row.Table.Columns.Contains("Title") && !string.IsNullOrEmpty(Row["Title"].ToString()))
            {
                sb.Append(" AND Title like '%" + SqlEncode(Row["Title"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("UserName") && !string.IsNullOrEmpty(Row["UserName"].ToString()))
            {
                sb.Append(" and UserName like '%" + SqlEncode(Row["UserName"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("WorkStartDate_Begin") && !string.IsNullOrEmpty(Row["WorkStartDate_Begin"].ToString()))
            {
                // Both sides are compared as style-23 text (yyyy-mm-dd). The time of day on
                // WorkStartDate is dropped, so a record started late on the end day still passes
                // the <= bound. The input date is normalised by AppGlobal.StrDateToDate before
                // being quoted.
                sb.Append(" And CONVERT(VARCHAR(100),WorkStartDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["WorkStartDate_Begin"].ToString())) + "'");
            }
            if (Row.Table.Columns.Contains("WorkStartDate_End") && !string.IsNullOrEmpty(Row["WorkStartDate_End"].ToString()))
            {
                sb.Append(" And CONVERT(VARCHAR(100),WorkStartDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["WorkStartDate_End"].ToString())) + "'");
            }
            // The value "全部" stands for no restriction, so no AuditState condition is added. Any
            // other non-empty state is matched exactly.
            if (Row.Table.Columns.Contains("AuditState") && !string.IsNullOrEmpty(Row["AuditState"].ToString()) && Row["AuditState"].ToString() != "全部")
            {
                sb.Append(" and AuditState='" + SqlEncode(Row["AuditState"].ToString()) + "'");
            }
            // Restricts results to the companies listed for the current user code in
            // view_Sys_User_RoleData_Filter. Duplicate CommIDs in that view do not multiply rows,
            // because IN only tests membership.
            sb.Append(" and CommID in (select distinct CommID from view_Sys_User_RoleData_Filter  where  usercode = '" + Bp.LoginUserCode + "') ");

            // A row passes this role filter in either of two cases. In the first, its
            // comma-separated FeesRoleCodes shares at least one code with the SysRoleCode values
            // of the user's roles. Example: FeesRoleCodes "A,B" and a user whose role maps to "B"
            // gives a count of 1, which is greater than 0, so the row is kept. In the second,
            // FeesRoleCodes has length zero, which keeps rows with no role restriction. A NULL
            // FeesRoleCodes does not satisfy the LEN test.
            sb.AppendFormat(@"  AND
                                      (
                                      (
                                          SELECT COUNT(1) AS counts
                                          FROM dbo.funSplit(FeesRoleCodes, ',')
                                          WHERE value IN(
                                                             SELECT r.SysRoleCode
                                                             FROM dbo.Tb_Sys_UserRole t
                                                                 LEFT JOIN dbo.Tb_Sys_Role r
                                                                     ON t.RoleCode = r.RoleCode
                                                             WHERE t.UserCode = '{0}'
                                                         )
                                      ) > 0
                                      OR  LEN(FeesRoleCodes) = 0
                                      )", Bp.LoginUserCode); //根据登陆用户所属角色进行数据过滤


            // GROUP BY is appended as the last part of the condition string, so no filter may be
            // appended after it. fieldstr may only name the grouped columns, CommID and CommName,
            // plus aggregates.
            sb.Append(" GROUP BY CommId,CommName ");


            // Produces one row per company, with the number of matching assist requests in Counts.
            // The grid is ordered by the Counts alias.
            string fieldstr = "CommID,CommName,COUNT(*) as Counts";
            string view = "View_HSPR_IncidentAssistList";
            // page and rows must exist in Row. If a column is missing, the indexer throws. A
            // DBNull page makes Convert.ToInt32 throw InvalidCastException, and an empty rows
            // string makes it throw FormatException.
            DataSet DSI = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Counts", 1, view, "IID", fieldstr);
            var sldixj = JSONHelper.ToEasyUiGrid(DSI);
            return sldixj;
        }

        /// <summary>
        /// 公司汇总
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetIncidentUnnormalCloseListGroupComm(DataRow Row)
        {
            int pageCount;
            int recordCount;

            var sb = new StringBuilder();
            if (Row.Table.Columns.Contains("Title") && !string.IsNullOrEmpty(Row["Title"].ToString()))
            {
                sb.Append(" AND Title like '%" + SqlEncode(Row["Title"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("UserName") && !string.IsNullOrEmpty(Row["UserName"].ToString()))
            {
                sb.Append(" and UserName like '%" + SqlEncode(Row["UserName"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("WorkStartDate_Begin") && !string.IsNullOrEmpty(Row["WorkStartDate_Begin"].ToString()))
            {
                sb.Append(" And CONVERT(VARCHAR(100),WorkStartDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["WorkStartDate_Begin"].ToString())) + "'");
            }
            if (Row.Table.Columns.Contains("WorkStartDate_End") && !string.IsNullOrEmpty(Row["WorkStartDate_End"].ToString()))
            {
                sb.Append(" And CONVERT(VARCHAR(100),WorkStartDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["WorkStartDate_End"].ToString())) + "'");
            }
            if (Row.Table.Columns.Contains("AuditState") && !string.IsNullOrEmpty(Row["AuditState"].ToString()) && Row["AuditState"].ToString() != "全部")
            {
                sb.Append(" and AuditState='" + SqlEncode(Row["AuditState"].ToString()) + "'");
            }
            // Uses the same per-user company restriction as the assist summary, so the per-company
            // counts cover only companies visible to this user.
            sb.Append(" and CommID in (select distinct CommID from view_Sys_User_RoleData_Filter  where  usercode = '" + Bp.LoginUserCode + "') ");

            sb.AppendFormat(@"  AND
                                      (
                                      (
                                          SELECT COUNT(1) AS counts
                                          FROM dbo.funSplit(FeesRoleCodes, ',')
                                          WHERE value IN(
                                                             SELECT r.SysRoleCode
                                                             FROM dbo.Tb_Sys_UserRole t
                                                                 LEFT JOIN dbo.Tb_Sys_Role r
                                                                     ON t.RoleCode = r.RoleCode
                                                             WHERE t.UserCode = '{0}'
                                                         )
                                      ) > 0
                                      OR  LEN(FeesRoleCodes) = 0
                                      )", Bp.LoginUserCode); //根据登陆用户所属角色进行数据过滤


            // This GROUP BY must stay at the end of the condition string for the same reason as in
            // the assist summary.
            sb.Append(" GROUP BY CommId,CommName ");


            string fieldstr = "CommID,CommName,COUNT(*) as Counts";
            string view = "View_HSPR_IncidentUnnormalCloseList";
            // Unlike the other two company summaries, this one orders by CommID, not by Counts.
            // Companies therefore come back in company order, whatever their totals.
            DataSet DSI = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CommID", 1, view, "IID", fieldstr);
            var sldixj = JSONHelper.ToEasyUiGrid(DSI);
            return sldixj;
        }

        /// <summary>
        /// 公司汇总
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetIncidentDelayListGroupComm(DataRow Row)
        {
            int pageCount;
            int recordCount;

            var sb = new StringBuilder();
            if (Row.Table.Columns.Contains("Title") && !string.IsNullOrEmpty(Row["Title"].ToString()))
            {
                sb.Append(" AND Title like '%" + SqlEncode(Row["Title"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("UserName") && !string.IsNullOrEmpty(Row["UserName"].ToString()))
            {
                sb.Append(" and UserName like '%" + SqlEncode(Row["UserName"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("WorkStartDate_Begin") && !string.IsNullOrEmpty(Row["WorkStartDate_Begin"].ToString()))
            {
                sb.Append(" And CONVERT(VARCHAR(100),WorkStartDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["WorkStartDate_Begin"].ToString())) + "'");
            }
            if (Row.Table.Columns.Contains("WorkStartDate_End") && !string.IsNullOrEmpty(Row["WorkStartDate_End"].ToString()))
            {
                sb.Append(" And CONVERT(VARCHAR(100),WorkStartDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["WorkStartDate_End"].ToString())) + "'");
            }
            if (Row.Table.Columns.Contains("AuditState") && !string.IsNullOrEmpty(Row["AuditState"].ToString()) && Row["AuditState"].ToString() != "全部")
            {
                sb.Append(" and AuditState='" + SqlEncode(Row["AuditState"].ToString()) + "'");
            }
            // Limits rows to the same per-user company set before grouping delay applications by
            // company.
            sb.Append(" and CommID in (select distinct CommID from view_Sys_User_RoleData_Filter  where  usercode = '" + Bp.LoginUserCode + "') ");

            sb.AppendFormat(@"  AND
                                      (
                                      (
                                          SELECT COUNT(1) AS counts
                                          FROM dbo.funSplit(FeesRoleCodes, ',')
                                          WHERE value IN(
                                                             SELECT r.SysRoleCode
                                                             FROM dbo.Tb_Sys_UserRole t
                                                                 LEFT JOIN dbo.Tb_Sys_Role r
                                                                     ON t.RoleCode = r.RoleCode
                                                             WHERE t.UserCode = '{0}'
                                                         )
                                      ) > 0
                                      OR  LEN(FeesRoleCodes) = 0
                                      )", Bp.LoginUserCode); //根据登陆用户所属角色进行数据过滤


            sb.Append(" GROUP BY CommId,CommName ");


            string fieldstr = "CommID,CommName,COUNT(*) as Counts";
            // Reads View_HSPR_IncidentDelayApplyList, the same view GetIncidentDelayList pages
            // through. The count for a company here therefore matches that list, filtered to one
            // company, with the same filters.
            string view = "View_HSPR_IncidentDelayApplyList";
            DataSet DSI = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Counts", 1, view, "IID", fieldstr);
            var sldixj = JSONHelper.ToEasyUiGrid(DSI);
            return sldixj;
        }

        #region 成功

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Search(DataTable Data)
        {
            string strResult = "";
            EasyUiTree eTree = new EasyUiTree();
            DataSet DS = new DataSet();
            // Operate has already read Rows[0], so an empty table never reaches this line.
            DataRow Row = Data.Rows[0];

            StringBuilder sb = new StringBuilder();
            string TypeID = "";
            string IncidentSource = "";
            string DrClass = "1";
            string IncidentPlace = "";
            string IncidentID = string.Empty;
            string Achieve = ""; //处理状态
            if (Data.Columns.Contains("Achieve") && !string.IsNullOrWhiteSpace(Row["Achieve"].ToString()))
            {
                Achieve = Row["Achieve"].ToString();
            }
            // The literal "处理状态" is treated exactly like an absent value, so no Achieve condition
            // is added for it.
            if (Achieve == "处理状态")
            {
                Achieve = "";
            }
            //报事
            if (Data.Columns.Contains("TypeID") && !string.IsNullOrWhiteSpace(Row["TypeID"].ToString()) && Row["TypeID"].ToString() != "0")
            {
                // Leading and trailing commas and spaces are trimmed off. A TypeID of "0" was
                // excluded by the test above, so it means no type filter.
                TypeID = Row["TypeID"].ToString().Trim(',', ' ');
            }
            if (Data.Columns.Contains("IncidentSource") && !string.IsNullOrWhiteSpace(Row["IncidentSource"].ToString()))
            {
                IncidentSource = Row["IncidentSource"].ToString();
            }
            // "报事来源" is mapped to no filter in the same way as the Achieve placeholder.
            if (IncidentSource == "报事来源")
            {
                IncidentSource = "";
            }
            if (Data.Columns.Contains("IncidentPlace") && !string.IsNullOrWhiteSpace(Row["IncidentPlace"].ToString()))
            {
                IncidentPlace = Row["IncidentPlace"].ToString();
            }
            // "报事位置" is likewise cleared, so IncidentPlace only filters when a real place value
            // was sent.
            if (IncidentPlace == "报事位置")
            {
                IncidentPlace = "";
            }
            if (Data.Columns.Contains("DrClass") && !string.IsNullOrWhiteSpace(Row["DrClass"].ToString()))
            {
                DrClass = Row["DrClass"].ToString();
            }

            if (Data.Columns.Contains("DrClass") && !string.IsNullOrWhiteSpace(Row["DrClass"].ToString()))
            {
                DrClass = Row["DrClass"].ToString();
            }
            if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(Row["IncidentID"].ToString()))
            {
                IncidentID = Row["IncidentID"].ToString();
            }


            // Always-applied conditions: the incident is not deleted, DealState is NULL or 0, and
            // DispType is not NULL. DrClass must equal the integer from AppGlobal.StrToInt; it is
            // 1 when the column is absent or blank.
            sb.Append("  and IsDelete = 0 and (DealState is null or DealState = 0 ) and DispType is not null " +
                    " and DrClass = " + AppGlobal.StrToInt(DrClass) + " ");
            // Only a non-zero company ID from Bp.LoginCommID narrows the search to one company. A
            // value of 0, or one that StrToInt turns into 0, adds no company condition.
            int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            if (CommID != 0)
            {
                sb.Append(" And CommID = " + CommID + " ");
            }
            if (IncidentID.ToString() != "")
            {
                List<string> incidentIDs = new List<string>();
                // Splitting with RemoveEmptyEntries and then trimming turns "12, 34,,56" into 12,
                // 34 and 56. Each entry goes through StrToLong, so only numbers enter the IN list
                // that follows.
                foreach (var id in IncidentID.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    incidentIDs.Add(AppGlobal.StrToLong(id.Trim()).ToString());
                }
                sb.Append("  and IncidentID in (" + string.Join(",", incidentIDs) + ") ");
            }
            if (Achieve != "")
            {
                sb.Append("  and Achieve= '" + SqlEncode(Achieve) + "' ");
            }
            //报事类型
            if (TypeID.Trim() != "")
            {
                // Each type code becomes an OR'd LIKE '%code%' test. The leading 1 <> 1 is always
                // false, so it adds nothing and lets every code start with OR. Example: TypeID
                // "01,0203" gives AND ( 1 <> 1 OR TypeCode like '%01%' OR TypeCode like '%0203%').
                // Because the match is on a substring, "01" also matches any TypeCode containing
                // 01.
                string[] bigCorpTypes = TypeID.Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (bigCorpTypes.Length != 0)
                {
                    sb.Append("AND ( 1 <> 1 ");
                    foreach (var big in bigCorpTypes)
                    {
                        // Type codes pass through AppGlobal.ChkStr, not SqlEncode, before being
                        // placed in the LIKE pattern.
                        sb.Append(" OR TypeCode like '%" + AppGlobal.ChkStr(big.Trim()) + "%'");
                    }
                    sb.Append(") ");
                }
            }
            if (IncidentSource != "")
            {
                sb.Append(" And IncidentSource = '" + SqlEncode(IncidentSource) + "' ");
            }
            if (IncidentPlace != "")
            {
                sb.Append(" And IncidentPlace = '" + SqlEncode(IncidentPlace) + "' ");
            }
            int pageCount;
            int recordCount;
            // Pages through view_HSPR_TorroTix_Search_Filter ordered by IncidentDate, with
            // IncidentID as the key column. page and rows must be numeric in the row.
            DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(Row["page"])
                        , Convert.ToInt32(Row["rows"].ToString()), "IncidentDate",
                            1, "view_HSPR_TorroTix_Search_Filter", "IncidentID");
            strResult = JSONHelper.ToEasyUiGrid(DS);
            return strResult;
        }

        /// <summary>
        /// 删除报事关闭原因
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Delete(DataTable Data)
        {
            string strResult = "";
            try
            {
                DataRow Row = Data.Rows[0];
                string strDeleteDate = string.Empty;
                string strDeleteReasons = string.Empty;
                string strIncidentID = string.Empty;

                // The recorded deleting user always comes from Bp.LoginUserCode. The DeleteMan
                // column is passed separately, as the last argument.
                string strDeleteMan = Bp.LoginUserCode;
                string strDeleteMann = string.Empty;

                if (Data.Columns.Contains("DeleteDate") && !string.IsNullOrWhiteSpace(Row["DeleteDate"].ToString()))
                { strDeleteDate = Row["DeleteDate"].ToString(); }
                if (Data.Columns.Contains("DeleteReasons") && !string.IsNullOrWhiteSpace(Row["DeleteReasons"].ToString()))
                { strDeleteReasons = Row["DeleteReasons"].ToString(); }
                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(Row["IncidentID"].ToString()))
                { strIncidentID = Row["IncidentID"].ToString(); }
                // Unlike the other fields, DeleteMan is read even when blank, so an empty string
                // or a DBNull's empty text is passed through as is.
                if (Data.Columns.Contains("DeleteMan"))
                {
                    strDeleteMann = Row["DeleteMan"].ToString();
                }
                BusinessRule.VelneRo BTW = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
                // A comma switches to one HSPR_IncidentAccept_CloseReason call per ID, with the
                // same date, reason and people. Example: "5,6" makes two calls. Split keeps empty
                // entries, so "5,6," makes a third call with StrToLong of an empty string.
                if (strIncidentID.Contains(","))
                {
                    string[] strIncidentIDs = strIncidentID.Split(',');
                    foreach (var id in strIncidentIDs)
                    {
                        BTW.HSPR_IncidentAccept_CloseReason(AppGlobal.StrToLong(id)
                             , strDeleteMan
                             , AppGlobal.StrToDate(strDeleteDate)
                             , AppGlobal.ChkStr(strDeleteReasons)
                             , strDeleteMann
                        );
                    }
                }
                else
                {
                    // A single ID, or an empty one, goes through StrToLong and is closed with one
                    // call.
                    BTW.HSPR_IncidentAccept_CloseReason(AppGlobal.StrToLong(strIncidentID)
                         , strDeleteMan
                         , AppGlobal.StrToDate(strDeleteDate)
                         , AppGlobal.ChkStr(strDeleteReasons)
                         , strDeleteMann
                    );
                }

                // "true" is returned only after every call has completed. An exception partway
                // through a list returns "false" without undoing the IDs already closed.
                strResult = "true";
            }
            catch
            {
                strResult = "false";
            }
            return strResult;
        }

        /// <summary>
        /// 口头处理
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string VerbalDeal(DataTable Data)
        {
            try
            {
                DataRow Row = Data.Rows[0];
                string strDealSituation = "";
                string strMainEndDate = "";
                string strDealMan = "";
                string strIncidentID = "";

                // The reserve date must be supplied as text in the form the stored procedure
                // accepts. It is passed on unparsed, and an empty string when absent.
                string strReserveDate = ""; //预约日期（日期格式：yyyy-MM-dd hh:mm:ss）

                if (Data.Columns.Contains("DealSituation") && !string.IsNullOrWhiteSpace(Row["DealSituation"].ToString()))
                { strDealSituation = Row["DealSituation"].ToString(); }
                if (Data.Columns.Contains("MainEndDate") && !string.IsNullOrWhiteSpace(Row["MainEndDate"].ToString()))
                { strMainEndDate = Row["MainEndDate"].ToString(); }
                if (Data.Columns.Contains("DealMan") && !string.IsNullOrWhiteSpace(Row["DealMan"].ToString()))
                { strDealMan = Row["DealMan"].ToString(); }
                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(Row["IncidentID"].ToString()))
                { strIncidentID = Row["IncidentID"].ToString(); }
                if (Data.Columns.Contains("ReserveDate") && !string.IsNullOrEmpty(Row["ReserveDate"].ToString()))
                { strReserveDate = Row["ReserveDate"].ToString(); }
                //推送OA待办处理时使用
                string hiOPType = "";
                if (Data.Columns.Contains("hiOPType") && !string.IsNullOrEmpty(Row["hiOPType"].ToString()))
                {
                    hiOPType = Row["hiOPType"].ToString();
                }

                string finishuser = Bp.LoginUserName;

                // Each call opens its own SqlConnection, which is disposed when the using block
                // ends, including on the early "false1" return.
                using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                {
                    var p0 = new DynamicParameters();
                    p0 = new DynamicParameters();
                    // The whole comma-separated ID list goes to Proc_HSPR_Incident_VerbalDeal in
                    // one call. Whether the IDs are split server-side is up to the procedure.
                    p0.Add("@IncidentIDs", strIncidentID);
                    p0.Add("@DealSituation", strDealSituation);
                    p0.Add("@MainEndDate", strMainEndDate);
                    p0.Add("@DealMan", strDealMan);
                    p0.Add("@FinishUser", finishuser);
                    p0.Add("@FinishUserCode", Bp.LoginUserCode);
                    p0.Add("@ReserveDate", strReserveDate);

                    // The procedure returns a string that the loop below reads as a list of
                    // refused IDs, each followed by a comma. A null return makes ret.Contains
                    // throw, and the outer catch turns that into "false" even though the procedure
                    // has already run.
                    var ret = conn.ExecuteScalar<string>("Proc_HSPR_Incident_VerbalDeal", p0, commandTimeout: 120, commandType: CommandType.StoredProcedure);


                    string noids = "";
                    // Trimming commas and spaces first keeps a list such as "7,8," from producing
                    // an empty trailing entry here.
                    string[] strIncidentIDs = strIncidentID.Trim(',', ' ').Split(',');
                    foreach (var item in strIncidentIDs)
                    {
                        // An ID is treated as accepted when ret lacks "ID,". Example: for IDs 7
                        // and 8 and ret "8,", ID 7 is pushed and 8 is collected in noids.
                        if (!ret.Contains(item + ","))
                        {
                            try//推送到工作地址
                            {
                                // A push failure is swallowed, so it cannot turn a completed
                                // verbal deal into a "false" result.
                                IncidentAcceptPush_JH.SynchPushWhenProcessed(item);
                            }
                            catch { }
                        }
                        else
                        {
                            noids += item + ",";
                        }
                    }

                    // The outcome can be partial: IDs not in ret were already dealt with and
                    // pushed, yet the whole call reports "false1" with the message. When that
                    // happens, the OA to-do handling below is skipped for all IDs.
                    if (noids != "")
                    {
                        return "false1:报事已在其他客户端转为书面报事，无法完成";
                    }

                    //OA 待办处理
                    if (!string.IsNullOrEmpty(hiOPType) && hiOPType == "OAPush")
                    {
                        foreach (var item in strIncidentIDs)
                        { 
                            // The text searched for in sendcontent is built from the incident ID.
                            // The HK_MessageHis_Filter condition needs sendtype=1 and that text
                            // somewhere in sendcontent, found with CHARINDEX.
                            var titleyj = "已分派未处理_" + item + "_未处理";
                            var whereyj = " and sendtype=1 and CHARINDEX('" + SqlEncode(titleyj) + "',sendcontent)>0 ";
                           DataTable dtyj = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HK_MessageHis_Filter(whereyj); //消息推送历史表

                            string mhis_InfoID = "";
                            if (dtyj.Rows.Count > 0)
                            {
                                // Only the first matching history row is used. If several messages
                                // contain the title, the others keep their state.
                                mhis_InfoID = dtyj.Rows[0]["InfoId"].ToString(); //推送成功的id
                            }
                            // With no matching message, this incident gets no OA update and the
                            // loop moves on to the next ID.
                            if (!string.IsNullOrEmpty(mhis_InfoID))//更新成已办
                            {
                                #region
                                //更新成已办
                                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HK_MessageHis_Update(mhis_InfoID);

                                //OA综合信息 待办主题+"已办"
                                string title = "标题:已分派未处理_" + item + "_ 已办";
                                string der = "已分派未处理_" + item + "_已处理";
                                //取得当前报事的接收人，让其接收系统消息
                                string where = " and IncidentID=" + AppGlobal.StrToLong(item) + " and IncidentStep=1";
                                DataTable dtabel = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentWarningPush_Filter(where);

                                if (dtabel.Rows.Count > 0)//未处理推向了具体的人
                                {
                                    // PushUsers such as ",u1,u2," becomes "u1,u2" after the trim,
                                    // giving two users.
                                    var users = dtabel.Rows[0]["PushUsers"].ToString().Trim(',').Split(',');//取出推送信息中记录的所有的id
                                    foreach (var uuser in users)
                                    {
                                        string wheres = " and UserCode='" + uuser + "'";
                                        // Rows[0] is read without a count check. A user code with
                                        // no Sys_User row throws IndexOutOfRangeException, and the
                                        // outer catch then returns "false" after the deal and
                                        // pushes have already happened.
                                        DataTable dtables = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_User_Filter(wheres);
                                        string does = dtables.Rows[0]["LoginCode"].ToString();
                                        // The notice goes to each user's LoginCode, not their
                                        // UserCode, which is why the Sys_User lookup above is
                                        // needed.
                                        AppGlobal.SendLanlingOAToDone(title, DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"), does, der);
                                    }
                                }
                                #endregion
                            }
                        }
                    }

                    // "true" means the procedure ran, no ID was refused, and any OA updates
                    // completed without throwing.
                    return "true";
                }
            }
            catch
            {
                return "false";
            }
        }

        /// <summary>
        /// 转发报事单
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Transmit(DataTable Data)
        {
            try
            {
                DataRow Row = Data.Rows[0];
                string strIncidentID = "";
                string strIncidentPlace = "";
                string strTransmitReasons = "";
                string strTypeID = "";
                string strhiTypeName = "";
                string strDuty = "";
                string strDealMan = "";
                string strUserCodes = "";
                //是否投诉
                string strhiIsTouSu = "0";
                string strTime = "";
                string strTransmitUserCode = "";

                string strDrClass = "";
                //历史纪录
                string strLastTypeName = "";
                string strLastDealMan = "";
                string strLastDuty = "";

                string strDealLimit = "";

                string strbigCorpTypeCode = "";
                // The company defaults to Bp.LoginCommID and is replaced only by a non-blank
                // CommID column.
                string strCommID = Bp.LoginCommID;
                if (Data.Columns.Contains("DrClass") && !string.IsNullOrWhiteSpace(Row["DrClass"].ToString()))
                { strDrClass = Row["DrClass"].ToString(); }

                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(Row["IncidentID"].ToString()))
                { strIncidentID = Row["IncidentID"].ToString(); }
                if (Data.Columns.Contains("IncidentPlace") && !string.IsNullOrWhiteSpace(Row["IncidentPlace"].ToString()))
                { strIncidentPlace = Row["IncidentPlace"].ToString(); }

                if (Data.Columns.Contains("TransmitReasons") && !string.IsNullOrWhiteSpace(Row["TransmitReasons"].ToString()))
                { strTransmitReasons = Row["TransmitReasons"].ToString(); }
                if (Data.Columns.Contains("TypeID") && !string.IsNullOrWhiteSpace(Row["TypeID"].ToString()))
                { strTypeID = Row["TypeID"].ToString(); }

                if (Data.Columns.Contains("hiTypeName") && !string.IsNullOrWhiteSpace(Row["hiTypeName"].ToString()))
                { strhiTypeName = Row["hiTypeName"].ToString(); }

                if (Data.Columns.Contains("Duty") && !string.IsNullOrWhiteSpace(Row["Duty"].ToString()))
                { strDuty = Row["Duty"].ToString(); }

                if (Data.Columns.Contains("DealMan") && !string.IsNullOrWhiteSpace(Row["DealMan"].ToString()))
                { strDealMan = Row["DealMan"].ToString(); }
                if (Data.Columns.Contains("UserCodes") && !string.IsNullOrWhiteSpace(Row["UserCodes"].ToString()))
                { strUserCodes = Row["UserCodes"].ToString(); }

                // IsTouSu defaults to "0" when hiIsTouSu is absent or blank. The value is passed
                // on as text, not converted.
                if (Data.Columns.Contains("hiIsTouSu") && !string.IsNullOrWhiteSpace(Row["hiIsTouSu"].ToString()))
                { strhiIsTouSu = Row["hiIsTouSu"].ToString(); }

                if (Data.Columns.Contains("LastTypeName") && !string.IsNullOrWhiteSpace(Row["LastTypeName"].ToString()))
                { strLastTypeName = Row["LastTypeName"].ToString(); }
                if (Data.Columns.Contains("LastDealMan") && !string.IsNullOrWhiteSpace(Row["LastDealMan"].ToString()))
                { strLastDealMan = Row["LastDealMan"].ToString(); }
                if (Data.Columns.Contains("LastDuty") && !string.IsNullOrWhiteSpace(Row["LastDuty"].ToString()))
                { strLastDuty = Row["LastDuty"].ToString(); }

                if (Data.Columns.Contains("DealLimit") && !string.IsNullOrWhiteSpace(Row["DealLimit"].ToString()))
                { strDealLimit = Row["DealLimit"].ToString(); }
                if (Data.Columns.Contains("BigCorpTypeCode") && !string.IsNullOrWhiteSpace(Row["BigCorpTypeCode"].ToString()))
                { strbigCorpTypeCode = Row["BigCorpTypeCode"].ToString(); }

                if (Data.Columns.Contains("CommID") && !string.IsNullOrWhiteSpace(Row["CommID"].ToString()))
                { strCommID = Row["CommID"].ToString(); }

                // The transmit time is the server's current time, formatted by DateTime.ToString()
                // under the current culture. The procedure receives that text, not a typed date.
                strTime = DateTime.Now.ToString();
                strTransmitUserCode = Bp.LoginUserCode;

                using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                {
                    var p0 = new DynamicParameters();
                    p0 = new DynamicParameters();
                    p0.Add("@DrClass", strDrClass);
                    // IncidentID goes to the procedure as received. A comma list is not split
                    // here, unlike in Delete.
                    p0.Add("@IncidentID", strIncidentID);
                    p0.Add("@CommID", strCommID);


                    p0.Add("@TransmitReasons", strTransmitReasons);
                    p0.Add("@CorpTypeID", strTypeID);
                    p0.Add("@CorpTypeCode", strbigCorpTypeCode);
                    p0.Add("@Duty", strDuty);
                    p0.Add("@DealMan ", strDealMan);
                    p0.Add("@DealManCode", strUserCodes);
                    p0.Add("@TransmitDateTime", strTime);
                    p0.Add("@TransmitUserCode", strTransmitUserCode);

                    p0.Add("@TypeName", strhiTypeName);
                    p0.Add("@IsTouSu", strhiIsTouSu);
                    p0.Add("@LastTypeName", strLastTypeName);
                    p0.Add("@LastDealMan", strLastDealMan);
                    p0.Add("@LastDuty", strLastDuty);

                    p0.Add("@DealLimit", strDealLimit);
                    // Execute's affected-row count is not checked. Only an exception from the
                    // procedure or from the push leads to "false".
                    conn.Execute("Proc_HSPR_Incident_Transmit", p0, commandTimeout: 120, commandType: CommandType.StoredProcedure);
                    //推送OA待办

                    Common.Global_Var.LoginUserName = Bp.LoginUserName;

                    // This push is not wrapped in its own try/catch. A push failure after a
                    // successful procedure call therefore returns "false" even though the transmit
                    // was saved.
                    IncidentAcceptPush_JH.SynchPushWhenTransmit(strIncidentID);

                    return "true";
                }
            }
            catch
            {
                return "false";
            }
        }

        /// <summary>
        /// 转发报事单还是验证
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TransmitVerification(DataTable Data)
        {
            // "true|" with nothing after the bar means no earlier transmit was found. Callers get
            // "true|" plus an optional confirmation message, or "false|" plus an error message.
            string strResult = "true|";
            try
            {
                DataRow Row = Data.Rows[0];
                string strIncidentID = "";

                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(Row["IncidentID"].ToString()))
                { strIncidentID = Row["IncidentID"].ToString(); }

                // Rows are ordered newest first and only Rows[0] is used, so the message names the
                // most recent sender and handler.
                string sqlQuter = string.Format(@" select a.TransmitDateTime,UserName as TransmitName,a.DealMan,IncidentID from View_HSPR_IncidentTransmit_Filter as a
                                                                 where IncidentID = '{0}'
                                                                 order by a.TransmitDateTime desc "
                                                , SqlEncode(strIncidentID));
                // This query uses PubConstant.PrivateConnectionString, not Bp.LoginSQLConnStr, so
                // it reads whatever database that connection string points to.
                DataTable dataQuter = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sqlQuter).Tables[0];
                if (dataQuter.Rows.Count > 0)
                {
                    DataRow Rows = dataQuter.Rows[0];
                    // A previous transmit turns the result into a confirmation question, still
                    // prefixed "true|", which quotes the sender name and DealMan from that row.
                    strResult = string.Format("true|该工单于最近由['{0}']转发给['{1}']，是否继续转发？"
                        , Rows["TransmitName"], Rows["DealMan"]);
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing Tables[0] or a connection error, is reported as
                // "false|" followed by the exception message.
                strResult = "false|" + ex.Message;
            }

            return strResult;
        }

        /// <summary>
        /// 口头标记转发（报事）
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string VerbalTransmit(DataTable Data)
        {
            try
            {
                DataRow Row = Data.Rows[0];

                string strIncidentID = "";
                string strIncidentPlace = "";
                string strTransmitReasons = "";
                string strTypeID = "";
                string strTypeName = "";
                string strDuty = "";
                string strDealMan = "";
                string strUserCodes = "";
                //是否投诉
                string strIsTouSu = "0";
                string strTime = "";
                string strTransmitUserCode = "";

                //历史纪录
                string strLastTypeName = "";
                string strLastDealMan = "";
                string strLastDuty = "";
                string strDealLimit = "";
                string strDrClass = "";
                string strbigCorpTypeCode = "";
                // As in Transmit, the company defaults to Bp.LoginCommID unless a non-blank CommID
                // column is given.
                string strCommID = Bp.LoginCommID;
                string strReserveDate = "";
                if (Data.Columns.Contains("DrClass") && !string.IsNullOrWhiteSpace(Row["DrClass"].ToString()))
                { strDrClass = Row["DrClass"].ToString(); }

                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(Row["IncidentID"].ToString()))
                { strIncidentID = Row["IncidentID"].ToString(); }
                if (Data.Columns.Contains("IncidentPlace") && !string.IsNullOrWhiteSpace(Row["IncidentPlace"].ToString()))
                { strIncidentPlace = Row["IncidentPlace"].ToString(); }

                if (Data.Columns.Contains("TransmitReasons") && !string.IsNullOrWhiteSpace(Row["TransmitReasons"].ToString()))
                { strTransmitReasons = Row["TransmitReasons"].ToString(); }
                if (Data.Columns.Contains("TypeID") && !string.IsNullOrWhiteSpace(Row["TypeID"].ToString()))
                { strTypeID = Row["TypeID"].ToString(); }

                // Unlike Transmit, this handler reads TypeName and IsTouSu without the "hi"
                // prefix, and takes its reserve date from hiReserveDate. Callers must send the
                // names this method expects.
                if (Data.Columns.Contains("TypeName") && !string.IsNullOrWhiteSpace(Row["TypeName"].ToString()))
                { strTypeName = Row["TypeName"].ToString(); }

                if (Data.Columns.Contains("Duty") && !string.IsNullOrWhiteSpace(Row["Duty"].ToString()))
                { strDuty = Row["Duty"].ToString(); }

                if (Data.Columns.Contains("DealMan") && !string.IsNullOrWhiteSpace(Row["DealMan"].ToString()))
                { strDealMan = Row["DealMan"].ToString(); }
                if (Data.Columns.Contains("UserCodes") && !string.IsNullOrWhiteSpace(Row["UserCodes"].ToString()))
                { strUserCodes = Row["UserCodes"].ToString(); }

                if (Data.Columns.Contains("IsTouSu") && !string.IsNullOrWhiteSpace(Row["IsTouSu"].ToString()))
                { strIsTouSu = Row["IsTouSu"].ToString(); }

                if (Data.Columns.Contains("LastTypeName") && !string.IsNullOrWhiteSpace(Row["LastTypeName"].ToString()))
                { strLastTypeName = Row["LastTypeName"].ToString(); }
                if (Data.Columns.Contains("LastDealMan") && !string.IsNullOrWhiteSpace(Row["LastDealMan"].ToString()))
                { strLastDealMan = Row["LastDealMan"].ToString(); }
                if (Data.Columns.Contains("LastDuty") && !string.IsNullOrWhiteSpace(Row["LastDuty"].ToString()))
                { strLastDuty = Row["LastDuty"].ToString(); }

                if (Data.Columns.Contains("DealLimit") && !string.IsNullOrWhiteSpace(Row["DealLimit"].ToString()))
                { strDealLimit = Row["DealLimit"].ToString(); }
                if (Data.Columns.Contains("BigCorpTypeCode") && !string.IsNullOrWhiteSpace(Row["BigCorpTypeCode"].ToString()))
                { strbigCorpTypeCode = Row["BigCorpTypeCode"].ToString(); }
                if (Data.Columns.Contains("CommID") && !string.IsNullOrWhiteSpace(Row["CommID"].ToString()))
                { strCommID = Row["CommID"].ToString(); }
                if (Data.Columns.Contains("hiReserveDate") && !string.IsNullOrWhiteSpace(Row["hiReserveDate"].ToString()))
                { strReserveDate = Row["hiReserveDate"].ToString(); }

                strTime = DateTime.Now.ToString();
                strTransmitUserCode = Bp.LoginUserCode;

                using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                {
                    var p0 = new DynamicParameters();
                    p0 = new DynamicParameters();
                    p0.Add("@DrClass", strDrClass);
                    p0.Add("@IncidentID", strIncidentID);
                    p0.Add("@CommID", strCommID);


                    p0.Add("@TransmitReasons", strTransmitReasons);
                    p0.Add("@CorpTypeID", strTypeID);
                    p0.Add("@CorpTypeCode", strbigCorpTypeCode);
                    p0.Add("@Duty", strDuty);
                    p0.Add("@DealMan ", strDealMan);
                    p0.Add("@DealManCode", strUserCodes);
                    p0.Add("@TransmitDateTime", strTime);
                    p0.Add("@TransmitUserCode", strTransmitUserCode);

                    p0.Add("@TypeName", strTypeName);
                    p0.Add("@IsTouSu", strIsTouSu);
                    p0.Add("@LastTypeName", strLastTypeName);
                    p0.Add("@LastDealMan", strLastDealMan);
                    p0.Add("@LastDuty", strLastDuty);

                    p0.Add("@DealLimit", strDealLimit);
                    p0.Add("@ReserveDate", strReserveDate);
                    // The procedure returns an integer. Any value above 0 is read as a refusal and
                    // reported as "false1".
                    int ret = conn.ExecuteScalar<int>("Proc_HSPR_Incident_VerbalTransmit", p0, commandTimeout: 120, commandType: CommandType.StoredProcedure);

                    // On refusal, the static user name is not set and no push is sent.
                    if (ret > 0)
                    {
                        return "false1";
                    }

                    Common.Global_Var.LoginUserName = Bp.LoginUserName;

                    // As in Transmit, a push exception here is caught by the outer catch and
                    // returns "false" after the procedure has committed.
                    IncidentAcceptPush_JH.SynchPushWhenTransmit(strIncidentID);

                    return "true";
                }
            }
            catch
            {
                return "false";
            }
        }

        /// <summary>
        /// 转办报事单
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string IncidentForward(DataTable Data)
        {
            try
            {
                DataRow Row = Data.Rows[0];
                string strIncidentID = "";
                string strForwardReasons = "";
                string strForwardType = "";
                string strOverdueReason = "";
                string strCommID = "";
                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(Row["IncidentID"].ToString()))
                { strIncidentID = Row["IncidentID"].ToString(); }
                if (Data.Columns.Contains("ForwardReasons") && !string.IsNullOrWhiteSpace(Row["ForwardReasons"].ToString()))
                { strForwardReasons = Row["ForwardReasons"].ToString(); }
                if (Data.Columns.Contains("ForwardType") && !string.IsNullOrWhiteSpace(Row["ForwardType"].ToString()))
                { strForwardType = Row["ForwardType"].ToString(); }
                if (Data.Columns.Contains("OverdueReason") && !string.IsNullOrWhiteSpace(Row["OverdueReason"].ToString()))
                { strOverdueReason = Row["OverdueReason"].ToString(); }
                if (Data.Columns.Contains("CommID") && !string.IsNullOrWhiteSpace(Row["CommID"].ToString()))
                { strCommID = Row["CommID"].ToString(); }

                // A CommID that is missing, blank, non-numeric or 0 (anything StrToInt returns as
                // 0) falls back to Bp.LoginCommID. Example: "abc" and "0" both use the login
                // company.
                if (AppGlobal.StrToInt(strCommID) == 0)
                {
                    strCommID = Bp.LoginCommID;
                }

                BusinessRule.VelneRo BTW = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
                // Exactly one forward call is made, with StrToLong of the ID text. The current
                // user's code and name are recorded as the forwarder.
                BTW.HSPR_IncidentAccept_Forward(AppGlobal.StrToInt(strCommID), AppGlobal.StrToLong(strIncidentID)
                    , strForwardReasons, strForwardType, strOverdueReason, Bp.LoginUserCode, Bp.LoginUserName);

                return "true";
            }
            catch
            {
                return "false";
            }
        }

        /// <summary>
        /// 完成
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string IncidentFinish(DataTable Data)
        {
            try
            {
                DataRow Row = Data.Rows[0];
                string strIncidentID = "";
                string strFineTypeID = "";
                string strFineTypeCode = "";
                string strDealSituation = "";
                string strOverdueReason = "";
                string strDueAmount = "";
                string strRatedWorkHour = "";
                string strKPIRatio = "";
                string strRatedWorkHourNumber = "";
                string strEqId = "";

                string strDealLimit = "";

                // The company defaults to Bp.LoginCommID and can be overridden by a non-blank
                // CommID column further down.
                string strCommID = Bp.LoginCommID;
                // When a caller supplies InfoId, the OA block below updates that message directly,
                // without searching message history.
                string strInfoId = "";//OA管理员处理时传入推送ID
                string strIncidentMan = "";
                string strIncidentNum = "";


                if (Data.Columns.Contains("IncidentMan") && !string.IsNullOrWhiteSpace(Row["IncidentMan"].ToString()))
                { strIncidentMan = Row["IncidentMan"].ToString(); }
                if (Data.Columns.Contains("IncidentNum") && !string.IsNullOrWhiteSpace(Row["IncidentNum"].ToString()))
                { strIncidentNum = Row["IncidentNum"].ToString(); }

                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(Row["IncidentID"].ToString()))
                { strIncidentID = Row["IncidentID"].ToString(); }
                //单据类型
                if (Data.Columns.Contains("FineTypeID") && !string.IsNullOrWhiteSpace(Row["FineTypeID"].ToString()))
                { strFineTypeID = Row["FineTypeID"].ToString(); }
                if (Data.Columns.Contains("FineTypeCode") && !string.IsNullOrWhiteSpace(Row["FineTypeCode"].ToString()))
                { strFineTypeCode = Row["FineTypeCode"].ToString(); }

                if (Data.Columns.Contains("DealSituation") && !string.IsNullOrWhiteSpace(Row["DealSituation"].ToString()))
                { strDealSituation = Row["DealSituation"].ToString(); }
                //超时原因
                if (Data.Columns.Contains("OverdueReason") && !string.IsNullOrWhiteSpace(Row["OverdueReason"].ToString()))
                { strOverdueReason = Row["OverdueReason"].ToString(); }
                if (Data.Columns.Contains("EqId") && !string.IsNullOrWhiteSpace(Row["EqId"].ToString()))
                { strEqId = Row["EqId"].ToString(); }

                //表单输入方式， 需要更多 工时、人数、人工成本等数字处
                if (Data.Columns.Contains("DueAmount") && !string.IsNullOrWhiteSpace(Row["DueAmount"].ToString()))
                { strDueAmount = Row["DueAmount"].ToString(); }
                if (Data.Columns.Contains("RatedWorkHour") && !string.IsNullOrWhiteSpace(Row["RatedWorkHour"].ToString()))
                { strRatedWorkHour = Row["RatedWorkHour"].ToString(); }
                if (Data.Columns.Contains("KPIRatio") && !string.IsNullOrWhiteSpace(Row["KPIRatio"].ToString()))
                { strKPIRatio = Row["KPIRatio"].ToString(); }
                if (Data.Columns.Contains("RatedWorkHourNumber") && !string.IsNullOrWhiteSpace(Row["RatedWorkHourNumber"].ToString()))
                { strRatedWorkHourNumber = Row["RatedWorkHourNumber"].ToString(); }
                if (Data.Columns.Contains("DealLimit") && !string.IsNullOrWhiteSpace(Row["DealLimit"].ToString()))
                { strDealLimit = Row["DealLimit"].ToString(); }

                if (Data.Columns.Contains("CommID") && !string.IsNullOrWhiteSpace(Row["CommID"].ToString()))
                { strCommID = Row["CommID"].ToString(); }
                if (Data.Columns.Contains("InfoId") && !string.IsNullOrWhiteSpace(Row["InfoId"].ToString()))
                { strInfoId = Row["InfoId"].ToString(); }

                string strIsFrees = "";
                if (Data.Columns.Contains("IsFrees") && !string.IsNullOrWhiteSpace(Row["IsFrees"].ToString()))
                { strIsFrees = Row["IsFrees"].ToString(); }

                BusinessRule.VelneRo BTW = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
                // Flag chooses the procedure. If the column is present and blank,
                // HSPR_IncidentAccept_IncidentFinish is called. Otherwise, whether the column is
                // absent or holds any value, HSPR_IncidentAccept_IncidentFinishBL is called with
                // MainEndDate as an extra argument.
                if (Data.Columns.Contains("Flag") && string.IsNullOrWhiteSpace(Row["Flag"].ToString()))
                {
                    // DealLimit goes through StrToDec. IsFrees counts as 1 only for the exact text
                    // "1", and every other value, including "true", becomes 0. The work-hour and
                    // amount fields stay as strings.
                    BTW.HSPR_IncidentAccept_IncidentFinish(AppGlobal.StrToInt(strCommID), AppGlobal.StrToLong(strIncidentID),
                    strFineTypeID, strFineTypeCode, strDealSituation, strOverdueReason, Bp.LoginUserName, Bp.LoginUserCode,
                    strDueAmount, strRatedWorkHour, strKPIRatio, strRatedWorkHourNumber, strEqId, AppGlobal.StrToDec(strDealLimit)
                    , strIsFrees == "1" ? 1 : 0);
                }
                else
                {
                    string MainEndDate = "";
                    if (Data.Columns.Contains("MainEndDate") && !string.IsNullOrWhiteSpace(Row["MainEndDate"].ToString()))
                    { MainEndDate = Row["MainEndDate"].ToString(); }

                    BTW.HSPR_IncidentAccept_IncidentFinishBL(AppGlobal.StrToInt(strCommID), AppGlobal.StrToLong(strIncidentID),
                    strFineTypeID, strFineTypeCode, strDealSituation, strOverdueReason, Bp.LoginUserName, Bp.LoginUserCode,
                    strDueAmount, strRatedWorkHour, strKPIRatio, strRatedWorkHourNumber, strEqId, AppGlobal.StrToDec(strDealLimit)
                    , strIsFrees == "1" ? 1 : 0, MainEndDate);
                }
                //推送OA待办
                try
                {
                    // A push failure is swallowed here, so the finish is still reported as "true".
                    IncidentAcceptPush_JH.SynchPushWhenProcessed(strIncidentID);
                }
                catch { }

                //管理员OA处理
                if (!string.IsNullOrEmpty(strInfoId))
                {
                    #region 推向OA
                    //更新成已办
                    new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HK_MessageHis_Update(strInfoId);

                    //OA综合信息 待办主题+"已办"
                    string title = "标题:已分派未处理_" + strIncidentID + "_ 已办";
                    string der = "已分派未处理_" + strIncidentID + "_已处理";
                    //取得当前报事的接收人，让其接收系统消息
                    string where = " and IncidentID=" + AppGlobal.StrToLong(strIncidentID) + " and IncidentStep=1";
                    // As in VerbalDeal, users are looked up from the IncidentStep 1 warning-push
                    // row and notified by LoginCode.
                    DataTable dtabel = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentWarningPush_Filter(where);

                    if (dtabel.Rows.Count > 0)//未处理推向了具体的人
                    {
                        var users = dtabel.Rows[0]["PushUsers"].ToString().Trim(',').Split(',');//取出推送信息中记录的所有的id
                        foreach (var uuser in users)
                        {
                            string wheres = " and UserCode='" + uuser + "'";
                            // A user code without a Sys_User row throws at Rows[0], and the result
                            // becomes "false" after the finish has already been saved.
                            DataTable dtables = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_User_Filter(wheres);
                            string does = dtables.Rows[0]["LoginCode"].ToString();
                            AppGlobal.SendLanlingOAToDone(title, DateTime.Now.ToString("yyyy-MM-dd hh:mm:ss"), does, der);
                        }
                    }
                    #endregion
                }


                return "true";
            }
            catch
            {
                return "false";
            }
        }

        /// <summary>
        /// 处理
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string IncidentDeal(DataTable Data)
        {
            try
            {
                DataRow Row = Data.Rows[0];
                string strIncidentID = "";
                string strIncidentContent = "";

                string strBigCorpTypeID = "";
                string strBigCorpTypeCode = "";
                string strFineTypeID = "";
                string strFineTypeCode = "";

                string strIsFinish = "";
                string strIsTousu = "";

                string strIncidentDuty = "";
                string strDealSituation = "";
                string strOverdueReason = "";

                string strDealLimit = "";

                string strDueAmount = "";
                string strRatedWorkHour = "";
                string strKPIRatio = "";
                string strRatedWorkHourNumber = "";
                string strEqId = "";

                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(Row["IncidentID"].ToString()))
                { strIncidentID = Row["IncidentID"].ToString(); }

                if (Data.Columns.Contains("IncidentContent") && !string.IsNullOrWhiteSpace(Row["IncidentContent"].ToString()))
                { strIncidentContent = Row["IncidentContent"].ToString(); }

                if (Data.Columns.Contains("BigCorpTypeID") && !string.IsNullOrWhiteSpace(Row["BigCorpTypeID"].ToString()))
                { strBigCorpTypeID = Row["BigCorpTypeID"].ToString(); }

                if (Data.Columns.Contains("BigCorpTypeCode") && !string.IsNullOrWhiteSpace(Row["BigCorpTypeCode"].ToString()))
                { strBigCorpTypeCode = Row["BigCorpTypeCode"].ToString(); }

                if (Data.Columns.Contains("FineTypeID") && !string.IsNullOrWhiteSpace(Row["FineTypeID"].ToString()))
                { strFineTypeID = Row["FineTypeID"].ToString(); }

                if (Data.Columns.Contains("FineTypeCode") && !string.IsNullOrWhiteSpace(Row["FineTypeCode"].ToString()))
                { strFineTypeCode = Row["FineTypeCode"].ToString(); }

                if (Data.Columns.Contains("IncidentDuty") && !string.IsNullOrWhiteSpace(Row["IncidentDuty"].ToString()))
                { strIncidentDuty = Row["IncidentDuty"].ToString(); }
                if (Data.Columns.Contains("DealSituation") && !string.IsNullOrWhiteSpace(Row["DealSituation"].ToString()))
                { strDealSituation = Row["DealSituation"].ToString(); }
                if (Data.Columns.Contains("OverdueReason") && !string.IsNullOrWhiteSpace(Row["OverdueReason"].ToString()))
                { strOverdueReason = Row["OverdueReason"].ToString(); }
                if (Data.Columns.Contains("EqId") && !string.IsNullOrWhiteSpace(Row["EqId"].ToString()))
                { strEqId = Row["EqId"].ToString(); }

                if (Data.Columns.Contains("IsFinish") && !string.IsNullOrWhiteSpace(Row["IsFinish"].ToString()))
                { strIsFinish = Row["IsFinish"].ToString(); }
                if (Data.Columns.Contains("IsTousu") && !string.IsNullOrWhiteSpace(Row["IsTousu"].ToString()))
                { strIsTousu = Row["IsTousu"].ToString(); }

                if (Data.Columns.Contains("DealLimit") && !string.IsNullOrWhiteSpace(Row["DealLimit"].ToString()))
                { strDealLimit = Row["DealLimit"].ToString(); }

                //表单输入方式， 需要更多 工时、人数、人工成本等数字处
                if (Data.Columns.Contains("DueAmount") && !string.IsNullOrWhiteSpace(Row["DueAmount"].ToString()))
                { strDueAmount = Row["DueAmount"].ToString(); }
                if (Data.Columns.Contains("RatedWorkHour") && !string.IsNullOrWhiteSpace(Row["RatedWorkHour"].ToString()))
                { strRatedWorkHour = Row["RatedWorkHour"].ToString(); }
                if (Data.Columns.Contains("KPIRatio") && !string.IsNullOrWhiteSpace(Row["KPIRatio"].ToString()))
                { strKPIRatio = Row["KPIRatio"].ToString(); }
                if (Data.Columns.Contains("RatedWorkHourNumber") && !string.IsNullOrWhiteSpace(Row["RatedWorkHourNumber"].ToString()))
                { strRatedWorkHourNumber = Row["RatedWorkHourNumber"].ToString(); }

                BusinessRule.VelneRo BTW = new BusinessRule.VelneRo(Bp.LoginSQLConnStr);
                // The company always comes from Bp.LoginCommID; unlike IncidentFinish, no CommID
                // column is read. IsFinish and IsTousu become integers through StrToInt and
                // DealLimit becomes a decimal through StrToDec. No push or OA step follows, so
                // only an exception from this call returns "false".
                BTW.HSPR_IncidentAccept_IncidentDeal(AppGlobal.StrToInt(Bp.LoginCommID), AppGlobal.StrToLong(strIncidentID),
                    strIncidentContent, strBigCorpTypeID, strBigCorpTypeCode, strFineTypeID, strFineTypeCode,
                    strIncidentDuty, strDealSituation, strOverdueReason, AppGlobal.StrToInt(strIsFinish),
                    Bp.LoginUserName, Bp.LoginUserCode, AppGlobal.StrToInt(strIsTousu), AppGlobal.StrToDec(strDealLimit)
                    , strDueAmount, strRatedWorkHour, strKPIRatio, strRatedWorkHourNumber, strEqId);
                return "true";
            }
            catch
            {
                return "false";
            }
        }

        /// <summary>
        /// 单据详情
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetIncidentInfo(DataTable Data)
        {
            string strResult = "";
            try
            {
                DataRow Row = Data.Rows[0];
                DataSet DS = new DataSet();
                string strIncidentID = "";
                int CommID = AppGlobal.StrToInt(Bp.LoginCommID);

                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(Row["IncidentID"].ToString()))
                { strIncidentID = Row["IncidentID"].ToString(); }

                int pageCount;
                int recordCount;
                // The ID goes through StrToLong before quoting, so the quoted value is always
                // numeric text.
                string strWhere = " AND IncidentID='" + AppGlobal.StrToLong(strIncidentID).ToString() + "' ";
                // A CommID column adds a company condition. The earlier CommID from Bp.LoginCommID
                // is otherwise not applied to the query.
                if (Data.Columns.Contains("CommID") && !string.IsNullOrWhiteSpace(Row["CommID"].ToString()))
                {
                    CommID = AppGlobal.StrToInt(Row["CommID"].ToString());
                    strWhere += " AND CommID=" + CommID.ToString();
                }
                // Page 1 with 1 row returns at most one record from the same view Search uses,
                // ordered by IncidentDate.
                DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere
                            , 1, 1, "IncidentDate",
                            1, "view_HSPR_TorroTix_Search_Filter", "IncidentID");
                // Any exception is swallowed by the empty catch, and the method returns "" instead
                // of grid JSON.
                strResult = JSONHelper.ToEasyUiGrid(DS);
            }
            catch
            {
            }
            return strResult;
        }

        /// <summary>
        /// 报事附件
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string GetIncidentFiles(DataTable Data)
        {
            string strResult = "";
            try
            {
                DataRow Row = Data.Rows[0];
                DataSet DS = new DataSet();
                string strIncidentID = "";
                string strImageType = "";
                if (Data.Columns.Contains("IncidentID") && !string.IsNullOrWhiteSpace(Row["IncidentID"].ToString()))
                { strIncidentID = Row["IncidentID"].ToString(); }

                if (Data.Columns.Contains("ImageType") && !string.IsNullOrWhiteSpace(Row["ImageType"].ToString()))
                { strImageType = Row["ImageType"].ToString(); }

                // By default only attachments whose AdjunctName ends with "文件" are listed, because
                // the pattern is a trailing-match LIKE.
                string strWhere = " and IncidentID=" + AppGlobal.StrToLong(strIncidentID).ToString()
                        + " AND AdjunctName LIKE '%文件'";
                // A non-empty ImageType replaces the default condition with an exact AdjunctName
                // match, so the "文件" suffix rule no longer applies.
                if (strImageType != "")
                {
                    strWhere = " and IncidentID=" + AppGlobal.StrToLong(strIncidentID).ToString()
                      + " AND AdjunctName ='" + SqlEncode(strImageType) + "'";
                }
                int pageCount;
                int recordCount;
                // A single page of up to 100 attachments from Tb_HSPR_IncidentAdjunct, ordered by
                // AdjunctCode. Attachments beyond 100 are not returned.
                DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere
                            , 1, 100, "AdjunctCode",
                            1, "Tb_HSPR_IncidentAdjunct", "AdjunctCode");

                strResult = JSONHelper.ToEasyUiGrid(DS);
            }
            catch (Exception ex)
            {
                // On error the caller receives plain text starting with "出现错误" and the full
                // exception, not grid JSON.
                strResult = "出现错误" + ex.ToString();
            }
            return strResult;
        }

        /// <summary>
        /// 延时申请
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetIncidentDelayList(DataRow Row)
        {
            int pageCount;
            int recordCount;

            var sb = new StringBuilder();
            if (Row.Table.Columns.Contains("Title") && !string.IsNullOrEmpty(Row["Title"].ToString()))
            {
                sb.Append(" AND Title like '%" + SqlEncode(Row["Title"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("UserName") && !string.IsNullOrEmpty(Row["UserName"].ToString()))
            {
                sb.Append(" and UserName like '%" + SqlEncode(Row["UserName"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("WorkStartDate_Begin") && !string.IsNullOrEmpty(Row["WorkStartDate_Begin"].ToString()))
            {
                sb.Append(" And CONVERT(VARCHAR(100),WorkStartDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["WorkStartDate_Begin"].ToString())) + "'");
            }
            if (Row.Table.Columns.Contains("WorkStartDate_End") && !string.IsNullOrEmpty(Row["WorkStartDate_End"].ToString()))
            {
                sb.Append(" And CONVERT(VARCHAR(100),WorkStartDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["WorkStartDate_End"].ToString())) + "'");
            }
            if (Row.Table.Columns.Contains("AuditState") && !string.IsNullOrEmpty(Row["AuditState"].ToString()) && Row["AuditState"].ToString() != "全部")
            {
                sb.Append(" and AuditState='" + SqlEncode(Row["AuditState"].ToString()) + "'");
            }
            // A non-empty FromIndex value is used as a CommID condition.
            if (Row.Table.Columns.Contains("FromIndex"))
            {
                #region
                string CommID = Row["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(CommID))
                {
                    sb.AppendFormat(" AND CommID ='{0}' ", SqlEncode(CommID));
                }
                #endregion
            }

            // A CommID column adds a second CommID condition. If both are sent with different
            // values, the two conditions contradict and no rows match.
            if (Row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                sb.AppendFormat(" AND CommID ='{0}' ", SqlEncode(Row["CommID"].ToString()));
            }

            // This list applies the role filter but, unlike the company summaries, not the
            // per-user company view. Company scoping here comes only from FromIndex or CommID.
            sb.AppendFormat(@"  AND
                                      (
                                      (
                                          SELECT COUNT(1) AS counts
                                          FROM dbo.funSplit(FeesRoleCodes, ',')
                                          WHERE value IN(
                                                             SELECT r.SysRoleCode
                                                             FROM dbo.Tb_Sys_UserRole t
                                                                 LEFT JOIN dbo.Tb_Sys_Role r
                                                                     ON t.RoleCode = r.RoleCode
                                                             WHERE t.UserCode = '{0}'
                                                         )
                                      ) > 0
                                      OR  LEN(FeesRoleCodes) = 0
                                      )", Bp.LoginUserCode); //根据登陆用户所属角色进行数据过滤

            string view = "View_HSPR_IncidentDelayApplyList";
            // Newest-first order is not implied; rows are ordered by WorkStartDate, with IID as
            // the key.
            DataSet DSI = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "WorkStartDate", 1, view, "IID");
            var sldixj = JSONHelper.ToEasyUiGrid(DSI);
            return sldixj;
        }

        /// <summary>
        /// 非正常关闭申请
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetIncidentUnnormalCloseList(DataRow Row)
        {
            int pageCount;
            int recordCount;

            var sb = new StringBuilder();
            if (Row.Table.Columns.Contains("Title") && !string.IsNullOrEmpty(Row["Title"].ToString()))
            {
                sb.Append(" AND Title like '%" + SqlEncode(Row["Title"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("UserName") && !string.IsNullOrEmpty(Row["UserName"].ToString()))
            {
                sb.Append(" and UserName like '%" + SqlEncode(Row["UserName"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("WorkStartDate_Begin") && !string.IsNullOrEmpty(Row["WorkStartDate_Begin"].ToString()))
            {
                sb.Append(" And CONVERT(VARCHAR(100),WorkStartDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["WorkStartDate_Begin"].ToString())) + "'");
            }
            if (Row.Table.Columns.Contains("WorkStartDate_End") && !string.IsNullOrEmpty(Row["WorkStartDate_End"].ToString()))
            {
                sb.Append(" And CONVERT(VARCHAR(100),WorkStartDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["WorkStartDate_End"].ToString())) + "'");
            }
            if (Row.Table.Columns.Contains("AuditState") && !string.IsNullOrEmpty(Row["AuditState"].ToString()) && Row["AuditState"].ToString() != "全部")
            {
                sb.Append(" and AuditState='" + SqlEncode(Row["AuditState"].ToString()) + "'");
            }
            var CommID = Bp.LoginCommID; //默认赋值为当前登录服务中心
            if (Row.Table.Columns.Contains("FromIndex"))
            {
                #region
                CommID = Row["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(CommID))
                {
                    // The same FromIndex and CommID pairing as in the delay list applies. Giving
                    // both with different values yields no rows.
                    sb.AppendFormat(" AND CommID ='{0}' ", SqlEncode(CommID));
                }
                #endregion
            }

            if (Row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                sb.AppendFormat(" AND CommID ='{0}' ", SqlEncode(Row["CommID"].ToString()));
            }

            sb.AppendFormat(@"  AND
                                      (
                                      (
                                          SELECT COUNT(1) AS counts
                                          FROM dbo.funSplit(FeesRoleCodes, ',')
                                          WHERE value IN(
                                                             SELECT r.SysRoleCode
                                                             FROM dbo.Tb_Sys_UserRole t
                                                                 LEFT JOIN dbo.Tb_Sys_Role r
                                                                     ON t.RoleCode = r.RoleCode
                                                             WHERE t.UserCode = '{0}'
                                                         )
                                      ) > 0
                                      OR  LEN(FeesRoleCodes) = 0
                                      )", Bp.LoginUserCode); //根据登陆用户所属角色进行数据过滤

            string view = "View_HSPR_IncidentUnnormalCloseList";
            // Pages View_HSPR_IncidentUnnormalCloseList ordered by WorkStartDate. The company
            // summary groups this same view.
            DataSet DSI = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "WorkStartDate", 1, view, "IID");
            var sldixj = JSONHelper.ToEasyUiGrid(DSI);
            return sldixj;
        }

        /// <summary>
        /// 协助申请
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetIncidentAssistList(DataRow Row)
        {
            int pageCount;
            int recordCount;

            var sb = new StringBuilder();
            if (Row.Table.Columns.Contains("Title") && !string.IsNullOrEmpty(Row["Title"].ToString()))
            {
                sb.Append(" AND Title like '%" + SqlEncode(Row["Title"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("UserName") && !string.IsNullOrEmpty(Row["UserName"].ToString()))
            {
                sb.Append(" and UserName like '%" + SqlEncode(Row["UserName"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("WorkStartDate_Begin") && !string.IsNullOrEmpty(Row["WorkStartDate_Begin"].ToString()))
            {
                sb.Append(" And CONVERT(VARCHAR(100),WorkStartDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["WorkStartDate_Begin"].ToString())) + "'");
            }
            if (Row.Table.Columns.Contains("WorkStartDate_End") && !string.IsNullOrEmpty(Row["WorkStartDate_End"].ToString()))
            {
                sb.Append(" And CONVERT(VARCHAR(100),WorkStartDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(Row["WorkStartDate_End"].ToString())) + "'");
            }
            if (Row.Table.Columns.Contains("AuditState") && !string.IsNullOrEmpty(Row["AuditState"].ToString()) && Row["AuditState"].ToString() != "全部")
            {
                sb.Append(" and AuditState='" + SqlEncode(Row["AuditState"].ToString()) + "'");
            }
            // ID and IncidentID are compared as quoted text, escaped by SqlEncode. Either one
            // narrows the list to one request or to one incident's requests.
            if (Row.Table.Columns.Contains("ID") && !string.IsNullOrEmpty(Row["ID"].ToString()))
            {
                sb.Append(" AND ID = '" + SqlEncode(Row["ID"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("IncidentID") && !string.IsNullOrEmpty(Row["IncidentID"].ToString()))
            {
                sb.Append(" AND IncidentID = '" + SqlEncode(Row["IncidentID"].ToString()) + "'");
            }
            // FromIndex and CommID stack here as well. Matching values simply repeat the same
            // CommID condition.
            if (Row.Table.Columns.Contains("FromIndex"))
            {
                #region
                string CommID = Row["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(CommID))
                {
                    sb.AppendFormat(" AND CommID ='{0}' ", SqlEncode(CommID));
                }
                #endregion
            }

            if (Row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                sb.AppendFormat(" AND CommID ='{0}' ", SqlEncode(Row["CommID"].ToString()));
            }

            sb.AppendFormat(@"  AND
                                      (
                                      (
                                          SELECT COUNT(1) AS counts
                                          FROM dbo.funSplit(FeesRoleCodes, ',')
                                          WHERE value IN(
                                                             SELECT r.SysRoleCode
                                                             FROM dbo.Tb_Sys_UserRole t
                                                                 LEFT JOIN dbo.Tb_Sys_Role r
                                                                     ON t.RoleCode = r.RoleCode
                                                             WHERE t.UserCode = '{0}'
                                                         )
                                      ) > 0
                                      OR  LEN(FeesRoleCodes) = 0
                                      )", Bp.LoginUserCode); //根据登陆用户所属角色进行数据过滤

            string view = "View_HSPR_IncidentAssistList";
            // rows is converted from the object directly, not through ToString. A string value
            // still converts, but DBNull throws InvalidCastException.
            DataSet DSI = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "WorkStartDate", 1, view, "IID");
            var sldixj = JSONHelper.ToEasyUiGrid(DSI);
            return sldixj;
        }

        /// <summary>
        /// 获取工单审批记录
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetIncidentAuditList(DataRow Row)
        {
            int pageCount;
            int recordCount;

            var sb = new StringBuilder();

            // Only ID narrows this query, besides the role filter. Without ID, every assist record
            // the roles allow is returned, page by page.
            if (Row.Table.Columns.Contains("ID") && !string.IsNullOrEmpty(Row["ID"].ToString()))
            {
                sb.Append(" AND ID = '" + SqlEncode(Row["ID"].ToString()) + "'");
            }

            sb.AppendFormat(@"  AND
                                      (
                                      (
                                          SELECT COUNT(1) AS counts
                                          FROM dbo.funSplit(FeesRoleCodes, ',')
                                          WHERE value IN(
                                                             SELECT r.SysRoleCode
                                                             FROM dbo.Tb_Sys_UserRole t
                                                                 LEFT JOIN dbo.Tb_Sys_Role r
                                                                     ON t.RoleCode = r.RoleCode
                                                             WHERE t.UserCode = '{0}'
                                                         )
                                      ) > 0
                                      OR  LEN(FeesRoleCodes) = 0
                                      )", Bp.LoginUserCode); //根据登陆用户所属角色进行数据过滤

            // Reads the same view as GetIncidentAssistList, so audit rows are assist-list rows
            // ordered by WorkStartDate.
            string view = "View_HSPR_IncidentAssistList";
            DataSet DSI = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "WorkStartDate", 1, view, "IID");
            var sldixj = JSONHelper.ToEasyUiGrid(DSI);
            return sldixj;
        }

        /// <summary>
        /// 根据选择的角色编码获取人员
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetIncidentAssistPeopleList(DataRow Row)
        {

            try
            {
                int pageCount, recordCount;

                var sb = new StringBuilder();
                // ISNULL treats a NULL ISDELETE as 0, so users with no delete flag are included.
                sb.Append(" And ISNULL(ISDELETE, 0) = 0 ");
                if (Row.Table.Columns.Contains("SelRoleCode") && !string.IsNullOrEmpty(Row["SelRoleCode"].ToString()))
                {
                    string selectedRoleCodes = string.Empty;
                    // Role codes are collected into a quoted, comma-led list with duplicates
                    // skipped. Example: "R1,R2,R1" gives ",'R1','R2'". The closing quote in each
                    // tested item keeps "R1" from matching inside "R10".
                    string[] roleCodes = Row["SelRoleCode"].ToString().Split(',');
                    foreach (string roleCode in roleCodes)
                    {
                        if (!selectedRoleCodes.Contains(string.Format(",'{0}'", SqlEncode(roleCode))))
                        {
                            selectedRoleCodes += string.Format(",'{0}'", SqlEncode(roleCode));
                        }
                    }
                    // Removing the first character drops the leading comma. The list is never
                    // empty here, because a non-empty SelRoleCode always splits into at least one
                    // element; "R1,R2" ends as "'R1','R2'".
                    selectedRoleCodes = selectedRoleCodes.Remove(0, 1);
                    // Maps the selected SysRoleCode values to RoleCode in Tb_Sys_Role, then to
                    // users through tb_sys_userRole, and keeps users whose USERCODE is in that
                    // set.
                    sb.AppendFormat(" AND USERCODE IN (select USERCODE from tb_sys_userRole WHERE RoleCode IN (select RoleCode  from dbo.Tb_Sys_Role dd where dd.SysRoleCode in ({0}))) ", selectedRoleCodes);
                }
                else
                {
                    // With no SelRoleCode, the method returns an empty grid literal at once,
                    // without querying.
                    return "{ total: 0, rows: [] }";
                }

                if (Row.Table.Columns.Contains("Name") && !string.IsNullOrEmpty(Row["Name"].ToString()))
                {
                    sb.Append(" and UserName like '%" + SqlEncode(Row["Name"].ToString()) + "%'");
                }

                string view = "view_Sys_User_Filter";
                // Pages view_Sys_User_Filter ordered by UserName, keyed by UserCode.
                DataSet DSI = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "UserName", 1, view, "UserCode");
                var result = JSONHelper.ToEasyUiGrid(DSI);
                return result;
            }
            catch
            {
                // The catch rethrows the same exception unchanged, so errors reach the caller of
                // Operate.
                throw;
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEncode(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal; "it's"
            // becomes "it''s". A null input is returned as null. Other characters, including the
            // LIKE wildcards % and _, are left unchanged, so they still act as wildcards in the
            // LIKE filters above.
            return value == null ? value : value.Replace("'", "''");
        }
        #endregion
    }
}
