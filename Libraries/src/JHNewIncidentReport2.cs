/*
 * Runs one user's incident statistics report as a background job, then lets the client poll its
 * progress and page through the output. Operate picks an action by OpType. StartTask creates or
 * resets the user's Tb_Task row for this report and then calls ExecuteStat, which builds an exec
 * statement and hands it to Proc_Job_Begin. TakeProgress re-reads that row and calls Proc_Job_End
 * once Curr reaches 100. LoadCorpData pages the user's rows from Tb_HSPR_JHNewIncidentReport2. The
 * task row is always found by UserCode plus the same task name text, so that text must match in
 * every method.
 */
using Dapper;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace Libraries {
    public class JHNewIncidentReport2 : PubInfo {

        /// <summary>
        /// Data.Rows[0] is read before the switch, so an empty table throws for any OpType. An
        /// OpType that matches no case returns an empty string.
        /// </summary>
        public override string Operate(string OpType, System.Data.DataTable Data) {
            string result = "";
            EasyUiTree easyUiTree = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow edr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();

            switch (OpType) {
                case "StartTask":
                    result = StartTask(Data);
                    break;
                case "TakeProgress"://推送前台
                    result = TakeProgress(Data);
                    break;
                case "LoadCorpData":
                    result = LoadCorpData(Data);
                    break;
            }
            return result;
        }

        /// <summary>
        /// 取当前执行的进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data) {
            DataRow edr = Data.Rows[0];

            // Only UserCode and TaskName of this object are used, to build the lookup below. Its
            // Id and StartDate are never saved.
            ELBELIA.Model.Task.Tb_Task tsk = new ELBELIA.Model.Task.Tb_Task {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "报事统计表口派",
            };

            // The row is matched by user and task name, not by Id, so it finds the row StartTask
            // inserted or reset whatever its Id.
            string sql = "SELECT  * FROM Tb_Task WHERE UserCode='" + tsk.UserCode.ToString() + "' AND TaskName='" + tsk.TaskName.ToString() + "'";
            DataTable dt_tsk = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            if (dt_tsk.Rows.Count > 0) {
                // StartTask sets Amount to 100, so a Curr of 100 means the job is finished. Every
                // poll that sees 100 calls Proc_Job_End again.
                if (AppGlobal.StrToInt(dt_tsk.Rows[0]["Curr"].ToString()) == 100) {
                    using (System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr)) {
                        // For corp ID 12 and user code u01 the key is "12_u01_" followed by the
                        // task name.
                        string JobNoKey = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_报事统计表口派";
                        var p = new Dapper.DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", JobNoKey);

                        Dapper.SqlMapper.Execute(conn, "Proc_Job_End", p, commandTimeout: 120, commandType: CommandType.StoredProcedure);
                    }
                }
            }

            // The task row is returned whether or not the job is finished. With no row, an empty
            // table is serialized.
            return JSONHelper.FromDataTable(dt_tsk);
        }

        /// <summary>
        /// 启动任务 ,立即返回(记录任务信息 执行SQL）
        /// </summary>
        /// <returns></returns>
        private string StartTask(DataTable Data) {
            // User code and connection string come from this new BasePage, not from Bp as in the
            // other methods.
            BasePage bp = new BasePage();
            DataRow edr = Data.Rows[0];

            // Amount 100 with Curr 0 makes progress a percentage. TakeProgress treats Curr 100 as
            // done.
            ELBELIA.Model.Task.Tb_Task tsk = new ELBELIA.Model.Task.Tb_Task {
                Id = Guid.NewGuid().ToString(),
                UserCode = bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "报事统计表口派",
                MessageInfo = "初始化报表",
                SqlEx = "",
                Amount = 100,//百分之百
                Curr = 0,//当前进度
            };

            System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(bp.LoginSQLConnStr);

            // Both branches return "true". Failures show up as exceptions, not as another return
            // value.
            string rtn = "true";
            string sql = "SELECT  * FROM Tb_Task WHERE UserCode='" + tsk.UserCode.ToString() + "' AND TaskName='" + tsk.TaskName.ToString() + "'";
            DataTable dt_tsk = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr).Query(sql).Tables[0];
            // On a first run a new row is inserted. Otherwise the existing row is reloaded by Id
            // and Curr, IsComplete and MessageInfo are reset. Without the reset, a poll would
            // still see the previous run's Curr of 100.
            if (dt_tsk.Rows.Count == 0) {
                DapperExtensions.DapperExtensions.Insert(conn, tsk);
                rtn = "true";
            } else {
                string selSql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                ELBELIA.Model.Task.Tb_Task oldTask = conn.Query<ELBELIA.Model.Task.Tb_Task>(selSql, new { Id = dt_tsk.Rows[0]["Id"].ToString() }).SingleOrDefault();
                oldTask.Curr = 0;
                oldTask.IsComplete = 0;
                oldTask.MessageInfo = "初始化报表";
                DapperExtensions.DapperExtensions.Update(conn, oldTask);
            }

            // The job is queued only after the task row is reset, so the new run's progress is not
            // overwritten by the reset.
            ExecuteStat(Data);
            return rtn;
        }

        /// <summary>
        /// Each filter is optional. A missing column or an empty value keeps the default.
        /// </summary>
        private void ExecuteStat(DataTable Data) {
            DataRow edr = Data.Rows[0];
            // Any value other than empty, for example "1", replaces the default "0" as it stands.
            string SelClass = "0";  //1.表示日常类别  0或2.表示重点类别
            if (edr.Table.Columns.Contains("SelClass")
                && !string.IsNullOrEmpty(edr["SelClass"].ToString())) {
                SelClass = edr["SelClass"].ToString();
            }

            string IncidentSource = ""; //  报事来源
            if (edr.Table.Columns.Contains("IncidentSource")
                && !string.IsNullOrEmpty(edr["IncidentSource"].ToString())) {
                IncidentSource = edr["IncidentSource"].ToString();
            }

            string IncidentPlace = ""; //  报事地点
            if (edr.Table.Columns.Contains("IncidentPlace")
                && !string.IsNullOrEmpty(edr["IncidentPlace"].ToString())) {
                IncidentPlace = edr["IncidentPlace"].ToString();
            }

            string Duty = ""; //维修性质
            if (edr.Table.Columns.Contains("Duty")
                && !string.IsNullOrEmpty(edr["Duty"].ToString())) {
                Duty = edr["Duty"].ToString();
            }


            string CorpTypeID = ""; //券商类别
            if (edr.Table.Columns.Contains("CorpTypeID")
                && !string.IsNullOrEmpty(edr["CorpTypeID"].ToString())) {
                CorpTypeID = edr["CorpTypeID"].ToString();
            }

            string IsTousu = ""; //是否投诉
            if (edr.Table.Columns.Contains("IsTousu")
                && !string.IsNullOrEmpty(edr["IsTousu"].ToString())) {
                IsTousu = edr["IsTousu"].ToString();
            }

            string BeginIncidentDate = ""; //  问题最早反映日期
            if (edr.Table.Columns.Contains("BeginIncidentDate")
                && !string.IsNullOrEmpty(edr["BeginIncidentDate"].ToString())) {
                BeginIncidentDate = edr["BeginIncidentDate"].ToString();
            }
            // An unset lower bound becomes a date far in the past, and an unset upper bound one
            // far ahead, so the range does not narrow the result.
            if (BeginIncidentDate == "") {
                BeginIncidentDate = "2000-1-1 0:00:00";
            }

            string EndIncidentDate = ""; //  问题最晚反映日期
            if (edr.Table.Columns.Contains("EndIncidentDate")
                && !string.IsNullOrEmpty(edr["EndIncidentDate"].ToString())) {
                EndIncidentDate = edr["EndIncidentDate"].ToString();
            }
            if (EndIncidentDate == "") {
                EndIncidentDate = "2049-12-31 0:00:00";
            }


            string BeginReserveDate = ""; //  预约时间段 最早
            if (edr.Table.Columns.Contains("BeginReserveDate")
                && !string.IsNullOrEmpty(edr["BeginReserveDate"].ToString())) {
                BeginReserveDate = edr["BeginReserveDate"].ToString();
            }
            if (BeginReserveDate == "") {
                BeginReserveDate = "2000-1-1 0:00:00";
            }

            string EndReserveDate = ""; //  预约时间段 最晚
            if (edr.Table.Columns.Contains("EndReserveDate")
                && !string.IsNullOrEmpty(edr["EndReserveDate"].ToString())) {
                EndReserveDate = edr["EndReserveDate"].ToString();
            }
            if (EndReserveDate == "") {
                EndReserveDate = "2049-12-31 0:00:00";
            }


            string BeginMainEndDate = ""; //   维修时间 最早
            if (edr.Table.Columns.Contains("BeginMainEndDate")
                && !string.IsNullOrEmpty(edr["BeginMainEndDate"].ToString())) {
                BeginMainEndDate = edr["BeginMainEndDate"].ToString();
            }
            if (BeginMainEndDate == "") {
                BeginMainEndDate = "2000-1-1 0:00:00";
            }

            string EndMainEndDate = ""; //   维修时间 最晚
            if (edr.Table.Columns.Contains("EndMainEndDate")
                && !string.IsNullOrEmpty(edr["EndMainEndDate"].ToString())) {
                EndMainEndDate = edr["EndMainEndDate"].ToString();
            }
            if (EndMainEndDate == "") {
                EndMainEndDate = "2049-12-31 0:00:00";
            }

            // There are three cases. With no CommIDs column, Bp.LoginCommID is used. With a column
            // holding "" or "0", CommID stays empty. Any other value is passed as it stands.
            string CommID = "";
            if (edr.Table.Columns.Contains("CommIDs")) {
                if (!string.IsNullOrEmpty(edr["CommIDs"].ToString()) && edr["CommIDs"].ToString() != "0") {
                    CommID = edr["CommIDs"].ToString();
                }
            } else {
                CommID = Bp.LoginCommID.ToString();
            }

            using (System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr)) {
                // The statement text is only built here, not run. Each filter value passes through
                // EscapeSql before it is placed between single quotes.
                string SqlEx = "exec Proc_HSPR_JHNewIncidentReport2_Static " +
                    "  @CommIDs='" + EscapeSql(CommID) + "'" +
                    ",@DrClass='" + EscapeSql(SelClass) + "' " +
                    ",@IncidentSource = '" + EscapeSql(IncidentSource) + "' " +
                    ",@IncidentPlace = '" + EscapeSql(IncidentPlace) + "' " +
                    ",@Duty = '" + EscapeSql(Duty) + "' " +
                    ",  @CorpTypeID = '" + EscapeSql(CorpTypeID) + "' " +
                    ", @IsTousu = '" + EscapeSql(IsTousu) + "' " +
                    ", @BeginIncidentDate = '" + EscapeSql(BeginIncidentDate) + "' " +
                    ",@EndIncidentDate = '" + EscapeSql(EndIncidentDate) + "' " +
                    ", @BeginReserveDate = '" + EscapeSql(BeginReserveDate) + "' " +
                    ", @EndReserveDate = '" + EscapeSql(EndReserveDate) + "' " +
                    ", @BeginMainEndDate = '" + EscapeSql(BeginMainEndDate) + "' " +
                    ", @EndMainEndDate = '" + EscapeSql(EndMainEndDate) + "' " +
                    ",@UserCode = '" + Bp.LoginUserCode + "' ";

                //执行在对应的服务器上
                var p = new Dapper.DynamicParameters();
                // Proc_Job_Begin receives the statement as @ExecuteSQL, plus the corp, user,
                // report name and the database name that AppGlobal.GetDBName maps from the corp
                // ID.
                p.Add("@CorpID", Bp.LoginCorpID);
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "报事统计表口派");
                p.Add("@ExecuteSQL", SqlEx);
                p.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));

                // Execute waits up to 720 seconds for Proc_Job_Begin to return.
                Dapper.SqlMapper.Execute(conn, "Proc_Job_Begin", p, commandTimeout: 720, commandType: CommandType.StoredProcedure);
            }
        }

        /// <summary>
        /// Each single quote is doubled so the value stays inside a T-SQL string literal; for
        /// example O'Neil becomes O''Neil. Null becomes "".
        /// </summary>
        private static string EscapeSql(string value) {
            return value == null ? "" : value.Replace("'", "''");
        }


        /// <summary>
        /// 试图从Sql数据库中加载
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadCorpData(DataTable Data) {
            // The "page" and "rows" columns are required. If a column is missing or its value is
            // not an integer, it throws before any query runs.
            DataRow edr = Data.Rows[0];
            int pageCount;
            int recordCount;

            // Rows are limited to the current user, the same user the background job ran for.
            string where = " and usercode='" + Bp.LoginUserCode + "'";

            // Rows are sorted by Organcode then Commid, with IID as the key column. The page count
            // and record count come back through the out arguments.
            DataSet LoadDs = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount
                               , where
                               , Convert.ToInt32(edr["page"]), Convert.ToInt32(edr["rows"].ToString()), "Organcode,Commid ", 0, "Tb_HSPR_JHNewIncidentReport2", "IID");

            // The page is returned in the JSON shape an EasyUI grid expects.
            string result = JSONHelper.ToEasyUiGrid(LoadDs);

            return result;
        }

    }
}
