/*
 * Runs a visit-situation report as a background job tracked by one task row per user. A caller
 * first sends StartTask, which creates or resets the user's Tb_Task row and then passes a
 * ready-made exec statement for the report procedure to Proc_Job_Begin. The caller then polls with
 * TakeProgress, which returns that task row as JSON. Once Curr reaches 100, TakeProgress also
 * calls Proc_Job_End. LoadCorpData pages through the filled view for display, restricted to the
 * login user's rows.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using Dapper;
using DapperExtensions;
using ELBELIA.Model.Task;

namespace Libraries
{
    /// <summary>
    /// 拜访情况
    /// </summary>
    public class VisitingSituation_ReportStatistics : PubInfo
    {
        /// <summary>
        /// Dispatches on OpType to one of three handlers and returns its JSON or "true" text; an
        /// unrecognised OpType returns an empty string. Data must hold at least one row, because
        /// Rows[0] is read before the switch.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";
            ELBELIA.Mobile.Class.EasyUiTree TreeClass = new ELBELIA.Mobile.Class.EasyUiTree();
            System.Data.DataSet ds = new DataSet();
            DataRow Row = Data.Rows[0];
            System.Text.StringBuilder _sbSql = new StringBuilder();
            switch (OpType)
            {
                case "StartTask":
                    Result = StartTask(Data);
                    break;
                case "TakeProgress":
                    Result = TakeProgress(Data);
                    break;
                case "LoadCorpData":
                    Result = LoadCorpData(Data);
                    break;

            }
            return Result;
        }

        /// <summary>
        /// Finds the task row by login user code and the fixed task name; only UserCode and
        /// TaskName of the new Tb_Task are used here.
        /// </summary>
        private string TakeProgress(System.Data.DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task Tb_TaskIns = new ELBELIA.Model.Task.Tb_Task
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "拜访_拜访情况"
            };
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + Tb_TaskIns.UserCode.ToString() + "' AND TaskName='" + Tb_TaskIns.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                // When progress reads 100, the job is ended before the row is returned, so the
                // caller still sees the finished state. A missing or non-numeric Curr goes through
                // AppGlobal.StrToInt and is handled there.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString())==100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        // The job name joins corp ID, user code and the report suffix, e.g. corp
                        // 1001 and user u01 give "1001_u01_拜访情况"; it must match the name the job
                        // was started under.
                        string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_" + "拜访情况";
                        DynamicParameters parame = new DynamicParameters();
                        parame.Add("@UserCode", Bp.LoginUserCode);
                        parame.Add("@JobName", JobName);
                        conn.Execute("Proc_Job_End", parame, null, 120, System.Data.CommandType.StoredProcedure);
                    }
                }
            }
          

            // Returns the matching rows whether or not the job was ended, and an empty table if
            // the task was never started.
            return JSONHelper.FromDataTable(dt);
        }

        /// <summary>
        /// Keeps a single task row per user and report: it inserts one with Curr 0 of Amount 100
        /// the first time, and on a rerun reloads the existing row by Id and resets its progress.
        /// The statistics job is queued only after that, so polling never reads a stale 100. Login
        /// values come from a new BasePage here, not from Bp.
        /// </summary>
        private string StartTask(System.Data.DataTable Data)
        {

            BasePage pg = new BasePage();

            DataRow Row = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task Tb_TaskIns = new ELBELIA.Model.Task.Tb_Task
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = pg.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "拜访_拜访情况",
                MessageInfo = "初始化报表",
                SqlEx = "",
                Amount = 100,
                Curr = 0
            };

            IDbConnection conn = new SqlConnection(pg.LoginSQLConnStr);
            string result = "true";
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(pg.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + Tb_TaskIns.UserCode.ToString() + "' AND TaskName='" + Tb_TaskIns.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count <= 0)
            {
                //新建任务           
                conn.Insert<ELBELIA.Model.Task.Tb_Task>(Tb_TaskIns);
                result = "true";
            }
            else
            {
                //再次执行
                string strSql1 = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // Reloads the full entity through Dapper so that the Update below writes back
                // every column with only the three reset fields changed.
                Tb_TaskIns = (conn.Query<ELBELIA.Model.Task.Tb_Task>(strSql1, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault());
                Tb_TaskIns.Curr = 0;
                Tb_TaskIns.IsComplete = 0;
                Tb_TaskIns.MessageInfo = "初始化报表";
                conn.Update(Tb_TaskIns);
            }

            // Runs on both paths, so every StartTask queues a new report job.
            ExecuteStat(Data);
            return result;
        }

        /// <summary>
        /// Builds the exec text for the report procedure from the request row and queues it with
        /// Proc_Job_Begin rather than running it here.
        /// </summary>
        private void ExecuteStat(DataTable Data)
        {
            DataRow Row = Data.Rows[0];


            string UserCode = Bp.LoginUserCode;
            // Single quotes are doubled because each value is pasted inside a quoted literal of
            // the exec text.
            string CommIDs = Row["CommIDs"].ToString().Replace("'", "''");
            string CompleteTimeStart = Row["CompleteTimeStart"].ToString().Replace("'", "''");
            string CompleteTimeEnd = Row["CompleteTimeEnd"].ToString().Replace("'", "''");
            string RoomStateList = Row["RoomStateList"].ToString();

            // Turns a comma list into quoted items inside the @RoomStateList literal. For example,
            // "A,B" becomes ''A'',''B'', so the procedure receives 'A','B'. A quote inside an item
            // becomes four quotes, which arrive as two.
            if (RoomStateList != "")
            {
                string RoomStateLists = "";
                // If the first comma is at position 0, the whole string is wrapped as one item.
                if (RoomStateList.IndexOf(',') > 0)
                {
                    string[] _Ss = RoomStateList.Split(',');
                    foreach (string _S in _Ss)
                    {
                        RoomStateLists = RoomStateLists + "''" + _S.Replace("'", "''''") + "'',";
                    }
                }
                else
                {
                    RoomStateLists = "''" + RoomStateList.Replace("'", "''''") + "''";
                }
                // Removes the trailing comma that the loop leaves. An empty RoomStateList skips
                // this block and is sent as ''.
                RoomStateList = RoomStateLists.Trim(',');
            }
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                DynamicParameters parame = new DynamicParameters();
                string obj = @"exec Proc_Visit_VisitingSituation_ReportStatistics @UserCode='" + UserCode + "',@CommIDs='" + CommIDs + @"'
                                        ,@CompleteTimeStart='" + CompleteTimeStart + "',@CompleteTimeEnd ='" + CompleteTimeEnd + "',@RoomStateList ='" + RoomStateList + "' ";
                parame = new DynamicParameters();
                parame.Add("@CorpID", Bp.LoginCorpID);
                parame.Add("@UserCode", Bp.LoginUserCode);
                parame.Add("@ReportName", "拜访_拜访情况");
                parame.Add("@ExecuteSQL", obj);
                parame.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                // The job is registered under the corp, the user and the report name, and the SQL
                // runs against the database chosen by AppGlobal.GetDBName. The call has a
                // 120-second timeout.
                conn.Execute("Proc_Job_Begin", parame, null, 120, System.Data.CommandType.StoredProcedure);
            }
        }


        /// <summary>
        /// Returns one grid page of the report view as EasyUI JSON. The page and rows fields of the
        /// request row select the page and its size.
        /// </summary>
        private string LoadCorpData(System.Data.DataTable Data)
        {
            int PageCount;
            int RowCount;
            DataRow Row = Data.Rows[0];
            System.Text.StringBuilder _sbSql = new StringBuilder();
            // With IsLode set to "1", the fixed value '-----' replaces the login user code in the
            // filter; otherwise only the user's own rows are listed.
            if (Data.Columns.Contains("IsLode") && Row["IsLode"].ToString() == "1")
            {
                _sbSql.Append(" AND CONVERT(VARCHAR(30),UserCode)='-----'");
            }
            else
            {
                _sbSql.Append(" AND CONVERT(VARCHAR(30),UserCode)='" + Bp.LoginUserCode + "'");
            }
            // The same filter is also stored in Bp.LoginExcelSQL.
            Bp.LoginExcelSQL = _sbSql.ToString();
            DataSet _ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RowCount, _sbSql.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "OrganComp,OrganCode,CommID,责任人Code", 0, "View_Tb_Visit_VisitingSituation_ReportStatisticsFilter", "IID");

            string Result = JSONHelper.ToEasyUiGrid(_ds);
            return Result;
        }
    }
}
