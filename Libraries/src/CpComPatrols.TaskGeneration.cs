/*
 * Backs the quality-check task generation screens: each method takes one DataRow of request values
 * and returns a string, mostly grid JSON, a single value or an empty string. Generation runs as a
 * background job: StartTask creates or resets one Tb_Task progress row per user and task name,
 * ExecuteStat hands the generation procedure call to Proc_Job_Begin, and TakeProgress reads that
 * row and calls Proc_Job_End once Curr reaches 100. List methods build WHERE fragments that start
 * with " AND " from optional columns and page through views via BaseGetData.GetList. Per-community
 * work uses the connection string that bp.GetBurstConnection returns for the row's CommId with
 * "Read" or "Main".
 */
using Model;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using ELBELIA.DBUtility;
using Newtonsoft.Json;
using TWTools;
using System.Web;
using Dapper;
using DapperExtensions;
using ELBELIA.Model.Task;

namespace Libraries
{      
    public partial class CpComPatrols : PubInfo
    {

        #region    /* 品质核查生成任务 */


        #region  开启品质核查任务生成
        /// <summary>
        /// Prepares the progress row for this user's generation job and then launches the job, so a
        /// later TakeProgress call has a row to read. It returns "true" on both the insert path and
        /// the reset path.
        /// </summary>
        private string StartTask(DataRow Row)
        {
            // A local BasePage supplies the login user code and the login connection string for
            // this method.
            BasePage bp = new BasePage();

            // Amount 100 with Curr 0 sets up a 0 to 100 progress count, and TakeProgress treats
            // Curr = 100 as finished. The fresh Guid is only used if no row exists yet.
            ELBELIA.Model.Task.Tb_Task Model = new ELBELIA.Model.Task.Tb_Task
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "品质核查任务生成",
                MessageInfo = "初始化生成",
                SqlEx = "",
                Amount = 100,
                Curr = 0
            };

            // This connection is passed to the DapperExtensions Insert and Update calls and to the
            // Dapper query below; it is not wrapped in a using block here.
            IDbConnection conn = new SqlConnection(bp.LoginSQLConnStr);
            string result = "true";

            // The lookup keys on user code plus task name, so each user has at most one progress
            // row that this method creates, and repeated starts reuse it.
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + Model.UserCode.ToString() + "' AND TaskName='" + Model.TaskName.ToString() + "'").Tables[0];

            // No earlier row exists: the new model is inserted with Curr 0.
            if (dt.Rows.Count <= 0)
            {
                DapperExtensions.DapperExtensions.Insert(conn, Model);
                result = "true";
            }
            else
            {
                // The existing row is reloaded through Dapper by Id so that Update writes back a
                // full entity, not the partial DataTable row.
                string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                ELBELIA.Model.Task.Tb_Task oldModel = conn.Query<ELBELIA.Model.Task.Tb_Task>(sql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                // Resetting Curr and IsComplete before the job starts keeps TakeProgress from
                // seeing a stale 100 from an earlier run and ending the new job at once.
                oldModel.Curr = 0;
                oldModel.IsComplete = 0;
                oldModel.MessageInfo = "初始化生成";
                DapperExtensions.DapperExtensions.Update(conn, oldModel);
            }

            // The job starts only after the progress row exists or has been reset, so the first
            // poll sees Curr 0.
            ExecuteStat(Row);

            return result;
        }
        #endregion

        #region  执行存储过程任务
        /// <summary>
        /// 执行存储过程任务
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ExecuteStat(DataRow Row)
        {
            // The result string is returned as set here; the job outcome is reported through the
            // Tb_Task row, not through this return value.
            string result = "false";
            string PlanId = "";
            string BeginTime = "";
            string EndTime = "";
            string PlanIds = "";
            // Each filter is optional: a missing column or a blank value leaves the matching
            // parameter as an empty string inside the generated exec text.
            if (Row.Table.Columns.Contains("PlanId"))
            {
                if (Row["PlanId"].ToString().Trim() != "")
                {
                    PlanId = Row["PlanId"].ToString().Trim();
                }
            }
            // BeginTime is passed through as text without parsing.
            if (Row.Table.Columns.Contains("BeginTime"))
            {
                if (Row["BeginTime"].ToString() != "")
                {
                    BeginTime = Row["BeginTime"].ToString();
                }
            }
            // The end date is moved forward one day so the generation window takes in the whole
            // last day: an end of day D becomes midnight of D+1. DateTime.Parse throws on text it
            // cannot read.
            if (Row.Table.Columns.Contains("EndTime"))
            {
                if (Row["EndTime"].ToString() != "")
                {
                    DateTime dt = DateTime.Parse(Row["EndTime"].ToString());
                    dt = dt.AddDays(1);
                    // The shifted date is written back with the current culture's default DateTime
                    // format before it is placed in the exec text.
                    EndTime = dt.ToString();
                }
            }
            // PlanIds is a direct copy of the trimmed PlanId value, so the procedure receives
            // whatever list the caller placed in that column.
            PlanIds = PlanId;
            using (IDbConnection cn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                DynamicParameters parameter = new DynamicParameters();
                // The generation procedure is not run here; its full exec statement is built as
                // text with single quotes doubled in PlanIds and BeginTime, and handed to
                // Proc_Job_Begin as @ExecuteSQL.
                string str = "exec Proc_Tb_CP_PatrolPlanGeneration @PlanIds='" + PlanIds.Replace("'", "''") + "',@BeginTime='" + BeginTime.Replace("'", "''") + "',@EndTime='" + EndTime + "',@AddPId='" + bp.LoginUserCode + "',@TaskSource='手动生成'";
                parameter = new DynamicParameters();
                // The corp id, user code and report name sent here line up with the job name that
                // TakeProgress builds when it calls Proc_Job_End.
                parameter.Add("@CorpID", Bp.LoginCorpID);
                parameter.Add("@UserCode", Bp.LoginUserCode);
                parameter.Add("@ReportName", "品质核查任务生成");
                parameter.Add("@ExecuteSQL", str);
                // @DbName selects the database for this corp id through AppGlobal.GetDBName, so
                // the job runs against that corp's data.
                parameter.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                // Dapper's Execute with CommandType.StoredProcedure and a 120 second command
                // timeout; no transaction is used.
                cn.Execute("Proc_Job_Begin", parameter, null, 120, CommandType.StoredProcedure);
            }
            return result;
        }
        #endregion

        #region  //GeneratingTaskCount      //品质核查生成执行临时状态
        /// <summary>
        ///品质核查生成执行临时状态
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GeneratingTaskProduceCount(DataRow Row)
        {
            // Answers whether the user's last temporary generation left any problems: "true" means
            // none, "false" means at least one.
            string sql = "";
            string result = "true";
            IDbConnection conn = new SqlConnection(bp.LoginSQLConnStr);
            // Counts the user's Tb_Cp_TaskTempProblem rows whose ProblemType is not the normal
            // value, so rows marked normal never block the result.
            sql = "SELECT count(1) FROM Tb_Cp_TaskTempProblem where UserCode='" + bp.LoginUserCode + "' AND ProblemType<>'正常'";
            IDataReader reader = conn.ExecuteReader(sql);
            // The reader is loaded into a DataSet and disposed before the count is inspected.
            DataTable dt = reader.ToDataSet().Tables[0];
            reader.Dispose();
            reader.Close();

            // COUNT always yields one row, so Rows[0][0] exists; for example a count of 3 gives
            // "false" and a count of 0 keeps "true".
            if (dt.Rows[0][0].ToString() != "0")
            {
                result = "false";
            }

            return result;
        }
        #endregion

        #region  //获取任务生成进度      //GetTaskProgress
        /// <summary>
        ///获取任务生成进度  
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string TakeProgress(DataRow Row)
        {

            // Only UserCode and TaskName from this model are used, to find the same progress row
            // that StartTask writes; the Guid and StartDate are not read.
            ELBELIA.Model.Task.Tb_Task reModel = new ELBELIA.Model.Task.Tb_Task
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "品质核查任务生成"
            };
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + reModel.UserCode.ToString() + "' AND TaskName='" + reModel.TaskName.ToString() + "'").Tables[0];

            // With no row for this user, nothing is ended and an empty table is returned as JSON.
            if (dt.Rows.Count > 0)//存在
            {
                // Curr of 100 marks completion, and Proc_Job_End is called each time a poll sees
                // that value.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)//完成
                {
                    using (IDbConnection cn = new SqlConnection(Bp.LoginSQLConnStr))
                    {

                        // The job name joins corp id, user code and the same task name passed as
                        // @ReportName in ExecuteStat, separated by underscores.
                        string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_品质核查任务生成";
                        DynamicParameters parameter = new DynamicParameters();
                        parameter.Add("@UserCode", Bp.LoginUserCode);
                        parameter.Add("@JobName", JobName);
                        // Uses the same 120 second timeout and stored-procedure call style as the
                        // job start.
                        cn.Execute("Proc_Job_End", parameter, null, 120, CommandType.StoredProcedure);
                    }

                }
            }

            // The progress row is returned in every case so the caller can show Curr, Amount and
            // MessageInfo.
            return JSONHelper.FromDataTable(dt);
        }
        #endregion

        #region  //获取计划任务生成列表      //GetTaskProduceList
        /// <summary>
        ///  //获取计划任务生成列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskProduceList(DataRow Row)
        {
            int PageCount, Counts;
            // Soft-deleted rows are always left out; the date and name filters below are added
            // only when their columns are present and non-empty.
            string sqlStr = " AND ISNULL(IsDelete,0)=0 ";
            DateTime sDate = DateTime.Now;
            DateTime eDate = DateTime.Now;
            if (Row.Table.Columns.Contains("BeginTime"))
            {
                if (Row["BeginTime"].ToString() != "")
                {
                    // BeginTime and EndTime bound the list in opposite directions: rows must start
                    // on or after the given begin and end on or before the given end.
                    sqlStr = sqlStr + " AND  BeginTime  >= '" + Row["BeginTime"].ToString().Replace("'", "''") + "'";
                }
            }
            if (Row.Table.Columns.Contains("EndTime"))
            {
                if (Row["EndTime"].ToString() != "")
                {
                    sqlStr = sqlStr + " AND  EndTime  <= '" + Row["EndTime"].ToString().Replace("'", "''") + "'";
                }
            }

            if (Row.Table.Columns.Contains("AddUserName"))
            {
                if (!string.IsNullOrEmpty(Row["AddUserName"].ToString()))
                {
                    // The user name filter is a substring match, with single quotes doubled before
                    // it is placed in the LIKE pattern.
                    sqlStr = sqlStr + " AND AddUserName like '%" + Row["AddUserName"].ToString().Replace("'", "''") + "%'";
                }
            }

            // Pages View_Tb_Cp_TaskProduce, ordered on AddTimeBegin with TaskProduceId as key. The
            // page and rows columns must exist and hold integers, or Convert.ToInt32 throws.
            DataSet myDataSet = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts, sqlStr.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTimeBegin", 1, "View_Tb_Cp_TaskProduce", "TaskProduceId");

            string strReturn = JSONHelper.ToEasyUiGrid(myDataSet);
            return strReturn;
        }
        #endregion

        #region  //获取计划任务生成部门列表      //GetTaskProduceCommList
        /// <summary>
        /// //获取计划任务生成部门列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskProduceCommList(DataRow Row)
        {
            int PageCount, Counts;
            string sqlStr = "";

            // Without a TaskProduceId the filter stays empty, and the list covers every row in
            // View_Tb_CP_TaskProduce_Comm.
            if (Row.Table.Columns.Contains("TaskProduceId"))
            {
                if (Row["TaskProduceId"].ToString() != "")
                {
                    sqlStr = sqlStr + " AND TaskProduceId = '" + Row["TaskProduceId"].ToString().Replace("'", "''") + "'";
                }
            }
            // Reads through the login connection, not a per-community one, ordered and keyed on
            // CommId.
            DataSet myDataSet = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts, sqlStr.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CommId", 1, "View_Tb_CP_TaskProduce_Comm", "CommId");

            string strReturn = JSONHelper.ToEasyUiGrid(myDataSet);
            return strReturn;
        }
        #endregion

        #region  获取品质核查任务生成临时问题
        public string GetTaskTempProblem(DataRow Row)
        {
            int PageCount, Counts;
            // Limits the temporary problem list to rows for the current login user, the same rows
            // GeneratingTaskProduceCount counts.
            string sqlStr = " AND UserCode='" + bp.LoginUserCode + "'";

            // Ordered on ProblemType, keyed on ID.
            DataSet myDataSet = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts, sqlStr.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ProblemType", 1, "Tb_Cp_TaskTempProblem", "ID");

            string strReturn = JSONHelper.ToEasyUiGrid(myDataSet);
            return strReturn;
        }
        #endregion

        #region  //IsTaskProduceImplement 判断生成计划任务是否实施
        /// <summary>
        /// //判断生成计划任务是否实施
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string IsTaskProduceImplement(DataRow Row)
        {

            // The id goes in as a VarChar(36) parameter, not as text inside SQL.
            SqlParameter[] prams = {
                    new SqlParameter("@TaskProduceId", SqlDbType.VarChar, 36)                    
            };
            prams[0].Value = Row["TaskProduceId"].ToString().Trim();
            DbHelperSQLP drHelp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // The procedure runs on PubConstant.PrivateConnectionString, not the login connection.
            DataTable dt = drHelp.RunProcedure("Proc_Tb_CP_IsTaskProduceImplement", prams, "ds").Tables[0];

            // Returns the first cell of the first result set as text; an empty result set would
            // make Rows[0] throw.
            return dt.Rows[0][0].ToString();
        }
        #endregion

        #region  //DelTaskProduce  删除
        /// <summary>
        ///  //删除
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelTaskProduce(DataRow Row)
        {

            // Passes both the produce id and the login user code to the delete procedure, so the
            // procedure receives who performed the delete.
            SqlParameter[] prams = {
                    new SqlParameter("@TaskProduceId", SqlDbType.VarChar, 36) ,
            new SqlParameter("@UserCode", SqlDbType.VarChar, 36)                    
            };
            prams[0].Value = Row["TaskProduceId"].ToString().Trim();
            prams[1].Value = bp.LoginUserCode;
            DbHelperSQLP drHelp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // The procedure's result set is not read; the method always returns an empty string.
            drHelp.RunProcedure("Proc_Tb_CP_DeleteTaskProduce", prams, "ds");

            string dsstr = "";
            return dsstr;
        }
        #endregion

        #region  //GetPatrolPlanDetailsList  获取计划任务生成明细列表
        /// <summary>
        ///  //获取计划任务生成明细列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPatrolPlanDetailsList(DataRow Row)
        {
            int PageCount, Counts;
            string sqlStr = " AND ISNULL(IsDelete,0)=0 ";
            string sql = "";
            // Reads from the community's read connection chosen by CommId, so the row must carry a
            // CommId column.
            sql = bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Read");

            // Each pair names a row column and how BaseFun.ConvertSearchSql turns it into a
            // condition: "string=" and "string" go on text columns, "mindate" and "maxdate" serve
            // as the start and end bounds of a date range.
            string[,] Condition = {
                    {"TaskProduceId","string="},
                    {"CommId","string="},
                    {"TPCId","string="},
                    {"LevelId","string="},
                    {"TaskRoleName","string"},
                    {"TaskUserName","string"},
                    {"PlanName","string"},
                    {"FrequencyTitle","string="},
                    {"BeginTimeStart","mindate"},
                    {"BeginTimeEnd","maxdate"},
                    {"EndTimeStart","mindate"},
                    {"EndTimeEnd","maxdate"}
               };
            sqlStr += BaseFun.ConvertSearchSql(Row, Condition);

            // Sorted on level name, role code, frequency and begin time, with TaskId as key.
            DataSet myDataSet = BaseGetData.GetList(sql, out PageCount, out Counts, sqlStr.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "TaskLevelName,TaskRoleCode,FrequencyTitle,BeginTime", 0, "View_Tb_Cp_Task", "TaskId");
            string strReturn = JSONHelper.ToEasyUiGrid(myDataSet);
            return strReturn;
        }
        #endregion

        #region  //IsPlanImplement  判断计划任务是否已开始
        /// <summary>
        ///  //返回已开始任务的任务编号，逗号分隔
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string IsPlanImplement(DataRow Row)
        {
            string sql = "";
            string TaskNOs = "";
            string connStr = "";
            connStr = bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Read");
            IDbConnection conn = new SqlConnection(connStr);
            // CHARINDEX keeps tasks whose TaskId appears anywhere in the comma-joined @TaskIds
            // text, and DidBeginTime > '' keeps only tasks with a non-empty actual start time.
            sql = "SELECT TaskNO FROM Tb_Cp_Task WHERE CHARINDEX(TaskId,@TaskIds)>0 and DidBeginTime>''";
            IDataReader reader = conn.ExecuteReader(sql, new { TaskIds = Row["TaskId"].ToString() });
            DataTable dt = reader.ToDataSet().Tables[0];
            reader.Dispose();
            reader.Close();

            // Each task number gets a leading comma, then the first character is cut off: rows A
            // and B build ",A,B", which becomes "A,B". With no rows the result is an empty string.
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    TaskNOs = TaskNOs + "," + dt.Rows[i]["TaskNO"].ToString();
                }
                TaskNOs = TaskNOs.Substring(1, TaskNOs.Length - 1);
            }
            return TaskNOs;
        }
        #endregion

        #region  //DelTask  删除计划任务
        /// <summary>
        ///  //删除计划任务并扣减生成数量
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelTask(DataRow Row)
        {
            // TaskCount is the number of comma-separated ids passed in: "a,b,c" gives 3, whatever
            // number of rows the deletes actually remove.
            string[] TaskIds = AppGlobal.ChkStr(Row["TaskId"].ToString()).Split(',');
            string UpdateSql = "";
            string Sql = "";
            string sqlStr = "";
            int TaskCount = TaskIds.Length;
            sqlStr = bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Main");
            // Child rows in Tb_CP_TaskStandard and Tb_CP_TaskPoint are removed before the
            // Tb_CP_Task rows, all in one batch on the community's main connection.
            Sql = "DELETE FROM dbo.Tb_CP_TaskStandard WHERE CHARINDEX(TaskId,'" + Row["TaskId"].ToString().Replace("'", "''") + "')>0;" +
                  "DELETE FROM dbo.Tb_CP_TaskPoint WHERE CHARINDEX(TaskId,'" + Row["TaskId"].ToString().Replace("'", "''") + "')>0; " +
                  "DELETE FROM dbo.Tb_CP_Task WHERE CHARINDEX(TaskId,'" + Row["TaskId"].ToString().Replace("'", "''") + "')>0";
            new ELBELIA.DBUtility.DbHelperSQLP(sqlStr).Query(Sql);
            // Both the produce header and the per-community row have TaskNum lowered by TaskCount,
            // keeping their counts in step with the deleted tasks. These updates run on the login
            // connection, separate from the deletes.
            UpdateSql = string.Format("UPDATE dbo.Tb_CP_TaskProduce SET TaskNum=TaskNum-{0} WHERE TaskProduceId='{1}';UPDATE dbo.Tb_CP_TaskProduce_Comm SET TaskNum=TaskNum-{2} WHERE ID='{3}'", TaskCount, Row["TaskProduceId"].ToString().Replace("'", "''"), TaskCount, Row["TPCId"].ToString().Replace("'", "''"));
            new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr).Query(UpdateSql);
            return "";
        }
        #endregion


        #region //巡检计划维护

        #region  //获取巡检计划维护列表      //GetInspectionPlanMaintenance
        /// <summary>
        ///  //获取巡检计划维护列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetInspectionPlanMaintenance(DataRow Row)
        {
            string sql = "";
            sql = bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Read");
            // Soft-deleted tasks are always excluded; the remaining filters come from the
            // Condition table and the checks that follow.
            string sqlStr = " AND ISNULL(IsDelete,0)=0";

            string[,] Condition = {
                    {"CommId","string="},
                    {"TaskSource","string="},
                    {"TaskLevelId","string="},
                    {"TaskRoleName","string"},
                    {"TaskUserName","string"},
                    {"StartBeginTime","mindate"},
                    {"EndBeginTime","maxdate"},
                    {"StartEndTime","mindate"},
                    {"StartDidBeginTime","mindate"},
                    {"EndDidBeginTime","maxdate"},
                    {"StartDidEndTime","mindate"},
                    {"PlanState","int"},
                    {"PlanName","string"},
                    {"FrequencyTitle","string="},
                    {"IsClose","int"},
                    {"CloseReason","string="}
               };
            sqlStr += BaseFun.ConvertSearchSql(Row, Condition);


           
            // IsOverDue "1" keeps unfinished tasks whose EndTime has passed; any other non-empty
            // value keeps unfinished tasks not yet due. "Unfinished" here means DidEndTime is null
            // or empty.
            if (Row.Table.Columns.Contains("IsOverDue"))
            {
                if (!string.IsNullOrEmpty(Row["IsOverDue"].ToString()))
                {
                    if (Row["IsOverDue"].ToString() == "1")
                        sqlStr += " and EndTime < getdate() and isnull(DidEndTime,'')=''";
                    else
                        sqlStr += " and EndTime >= getdate() and isnull(DidEndTime,'')=''";
                }
            }
            // These two upper bounds on EndTime and DidEndTime are added here by hand rather than
            // through the Condition table.
            if (Row.Table.Columns.Contains("EndEndTime"))
            {
                if (!string.IsNullOrEmpty(Row["EndEndTime"].ToString()))
                {
                    sqlStr = sqlStr + " and EndTime <= '" + Row["EndEndTime"].ToString().Replace("'", "''") + "'";
                }
            }
            if (Row.Table.Columns.Contains("EndDidEndTime"))
            {
                if (!string.IsNullOrEmpty(Row["EndDidEndTime"].ToString()))
                {
                    sqlStr = sqlStr + " and DidEndTime <= '" + Row["EndDidEndTime"].ToString().Replace("'", "''") + "'";
                }
            }
            // The result of CanSeeTaskLevel limits rows to task levels whose id appears within
            // that returned text.
            string CanseetaskLevel = CanSeeTaskLevel();
            sqlStr = sqlStr + " and CHARINDEX(TaskLevelId,'" + CanseetaskLevel + "')>0";
            string TableName = "View_Tb_CP_TaskPlanMaintenance";
            DataSet myDataSet = new DataSet();
            // When no connection string is found for the CommId, an empty grid is returned without
            // running any query.
            if (!string.IsNullOrEmpty(sql))
                myDataSet = BaseGetData.GetList(sql, out PageCount, out Counts, sqlStr.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "TaskNO", 1, TableName, "TaskId");
            else
                return "{\"total\":0,\"rows\":[]}";
            string strReturn = JSONHelper.ToEasyUiGrid(myDataSet);
            return strReturn;
        }
        #endregion

        #region  //生成临时计划任务                //BuildTaskTemp
        public string BuildTaskTemp(DataRow Row)
        {
            string result = "";
            string Sql = "";
            // Generation runs on the community's main connection chosen by CommId.
            Sql = bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Main");
            string EndTime = "";
            if (Row.Table.Columns.Contains("EndTime"))
            {
                if (Row["EndTime"].ToString() != "")
                {
                    // As in ExecuteStat, the end date is pushed to midnight of the next day so the
                    // last day is included.
                    DateTime dt = DateTime.Parse(Row["EndTime"].ToString());
                    dt = dt.AddDays(1);
                    EndTime = dt.ToString();
                }
            }
            // Every column read here except EndTime must exist in the row, or the indexer throws.
            // The row's RoleCode, UserCode, RoleName and UserName feed the task assignee
            // parameters, while @AddPId takes the login user.
            SqlParameter[] prams = {
                    new SqlParameter("@PlanId", Row["PlanId"].ToString()),
                     new SqlParameter("@CommId", Row["CommId"].ToString()),
                    new SqlParameter("@ProduceBeginTime", Row["BeginTime"].ToString()) ,                    
                   new SqlParameter("@ProduceEndTime", EndTime),                   
                    new SqlParameter("@AddPId", Bp.LoginUserCode) ,
                    new SqlParameter("@WorkTime", Row["WorkTime"].ToString()),
                    new SqlParameter("@WorkWeek", Row["WorkWeek"].ToString()),
                    new SqlParameter("@WorkMonth", Row["WorkMonth"].ToString()),
                    new SqlParameter("@FrequencyTitle", Row["FrequencyTitle"].ToString()),
                    new SqlParameter("@TaskRoleCode", Row["RoleCode"].ToString()),
                    new SqlParameter("@TaskUserCode", Row["UserCode"].ToString()),
                    new SqlParameter("@TaskRoleName", Row["RoleName"].ToString()),
                    new SqlParameter("@TaskUserName", Row["UserName"].ToString())
            };
            DbHelperSQLP drHelp = new DbHelperSQLP(Sql);
            // The temporary generation procedure runs with named SqlParameters rather than SQL
            // text.
            DataTable resultTable = drHelp.RunProcedure("Proc_Tb_CP_StartPatrolPlanGeneration_Temp", prams, "ds").Tables[0];
            // Returns the first cell of the procedure's first result set.
            result = resultTable.Rows[0][0].ToString();
            return result;
        }

        #endregion

        #region  //SelInspectionPlanMaintenance查看巡检计划维护       
        /// <summary>
        ///  //查看巡检计划维护       
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SelInspectionPlanMaintenance(DataRow Row)
        {
            string sql = "";
            sql = bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Read");
            // Reads one task row by TaskId from the maintenance view on the community's read
            // connection.
            string Str = "select * from View_Tb_CP_TaskPlanMaintenance where TaskId='" + Row["TaskId"].ToString().Replace("'", "''") + "'";
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(sql).Query(Str).Tables[0];
            string dstr = JSONHelper.FromDataTable(dt);
            return dstr;
        }
        #endregion

        #region  //SaveInspectionPlanMaintenanceEdit    //修改
        /// <summary>
        ///  //修改
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveInspectionPlanMaintenanceEdit(DataRow Row)
        {
            string sql = "";
            sql = bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Main");
            // The new times and assignee fields are passed as-is, and the login user code goes in
            // as @UserCode for the edit procedure.
            SqlParameter[] prams = {
                    new SqlParameter("@TaskId", Row["TaskId"].ToString()) ,
                    new SqlParameter("@NewBeginTime", Row["NewBeginTime"].ToString()) ,
                    new SqlParameter("@NewEndTime", Row["NewEndTime"].ToString()) ,
                    new SqlParameter("@NewTaskRoleCode", Row["NewTaskRoleCode"].ToString()) ,
                    new SqlParameter("@NewTaskUserCode", Row["NewTaskUserCode"].ToString()) ,
                    new SqlParameter("@NewTaskRoleName", Row["NewTaskRoleName"].ToString()) ,
                    new SqlParameter("@NewTaskUserName", Row["NewTaskUserName"].ToString()) ,
                    new SqlParameter("@UserCode", bp.LoginUserCode)
            };
            DbHelperSQLP drHelp = new DbHelperSQLP(sql);
            // The procedure's result is not read; an empty string is returned.
            drHelp.RunProcedure("Proc_Tb_CP_SaveTaskEdit", prams, "ds");
            string dstr = "";
            return dstr;
        }
        #endregion

        #region  //SeeHistory查看调整历史
        /// <summary>
        ///  //查看调整历史
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SeeHistory(DataRow Row)
        {
            string condition = "";
            
            // The WHERE clause is just the TaskId equality built here.
            if (Row.Table.Columns.Contains("TaskId"))
            {
                if (!string.IsNullOrEmpty(Row["TaskId"].ToString()))
                {
                    condition = condition + " TaskId = '" + Row["TaskId"].ToString().Replace("'", "''") + "'";
                }
            }
            string Str = "select * from View_Tb_CP_TaskMaintenanceHistory where " + condition;
            string sql = "";
            // History is read from the community's read connection.
            sql = bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Read");
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(sql).Query(Str).Tables[0];
            string dstr = JSONHelper.FromDataTable(dt);
            return dstr;
        }
        #endregion

        #region  //DelInspectionPlanMaintenance  删除
        /// <summary>
        ///  //删除
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelInspectionPlanMaintenance(DataRow Row)
        {
            string Sql = "";
            string sqlStr = "";
            sqlStr = bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Main");
            // Same ordered three-table delete as DelTask, but it leaves the TaskNum counters
            // unchanged.
            Sql = "DELETE FROM dbo.Tb_CP_TaskStandard WHERE CHARINDEX(TaskId,'" + Row["TaskId"].ToString().Replace("'", "''") + "')>0;" +
                  "DELETE FROM dbo.Tb_CP_TaskPoint WHERE CHARINDEX(TaskId,'" + Row["TaskId"].ToString().Replace("'", "''") + "')>0; " +
                  "DELETE FROM dbo.Tb_CP_Task WHERE CHARINDEX(TaskId,'" + Row["TaskId"].ToString().Replace("'", "''") + "')>0";
            new ELBELIA.DBUtility.DbHelperSQLP(sqlStr).Query(Sql);
            string dstr = "";
            return dstr;
        }
        #endregion

        #region  //SaveInspectionPlanMaintenanceColse  关闭
        /// <summary>
        ///  //关闭
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveInspectionPlanMaintenanceColse(DataRow Row)
        {
            string Sql = "";
            Sql = bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Main");
            string uuid = Row["TaskId"].ToString();
            // Sets the close fields from the row and IsClose=1 on every task whose TaskId appears
            // within the given TaskId text, so one call can close several tasks.
            string Sqlstr = "update Tb_CP_Task set CloseUserCode='" + Row["CloseUserCode"].ToString().Replace("'", "''") + "',CloseTime='" + Row["CloseTime"].ToString().Replace("'", "''") + "',CloseReason='" + Row["CloseReason"].ToString().Replace("'", "''") + "',CloseRemark='" + Row["CloseRemark"].ToString().Replace("'", "''") + "',IsClose=1 where CHARINDEX(TaskId,'" + Row["TaskId"].ToString().Replace("'", "''") + "')>0";
            new ELBELIA.DBUtility.DbHelperSQLP(Sql).Query(Sqlstr);
            string dstr = "";
            return dstr;
        }
        #endregion

        #region  //GetInspectionPlanMaintenanceRoleList       //获取巡检计划维护角色列表
        /// <summary>
        /// //获取巡检计划维护角色列表 
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetInspectionPlanMaintenanceRoleList(DataRow Row)
        {

            string sqlStr1 = "";
            // Department and role name filters are substring matches on SortDepCode and RoleName.
            if (Row.Table.Columns.Contains("DepCode"))
            {
                if (!string.IsNullOrEmpty(Row["DepCode"].ToString()))
                {
                    sqlStr1 = sqlStr1 + " AND d.SortDepCode LIKE '%" + Row["DepCode"].ToString().Replace("'", "''") + "%'";
                }
            }
            if (Row.Table.Columns.Contains("RoleName"))
            {
                if (!string.IsNullOrEmpty(Row["RoleName"].ToString()))
                {
                    sqlStr1 = sqlStr1 + " AND sr.RoleName LIKE '%" + Row["RoleName"].ToString().Replace("'", "''") + "%'";
                }
            }
            if (Row.Table.Columns.Contains("CommID"))
            {
                if (!string.IsNullOrEmpty(Row["CommID"].ToString()))
                {
                    // Keeps roles whose role-data CommID appears within the given text and has a
                    // length of 6.
                    sqlStr1 = sqlStr1 + " AND CHARINDEX(CONVERT(VARCHAR(10),rd.CommID),'" + Row["CommID"].ToString().Replace("'", "''") + "')>0 AND LEN(rd.CommID)=6 ";
                }
            }


            // Builds a derived table rather than naming a view: roles are left-joined to role data
            // and departments, and DepName is added by funGetDepNames from SortDepCode.
            string strR = " (select aa.*,dbo.[funGetDepNames](aa.SortDepCode) AS DepName from(SELECT sr.RoleCode,sr.RoleName,d.DepCode,d.SortDepCode FROM dbo.Tb_Sys_Role sr LEFT JOIN dbo.Tb_Sys_RoleData rd ON rd.RoleCode = sr.RoleCode LEFT JOIN dbo.Tb_Sys_department d ON sr.DepCode=d.DepCode  WHERE 1=1 ";
            // The GROUP BY collapses the duplicate rows that several role-data entries per role
            // would produce through the left join.
            strR = strR + sqlStr1 + " GROUP BY sr.RoleCode,sr.RoleName,d.DepCode,d.SortDepCode)aa ) ";
            // GetDefinitionList pages this derived table on the login connection, ordered and
            // keyed on RoleCode.
            DataSet myDataSet = BaseGetData.GetDefinitionList(bp.LoginSQLConnStr, out PageCount, out Counts, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "RoleCode", 1, strR, "RoleCode");
            string strReturn = JSONHelper.ToEasyUiGrid(myDataSet);
            return strReturn;
        }
        #endregion

        #endregion

        #region //巡检统计分析报表
        #region  //CpTaskStatistics_TaskLevel 计划任务统计（按任务级别）
        /// <summary>
        /// 计划任务统计（按任务级别）
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string CpTaskStatistics_TaskLevel(DataRow Row)
        {
            // Both bounds default to the current time; when given, BeginTime is used as parsed and
            // EndTime is moved to midnight of the next day.
            DateTime sDate = DateTime.Now;
            DateTime eDate = DateTime.Now;
            if (Row.Table.Columns.Contains("BeginTime"))
            {
                if (!string.IsNullOrEmpty(Row["BeginTime"].ToString()))
                {
                    sDate = DateTime.Parse(Row["BeginTime"].ToString());
                }
            }
            if (Row.Table.Columns.Contains("EndTime"))
            {
                if (!string.IsNullOrEmpty(Row["EndTime"].ToString()))
                {
                    eDate = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);
                }
            }

            // CommId and LevelId must exist as columns, and page and rows are passed as the
            // procedure's own paging arguments.
            SqlParameter[] prams = {               
                    new SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
                    new SqlParameter("@LevelId", Row["LevelId"].ToString().Trim()),
                    new SqlParameter("@BeginTime", sDate),
                    new SqlParameter("@EndTime", eDate),
                    new SqlParameter("@PageIndex", Convert.ToInt32(Row["page"].ToString())),
                    new SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))
            };
            DbHelperSQLP drHelp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // RunProcedureEQ on the private connection returns the procedure's result sets for
            // grid conversion.
            DataSet myDataSet = drHelp.RunProcedureEQ("Proc_Cp_CpTaskStatistics_TaskLevel", prams, "RetDataSet");
            string strReturn = JSONHelper.ToEasyUiGrid(myDataSet);
            return strReturn;
        }
        #endregion

        #region  //CpTaskStatistics_TaskUser 计划任务统计（按任务责任人）
        /// <summary>
        /// 计划任务统计（按任务责任人）       
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string CpTaskStatistics_TaskUser(DataRow Row)
        {
            // Same date handling as the task-level report: a missing EndTime stays at the current
            // time with no extra day.
            DateTime sDate = DateTime.Now;
            DateTime eDate = DateTime.Now;
            if (Row.Table.Columns.Contains("BeginTime"))
            {
                if (!string.IsNullOrEmpty(Row["BeginTime"].ToString()))
                {
                    sDate = DateTime.Parse(Row["BeginTime"].ToString());
                }
            }
            if (Row.Table.Columns.Contains("EndTime"))
            {
                if (!string.IsNullOrEmpty(Row["EndTime"].ToString()))
                {
                    eDate = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);
                }
            }

            SqlParameter[] prams = {               
                    new SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
                    new SqlParameter("@LevelId", Row["LevelId"].ToString().Trim()),
                    new SqlParameter("@BeginTime", sDate),
                    new SqlParameter("@EndTime", eDate),
                    new SqlParameter("@PageIndex", Convert.ToInt32(Row["page"].ToString())),
                    new SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))
            };
            DbHelperSQLP drHelp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // Same parameters as the task-level report; only the procedure differs, grouping by
            // task assignee.
            DataSet myDataSet = drHelp.RunProcedureEQ("Proc_Cp_CpTaskStatistics_TaskUser", prams, "RetDataSet");
            string strReturn = JSONHelper.ToEasyUiGrid(myDataSet);
            return strReturn;
        }
        #endregion

        #region  //CpProblemStatistics_Profession 品质核查问题统计（按专业类型）
        /// <summary>
        /// 品质核查问题统计（按专业类型）  
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string CpProblemStatistics_Profession(DataRow Row)
        {


            // The problem report uses the same date defaults and the same next-day extension of
            // EndTime.
            DateTime sDate = DateTime.Now;
            DateTime eDate = DateTime.Now;
            if (Row.Table.Columns.Contains("BeginTime"))
            {
                if (!string.IsNullOrEmpty(Row["BeginTime"].ToString()))
                {
                    sDate = DateTime.Parse(Row["BeginTime"].ToString());
                }
            }
            if (Row.Table.Columns.Contains("EndTime"))
            {
                if (!string.IsNullOrEmpty(Row["EndTime"].ToString()))
                {
                    eDate = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);
                }
            }

            SqlParameter[] prams = {               
                    new SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
                    new SqlParameter("@LevelId", Row["LevelId"].ToString().Trim()),
                    new SqlParameter("@BeginTime", sDate),
                    new SqlParameter("@EndTime", eDate),
                    new SqlParameter("@PageIndex", Convert.ToInt32(Row["page"].ToString())),
                    new SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))
            };
            DbHelperSQLP drHelp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // Same paging and connection as the two task reports, with the procedure grouping
            // problems by profession type.
            DataSet myDataSet = drHelp.RunProcedureEQ("Proc_Cp_CpProblemStatistics_Profession", prams, "RetDataSet");
            string strReturn = JSONHelper.ToEasyUiGrid(myDataSet);
            return strReturn;
        }
        #endregion
        #endregion
        #endregion
    }
}
