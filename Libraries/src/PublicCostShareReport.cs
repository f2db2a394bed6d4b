/*
 * Pages the current user's Tb_StatisReport_PublicCostShareReport rows and drives the task that
 * computes them. ReportName is the one key shared by every path: it is the Tb_Task name, part of
 * the job name, and the argument DBReport.GetReportDBName uses to find the database that holds
 * both the result table and the procedure. StartTask creates or resets the user's task row before
 * ExecuteStat runs Proc_StatisReport_PublicCostShare_Enter. TakeProgress returns that row and ends
 * the user's job once Curr reaches 100.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Common;
using ELBELIA.DBUtility;
using Dapper;
using DapperExtensions;
using ELBELIA.Model.Task;
using System.Linq;

namespace Libraries
{
    public class PublicCostShareReport : PubInfo
    {
        /// <summary>
        /// Changing this value changes the task name, the job name and the database lookup
        /// together.
        /// </summary>
        private static readonly string ReportName = "共用费用分摊报表";

        /// <summary>
        /// Unknown OpType returns an empty string, and an empty Data table throws at Rows[0].
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strRet = "";
            EasyUiTree EasyUI = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow row = Data.Rows[0];
            StringBuilder SqlStr = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    strRet = LoadData(Data);
                    break;
                case "StartTask":
                    strRet = StartTask(Data);
                    break;
                case "TakeProgress":
                    strRet = TakeProgress(Data);
                    break;
            }
            return strRet;
        }

        /// <summary>
        /// The table name is resolved at run time as the report database followed by
        /// "..Tb_StatisReport_PublicCostShareReport". Rows are sorted by SortID, keyed on ID and
        /// filtered to the login user only.
        /// </summary>
        private string LoadData(DataTable Data)
        {
            BasePage Bp = new BasePage();
            int pageCount, recordCount;
            DataRow row = Data.Rows[0];

            string SqlStr = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'";

            DBReport dbreport = new DBReport();
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, SqlStr.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "SortID", 0, dbreport.GetReportDBName(ReportName) + "..Tb_StatisReport_PublicCostShareReport", "ID");
            string strRet = JSONHelper.ToEasyUiGrid(ds);
            return strRet;
        }

        /// <summary>
        /// Returns every Tb_Task row for this user and ReportName as JSON. When the first row shows
        /// Curr equal to 100, it first calls Proc_Job_End, so every poll after completion calls it
        /// again.
        /// </summary>
        public string TakeProgress(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = System.DateTime.Now;
            model.TaskName = ReportName;
            DataTable taskProgress =
                new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(
                        "SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" +
                        model.TaskName.ToString() + "'")
                    .Tables[0];
            //任务完成
            if (taskProgress.Rows.Count > 0)
            {
                if (AppGlobal.StrToInt(taskProgress.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (var conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        // The job name is the user code, an underscore and ReportName; user "u01"
                        // gives "u01_" followed by the report name.
                        string _jobname = Bp.LoginUserCode + "_" + ReportName;
                        var _taskParam = new DynamicParameters();
                        _taskParam.Add("@UserCode", Bp.LoginUserCode);
                        _taskParam.Add("@JobName", _jobname);
                        conn.Execute("Proc_Job_End", _taskParam, commandType: CommandType.StoredProcedure,
                            commandTimeout: 120);
                    }
                }
            }
            return JSONHelper.FromDataTable(taskProgress);
        }

        /// <summary>
        /// The first run inserts a Tb_Task row with Curr 0 of Amount 100. Later runs reload the
        /// existing row by Id and reset Curr, IsComplete and MessageInfo. The reset must come
        /// before ExecuteStat, or TakeProgress could still see Curr 100 from the last run and end
        /// the new job.
        /// </summary>
        private string StartTask(DataTable Data)
        {
            BasePage Bp = new BasePage();
            DataRow row = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task model = new ELBELIA.Model.Task.Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = System.DateTime.Now;
            model.TaskName = ReportName;
            model.MessageInfo = "初始化报表";
            model.SqlEx = "";
            model.Amount = 100;
            model.Curr = 0;
            string status = "true";
            using (IDbConnection db = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                DataTable taskProgress =
                    new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(
                            "SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" +
                            model.TaskName.ToString() + "'")
                        .Tables[0];
                if (taskProgress.Rows.Count <= 0)
                {
                    db.Insert(model);
                    status = "true";
                }
                else
                {
                    string _refsql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                    var _task =
                        db.Query<Tb_Task>(_refsql, new {Id = taskProgress.Rows[0]["Id"].ToString()}, null, true)
                            .SingleOrDefault();
                    _task.Curr = 0;
                    _task.IsComplete = 0;
                    _task.MessageInfo = "初始化报表";
                    db.Update(_task);
                }
            }

            ExecuteStat(Data);

            return status;
        }

        /// <summary>
        /// Runs the procedure in the database named by GetReportDBName through RunProcedure. Dates
        /// are passed as the request text in VarChar(50) and the id lists in VarChar(9999), without
        /// parsing.
        /// </summary>
        public static void ExecuteStat(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            BasePage Bp = new BasePage();

            // Assigns the static DbHelperSQL.ConnectionString, while the procedure itself runs on
            // a DbHelperSQLP built with LoginSQLRpConnStr.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] ParaMeters ={
                                          new SqlParameter("@UserCode", SqlDbType.VarChar, 50),
                                          new SqlParameter("@FeesBeginDate", SqlDbType.VarChar, 50),
                                          new SqlParameter("@FeesEndDate", SqlDbType.VarChar, 50),
                                          new SqlParameter("@CommIDs", SqlDbType.VarChar, 9999),
                                          new SqlParameter("@CostIDs", SqlDbType.VarChar, 9999)
                                      };
            ParaMeters[0].Value = Bp.LoginUserCode.ToString();
            ParaMeters[1].Value = row["FeesBeginDate"].ToString();
            ParaMeters[2].Value = row["FeesEndDate"].ToString();
            ParaMeters[3].Value = row["CommIDs"].ToString();
            ParaMeters[4].Value = row["CostIDs"].ToString();
            DbHelperSQLP db = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
            var procName = new DBReport().GetReportDBName(ReportName) + "..Proc_StatisReport_PublicCostShare_Enter";
            db.RunProcedure(procName, ParaMeters);
        }

     
    }
}
