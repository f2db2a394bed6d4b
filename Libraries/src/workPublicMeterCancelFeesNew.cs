/*
 * Starts and polls a database-side job that cancels public-meter share fees. Operate dispatches to
 * StartTask and TakeProgress. StartTask creates or resets the current user's Tb_Task row for this
 * task name, then hands a filter built from the request row to Proc_Job_Begin. TakeProgress
 * returns that task row as JSON and calls Proc_Job_End once its Curr reaches 100. The task name,
 * report name and job-name suffix all use the same text, which is how the start and poll calls
 * refer to the same job.
 */
using Dapper;
using ELBELIA.DBUtility;
using ELBELIA.Model.Task;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Libraries
{
    /// <summary>
    /// 批量撤销公区表分摊费用new
    /// </summary>
    public class WorkPublicMeterCancelFeesNew : PubInfo
    {
        #region IBLL必要方法
        /// <summary>
        /// 预处理
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            // Any other OpType returns the empty string. An empty Data table throws at the
            // first-row access below, before any dispatch.
            string result = "";
            EasyUiTree EUT = new EasyUiTree();
            DataSet DS = new DataSet();

            DataRow InsDr = Data.Rows[0];
            StringBuilder SB = new StringBuilder();

            switch (OpType)
            {
                case "StartTask":
                    result = StartTask(Data);
                    break;
                case "TakeProgress":
                    result = TakeProgress(Data);
                    break;


            }
            return result;
        }
        #endregion

        #region 获取进度条
        /// <summary>
        /// 获取进度
        /// </summary>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow InsDr = Data.Rows[0];
            // Only UserCode and TaskName from this object feed the query; the new Id and start
            // date are not stored.
            Tb_Task task = new Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = Bp.LoginUserCode.ToString();
            task.StartDate = DateTime.Now;
            task.TaskName = "撤销公区表分摊费用";
            DataTable dt = new DataTable();
            using (IDbConnection queryConn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                dt.Load(SqlMapper.ExecuteReader(queryConn, "SELECT  * FROM Tb_Task WHERE UserCode=@UserCode AND TaskName=@TaskName", new { UserCode = task.UserCode.ToString(), TaskName = task.TaskName.ToString() }));
            }
            if (dt.Rows.Count > 0)
            {
                // Only the first matching row is checked. Because the row is returned unchanged,
                // every poll that sees Curr at 100 calls Proc_Job_End again.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        // The job name joins the corp ID, user code and task text with
                        // underscores, e.g. C01_U01_撤销公区表分摊费用.
                        string jobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_撤销公区表分摊费用";
                        DynamicParameters endParams = new DynamicParameters();
                        endParams.Add("@UserCode", Bp.LoginUserCode);
                        endParams.Add("@JobName", jobName);
                        // Runs the stored procedure with a 120-second command timeout.
                        SqlMapper.Execute(conn, "Proc_Job_End", endParams, null, 120, CommandType.StoredProcedure);
                    }
                }

            }
            // The task row is returned as JSON whether or not a job was ended, giving the caller
            // the current task columns.
            return JSONHelper.FromDataTable(dt);
        }
        #endregion

        #region 开始生成task数据
        /// <summary>
        /// 开始生成task数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            BasePage Bp = new BasePage();
            DataRow InsDr = Data.Rows[0];
            Tb_Task task = new Tb_Task();
            task.Id = System.Guid.NewGuid().ToString();
            task.UserCode = Bp.LoginUserCode.ToString();
            task.StartDate = System.DateTime.Now;
            task.TaskName = "撤销公区表分摊费用";
            task.MessageInfo = "初始化费用";
            task.SqlEx = "";
            // Amount 100 with Curr 0 sets the scale that TakeProgress compares Curr against.
            task.Amount = 100;
            task.Curr = 0;
            System.Data.IDbConnection myConn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr);
            // aff is "true" on both branches, so StartTask returns "true" unless an exception
            // escapes.
            string aff = "true";
            DataTable dt = new DataTable();
            dt.Load(SqlMapper.ExecuteReader(myConn, "SELECT  * FROM Tb_Task WHERE UserCode=@UserCode AND TaskName=@TaskName", new { UserCode = task.UserCode.ToString(), TaskName = task.TaskName.ToString() }));
            // There is one task row per user and task name: the first run inserts it, and later
            // runs reuse it.
            if (!(dt.Rows.Count > 0))
            {
                DapperExtensions.DapperExtensions.Insert<Tb_Task>(myConn, task, null);
                aff = "true";
            }
            else
            {
                string sql = @"SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task item = Dapper.SqlMapper.Query<Tb_Task>(myConn, sql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                // Resetting Curr and IsComplete lets TakeProgress report the new run from zero
                // instead of the previous run's 100.
                item.Curr = 0;
                item.IsComplete = 0;
                item.MessageInfo = "初始化费用";
                DapperExtensions.DapperExtensions.Update<Tb_Task>(myConn, item, null);
            }
            // The job starts only after the task row has been inserted or reset, so the first poll
            // finds the fresh row.
            ExecuteStat(Data);//开始处理job
            return aff;
        }
        #endregion

        #region 处理job
        /// <summary>
        /// 处理job
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {
            DataRow InsDr = Data.Rows[0];
            string strUserCode = Bp.LoginUserCode;

            // The filter always restricts fees to the login community and to a positive PMeterID;
            // optional clauses are appended after it.
            string strSqlEx = "  and CommID = " + Bp.LoginCommID.ToString() + " and PMeterID > 0 ";
            string strRoomID = "";
            // Each optional filter is skipped when its column is absent or its value is an empty
            // string.
            if (Data.Columns.Contains("RoomID"))
            {
                strRoomID = InsDr["RoomID"].ToString();
            }

            if (strRoomID.ToString() != "")
            {
                // Values pass through AppGlobal.StrToLong and back to text, so only the converted
                // number is written into the SQL fragment.
                strSqlEx = strSqlEx + " And RoomID = " + AppGlobal.StrToLong(strRoomID.ToString()).ToString() + " ";
            }
            string strCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                strCustID = InsDr["CustID"].ToString();
            }

            if (strCustID.ToString() != "")
            {
                strSqlEx = strSqlEx + " And CustID = " + AppGlobal.StrToLong(strCustID.ToString()).ToString() + " ";
            }
            string strMeterID = "";
            if (Data.Columns.Contains("MeterID"))
            {
                strMeterID = InsDr["MeterID"].ToString();
            }

            if (strMeterID.ToString() != "")
            {
                strSqlEx = strSqlEx + " And PMeterID = " + AppGlobal.StrToLong(strMeterID.ToString()).ToString() + " ";
            }
            string strReportYear = "";
            if (Data.Columns.Contains("CreYear"))
            {
                strReportYear = InsDr["CreYear"].ToString();
            }
            string strReportMonth = "";
            if (Data.Columns.Contains("CreMonth"))
            {
                strReportMonth = InsDr["CreMonth"].ToString();
            }
            // Year and month filter FeesEndDate. Example: CommID 5, RoomID "1024" and CreMonth "3"
            // with no other inputs give " and CommID = 5 and PMeterID > 0  And RoomID = 1024  and
            // month(FeesEndDate) = 3 ".
            if (strReportYear.ToString() != "")
            {
                strSqlEx = strSqlEx + " and year(FeesEndDate) = " + AppGlobal.StrToLong(strReportYear.ToString()).ToString() + " ";
            }
            if (strReportMonth.ToString() != "")
            {
                strSqlEx = strSqlEx + " and month(FeesEndDate) = " + AppGlobal.StrToLong(strReportMonth.ToString()).ToString() + " ";
            }

            //启动job
            using (IDbConnection connection = new SqlConnection(Bp.LoginSQLConnStr))
            {
                DynamicParameters parameters = new DynamicParameters();

                // The filter is embedded in single quotes as the @SQLEx literal, and the built
                // fragment contains no quotes of its own. The user code has any quote doubled.
                string ExecuteSQL = "exec Proc_HSPR_PublicMeterCancelFees_Static_New @SQLEx='" + strSqlEx + "',@UserCode='" + (strUserCode ?? "").Replace("'", "''") + "'";

                parameters = new DynamicParameters();
                parameters.Add("@CorpID", Bp.LoginCorpID);
                parameters.Add("@UserCode", Bp.LoginUserCode);
                parameters.Add("@ReportName", "撤销公区表分摊费用");
                // The whole exec statement is passed as text to Proc_Job_Begin, together with the
                // database name looked up for the login corp.
                parameters.Add("@ExecuteSQL", ExecuteSQL);
                parameters.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                SqlMapper.Execute(connection, "Proc_Job_Begin", parameters, null, 120, CommandType.StoredProcedure);
            }
        }
        #endregion

    }
}
