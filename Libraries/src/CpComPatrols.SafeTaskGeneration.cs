/*
 * Handles the safety-management patrol task pages. Each method takes one request DataRow, turns
 * its columns into SQL text or stored-procedure parameters, runs them against a chosen connection
 * string, and returns a JSON string, a status string, or an ExportModel. Most methods pick a
 * per-community connection via bp.GetBurstConnection with "SAFE" and either "Read" or "Main".
 * Progress rows, job procedures, produce counters and temp problems use the login connection
 * instead. Task generation runs in sequence: StartTask_Safe creates or resets a Tb_Task progress
 * row, then ExecuteStat_Safe queues the generation call through Proc_Job_Begin, and
 * TakeProgress_Safe polls that row and calls Proc_Job_End once Curr is 100.
 */
using Dapper;
using DapperExtensions;
using ELBELIA.Common;
using ELBELIA.DBUtility;
using ELBELIA.Model.Sys;
using ELBELIA.Model.Task;
using Libraries;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Model.SystemBase;

namespace Libraries
{
    public partial class CpComPatrols : PubInfo
    {
        #region  成员变量-页面成员、公共成员、业务成员

        #endregion

        /// <summary>
        /// 转义SQL字符串值中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlValue(string value)
        {
            // Null becomes an empty string and each single quote is doubled, so it's becomes it''s
            // inside a quoted T-SQL literal.
            return value == null ? "" : value.Replace("'", "''");
        }

        #region 巡检计划制定/计划任务生成点位

        /// <summary>
        /// 获取任务点位
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskRoute_Safe(DataRow Row)
        {
            // Assigns the shared SQLConnStr field rather than a local, so the value stays on the
            // instance after this call returns.
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "SAFE", "Read");


            string SqlWhere;
            // First result: the task's must-check points in their configured Sort order, with who
            // checked each one and when.
            SqlWhere = "SELECT TaskPointId,DidTime,DidUserName,PointName FROM dbo.View_Tb_CP_TaskPointList_Safe WHERE TaskId='" + SqlValue(Row["TaskId"].ToString()) + "' AND ISNULL(IsMustCheck,0)=1 ORDER BY Sort";
            DataTable dt = new DbHelperSQLP(SQLConnStr).Query(SqlWhere).Tables[0];
            string AllKeyValue = JSONHelper.FromDataTable(dt);

            // Second result: the same points reordered by completion time. ISNULL maps unchecked
            // points to a far-future date, so checked points come first in the order they were
            // done and unchecked ones follow in Sort order.
            SqlWhere = "SELECT TaskPointId FROM dbo.View_Tb_CP_TaskPointList_Safe WHERE TaskId='" + SqlValue(Row["TaskId"].ToString()) + "' AND ISNULL(IsMustCheck,0)=1 ORDER BY ISNULL(DidTime,'2099-12-31'),Sort";
            dt = new DbHelperSQLP(SQLConnStr).Query(SqlWhere).Tables[0];
            // The caller receives two JSON texts joined by one '|', the first holding point
            // details and the second only the ids in completion order.
            AllKeyValue = AllKeyValue + "|" + JSONHelper.FromDataTable(dt);

            return AllKeyValue;
        }

        /// <summary>
        /// 导出巡检计划-安全管理
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private ExportModel ExportCpPlanTaskList_Safe(DataRow Row)
        {

            // If no connection string is found below, this model goes back with none of Field,
            // SqlWhere, View or SQLConnStr set.
            ExportModel Res = new ExportModel();

            // The base condition starts with AND so that the spliced search conditions and flag
            // filters can be appended as further AND terms.
            string SqlWhere = " AND ISNULL(ISDELETE,0)=0";

            // Each pair is a Row column name and a match token; the whole table is handed to
            // Help.GetSqlParamSplicing, and its returned text is appended to the filter.
            string[,] SearchArray ={
                {"CommId","="},
                {"TaskSource","="},
                {"TaskNO","like"},
                {"TaskLevelId","="},
                {"TaskRoleName","like"},
                {"TaskUserName","like"},
                {"StartBeginTime","datetime>="},
                {"EndBeginTime","datetime<="},
                {"StartEndTime","datetime>="},
                {"EndEndTime","datetime<="},
                {"StartDidBeginTime","datetime>="},
                {"EndDidBeginTime","datetime<="},
                {"StartDidEndTime","datetime>="},
                {"EndDidEndTime","datetime<="},
                {"PlanState","num="},
                {"PlanName","like"},
                {"FrequencyTitle","="},
                {"IsClose","num="},
                {"CloseReason","="},
            };

            SqlWhere += Help.GetSqlParamSplicing(Row, SearchArray);


            // Default source view; only the '已完成' flag switches it to the audit view.
            string temView = "View_Tb_CP_TaskPlanMaintenance_Safe";

            // Only three Flag values change the query; any other non-empty value adds no
            // condition.
            if (Row.Table.Columns.Contains("Flag") && !string.IsNullOrEmpty(Row["Flag"].ToString()))
            {
                if (Row["Flag"].ToString() == "未完成")
                {

                    // Any non-empty isDesk value additionally limits unfinished plans to those
                    // whose BeginTime has already passed.
                    if (Row.Table.Columns.Contains("isDesk") && !string.IsNullOrEmpty(Row["isDesk"].ToString()))
                    {
                        SqlWhere = SqlWhere + " AND BeginTime <= getdate()";
                    }
                    // Unfinished means not in state 2, not closed, and either ending after the
                    // current moment or having no EndTime. The current local time is written as
                    // yyyy-MM-dd HH:mm:ss text, which CONVERT style 120 reads back.
                    SqlWhere = SqlWhere + " AND ISNULL(PlanState,0) <> 2 AND (EndTime > CONVERT(DATETIME,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',120) OR ISNULL(EndTime,'')='') AND ISNULL(IsClose,0) <> 1";
                }
                if (Row["Flag"].ToString() == "已过期")
                {
                    // Expired needs a real EndTime before now; a NULL EndTime fails the
                    // comparison, so such plans count as unfinished and never as expired.
                    SqlWhere = SqlWhere + " AND ISNULL(PlanState,0) <> 2 AND EndTime < CONVERT(DATETIME,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',120) AND ISNULL(IsClose,0) <> 1 ";
                }
                if (Row["Flag"].ToString() == "已完成")
                {
                    // Completed plans are matched on PlanState 2 alone and read from a different
                    // view, so the other flag filters do not apply.
                    SqlWhere = SqlWhere + " AND ISNULL(PlanState,0) = 2";
                    temView = "View_Tb_CP_TaskExecutionIsAudit_Safe";
                }

            }

            // CHARINDEX keeps a row when its TaskLevelId occurs anywhere inside the text returned
            // by CanSeeTaskLevel, for example 'L1' inside 'L1,L3'.
            string PWhere = this.CanSeeTaskLevel();

            SqlWhere = SqlWhere + " and CHARINDEX(TaskLevelId,'" + PWhere + "')>0";


            DataSet Ds = new DataSet();
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                // A CommId both narrows the rows and replaces the connection with the community's
                // "Main" connection. Without a CommId, the SQLConnStr field keeps whatever value
                // it already had.
                SqlWhere = SqlWhere + " AND CommId = '" + SqlValue(Row["CommId"].ToString()) + "'";
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "SAFE", "Main");
            }

            if (!string.IsNullOrEmpty(SQLConnStr))
            {
                // Field is a select list whose aliases become export column headers. The CASE
                // branches map PlanState 0, 1 and 2 to state names and any other value to an empty
                // string, and map IsClose 1 to '是' and everything else to '否'.
                Res.Field = @"CommName 项目名称,TaskNO 任务编号,TaskSource 任务来源,
                        TaskTypeName 任务类型,TaskLevelName 任务级别,TaskRoleName as '责任岗位(具体岗位)',
                          TaskUserName 责任人,PlanName 计划名称,FrequencyTitle 计划周期,
                          BeginTime 计划开始时间,EndTime 计划结束时间,PointNum '任务点位数(计划)',
                        MustCheckPointNum  '必查点位数(计划)',OtherPointPercentage '抽查点位覆盖率(计划)%',
                        DidBeginTime 实际开始时间,DidEndTime 实际结束时间,
                        DidAllPointNum '任务点位数(实际)',DidMustCheckPointNum '必查点位数(实际)',DidOtherPointPercentage '抽查点位覆盖率(实际)%',
                        UnqualifiedDeduction 不合格扣分,RiskDeduction 风险性扣分,CompositeScore 综合得分,case PlanState
                        when  0     then    '未开始'
                        when   1     then    '执行中'
                        when  2     then    '已完成'
                        else '' end 计划状态,case  
                        when  EndTime= CurrentTime   then  '是'
                        else    '否' end  是否过期,case IsClose  
                        when   1     then    '是'
                        else '否' end 是否关闭,CloseUserName 关闭人,CloseTime 关闭时间,CloseResonName 关闭原因,
                        CloseRemark 关闭说明";
                Res.SqlWhere = SqlWhere;
                Res.View = temView;
                Res.SQLConnStr = SQLConnStr;
            }


            return Res;
        }

        /// <summary>
        /// 开启任务生成/非巡检计划生成
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string StartTask_Safe(DataRow Row)
        {
            // A new local BasePage named bp hides the class member within this method; its
            // LoginUserCode and LoginSQLConnStr drive the progress row.
            BasePage bp = new BasePage();

            // Amount 100 with Curr 0 starts the progress at zero of a hundred; TakeProgress_Safe
            // treats Curr reaching 100 as finished.
            Tb_Task info = new Tb_Task()
            {
                Id = System.Guid.NewGuid().ToString(),
                UserCode = bp.LoginUserCode.ToString(),
                StartDate = System.DateTime.Now,
                TaskName = "安全管理任务生成",
                MessageInfo = "初始化生成",
                SqlEx = "",
                Amount = 100,
                Curr = 0
            };

            // The DapperExtensions Insert and Update calls below run on this connection.
            IDbConnection Conn = new SqlConnection(bp.LoginSQLConnStr);

            string Resulte = "true";
            // The progress row is keyed by user and the fixed task name, so each user keeps one
            // reusable row for this generation.
            DataTable Task = new DbHelperSQLP(bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + info.UserCode.ToString() + "' AND TaskName='" + info.TaskName.ToString() + "'").Tables[0];

            // First generation for this user: the freshly built record is inserted as is.
            if (Task.Rows.Count <= 0)
            {
                Conn.Insert<Tb_Task>(info);

                Resulte = "true";
            }
            else
            {

                // An existing row is re-read by Id and reset to Curr 0 and IsComplete 0. Without
                // this, a poll right after starting would still see the previous run's 100 and end
                // the job at once.
                string SqlWhere = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                var InfoTask = Conn.Query<Tb_Task>(SqlWhere, new { Id = Task.Rows[0]["Id"].ToString() }).SingleOrDefault();
                InfoTask.Curr = 0;
                InfoTask.IsComplete = 0;
                InfoTask.MessageInfo = "初始化生成";

                Conn.Update(InfoTask);

            }

            // Generation is queued only after the progress row is ready. ExecuteStat_Safe's return
            // value is ignored, so this method always reports "true".
            ExecuteStat_Safe(Row);
            return Resulte;
        }

        /// <summary>
        /// 执行计划生成存储过程
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ExecuteStat_Safe(DataRow Row)
        {
            // Resulte is not reassigned anywhere below, so this method returns "false" whether or
            // not the job call succeeds.
            string Resulte = "false";

            string PlanId = "";
            string BeginTime = "";
            string EndTime = "";
            string TaskCode = "";

            //计划ID

            if (Row.Table.Columns.Contains("PlanId") && Row["PlanId"].ToString().Trim() != "")
            {
                // The trimmed PlanId text goes to the procedure unchanged as @PlanIds.
                PlanId = Row["PlanId"].ToString().Trim();
            }

            if (Row.Table.Columns.Contains("BeginTime") && Row["BeginTime"].ToString() != "")
            {
                BeginTime = Row["BeginTime"].ToString();
            }

            if (Row.Table.Columns.Contains("EndTime") && Row["EndTime"].ToString() != "")
            {
                // One day is added so the chosen end date is included: a date parsed as midnight
                // becomes midnight of the next day. The result is formatted by DateTime.ToString
                // in the current culture.
                DateTime EndT = DateTime.Parse(Row["EndTime"].ToString());
                EndT = EndT.AddDays(1);
                EndTime = EndT.ToString();
            }


            // The generation procedure receives the plan id text as its task code.
            TaskCode = PlanId;

            using (IDbConnection SysConn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                DynamicParameters p = new DynamicParameters();


                string ExeSql;
                // The generation procedure call is built as text rather than run here; it travels
                // as @ExecuteSQL to Proc_Job_Begin together with the corp id, user and database
                // name.
                ExeSql = "exec Proc_Tb_CP_PatrolPlanGeneration_Safe @PlanIds='" + SqlValue(TaskCode) + "',@BeginTime='" + SqlValue(BeginTime) + "',@EndTime='" + EndTime + "',@AddPId='" + bp.LoginUserCode + "',@TaskSource='手动生成'";

                p = new DynamicParameters();
                p.Add("@CorpID", Bp.LoginCorpID);
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "安全管理任务生成");
                p.Add("@ExecuteSQL", ExeSql);
                p.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));

                // Proc_Job_Begin runs as a stored procedure with a 120-second command timeout and
                // no transaction.
                SysConn.Execute("Proc_Job_Begin", p, null, 120, CommandType.StoredProcedure);

            }

            return Resulte;
        }

        /// <summary>
        /// 计划任务生成_任务生产前查询
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GeneratingTaskProduceCount_Safe(DataRow Row)
        {

            string SqlWhere = "";

            string Result = "true";

            IDbConnection Conn = new SqlConnection(bp.LoginSQLConnStr);

            //是否存在错误
            SqlWhere = "SELECT count(1) FROM Tb_Cp_TaskTempProblem_Safe where UserCode='" + bp.LoginUserCode + "' AND ProblemType<>'正常'";

            IDataReader RIR = Conn.ExecuteReader(SqlWhere);

            DataTable Task = RIR.ToDataSet().Tables[0]; RIR.Dispose(); RIR.Close();

            // count(1) always yields exactly one row, so Rows[0][0] exists. Any non-zero count,
            // for example 3, makes the result "false".
            if (Task.Rows[0][0].ToString() != "0")
            {
                Result = "false";
            }

            return Result;
        }

        /// <summary>
        /// 查询计划生成状态
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string TakeProgress_Safe(DataRow Row)
        {
            // Only UserCode and TaskName from this object are read, and only to build the lookup
            // query.
            Tb_Task info = new Tb_Task()
            {
                Id = System.Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = System.DateTime.Now,
                TaskName = "安全管理任务生成"
            };

            DataTable Task = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + info.UserCode.ToString() + "' AND TaskName='" + info.TaskName.ToString() + "'").Tables[0];

            if (Task.Rows.Count > 0)
            {
                // Once Curr is 100, the job is closed through Proc_Job_End under the name
                // CorpID_UserCode_安全管理任务生成. Every later poll that still finds 100 calls it again.
                if (AppGlobal.StrToInt(Task.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection SysConn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_" + "安全管理任务生成";

                        DynamicParameters p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", JobName);
                        SysConn.Execute("Proc_Job_End", p, null, 120, CommandType.StoredProcedure);
                    }

                }
            }

            // The progress row itself goes back to the caller as JSON so the page can show Curr
            // and MessageInfo.
            return JSONHelper.FromDataTable(Task);
        }
        #endregion

        #region 巡检计划制定/计划生产管理
        /// <summary>
        /// 获取巡检计划生产
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskProduceList_Safe(DataRow Row)
        {

            // Lists generation batches that are not soft-deleted, paged by the Row's page and rows
            // values.
            string SqlWhere = " AND ISNULL(IsDelete,0)=0 ";

            int PageCount;

            int Counts;

            DateTime BeginTime = DateTime.Now;

            DateTime EndTime = DateTime.Now;

            //时间
            if (Row.Table.Columns.Contains("BeginTime") && Row["BeginTime"].ToString() != "")
            {
                // Both bounds are compared as quoted text, so a batch qualifies only when its
                // period lies inside the requested range.
                SqlWhere = SqlWhere + " AND  BeginTime  >= '" + SqlValue(Row["BeginTime"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("EndTime") && Row["EndTime"].ToString() != "")
            {
                SqlWhere = SqlWhere + " AND  EndTime  <= '" + SqlValue(Row["EndTime"].ToString()) + "'";
            }

            if (Row.Table.Columns.Contains("AddUserName") && !string.IsNullOrEmpty(Row["AddUserName"].ToString()))
            {
                SqlWhere = SqlWhere + " AND AddUserName like '%" + SqlValue(Row["AddUserName"].ToString()) + "%'";
            }

            // Row must contain page and rows columns, because missing columns make the indexer
            // throw before any query runs. AddTimeBegin and flag 1 are the sort settings passed to
            // BaseGetData.GetList.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts, SqlWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTimeBegin", 1, "View_Tb_Cp_TaskProduce_Safe", "TaskProduceId");

            string JsonColumn = JSONHelper.ToEasyUiGrid(ds);
            return JsonColumn;
        }

        /// <summary>
        /// 获取巡检计划生产公司
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskProduceCommList_Safe(DataRow Row)
        {

            string SqlWhere = "";

            int PageCount;

            int Counts;

            // With no TaskProduceId, no filter is added and communities from all batches are
            // listed.
            if (Row.Table.Columns.Contains("TaskProduceId") && Row["TaskProduceId"].ToString() != "")
            {
                SqlWhere = SqlWhere + " AND TaskProduceId = '" + SqlValue(Row["TaskProduceId"].ToString()) + "'";
            }

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts, SqlWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CommId", 1, "View_Tb_CP_TaskProduce_Comm_Safe", "CommId");

            string JsonColumn = JSONHelper.ToEasyUiGrid(ds);
            return JsonColumn;
        }


        /// <summary>
        /// 获取临时计划生成集合
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskTempProblem_Safe(DataRow Row)
        {
            // Limits the problem list to rows belonging to the logged-in user.
            string SqlWhere = " AND UserCode='" + bp.LoginUserCode + "'";

            int PageCount;

            int Counts;

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts, SqlWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ProblemType", 1, "Tb_Cp_TaskTempProblem_Safe", "ID");

            string JsonColumn = JSONHelper.ToEasyUiGrid(ds);

            return JsonColumn;
        }


        #endregion

        #region 巡检计划制定/巡检计划维护
        /// <summary>
        ///  判断是否能删除巡检计划生产任务
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string IsTaskProduceImplement_Safe(DataRow Row)
        {
            SqlParameter[] param = {
		                           new SqlParameter("@TaskProduceId",SqlDbType.VarChar,36)
		                       };
            param[0].Value = Row["TaskProduceId"].ToString().Trim();

            // Runs on PubConstant.PrivateConnectionString rather than a community connection, and
            // returns the first cell of the procedure's first result set. It throws if that result
            // set has no rows.
            return new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_CP_IsTaskProduceImplement_Safe", param, "ds").Tables[0].Rows[0][0].ToString();
        }

        /// <summary>
        /// 删除巡检计划生产
        /// </summary>
        /// <param name="Row"></param>
        public string DelTaskProduce_Safe(DataRow Row)
        {
            SqlParameter[] param = {
		                           new SqlParameter("@TaskProduceId",SqlDbType.VarChar,36),
									new SqlParameter("@UserCode",SqlDbType.VarChar,36),
		                       };
            // The id is trimmed so stray spaces from the request do not break the VarChar(36)
            // match.
            param[0].Value = Row["TaskProduceId"].ToString().Trim();
            param[1].Value = bp.LoginUserCode;
            DbHelperSQLP siu = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // Deletion is left entirely to the procedure; the method returns an empty string
            // regardless of what it removed.
            siu.RunProcedure("Proc_Tb_CP_DeleteTaskProduce_Safe", param, "ds");
            return "";
        }
        #endregion
        #region 巡检计划制定-计划任务生成
        //安全管理任务生成方法
        //获取任务计划生成集合
        public string GetPatrolPlanDetailsList_Safe(DataRow Row)
        {

            // Lists generated tasks from the community's "Read" connection; the local SQLConnStr
            // leaves the shared field untouched.
            string SqlWhere = " AND ISNULL(IsDelete,0)=0 ";

            int PageCount;
            int Counts;

            string SQLConnStr = "";
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "SAFE", "Read");
            string[,] SearchArray ={ 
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
                                    {"EndTimeEnd","maxdate"},
    };
            // These match tokens use the BaseFun.ConvertSearchSql format, which differs from the
            // tokens given to Help.GetSqlParamSplicing in the export.
            SqlWhere += BaseFun.ConvertSearchSql(Row, SearchArray);


            // Sorts by level, role, frequency and begin time with flag 0, so tasks of one level
            // and role stay grouped.
            DataSet ds = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, SqlWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "TaskLevelName,TaskRoleCode,FrequencyTitle,BeginTime", 0, "View_Tb_Cp_Task_Safe", "TaskId");

            string JsonColumn = JSONHelper.ToEasyUiGrid(ds);
            return JsonColumn;
        }

        public string IsPlanImplement_Safe(DataRow Row)
        {
            string SqlWhere = "";
            string TaskNO = "";
            string SQLConnStr = "";
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "SAFE", "Read");
            System.Data.IDbConnection Conn = new SqlConnection(SQLConnStr);
            // TaskId may hold several comma-separated ids; CHARINDEX keeps every task whose id
            // occurs in that text. DidBeginTime > '' keeps only tasks that have started.
            SqlWhere = "SELECT TaskNO FROM Tb_Cp_Task_Safe WHERE CHARINDEX(TaskId,'" + SqlValue(Row["TaskId"].ToString()) + "')>0 and DidBeginTime>''";
            System.Data.IDataReader IR = Conn.ExecuteReader(SqlWhere);
            DataTable dtCheck = IR.ToDataSet().Tables[0]; IR.Dispose(); IR.Close();
            if (dtCheck.Rows.Count > 0)
            {
                for (int i = 0; i < dtCheck.Rows.Count; i++)
                {
                    // Builds a leading-comma list: task numbers N1 and N2 give ",N1,N2".
                    TaskNO = TaskNO + "," + dtCheck.Rows[i]["TaskNO"]?.ToString();
                }
                // Drops the first comma, turning ",N1,N2" into "N1,N2"; with no started tasks the
                // method returns an empty string.
                TaskNO = TaskNO.Substring(1, TaskNO.Length - 1);
            }
            return TaskNO;
        }

        /// <summary>
        /// 删除每条任务
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelTask_Safe(DataRow Row)
        {
            // The comma-split length is the number of tasks to subtract from the counters, so
            // "a,b,c" gives count 3.
            string[] idstr1 = (AppGlobal.ChkStr(Row["TaskId"].ToString())).Split(',');
            string SqlWhere = "";
            string SqlWhere1 = "";
            string SQLConnStr = "";
            int count = idstr1.Length;
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "SAFE", "Main");
            // Standards and points of the matched tasks are deleted before the task rows
            // themselves, all in one batch on the community's "Main" connection.
            SqlWhere1 = "DELETE FROM dbo.Tb_CP_TaskStandard_Safe WHERE CHARINDEX(TaskId,'" + SqlValue(Row["TaskId"].ToString()) + "')>0;DELETE FROM dbo.Tb_CP_TaskPoint_Safe WHERE CHARINDEX(TaskId,'" + SqlValue(Row["TaskId"].ToString()) + "')>0; DELETE FROM dbo.Tb_CP_Task_Safe WHERE CHARINDEX(TaskId,'" + SqlValue(Row["TaskId"].ToString()) + "')>0";
            new DbHelperSQLP(SQLConnStr).Query(SqlWhere1);

            // Both counters drop by the number of ids sent, not by rows actually deleted. The
            // update runs on the login connection as a separate call after the deletes.
            SqlWhere = string.Format("UPDATE dbo.Tb_CP_TaskProduce_Safe SET TaskNum=TaskNum-{0} WHERE TaskProduceId='{1}';UPDATE dbo.Tb_CP_TaskProduce_Comm_Safe SET TaskNum=TaskNum-{2} WHERE ID='{3}'", count, SqlValue(Row["TaskProduceId"].ToString()), count, SqlValue(Row["TPCId"].ToString()));
            new DbHelperSQLP(this.bp.LoginSQLConnStr).Query(SqlWhere);

            return "";
        }
        #endregion



        #region 巡检计划制定/巡检计划维护
        /// <summary>
        ///  获取巡检计划维护集合
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetInspectionPlanMaintenance_Safe(DataRow Row)
        {
            string SQLConnStr = "";
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "SAFE", "Read");
            // Unlike the export, this list uses the BaseFun token set and handles the overdue flag
            // and two end-date bounds separately.
            string SqlWhere = " AND ISNULL(IsDelete,0)=0";

            string[,] SearchArray ={ 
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
                                    {"CloseReason","string="},
    };
            SqlWhere += BaseFun.ConvertSearchSql(Row, SearchArray);
            if (Row.Table.Columns.Contains("IsOverDue") && !string.IsNullOrEmpty(Row["IsOverDue"].ToString()))
            {
                // IsOverDue "1" selects unfinished tasks already past EndTime; any other non-empty
                // value selects unfinished tasks not yet due.
                if (Row["IsOverDue"].ToString() == "1") SqlWhere += " and EndTime < getdate() and isnull(DidEndTime,'')=''";
                else SqlWhere += " and EndTime >= getdate() and isnull(DidEndTime,'')=''";
            }
            if (Row.Table.Columns.Contains("EndEndTime") && !string.IsNullOrEmpty(Row["EndEndTime"].ToString()))
            {
                // Upper bounds on EndTime and DidEndTime are added as plain text comparisons
                // outside the search table.
                SqlWhere = SqlWhere + " and EndTime <= '" + SqlValue(Row["EndEndTime"].ToString()) + "'";
            }

            if (Row.Table.Columns.Contains("EndDidEndTime") && !string.IsNullOrEmpty(Row["EndDidEndTime"].ToString()))
            {
                SqlWhere = SqlWhere + " and DidEndTime <= '" + SqlValue(Row["EndDidEndTime"].ToString()) + "'";
            }
            string PWhere = this.CanSeeTaskLevel();
            SqlWhere = SqlWhere + " and CHARINDEX(TaskLevelId,'" + PWhere + "')>0";
            string temView = "View_Tb_CP_TaskPlanMaintenance_Safe";
            DataSet Ds = new DataSet();
            // Without a community connection string, the method returns an empty grid instead of
            // querying.
            if (!string.IsNullOrEmpty(SQLConnStr))


                Ds = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, SqlWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "TaskNO", 1, temView, "TaskId");
            else return "{\"total\":0,\"rows\":[]}";


            string JsonColumn = JSONHelper.ToEasyUiGrid(Ds);
            return JsonColumn;
        }

        /// <summary>
        /// 开启任务生成
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string BuildTaskTemp_Safe(DataRow Row)
        {
            String Resulte = "";
            String SQLConnStr = "";

            // The temporary generation runs on the community's "Main" connection.
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "SAFE", "Main");
            string EndTimeStr = "";

            if (Row.Table.Columns.Contains("EndTime") && Row["EndTime"].ToString() != "")
            {
                // Same end-date shift as ExecuteStat_Safe: one day is added so the last chosen day
                // is included.
                DateTime EndT = DateTime.Parse(Row["EndTime"].ToString());
                EndT = EndT.AddDays(1);
                EndTimeStr = EndT.ToString();
            }

            // Row must carry every column named here, because any missing one throws. RoleCode,
            // UserCode, RoleName and UserName from the page are passed as the responsible role and
            // person, while @AddPId records the logged-in user.
            SqlParameter[] param = {
		                                   new SqlParameter("@PlanId",Row["PlanId"].ToString()),
                                           new SqlParameter("@CommId",Row["CommId"].ToString()),
		                                   new SqlParameter("@ProduceBeginTime",Row["BeginTime"].ToString()),
		                                   new SqlParameter("@ProduceEndTime", EndTimeStr),
		                                   new SqlParameter("@AddPId",bp.LoginUserCode),
		                                   new SqlParameter("@WorkTime",Row["WorkTime"].ToString()),
		                                   new SqlParameter("@WorkWeek",Row["WorkWeek"].ToString()),
										   new SqlParameter("@WorkMonth",Row["WorkMonth"].ToString()),
		                                   new SqlParameter("@FrequencyTitle",Row["FrequencyTitle"].ToString()),
		                                   new SqlParameter("@TaskRoleCode",Row["RoleCode"].ToString()),
		                                   new SqlParameter("@TaskUserCode",Row["UserCode"].ToString()),
		                                   new SqlParameter("@TaskRoleName",Row["RoleName"].ToString()),
		                                   new SqlParameter("@TaskUserName",Row["UserName"].ToString())
		                               };

            // The procedure's first cell is returned as the page's result string.
            Resulte = new DbHelperSQLP(SQLConnStr).RunProcedure("Proc_Tb_CP_StartPatrolPlanGeneration_Temp_Safe", param, "ds").Tables[0].Rows[0][0].ToString();

            return Resulte;
        }


        /// <summary>
        /// 查看巡检计划

        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SelInspectionPlanMaintenance_Safe(DataRow Row)
        {

            string SQLConnStr = "";
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "SAFE", "Read");
            // Reads one task's maintenance row by exact TaskId.
            string sqlString = "select * from View_Tb_CP_TaskPlanMaintenance_Safe where TaskId='" + SqlValue(Row["TaskId"].ToString()) + "'";

            DataTable dt = new DbHelperSQLP(SQLConnStr).Query(sqlString.ToString()).Tables[0];

            string JsonColumn = JSONHelper.FromDataTable(dt);

            return JsonColumn;
        }



        /// <summary>
        /// 变更配置信息

        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveInspectionPlanMaintenanceEdit_Safe(DataRow Row)
        {
            String Resulte = "";
            String SQLConnStr = "";
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "SAFE", "Main");
            // The task's new times and responsible role and person go to the edit procedure, which
            // also receives the logged-in user code.
            SqlParameter[] param = {
		                        new SqlParameter("@TaskId",Row["TaskId"].ToString()),
		                        new SqlParameter("@NewBeginTime",Row["NewBeginTime"].ToString()),
		                        new SqlParameter("@NewEndTime",Row["NewEndTime"].ToString()),
				                new SqlParameter("@NewTaskRoleCode",Row["NewTaskRoleCode"].ToString()),
		                        new SqlParameter("@NewTaskUserCode",Row["NewTaskUserCode"].ToString()),
		                        new SqlParameter("@NewTaskRoleName",Row["NewTaskRoleName"].ToString()),
		                        new SqlParameter("@NewTaskUserName",Row["NewTaskUserName"].ToString()),
		                        new SqlParameter("@UserCode",bp.LoginUserCode)
		                               };
            DbHelperSQLP siu = new DbHelperSQLP(SQLConnStr);
            siu.RunProcedure("Proc_Tb_CP_SaveTaskEdit_Safe", param, "ds");


            return "";
        }


        /// <summary>
        /// 查询安全任务维护历史记录
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SeeHistory_Safe(DataRow Row)
        {

            // Resulte holds the WHERE condition text, not a result.
            String Resulte = "";

            //TaskId
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                Resulte = Resulte + " TaskId = '" + SqlValue(Row["TaskId"].ToString()) + "'";
            }

            string sqlString = "select * from View_Tb_CP_TaskMaintenanceHistory_Safe where " + Resulte;
            string SQLConnStr = "";
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "SAFE", "Read");
            DataTable dt = new DbHelperSQLP(SQLConnStr).Query(sqlString.ToString()).Tables[0];

            string JsonColumn = JSONHelper.FromDataTable(dt);

            return JsonColumn;
        }


        /// <summary>
        /// 删除巡检计划
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelInspectionPlanMaintenance_Safe(DataRow Row)
        {
            string SqlWhere = "";
            string SQLConnStr = "";
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "SAFE", "Main");
            // Removes the tasks with the same three-table delete as DelTask_Safe, but leaves the
            // batch counters unchanged.
            SqlWhere = "DELETE FROM dbo.Tb_CP_TaskStandard_Safe WHERE CHARINDEX(TaskId,'" + SqlValue(Row["TaskId"].ToString()) + "')>0;DELETE FROM dbo.Tb_CP_TaskPoint_Safe WHERE CHARINDEX(TaskId,'" + SqlValue(Row["TaskId"].ToString()) + "')>0; DELETE FROM dbo.Tb_CP_Task_Safe WHERE CHARINDEX(TaskId,'" + SqlValue(Row["TaskId"].ToString()) + "')>0";


            new DbHelperSQLP(SQLConnStr).Query(SqlWhere);

            return "";
        }


        /// <summary>
        /// 保存关闭配置信息

        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveInspectionPlanMaintenanceColse_Safe(DataRow Row)
        {

            String SQLConnStr = "";
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "SAFE", "Main");
            string TaskId = Row["TaskId"].ToString();

            // Marks every task whose id occurs in the TaskId text as closed, storing the close
            // user, time, reason and remark exactly as sent.
            string SqlWhere = "update Tb_CP_Task_Safe set CloseUserCode='" + SqlValue(Row["CloseUserCode"].ToString()) + "',CloseTime='" + SqlValue(Row["CloseTime"].ToString()) + "',CloseReason='" + SqlValue(Row["CloseReason"].ToString()) + "',CloseRemark='" + SqlValue(Row["CloseRemark"].ToString()) + "',IsClose=1 where CHARINDEX(TaskId,'" + SqlValue(Row["TaskId"].ToString()) + "')>0";

            new DbHelperSQLP(SQLConnStr).Query(SqlWhere);

            return "";
        }

        #endregion
    }

}
