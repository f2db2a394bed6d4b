/*
 * Answers task-management report requests with JSON or pipe-separated status strings. Operate
 * reads the request fields from the first row of the incoming table and routes by operation name
 * to one handler. Most grid handlers build a WHERE fragment from optional fields, copy it to
 * Bp.LoginExcelSQL and fetch one page through BaseGetData.GetList. The daily and monthly report
 * handlers instead pass similar fields as parameters to stored procedures. The schedule handlers
 * read Tb_TaskManagement_Schedule and answer with codes joined by '|'. Most grid handlers return
 * an empty grid without querying when IsLoad is "0".
 */
using Libraries;
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Services;
using System.Data;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using DBComTables.TELTEVIA;
using BusinessRule;

namespace Libraries
{
    /// <summary>
    /// Overrides PubInfo's Operate entry point. Each instance also creates its own BasePage in the
    /// bp field, so login values are read from both bp and Bp depending on the method.
    /// </summary>
    public class TaskManagement : PubInfo
    {
        /// <summary>
        /// 函数入口
        /// </summary>
        /// <param name="opType">方法名</param>
        /// <param name="data">入参</param>
        /// <returns></returns>
        public override string Operate(string opType, DataTable data)
        {
            // Only the first row is read and later rows are ignored. An empty table throws here,
            // before any dispatch happens.
            DataRow Row = data.Rows[0];
            string result = string.Empty;
            // The string switch is an exact, case-sensitive match on opType. An unknown name falls
            // through to default, so the caller receives an empty string rather than an error.
            switch (opType)
            {
                case "GetIncidentArea":  //获取事发地点
                    result = GetIncidentArea(Row);
                    break;
                case "DepMenuList":   //获取科室列表
                    result = DepMenuList(Row);
                    break;
                case "CurrentAwaitTaskSummaryTable_TaskType":  //当前待办任务汇总表
                    result = CurrentAwaitTaskSummaryTable_TaskType(Row);
                    break;
                case "CurrentAwaitTaskSummaryTable_Professional":  //当前待办任务汇总表
                    result = CurrentAwaitTaskSummaryTable_Professional(Row);
                    break;
                case "CurrentAwaitTaskDetailedTable_User":  //当前待办任务明细表
                    result = CurrentAwaitTaskDetailedTable_User(Row);
                    break;
                case "TodayCompleteTaskSummaryTable_TaskType":  //今日完成任务汇总表
                    result = TodayCompleteTaskSummaryTable_TaskType(Row);
                    break;
                case "TodayCompleteTaskSummaryTable_Professional":  //今日完成任务汇总表
                    result = TodayCompleteTaskSummaryTable_Professional(Row);
                    break;
                case "TodayCompleteTaskDetailedTable_User":  //今日完成任务明细表
                    result = TodayCompleteTaskDetailedTable_User(Row);
                    break;
                case "ToMonthCompleteTaskSummaryTable_TaskType":  //月累计完成任务汇总表
                    result = ToMonthCompleteTaskSummaryTable_TaskType(Row);
                    break;
                case "ToMonthCompleteTaskSummaryTable_Professional":  //月累计完成任务汇总表
                    result = ToMonthCompleteTaskSummaryTable_Professional(Row);
                    break;
                case "ToMonthCompleteTaskDetailedTable_User":  //月累计完成任务明细表
                    result = ToMonthCompleteTaskDetailedTable_User(Row);
                    break;
                case "ComprehensiveTasksSummaryTable_ManagementLevel":  //任务综压汇总表
                    result = ComprehensiveTasksSummaryTable_ManagementLevel(Row);
                    break;
                case "GetTasksNissinSummaryTableList":  //获取任务管理日报汇总表
                    result = GetTasksNissinSummaryTableList(Row);
                    break;
                case "GetTasksNissinSummaryDetailsTableList":  //获取任务管理日报明细表
                    result = GetTasksNissinSummaryDetailsTableList(Row);
                    break;
                case "GetTasksMonthlySummaryTableList":  //获取任务管理月报汇总表
                    result = GetTasksMonthlySummaryTableList(Row);
                    break;
                case "GetTasksMonthlySummaryDetailsTableList":  //获取任务管理月报明细表
                    result = GetTasksMonthlySummaryDetailsTableList(Row);
                    break;
                case "GetTaskManagement_Schedule": //任务中心获取数据看板任务进度
                    result = GetTaskManagement_Schedule(Row);
                    break;
                case "GetTaskManagement_ScheduleCount": //任务中心获取数据看板任务查询各科室任务进度
                    result = GetTaskManagement_ScheduleCount(Row);
                    break;
                case "TaskManagement_MonthlyTotalTable_Output":  //任务管理——月报统计表(全部)导出打印
                    // The two export cases ignore Row entirely. They take the user code from Bp
                    // and return the whole procedure result, with no paging.
                    result = TaskManagement_MonthlyTotalTable_Output();
                    break;
                case "TaskManagement_DailyTotalTable_Output":  //任务管理——日报统计表(全部)导出打印
                    result = TaskManagement_DailyTotalTable_Output();
                    break;
                default:
                    break;
            }
            return result;
        }
        //获取事发地点
        public string GetIncidentArea(DataRow Row)
        {
            string result = "";
            // A blank CommID skips the query and returns an empty string, not an empty JSON array,
            // so callers get two different shapes for "no data".
            if (Row["CommID"].ToString().Trim() != "")
            {
                TbHSPRIncidentRegional obj = new TbHSPRIncidentRegional();
                // Single quotes in CommID are doubled so the value cannot close the SQL literal
                // early. ISNULL keeps rows whose IsDelete is NULL as well as those set to 0.
                obj.SQLEx = " AND ISNULL(IsDelete,0)=0 AND CommID='" + Row["CommID"].ToString().Trim().Replace("'", "''") + "'";
                BusinessRule.VelneRo businRule = new VelneRo(Bp.LoginSQLConnStr);
                // obj is passed by ref, so the filter call may change it. Only the returned table
                // is turned into JSON.
                DataTable dt = businRule.HSPR_IncidentRegional_Filter(ref obj);
                result = JSONHelper.FromDataTable(dt);
            }
            return result;
        }
        //1、获取科室列表
        private string DepMenuList(DataRow Row)
        {
            // This assigns the static ConnectionString on DbHelperSQL, which every user of that
            // class in the process shares. The query below does not use it; it goes through a
            // DbHelperSQLP instance built from bp.LoginSQLConnStr.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] Const1 = {
                 new SqlParameter("@UserCode", SqlDbType.VarChar,3999) ,
                 new SqlParameter("@OrganCode", SqlDbType.VarChar,3999)
            };
            Const1[0].Value = bp.LoginUserCode;
            // OrganCode is sent as an empty string, never NULL, so the procedure always receives
            // both parameters. The Row argument is not consulted anywhere in this method.
            Const1[1].Value = "";
            // Only the first result set is used, so the procedure must return OrganCode,
            // OrganName, ParentCode and every column named in fieldsList. Otherwise the tree
            // builder cannot find its columns.
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr).RunProcedure("Proc_Tb_Sys_RoleData_BuildRoleView_Comm", Const1, "dt").Tables[0];

            EasyUiTree tree = new EasyUiTree();
            string fieldsList = "OrganCode,CommID,ParentCode,CommType";
            // The key, name and parent column names passed here must match the columns of dt.
            // fieldsList names four further columns handed to the tree builder with each row.
            string result = tree.GetTreeJsonByTable(dt, "OrganCode", "OrganName", "ParentCode", "", fieldsList);

            return result;
        }
        /// <summary>
        /// Returns one page of Tb_CurrentAwaitTaskSummaryTable_TaskType as EasyUI grid JSON,
        /// filtered by the optional CommIDs and IsExpiration fields. Every other GetList-based
        /// method below repeats this same skeleton.
        /// </summary>
        public string CurrentAwaitTaskSummaryTable_TaskType(DataRow Row)
        {
            int pageCount; int recordCount;
            StringBuilder sb = new StringBuilder();

            // An IsLoad of "0" returns a hand-written empty grid without touching the database. A
            // missing IsLoad column or any other value proceeds to the query.
            if (Row.Table.Columns.Contains("IsLoad") && Row["IsLoad"].ToString().Equals("0"))
            {
                return "{ 'total':0,'rows':[]}";
            }
            if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString()))
            {
                // CHARINDEX returns the 1-based position of CommID inside the quoted list, or 0
                // when absent, so a row is kept when its CommID text occurs anywhere in CommIDs.
                // For example, with CommIDs "1001,1002" and CommID "1002", the position is 6 and
                // the row is kept.
                sb.Append(" And (charindex(CommID,'" + Row["CommIDs"].ToString().Replace("'", "''") + "')>0 )");
            }
            if (Row.Table.Columns.Contains("IsExpiration") && Row["IsExpiration"].ToString() != "")
            {
                // IsExpiration is compared for exact equality as quoted text. A missing or blank
                // value adds no condition.
                sb.Append(" AND IsExpiration = '" + Row["IsExpiration"].ToString().Replace("'", "''") + "'");
            }
            // The same fragment handed to GetList is stored on Bp.LoginExcelSQL before the query
            // runs. The value held there is therefore the filter of whichever grid method ran
            // last.
            Bp.LoginExcelSQL = sb.ToString();
            // page and rows must be present and numeric. A missing column throws, and a blank or
            // non-numeric value makes Convert.ToInt32 throw. Ordering by convert(int,CommID) sorts
            // numerically, so "9" comes before "10", but any CommID that is not an integer makes
            // SQL Server fail the conversion. IID is passed as the key column.
            DataSet ds = BaseGetData.GetList(PubConstant.PrivateConnectionString, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "convert(int,CommID) ", 0, "Tb_CurrentAwaitTaskSummaryTable_TaskType", "IID");
            // The whole DataSet returned by GetList goes to ToEasyUiGrid, which produces the grid
            // JSON string sent back to the caller.
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        /// <summary>
        /// Same IsLoad, CommIDs and IsExpiration handling and the same paging arguments as the
        /// method above, but reading Tb_CurrentAwaitTaskSummaryTable_Professional.
        /// </summary>
        public string CurrentAwaitTaskSummaryTable_Professional(DataRow Row)
        {
            int pageCount; int recordCount;
            StringBuilder sb = new StringBuilder();

            if (Row.Table.Columns.Contains("IsLoad") && Row["IsLoad"].ToString().Equals("0"))
            {
                return "{ 'total':0,'rows':[]}";
            }
            if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString()))
            {
                sb.Append(" And (charindex(CommID,'" + Row["CommIDs"].ToString().Replace("'", "''") + "')>0 )");
            }
            if (Row.Table.Columns.Contains("IsExpiration") && Row["IsExpiration"].ToString() != "")
            {
                sb.Append(" AND IsExpiration = '" + Row["IsExpiration"].ToString().Replace("'", "''") + "'");
            }
            Bp.LoginExcelSQL = sb.ToString();
            DataSet ds = BaseGetData.GetList(PubConstant.PrivateConnectionString, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "convert(int,CommID) ", 0, "Tb_CurrentAwaitTaskSummaryTable_Professional", "IID");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        /// <summary>
        /// Same filter and paging steps again, reading Tb_CurrentAwaitTaskDetailedTable_User and
        /// returning one page per call.
        /// </summary>
        public string CurrentAwaitTaskDetailedTable_User(DataRow Row)
        {
            int pageCount; int recordCount;
            StringBuilder sb = new StringBuilder();

            if (Row.Table.Columns.Contains("IsLoad") && Row["IsLoad"].ToString().Equals("0"))
            {
                return "{ 'total':0,'rows':[]}";
            }
            if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString()))
            {
                sb.Append(" And (charindex(CommID,'" + Row["CommIDs"].ToString().Replace("'", "''") + "')>0 )");
            }
            if (Row.Table.Columns.Contains("IsExpiration") && Row["IsExpiration"].ToString() != "")
            {
                sb.Append(" AND IsExpiration = '" + Row["IsExpiration"].ToString().Replace("'", "''") + "'");
            }
            Bp.LoginExcelSQL = sb.ToString();
            DataSet ds = BaseGetData.GetList(PubConstant.PrivateConnectionString, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "convert(int,CommID) ", 0, "Tb_CurrentAwaitTaskDetailedTable_User", "IID");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        /// <summary>
        /// Repeats the IsLoad, CommIDs and IsExpiration handling and the GetList paging arguments
        /// of the current-await methods above.
        /// </summary>
        public string TodayCompleteTaskSummaryTable_TaskType(DataRow Row)
        {
            int pageCount; int recordCount;
            StringBuilder sb = new StringBuilder();

            if (Row.Table.Columns.Contains("IsLoad") && Row["IsLoad"].ToString().Equals("0"))
            {
                return "{ 'total':0,'rows':[]}";
            }
            if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString()))
            {
                sb.Append(" And (charindex(CommID,'" + Row["CommIDs"].ToString().Replace("'", "''") + "')>0 )");
            }
            if (Row.Table.Columns.Contains("IsExpiration") && Row["IsExpiration"].ToString() != "")
            {
                sb.Append(" AND IsExpiration = '" + Row["IsExpiration"].ToString().Replace("'", "''") + "'");
            }
            Bp.LoginExcelSQL = sb.ToString();
            DataSet ds = BaseGetData.GetList(PubConstant.PrivateConnectionString, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "convert(int,CommID) ", 0, "Tb_CurrentAwaitTaskSummaryTable_TaskType", "IID");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        /// <summary>
        /// Replaces the IsExpiration filter with an exact completion-day filter; the IsLoad,
        /// CommIDs and paging handling are unchanged.
        /// </summary>
        public string TodayCompleteTaskSummaryTable_Professional(DataRow Row)
        {
            int pageCount; int recordCount;
            StringBuilder sb = new StringBuilder();

            if (Row.Table.Columns.Contains("IsLoad") && Row["IsLoad"].ToString().Equals("0"))
            {
                return "{ 'total':0,'rows':[]}";
            }
            if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString()))
            {
                sb.Append(" And (charindex(CommID,'" + Row["CommIDs"].ToString().Replace("'", "''") + "')>0 )");
            }
            if (Row.Table.Columns.Contains("CompleteDate") && Row["CompleteDate"].ToString() != "")
            {
                // Style 23 turns CompleteDate into 'yyyy-mm-dd' text with the time dropped, so
                // every record from that day matches. The passed CompleteDate must be written in
                // exactly that form, because the comparison is between strings.
                sb.Append(" AND convert(varchar(30),CompleteDate,23) = '" + Row["CompleteDate"].ToString().Replace("'", "''") + "'");
            }
            Bp.LoginExcelSQL = sb.ToString();
            DataSet ds = BaseGetData.GetList(PubConstant.PrivateConnectionString, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "convert(int,CommID) ", 0, "Tb_CurrentAwaitTaskSummaryTable_TaskType", "IID");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        /// <summary>
        /// Same CommIDs and completion-day filters as the method above, with identical paging and
        /// ordering.
        /// </summary>
        public string TodayCompleteTaskDetailedTable_User(DataRow Row)
        {
            int pageCount; int recordCount;
            StringBuilder sb = new StringBuilder();

            if (Row.Table.Columns.Contains("IsLoad") && Row["IsLoad"].ToString().Equals("0"))
            {
                return "{ 'total':0,'rows':[]}";
            }
            if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString()))
            {
                sb.Append(" And (charindex(CommID,'" + Row["CommIDs"].ToString().Replace("'", "''") + "')>0 )");
            }
            if (Row.Table.Columns.Contains("CompleteDate") && Row["CompleteDate"].ToString() != "")
            {
                sb.Append(" AND convert(varchar(30),CompleteDate,23) = '" + Row["CompleteDate"].ToString().Replace("'", "''") + "'");
            }
            Bp.LoginExcelSQL = sb.ToString();
            DataSet ds = BaseGetData.GetList(PubConstant.PrivateConnectionString, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "convert(int,CommID) ", 0, "Tb_CurrentAwaitTaskSummaryTable_TaskType", "IID");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        /// <summary>
        /// Filters by CommIDs and by a whole calendar month derived from YearMonth, then pages
        /// Tb_ToMonthCompleteTaskSummaryTable_TaskType.
        /// </summary>
        public string ToMonthCompleteTaskSummaryTable_TaskType(DataRow Row)
        {
            int pageCount; int recordCount;
            StringBuilder sb = new StringBuilder();

            if (Row.Table.Columns.Contains("IsLoad") && Row["IsLoad"].ToString().Equals("0"))
            {
                return "{ 'total':0,'rows':[]}";
            }
            if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString()))
            {
                sb.Append(" And (charindex(CommID,'" + Row["CommIDs"].ToString().Replace("'", "''") + "')>0 )");
            }
            if (Row.Table.Columns.Contains("YearMonth") && Row["YearMonth"].ToString() != "")
            {
                // Appending "-01" means YearMonth must be a year and month such as "yyyy-MM". A
                // value that already carries a day produces an unparseable string, and
                // Convert.ToDateTime throws.
                DateTime dt = Convert.ToDateTime(Row["YearMonth"].ToString() + "-01");
                // Moving forward one month and back one day always lands on the month's last day.
                // For a February in a non-leap year, adding a month gives 1 March and subtracting
                // a day gives 28 February.
                DateTime dtLastDay = dt.AddMonths(1).AddDays(-1);
                // BETWEEN includes both ends. The range runs from midnight on the first day to
                // 23:59:59 on the last day, so the whole month is covered whatever its length.
                sb.Append(" AND YearMonth BETWEEN '" + dt.ToString("yyyy-MM-dd 00:00:00") + "' AND '" + dtLastDay.ToString("yyyy-MM-dd 23:59:59") + "' ");
            }
            Bp.LoginExcelSQL = sb.ToString();
            DataSet ds = BaseGetData.GetList(PubConstant.PrivateConnectionString, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "convert(int,CommID) ", 0, "Tb_ToMonthCompleteTaskSummaryTable_TaskType", "IID");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        /// <summary>
        /// Uses the same CommIDs and YearMonth month-window filters as the task-type monthly
        /// method, with identical paging.
        /// </summary>
        public string ToMonthCompleteTaskSummaryTable_Professional(DataRow Row)
        {
            int pageCount; int recordCount;
            StringBuilder sb = new StringBuilder();

            if (Row.Table.Columns.Contains("IsLoad") && Row["IsLoad"].ToString().Equals("0"))
            {
                return "{ 'total':0,'rows':[]}";
            }
            if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString()))
            {
                sb.Append(" And (charindex(CommID,'" + Row["CommIDs"].ToString().Replace("'", "''") + "')>0 )");
            }
            if (Row.Table.Columns.Contains("YearMonth") && Row["YearMonth"].ToString() != "")
            {
                DateTime dt = Convert.ToDateTime(Row["YearMonth"].ToString() + "-01");
                DateTime dtLastDay = dt.AddMonths(1).AddDays(-1);
                sb.Append(" AND YearMonth BETWEEN '" + dt.ToString("yyyy-MM-dd 00:00:00") + "' AND '" + dtLastDay.ToString("yyyy-MM-dd 23:59:59") + "' ");
            }
            Bp.LoginExcelSQL = sb.ToString();
            DataSet ds = BaseGetData.GetList(PubConstant.PrivateConnectionString, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "convert(int,CommID) ", 0, "Tb_CurrentAwaitTaskSummaryTable_TaskType", "IID");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        /// <summary>
        /// Combines the CommIDs, IsExpiration and month-window filters with AND, so each supplied
        /// field narrows the result further.
        /// </summary>
        public string ToMonthCompleteTaskDetailedTable_User(DataRow Row)
        {
            int pageCount; int recordCount;
            StringBuilder sb = new StringBuilder();

            if (Row.Table.Columns.Contains("IsLoad") && Row["IsLoad"].ToString().Equals("0"))
            {
                return "{ 'total':0,'rows':[]}";
            }
            if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString()))
            {
                sb.Append(" And (charindex(CommID,'" + Row["CommIDs"].ToString().Replace("'", "''") + "')>0 )");
            }
            // This monthly detail method filters by IsExpiration and by the YearMonth window.
            if (Row.Table.Columns.Contains("IsExpiration") && Row["IsExpiration"].ToString() != "")
            {
                sb.Append(" AND IsExpiration = '" + Row["IsExpiration"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("YearMonth") && Row["YearMonth"].ToString() != "")
            {
                DateTime dt = Convert.ToDateTime(Row["YearMonth"].ToString() + "-01");
                DateTime dtLastDay = dt.AddMonths(1).AddDays(-1);
                sb.Append(" AND YearMonth BETWEEN '" + dt.ToString("yyyy-MM-dd 00:00:00") + "' AND '" + dtLastDay.ToString("yyyy-MM-dd 23:59:59") + "' ");
            }
            Bp.LoginExcelSQL = sb.ToString();
            DataSet ds = BaseGetData.GetList(PubConstant.PrivateConnectionString, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "convert(int,CommID) ", 0, "Tb_CurrentAwaitTaskSummaryTable_TaskType", "IID");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        /// <summary>
        /// Applies the CommIDs filter and an upper bound on CompleteDate, then pages with the same
        /// ordering and key as the other grid methods.
        /// </summary>
        public string ComprehensiveTasksSummaryTable_ManagementLevel(DataRow Row)
        {
            int pageCount; int recordCount;
            StringBuilder sb = new StringBuilder();

            if (Row.Table.Columns.Contains("IsLoad") && Row["IsLoad"].ToString().Equals("0"))
            {
                return "{ 'total':0,'rows':[]}";
            }
            if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString()))
            {
                sb.Append(" And (charindex(CommID,'" + Row["CommIDs"].ToString().Replace("'", "''") + "')>0 )");
            }
            if (Row.Table.Columns.Contains("CompleteDate") && Row["CompleteDate"].ToString() != "")
            {
                // The date is compared directly with <=, not through the style-23 conversion.
                // Every row up to and including the passed value is kept, so the result
                // accumulates rather than covering a single day.
                sb.Append(" AND CompleteDate <= '" + Row["CompleteDate"].ToString().Replace("'", "''") + "'");
            }
            Bp.LoginExcelSQL = sb.ToString();
            DataSet ds = BaseGetData.GetList(PubConstant.PrivateConnectionString, out pageCount, out recordCount, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "convert(int,CommID) ", 0, "Tb_CurrentAwaitTaskSummaryTable_TaskType", "IID");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        /// <summary>
        /// 获取任务管理日报汇总表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTasksNissinSummaryTableList(DataRow Row)
        {
            // The same IsLoad short-circuit as the grid methods, checked before page and rows are
            // parsed.
            if (Row.Table.Columns.Contains("IsLoad") && Row["IsLoad"].ToString().Equals("0"))
            {
                return "{ 'total':0,'rows':[]}";
            }

            // As with GetList, page and rows must be numeric. They are handed to the procedure as
            // PageIndex and PageSize, so paging happens inside the procedure.
            int page = Convert.ToInt32(Row["page"]);
            int size = Convert.ToInt32(Row["rows"].ToString());
            string OrganCode = string.Empty;
            // A missing or blank OrganCode, CommID or DeadlineTime stays an empty string. The
            // procedure receives '' rather than NULL for "no filter".
            if (Row.Table.Columns.Contains("OrganCode") && !string.IsNullOrEmpty(Row["OrganCode"].ToString()))
            {
                OrganCode = Row["OrganCode"].ToString();
            }
            string CommID = string.Empty;
            if (Row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                CommID = Row["CommID"].ToString();
            }
            string DeadlineTime = string.Empty;
            if (Row.Table.Columns.Contains("DeadlineTime") && !string.IsNullOrEmpty(Row["DeadlineTime"].ToString()))
            {
                DeadlineTime = Row["DeadlineTime"].ToString();
            }
            //登录名称
            string username = Bp.LoginUserCode;
            // The parameters are declared VarChar without a size, so the integer page values are
            // sent as text and each length is taken from the value assigned.
            SqlParameter[] Const = {
                 new SqlParameter("@PageSize", SqlDbType.VarChar)
                ,new SqlParameter("@PageIndex", SqlDbType.VarChar)
                ,new SqlParameter("@OrganCode", SqlDbType.VarChar)
                ,new SqlParameter("@CommID", SqlDbType.VarChar)
                ,new SqlParameter("@DeadlineTime", SqlDbType.VarChar)
                ,new SqlParameter("@UserCode", SqlDbType.VarChar)
            };
            // Values are set by index, so they must follow the declaration order above. Swapping
            // two lines would send a value under the wrong parameter name.
            Const[0].Value = size;
            Const[1].Value = page;
            Const[2].Value = OrganCode;
            Const[3].Value = CommID;
            Const[4].Value = DeadlineTime;
            Const[5].Value = username;

            // The procedure runs on PubConstant.PrivateConnectionString, and its result sets
            // arrive in a DataSet whose table is named "RetDataSet" before conversion to grid
            // JSON.
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_TaskManagement_DailyTotalTable_ReportForm", Const, "RetDataSet");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        /// <summary>
        /// 获取任务管理日报明细表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTasksNissinSummaryDetailsTableList(DataRow Row)
        {
            // This method has no IsLoad check: page and rows are parsed, and the procedure runs on
            // every call.
            int page = Convert.ToInt32(Row["page"]);
            int size = Convert.ToInt32(Row["rows"].ToString());
            string OrganCode = string.Empty;
            if (Row.Table.Columns.Contains("OrganCode") && !string.IsNullOrEmpty(Row["OrganCode"].ToString()))
            {
                OrganCode = Row["OrganCode"].ToString();
            }
            string CommID = string.Empty;
            if (Row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                CommID = Row["CommID"].ToString();
            }
            string DeadlineTime = string.Empty;
            if (Row.Table.Columns.Contains("DeadlineTime") && !string.IsNullOrEmpty(Row["DeadlineTime"].ToString()))
            {
                DeadlineTime = Row["DeadlineTime"].ToString();
            }
            // TaskType and IsSumOrDetail are forwarded as text unchanged. Blank or missing values
            // become empty strings, like the other filters.
            string TaskType = string.Empty;
            if (Row.Table.Columns.Contains("TaskType") && !string.IsNullOrEmpty(Row["TaskType"].ToString()))
            {
                TaskType = Row["TaskType"].ToString();
            }
            string IsSumOrDetail = string.Empty;
            if (Row.Table.Columns.Contains("IsSumOrDetail") && !string.IsNullOrEmpty(Row["IsSumOrDetail"].ToString()))
            {
                IsSumOrDetail = Row["IsSumOrDetail"].ToString();
            }
            //登录名称
            string username = Bp.LoginUserCode;
            // Declares eight parameters. The daily summary's six appear in the same order, with
            // TaskType and IsSumOrDetail placed just before UserCode.
            SqlParameter[] Const = {
                 new SqlParameter("@PageSize", SqlDbType.VarChar)
                ,new SqlParameter("@PageIndex", SqlDbType.VarChar)
                ,new SqlParameter("@OrganCode", SqlDbType.VarChar)
                ,new SqlParameter("@CommID", SqlDbType.VarChar)
                ,new SqlParameter("@DeadlineTime", SqlDbType.VarChar)
                ,new SqlParameter("@TaskType", SqlDbType.VarChar)
                ,new SqlParameter("@IsSumOrDetail", SqlDbType.VarChar)
                ,new SqlParameter("@UserCode", SqlDbType.VarChar)
            };
            // Index-based assignment again; the index of each value must match its position in the
            // declaration above.
            Const[0].Value = size;
            Const[1].Value = page;
            Const[2].Value = OrganCode;
            Const[3].Value = CommID;
            Const[4].Value = DeadlineTime;
            Const[5].Value = TaskType;
            Const[6].Value = IsSumOrDetail;
            Const[7].Value = username;

            // The detail procedure gets the extra TaskType and IsSumOrDetail arguments, and its
            // output is shaped the same way as the summary's.
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_TaskManagement_DailyDetailTable_ReportForm", Const, "RetDataSet");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        /// <summary>
        /// 获取任务管理月报汇总表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTasksMonthlySummaryTableList(DataRow Row)
        {
            // Mirrors the daily summary method step for step, differing only in the procedure it
            // calls.
            if (Row.Table.Columns.Contains("IsLoad") && Row["IsLoad"].ToString().Equals("0"))
            {
                return "{ 'total':0,'rows':[]}";
            }

            int page = Convert.ToInt32(Row["page"]);
            int size = Convert.ToInt32(Row["rows"].ToString());
            string OrganCode = string.Empty;
            if (Row.Table.Columns.Contains("OrganCode") && !string.IsNullOrEmpty(Row["OrganCode"].ToString()))
            {
                OrganCode = Row["OrganCode"].ToString();
            }
            string CommID = string.Empty;
            if (Row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                CommID = Row["CommID"].ToString();
            }
            string DeadlineTime = string.Empty;
            if (Row.Table.Columns.Contains("DeadlineTime") && !string.IsNullOrEmpty(Row["DeadlineTime"].ToString()))
            {
                DeadlineTime = Row["DeadlineTime"].ToString();
            }
            //登录名称
            string username = Bp.LoginUserCode;
            // Same six parameters, in the same order, as the daily summary.
            SqlParameter[] Const = {
                 new SqlParameter("@PageSize", SqlDbType.VarChar)
                ,new SqlParameter("@PageIndex", SqlDbType.VarChar)
                ,new SqlParameter("@OrganCode", SqlDbType.VarChar)
                ,new SqlParameter("@CommID", SqlDbType.VarChar)
                ,new SqlParameter("@DeadlineTime", SqlDbType.VarChar)
                ,new SqlParameter("@UserCode", SqlDbType.VarChar)
            };
            Const[0].Value = size;
            Const[1].Value = page;
            Const[2].Value = OrganCode;
            Const[3].Value = CommID;
            Const[4].Value = DeadlineTime;
            Const[5].Value = username;

            // The monthly summary procedure receives DeadlineTime as text too. Any month
            // interpretation of that value happens inside the procedure, not here.
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_TaskManagement_MonthlyTotalTable_ReportForm", Const, "RetDataSet");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        /// <summary>
        /// 获取任务管理月报明细表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTasksMonthlySummaryDetailsTableList(DataRow Row)
        {
            // page and rows are parsed before the IsLoad check. A missing or non-numeric page
            // therefore throws even when IsLoad is "0", unlike the other summary methods.
            int page = Convert.ToInt32(Row["page"]);
            int size = Convert.ToInt32(Row["rows"].ToString());
            if (Row.Table.Columns.Contains("IsLoad") && Row["IsLoad"].ToString().Equals("0"))
            {
                return "{ 'total':0,'rows':[]}";
            }

            string OrganCode = string.Empty;
            if (Row.Table.Columns.Contains("OrganCode") && !string.IsNullOrEmpty(Row["OrganCode"].ToString()))
            {
                OrganCode = Row["OrganCode"].ToString();
            }
            string CommID = string.Empty;
            if (Row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                CommID = Row["CommID"].ToString();
            }
            string DeadlineTime = string.Empty;
            if (Row.Table.Columns.Contains("DeadlineTime") && !string.IsNullOrEmpty(Row["DeadlineTime"].ToString()))
            {
                DeadlineTime = Row["DeadlineTime"].ToString();
            }
            string TaskType = string.Empty;
            if (Row.Table.Columns.Contains("TaskType") && !string.IsNullOrEmpty(Row["TaskType"].ToString()))
            {
                TaskType = Row["TaskType"].ToString();
            }
            string IsSumOrDetail = string.Empty;
            if (Row.Table.Columns.Contains("IsSumOrDetail") && !string.IsNullOrEmpty(Row["IsSumOrDetail"].ToString()))
            {
                IsSumOrDetail = Row["IsSumOrDetail"].ToString();
            }
            //登录名称
            string username = Bp.LoginUserCode;
            SqlParameter[] Const = {
                 new SqlParameter("@PageSize", SqlDbType.VarChar)
                ,new SqlParameter("@PageIndex", SqlDbType.VarChar)
                ,new SqlParameter("@OrganCode", SqlDbType.VarChar)
                ,new SqlParameter("@CommID", SqlDbType.VarChar)
                ,new SqlParameter("@DeadlineTime", SqlDbType.VarChar)
                ,new SqlParameter("@TaskType", SqlDbType.VarChar)
                ,new SqlParameter("@IsSumOrDetail", SqlDbType.VarChar)
                ,new SqlParameter("@UserCode", SqlDbType.VarChar)
            };
            Const[0].Value = size;
            Const[1].Value = page;
            Const[2].Value = OrganCode;
            Const[3].Value = CommID;
            Const[4].Value = DeadlineTime;
            Const[5].Value = TaskType;
            Const[6].Value = IsSumOrDetail;
            Const[7].Value = username;

            // The monthly detail procedure gets the same eight arguments as the daily detail one.
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_TaskManagement_MonthlyDetailTable_ReportForm", Const, "RetDataSet");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }

        /// <summary>
        /// A new BasePage is created with every TaskManagement instance. DepMenuList and the two
        /// schedule methods read login values from this field, while the remaining methods read
        /// them from Bp.
        /// </summary>
        BasePage bp = new BasePage();

        /// <summary>
        /// 任务中心获取数据看板任务查询各科室任务进度
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetTaskManagement_ScheduleCount(DataRow Row)
        {
            string result = string.Empty;
            // The limit defaults to 50 and is replaced by a numeric ScheduleCount from the row. A
            // non-numeric value makes Convert.ToInt32 throw.
            int ScheduleCount = 50;//选定的科室个数
            if (Row.Table.Columns.Contains("ScheduleCount") && !string.IsNullOrEmpty(Row["ScheduleCount"].ToString()))
            {
                ScheduleCount = Convert.ToInt32(Row["ScheduleCount"]);//选定的科室个数
            }
            string ScheduleType = string.Empty;
            if (Row.Table.Columns.Contains("ScheduleType") && !string.IsNullOrEmpty(Row["ScheduleType"].ToString()))
            {
                ScheduleType = Row["ScheduleType"].ToString();//查询类型：1近三年任务统计，2上个月日报统计，3昨日日报统计
            }
            // The caller's own CommID is excluded, and so are rows whose Schedule is 6. Quotes in
            // the CommID are doubled before it is placed in the literal.
            string sqlstr = " SELECT count(1) as ScheduleCount FROM Tb_TaskManagement_Schedule WHERE Schedule!=6 and   CommID!='" + Convert.ToString(bp.LoginCommID).Replace("'", "''") + "' ";
            // A blank ScheduleType adds no type condition, so rows of every type are counted
            // together.
            if (!string.IsNullOrEmpty(ScheduleType))
            {
                sqlstr = sqlstr + " and type='" + ScheduleType.Replace("'", "''") + "' ";
            }
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sqlstr).Tables[0];
            // The comparison is greater-or-equal. With the default limit of 50, a count of 50
            // returns "true|-98|50", while a count of 49 falls to the success branch.
            if (dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0]["ScheduleCount"]) >= ScheduleCount)
            {
                // Three fields: "true", the code -98 and the actual count. Callers split on '|' to
                // read the count back.
                result = string.Format("true|-98|{0}", dt.Rows[0]["ScheduleCount"]);
            }
            else
            {
                // Below the limit the code is 1, followed by a fixed message in place of the
                // count.
                result = "true|1|可查询!";
            }
            return result;
        }

        /// <summary>
        /// 任务中心获取数据看板任务进度
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskManagement_Schedule(DataRow Row)
        {
            string result = string.Empty;
            try
            {
                string ScheduleType = string.Empty;
                // A missing or blank ScheduleType skips the query and returns "false" with a
                // message, the only path that returns "false".
                if (Row.Table.Columns.Contains("ScheduleType") && !string.IsNullOrEmpty(Row["ScheduleType"].ToString()))
                {
                    ScheduleType = Row["ScheduleType"].ToString();//查询类型：1近三年任务统计，2上个月日报统计，3昨日日报统计
                    // Both the CommID and the ScheduleType are quote-doubled before going into the
                    // SQL literals. TOP 1 limits the result to a single row.
                    string sqlstr = "SELECT top 1 Schedule FROM Tb_TaskManagement_Schedule WHERE CommID='" + Convert.ToString(bp.LoginCommID).Replace("'", "''") + "'  AND Type='" + Row["ScheduleType"].ToString().Replace("'", "''") + "' ";
                    DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sqlstr).Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        // A NULL Schedule becomes an empty string, which gives "true|" with
                        // nothing after the separator.
                        string Schedule = dt.Rows[0]["Schedule"].ToString();//进度：0未开始， 1进行中， 2已完成，3统计中，4统计失败，5已清理统计列表，6已清理
                        // This success answer has two fields, "true" and the raw Schedule value.
                        // The not-found answer below has three, with code -99 and a message.
                        result = "true|" + Schedule;
                    }
                    else
                    {
                        result = "true|-99|请进行数据统计后再查询!";
                    }
                }
                else
                {
                    result = "false|请传入看板信息!";
                }
            }
            catch
            {
                // A bare throw rethrows the original exception with its stack intact, so callers
                // see exactly what the query raised.
                throw;
            }
            return result;
        }

        /// <summary>
        /// 执行任务管理统计明细表
        /// </summary>
        /// <param name="storedProcName"></param>
        /// <param name="CommID"></param>
        /// <param name="TaskType"></param>
        /// <returns></returns>
        public string ExecTaskManagement_DetailTable(string storedProcName, string CommID, string TaskType)
        {
            SqlParameter[] Const = {
                 new SqlParameter("@CommID", SqlDbType.VarChar)
                ,new SqlParameter("@TaskType", SqlDbType.VarChar)
                ,new SqlParameter("@UserCode", SqlDbType.VarChar)
            };
            Const[0].Value = CommID;
            Const[1].Value = TaskType;
            // UserCode is always sent as an empty string here, never the logged-in user's code.
            Const[2].Value = "";

            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure(storedProcName, Const, "RetDataSet");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }

        /// <summary>
        /// 任务管理——月报统计表(全部)导出打印
        /// </summary>
        /// <returns></returns>
        public string TaskManagement_MonthlyTotalTable_Output()
        {
            string result = "";
            SqlParameter[] Const = {
                 new SqlParameter("@UserCode", Bp.LoginUserCode)
            };
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_TaskManagement_MonthlyTotalTable_Output", Const, "RetDataSet");
            // Only Tables[0] is read. The procedure must return at least one result set, or this
            // index throws.
            result = JSONHelper.FromDataTable(ds.Tables[0]);
            return result;
        }
        /// <summary>
        /// 任务管理——日报统计表(全部)导出打印
        /// </summary>
        /// <returns></returns>
        public string TaskManagement_DailyTotalTable_Output()
        {
            string result = "";
            SqlParameter[] Const = {
                 new SqlParameter("@UserCode", Bp.LoginUserCode)
            };
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_TaskManagement_DailyTotalTable_Output", Const, "RetDataSet");
            result = JSONHelper.FromDataTable(ds.Tables[0]);
            return result;
        }
    }
}
