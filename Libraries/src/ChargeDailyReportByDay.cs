/*
 * Runs the daily collection statistics as a background job and pages its per-user result table.
 * Operate builds a fresh instance around the request's first row and uses reflection to invoke the
 * public method whose name matches OpType, ignoring case. StartTask and LoadData read their inputs
 * from _row. StartTask resets or creates the user's Tb_Task row for TASK_NAME and hands an exec
 * statement to Proc_Job_Begin. TakeProgress reports that row and calls Proc_Job_End at Curr 100.
 * LoadData reads Tb_Stat_ChargeDailyReportByDay_ followed by the user code.
 */
using Common;
using Dapper;
using DapperExtensions;
using ELBELIA.DBUtility;
using ELBELIA.Model.Task;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;

namespace Libraries
{
    /// <summary>
    /// 收费日统计报表
    /// </summary>
    public class ChargeDailyReportByDay : PubInfo
    {
        const string TASK_NAME = "收费日统计报表_按日";
        /// <summary>
        /// Set only by the DataRow constructor and left null by the parameterless one. StartTask
        /// and LoadData therefore need an instance created through Operate.
        /// </summary>
        readonly DataRow _row = null;

        #region 构造函数

        public ChargeDailyReportByDay() { }

        public ChargeDailyReportByDay(DataRow dataRow)
        {
            _row = dataRow;
        }

        #endregion

        public override string Operate(string OpType, DataTable Attribute)
        {
            Type curType = GetType();
            // A new instance per call ties _row to this request. Attribute must hold at least one
            // row.
            object obj = Activator.CreateInstance(curType, Attribute.Rows[0]);

            // The lookup covers public instance methods, inherited ones included, and ignores
            // case, so "loaddata" finds LoadData. Methods are invoked with no arguments, which is
            // why they read _row instead. An exception escaping the method surfaces as
            // TargetInvocationException, and a non-string result comes back as null.
            MethodInfo method = curType.GetMethod(OpType, BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase);
            if (method == null) return DResult.Failed("方法不存在", null);

            return method.Invoke(obj, null) as string;
        }

        /// <summary>
        /// 开始统计
        /// </summary>
        /// <returns></returns>
        public string StartTask()
        {
            // Upserts the task row as the other report classes do, but also clears EndDate. Any
            // exception, including one from the job call, is returned through DResult.Failed
            // rather than thrown.
            try
            {
                var model = new Tb_Task()
                {
                    Id = Guid.NewGuid().ToString(),
                    UserCode = Bp.LoginUserCode.ToString(),
                    StartDate = DateTime.Now,
                    TaskName = TASK_NAME,
                    MessageInfo = "请稍后,正在准备统计.",
                    Amount = 100,      // 进度总数固定为 100
                    Curr = 0,     //进度为 0
                    IsDelete = 0,
                    IsComplete = 0
                };

                IDbConnection fmsConn = new SqlConnection(Bp.LoginSQLRpConnStr);
                DbHelperSQLP fmsDB = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
                string sql = $"SELECT * FROM Tb_Task WHERE UserCode='{model.UserCode}' AND TaskName='{model.TaskName}'";
                var dt = fmsDB.Query(sql).Tables[0];

                if (dt.Rows.Count <= 0)
                {
                    //不存在
                    fmsConn.Insert(model);
                }
                else
                {
                    //存在使用原有Id
                    string trySql = "SELECT * FROM [Tb_Task] A WHERE Id = @Id";
                    var newModel = fmsConn.Query<Tb_Task>(trySql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                    newModel.Curr = 0;
                    newModel.IsComplete = 0;
                    newModel.StartDate = DateTime.Now;
                    // Clearing EndDate leaves no finish time from the previous run on the reset
                    // row.
                    newModel.EndDate = null;
                    newModel.IsDelete = 0;
                    fmsConn.Update(newModel);
                }

                //执行
                ExecuteStat();

                return DResult.Success();
            }
            catch (Exception e)
            {
                return DResult.Failed(null, e);
            }
        }

        private void ExecuteStat()
        {
            // CommIds has its quotes doubled because it lands inside an N'...' literal. ChargeDate
            // is expected as year-month, since "-01" is appended to form the first day.
            string commIds = _row.GetCellValue("CommIds").Replace("'", "''");
            string date = _row.GetCellValue("ChargeDate");
            DateTime dt = AppGlobal.StrToDate(date + "-01");
            // begin is day 1 of that month and end is AppGlobal.CheckDate for day 31. Their time
            // parts come from the literal text in the format strings, not from the DateTime.
            string begin = AppGlobal.CheckDate(dt.Year, dt.Month, 1).ToString("yyyy-MM-dd 00:00:00");
            string end = AppGlobal.CheckDate(dt.Year, dt.Month, 31).ToString("yyyy-MM-dd 23:59:59");

            using (IDbConnection fmsConn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                var param = new DynamicParameters();
                // This text is only passed to Proc_Job_Begin as @ExecuteSQL together with
                // TASK_NAME. Proc_Stat_ChargeDailyReportByDay is not executed by this method.
                string sql = $@"
                EXEC dbo.Proc_Stat_ChargeDailyReportByDay @CommIds = N'{commIds}',
                                                          @StartDate = N'{begin}',
                                                          @EndDate = N'{end}',
                                                          @OptUserCode = N'{Bp.LoginUserCode}'";

                param = new DynamicParameters();
                param.Add("@UserCode", Bp.LoginUserCode);
                param.Add("@ReportName", TASK_NAME);
                param.Add("@ExecuteSQL", sql);
                fmsConn.Execute("Proc_Job_Begin", param, null, 120, CommandType.StoredProcedure);
            }
        }

        /// <summary>
        /// 任务进度
        /// </summary>
        /// <returns></returns>
        public string TakeProgress()
        {
            // Returns the first matching task row's data through DResult.Success. When Curr is
            // 100, it first calls Proc_Job_End for job LoginUserCode + "_" + TASK_NAME. No
            // matching row yields DResult.Failed with 查询失败 rather than an empty success.
            try
            {
                var model = new Tb_Task()
                {
                    Id = Guid.NewGuid().ToString(),
                    UserCode = Bp.LoginUserCode.ToString(),
                    StartDate = DateTime.Now,
                    TaskName = TASK_NAME
                };

                DbHelperSQLP fmsDB = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
                string sql = $"SELECT  * FROM Tb_Task WHERE UserCode='{model.UserCode.ToString()}' AND TaskName='{model.TaskName}'";
                var dt = fmsDB.Query(sql).Tables[0];

                if (dt != null && dt.Rows.Count > 0)
                {
                    if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                    {
                        using (IDbConnection DbCon = new SqlConnection(Bp.LoginSQLRpConnStr))
                        {
                            string strJobName = Bp.LoginUserCode + $"_{TASK_NAME}";

                            DynamicParameters param = new DynamicParameters();
                            param.Add("@UserCode", Bp.LoginUserCode);
                            param.Add("@JobName", strJobName);

                            DbCon.Execute("Proc_Job_End", param, null, 120, CommandType.StoredProcedure);
                        }
                    }

                    return DResult.Success(dt);
                }

                return DResult.Failed("查询失败", null);
            }
            catch (Exception e)
            {
                return DResult.Failed(null, e);
            }
        }

        /// <summary>
        /// Returns a DResult page of the caller's own result table. If that table does not exist
        /// yet, it returns a zero count with an empty DataTable.
        /// </summary>
        public string LoadData()
        {
            string tableName = "Tb_Stat_ChargeDailyReportByDay_" + Bp.LoginUserCode;

            using (SqlConnection fmsConn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                // OBJECT_ID with type 'U' gives NULL unless a user table of that name exists, and
                // ISNULL turns that into 0.
                if (fmsConn.ExecuteScalar<int>($"SELECT ISNULL(OBJECT_ID('{tableName}', 'U'), 0)") == 0)
                    return DResult.Success(0, new DataTable());
            }
            int page = _row.GetCellValue<int>("page", 1);
            int rows = _row.GetCellValue<int>("rows", 50);
            string where = string.Empty;
            // IsFirstLoad falls back to 1, and the always-false filter " AND 1 < 1 " then makes
            // that load return no rows. A caller must send IsFirstLoad 0 to see data. page and
            // rows fall back to 1 and 50.
            if (_row.GetCellValue<int>("IsFirstLoad", 1) == 1)
                where = " AND 1 < 1 ";

            // Rows are sorted by Id, which is also the key column. The RecordCount filled by
            // GetList is returned as the total.
            var dTable = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out int PageCount, out int RecordCount,
                where, page, rows, "Id", 0,
                tableName, "Id");

            return DResult.Success(RecordCount, dTable.Tables[0]);
        }
    }
}
