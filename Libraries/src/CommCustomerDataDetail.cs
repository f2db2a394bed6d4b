/*
 * Runs a customer data statistics job for the login user, reports its progress and pages its
 * per-user result table, dispatching requests by reflection. Operate builds a fresh instance
 * holding the request's first row and invokes the public method whose name matches OpType.
 * StartTask creates or resets the Tb_Task progress row, then ExecuteStat queues the statistics
 * statement through Proc_Job_Begin. TakeProgress reads that row and calls Proc_Job_End at Curr
 * 100. LoadData pages a table whose name ends in the login user code. StartTask and TakeProgress
 * catch exceptions and return them through DResult.Failed.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using Common;
using Dapper;
using DapperExtensions;
using ELBELIA.DBUtility;
using ELBELIA.Model.Task;

namespace Libraries
{
    public class CommCustomerDataDetail : PubInfo
    {
        /// <summary>
        /// TakeProgress spells out the same text in its job name, so a change here also needs that
        /// literal changed.
        /// </summary>
        private const string TASK_NAME = "项目客户数据明细表_新";
        /// <summary>
        /// Null when the parameterless constructor is used. ExecuteStat and LoadData read it, so
        /// they need an instance built with a DataRow, as Operate does.
        /// </summary>
        private readonly DataRow _row = null;
        public CommCustomerDataDetail() { }
        public CommCustomerDataDetail(DataRow dataRow)
        {
            _row = dataRow;
        }

        public override string Operate(string OpType, DataTable Attribute)
        {
            Type type = GetType();
            // A new instance is made per call, holding Attribute.Rows[0]. An empty Attribute
            // throws before dispatch.
            object obj = Activator.CreateInstance(type, Attribute.Rows[0]);
            // Matches public instance methods case-insensitively, so loaddata reaches LoadData.
            // Invoke passes no arguments, so a target with parameters throws
            // TargetParameterCountException.
            MethodInfo method = type.GetMethod(OpType, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public);

            if (method == null) return DResult.Failed("方法不存在");
            return (string)method.Invoke(obj, new object[] { });
        }
        /// <summary>
        /// 开始任务
        /// </summary>
        /// <returns></returns>
        public string StartTask()
        {
            try
            {
                Tb_Task _task = new Tb_Task()
                {
                    Id = Guid.NewGuid().ToString(),
                    UserCode = Bp.LoginUserCode.ToString(),
                    StartDate = DateTime.Now,
                    TaskName = TASK_NAME,
                    MessageInfo = "请稍后,正在准备统计.",
                    Amount = 100,
                    Curr = 0,
                    IsDelete = 0,
                    IsComplete = 0,
                };

                IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr);
                DbHelperSQLP sqlHelper = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
                // Only the first row for this user and task name is used.
                DataTable dt_Task = sqlHelper.Query($"SELECT * FROM Tb_Task WHERE UserCode='{_task.UserCode.Replace("'", "''")}' AND TaskName='{_task.TaskName}'").Tables[0];
                if (dt_Task.Rows.Count <= 0)
                {
                    conn.Insert(_task);
                }
                else
                {
                    string taskSql = "SELECT * FROM [Tb_Task] A WHERE Id = @Id";
                    Tb_Task tempTask = conn.Query<Tb_Task>(taskSql, new { Id = dt_Task.Rows[0]["Id"].ToString() }).SingleOrDefault();

                    // Zeroing Curr and IsComplete and clearing EndDate stop TakeProgress from
                    // reading the earlier run as finished.
                    tempTask.Curr = 0;
                    tempTask.IsComplete = 0;
                    tempTask.StartDate = DateTime.Now; //如果重新统计，在这把开始时间进行重置。
                    tempTask.EndDate = null;
                    tempTask.IsDelete = 0; //如果进度任务还在，说明可能是删除后（前台删除，后台无法删除）数据库查询进度表存在，再次添加统计时，该字段为删除状态，需重置。

                    conn.Update(tempTask);
                }

                // Queued only after the progress row is in place, so polling already finds it at
                // 0.
                ExecuteStat();

                return DResult.Success();
            }
            catch (Exception ex)
            {
                return DResult.Failed(null, ex);
            }
        }

        private void ExecuteStat()
        {
            // Leading and trailing commas are trimmed, so ,12,15, becomes 12,15. A null value
            // makes the interpolation below write an empty N'' literal.
            string ids = _row.GetCellValue("CommIds")?.Trim(',');//将 DataTable 对象所对应的 传过来的参数  赋值给 string 类型

            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {

                DynamicParameters dp = new DynamicParameters();
                // Values are embedded as N-prefixed Unicode literals with single quotes doubled,
                // because this text is stored and run by the job.
                string sqlStr = $@"
                EXEC dbo.Proc_HSPR_CommCustomerDataDetail_Statis @CommIds = N'{ids?.Replace("'", "''")}',
                                                                 @OptUserCode = N'{Bp.LoginUserCode?.Replace("'", "''")}'";


                dp.Add("@UserCode", Bp.LoginUserCode);
                dp.Add("@ReportName", TASK_NAME);
                dp.Add("@ExecuteSQL", sqlStr);

                conn.Execute("Proc_Job_Begin", dp, null, 120, CommandType.StoredProcedure);
            }
        }

        /// <summary>
        /// 查询进度
        /// </summary>
        /// <returns></returns>
        public string TakeProgress()
        {
            try
            {
                Tb_Task _task = new Tb_Task();
                _task.Id = Guid.NewGuid().ToString();
                _task.UserCode = Bp.LoginUserCode.ToString();
                _task.StartDate = DateTime.Now;
                _task.TaskName = TASK_NAME;

                DbHelperSQLP sqlHelper = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
                DataTable dt_Task = sqlHelper.Query($"SELECT  * FROM Tb_Task WHERE UserCode='{_task.UserCode.Replace("'", "''")}' AND TaskName='{_task.TaskName}'").Tables[0];
                if (dt_Task != null && dt_Task.Rows.Count > 0)
                {
                    // Curr 100 marks the job finished, and Proc_Job_End is called on each poll
                    // that sees it.
                    if (AppGlobal.StrToInt(dt_Task.Rows[0]["Curr"].ToString()) == 100)
                    {
                        using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                        {
                            string jobName = Bp.LoginUserCode + "_项目客户数据明细表_新";
                            DynamicParameters _dp = new DynamicParameters();
                            _dp.Add("@UserCode", Bp.LoginUserCode);
                            _dp.Add("@JobName", jobName);
                            conn.Execute("Proc_Job_End", _dp, null, 120, CommandType.StoredProcedure);
                        }
                    }

                    // The row is returned whether or not the job is finished, and the caller reads
                    // Curr from it.
                    return DResult.Success(dt_Task);
                }

                // No task row yet counts as a failure, not an empty success.
                return DResult.Failed("查询失败");
            }
            catch (Exception ex)
            {
                return DResult.Failed(null, ex);
            }
        }

        public string LoadData()
        {
            string connStr = Bp.LoginSQLRpConnStr;
            string tableName = $"Tb_Stat_CommCustomerDataDetail_{Bp.LoginUserCode}";
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                // OBJECT_ID with type U yields null when no user table has that name, and ISNULL
                // turns that into 0.
                int obj = conn.ExecuteScalar<int>($"SELECT ISNULL(OBJECT_ID('{tableName.Replace("'", "''")}', 'U'), 0)"); //如果表不存在，则返回空。
                // Before any run the result table does not exist, so an empty page with total 0 is
                // returned instead of a query error.
                if (obj == 0) return DResult.Success(0, new DataTable());
            }

            // Defaults to page 1 with 50 rows when the request omits them.
            int page = _row.GetCellValue("page", 1);
            int rows = _row.GetCellValue("rows", 50);

            string strWhere = string.Empty;
            // IsFirstLoad defaults to 1, and 1 < 1 is never true, so the first load returns an
            // empty page until the caller sends another value.
            if (_row.GetCellValue("IsFirstLoad", 1) == 1) strWhere = " AND 1 < 1 ";

            DataSet ds = BaseGetData.GetList(connStr, out int pageCount, out int TotalSize, strWhere, page, rows
                , "OrganCode, CommID, RoomID, CustID, HoldID, Id", 0, tableName, "Id");

            // The total comes from the TotalSize out value of GetList.
            return DResult.Success(TotalSize, ds.Tables[0]);
        }
    }
}
