/*
 * Serves the environment-patrol screens. Each method reads filter values from a DataRow and builds
 * either a WHERE fragment or a SqlParameter array. It then queries a per-community database chosen
 * through bp.GetBurstConnection, the login database, or PubConstant.PrivateConnectionString, and
 * returns JSON through JSONHelper. Task generation runs as a background job: StartTask_Ambient
 * creates or resets a Tb_Task progress row, then ExecuteStat_Ambient hands an exec statement to
 * Proc_Job_Begin, and TakeProgress_Ambient polls that row and calls Proc_Job_End once Curr reaches
 * 100. Several methods assign the class-level SQLConnStr only when CommId is supplied; otherwise
 * they use whatever it already holds.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Dapper;
using DapperExtensions;
using System.Linq;
using ELBELIA.DBUtility;

///环境管理任务计划
namespace Libraries
{
    public partial class CpComPatrols : PubInfo
    {
        //整改任务板获取区域
        public string GetRoomListByTaskUser_Renovation(DataRow Row)
        {
            // The row must carry CommId, RoomState, PlanId, page and rows columns, or the DataRow
            // indexer throws; a DBNull cell becomes an empty string through ToString.
            string strResult = "";
            // page and rows go through Convert.ToInt32, so a blank or non-numeric paging value
            // throws FormatException before the procedure runs.
            SqlParameter[] parameters = {
					new SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
                    new SqlParameter("@RoomState", Row["RoomState"].ToString().Trim()),
                    new SqlParameter("@PlanId", Row["PlanId"].ToString().Trim()),
					new SqlParameter("@PageIndex", Convert.ToInt32(Row["page"].ToString())),
					new SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))

            };
            // Runs on the shared private connection rather than a per-community connection.
            DbHelperSQLP DbSQL = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // The stored procedure does the filtering and paging itself; the resulting DataSet is
            // shaped into the grid JSON the screen expects.
            var ds = DbSQL.RunProcedureEQ("Proc_Cp_GetRoomListByTaskUser_Renovation", parameters, "RetDataSet");
            strResult = JSONHelper.ToEasyUiGrid(ds);
            return strResult;
        }
        //整改任务板获取楼栋
        public string GetBuildList_Renovation(DataRow Row)
        {
            // Same shape as the room lookup but without PlanId, so the building list depends only
            // on community, room state and paging.
            string strResult = "";
            SqlParameter[] parameters = {                    
					new SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
                    new SqlParameter("@RoomState", Row["RoomState"].ToString().Trim()),
					new SqlParameter("@PageIndex", Convert.ToInt32(Row["page"].ToString())),
					new SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))

            };
            DbHelperSQLP DbSQL = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // Only the procedure name differs from the unit and floor lookups that follow.
            var ds = DbSQL.RunProcedureEQ("Proc_Cp_GetBuildList_Renovation", parameters, "RetDataSet");
            strResult = JSONHelper.ToEasyUiGrid(ds);
            return strResult;
        }

        //整改任务板获取单元
        public string GetUnitList_Renovation(DataRow Row)
        {
            // Takes the same four parameters as the building lookup.
            string strResult = "";
            SqlParameter[] parameters = {
					new SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
                    new SqlParameter("@RoomState", Row["RoomState"].ToString().Trim()),
					new SqlParameter("@PageIndex", Convert.ToInt32(Row["page"].ToString())),
					new SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))

            };
            DbHelperSQLP DbSQL = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            var ds = DbSQL.RunProcedureEQ("Proc_Cp_GetUnitList_Renovation", parameters, "RetDataSet");
            strResult = JSONHelper.ToEasyUiGrid(ds);
            return strResult;
        }


        //整改任务板获取楼层
        public string GetFloorList_Renovation(DataRow Row)
        {
            // Takes the same four parameters as the building and unit lookups.
            string strResult = "";
            SqlParameter[] parameters = {
					new SqlParameter("@CommId", Row["CommId"].ToString().Trim()),
                    new SqlParameter("@RoomState", Row["RoomState"].ToString().Trim()),
					new SqlParameter("@PageIndex", Convert.ToInt32(Row["page"].ToString())),
					new SqlParameter("@PageSize", Convert.ToInt32(Row["rows"].ToString()))

            };
            DbHelperSQLP DbSQL = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // The procedure returns the floor level of the same community/room-state hierarchy.
            var ds = DbSQL.RunProcedureEQ("Proc_Cp_GetFloorList_Renovation", parameters, "RetDataSet");
            strResult = JSONHelper.ToEasyUiGrid(ds);
            return strResult;
        }

        #region 环境巡更
        /// <summary>
        /// 获取任务列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetCpPlanTaskList_Ambient(DataRow Row)
        {
            // Rows whose ISDELETE is NULL count as not deleted, because ISNULL maps NULL to 0.
            string Parm = " AND ISNULL(ISDELETE,0)=0";
            // Each pair names a Row column and an operator token; Help.GetSqlParamSplicing
            // interprets the token, and the Start/End pairs bound one time range from both sides.
            string[,] Parameters ={
                { "CommId","="},
                { "TaskSource","="},
                { "TaskNO","like"},
                { "TaskLevelId","="},
                { "TaskRoleName","like"},
                { "TaskUserName","like"},
                { "StartBeginTime","datetime>="},
                { "EndBeginTime","datetime<="},
                { "StartEndTime","datetime>="},
                { "EndEndTime","datetime<="},
                { "StartDidBeginTime","datetime>="},
                { "EndDidBeginTime" ,"datetime<="},
                { "StartDidEndTime" ,"datetime>="},
                { "EndDidEndTime","datetime<="},
                { "PlanState","num="},
                { "PlanName","like"},
                { "FrequencyTitle","="},
                { "IsClose","num="},
                { "CloseReason","="}


             };
            // Only columns present and filled in the Row are expected to add conditions, so an
            // empty search adds nothing here.
            Parm += Help.GetSqlParamSplicing(Row, Parameters);
            // Default source; only the completed bucket switches to the audit view.
            string ViewName = "View_Tb_CP_TaskPlanMaintenance_Ambient";
            // Flag selects a status bucket; any other non-empty value adds no status condition at
            // all.
            if (Row.Table.Columns.Contains("Flag") && !string.IsNullOrEmpty(Row["Flag"].ToString()))
            {
                if (Row["Flag"].ToString() == "未完成")
                {
                    // The desk variant also requires the task to have started and matches
                    // TaskTypeName exactly, reading the typename column, which must then exist.
                    if (Row.Table.Columns.Contains("isDesk") && !string.IsNullOrEmpty(Row["isDesk"].ToString()))
                    {
                        Parm += " AND BeginTime <= getdate()";
                        Parm += " AND TaskTypeName = '" + Row["typename"].ToString().Replace("'", "''") + "'";
                    }
                    // Unfinished means not in state 2, not closed, and an EndTime that is either
                    // later than now or empty; the current time comes from the application server
                    // clock and is sent as style 120 text.
                    Parm += " AND ISNULL(PlanState,0) <> 2 AND (EndTime > CONVERT(DATETIME,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',120) OR ISNULL(EndTime,'')='') AND ISNULL(IsClose,0) <> 1";
                }
                if (Row["Flag"].ToString() == "已过期")
                {
                    // A NULL EndTime never satisfies the < comparison, so open-ended tasks stay
                    // out of this bucket; a task whose EndTime equals the current second matches
                    // neither this bucket nor the unfinished one.
                    Parm += " AND ISNULL(PlanState,0) <> 2 AND EndTime < CONVERT(DATETIME,'" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',120) AND ISNULL(IsClose,0) <> 1 ";
                }
                if (Row["Flag"].ToString() == "已完成")
                {
                    // Completed tasks are read from a different view, which must also expose the
                    // columns used by the shared filters above.
                    Parm += " AND ISNULL(PlanState,0) = 2";
                    ViewName = "View_Tb_CP_TaskExecutionIsAudit_Ambient";
                }
            }

            // CanSeeTaskLevel returns one string of visible levels, and CHARINDEX keeps a row when
            // its TaskLevelId occurs anywhere inside that string.
            string TaskLevel = CanSeeTaskLevel();
            Parm += " and CHARINDEX(TaskLevelId,'" + TaskLevel + "')>0";

            DataSet ds = new DataSet();
            // CommId both narrows the rows and selects which community database to query.
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                Parm += " AND CommId = '" + Row["CommId"].ToString().Replace("'", "''") + "'";
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "AMBIENT", "Main");
            }
            // Without a connection the DataSet stays empty, and an empty grid is returned instead
            // of an error.
            if (!string.IsNullOrEmpty(SQLConnStr))
            {
                // GetList pages the view with TaskId as key and BeginTime as the sort column, and
                // writes total pages and rows into the class-level PageCount and Counts.
                ds = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, Parm.ToString(),
                    Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "BeginTime", 1,
                    ViewName, "TaskId");
            }
           
               
                    
            string Result = JSONHelper.ToEasyUiGrid(ds);
            return Result;
        }
        /// <summary>
        /// 获取任务明细信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetCpPlanTaskPointList_Ambient(DataRow Row)
        {
            // Unlike the task list, no deletion filter is applied to task points.
            string Parm = "";
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                Parm += " And TaskId = '" + Row["TaskId"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                Parm += " AND CommId = '" + Row["CommId"].ToString().Replace("'", "''") + "'";
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "AMBIENT", "Main");
            }
            DataSet ds = new DataSet();
            if (!string.IsNullOrEmpty(SQLConnStr))
            {
                // The sort expression already carries its own directions, so completed points come
                // first (latest first), then must-check points, then the configured order.
                ds = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, Parm.ToString(),
               Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
               "DidTime desc,IsMustCheck desc,sort", 0, "View_Tb_CP_TaskPointList_Ambient", "TaskPointId");
            }
         
            string Result = JSONHelper.ToEasyUiGrid(ds);
            return Result;
        }
        /// <summary>
        /// 获取隐患照片
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetCpPlanTaskFilesList_Ambient(DataRow Row)
        {
            // Deleted photos are excluded; a NULL IsDelete counts as not deleted.
            string Parm = " AND ISNULL(IsDelete,0)=0 "; 
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                Parm += " And TaskId = '" + Row["TaskId"].ToString().Replace("'", "''") + "'";
            }
            // Adding TaskPointId narrows the photos from the whole task to a single point.
            if (Row.Table.Columns.Contains("TaskPointId") && !string.IsNullOrEmpty(Row["TaskPointId"].ToString()))
            {
                Parm += " And TaskPointId = '" + Row["TaskPointId"].ToString().Replace("'", "''") + "'";
            }
            DataSet ds = new DataSet();
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                Parm += " AND CommId = '" + Row["CommId"].ToString().Replace("'", "''") + "'";
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "AMBIENT", "Main");
            }
            if (!string.IsNullOrEmpty(SQLConnStr))
            {
                // Reads the file table directly, ordered by PhotoTime and keyed by FileID.
                ds = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, Parm.ToString(), Convert.ToInt32(Row["page"]),
               Convert.ToInt32(Row["rows"].ToString()), "PhotoTime", 1, "Tb_CP_TaskFiles_Ambient", "FileID");
            }
            string Result = JSONHelper.ToEasyUiGrid(ds);
            return Result;
        }
        /// <summary>
        /// 获取任务规范
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetPlanTaskStandard_Ambient(DataRow Row)
        {
            // Standards are filtered only by task, point and community, with no deletion
            // condition.
            string Parm = "";
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                Parm += " And TaskId = '" + Row["TaskId"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("TaskPointId") && !string.IsNullOrEmpty(Row["TaskPointId"].ToString()))
            {
                Parm += " And TaskPointId = '" + Row["TaskPointId"].ToString().Replace("'", "''") + "'";
            }
            DataSet ds = new DataSet();
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                Parm += " AND CommId = '" + Row["CommId"].ToString().Replace("'", "''") + "'";
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "AMBIENT", "Main");
            }
            if (!string.IsNullOrEmpty(SQLConnStr))
            {
                // Ordered by PointId so that the standards of one point stay together.
                ds = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, Parm.ToString(), Convert.ToInt32(Row["page"]),
               Convert.ToInt32(Row["rows"].ToString()), "PointId", 1, "View_Tb_CP_TaskStandardList_Ambient", "TsId");
            }
            string Result = JSONHelper.ToEasyUiGrid(ds);
            return Result;
        }
        /// <summary>
        /// 删除照片
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string DelCpFile_Ambient(DataRow Row)
        {
            // The procedure receives the file id as VarChar(50).
            SqlParameter[] parameters = {
					new SqlParameter("@FileId", SqlDbType.VarChar,50)
                                      
            };
            // FileId is read unconditionally, so the column must exist even when CommId is
            // missing.
            parameters[0].Value = Row["FileId"].ToString();
            int recode;
            DataSet ds = new DataSet();
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "AMBIENT", "Main");
            }
            // If no connection can be resolved, nothing is deleted and the caller cannot tell.
            if (!string.IsNullOrEmpty(SQLConnStr))
            {
                DbHelperSQLP DbSQL = new DbHelperSQLP(SQLConnStr);
                // The procedure's return code lands in recode, but the method does not inspect it.
                DbSQL.RunProcedure("Proc_Tb_CP_TaskFiles_Delete_Ambient", parameters, out recode);
            }
          
            // Always returns an empty string, whether or not the delete ran.
            return "";

        }
        /// <summary>
        /// 任务隐患
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string TaskPointIncident_Ambient(DataRow Row)
        {
            // These locals shadow the class-level PageCount and Counts, so the totals from this
            // query are not kept on the instance.
            int PageCount;
            int Counts;
            string SqlWhere = string.Empty;
            // CommId is checked first because it also decides which community database holds the
            // incidents.
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                SqlWhere += " AND CommId = '" + Row["CommId"].ToString().Replace("'", "''") + "'";
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "AMBIENT", "Main");
            }

            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                SqlWhere += " AND TaskId = '" + Row["TaskId"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("TaskPointId") && !string.IsNullOrEmpty(Row["TaskPointId"].ToString()))
            {
                SqlWhere += " AND TaskPointId = '" + Row["TaskPointId"].ToString().Replace("'", "''") + "'";
            }
            DataSet ds = new DataSet();
            if (!string.IsNullOrEmpty(SQLConnStr))
            {
                // Incidents are ordered by community and then by incident date.
                ds = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, SqlWhere.ToString(),Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                    "CommID,IncidentDate", 1, "View_Tb_CP_TaskPointIncident_Ambient", "TaskIncidentId");
            }
           
            string Result = JSONHelper.ToEasyUiGrid(ds);
            return Result;
        }
        /// <summary>
        /// 获取任务路线
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskRoute_Ambient(DataRow Row)
        {
            // Uses the read connection, and CommId and TaskId are read without any presence check,
            // so both columns are required.
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "AMBIENT", "Read");
            // First list: the must-check points in planned order (Sort).
            string sSql = "SELECT TaskPointId,DidTime,DidUserName,PointName FROM dbo.View_Tb_CP_TaskPointList_Ambient " +
                "WHERE TaskId='" + Row["TaskId"].ToString().Replace("'", "''") + "' AND ISNULL(IsMustCheck,0)=1 ORDER BY Sort";
            DbHelperSQLP DbSQL = new DbHelperSQLP(SQLConnStr);
            DataTable dt = DbSQL.Query(sSql).Tables[0];
            string strResult = JSONHelper.FromDataTable(dt);

            // Second list: the same points in the order they were actually visited; unvisited
            // points get a far-future DidTime so they sort last, with Sort breaking ties. For
            // example, points A, B, C with Sort 1, 2, 3, visited C then A, give C, A, B.
            sSql = "SELECT TaskPointId FROM dbo.View_Tb_CP_TaskPointList_Ambient WHERE TaskId='" + Row["TaskId"].ToString().Replace("'", "''") + "' AND ISNULL(IsMustCheck,0)=1 ORDER BY ISNULL(DidTime,'2099-12-31'),Sort";
            dt = DbSQL.Query(sSql).Tables[0];
            // The two JSON arrays are joined with "|", so the caller splits once to get planned
            // order and actual order.
            strResult += "|" + JSONHelper.FromDataTable(dt);
            return strResult;
        }

        /// <summary>
        /// 开始生成任务
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string StartTask_Ambient(DataRow Row)
        {
            // This local bp replaces the class-level one for the whole method, so the login user
            // and connection come from a new BasePage.
            BasePage bp = new BasePage();
            // The progress record counts from Curr 0 up to Amount 100; TakeProgress_Ambient reads
            // the same record by user and task name.
            var model = new ELBELIA.Model.Task.Tb_Task()
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = bp.LoginUserCode.ToString(),
                StartDate = System.DateTime.Now,
                TaskName = "环境管理任务生成",
                MessageInfo = "初始化生成",
                SqlEx = "",
                Amount = 100,
                Curr = 0
            };
            IDbConnection connEdit = new SqlConnection(bp.LoginSQLConnStr);
            string strResult = "true";
            // At most one record per user and task name is reused: the first match is reset, and a
            // new one is inserted only when none exists.
            string sSelect = "SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'";
            DataTable dt = new DbHelperSQLP(bp.LoginSQLConnStr).Query(sSelect).Tables[0];
            if (dt.Rows.Count <= 0)
            {
                var result = connEdit.Insert(model);
                strResult = "true";
            }
            else
            {
                // The existing record is reloaded by Id so that Dapper can update the full model.
                string sSql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                var model2 = connEdit.Query<ELBELIA.Model.Task.Tb_Task>(sSql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                // Curr must go back to 0 before the job starts; otherwise a leftover 100 would
                // make the next TakeProgress_Ambient poll end the new job at once.
                model2.Curr = 0;
                model2.IsComplete = 0;
                model2.MessageInfo = "初始化生成";
                var result = connEdit.Update(model2);
            }
            // Starts generation only after the progress record is ready; its return value is
            // ignored and the method reports "true".
            ExecuteStat_Ambient(Row);
            return strResult;
        }
        /// <summary>
        /// 执行任务生成
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ExecuteStat_Ambient(DataRow Row)
        {
            // strResult is never changed, so this method returns "false" on every path, even after
            // the job has been queued.
            string strResult = "false";
            string PlanId = "";
            string BeginTime = "";
            string EndTime = "";
            string TaskProduceId = "";
            // A blank or missing PlanId is sent to the generation procedure as an empty string.
            if (Row.Table.Columns.Contains("PlanId") && Row["PlanId"].ToString().Trim() != "")
            {
                PlanId = Row["PlanId"].ToString().Trim();
            }
            if (Row.Table.Columns.Contains("BeginTime") && Row["BeginTime"].ToString() != "")
            {
                BeginTime = Row["BeginTime"].ToString();
            }
            if (Row.Table.Columns.Contains("EndTime") && Row["EndTime"].ToString() != "")
            {
                // The end date is moved forward one day so that the chosen last day is covered in
                // full: an end of day D at midnight becomes D+1 at midnight. DateTime.Parse throws
                // on text it cannot read.
                DateTime EndDate = DateTime.Parse(Row["EndTime"].ToString());
                EndDate = EndDate.AddDays(1);
                // ToString uses the server's current culture format, and that text is embedded in
                // the exec statement.
                EndTime = EndDate.ToString();
            }
            TaskProduceId = PlanId; 
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                DynamicParameters dp = new DynamicParameters();
                // The generation call is built as text rather than run here; Proc_Job_Begin
                // receives it as @ExecuteSQL and runs it as a job. Embedded values have their
                // quotes doubled because they sit inside SQL string literals.
                string sSql = "exec Proc_Tb_CP_PatrolPlanGeneration_Ambient "
                    + "@PlanIds='" + TaskProduceId.Replace("'", "''") + "',"
                    + "@BeginTime='" + BeginTime.Replace("'", "''") + "',"
                    + "@EndTime='" + EndTime + "',"
                    + "@AddPId='" + bp.LoginUserCode + "',"
                    + "@TaskSource='手动生成'";
                dp = new DynamicParameters();
                // The job is registered under the login corporation and user, with the same task
                // name the progress record uses.
                dp.Add("@CorpID", Bp.LoginCorpID);
                dp.Add("@UserCode", Bp.LoginUserCode);
                dp.Add("@ReportName", "环境管理任务生成");
                dp.Add("@ExecuteSQL", sSql);
                // The target database name is derived from the corporation id.
                dp.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                // Only the job registration waits here, with a 120-second command timeout; the
                // generation itself reports progress through Tb_Task.
                var result = conn.Execute("Proc_Job_Begin", dp, null, 120, CommandType.StoredProcedure);
            }
            return strResult;

        }
        /// <summary>
        /// 环境管理任务计划审核
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GeneratingTaskProduceCount_Ambient(DataRow Row)
        {
            string sSelect = "";
            string strResult = "true";

            IDbConnection connEdit = new SqlConnection(bp.LoginSQLConnStr);
            // Counts the current user's temporary generation problems whose type is anything other
            // than the normal marker (正常).
            sSelect = "SELECT count(1) FROM Tb_Cp_TaskTempProblem_Ambient where UserCode='" + bp.LoginUserCode + "' AND ProblemType<>'正常'";
            IDataReader sqlResult = connEdit.ExecuteReader(sSelect);
            DataTable dt = sqlResult.ToDataSet().Tables[0];
            sqlResult.Dispose();
            sqlResult.Close();
            // Any non-normal problem makes the result "false"; zero problems keeps "true".
            if (dt.Rows[0][0].ToString() != "0")
            {
                strResult = "false";
            }
            return strResult;

        }
        /// <summary>
        /// 获取进度
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string TakeProgress_Ambient(DataRow Row)
        {
            // Only UserCode and TaskName are used below; the new Id and StartDate are not saved.
            var model = new ELBELIA.Model.Task.Tb_Task()
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = System.DateTime.Now,
                TaskName = "环境管理任务生成"
            };
            // Same lookup as StartTask_Ambient, so it reads the record that the generation job
            // updates.
            string sSelect = "SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'";
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sSelect).Tables[0];
            if (dt.Rows.Count > 0)
            {
                //进度达到100时，结束生成作业
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        // The job is identified by corporation id, user code and task name joined
                        // with underscores.
                        string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_" + "环境管理任务生成";
                        DynamicParameters dp = new DynamicParameters();
                        dp.Add("@UserCode", Bp.LoginUserCode);
                        dp.Add("@JobName", JobName);
                        // Each poll that sees Curr at 100 calls Proc_Job_End again, because
                        // nothing here records that the job has already ended.
                        var result = conn.Execute("Proc_Job_End", dp, null, 120, CommandType.StoredProcedure);
                    }
                }
            }

            // The progress rows are returned whether or not the job ended; with no record the
            // result is an empty array.
            return JSONHelper.FromDataTable(dt);

        }

        /// <summary>
        /// 获取任务生成记录
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskProduceList_Ambient(DataRow Row)
        {
            // Locals shadow the class-level counters, so these totals are discarded.
            int PageCount;//总页数
            int Counts;//总记录数
            string Parm = " AND ISNULL(IsDelete,0)=0 ";
            DateTime dtNow = System.DateTime.Now;
            DateTime dtMaxtime;
            dtMaxtime = System.DateTime.Now;
            if (Row.Table.Columns.Contains("BeginTime") && Row["BeginTime"].ToString() != "")
            {
                // BeginTime and EndTime are compared as text literals that SQL Server converts, so
                // the row values must be in a format it accepts.
                Parm = Parm + " AND  BeginTime  >= '" + Row["BeginTime"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("EndTime") && Row["EndTime"].ToString() != "")
            {
                Parm = Parm + " AND  EndTime  <= '" + Row["EndTime"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("AddUserName") && !string.IsNullOrEmpty(Row["AddUserName"].ToString()))
            {
                // Matches the creator name anywhere in AddUserName.
                Parm += " AND AddUserName like '%" + Row["AddUserName"].ToString().Replace("'", "''") + "%'";
            }

            // Generation records live in the login database, not in a community database, and are
            // ordered by AddTimeBegin.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts, Parm.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTimeBegin", 1, "View_Tb_Cp_TaskProduce_Ambient", "TaskProduceId");
            string Result = JSONHelper.ToEasyUiGrid(ds);
            return Result;
        }
        /// <summary>
        /// 获取任务生成项目明细
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskProduceCommList_Ambient(DataRow Row)
        {
            int PageCount;//总页数
            int Counts;//总记录数
            string Parm = "";
            // Without a TaskProduceId every per-community generation row is returned.
            if (Row.Table.Columns.Contains("TaskProduceId") && Row["TaskProduceId"].ToString() != "")
            {
                Parm = Parm + " AND TaskProduceId = '" + Row["TaskProduceId"].ToString().Replace("'", "''") + "'";
            }

            // CommId serves as both the sort column and the paging key.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts, Parm.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CommId", 1, "View_Tb_CP_TaskProduce_Comm_Ambient", "CommId");
            string Result = JSONHelper.ToEasyUiGrid(ds);
            return Result;
        }
        /// <summary>
        /// 获取临时生成问题信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskTempProblem_Ambient(DataRow Row)
        {
            int PageCount;//总页数
            int Counts;//总记录数
            // Scoped to the current user; this is the same table whose non-normal rows
            // GeneratingTaskProduceCount_Ambient counts.
            string Parm = " AND UserCode='" + bp.LoginUserCode + "'";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts, Parm.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ProblemType", 1, "Tb_Cp_TaskTempProblem_Ambient", "ID");
            string Result = JSONHelper.ToEasyUiGrid(ds);
            return Result;
        }
        /// <summary>
        /// 任务是否已执行
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string IsTaskProduceImplement_Ambient(DataRow Row)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@TaskProduceId", SqlDbType.VarChar,36)
                                      
            };
            // The id is trimmed and sent as VarChar(36).
            parameters[0].Value = Row["TaskProduceId"].ToString().Trim();
            DbHelperSQLP DbSQL = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            var ds = DbSQL.RunProcedure("Proc_Tb_CP_IsTaskProduceImplement_Ambient", parameters, "ds");
            DataTable dt = ds.Tables[0];
            // Returns the first cell of the first result table; an empty result throws instead of
            // returning a default.
            return dt.Rows[0][0].ToString();

        }
        /// <summary>
        /// 删除任务计划操作
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelTaskProduce_Ambient(DataRow Row)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@TaskProduceId", SqlDbType.VarChar,36),
                    new SqlParameter("@UserCode", SqlDbType.VarChar,36)
                                      
            };
            parameters[0].Value = Row["TaskProduceId"].ToString().Trim();
            // The current user's code is passed along with the generation record to delete.
            parameters[1].Value = bp.LoginUserCode;
            DbHelperSQLP DbSQL = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            var ds = DbSQL.RunProcedure("Proc_Tb_CP_DeleteTaskProduce_Ambient", parameters, "ds");

            // Always returns an empty string; the procedure's result set is not examined.
            return "";
        }

        #region 巡更计划任务
        /// <summary>
        /// 计划任务信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPatrolPlanDetailsList_Ambient(DataRow Row)
        {
            int PageCount;
            int Counts;
            string Parm = " AND ISNULL(IsDelete,0)=0 ";
            // This local shadows the class-level SQLConnStr, so the read connection chosen here
            // does not affect other methods.
            string SQLConnStr = "";
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "AMBIENT", "Read");
            // These operator tokens are interpreted by BaseFun.ConvertSearchSql, not by
            // Help.GetSqlParamSplicing, so they follow that helper's token set; each
            // mindate/maxdate pair bounds one time column.
            string[,] Parameters ={
                { "TaskProduceId","string="},
                { "CommId","string="},
                { "TPCId","string="},
                { "LevelId","string="},                    
                { "TaskRoleName","string"},
                { "TaskUserName","string"},
                { "PlanName","string"},
                { "FrequencyTitle","string="},
                { "BeginTimeStart","mindate"},
                { "BeginTimeEnd","maxdate"},
                { "EndTimeStart","mindate"},
                { "EndTimeEnd","maxdate"}
            };
            Parm += BaseFun.ConvertSearchSql(Row, Parameters);
            // Ordered by level, role, frequency and start time, so tasks of one level and role
            // stay grouped.
            DataSet ds = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, Parm.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "TaskLevelName,TaskRoleCode,FrequencyTitle,BeginTime",
                0, "View_Tb_Cp_Task_Ambient", "TaskId");
            string Result = JSONHelper.ToEasyUiGrid(ds);
            return Result;
        }
        /// <summary>
        /// 是否已执行
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string IsPlanImplement_Ambient(DataRow Row)
        {
            string sSelect = "";
            string Ret = "";
            string SQLConnStr = "";
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "AMBIENT", "Read");
            IDbConnection connEdit = new SqlConnection(SQLConnStr);
            // TaskId may hold several ids; CHARINDEX keeps each row whose TaskId occurs inside
            // that string, and DidBeginTime > '' keeps only tasks that have actually begun.
            sSelect = "SELECT TaskNO FROM Tb_Cp_Task_Ambient WHERE CHARINDEX(TaskId,'" + Row["TaskId"].ToString().Replace("'", "''") + "')>0 and DidBeginTime>''";
            IDataReader sqlResult = connEdit.ExecuteReader(sSelect);
            DataTable ds2 = sqlResult.ToDataSet().Tables[0];
            sqlResult.Dispose();
            sqlResult.Close();

            if (ds2.Rows.Count > 0)
            {
                // Each number is prefixed with a comma, giving ",T1,T2" for two started tasks.
                for (int i = 0; i < ds2.Rows.Count; i++)
                {
                    Ret = Ret + "," + ds2.Rows[i]["TaskNO"]?.ToString();
                }
                // Dropping the first character turns ",T1,T2" into "T1,T2"; with no started tasks
                // the result is an empty string.
                Ret = Ret.Substring(1, Ret.Length - 1);
            }
            return Ret;
        }
        /// <summary>
        /// 删除任务
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelTask_Ambient(DataRow Row)
        {
            // The number of comma-separated entries after AppGlobal.ChkStr becomes the amount
            // subtracted from the counters below.
            string[] array = AppGlobal.ChkStr(Row["TaskId"].ToString()).Split(",".ToCharArray());
            string sSelect = "";
            string sSelect2 = "";
            string SQLConnStr = "";
            int sum = array.Length;
          
            // Deletion runs on the community's main connection, while the counters are updated in
            // the login database.
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "AMBIENT", "Main");
            sSelect = "";
            // Standards and points are removed before their tasks, child rows first, using the
            // same CHARINDEX match on the id list.
            sSelect2 = "DELETE FROM dbo.Tb_CP_TaskStandard_Ambient WHERE CHARINDEX(TaskId,'" + Row["TaskId"].ToString().Replace("'", "''") + "')>0;"
                        + "DELETE FROM dbo.Tb_CP_TaskPoint_Ambient WHERE CHARINDEX(TaskId,'" + Row["TaskId"].ToString().Replace("'", "''") + "')>0; "
                        + "DELETE FROM dbo.Tb_CP_Task_Ambient WHERE CHARINDEX(TaskId,'" + Row["TaskId"].ToString().Replace("'", "''") + "')>0";
            new DbHelperSQLP(SQLConnStr).Query(sSelect2);

            // TaskNum drops by the number of list entries rather than the number of rows deleted;
            // for example, "a,b" subtracts 2 from both the generation record and its per-community
            // row.
            sSelect = String.Format("UPDATE dbo.Tb_CP_TaskProduce_Ambient SET TaskNum=TaskNum-{0} WHERE TaskProduceId='{1}';" + "UPDATE dbo.Tb_CP_TaskProduce_Comm_Ambient SET TaskNum=TaskNum-{2} WHERE ID='{3}'",
                    sum, Row["TaskProduceId"].ToString().Replace("'", "''"), sum, Row["TPCId"].ToString().Replace("'", "''"));
            // This update runs separately from the deletes on another connection, so the two are
            // not applied together as one unit.
            new DbHelperSQLP(bp.LoginSQLConnStr).Query(sSelect);

            return "";
        }

        #endregion
        #endregion

    }

}
