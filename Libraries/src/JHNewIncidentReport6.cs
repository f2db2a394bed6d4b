/*
 * Runs a one-year, month-by-month incident statistics report as a background job, in the same
 * start, poll and load pattern as the other report. CorpIncidentStaticMonthHappStartTask creates
 * or resets the user's Tb_Task row and then calls ExecuteStatMonthHapp. That method turns the
 * request row into an exec of Proc_HSPR_IncidentMonthHappCorpNewStatistics_Static_NEW and queues
 * it through Proc_Job_Begin. The progress method re-reads the task row and calls Proc_Job_End at
 * Curr 100. The load method reads the user's results through VelneRo. Every path reads
 * Data.Rows[0], so Data must hold at least one row.
 */
using Dapper;
using System;
using System.Data;
using System.Linq;
using System.Text;
using BusinessRule;

namespace Libraries {
    public class JHNewIncidentReport6 : PubInfo {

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
                case "CorpIncidentStaticMonthHappLoadData":       //加载报事按月汇总发生量统计
                    result = CorpIncidentStaticMonthHappLoadData(Data);
                    break;
                case "CorpIncidentStaticMonthHappStartTask":      //报事按月汇总发生量统计
                    result = CorpIncidentStaticMonthHappStartTask(Data);
                    break;
                case "CorpIncidentStaticMonthHappTakeProgress"://推送前台
                    result = CorpIncidentStaticMonthHappTakeProgress(Data);       //报事按月汇总发生量统计_新
                    break;
            }
            return result;
        }

        #region 报事按月汇总发生量统计——加载数据
        private string CorpIncidentStaticMonthHappLoadData(DataTable Data) {
            DataRow edr = Data.Rows[0];
            // The filter limits results to the current user's rows.
            string sql = " AND UserCode='" + Bp.LoginUserCode.ToString() + "' ";

            string hiIsSQLData = "";
            if (edr.Table.Columns.Contains("hiIsSQLData")) {
                hiIsSQLData = edr["hiIsSQLData"].ToString();
            }

            // An hiIsSQLData value of "-1" adds a condition that is always false, so the grid
            // comes back with its columns but no rows.
            if (hiIsSQLData == "-1") {
                sql += " AND 1<0";
            }

            // The same filter text is stored in Bp.LoginExcelSQL before the query runs.
            Bp.LoginExcelSQL = sql;
            VelneRo velneRo = new VelneRo(Bp.LoginSQLConnStr);
            DataTable schoolPagedData = velneRo.HSPR_IncidentMonthHappCorpNewStatistics_Filter_NEW(sql);

            // The rows are returned in the JSON shape an EasyUI grid expects.
            return JSONHelper.DataTableToEasyUiJson(schoolPagedData);
        }
        #endregion

        #region 报事按月汇总发生量统计——启动任务 ,立即返回(记录任务信息 执行SQL）
        private string CorpIncidentStaticMonthHappStartTask(DataTable Data) {
            BasePage bp = new BasePage();
            DataRow edr = Data.Rows[0];

            // Amount 100 with Curr 0 makes progress a percentage. The progress method treats Curr
            // 100 as done.
            ELBELIA.Model.Task.Tb_Task tsk = new ELBELIA.Model.Task.Tb_Task();
            tsk.Id = Guid.NewGuid().ToString();
            tsk.UserCode = bp.LoginUserCode.ToString();
            tsk.StartDate = DateTime.Now;
            tsk.TaskName = "报事按月汇总发生量统计_新";
            tsk.MessageInfo = "初始化报表";
            tsk.SqlEx = "";
            tsk.Amount = 100;//百分之百
            tsk.Curr = 0;//当前进度

            System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(bp.LoginSQLConnStr);

            string rtn = "true";
            string sql = "SELECT  * FROM Tb_Task WHERE UserCode='" + tsk.UserCode.ToString() + "' AND TaskName='" + tsk.TaskName.ToString() + "'";
            DataTable dt_tsk = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr).Query(sql).Tables[0];
            // On a first run a new row is inserted. Otherwise the existing row is reset to Curr 0
            // and IsComplete 0, so a poll does not see the last run's 100. The return value is
            // "true" either way.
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

            // The job is queued only after the task row is reset.
            ExecuteStatMonthHapp(Data);
            return rtn;
        }
        #endregion


        private void ExecuteStatMonthHapp(DataTable Data) {
            DataRow edr = Data.Rows[0];

            string hiIsSQLData = "";
            if (edr.Table.Columns.Contains("hiIsSQLData")) {
                hiIsSQLData = edr["hiIsSQLData"].ToString();
            }

            string SelClass = "0";  //1.表示日常类别  0或2.表示重点类别
            if (edr.Table.Columns.Contains("SelClass")
                && !string.IsNullOrEmpty(edr["SelClass"].ToString())) {
                SelClass = edr["SelClass"].ToString();
            }

            string reasonString = string.Empty; //问题类别
            if (edr.Table.Columns.Contains("TypeCode")
                && !string.IsNullOrEmpty(edr["TypeCode"].ToString())) {
                // The last character of TypeCode is dropped; for example "01,02," becomes "01,02".
                // A one-character value becomes "".
                reasonString = edr["TypeCode"].ToString().Substring(0, edr["TypeCode"].ToString().Length - 1);
            }
            string sql = " AND UserCode = '" + Bp.LoginUserCode + "' ";

            // StartDate holds a year. The default "2000" gives the range "2000-01-01 00:00:00" to
            // "2000-12-31 23:59:59".
            string year = "2000";
            if (edr.Table.Columns.Contains("StartDate")
                && !string.IsNullOrEmpty(edr["StartDate"].ToString())) {
                year = edr["StartDate"].ToString();
            }

            string IncidentDate1 = year + "-01-01 00:00:00";
            string IncidentDate2 = year + "-12-31 23:59:59";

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

            #region 20151023新增条件 start
            string IsTousu = string.Empty;
            if (edr.Table.Columns.Contains("IsTousu")
                && !string.IsNullOrEmpty(edr["IsTousu"].ToString())) {

                // The value "全部" is turned into "", the same as a missing or empty value.
                // IncidentPlace below is handled the same way.
                if (edr["IsTousu"].ToString() == "全部") {
                    IsTousu = "";
                } else {
                    IsTousu = edr["IsTousu"].ToString();
                }
            }

            string IncidentPlace = string.Empty;
            if (edr.Table.Columns.Contains("IncidentPlace")
                && !string.IsNullOrEmpty(edr["IncidentPlace"].ToString())) {
                if (edr["IncidentPlace"].ToString() == "全部") {
                    IncidentPlace = "";
                } else {
                    IncidentPlace = edr["IncidentPlace"].ToString();
                }
            }
            #endregion 20151023新增条件 end


            using (System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr)) {

                // The dates pass through AppGlobal.StrToDate and ClassID through
                // AppGlobal.StrToInt before being quoted. The text fields pass through EscapeSql.
                string SqlEx = "exec Proc_HSPR_IncidentMonthHappCorpNewStatistics_Static_NEW " +
                " @CommIDs='" + EscapeSql(CommID) + "'" +
                ",@IncidentDate1='" + AppGlobal.StrToDate(IncidentDate1) + "'" +
                ",@IncidentDate2='" + AppGlobal.StrToDate(IncidentDate2) + "'" +
                ",@TypeCode='" + EscapeSql(reasonString) + "'" +
                ",@UserCode='" + Bp.LoginUserCode + "'" +
                ",@ClassID='" + AppGlobal.StrToInt(SelClass) + "'" +
                ",@IncidentPlace='" + EscapeSql(IncidentPlace) + "'" +
                ",@IsTousu='" + EscapeSql(IsTousu) + "' ";

                //执行在对应的服务器上
                var p = new Dapper.DynamicParameters();
                // Proc_Job_Begin receives the statement as @ExecuteSQL with the corp, user, report
                // name and the database name from AppGlobal.GetDBName. Execute waits up to 120
                // seconds.
                p.Add("@CorpID", Bp.LoginCorpID);
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "报事按月汇总发生量统计_新");
                p.Add("@ExecuteSQL", SqlEx);
                p.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));

                Dapper.SqlMapper.Execute(conn, "Proc_Job_Begin", p, commandTimeout: 120, commandType: CommandType.StoredProcedure);
            }
        }

        /// <summary>
        /// Each single quote is doubled so the value stays inside a T-SQL string literal. Null
        /// becomes "".
        /// </summary>
        private static string EscapeSql(string value) {
            return value == null ? "" : value.Replace("'", "''");
        }


        /// <summary>
        /// 取当前执行的进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string CorpIncidentStaticMonthHappTakeProgress(DataTable Data) {

            DataRow edr = Data.Rows[0];

            // Only UserCode and TaskName of this object are used, to build the lookup below. It is
            // never saved.
            ELBELIA.Model.Task.Tb_Task tsk = new ELBELIA.Model.Task.Tb_Task {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "报事按月汇总发生量统计_新",
            };

            string sql = "SELECT  * FROM Tb_Task WHERE UserCode='" + tsk.UserCode.ToString() + "' AND TaskName='" + tsk.TaskName.ToString() + "'";
            DataTable dt_tsk = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            if (dt_tsk.Rows.Count > 0) {
                // A Curr of 100 equals the Amount set at start, so the job is finished. Every poll
                // that sees it calls Proc_Job_End again.
                if (AppGlobal.StrToInt(dt_tsk.Rows[0]["Curr"].ToString()) == 100) {
                    using (System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr)) {
                        // For corp ID 12 and user code u01 the key is "12_u01_" followed by the
                        // task name.
                        string JobNoKey = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_报事按月汇总发生量统计_新";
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
    }
}
