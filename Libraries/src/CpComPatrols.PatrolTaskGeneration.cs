/*
 * Backs the patrol task pages: it starts and tracks a background job that generates patrol tasks,
 * lists generation batches and their tasks, and edits, closes or deletes tasks. Generation is a
 * three-step flow: StartTask_Patrol creates or resets one Tb_Task progress row per user,
 * ExecuteStat_Patrol queues the generation statement through Proc_Job_Begin, and
 * TakeProgress_Patrol is polled to read that row and call Proc_Job_End once Curr reaches 100.
 * Methods that touch task data use the connection string returned by GetBurstConnection for the
 * row's CommId. They use "Read" for queries and "Main" for writes. Batch and statistics calls go
 * to the login or private connection instead. Most list methods expect "page" and "rows" columns
 * in the row and return EasyUI grid JSON.
 */
using System;
using System.Web;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using System.Data;
using Dapper;
using DapperExtensions;
using System.Linq;

using ELBELIA.Model.Task;

namespace Libraries
{
    public partial class CpComPatrols : PubInfo
    {
        #region 变量定义

        #endregion

        /// <summary>
        /// Prepares the progress row and then starts generation, so the row is at Curr 0 before the
        /// job can report on it. It returns "true" on both the insert and the update path.
        /// </summary>
        private string StartTask_Patrol(DataRow Row)
        {
            BasePage basePage = new BasePage();
            // Only UserCode and TaskName are used to find an existing row. The other values matter
            // only when no row exists yet and this object is inserted. Amount is 100, the same
            // value TakeProgress_Patrol treats as finished.
            Tb_Task t = new Tb_Task
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = basePage.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "巡查任务生成",
                MessageInfo = "初始化生成",
                SqlEx = "",
                Amount = 100,
                Curr = 0
            };
            IDbConnection conn = new SqlConnection(basePage.LoginSQLConnStr);
            string result = "true";
            // There is one progress row per user and task name. When several rows match, only the
            // first one is reset.
            DataTable task = new DbHelperSQLP(basePage.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + t.UserCode + "' AND TaskName='" + t.TaskName + "'").Tables[0];
            if (task.Rows.Count == 0)
            {
                conn.Insert<Tb_Task>(t);
                result = "true";
            }
            else
            {
                string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // Reloads the row through Dapper so that Update can write it back by its key.
                // Curr, IsComplete and MessageInfo are reset so an earlier finished run does not
                // show as complete.
                Tb_Task et = conn.Query<Tb_Task>(sql, new { Id = task.Rows[0]["Id"].ToString() }).SingleOrDefault();
                et.Curr = 0;
                et.IsComplete = 0;
                et.MessageInfo = "初始化生成";
                conn.Update<Tb_Task>(et);
            }

            //执行生成巡查计划明细
            ExecuteStat_Patrol(Row);
            return result;
        }

        /// <summary>
        /// Does not generate tasks itself. It builds the text of an exec statement for
        /// Proc_Tb_CP_PatrolPlanGeneration_Patrol and hands it to Proc_Job_Begin, which receives
        /// the statement as a string. The method returns "false".
        /// </summary>
        public string ExecuteStat_Patrol(DataRow Row)
        {
            string isMoreThanOnce = "false";

            //定义生成范围，巡查计划ID、时间查询范围等
            string PlanId = "";
            string BeginTime = "";
            string EndTime_NoPre = "";
            string SelectIds = "";

            // A missing or blank PlanId column leaves PlanId empty, and an empty @PlanIds value is
            // passed on to the procedure.
            if (Row.Table.Columns.Contains("PlanId") && Row["PlanId"].ToString().Trim() != "")
            {
                PlanId = Row["PlanId"].ToString().Trim();
            }

            if (Row.Table.Columns.Contains("BeginTime") && Row["BeginTime"].ToString() != "")
            {
                BeginTime = Row["BeginTime"].ToString();
            }

            // The end date is made exclusive by moving it to midnight of the next day. For
            // example, an EndTime of day D becomes D+1 00:00, so tasks on D itself stay in range.
            // ToString formats it in the current culture's default pattern.
            if (Row.Table.Columns.Contains("EndTime") && Row["EndTime"].ToString() != "")
            {
                DateTime EndTimed = DateTime.Parse(Row["EndTime"].ToString());
                EndTimed = EndTimed.AddDays(1);
                EndTime_NoPre = EndTimed.ToString();
            }

            SelectIds = PlanId;
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                DynamicParameters param = new DynamicParameters();
                // Each value is embedded in single quotes with every quote doubled. For example,
                // O'Neil becomes O''Neil, so the exec text stays one valid statement when
                // Proc_Job_Begin runs it.
                string _ExecuteSQL = "exec Proc_Tb_CP_PatrolPlanGeneration_Patrol @PlanIds='" + SelectIds.Replace("'", "''") + "',@BeginTime='" + BeginTime.Replace("'", "''") + "',@EndTime='" + EndTime_NoPre.Replace("'", "''") + "',@AddPId='" + bp.LoginUserCode.ToString().Replace("'", "''") + "',@TaskSource='手动生成'";
    
                // This replaces the empty parameter set created just above. Only these five named
                // values reach Proc_Job_Begin.
                param = new DynamicParameters();
                param.Add("@CorpID", Bp.LoginCorpID);
                param.Add("@UserCode", Bp.LoginUserCode);
                param.Add("@ReportName", "巡查任务生成");
                param.Add("@ExecuteSQL", _ExecuteSQL);
                param.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                // Runs Proc_Job_Begin as a stored procedure with no transaction and a command
                // timeout of 120 seconds.
                conn.Execute("Proc_Job_Begin", param, null, 120, CommandType.StoredProcedure);
            }
            return isMoreThanOnce;
        }

        //本次巡查任务生成数量
        public string GeneratingTaskProduceCount_Patrol(DataRow Row)
        {
            string sql = "";
            string result = "true";
            IDbConnection conn = new SqlConnection(bp.LoginSQLConnStr);
            sql = "SELECT count(1) FROM Tb_Cp_TaskTempProblem_Patrol where UserCode='" + bp.LoginUserCode + "' AND ProblemType<>'正常'";

            // COUNT(1) always yields exactly one row, so reading Rows[0][0] after this query is
            // valid even when no problem rows exist.
            IDataReader dr = conn.ExecuteReader(sql);
            DataTable Problem = dr.ToDataSet().Tables[0];
            dr.Dispose();
            dr.Close();
            if (Problem.Rows[0][0].ToString() != "0")
            {
                result = "false";
            }

            return result;
        }

        /// <summary>
        /// Polled while generation runs. It returns the user's Tb_Task row as JSON, or an empty
        /// table when StartTask_Patrol has not created one.
        /// </summary>
        private string TakeProgress_Patrol(DataRow Row)
        {
            // Only UserCode and TaskName feed the query below. The other values set here are not
            // used.
            Tb_Task t = new Tb_Task
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "巡查任务生成"
            };
            DataTable task = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + t.UserCode + "' AND TaskName='" + t.TaskName + "'").Tables[0];
            if (task.Rows.Count > 0)
            {
                // Curr equal to 100 matches the Amount that StartTask_Patrol sets. At that point
                // Proc_Job_End is called for the job named CorpID_UserCode_巡查任务生成. The call
                // repeats on every poll while Curr stays at 100.
                if (AppGlobal.StrToInt(task.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        string _JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_巡查任务生成";
                        DynamicParameters param = new DynamicParameters();
                        param.Add("@UserCode", Bp.LoginUserCode);
                        param.Add("@JobName", _JobName);
                        conn.Execute("Proc_Job_End", param, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            // The row is read before Proc_Job_End runs, so the returned JSON shows the values from
            // before that call.
            return JSONHelper.FromDataTable(task);
        }

        //获取巡查任务生成列表
        public string GetTaskProduceList_Patrol(DataRow Row)
        {
            int PageTotal, Total;

            // Soft-deleted batches are always excluded. Each optional filter appends another AND
            // clause to this string.
            string sSQLmain = " AND ISNULL(IsDelete,0)=0 ";

            if (Row.Table.Columns.Contains("BeginTime") && Row["BeginTime"].ToString() != "")
            {
                // BeginTime and EndTime bound the batch's own BeginTime and EndTime columns, and
                // both bounds are inclusive. Unlike the generation call, no day is added to
                // EndTime here.
                sSQLmain = sSQLmain + " AND  BeginTime  >= '" + Row["BeginTime"].ToString().Replace("'", "''") + "'";
            }

            if (Row.Table.Columns.Contains("EndTime") && Row["EndTime"].ToString() != "")
            {
                sSQLmain = sSQLmain + " AND  EndTime  <= '" + Row["EndTime"].ToString().Replace("'", "''") + "'";
            }

            if (Row.Table.Columns.Contains("AddUserName") && !string.IsNullOrEmpty(Row["AddUserName"].ToString()))
            {
                // Matches any AddUserName that contains the input. The quotes are doubled so the
                // value stays inside the LIKE literal.
                sSQLmain = sSQLmain + " AND AddUserName like '%" + Row["AddUserName"].ToString().Replace("'", "''") + "%'";
            }

            // Sorts on AddTimeBegin over View_Tb_Cp_TaskProduce_Patrol with TaskProduceId as the
            // key. The PageTotal and Total outputs are not used afterward.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageTotal, out Total, sSQLmain.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTimeBegin", 1, "View_Tb_Cp_TaskProduce_Patrol", "TaskProduceId");
            string grid = JSONHelper.ToEasyUiGrid(ds);
            return grid;
        }

        //获取巡查任务生成-标准列表
        public string GetTaskProduceCommList_Patrol(DataRow Row)
        {
            int PageTotal, Total;
            // Without a TaskProduceId the filter stays empty and every row of the view is listed.
            string sSQLmain = "";

            if (Row.Table.Columns.Contains("TaskProduceId") && Row["TaskProduceId"].ToString() != "")
            {
                sSQLmain = sSQLmain + " AND TaskProduceId = '" + Row["TaskProduceId"].ToString().Replace("'", "''") + "'";
            }

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageTotal, out Total, sSQLmain.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CommId", 1, "View_Tb_CP_TaskProduce_Comm_Patrol", "CommId");
            string grid = JSONHelper.ToEasyUiGrid(ds);
            return grid;
        }

        //获取巡查任务生产临时问题表
        public string GetTaskTempProblem_Patrol(DataRow Row)
        {
            int PageTotal, Total;
            // Lists only the current user's rows, the same set that
            // GeneratingTaskProduceCount_Patrol counts, sorted by ProblemType.
            string sSQLmain = " AND UserCode='" + bp.LoginUserCode + "'";

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageTotal, out Total, sSQLmain.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ProblemType", 1, "Tb_Cp_TaskTempProblem_Patrol", "ID");
            string grid = JSONHelper.ToEasyUiGrid(ds);
            return grid;
        }

        //执行生成前判断任务生产批次中是否存在结果值类型为问题的标准，判断批次是否已执行
        public string IsTaskProduceImplement_Patrol(DataRow Row)
        {
            // Runs Proc_Tb_CP_IsTaskProduceImplement_Patrol for one batch on the private
            // connection. It returns the first cell of the first result table as text, and its
            // meaning depends on the procedure.
            SqlParameter[] prams = {
                new SqlParameter("@TaskProduceId",SqlDbType.VarChar,36)
            };
            prams[0].Value = Row["TaskProduceId"].ToString().Trim();
            DataTable reTable = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_CP_IsTaskProduceImplement_Patrol", prams, "ds").Tables[0];
            return reTable.Rows[0][0].ToString();
        }

        //删除任务生产批次
        public string DelTaskProduce_Patrol(DataRow Row)
        {
            // The batch id and the current user code go to Proc_Tb_CP_DeleteTaskProduce_Patrol,
            // which does the deletion. The method always returns an empty string.
            SqlParameter[] prams = {   
                new SqlParameter("@TaskProduceId",SqlDbType.VarChar,36),    
                new SqlParameter("@UserCode",SqlDbType.VarChar,36),
                };
            prams[0].Value = Row["TaskProduceId"].ToString().Trim();
            prams[1].Value = bp.LoginUserCode;

            new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_CP_DeleteTaskProduce_Patrol", prams, "ds");
            return "";
        }

        //获取巡查任务生产明细列表
        public string GetPatrolPlanDetailsList_Patrol(DataRow Row)
        {
            int PageTotal, Total;

            // Soft-deleted tasks are excluded before the field filters below are added.
            string sSQLmain = " AND ISNULL(IsDelete,0)=0 ";
            string Burst = "";

            // The query runs against the Read connection for this CommId, not the login
            // connection. It needs a CommId column in the row.
            Burst = bp.GetBurstConnection(Row["CommId"].ToString(), "PATROL", "Read");
            // Each pair names a row column and the kind of condition BaseFun.ConvertSearchSql
            // builds from it. The result is appended to sSQLmain.
            string[,] concode = {
                {"TaskProduceId", "string="},
                {"CommId", "string="},
                {"TPCId", "string="},
                {"LevelId", "string="},
                {"TaskRoleName", "string"},
                {"TaskUserName", "string"},
                {"PlanName", "string"},
                {"FrequencyTitle", "string="},
                {"BeginTimeStart", "mindate"},
                {"BeginTimeEnd", "maxdate"},
                {"EndTimeStart", "mindate"},
                {"EndTimeEnd", "maxdate"}
            };
            sSQLmain += BaseFun.ConvertSearchSql(Row, concode);

            // Sorts by level, role, frequency and begin time, with order flag 0 where the other
            // lists pass 1.
            DataSet ds = BaseGetData.GetList(Burst, out PageTotal, out Total, sSQLmain.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "TaskLevelName,TaskRoleCode,FrequencyTitle,BeginTime", 0, "View_Tb_Cp_Task_Patrol", "TaskId");
            string grid = JSONHelper.ToEasyUiGrid(ds);
            return grid;
        }

        //保存前判断计划状态(激活状态下的，已开始、已结束)
        public string IsPlanImplement_Patrol(DataRow Row)
        {
            string sql = "";
            string taskno = "";
            string Burst = "";

            Burst = bp.GetBurstConnection(Row["CommId"].ToString(), "PATROL", "Read");
            IDbConnection conn = new SqlConnection(Burst);
            // CHARINDEX(TaskId,@TaskId)>0 matches every task whose id occurs inside the
            // comma-separated @TaskId text. For example, "A,B" selects tasks A and B. The
            // comparison with '' skips empty and NULL DidBeginTime values.
            sql = "SELECT TaskNO FROM Tb_Cp_Task_Patrol WHERE CHARINDEX(TaskId,@TaskId)>0 and DidBeginTime>''";

            IDataReader dr = conn.ExecuteReader(sql, new { TaskId = Row["TaskId"].ToString() });
            DataTable Problem = dr.ToDataSet().Tables[0];
            dr.Dispose();
            dr.Close();
            if (Problem.Rows.Count > 0)
            {
                for (int i = 0; i < Problem.Rows.Count; i++)
                {
                    taskno += "," + Problem.Rows[i]["TaskNO"]?.ToString();
                }
                // Each value is added with a leading comma, so the first character is dropped. For
                // example, ",T1,T2" becomes "T1,T2".
                taskno = taskno.Substring(1, taskno.Length - 1);
            }
            return taskno;
        }

        //删除任务
        public string DelTask_Patrol(DataRow Row)
        {
            // k is the number of comma-separated ids and is used below as the amount to subtract
            // from the batch counters. For example, "a,b,c" gives k = 3.
            string[] splitSNs = AppGlobal.ChkStr(Row["TaskId"].ToString()).Split(',');
            string b_sql = "";
            string sql = "";
            string Burst = "";
            int k = splitSNs.Length;

            Burst = bp.GetBurstConnection(Row["CommId"].ToString(), "PATROL", "Main");
            // In one batch on the Main connection, this removes standard rows and point rows
            // before the task rows, for every task whose id occurs in the list.
            sql = "DELETE FROM dbo.Tb_CP_TaskStandard_Patrol WHERE CHARINDEX(TaskId,@TaskId)>0;DELETE FROM dbo.Tb_CP_TaskPoint_Patrol WHERE CHARINDEX(TaskId,@TaskId)>0; DELETE FROM dbo.Tb_CP_Task_Patrol WHERE CHARINDEX(TaskId,@TaskId)>0";
            using (IDbConnection conn = new SqlConnection(Burst))
            {
                conn.Execute(sql, new { TaskId = Row["TaskId"].ToString() });
            }

            // Both counters drop by the number of ids sent, not by the number of rows deleted. The
            // batch and batch-community tables are on the login connection, so this update runs
            // separately from the delete.
            b_sql = string.Format("UPDATE dbo.Tb_CP_TaskProduce_Patrol SET TaskNum=TaskNum-{0} WHERE TaskProduceId=@TaskProduceId;UPDATE dbo.Tb_CP_TaskProduce_Comm_Patrol SET TaskNum=TaskNum-{1} WHERE ID=@TPCId", k, k);
            using (IDbConnection conn = new SqlConnection(bp.LoginSQLConnStr))
            {
                conn.Execute(b_sql, new { TaskProduceId = Row["TaskProduceId"].ToString(), TPCId = Row["TPCId"].ToString() });
            }
            return "";
        }

        #region 任务计划维护(分公司)
        //获取任务计划维护-任务计划维护-表格
        public string GetInspectionPlanMaintenance_Patrol(DataRow Row)           //任务生成-按任务生成维护
        {
            string Burst = "";
            Burst = bp.GetBurstConnection(Row["CommId"].ToString(), "PATROL", "Read");

            // Soft-deleted tasks are hidden. The concode pairs and the extra clauses below narrow
            // the list further.
            string sSQLmain = " AND ISNULL(IsDelete,0)=0";
            string[,] concode = {
                {"CommId", "string="},
                {"TaskSource", "string="},
                {"TaskLevelId", "string="},
                {"TaskRoleName", "string"},
                {"TaskUserName", "string"},
                {"StartBeginTime", "mindate"},
                {"EndBeginTime", "maxdate"},
                {"StartEndTime", "mindate"},
                {"StartDidBeginTime", "mindate"},
                {"EndDidBeginTime", "maxdate"},
                {"StartDidEndTime", "mindate"},
                {"PlanState", "int"},
                {"PlanName", "string"},
                {"FrequencyTitle", "string="},
                {"IsClose","int"},
                {"CloseReason","string="}
            };

            sSQLmain += BaseFun.ConvertSearchSql(Row, concode);

            if (Row.Table.Columns.Contains("IsOverDue") && !string.IsNullOrEmpty(Row["IsOverDue"].ToString()))
            {
                // "1" selects open tasks whose EndTime has passed. Any other non-empty value
                // selects open tasks that are not yet due. A task counts as open while DidEndTime
                // is NULL or empty.
                if (Row["IsOverDue"].ToString() == "1")
                    sSQLmain += " and EndTime < getdate() and isnull(DidEndTime,'')=''";
                else
                    sSQLmain += " and EndTime >= getdate() and isnull(DidEndTime,'')=''";
            }

            if (Row.Table.Columns.Contains("EndEndTime") && !string.IsNullOrEmpty(Row["EndEndTime"].ToString()))
            {
                // EndEndTime and EndDidEndTime are inclusive upper bounds that are added outside
                // concode, with quotes doubled.
                sSQLmain = sSQLmain + " and EndTime <= '" + Row["EndEndTime"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("EndDidEndTime") && !string.IsNullOrEmpty(Row["EndDidEndTime"].ToString()))
            {
                sSQLmain = sSQLmain + " and DidEndTime <= '" + Row["EndDidEndTime"].ToString().Replace("'", "''") + "'";
            }

            string strWhere = CanSeeTaskLevel();
            // Keeps tasks whose TaskLevelId occurs inside the text returned by CanSeeTaskLevel.
            sSQLmain = sSQLmain + " and CHARINDEX(TaskLevelId,'" + strWhere + "')>0";

            string view = "View_Tb_CP_TaskPlanMaintenance_Patrol";

            DataSet ds = new DataSet();
            // When no connection string is found for the CommId, this returns an empty grid JSON
            // directly and does not query.
            if (!string.IsNullOrEmpty(Burst))
                ds = BaseGetData.GetList(Burst, out PageCount, out Counts, sSQLmain.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "TaskNO", 1, view, "TaskId");
            else
                return "{\"total\":0,\"rows\":[]}";

            string grid = JSONHelper.ToEasyUiGrid(ds);

            return grid;
        }

        //获取任务计划生成-生成任务
        public string BuildTaskTemp_Patrol(DataRow Row)
        {
            string PointNum = "";
            string Burst = "";
            Burst = bp.GetBurstConnection(Row["CommId"].ToString(), "PATROL", "Main");
            string EndTime = "";
            // As in ExecuteStat_Patrol, the end date is moved to the next midnight so the last day
            // is included. An empty EndTime is passed as an empty string.
            if (Row.Table.Columns.Contains("EndTime") && Row["EndTime"].ToString() != "")
            {
                DateTime EndTimed = DateTime.Parse(Row["EndTime"].ToString());
                EndTimed = EndTimed.AddDays(1);
                EndTime = EndTimed.ToString();
            }
            // The row must contain every column read here: PlanId, CommId, BeginTime, WorkTime,
            // WorkWeek, WorkMonth, FrequencyTitle, RoleCode, UserCode, RoleName and UserName. A
            // missing column throws before the procedure runs.
            SqlParameter[] prams = {
				new SqlParameter("@PlanId",Row["PlanId"].ToString()),
                new SqlParameter("@CommId",Row["CommId"].ToString()),
                new SqlParameter("@ProduceBeginTime",Row["BeginTime"].ToString()),
                new SqlParameter("@ProduceEndTime",EndTime),
                new SqlParameter("@AddPId",Bp.LoginUserCode),
                new SqlParameter("@WorkTime",Row["WorkTime"].ToString()),
                new SqlParameter("@WorkWeek",Row["WorkWeek"].ToString()),
                new SqlParameter("@WorkMonth",Row["WorkMonth"].ToString()),//选的月份
                new SqlParameter("@FrequencyTitle",Row["FrequencyTitle"].ToString()),//频率
                new SqlParameter("@TaskRoleCode",Row["RoleCode"].ToString()),//生成任务按人，需要把权限传入
                new SqlParameter("@TaskUserCode",Row["UserCode"].ToString()),//生成任务按人，需要把权限传入
                new SqlParameter("@TaskRoleName",Row["RoleName"].ToString()),//生成任务按人，需要把权限传入
                new SqlParameter("@TaskUserName",Row["UserName"].ToString()),//生成任务按人，需要把权限传入
				};
            // Tables[1] requires the procedure to return at least two result sets, and the second
            // must have at least one row.
            PointNum = new DbHelperSQLP(Burst).RunProcedure("Proc_Tb_CP_StartPatrolPlanGeneration_Temp_Patrol", prams, "ds").Tables[1].Rows[0][0].ToString();
            return PointNum;
        }

        //查看任务
        public string SelInspectionPlanMaintenance_Patrol(DataRow Row)
        {
            string Burst = "";
            Burst = bp.GetBurstConnection(Row["CommId"].ToString(), "PATROL", "Read");
            string sql = "select * from View_Tb_CP_TaskPlanMaintenance_Patrol where TaskId=@TaskId";

            IDbConnection conn = new SqlConnection(Burst);
            IDataReader dr = conn.ExecuteReader(sql, new { TaskId = Row["TaskId"].ToString() });
            DataTable Count = dr.ToDataSet().Tables[0];
            dr.Dispose();
            dr.Close();
            string Result = JSONHelper.FromDataTable(Count);
            return Result;
        }

        //修改计划
        public string SaveInspectionPlanMaintenanceEdit_Patrol(DataRow Row)
        {
            string Burst = "";
            Burst = bp.GetBurstConnection(Row["CommId"].ToString(), "PATROL", "Main");
            SqlParameter[] prams = {
                new SqlParameter("@TaskId",Row["TaskId"].ToString()), 
                new SqlParameter("@NewBeginTime",Row["NewBeginTime"].ToString()), 
                new SqlParameter("@NewEndTime",Row["NewEndTime"].ToString()),
                new SqlParameter("@NewTaskRoleCode",Row["NewTaskRoleCode"].ToString()), 
                new SqlParameter("@NewTaskUserCode",Row["NewTaskUserCode"].ToString()), 
                new SqlParameter("@NewTaskRoleName",Row["NewTaskRoleName"].ToString()), 
                new SqlParameter("@NewTaskUserName",Row["NewTaskUserName"].ToString()), 
                new SqlParameter("@UserCode",bp.LoginUserCode), 
				};
            new DbHelperSQLP(Burst).RunProcedure("Proc_Tb_CP_SaveTaskEdit_Patrol", prams, "ds");
            return "";
        }

        //查看历史
        public string SeeHistory_Patrol(DataRow Row)
        {
            // The TaskId condition is added only when the column is present and non-empty. It is
            // the only condition this query has.
            string strWhere = "";
            string taskId = "";
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                taskId = Row["TaskId"].ToString();
                strWhere = strWhere + " TaskId = @TaskId";
            }

            // Reads the history rows from View_Tb_CP_TaskMaintenanceHistory_Patrol through the
            // Read connection for the CommId.
            string sql = "select * from View_Tb_CP_TaskMaintenanceHistory_Patrol where " + strWhere;
            string Burst = "";
            Burst = bp.GetBurstConnection(Row["CommId"].ToString(), "PATROL", "Read");

            IDbConnection conn = new SqlConnection(Burst);
            IDataReader dr = conn.ExecuteReader(sql, new { TaskId = taskId });
            DataTable Count = dr.ToDataSet().Tables[0];
            dr.Dispose();
            dr.Close();
            string Result = JSONHelper.FromDataTable(Count);
            return Result;
        }

        //删除计划
        public string DelInspectionPlanMaintenance_Patrol(DataRow Row)
        {
            string b_sql = "";
            string Burst = "";
            Burst = bp.GetBurstConnection(Row["CommId"].ToString(), "PATROL", "Main");
            b_sql = "DELETE FROM dbo.Tb_CP_TaskStandard_Patrol WHERE CHARINDEX(TaskId,@TaskId)>0;DELETE FROM dbo.Tb_CP_TaskPoint_Patrol WHERE CHARINDEX(TaskId,@TaskId)>0; DELETE FROM dbo.Tb_CP_Task_Patrol WHERE CHARINDEX(TaskId,@TaskId)>0";
            using (IDbConnection conn = new SqlConnection(Burst))
            {
                conn.Execute(b_sql, new { TaskId = Row["TaskId"].ToString() });
            }

            return "";
        }

        //任务强制结束
        public string SaveInspectionPlanMaintenanceColse_Patrol(DataRow Row)
        {
            string Burst = "";
            Burst = bp.GetBurstConnection(Row["CommId"].ToString(), "PATROL", "Main");
            // IsClose=1 is the value the maintenance list filters on through its IsClose
            // condition.
            string b_sql = "update Tb_CP_Task_Patrol set CloseUserCode=@CloseUserCode"
                + ",CloseTime=@CloseTime"
                + ",CloseReason=@CloseReason"
                + ",CloseRemark=@CloseRemark"
                + ",IsClose=1"
                + " where CHARINDEX(TaskId,@TaskId)>0";
            using (IDbConnection conn = new SqlConnection(Burst))
            {
                conn.Execute(b_sql, new
                {
                    CloseUserCode = Row["CloseUserCode"].ToString(),
                    CloseTime = Row["CloseTime"].ToString(),
                    CloseReason = Row["CloseReason"].ToString(),
                    CloseRemark = Row["CloseRemark"].ToString(),
                    TaskId = Row["TaskId"].ToString()
                });
            }

            return "";
        }
        #endregion

        //任务执行日志列表
        public string GetTaskPointLog_Patrol(DataRow Row)
        {
            string Burst = "";
            Burst = bp.GetBurstConnection(Row["CommId"].ToString(), "PATROL", "Read");

            string sSQLmain = "";

            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                // Without a TaskId the filter is empty and every log row reachable through this
                // connection is listed.
                sSQLmain = sSQLmain + " AND TaskId = '" + Row["TaskId"].ToString().Replace("'", "''") + "'";
            }

            string view = "View_Cp_Task_Log_Patrol";
            DataSet ds = new DataSet();
            if (!string.IsNullOrEmpty(Burst))
                ds = BaseGetData.GetList(Burst, out PageCount, out Counts, sSQLmain, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 1, view, "ID");
            else
                return "{\"total\":0,\"rows\":[]}";

            string grid = JSONHelper.ToEasyUiGrid(ds);
            return grid;
        }

        #region 统计
        #region 任务管理
        #region 任务等级统计

        /// <summary>
        /// Range defaults: when both dates are missing, start and end are both the current time, so
        /// the range is empty. EndTime is moved to the next midnight so its day is included.
        /// </summary>
        public string PatrolsTaskStatistics_TaskLevel(DataRow Row)
        {
            DateTime startTime = DateTime.Now;
            DateTime endTime = DateTime.Now;

            if (Row.Table.Columns.Contains("BeginTime") && !string.IsNullOrEmpty(Row["BeginTime"].ToString()))
            {
                startTime = DateTime.Parse(Row["BeginTime"].ToString());
            }

            if (Row.Table.Columns.Contains("EndTime") && !string.IsNullOrEmpty(Row["EndTime"].ToString()))
            {
                endTime = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);
            }

            SqlParameter[] prams = {
				new SqlParameter("@CommId",Row["CommId"].ToString().Trim()),            //分公司Id
				new SqlParameter("@TypeId",Row["TypeId"].ToString().Trim()),            //分公司类型Id
				new SqlParameter("@LevelId",Row["LevelId"].ToString().Trim()),          //任务等级id
				new SqlParameter("@BeginTime",startTime),
				new SqlParameter("@EndTime",endTime), 
                new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString())),
                new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString()))
			};
            // The procedure runs on the private connection with the page index and size taken from
            // the row. Its data set is turned directly into grid JSON.
            DataSet reTable = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Cp_PatrolsTaskStatistics_TaskLevel", prams, "RetDataSet");
            string Result = JSONHelper.ToEasyUiGrid(reTable);
            return Result;
        }
        #endregion
        #endregion
        #region 巡查质量
        #region 按专业统计
        /// <summary>
        /// Uses the same date handling as the task-level statistics: both ends default to now, and
        /// a supplied EndTime becomes the following midnight.
        /// </summary>
        public string PatrolsProblemStatistics_Profession(DataRow Row)
        {
            DateTime startTime = DateTime.Now;
            DateTime endTime = DateTime.Now;

            if (Row.Table.Columns.Contains("BeginTime") && !string.IsNullOrEmpty(Row["BeginTime"].ToString()))
            {
                startTime = DateTime.Parse(Row["BeginTime"].ToString());
            }

            if (Row.Table.Columns.Contains("EndTime") && !string.IsNullOrEmpty(Row["EndTime"].ToString()))
            {
                endTime = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);
            }

            SqlParameter[] prams = {
				new SqlParameter("@CommId",Row["CommId"].ToString().Trim()),            //分公司Id
				new SqlParameter("@TypeId",Row["TypeId"].ToString().Trim()),            //分公司类型Id
				new SqlParameter("@LevelId",Row["LevelId"].ToString().Trim()),          //任务等级id
                new SqlParameter("@BeginTime",startTime),
				new SqlParameter("@EndTime",endTime), 
                new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString())),
                new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString()))
			};
            // Proc_Cp_PatrolsProblemStatistics_Profession receives the same seven parameters as
            // the other statistics calls.
            DataSet reTable = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Cp_PatrolsProblemStatistics_Profession", prams, "RetDataSet");
            string Result = JSONHelper.ToEasyUiGrid(reTable);
            return Result;
        }
        #endregion
        #region 按任务类型统计

        /// <summary>
        /// Follows the same date rules as the other statistics methods: empty inputs default to the
        /// current time, and EndTime is extended by one day.
        /// </summary>
        public string PatrolsProblemStatistics_TaskType(DataRow Row)
        {
            DateTime startTime = DateTime.Now;
            DateTime endTime = DateTime.Now;

            if (Row.Table.Columns.Contains("BeginTime") && !string.IsNullOrEmpty(Row["BeginTime"].ToString()))
            {
                startTime = DateTime.Parse(Row["BeginTime"].ToString());
            }

            if (Row.Table.Columns.Contains("EndTime") && !string.IsNullOrEmpty(Row["EndTime"].ToString()))
            {
                endTime = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);
            }

            SqlParameter[] prams = {
				new SqlParameter("@CommId",Row["CommId"].ToString().Trim()),            //班组Id
				new SqlParameter("@TypeId",Row["TypeId"].ToString().Trim()),            //班组类型Id
				new SqlParameter("@LevelId",Row["LevelId"].ToString().Trim()),          //任务等级id
                new SqlParameter("@BeginTime",startTime),
				new SqlParameter("@EndTime",endTime), 
                new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString())),
                new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString()))
			};
            // The result of Proc_Cp_PatrolsProblemStatistics_TaskType is converted as a whole into
            // EasyUI grid JSON.
            DataSet reTable = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Cp_PatrolsProblemStatistics_TaskType", prams, "RetDataSet");
            string Result = JSONHelper.ToEasyUiGrid(reTable);
            return Result;
        }
        #endregion
        #endregion
        #endregion
    }
}
