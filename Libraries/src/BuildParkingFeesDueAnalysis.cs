/*
 * Runs a report as a background job and serves its results to an EasyUI grid. Operate dispatches
 * each request by OpType. StartTask creates or resets the user's Tb_Task progress row, then
 * ExecuteStat builds an exec statement and hands it to Proc_Job_Begin. TakeProgress is polled to
 * read that row and calls Proc_Job_End once Curr reaches 100. LoadData pages the result table,
 * filtered to the login user. Every path reads its parameters from the first row of the request
 * table, and one task-name string links the progress row, the @ReportName and the job name.
 */
namespace Libraries
{
    using BusinessRule;
    using Dapper;
    using DapperExtensions;
    using DBComTables.Charges;
    using ELBELIA.DBUtility;
    using ELBELIA.Model.Task;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text;
    using System.Web;
    using System.Web.SessionState;

    public class BuildParkingFeesDueAnalysis : PubInfo
    {
        /// <summary>
        /// Data.Rows[0] is read before dispatching, so an empty request table throws
        /// IndexOutOfRangeException whatever the OpType. An OpType outside the three cases returns
        /// an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string str = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet set = new DataSet();
            DataRow row = Data.Rows[0];
            StringBuilder builder = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    str = this.LoadData(Data);
                    break;

                case "StartTask":
                    str = this.StartTask(Data);
                    break;

                case "TakeProgress":
                    str = this.TakeProgress(Data);
                    break;
            }
            return str;
        }

        private string LoadData(DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow row = Data.Rows[0];
            // The SQL filter fragment starts with the login user and then gains a view scope.
            // Example: organ code "02", LoginCommID not positive and ViewType X give " and
            // UserCode = 'u' and ViewType = 'X' and OrganCode='02'".
            string orgCode = " and UserCode = '" + Bp.LoginUserCode + "'";
            if (Bp.LoginOrganCode != "01")
            {
                // A positive community id forces ViewType 'Comm' and ignores the requested
                // ViewType.
                if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
                {
                    orgCode = orgCode + " and ViewType = 'Comm'  ";
                }
                else
                {
                    // The requested ViewType has its single quotes doubled so it stays inside its
                    // SQL literal.
                    orgCode = orgCode + " and ViewType = '" + row["ViewType"].ToString().Replace("'", "''") + "' and OrganCode='" + Bp.LoginOrganCode + "'  ";
                }
            }
            else
            {
                // With organ code "01", only the user and ViewType restrict the rows, with no
                // OrganCode condition.
                orgCode = orgCode + " and ViewType = '" + row["ViewType"].ToString().Replace("'", "''") + "'  ";
            }
            // The filter is stored on Bp.LoginExcelSQL, so whatever reads that property sees the
            // same filter used for this grid.
            Bp.LoginExcelSQL = orgCode;
            // The page number and page size come from the request's page and rows fields. The page
            // and record counts come back as out values, but only the DataSet is serialized.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, orgCode, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "CommID,IID ", 0, "Tb_StatisReport_BuildParkingFeesDueAnalysis_All", "KeyIID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        private string TakeProgress(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            Tb_Task task = new Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = Bp.LoginUserCode.ToString();
            task.StartDate = new DateTime?(DateTime.Now);
            task.TaskName = "房屋车位同期分析";
            // Finds the progress row by user code and task name. StartTask inserts a row only when
            // this same lookup finds none.
            DataTable table = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode.ToString() + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];
            // Only the first matching row is checked. Curr equal to 100, the Amount that StartTask
            // sets, triggers Proc_Job_End with a 120-second timeout. The table is returned as JSON
            // either way, including when it is empty.
            if ((table.Rows.Count > 0) && (AppGlobal.StrToInt(table.Rows[0]["Curr"].ToString()) == 100))
            {
                using (IDbConnection connection = new SqlConnection(Bp.LoginSQLRpConnStr))
                {
                    // The job name joins the user code to the same text used as TaskName here and
                    // as @ReportName in ExecuteStat.
                    string jobName = Bp.LoginUserCode + "_房屋车位同期分析";
                    DynamicParameters parameters = new DynamicParameters();
                    parameters.Add("@UserCode", Bp.LoginUserCode, null, null, null, null, null);
                    parameters.Add("@JobName", jobName, null, null, null, null, null);
                    connection.Execute("Proc_Job_End", parameters, null, 120, new CommandType?(CommandType.StoredProcedure));
                }
            }
            return JSONHelper.FromDataTable(table);
        }

        private string StartTask(DataTable Data)
        {
            // The user code and connection string come from a new BasePage here, not from Bp as in
            // the other methods.
            BasePage page = new BasePage();
            DataRow row = Data.Rows[0];
            Tb_Task task = new Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = page.LoginUserCode.ToString();
            task.StartDate = new DateTime?(DateTime.Now);
            task.TaskName = "房屋车位同期分析";
            task.MessageInfo = "初始化报表";
            task.SqlEx = "";
            // Progress runs from Curr 0 toward Amount 100, and TakeProgress tests for exactly 100.
            task.Amount = 100;
            task.Curr = 0;
            IDbConnection sqlConnection = new SqlConnection(page.LoginSQLRpConnStr);
            string str = "true";
            DataTable table = new DbHelperSQLP(page.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode.ToString() + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];
            // A first run inserts the new task. Later runs reload the existing row by Id and reset
            // Curr, IsComplete and MessageInfo, so TakeProgress does not see the previous run's
            // 100. Both paths return "true".
            if (table.Rows.Count <= 0)
            {
                sqlConnection.Insert<Tb_Task>(task, null, null);
                str = "true";
            }
            else
            {
                string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task storedTask = sqlConnection.Query<Tb_Task>(sql, new { Id = table.Rows[0]["Id"].ToString() }, null, true, null, null).SingleOrDefault<Tb_Task>();
                storedTask.Curr = 0;
                storedTask.IsComplete = 0;
                storedTask.MessageInfo = "初始化报表";
                sqlConnection.Update<Tb_Task>(storedTask, null, null);
            }
            // The job is queued only after the row is reset, so polling starts from 0.
            this.ExecuteStat(Data);
            return str;
        }

        private void ExecuteStat(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            // These values are spliced into the exec string as SQL literals, so their single
            // quotes are doubled.
            string commIDs = row["CommIDs"].ToString().Replace("'", "''");
            string userCode = Bp.LoginUserCode;
            string corpCostIDs = row["CorpCostIDs"].ToString().Replace("'", "''");
            string lastStaticYearMonth = row["LastStaticYearMonth"].ToString().Replace("'", "''");
            string thisStaticYearMonth = row["ThisStaticYearMonth"].ToString().Replace("'", "''");
            using (IDbConnection connection = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                TbHSPRCostItem ent;
                DynamicParameters parameters = new DynamicParameters();
                // With a non-empty hCommID, the requested ids are matched against CostID and
                // replaced by the matching items' CorpCostID values. Example: ids "3,4" matching
                // rows with CorpCostID 10 and 11 build "10,11,", which is trimmed to "10,11". If
                // nothing matches, the requested ids stay as they were.
                if (row["hCommID"].ToString() != "")
                {
                    ent = new TbHSPRCostItem();
                    ent.SQLEx = " and CostID in(" + ToIdList(corpCostIDs) + ") ";
                    DataTable table = new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_CostItem_Base_Filter(ref ent);
                    if (table.Rows.Count > 0)
                    {
                        string corpCostIDList = "";
                        foreach (DataRow costRow in table.Rows)
                        {
                            corpCostIDList = corpCostIDList + costRow["CorpCostID"].ToString() + ",";
                        }
                        corpCostIDList = corpCostIDList.Substring(0, corpCostIDList.Length - 1);
                        corpCostIDs = corpCostIDList.Replace("'", "''");
                    }
                }
                // The whole call is built as text and passed as @ExecuteSQL to Proc_Job_Begin,
                // together with the user code and the report name.
                string executeSql = string.Concat(new string[] { "exec Proc_Statistics_BuildParkingFeesDueAnalysis @CommIDs='", commIDs, "',@UserCode='", userCode, "',@CorpCostIDs='", corpCostIDs, "',@LastStaticYearMonth='", lastStaticYearMonth, "',@ThisStaticYearMonth='", thisStaticYearMonth, "'" });
                parameters = new DynamicParameters();
                parameters.Add("@UserCode", Bp.LoginUserCode, null, null, null, null, null);
                parameters.Add("@ReportName", "房屋车位同期分析", null, null, null, null, null);
                parameters.Add("@ExecuteSQL", executeSql, null, null, null, null, null);
                connection.Execute("Proc_Job_Begin", parameters, null, 120, new CommandType?(CommandType.StoredProcedure));
            }
        }

        /// <summary>
        /// Keeps only the comma-separated pieces that parse as long, re-rendered in canonical form.
        /// Example: " 12, x,007" gives "12,7".
        /// </summary>
        private static string ToIdList(string ids)
        {
            string list = string.Join(",", ids.Split(',').Select(s =>
            {
                long n;
                return long.TryParse(s.Trim(), out n) ? n.ToString() : null;
            }).Where(s => s != null));
            // With no valid id, the method returns "NULL", so the caller's "CostID in(NULL)" stays
            // valid SQL and matches no rows, where an empty "in()" would not parse.
            return list == "" ? "NULL" : list;
        }
    }
}
