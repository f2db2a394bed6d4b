/*
 * Serves the incident report pages: Operate takes an operation name and a one-row parameter table,
 * sends it to one private handler, and returns the handler's JSON or text. Most reports run in
 * three steps. StartTask inserts or resets the user's Tb_Task row and queues a stored-procedure
 * call through Proc_Job_Begin. TakeProgress polls that row and calls Proc_Job_End once Curr
 * reaches 100. LoadData then reads the rows the report left in its filter view for the current
 * user code. The fee and paid-service statistics query their views directly. IncidentFees sums
 * with the filter IncidentFeesStatistics stored in Bp.LoginExcelSQL.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using ELBELIA.Model;
using ELBELIA.Model.Task;
using ELBELIA.DBUtility;
using Dapper;
using System.Text;
using DapperExtensions;
using System.Data.SqlClient;
using System.Dynamic;
using System.Web.Security;


namespace Libraries
{
    /// <summary>
    /// Report handler derived from PubInfo. It holds no fields of its own; every handler reads the
    /// login context through Bp (or a fresh BasePage named BP) and the parameters from the first
    /// row of the table passed to Operate.
    /// </summary>
    public class IncidentAcceptNew_Static : PubInfo
    {

        /// <summary>
        /// Dispatches on OpType with an exact, case-sensitive string match. Each case passes the
        /// whole table to its handler and returns that handler's string unchanged. An OpType not
        /// listed falls through the switch and returns an empty string, so a caller gets "" rather
        /// than an error for a misspelled operation.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string tmpStr = "";
            // Rows[0] is read before dispatch, so a table with no rows throws an
            // IndexOutOfRangeException for every OpType, including unknown ones.
            DataRow thisRow = Data.Rows[0];
            EasyUiTree easyUiTree = new EasyUiTree();
            switch (OpType)
            {
       
                case "CommIncidentStaticLoadData":
                    tmpStr = CommIncidentStaticLoadData(Data);
                    break;
                case "CommIncidentStaticLoadDataChild":
                    tmpStr = CommIncidentStaticLoadDataChild(Data);
                    break;
                case "CommIncidentStaticStartTask":
                    tmpStr = CommIncidentStaticStartTask(Data);
                    break;
                case "CommIncidentStaticTakeProgress":
                    tmpStr = CommIncidentStaticTakeProgress(Data);
                    break;
                case "IncidentFeesStatistics":
                    tmpStr = IncidentFeesStatistics(Data);
                    break;
                case "IncidentFees":
                    tmpStr = IncidentFees(Data);
                    break;
                case "CorpIncidentStaticLoadData":
                    tmpStr = CorpIncidentStaticLoadData(Data);
                    break;
                case "CorpIncidentStaticStartTask":
                    tmpStr = CorpIncidentStaticStartTask(Data);
                    break;
                case "CorpIncidentStaticTakeProgress":
                    tmpStr = CorpIncidentStaticTakeProgress(Data);
                    break;
                case "CorpIncidentStaticLoadData2":
                    tmpStr = CorpIncidentStaticLoadData2(Data);
                    break;
                case "CorpIncidentStaticStartTask2":
                    tmpStr = CorpIncidentStaticStartTask2(Data);
                    break;
                case "CorpIncidentStaticTakeProgress2":
                    tmpStr = CorpIncidentStaticTakeProgress2(Data);
                    break;
                case "IncidentNewPaidServiceStatistics":
                    tmpStr = IncidentNewPaidServiceStatistics(Data);
                    break;
                case "CorpStaticNew4LoadData":
                    tmpStr = CorpStaticNew4LoadData(Data);
                    break;
                case "CorpStaticNew4StartTask":
                    tmpStr = CorpStaticNew4StartTask(Data);
                    break;
                case "CorpStaticNew4TakeProgress":
                    tmpStr = CorpStaticNew4TakeProgress(Data);
                    break;
                case "CorpStaticNew3LoadData":
                    tmpStr = CorpStaticNew3LoadData(Data);
                    break;
                case "CorpStaticNew3StartTask":
                    tmpStr = CorpStaticNew3StartTask(Data);
                    break;
                case "CorpStaticNew3TakeProgress":
                    tmpStr = CorpStaticNew3TakeProgress(Data);
                    break;
                case "IncidentSatisfactionLoadData":
                    tmpStr = IncidentSatisfactionLoadData(Data);
                    break;
                case "IncidentSatisfactionStartTask":
                    tmpStr = IncidentSatisfactionStartTask(Data);
                    break;
                case "IncidentSatisfactionTakeProgress":
                    tmpStr = IncidentSatisfactionTakeProgress(Data);
                    break;
            }
            return tmpStr;
        }

        #region 公司报事分类统计3
        /// <summary>
        /// Returns the rows of view_HSPR_CorpStatic3_Filter that belong to the current user, as
        /// EasyUI JSON. It shows the output that the job queued by CorpStaticNew3StartTask writes
        /// for this user. The Data table supplies only the optional hiIsSQLData switch.
        /// </summary>
        private string CorpStaticNew3LoadData(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow thisRow = Data.Rows[0];
            // Two fixed clauses restrict the view. The first matches the login user code, so each
            // user sees only their own run. The second keeps only the total rows: 合计, plus the
            // company-wide and region totals 公司总合计 and 区域合计.
            string defineSQL = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  and (报事类别='合计' or 报事类别='公司总合计' or 报事类别='区域合计')  ";
            string isSQLData = "";
            if (thisRow.Table.Columns.Contains("hiIsSQLData"))
            {
                isSQLData = thisRow["hiIsSQLData"].ToString();
            }
            else { }
            // Only the exact string "-1" appends the always-false condition and returns an empty
            // grid. A missing column leaves isSQLData as "", and any other value leaves the filter
            // unchanged. The fee statistics below default the other way.
            if (isSQLData == "-1")
            {
                defineSQL += " AND 1<0";
            }
            else { }
            StringBuilder str = new StringBuilder();
            str.Append(" select * from view_HSPR_CorpStatic3_Filter ");
            str.Append("  where 1=1 ");
            str.Append(defineSQL);
            // The assembled select, with "where 1=1" so every later clause can start with AND,
            // goes to GetDefinitionList in one call ordered by Organcode and Commid. Only the
            // first table of the returned DataSet is converted for the grid.
            DataTable tmpData = BaseGetData.GetDefinitionList(Bp.LoginSQLConnStr, out pageCount, out recordCount, 1, 9999, "Organcode,Commid", 1, str.ToString(), "IID").Tables[0];
            return JSONHelper.DataTableToEasyUiJson(tmpData);
        }
        /// <summary>
        /// Prepares the progress row for report 3 and then queues the job. The TaskName literal
        /// must match the one in CorpStaticNew3TakeProgress and the report name in
        /// CorpStaticNew3ExecuteCorpStat, because the two sides find each other only by user code
        /// and that text. Always returns "true"; failures surface as exceptions.
        /// </summary>
        private string CorpStaticNew3StartTask(DataTable Data)
        {
            BasePage BP = new BasePage();
            DataRow thisRow = Data.Rows[0];
            // A fresh task starts with Amount 100 and Curr 0. TakeProgress treats Curr equal to
            // 100 as finished, so the two numbers define the progress scale from 0 to 100.
            Tb_Task db_Task = new Tb_Task();
            db_Task.Id = Guid.NewGuid().ToString();
            db_Task.UserCode = BP.LoginUserCode.ToString();//必填  
            db_Task.StartDate = DateTime.Now;
            db_Task.TaskName = "公司报事分类统计3";
            db_Task.MessageInfo = "初始化报表";
            db_Task.SqlEx = "";
            db_Task.Amount = 100;
            db_Task.Curr = 0;

            IDbConnection DB = new SqlConnection(BP.LoginSQLConnStr);
            string reValue = "true";

            // Looks up any existing task row for this user and report name. At most one is
            // expected; if several exist, only the first returned row is reused below.
            DataTable taskdt = new DbHelperSQLP(BP.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + db_Task.UserCode.ToString() + "' AND TaskName='" + db_Task.TaskName.ToString() + "'").Tables[0];
            // No row yet: the new Tb_Task is inserted with its generated Guid Id. Otherwise the
            // existing row keeps its Id and StartDate and only its progress fields are reset, so
            // repeated runs reuse one row per user and report.
            if (taskdt.Rows.Count <= 0)
            {
                DB.Insert(db_Task);
                reValue = "true";
            }
            else
            {
                // Reloads the row by Id as a typed Tb_Task so DapperExtensions can update it.
                // Curr, IsComplete and MessageInfo go back to their starting values so a finished
                // earlier run does not look complete.
                Tb_Task model = DB.Query<Tb_Task>("SELECT * FROM [Tb_Task] A WHERE Id=@Id", new { Id = taskdt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                model.Curr = 0;
                model.IsComplete = 0;
                model.MessageInfo = "初始化报表";
                DB.Update(model);              
            }
            // The row is reset before the job is queued. If the order were reversed, a poll
            // arriving in between could still read Curr 100 from the previous run and end the new
            // job early.
            CorpStaticNew3ExecuteCorpStat(Data); return reValue;
        }
        private void CorpStaticNew3ExecuteCorpStat(DataTable Data)
        {
            DataRow thisRow = Data.Rows[0];
            string SelClass = "0";
            if (thisRow.Table.Columns.Contains("SelClass") && !string.IsNullOrEmpty(thisRow["SelClass"].ToString()))
            {
                SelClass = thisRow["SelClass"].ToString();
            }
            string IncidentSource = "";
            if (thisRow.Table.Columns.Contains("IncidentSource") && !string.IsNullOrEmpty(thisRow["IncidentSource"].ToString()))
            {
                IncidentSource = thisRow["IncidentSource"].ToString();
            }
            string IncidentPlace = "";
            if (thisRow.Table.Columns.Contains("IncidentPlace") && !string.IsNullOrEmpty(thisRow["IncidentPlace"].ToString()))
            {
                IncidentPlace = thisRow["IncidentPlace"].ToString();
            }
            string Duty = "";
            if (thisRow.Table.Columns.Contains("Duty") && !string.IsNullOrEmpty(thisRow["Duty"].ToString()))
            {
                Duty = thisRow["Duty"].ToString();
            }
            string CorpTypeID = "";
            if (thisRow.Table.Columns.Contains("CorpTypeID") && !string.IsNullOrEmpty(thisRow["CorpTypeID"].ToString()))
            {
                // Values that go into the quoted EXEC text have each single quote doubled, so a
                // value such as A'B becomes A''B and stays inside its string literal.
                CorpTypeID = thisRow["CorpTypeID"].ToString().Replace("'", "''");
            }
            string IsTousu = "";
            if (thisRow.Table.Columns.Contains("IsTousu") && !string.IsNullOrEmpty(thisRow["IsTousu"].ToString()))
            {
                IsTousu = thisRow["IsTousu"].ToString().Replace("'", "''");
            }
            string BeginIncidentDate = "";
            if (thisRow.Table.Columns.Contains("BeginIncidentDate") && !string.IsNullOrEmpty(thisRow["BeginIncidentDate"].ToString()))
            {
                BeginIncidentDate = thisRow["BeginIncidentDate"].ToString().Replace("'", "''");
            }
            // An absent or empty date bound becomes a fixed far-past lower bound; the matching end
            // bounds below become a fixed far-future upper bound. The procedure therefore always
            // receives six concrete date strings, and an open range covers everything.
            if (BeginIncidentDate == "")
            {
                BeginIncidentDate = "2000-1-1 0:00:00";
            }
            string EndIncidentDate = "";
            if (thisRow.Table.Columns.Contains("EndIncidentDate") && !string.IsNullOrEmpty(thisRow["EndIncidentDate"].ToString()))
            {
                EndIncidentDate = thisRow["EndIncidentDate"].ToString().Replace("'", "''");
            }
            if (EndIncidentDate == "")
            {
                EndIncidentDate = "2049-12-31 0:00:00";
            }
            string BeginReserveDate = "";
            if (thisRow.Table.Columns.Contains("BeginReserveDate") && !string.IsNullOrEmpty(thisRow["BeginReserveDate"].ToString()))
            {
                BeginReserveDate = thisRow["BeginReserveDate"].ToString().Replace("'", "''");
            }
            if (BeginReserveDate == "")
            {
                BeginReserveDate = "2000-1-1 0:00:00";
            }
            string EndReserveDate = "";
            if (thisRow.Table.Columns.Contains("EndReserveDate") && !string.IsNullOrEmpty(thisRow["EndReserveDate"].ToString()))
            {
                EndReserveDate = thisRow["EndReserveDate"].ToString().Replace("'", "''");
            }
            if (EndReserveDate == "")
            {
                EndReserveDate = "2049-12-31 0:00:00";
            }
            string BeginMainEndDate = "";
            if (thisRow.Table.Columns.Contains("BeginMainEndDate") && !string.IsNullOrEmpty(thisRow["BeginMainEndDate"].ToString()))
            {
                BeginMainEndDate = thisRow["BeginMainEndDate"].ToString().Replace("'", "''");
            }
            if (BeginMainEndDate == "")
            {
                BeginMainEndDate = "2000-1-1 0:00:00";
            }
            string EndMainEndDate = "";
            if (thisRow.Table.Columns.Contains("EndMainEndDate") && !string.IsNullOrEmpty(thisRow["EndMainEndDate"].ToString()))
            {
                EndMainEndDate = thisRow["EndMainEndDate"].ToString().Replace("'", "''");
            }
            if (EndMainEndDate == "")
            {
                EndMainEndDate = "2049-12-31 0:00:00";
            }

            // CommIDs has three cases. If the column is missing, the login community id is used.
            // If it is present but empty or "0", an empty string is sent. Otherwise the caller's
            // list, for example 12,15, is sent as @CommIDs='12,15'.
            string CommIDs = "";
            if (thisRow.Table.Columns.Contains("CommIDs"))
            {
                if (!string.IsNullOrEmpty(thisRow["CommIDs"].ToString()) && thisRow["CommIDs"].ToString() != "0")
                {
                    CommIDs = thisRow["CommIDs"].ToString().Replace("'", "''");
                }
                else { }
            }
            else
            {
                CommIDs = Bp.LoginCommID.ToString();
            }

            using (IDbConnection cn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                var DP = new DynamicParameters();
                // The whole procedure call is one text string with every argument inlined in
                // quotes. Proc_Job_Begin receives it as a plain parameter value, so the text must
                // be a valid statement on its own, and the quote doubling above is what keeps it
                // well formed.
                string executeSQL = "exec Proc_HSPR_CorpStatic3_Static   @CommIDs='" + CommIDs + "',"
                    + "@CorpTypeID = '" + CorpTypeID + "' , @IsTousu = '" + IsTousu + "' , @BeginIncidentDate = '" + BeginIncidentDate
                    + "' ,@EndIncidentDate = '" + EndIncidentDate + "' , @BeginReserveDate = '" + BeginReserveDate + "' , @EndReserveDate = '" + EndReserveDate
                    + "' , @BeginMainEndDate = '" + BeginMainEndDate + "' , @EndMainEndDate = '" + EndMainEndDate
                    + "' ,@UserCode = '" + Bp.LoginUserCode + "' ";
                DP = new DynamicParameters();
                // These five values travel as real Dapper parameters. @DbName comes from
                // AppGlobal.GetDBName for the login company, and @ReportName repeats the task name
                // used in the Tb_Task row.
                DP.Add("@CorpID", Bp.LoginCorpID);
                DP.Add("@UserCode", Bp.LoginUserCode);
                DP.Add("@ReportName", "公司报事分类统计3");
                DP.Add("@ExecuteSQL", executeSQL);
                DP.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                // Runs Proc_Job_Begin as a stored procedure with a 720-second command timeout. The
                // connection opened by this call is released when the using block ends.
                cn.Execute("Proc_Job_Begin", DP, null, 720, CommandType.StoredProcedure);
            }


        }
        /// <summary>
        /// Polled by the page while report 3 runs. It reads this user's Tb_Task row for the report
        /// and, when the row shows Curr 100, ends the job. It returns the row as JSON in every
        /// case, so the page sees Curr, IsComplete and MessageInfo.
        /// </summary>
        private string CorpStaticNew3TakeProgress(DataTable Data)
        {
            DataRow thisRow = Data.Rows[0];
            Tb_Task db_Task = new Tb_Task();
            db_Task.Id = Guid.NewGuid().ToString();
            db_Task.UserCode = Bp.LoginUserCode.ToString();//必填  
            db_Task.StartDate = DateTime.Now;
            db_Task.TaskName = "公司报事分类统计3";
            // Only UserCode and TaskName of the new Tb_Task object are used, as keys for this
            // lookup. The object itself is not saved.
            DataTable taskdt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + db_Task.UserCode.ToString() + "' AND TaskName='" + db_Task.TaskName.ToString() + "'").Tables[0];
            if (taskdt.Rows.Count > 0)
            {
                // AppGlobal.StrToInt converts the stored Curr text, and only the exact value 100
                // counts as finished. Below 100 nothing is called and the caller keeps polling.
                if (AppGlobal.StrToInt(taskdt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection cn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        // The job is addressed by this name: login company id, user code and
                        // report name joined with underscores. These are the same three values
                        // given to Proc_Job_Begin as @CorpID, @UserCode and @ReportName.
                        string jobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_" + "公司报事分类统计3";
                        var DP = new DynamicParameters();
                        DP.Add("@UserCode", Bp.LoginUserCode);
                        DP.Add("@JobName", jobName);
                        cn.Execute("Proc_Job_End", DP, null, 120, CommandType.StoredProcedure);
                    }
                }
                else { }
            }
            else { }
            // When no task row exists, an empty table is serialized. The caller then gets no Curr
            // value instead of an error.
            return JSONHelper.FromDataTable(taskdt);
        }
        #endregion

        #region 公司报事分类统计4
        /// <summary>
        /// Same shape as CorpStaticNew3LoadData but reads view_HSPR_CorpStatic4_Filter. The user,
        /// total-row and hiIsSQLData rules are identical, so the results of report 4 are read under
        /// the same conditions as report 3.
        /// </summary>
        private string CorpStaticNew4LoadData(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow thisRow = Data.Rows[0];
            string defineSQL = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  and (报事类别='合计' or 报事类别='公司总合计' or 报事类别='区域合计')  ";
            string isSQLData = "";
            if (thisRow.Table.Columns.Contains("hiIsSQLData"))
            {
                isSQLData = thisRow["hiIsSQLData"].ToString();
            }
            else { }
            if (isSQLData == "-1")
            {
                defineSQL += " AND 1<0";
            }
            else { }
            StringBuilder str = new StringBuilder();
            str.Append(" select * from view_HSPR_CorpStatic4_Filter ");
            str.Append("  where 1=1 ");
            str.Append(defineSQL);
            DataTable tmpData = BaseGetData.GetDefinitionList(Bp.LoginSQLConnStr, out pageCount, out recordCount, 1, 9999, "Organcode,Commid", 1, str.ToString(), "IID").Tables[0];
            return JSONHelper.DataTableToEasyUiJson(tmpData);
        }
        /// <summary>
        /// Starts report 4 the same way as report 3. It inserts or resets the Tb_Task row named by
        /// its own literal, then queues the job through CorpStaticNew4ExecuteCorpStat.
        /// </summary>
        private string CorpStaticNew4StartTask(DataTable Data)
        {
            BasePage BP = new BasePage();
            DataRow thisRow = Data.Rows[0];
            Tb_Task db_Task = new Tb_Task();
            db_Task.Id = Guid.NewGuid().ToString();
            db_Task.UserCode = BP.LoginUserCode.ToString();//必填  
            db_Task.StartDate = DateTime.Now;
            db_Task.TaskName = "公司报事分类统计4";
            db_Task.MessageInfo = "初始化报表";
            db_Task.SqlEx = "";
            db_Task.Amount = 100;
            db_Task.Curr = 0;

            IDbConnection DB = new SqlConnection(BP.LoginSQLConnStr);
            string reValue = "true";

            DataTable taskdt = new DbHelperSQLP(BP.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + db_Task.UserCode.ToString() + "' AND TaskName='" + db_Task.TaskName.ToString() + "'").Tables[0];
            if (taskdt.Rows.Count <= 0)
            {
                DB.Insert(db_Task);
                reValue = "true";
            }
            else
            {
                Tb_Task model = DB.Query<Tb_Task>("SELECT * FROM [Tb_Task] A WHERE Id=@Id", new { Id = taskdt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                model.Curr = 0;
                model.IsComplete = 0;
                model.MessageInfo = "初始化报表";
                DB.Update(model);
                
            }
            // The progress row is reset first, then the job is queued, so polling never reads the
            // completed state of an earlier run.
            CorpStaticNew4ExecuteCorpStat(Data); return reValue;
        }
        private void CorpStaticNew4ExecuteCorpStat(DataTable Data)
        {
            DataRow thisRow = Data.Rows[0];
            string SelClass = "0";
            if (thisRow.Table.Columns.Contains("SelClass") && !string.IsNullOrEmpty(thisRow["SelClass"].ToString()))
            {
                SelClass = thisRow["SelClass"].ToString();
            }
            string IncidentSource = "";
            if (thisRow.Table.Columns.Contains("IncidentSource") && !string.IsNullOrEmpty(thisRow["IncidentSource"].ToString()))
            {
                IncidentSource = thisRow["IncidentSource"].ToString();
            }
            string IncidentPlace = "";
            if (thisRow.Table.Columns.Contains("IncidentPlace") && !string.IsNullOrEmpty(thisRow["IncidentPlace"].ToString()))
            {
                IncidentPlace = thisRow["IncidentPlace"].ToString();
            }
            string Duty = "";
            if (thisRow.Table.Columns.Contains("Duty") && !string.IsNullOrEmpty(thisRow["Duty"].ToString()))
            {
                Duty = thisRow["Duty"].ToString();
            }
            string CorpTypeID = "";
            if (thisRow.Table.Columns.Contains("CorpTypeID") && !string.IsNullOrEmpty(thisRow["CorpTypeID"].ToString()))
            {
                CorpTypeID = thisRow["CorpTypeID"].ToString().Replace("'", "''");
            }
            string IsTousu = "";
            if (thisRow.Table.Columns.Contains("IsTousu") && !string.IsNullOrEmpty(thisRow["IsTousu"].ToString()))
            {
                IsTousu = thisRow["IsTousu"].ToString().Replace("'", "''");
            }
            string DealWay = "";
            if (thisRow.Table.Columns.Contains("DealWay") && !string.IsNullOrEmpty(thisRow["DealWay"].ToString()))
            {
                // DealWay has its quotes doubled and stays empty when the column is missing or
                // blank; an empty string is passed to the procedure in that case.
                DealWay = thisRow["DealWay"].ToString().Replace("'", "''");
            }
            string BeginIncidentDate = "";
            if (thisRow.Table.Columns.Contains("BeginIncidentDate") && !string.IsNullOrEmpty(thisRow["BeginIncidentDate"].ToString()))
            {
                BeginIncidentDate = thisRow["BeginIncidentDate"].ToString().Replace("'", "''");
            }
            if (BeginIncidentDate == "")
            {
                BeginIncidentDate = "2000-1-1 0:00:00";
            }
            string EndIncidentDate = "";
            if (thisRow.Table.Columns.Contains("EndIncidentDate") && !string.IsNullOrEmpty(thisRow["EndIncidentDate"].ToString()))
            {
                EndIncidentDate = thisRow["EndIncidentDate"].ToString().Replace("'", "''");
            }
            if (EndIncidentDate == "")
            {
                EndIncidentDate = "2049-12-31 0:00:00";
            }
            string BeginReserveDate = "";
            if (thisRow.Table.Columns.Contains("BeginReserveDate") && !string.IsNullOrEmpty(thisRow["BeginReserveDate"].ToString()))
            {
                BeginReserveDate = thisRow["BeginReserveDate"].ToString().Replace("'", "''");
            }
            if (BeginReserveDate == "")
            {
                BeginReserveDate = "2000-1-1 0:00:00";
            }
            string EndReserveDate = "";
            if (thisRow.Table.Columns.Contains("EndReserveDate") && !string.IsNullOrEmpty(thisRow["EndReserveDate"].ToString()))
            {
                EndReserveDate = thisRow["EndReserveDate"].ToString().Replace("'", "''");
            }
            if (EndReserveDate == "")
            {
                EndReserveDate = "2049-12-31 0:00:00";
            }
            string BeginMainEndDate = "";
            if (thisRow.Table.Columns.Contains("BeginMainEndDate") && !string.IsNullOrEmpty(thisRow["BeginMainEndDate"].ToString()))
            {
                BeginMainEndDate = thisRow["BeginMainEndDate"].ToString().Replace("'", "''");
            }
            if (BeginMainEndDate == "")
            {
                BeginMainEndDate = "2000-1-1 0:00:00";
            }
            string EndMainEndDate = "";
            if (thisRow.Table.Columns.Contains("EndMainEndDate") && !string.IsNullOrEmpty(thisRow["EndMainEndDate"].ToString()))
            {
                EndMainEndDate = thisRow["EndMainEndDate"].ToString().Replace("'", "''");
            }
            if (EndMainEndDate == "")
            {
                EndMainEndDate = "2049-12-31 0:00:00";
            }

            string CommIDs = "";
            if (thisRow.Table.Columns.Contains("CommIDs"))
            {
                if (!string.IsNullOrEmpty(thisRow["CommIDs"].ToString()) && thisRow["CommIDs"].ToString() != "0")
                {
                    CommIDs = thisRow["CommIDs"].ToString().Replace("'", "''");
                }
                else { }
            }
            else
            {
                CommIDs = Bp.LoginCommID.ToString();
            }

            using (IDbConnection cn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                var DP = new DynamicParameters();
                // @DealWay is appended last in the argument list. Every other argument keeps the
                // same order and quoting as in report 3.
                string executeSQL = "exec Proc_HSPR_CorpStatic4_Static   @CommIDs='" + CommIDs + "',"
                    + "@CorpTypeID = '" + CorpTypeID + "' , @IsTousu = '" + IsTousu + "' , @BeginIncidentDate = '" + BeginIncidentDate
                    + "' ,@EndIncidentDate = '" + EndIncidentDate + "' , @BeginReserveDate = '" + BeginReserveDate + "' , @EndReserveDate = '" + EndReserveDate
                    + "' , @BeginMainEndDate = '" + BeginMainEndDate + "' , @EndMainEndDate = '" + EndMainEndDate
                    + "' ,@UserCode = '" + Bp.LoginUserCode + "',@DealWay='" + DealWay + "' ";
                DP = new DynamicParameters();
                DP.Add("@CorpID", Bp.LoginCorpID);
                DP.Add("@UserCode", Bp.LoginUserCode);
                DP.Add("@ReportName", "公司报事分类统计4");
                DP.Add("@ExecuteSQL", executeSQL);
                DP.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                // Uses the same 720-second timeout as report 3 when handing the job to
                // Proc_Job_Begin.
                cn.Execute("Proc_Job_Begin", DP, null, 720, CommandType.StoredProcedure);
            }


        }
        /// <summary>
        /// Progress poll for report 4. It ends the job named after company, user and report 4 when
        /// Curr reaches 100, and returns the task row as JSON either way.
        /// </summary>
        private string CorpStaticNew4TakeProgress(DataTable Data)
        {
            DataRow thisRow = Data.Rows[0];
            Tb_Task db_Task = new Tb_Task();
            db_Task.Id = Guid.NewGuid().ToString();
            db_Task.UserCode = Bp.LoginUserCode.ToString();//必填  
            db_Task.StartDate = DateTime.Now;
            db_Task.TaskName = "公司报事分类统计4";
            DataTable taskdt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + db_Task.UserCode.ToString() + "' AND TaskName='" + db_Task.TaskName.ToString() + "'").Tables[0];
            if (taskdt.Rows.Count > 0)
            {
                if (AppGlobal.StrToInt(taskdt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection cn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        string jobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_" + "公司报事分类统计4";
                        var DP = new DynamicParameters();
                        DP.Add("@UserCode", Bp.LoginUserCode);
                        DP.Add("@JobName", jobName);
                        cn.Execute("Proc_Job_End", DP, null, 120, CommandType.StoredProcedure);
                    }
                }
                else { }
            }
            else { }
            return JSONHelper.FromDataTable(taskdt);
        }
        #endregion




        /// <summary>
        /// IncidentNewPaidServiceStatistics
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string IncidentNewPaidServiceStatistics(DataTable Data)
        {
            // Paged grid of view_HSPR_IncidentNewPaidServiceStatistics ordered by CommID. It is
            // filtered by the login organ code and an optional community list, and the filter is
            // stored in Bp.LoginExcelSQL.
            DataRow thisRow = Data.Rows[0];
            int pageCount, recordCount;
            int page = 1;
            int rows = 50;
            string defineSQL = string.Empty;
            DataSet result = new DataSet();
            StringBuilder str = new StringBuilder();
            // page and rows default to 1 and 50. Convert.ToInt32 throws a FormatException for a
            // non-numeric value, so a bad value stops the request before any query runs.
            if (thisRow.Table.Columns.Contains("page") && !string.IsNullOrEmpty(thisRow["page"].ToString()))
            {
                page = Convert.ToInt32(thisRow["page"].ToString());
            }
            else { }
            if (thisRow.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(thisRow["rows"].ToString()))
            {
                rows = Convert.ToInt32(thisRow["rows"].ToString());
            }
            else { }
            // Every login organ code other than "01" limits the rows to that organ code. With "01"
            // no organ filter is added.
            if (Bp.LoginOrganCode != "01")
            {
                defineSQL += " AND OrganCode = '" + Bp.LoginOrganCode + "' ";
            }
            if (thisRow.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(thisRow["CommIDs"].ToString()))
            {
                // Exact id match in a comma list. Spaces are removed, then both sides are wrapped
                // in commas. For CommIDs "3, 15", CommID 15 looks for ",15," in ",3,15," and
                // matches, while CommID 1 looks for ",1," and does not, although "1" appears
                // inside "15".
                defineSQL += " AND CHARINDEX(',' + CAST(CommID AS VARCHAR(20)) + ',',',' + '" + thisRow["CommIDs"].ToString().Replace(" ", "").Replace("'", "''") + "' + ',')>0 ";
            }
            else { }
            // The where-fragment is stored before the query. Bp.LoginExcelSQL is also written by
            // IncidentFeesStatistics and read by IncidentFees, so the last of these writers
            // decides what IncidentFees sums.
            Bp.LoginExcelSQL = defineSQL;
            // Named arguments choose the view, the CommID ordering in ascending order (DefDesc 0)
            // and CommID as the key. pageCount and recordCount are filled by the call but not used
            // here.
            result = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, defineSQL, page, rows, defOrder: "CommID", DefDesc: 0, DefTableName: "view_HSPR_IncidentNewPaidServiceStatistics", DefIdKey: "CommID");
            string strJson = JSONHelper.ToEasyUiGrid(result);
            return strJson;
        }


        #region 项目报事统计
        /// <summary>
        /// Loads the top level of the project report tree. It returns the current user's total row
        /// for the login community as asynchronous EasyUI tree JSON. Children are fetched later by
        /// CommIncidentStaticLoadDataChild.
        /// </summary>
        private string CommIncidentStaticLoadData(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow thisRow = Data.Rows[0];
            // Only the single total category 合计 is kept here, unlike the corporate loaders, which
            // also accept the company and region totals.
            string defineSQL = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  and  (报事类别='合计' )";
            string isSQLData = "";
            if (thisRow.Table.Columns.Contains("hiIsSQLData"))
            {
                isSQLData = thisRow["hiIsSQLData"].ToString();
            }
            else { }
            if (isSQLData == "-1")
            {
                defineSQL += " AND 1<0";
            }
            else { }
            StringBuilder str = new StringBuilder();
            str.Append(" select * from view_HSPR_IncidentStatic_JH_Filter");
            // The community comes from Bp.LoginCommID and not from the request, so this tree
            // always shows the login community's figures.
            str.Append("  where commid =  " + Bp.LoginCommID + " ");
            str.Append(defineSQL);
            DataTable tmpData = BaseGetData.GetDefinitionList(Bp.LoginSQLConnStr, out pageCount, out recordCount, 1, 9999, "TreeCode", 0, str.ToString(), "IID").Tables[0];
            EasyUiTree easyUiTree = new EasyUiTree();
            // Turns the rows into tree JSON. TreeCode is the node id, 报事类别 the display text and
            // ParentTreeCode the parent link, with an empty parent for the root call. The long
            // list names the view columns copied into each node, so a new view column has to be
            // added here and in the child loader to appear.
            string TmpJson = easyUiTree.GetTreeJsonByTable_Asynchronous(tmpData, "TreeCode", "报事类别", "ParentTreeCode", "", "IID,OrganCode,CommID,TreeCode,TypeCode,CorpTypeID,IsBigClass,UserCode,报事类别,报事发生量,分派量,分派率,抢单量,抢单率,派单量,派单率,分派及时量,分派及时率,分派逾期量,分派逾期率,完成量,完成率,完成及时量,完成及时率,完成逾期量,完成逾期率,未完成逾期量,未完成逾期率,关闭量,关闭率,正常关闭量,正常关闭率,非正常关闭量,非正常关闭率,回访量,回访率,不成功回访量,不成功回访率,成功回访率,成功回访量,有效评价量,有效评价率,无效评价量,无效评价率,非常满意量,非常满意,满意量,满意,一般量,一般,不满意量,不满意,非常不满意量,非常不满意,非常满意满意量,非常满意满意,一般不满意非常不满意量,一般不满意非常不满意");
            return TmpJson;
        }
        /// <summary>
        /// Expands one tree node. It takes the clicked node's TreeCode and returns the rows below
        /// it for the current user as tree JSON, using the same column list as the root loader.
        /// </summary>
        private string CommIncidentStaticLoadDataChild(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow thisRow = Data.Rows[0];
            // TreeCode is read without a column check, so a request without it throws. The
            // unescaped value is kept for the tree call, and a quote-doubled copy is used inside
            // the SQL text.
            string TreeCode = thisRow["TreeCode"].ToString();
            string safeTreeCode = TreeCode.Replace("'", "''");
            // Prefix match minus the node itself. For TreeCode 01, rows 0101 and 010102 match and
            // 01 does not, so deeper descendants are returned too and the tree builder sorts them
            // under their parents.
            string strQueryWhere = " AND UserCode='" + Bp.LoginUserCode.ToString() + "' and TreeCode like '" + safeTreeCode + "%' AND TreeCode <> '" + safeTreeCode + "' ";
            // Unlike the root, no community filter is applied; rows are restricted by user code
            // and TreeCode prefix only. The first page of up to 9999 rows is read.
            DataTable tmpData = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strQueryWhere.ToString(), 1, 9999, "Organcode,Commid,TreeCode", 0, "view_HSPR_IncidentStatic_JH_Filter", "IID").Tables[0];
            EasyUiTree easyUiTree = new EasyUiTree();
            // Passing the expanded node's TreeCode as the parent value lets the tree builder
            // attach the returned rows below that node.
            string TmpJson = easyUiTree.GetTreeJsonByTable_Asynchronous(tmpData, "TreeCode", "报事类别", "ParentTreeCode", TreeCode, "IID,OrganCode,CommID,TreeCode,TypeCode,CorpTypeID,IsBigClass,UserCode,报事类别,报事发生量,分派量,分派率,抢单量,抢单率,派单量,派单率,分派及时量,分派及时率,分派逾期量,分派逾期率,完成量,完成率,完成及时量,完成及时率,完成逾期量,完成逾期率,未完成逾期量,未完成逾期率,关闭量,关闭率,正常关闭量,正常关闭率,非正常关闭量,非正常关闭率,回访量,回访率,不成功回访量,不成功回访率,成功回访率,成功回访量,有效评价量,有效评价率,无效评价量,无效评价率,非常满意量,非常满意,满意量,满意,一般量,一般,不满意量,不满意,非常不满意量,非常不满意,非常满意满意量,非常满意满意,一般不满意非常不满意量,一般不满意非常不满意");
            return TmpJson;
        }
        /// <summary>
        /// Starts the project report. It inserts or resets this user's Tb_Task row named 项目报事信息统计,
        /// then queues the job through ExecuteStat. The same literal appears in ExecuteStat and
        /// CommIncidentStaticTakeProgress.
        /// </summary>
        private string CommIncidentStaticStartTask(DataTable Data)
        {
            BasePage BP = new BasePage();
            DataRow thisRow = Data.Rows[0];
            Tb_Task db_Task = new Tb_Task();
            db_Task.Id = Guid.NewGuid().ToString();
            db_Task.UserCode = BP.LoginUserCode.ToString();//必填  
            db_Task.StartDate = DateTime.Now;
            db_Task.TaskName = "项目报事信息统计";
            db_Task.MessageInfo = "初始化报表";
            db_Task.SqlEx = "";
            db_Task.Amount = 100;
            db_Task.Curr = 0;

            IDbConnection DB = new SqlConnection(BP.LoginSQLConnStr);
            string reValue = "true";

            DataTable taskdt = new DbHelperSQLP(BP.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + db_Task.UserCode.ToString() + "' AND TaskName='" + db_Task.TaskName.ToString() + "'").Tables[0];
            if (taskdt.Rows.Count <= 0)
            {
                DB.Insert(db_Task);
                reValue = "true";
            }
            else
            {
                Tb_Task model = DB.Query<Tb_Task>("SELECT * FROM [Tb_Task] A WHERE Id=@Id", new { Id = taskdt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                model.Curr = 0;
                model.IsComplete = 0;
                model.MessageInfo = "初始化报表";
                DB.Update(model);
                
            }
            // The progress row is reset before ExecuteStat queues the job, so a poll during
            // queuing does not see a previous run's Curr of 100.
            ExecuteStat(Data); return reValue;
        }
        private void ExecuteStat(DataTable Data)
        {
            DataRow thisRow = Data.Rows[0];
            // SelClass defaults to "0" when the column is missing or blank; that value is passed
            // as @DrClass.
            string SelClass = "0";
            if (thisRow.Table.Columns.Contains("SelClass") && !string.IsNullOrEmpty(thisRow["SelClass"].ToString()))
            {
                SelClass = thisRow["SelClass"].ToString().Replace("'", "''");
            }
            string IncidentSource = "";
            if (thisRow.Table.Columns.Contains("IncidentSource") && !string.IsNullOrEmpty(thisRow["IncidentSource"].ToString()))
            {
                IncidentSource = thisRow["IncidentSource"].ToString().Replace("'", "''");
            }
            string IncidentPlace = "";
            if (thisRow.Table.Columns.Contains("IncidentPlace") && !string.IsNullOrEmpty(thisRow["IncidentPlace"].ToString()))
            {
                IncidentPlace = thisRow["IncidentPlace"].ToString().Replace("'", "''");
            }
            string Duty = "";
            if (thisRow.Table.Columns.Contains("Duty") && !string.IsNullOrEmpty(thisRow["Duty"].ToString()))
            {
                Duty = thisRow["Duty"].ToString().Replace("'", "''");
            }


            string CorpTypeID = "";
            if (thisRow.Table.Columns.Contains("CorpTypeID") && !string.IsNullOrEmpty(thisRow["CorpTypeID"].ToString()))
            {
                CorpTypeID = thisRow["CorpTypeID"].ToString().Replace("'", "''");
            }
            string IsTousu = "";
            if (thisRow.Table.Columns.Contains("IsTousu") && !string.IsNullOrEmpty(thisRow["IsTousu"].ToString()))
            {
                IsTousu = thisRow["IsTousu"].ToString().Replace("'", "''");
            }
            // Unlike the corporate builders, this one fills in no date defaults. A missing or
            // blank bound is passed as an empty quoted string, and the procedure receives ''.
            string BeginIncidentDate = "";
            if (thisRow.Table.Columns.Contains("BeginIncidentDate") && !string.IsNullOrEmpty(thisRow["BeginIncidentDate"].ToString()))
            {
                BeginIncidentDate = thisRow["BeginIncidentDate"].ToString().Replace("'", "''");
            }
            string EndIncidentDate = "";
            if (thisRow.Table.Columns.Contains("EndIncidentDate") && !string.IsNullOrEmpty(thisRow["EndIncidentDate"].ToString()))
            {
                EndIncidentDate = thisRow["EndIncidentDate"].ToString().Replace("'", "''");
            }
            string BeginReserveDate = "";
            if (thisRow.Table.Columns.Contains("BeginReserveDate") && !string.IsNullOrEmpty(thisRow["BeginReserveDate"].ToString()))
            {
                BeginReserveDate = thisRow["BeginReserveDate"].ToString().Replace("'", "''");
            }
            string EndReserveDate = "";
            if (thisRow.Table.Columns.Contains("EndReserveDate") && !string.IsNullOrEmpty(thisRow["EndReserveDate"].ToString()))
            {
                EndReserveDate = thisRow["EndReserveDate"].ToString().Replace("'", "''");
            }
            string BeginMainEndDate = "";
            if (thisRow.Table.Columns.Contains("BeginMainEndDate") && !string.IsNullOrEmpty(thisRow["BeginMainEndDate"].ToString()))
            {
                BeginMainEndDate = thisRow["BeginMainEndDate"].ToString().Replace("'", "''");
            }
            string EndMainEndDate = "";
            if (thisRow.Table.Columns.Contains("EndMainEndDate") && !string.IsNullOrEmpty(thisRow["EndMainEndDate"].ToString()))
            {
                EndMainEndDate = thisRow["EndMainEndDate"].ToString().Replace("'", "''");
            }

            // Same three-way CommIDs rule as the corporate builders: the login community when the
            // column is absent, empty for blank or "0", otherwise the escaped list.
            string CommIDs = "";
            if (thisRow.Table.Columns.Contains("CommIDs"))
            {
                if (!string.IsNullOrEmpty(thisRow["CommIDs"].ToString()) && thisRow["CommIDs"].ToString() != "0")
                {
                    CommIDs = thisRow["CommIDs"].ToString().Replace("'", "''");
                }
                else { }
            }
            else
            {
                CommIDs = Bp.LoginCommID.ToString();
            }

            using (IDbConnection cn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                var DP = new DynamicParameters();
                // Argument order here is CommIDs, DrClass, IncidentSource, IncidentPlace, Duty,
                // CorpTypeID, IsTousu, the six date bounds, then UserCode. Every value sits inside
                // single quotes, so numeric procedure parameters receive quoted text.
                string executeSQL = "exec Proc_HSPR_IncidentStatic_JH_Static   @CommIDs='" + CommIDs + "',@DrClass='" + SelClass + "' ,@IncidentSource = '" + IncidentSource + "' ,@IncidentPlace = '" + IncidentPlace + "' ,@Duty = '" + Duty + "' ,  @CorpTypeID = '" + CorpTypeID + "' , @IsTousu = '" + IsTousu + "' , @BeginIncidentDate = '" + BeginIncidentDate + "' ,@EndIncidentDate = '" + EndIncidentDate + "' , @BeginReserveDate = '" + BeginReserveDate + "' , @EndReserveDate = '" + EndReserveDate + "' , @BeginMainEndDate = '" + BeginMainEndDate + "' , @EndMainEndDate = '" + EndMainEndDate + "' ,@UserCode = '" + Bp.LoginUserCode + "' ";
                DP = new DynamicParameters();
                DP.Add("@CorpID", Bp.LoginCorpID);
                DP.Add("@UserCode", Bp.LoginUserCode);
                DP.Add("@ReportName", "项目报事信息统计");
                DP.Add("@ExecuteSQL", executeSQL);
                DP.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                // This job is queued with a 120-second command timeout, shorter than the 720
                // seconds used by the corporate reports.
                cn.Execute("Proc_Job_Begin", DP, null, 120, CommandType.StoredProcedure);
            }


        }
        /// <summary>
        /// Progress poll for the project report. It ends the job named after company, user and
        /// 项目报事信息统计 when Curr reaches 100, and returns the task row as JSON either way.
        /// </summary>
        private string CommIncidentStaticTakeProgress(DataTable Data)
        {
            DataRow thisRow = Data.Rows[0];
            Tb_Task db_Task = new Tb_Task();
            db_Task.Id = Guid.NewGuid().ToString();
            db_Task.UserCode = Bp.LoginUserCode.ToString();//必填  
            db_Task.StartDate = DateTime.Now;
            db_Task.TaskName = "项目报事信息统计";
            DataTable taskdt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + db_Task.UserCode.ToString() + "' AND TaskName='" + db_Task.TaskName.ToString() + "'").Tables[0];
            if (taskdt.Rows.Count > 0)
            {
                if (AppGlobal.StrToInt(taskdt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection cn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        string jobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_" + "项目报事信息统计";
                        var DP = new DynamicParameters();
                        DP.Add("@UserCode", Bp.LoginUserCode);
                        DP.Add("@JobName", jobName);
                        cn.Execute("Proc_Job_End", DP, null, 120, CommandType.StoredProcedure);
                    }
                }
                else { }
            }
            else { }
            return JSONHelper.FromDataTable(taskdt);
        }

        #region 管理处收费统计
        /// <summary>
        /// Paged fee grid for the login community. It builds one where-fragment from the optional
        /// filters, stores it in Bp.LoginExcelSQL, then reads one of two views depending on
        /// StatisticsType: grouped by AdmiMan for type 1, by DealMan for type 2.
        /// </summary>
        private string IncidentFeesStatistics(DataTable Data)
        {
            DataRow thisRow = Data.Rows[0];
            int pageCount, recordCount;
            int page = 1;
            int rows = 50;
            DataSet result = new DataSet();
            StringBuilder feesSQL = new StringBuilder();
            int statType = 1;
            // isGetSql starts at -1, so when hiIsSQLData is missing or blank the always-false
            // clause below is added and the grid comes back empty. Only an explicit other number
            // loads data.
            int isGetSql = -1;
            string dealMAN = "";
            if (thisRow.Table.Columns.Contains("page") && !string.IsNullOrEmpty(thisRow["page"].ToString()))
            {
                page = Convert.ToInt32(thisRow["page"].ToString());
            }
            else { }
            if (thisRow.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(thisRow["rows"].ToString()))
            {
                rows = Convert.ToInt32(thisRow["rows"].ToString());
            }
            else { }
            // Base filter for every request: rows with a non-zero DueAmount, where NULL counts as
            // zero, in the login community only.
            feesSQL.Append(string.Format(" AND ISNULL(DueAmount,0)!=0 AND CommID = {0} ", Bp.LoginCommID));
            if (thisRow.Table.Columns.Contains("TypeID") && !string.IsNullOrEmpty(thisRow["TypeID"].ToString()))
            {
                // Quotes are removed entirely here rather than doubled. Empty pieces are dropped,
                // so input made only of commas yields no pieces and adds no clause.
                string[] strName = thisRow["TypeID"].ToString().Replace("'", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (strName.Length > 0)
                {
                    // The OR chain starts from an always-false term so each value can add "OR
                    // ...". For TypeID 01,0203 this appends AND (1 < 0 OR TypeCode like '%01%' OR
                    // TypeCode like '%0203%').
                    feesSQL.Append(" AND (1 < 0 ");
                    strName.ToList().ForEach(delegate (string value)
                    {
                        feesSQL.Append(string.Format(" OR TypeCode like '%{0}%'", value));
                    }
                   );
                    feesSQL.Append(") ");
                }
            }
            // The literal 全部 is treated like an empty value and adds no building filter. Any other
            // value must match BuildSNum exactly.
            if (thisRow.Table.Columns.Contains("BuildSNum") && thisRow["BuildSNum"].ToString()!="全部" && !string.IsNullOrEmpty(thisRow["BuildSNum"].ToString()))
            {
                feesSQL.Append(string.Format(" and BuildSNum = '{0}' ", thisRow["BuildSNum"].ToString().Replace("'", "''")));
            }
            if (thisRow.Table.Columns.Contains("RegionSNum") && !string.IsNullOrEmpty(thisRow["RegionSNum"].ToString()))
            {
                feesSQL.Append(string.Format(" and RegionSNum = '{0}' ", thisRow["RegionSNum"].ToString().Replace("'", "''")));
            }
            if (thisRow.Table.Columns.Contains("IncidentBeginDate") && !string.IsNullOrEmpty(thisRow["IncidentBeginDate"].ToString()))
            {
                // The text is parsed with Convert.ToDateTime, which throws a FormatException on an
                // unparseable value. It is then written back with the current culture's default
                // format before being quoted, so the SQL receives that formatting and not the
                // caller's.
                string temProcesDATE = Convert.ToDateTime(thisRow["IncidentBeginDate"].ToString()).ToString();
                feesSQL.Append(string.Format(" and IncidentDate >= '{0}' ", temProcesDATE));
            }
            if (thisRow.Table.Columns.Contains("IncidentEndDate") && !string.IsNullOrEmpty(thisRow["IncidentEndDate"].ToString()))
            {
                string temProcesDATE = Convert.ToDateTime(thisRow["IncidentEndDate"].ToString()).ToString();
                feesSQL.Append(string.Format(" and IncidentDate <= '{0}' ", temProcesDATE));
            }
            if (thisRow.Table.Columns.Contains("ReserveBeginDate") && !string.IsNullOrEmpty(thisRow["ReserveBeginDate"].ToString()))
            {
                string temProcesDATE = Convert.ToDateTime(thisRow["ReserveBeginDate"].ToString()).ToString();
                feesSQL.Append(string.Format(" and ReserveDate >= '{0}' ", temProcesDATE));
            }
            if (thisRow.Table.Columns.Contains("ReserveEndDate") && !string.IsNullOrEmpty(thisRow["ReserveEndDate"].ToString()))
            {
                string temProcesDATE = Convert.ToDateTime(thisRow["ReserveEndDate"].ToString()).ToString();
                feesSQL.Append(string.Format(" and ReserveDate <= '{0}' ", temProcesDATE));
            }         
            if (thisRow.Table.Columns.Contains("hiIsSQLData") && !string.IsNullOrEmpty(thisRow["hiIsSQLData"].ToString()))
            {
                // Convert.ToInt32 throws on a non-numeric hiIsSQLData. Only the value -1 triggers
                // the empty-result clause; 0, 1 or any other number loads data.
                isGetSql = Convert.ToInt32(thisRow["hiIsSQLData"].ToString());
            }
            if (isGetSql == -1)
            {
                feesSQL.Append(" and 1<0 ");
            }
            if (thisRow.Table.Columns.Contains("DealMan") && !string.IsNullOrEmpty(thisRow["DealMan"].ToString()))
            {
                dealMAN = thisRow["DealMan"].ToString();
            }
            if (thisRow.Table.Columns.Contains("StatisticsType") && !string.IsNullOrEmpty(thisRow["StatisticsType"].ToString()))
            {
                // StatisticsType goes through AppGlobal.StrToInt and selects the view. The default
                // of 1 applies when the column is absent or blank.
                statType = AppGlobal.StrToInt(thisRow["StatisticsType"].ToString());
            }
            // Stored before the type-2 clause is added. IncidentFees therefore sums with the
            // filters built so far but without the DealMan condition appended below.
            Bp.LoginExcelSQL = feesSQL.ToString();
            // Type 1 reads view_HSPR_IncidentFeesAdman_Filter ordered by CommID then AdmiMan. Any
            // type other than 1 or 2 runs no query, and result stays the empty DataSet created
            // above.
            if (statType == 1)
            {
                result = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, feesSQL.ToString(), page, rows, defOrder: "CommID,AdmiMan", DefDesc: 0, DefTableName: "view_HSPR_IncidentFeesAdman_Filter", DefIdKey: "IncidentID");
            }
            if (statType == 2)
            {
                // Only whether DealMan was supplied matters, not its value. A supplied DealMan
                // adds a clause that drops rows whose DealMan is NULL or '0'.
                if (dealMAN != "")
                {
                    feesSQL.Append(" and isnull(DealMan,0)!='0' ");
                }
                // Type 2 reads view_HSPR_IncidentFeesDealman_Filter ordered by CommID then
                // DealMan, with IncidentID as the key like type 1.
                result = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, feesSQL.ToString(), page, rows, defOrder: "CommID,DealMan", DefDesc: 0, DefTableName: "view_HSPR_IncidentFeesDealman_Filter", DefIdKey: "IncidentID");             
            }
            string strJson = JSONHelper.ToEasyUiGrid(result);
            return strJson;
        }
        /// <summary>
        /// Returns the grand total of the heji column as text for the fee grid's footer. It reuses
        /// the filter IncidentFeesStatistics left in Bp.LoginExcelSQL, so it must run after that
        /// call for the same StatisticsType. Any type other than 1 or 2 returns "".
        /// </summary>
        private string IncidentFees(DataTable Data)
        {
            int statType = 1;
            string SQL = "";
            string result = "";
            DataRow thisRow = Data.Rows[0];
            if (thisRow.Table.Columns.Contains("StatisticsType") && !string.IsNullOrEmpty(thisRow["StatisticsType"].ToString()))
            {
                statType = AppGlobal.StrToInt(thisRow["StatisticsType"].ToString());
            }
            if (statType == 1)
            {
                // Bp.LoginExcelSQL starts with " AND", so it is appended straight after "where
                // 1=1". The total therefore covers all filtered rows, not just the page the grid
                // shows.
                SQL = "select sum(heji) as '合计' from view_HSPR_IncidentFeesAdman_Filter where 1=1 " + Bp.LoginExcelSQL;
                // GetSingle runs on the static DbHelperSQL, not on a DbHelperSQLP built from
                // Bp.LoginSQLConnStr as the other queries in this class do.
                result = ELBELIA.DBUtility.DbHelperSQL.GetSingle(SQL).ToString();
            }
            if (statType == 2)
            {
                SQL = "select sum(heji) as   '合计' from view_HSPR_IncidentFeesDealman_Filter  where 1=1 " + Bp.LoginExcelSQL;
                result = ELBELIA.DBUtility.DbHelperSQL.GetSingle(SQL).ToString();
            }
            return result;
        }
        #endregion
        #endregion


        #region 公司报事统计
        /// <summary>
        /// CorpIncidentStaticLoadData
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string CorpIncidentStaticLoadData(DataTable Data)
        {
            // Returns the current user's total rows from view_HSPR_IncidentCorpStatic_JH_Filter as
            // EasyUI JSON. These are the results of the job queued by CorpIncidentStaticStartTask.
            // The filter and hiIsSQLData handling are the same as in the other corporate loaders.
            int pageCount, recordCount;
            DataRow thisRow = Data.Rows[0];
            string defineSQL = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  and (报事类别='合计' or 报事类别='公司总合计' or 报事类别='区域合计')  ";
            string isSQLData = "";
            if (thisRow.Table.Columns.Contains("hiIsSQLData"))
            {
                isSQLData = thisRow["hiIsSQLData"].ToString();
            }
            else { }
            if (isSQLData == "-1")
            {
                defineSQL += " AND 1<0";
            }
            else { }
            StringBuilder str = new StringBuilder();
            str.Append(" select * from view_HSPR_IncidentCorpStatic_JH_Filter ");
            str.Append("  where 1=1 ");
            str.Append(defineSQL);
            // As in the other corporate loaders, the rows are read in one call ordered by
            // Organcode and Commid, and only the first table is serialized.
            DataTable tmpData = BaseGetData.GetDefinitionList(Bp.LoginSQLConnStr, out pageCount, out recordCount, 1, 9999, "Organcode,Commid", 1, str.ToString(), "IID").Tables[0];
            return JSONHelper.DataTableToEasyUiJson(tmpData);
        }


        /// <summary>
        /// CorpIncidentStaticStartTask
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string CorpIncidentStaticStartTask(DataTable Data)
        {
            // Starts the corporate report. It inserts or resets the Tb_Task row named 公司报事信息统计,
            // then queues the job through ExecuteCorpStat, which uses the same literal as the
            // report name.
            BasePage BP = new BasePage();
            DataRow thisRow = Data.Rows[0];
            Tb_Task db_Task = new Tb_Task();
            db_Task.Id = Guid.NewGuid().ToString();
            db_Task.UserCode = BP.LoginUserCode.ToString();//必填  
            db_Task.StartDate = DateTime.Now;
            db_Task.TaskName = "公司报事信息统计";
            db_Task.MessageInfo = "初始化报表";
            db_Task.SqlEx = "";
            db_Task.Amount = 100;
            db_Task.Curr = 0;

            IDbConnection DB = new SqlConnection(BP.LoginSQLConnStr);
            string reValue = "true";

            DataTable taskdt = new DbHelperSQLP(BP.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + db_Task.UserCode.ToString() + "' AND TaskName='" + db_Task.TaskName.ToString() + "'").Tables[0];
            if (taskdt.Rows.Count <= 0)
            {
                DB.Insert(db_Task);
                reValue = "true";
            }
            else
            {
                Tb_Task model = DB.Query<Tb_Task>("SELECT * FROM [Tb_Task] A WHERE Id=@Id", new { Id = taskdt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                model.Curr = 0;
                model.IsComplete = 0;
                model.MessageInfo = "初始化报表";
                DB.Update(model);
                
            }
            // Task row first, then the job. CorpIncidentStaticTakeProgress relies on seeing Curr 0
            // until the new job itself advances it.
            ExecuteCorpStat(Data); return reValue;
        }
        /// <summary>
        /// Builds the EXEC text for Proc_HSPR_IncidentCorpStatic_JH_Static with the full argument
        /// list of the project builder (class, source, place, duty, type, complaint flag, dates,
        /// user). Unlike that builder, it replaces missing dates with the wide default bounds.
        /// </summary>
        private void ExecuteCorpStat(DataTable Data)
        {
            DataRow thisRow = Data.Rows[0];
            string SelClass = "0";
            if (thisRow.Table.Columns.Contains("SelClass") && !string.IsNullOrEmpty(thisRow["SelClass"].ToString()))
            {
                SelClass = thisRow["SelClass"].ToString().Replace("'", "''");
            }
            string IncidentSource = "";
            if (thisRow.Table.Columns.Contains("IncidentSource") && !string.IsNullOrEmpty(thisRow["IncidentSource"].ToString()))
            {
                IncidentSource = thisRow["IncidentSource"].ToString().Replace("'", "''");
            }
            string IncidentPlace = "";
            if (thisRow.Table.Columns.Contains("IncidentPlace") && !string.IsNullOrEmpty(thisRow["IncidentPlace"].ToString()))
            {
                IncidentPlace = thisRow["IncidentPlace"].ToString().Replace("'", "''");
            }
            string Duty = "";
            if (thisRow.Table.Columns.Contains("Duty") && !string.IsNullOrEmpty(thisRow["Duty"].ToString()))
            {
                Duty = thisRow["Duty"].ToString().Replace("'", "''");
            }
            string CorpTypeID = "";
            if (thisRow.Table.Columns.Contains("CorpTypeID") && !string.IsNullOrEmpty(thisRow["CorpTypeID"].ToString()))
            {
                CorpTypeID = thisRow["CorpTypeID"].ToString().Replace("'", "''");
            }
            string IsTousu = "";
            if (thisRow.Table.Columns.Contains("IsTousu") && !string.IsNullOrEmpty(thisRow["IsTousu"].ToString()))
            {
                IsTousu = thisRow["IsTousu"].ToString().Replace("'", "''");
            }
            string BeginIncidentDate = "";
            if (thisRow.Table.Columns.Contains("BeginIncidentDate") && !string.IsNullOrEmpty(thisRow["BeginIncidentDate"].ToString()))
            {
                BeginIncidentDate = thisRow["BeginIncidentDate"].ToString().Replace("'", "''");
            }
            // Empty date bounds become a fixed far-past start or a fixed far-future end, so an
            // unset range does not restrict the corporate totals.
            if (BeginIncidentDate == "")
            {
                BeginIncidentDate = "2000-1-1 0:00:00";
            }
            string EndIncidentDate = "";
            if (thisRow.Table.Columns.Contains("EndIncidentDate") && !string.IsNullOrEmpty(thisRow["EndIncidentDate"].ToString()))
            {
                EndIncidentDate = thisRow["EndIncidentDate"].ToString().Replace("'", "''");
            }
            if (EndIncidentDate == "")
            {
                EndIncidentDate = "2049-12-31 0:00:00";
            }
            string BeginReserveDate = "";
            if (thisRow.Table.Columns.Contains("BeginReserveDate") && !string.IsNullOrEmpty(thisRow["BeginReserveDate"].ToString()))
            {
                BeginReserveDate = thisRow["BeginReserveDate"].ToString().Replace("'", "''");
            }
            if (BeginReserveDate == "")
            {
                BeginReserveDate = "2000-1-1 0:00:00";
            }
            string EndReserveDate = "";
            if (thisRow.Table.Columns.Contains("EndReserveDate") && !string.IsNullOrEmpty(thisRow["EndReserveDate"].ToString()))
            {
                EndReserveDate = thisRow["EndReserveDate"].ToString().Replace("'", "''");
            }
            if (EndReserveDate == "")
            {
                EndReserveDate = "2049-12-31 0:00:00";
            }
            string BeginMainEndDate = "";
            if (thisRow.Table.Columns.Contains("BeginMainEndDate") && !string.IsNullOrEmpty(thisRow["BeginMainEndDate"].ToString()))
            {
                BeginMainEndDate = thisRow["BeginMainEndDate"].ToString().Replace("'", "''");
            }
            if (BeginMainEndDate == "")
            {
                BeginMainEndDate = "2000-1-1 0:00:00";
            }
            string EndMainEndDate = "";
            if (thisRow.Table.Columns.Contains("EndMainEndDate") && !string.IsNullOrEmpty(thisRow["EndMainEndDate"].ToString()))
            {
                EndMainEndDate = thisRow["EndMainEndDate"].ToString().Replace("'", "''");
            }
            if (EndMainEndDate == "")
            {
                EndMainEndDate = "2049-12-31 0:00:00";
            }

            // CommIDs follows the shared rule: the login community if the column is absent, empty
            // for blank or "0", otherwise the caller's list with quotes doubled.
            string CommIDs = "";
            if (thisRow.Table.Columns.Contains("CommIDs"))
            {
                if (!string.IsNullOrEmpty(thisRow["CommIDs"].ToString()) && thisRow["CommIDs"].ToString() != "0")
                {
                    CommIDs = thisRow["CommIDs"].ToString().Replace("'", "''");
                }
                else { }
            }
            else
            {
                CommIDs = Bp.LoginCommID.ToString();
            }

            using (IDbConnection cn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                var DP = new DynamicParameters();
                // Same argument order as the project report's EXEC string, but sent to the
                // corporate procedure. Every value is quoted text.
                string executeSQL = "exec Proc_HSPR_IncidentCorpStatic_JH_Static   @CommIDs='" + CommIDs + "',@DrClass='" + SelClass + "' ,@IncidentSource = '" + IncidentSource + "' ,@IncidentPlace = '" + IncidentPlace + "' ,@Duty = '" + Duty + "' ,  @CorpTypeID = '" + CorpTypeID + "' , @IsTousu = '" + IsTousu + "' , @BeginIncidentDate = '" + BeginIncidentDate + "' ,@EndIncidentDate = '" + EndIncidentDate + "' , @BeginReserveDate = '" + BeginReserveDate + "' , @EndReserveDate = '" + EndReserveDate + "' , @BeginMainEndDate = '" + BeginMainEndDate + "' , @EndMainEndDate = '" + EndMainEndDate + "' ,@UserCode = '" + Bp.LoginUserCode + "' ";
                DP = new DynamicParameters();
                DP.Add("@CorpID", Bp.LoginCorpID);
                DP.Add("@UserCode", Bp.LoginUserCode);
                DP.Add("@ReportName", "公司报事信息统计");
                DP.Add("@ExecuteSQL", executeSQL);
                DP.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                // Queued with the 720-second timeout used by the corporate and classified reports.
                cn.Execute("Proc_Job_Begin", DP, null, 720, CommandType.StoredProcedure);
            }


        }

        /// <summary>
        /// CorpIncidentStaticTakeProgress
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string CorpIncidentStaticTakeProgress(DataTable Data)
        {
            // Progress poll for the corporate report. It ends the job named after company, user
            // and 公司报事信息统计 when Curr reaches 100, and returns the task row as JSON either way.
            DataRow thisRow = Data.Rows[0];
            Tb_Task db_Task = new Tb_Task();
            db_Task.Id = Guid.NewGuid().ToString();
            db_Task.UserCode = Bp.LoginUserCode.ToString();//必填  
            db_Task.StartDate = DateTime.Now;
            db_Task.TaskName = "公司报事信息统计";
            DataTable taskdt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + db_Task.UserCode.ToString() + "' AND TaskName='" + db_Task.TaskName.ToString() + "'").Tables[0];
            if (taskdt.Rows.Count > 0)
            {
                if (AppGlobal.StrToInt(taskdt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection cn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        string jobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_" + "公司报事信息统计";
                        var DP = new DynamicParameters();
                        DP.Add("@UserCode", Bp.LoginUserCode);
                        DP.Add("@JobName", jobName);
                        cn.Execute("Proc_Job_End", DP, null, 120, CommandType.StoredProcedure);
                    }
                }
                else { }
            }
            else { }
            return JSONHelper.FromDataTable(taskdt);
        }

        /// <summary>
        /// CorpIncidentStaticLoadData2
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string CorpIncidentStaticLoadData2(DataTable Data)
        {
            // Returns the current user's total rows from view_HSPR_IncidentCorpStatic2_JH_Filter
            // as EasyUI JSON. Its rows come from the job started by CorpIncidentStaticStartTask2.
            int pageCount, recordCount;
            DataRow thisRow = Data.Rows[0];
            string defineSQL = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  and (报事类别='合计' or 报事类别='公司总合计' or 报事类别='区域合计')  ";
            string isSQLData = "";
            if (thisRow.Table.Columns.Contains("hiIsSQLData"))
            {
                isSQLData = thisRow["hiIsSQLData"].ToString();
            }
            else { }
            if (isSQLData == "-1")
            {
                defineSQL += " AND 1<0";
            }
            else { }
            StringBuilder str = new StringBuilder();
            str.Append(" select * from view_HSPR_IncidentCorpStatic2_JH_Filter ");
            str.Append("  where 1=1 ");
            str.Append(defineSQL);
            // Same single ordered read and first-table conversion as the other corporate loaders.
            // The hiIsSQLData value "-1" empties the result here too.
            DataTable tmpData = BaseGetData.GetDefinitionList(Bp.LoginSQLConnStr, out pageCount, out recordCount, 1, 9999, "Organcode,Commid", 1, str.ToString(), "IID").Tables[0];
            return JSONHelper.DataTableToEasyUiJson(tmpData);
        }


        /// <summary>
        /// CorpIncidentStaticStartTask2
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string CorpIncidentStaticStartTask2(DataTable Data)
        {
            // Starts the classified corporate report under the task name 公司报事分类统计. This literal is
            // shared by ExecuteCorpStat2 and CorpIncidentStaticTakeProgress2, and it is distinct
            // from the numbered variants 3 and 4, which use their own task rows.
            BasePage BP = new BasePage();
            DataRow thisRow = Data.Rows[0];
            Tb_Task db_Task = new Tb_Task();
            db_Task.Id = Guid.NewGuid().ToString();
            db_Task.UserCode = BP.LoginUserCode.ToString();//必填  
            db_Task.StartDate = DateTime.Now;
            db_Task.TaskName = "公司报事分类统计";
            db_Task.MessageInfo = "初始化报表";
            db_Task.SqlEx = "";
            db_Task.Amount = 100;
            db_Task.Curr = 0;

            IDbConnection DB = new SqlConnection(BP.LoginSQLConnStr);
            string reValue = "true";

            DataTable taskdt = new DbHelperSQLP(BP.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + db_Task.UserCode.ToString() + "' AND TaskName='" + db_Task.TaskName.ToString() + "'").Tables[0];
            if (taskdt.Rows.Count <= 0)
            {
                DB.Insert(db_Task);
                reValue = "true";
            }
            else
            {
                Tb_Task model = DB.Query<Tb_Task>("SELECT * FROM [Tb_Task] A WHERE Id=@Id", new { Id = taskdt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                model.Curr = 0;
                model.IsComplete = 0;
                model.MessageInfo = "初始化报表";
                DB.Update(model);
            }
            // The progress row is reset before ExecuteCorpStat2 queues the job, so polls read the
            // new run's state.
            ExecuteCorpStat2(Data); return reValue;
        }

        /// <summary>
        /// ExecuteCorpStat2
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteCorpStat2(DataTable Data)
        {
            // Builds the EXEC text for Proc_HSPR_IncidentCorpStatic2_JH_Static. It sends only
            // CommIDs, CorpTypeID, IsTousu, the six date bounds and UserCode; missing dates
            // receive the wide default bounds.
            DataRow thisRow = Data.Rows[0];
            string SelClass = "0";
            if (thisRow.Table.Columns.Contains("SelClass") && !string.IsNullOrEmpty(thisRow["SelClass"].ToString()))
            {
                SelClass = thisRow["SelClass"].ToString();
            }
            string IncidentSource = "";
            if (thisRow.Table.Columns.Contains("IncidentSource") && !string.IsNullOrEmpty(thisRow["IncidentSource"].ToString()))
            {
                IncidentSource = thisRow["IncidentSource"].ToString();
            }
            string IncidentPlace = "";
            if (thisRow.Table.Columns.Contains("IncidentPlace") && !string.IsNullOrEmpty(thisRow["IncidentPlace"].ToString()))
            {
                IncidentPlace = thisRow["IncidentPlace"].ToString();
            }
            string Duty = "";
            if (thisRow.Table.Columns.Contains("Duty") && !string.IsNullOrEmpty(thisRow["Duty"].ToString()))
            {
                Duty = thisRow["Duty"].ToString();
            }
            string CorpTypeID = "";
            if (thisRow.Table.Columns.Contains("CorpTypeID") && !string.IsNullOrEmpty(thisRow["CorpTypeID"].ToString()))
            {
                CorpTypeID = thisRow["CorpTypeID"].ToString().Replace("'", "''");
            }
            string IsTousu = "";
            if (thisRow.Table.Columns.Contains("IsTousu") && !string.IsNullOrEmpty(thisRow["IsTousu"].ToString()))
            {
                IsTousu = thisRow["IsTousu"].ToString().Replace("'", "''");
            }
            string BeginIncidentDate = "";
            if (thisRow.Table.Columns.Contains("BeginIncidentDate") && !string.IsNullOrEmpty(thisRow["BeginIncidentDate"].ToString()))
            {
                BeginIncidentDate = thisRow["BeginIncidentDate"].ToString().Replace("'", "''");
            }
            if (BeginIncidentDate == "")
            {
                BeginIncidentDate = "2000-1-1 0:00:00";
            }
            string EndIncidentDate = "";
            if (thisRow.Table.Columns.Contains("EndIncidentDate") && !string.IsNullOrEmpty(thisRow["EndIncidentDate"].ToString()))
            {
                EndIncidentDate = thisRow["EndIncidentDate"].ToString().Replace("'", "''");
            }
            if (EndIncidentDate == "")
            {
                EndIncidentDate = "2049-12-31 0:00:00";
            }
            string BeginReserveDate = "";
            if (thisRow.Table.Columns.Contains("BeginReserveDate") && !string.IsNullOrEmpty(thisRow["BeginReserveDate"].ToString()))
            {
                BeginReserveDate = thisRow["BeginReserveDate"].ToString().Replace("'", "''");
            }
            if (BeginReserveDate == "")
            {
                BeginReserveDate = "2000-1-1 0:00:00";
            }
            string EndReserveDate = "";
            if (thisRow.Table.Columns.Contains("EndReserveDate") && !string.IsNullOrEmpty(thisRow["EndReserveDate"].ToString()))
            {
                EndReserveDate = thisRow["EndReserveDate"].ToString().Replace("'", "''");
            }
            if (EndReserveDate == "")
            {
                EndReserveDate = "2049-12-31 0:00:00";
            }
            string BeginMainEndDate = "";
            if (thisRow.Table.Columns.Contains("BeginMainEndDate") && !string.IsNullOrEmpty(thisRow["BeginMainEndDate"].ToString()))
            {
                BeginMainEndDate = thisRow["BeginMainEndDate"].ToString().Replace("'", "''");
            }
            if (BeginMainEndDate == "")
            {
                BeginMainEndDate = "2000-1-1 0:00:00";
            }
            string EndMainEndDate = "";
            if (thisRow.Table.Columns.Contains("EndMainEndDate") && !string.IsNullOrEmpty(thisRow["EndMainEndDate"].ToString()))
            {
                EndMainEndDate = thisRow["EndMainEndDate"].ToString().Replace("'", "''");
            }
            if (EndMainEndDate == "")
            {
                EndMainEndDate = "2049-12-31 0:00:00";
            }

            string CommIDs = "";
            if (thisRow.Table.Columns.Contains("CommIDs"))
            {
                if (!string.IsNullOrEmpty(thisRow["CommIDs"].ToString()) && thisRow["CommIDs"].ToString() != "0")
                {
                    CommIDs = thisRow["CommIDs"].ToString().Replace("'", "''");
                }
                else { }
            }
            else
            {
                // With no CommIDs column the login community is used. A present but empty or "0"
                // value sends an empty list instead.
                CommIDs = Bp.LoginCommID.ToString();
            }

            using (IDbConnection cn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                var DP = new DynamicParameters();
                // The argument list matches report 3's procedure call, with no class, source,
                // place, duty or DealWay arguments.
                string executeSQL = "exec Proc_HSPR_IncidentCorpStatic2_JH_Static   @CommIDs='" + CommIDs + "',"
                    + "@CorpTypeID = '" + CorpTypeID + "' , @IsTousu = '" + IsTousu + "' , @BeginIncidentDate = '" + BeginIncidentDate
                    + "' ,@EndIncidentDate = '" + EndIncidentDate + "' , @BeginReserveDate = '" + BeginReserveDate + "' , @EndReserveDate = '" + EndReserveDate
                    + "' , @BeginMainEndDate = '" + BeginMainEndDate + "' , @EndMainEndDate = '" + EndMainEndDate
                    + "' ,@UserCode = '" + Bp.LoginUserCode + "' ";
                DP = new DynamicParameters();
                DP.Add("@CorpID", Bp.LoginCorpID);
                DP.Add("@UserCode", Bp.LoginUserCode);
                DP.Add("@ReportName", "公司报事分类统计");
                DP.Add("@ExecuteSQL", executeSQL);
                DP.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                // Handed to Proc_Job_Begin with the 720-second timeout and the report name
                // matching the task row.
                cn.Execute("Proc_Job_Begin", DP, null, 720, CommandType.StoredProcedure);
            }


        }

        /// <summary>
        /// CorpIncidentStaticTakeProgress2
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string CorpIncidentStaticTakeProgress2(DataTable Data)
        {
            // Progress poll for the classified corporate report. It ends the job named after
            // company, user and 公司报事分类统计 when Curr reaches 100, and returns the task row as JSON
            // either way.
            DataRow thisRow = Data.Rows[0];
            Tb_Task db_Task = new Tb_Task();
            db_Task.Id = Guid.NewGuid().ToString();
            db_Task.UserCode = Bp.LoginUserCode.ToString();//必填  
            db_Task.StartDate = DateTime.Now;
            db_Task.TaskName = "公司报事分类统计";
            DataTable taskdt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + db_Task.UserCode.ToString() + "' AND TaskName='" + db_Task.TaskName.ToString() + "'").Tables[0];
            if (taskdt.Rows.Count > 0)
            {
                if (AppGlobal.StrToInt(taskdt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection cn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        string jobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_" + "公司报事分类统计";
                        var DP = new DynamicParameters();
                        DP.Add("@UserCode", Bp.LoginUserCode);
                        DP.Add("@JobName", jobName);
                        cn.Execute("Proc_Job_End", DP, null, 120, CommandType.StoredProcedure);
                    }
                }
                else { }
            }
            else { }
            return JSONHelper.FromDataTable(taskdt);
        }
        #endregion


        #region 集团满意度统计
        /// <summary>
        /// Returns the current user's rows of Tb_HSPR_JHIncidentSatisfactionStatisticsSum as EasyUI
        /// JSON, read straight from the table rather than a filter view. The Data table passed in
        /// is not read.
        /// </summary>
        private string IncidentSatisfactionLoadData(DataTable Data)
        {
            // Rows are ordered by sort, then oID, then commid, and the grid shows them in that
            // order. There is no hiIsSQLData switch here, so this loader always returns the stored
            // rows.
            string SQLData = " select * from Tb_HSPR_JHIncidentSatisfactionStatisticsSum where UserCode='" + Bp.LoginUserCode.ToString() + "' order by sort,oID,commid";
            IDbConnection cn = new SqlConnection(Bp.LoginSQLConnStr);
            // The reader is converted into a DataSet through the ToDataSet extension, and only its
            // first table is serialized.
            DataSet ds = cn.ExecuteReader(SQLData, null, null, null, CommandType.Text).ToDataSet();
            string TmpJson = JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
            return TmpJson;
        }
        /// <summary>
        /// Starts the group satisfaction report. Unlike the other StartTask methods, it builds and
        /// queues the job inline instead of calling a separate builder. It reads the task identity
        /// and the job's company and user from a fresh BasePage (BP).
        /// </summary>
        private string IncidentSatisfactionStartTask(DataTable Data)
        {

            BasePage BP = new BasePage();
            DataRow thisRow = Data.Rows[0];
            Tb_Task db_Task = new Tb_Task();
            db_Task.Id = Guid.NewGuid().ToString();
            db_Task.UserCode = BP.LoginUserCode.ToString();//必填  
            db_Task.StartDate = DateTime.Now;
            db_Task.TaskName = "集团报事满意度统计";
            db_Task.MessageInfo = "初始化报表";
            db_Task.SqlEx = "";
            db_Task.Amount = 100;
            db_Task.Curr = 0;

            IDbConnection DB = new SqlConnection(BP.LoginSQLConnStr);
            string reValue = "true";

            DataTable taskdt = new DbHelperSQLP(BP.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + db_Task.UserCode.ToString() + "' AND TaskName='" + db_Task.TaskName.ToString() + "'").Tables[0];
            if (taskdt.Rows.Count <= 0)
            {
                DB.Insert(db_Task);
                reValue = "true";
            }
            else
            {
                Tb_Task model = DB.Query<Tb_Task>("SELECT * FROM [Tb_Task] A WHERE Id=@Id", new { Id = taskdt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                model.Curr = 0;
                model.IsComplete = 0;
                model.MessageInfo = "初始化报表";
                DB.Update(model);
            }


            // These columns are read without Contains checks. A request missing CommIDs, any of
            // the six date columns, TypeCode or TypeID throws before the job is queued, although
            // the task row has already been inserted or reset above.
            string CommIDs = AppGlobal.ChkStr(thisRow["CommIDs"].ToString()).Replace("'", "''");
            string IncidentDate1 = thisRow["IncidentBeginDate"].ToString().Replace("'", "''");
            // Each empty date becomes a wide default bound. Note the different column names
            // (IncidentBeginDate, MainStartEndDate, ReserveBeginDate and so on) from those the
            // other builders read.
            if (IncidentDate1 == "")
            {
                IncidentDate1 = "2000-1-1 0:00:00";
            }
            string IncidentDate2 = thisRow["IncidentEndDate"].ToString().Replace("'", "''");
            if (IncidentDate2 == "")
            {
                IncidentDate2 = "2049-12-31 0:00:00";
            }
            string MainEndDate1 = thisRow["MainStartEndDate"].ToString().Replace("'", "''");
            if (MainEndDate1 == "")
            {
                MainEndDate1 = "2000-1-1 0:00:00";
            }
            string MainEndDate2 = thisRow["MainEndEndDate"].ToString().Replace("'", "''");
            if (MainEndDate2 == "")
            {
                MainEndDate2 = "2049-12-31 0:00:00";
            }
            string ReserveDate1 = thisRow["ReserveBeginDate"].ToString().Replace("'", "''");
            if (ReserveDate1 == "")
            {
                ReserveDate1 = "2000-1-1 0:00:00";
            }
            string ReserveDate2 = thisRow["ReserveEndDate"].ToString().Replace("'", "''");
            if (ReserveDate2 == "")
            {
                ReserveDate2 = "2049-12-31 0:00:00";
            }
            string TypeCode = thisRow["TypeCode"].ToString();//提交数据的类型
            // The procedure's @TypeCode argument receives this TypeID value with quotes doubled.
            string TypeID = thisRow["TypeID"].ToString().Replace("'", "''");
            using (IDbConnection cn = new SqlConnection(BP.LoginSQLConnStr))
            {
                var DP = new DynamicParameters();
                // The satisfaction procedure takes numbered date pairs (IncidentDate1/2,
                // MainEndDate1/2, ReserveDate1/2) and the user code from BP. Every value is quoted
                // inside the text.
                string executeSQL = "exec Proc_HSPR_JHIncidentCorpNewSatisfaction_Static   @CommIDs='" + CommIDs + "',"
                    + "@IncidentDate1='" + IncidentDate1 + "',@IncidentDate2='" + IncidentDate2 + "',@MainEndDate1='" + MainEndDate1
                    + "',@MainEndDate2='" + MainEndDate2 + "',@TypeCode='" + TypeID + "',@UserCode='" + BP.LoginUserCode + "',"
                    + "@ReserveDate1='" + ReserveDate1 + "',@ReserveDate2='" + ReserveDate2 + "'";
                DP = new DynamicParameters();
                DP.Add("@CorpID", BP.LoginCorpID);
                DP.Add("@UserCode", BP.LoginUserCode);
                DP.Add("@ReportName", "集团报事满意度统计");
                DP.Add("@ExecuteSQL", executeSQL);
                DP.Add("@DbName", AppGlobal.GetDBName(BP.LoginCorpID));
                // Queued with a 120-second timeout, using the same task name as the Tb_Task row so
                // the progress poll below can close it.
                cn.Execute("Proc_Job_Begin", DP, null, 120, CommandType.StoredProcedure);
            }
            // Returns "true" on every path that reaches this line; failures surface as exceptions
            // from the column reads or database calls.
            return reValue;
        }
        /// <summary>
        /// Progress poll for the satisfaction report. It ends the job named after company, user and
        /// 集团报事满意度统计 when Curr reaches 100, and returns the task row as JSON either way.
        /// </summary>
        private string IncidentSatisfactionTakeProgress(DataTable Data)
        {
            DataRow thisRow = Data.Rows[0];
            Tb_Task db_Task = new Tb_Task();
            db_Task.Id = Guid.NewGuid().ToString();
            db_Task.UserCode = Bp.LoginUserCode.ToString();//必填  
            db_Task.StartDate = DateTime.Now;
            db_Task.TaskName = "集团报事满意度统计";
            DataTable taskdt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + db_Task.UserCode.ToString() + "' AND TaskName='" + db_Task.TaskName.ToString() + "'").Tables[0];
            if (taskdt.Rows.Count > 0)
            {
                if (AppGlobal.StrToInt(taskdt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection cn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        // The job name joins the login company id and user code from Bp with the
                        // report literal. It matches the @CorpID, @UserCode and @ReportName values
                        // given to Proc_Job_Begin only when Bp and the BasePage used at start
                        // report the same login.
                        string jobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_" + "集团报事满意度统计";
                        var DP = new DynamicParameters();
                        DP.Add("@UserCode", Bp.LoginUserCode);
                        DP.Add("@JobName", jobName);
                        cn.Execute("Proc_Job_End", DP, null, 120, CommandType.StoredProcedure);
                    }
                }
                else { }
            }
            else { }
            // When no task row exists yet, an empty table is serialized and the page receives no
            // Curr value to act on.
            return JSONHelper.FromDataTable(taskdt);
        }
        #endregion


    }
}
