/*
 * Runs the prepaid-fee offset report as a background job for the login user and tracks its
 * progress in a Tb_Task row. Operate dispatches on OpType. StartTask creates or resets the user's
 * task row with Curr 0 and IsComplete 0, then ExecuteStat queues the job by passing a built exec
 * statement to Proc_Job_Begin. TakeProgress is called afterwards: it returns the task row as JSON,
 * and once Curr reaches 100 it calls Proc_Job_End and marks the row complete. Both methods find
 * the row by UserCode plus the fixed task name literal and use the first match.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web;

using ELBELIA.DBUtility;
using Dapper;
using DapperExtensions;
using Libraries.核心;
using TWTools;
using ELBELIA.Model.Task;


namespace Libraries
{
    public class OffsetPreCosts:PubInfo
    {
        /// <summary>
        /// Routes on OpType, and any other value returns the empty string. Data must hold at least
        /// one row, because Data.Rows[0] is read before the switch and an empty table throws there.
        /// </summary>
        public override String Operate(String OpType, DataTable Data)
        {
            String rValue = "";
            EasyUiTree myTree = new EasyUiTree();
            DataSet MyDataSet = new DataSet();
            DataRow Row = Data.Rows[0];
            StringBuilder MySql = new StringBuilder();

            switch (OpType)
            {
                case "StartTask":
                    rValue = StartTask(Data);
                    break;
                case "TakeProgress":
                    rValue = TakeProgress(Data);
                    break;
            }
            return rValue;
        }

        /// <summary>
        /// 获取任务条信息
        /// </summary>   
        private String TakeProgress(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            Tb_Task MyTask = new Tb_Task();
            MyTask.Id = Guid.NewGuid().ToString();
            MyTask.UserCode = Bp.LoginUserCode.ToString();
            MyTask.StartDate = System.DateTime.Now;
            MyTask.TaskName = "费用预交冲抵处理";
            IDbConnection db = new SqlConnection(Bp.LoginSQLConnStr);
            // Looks up this user's row for the task name. Single quotes in the user code are
            // doubled so the value stays inside the SQL literal.
            DataTable TaskTable = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT * FROM Tb_Task WHERE UserCode='" + MyTask.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + MyTask.TaskName.ToString() + "'").Tables[0];
            // When no task row exists, nothing is updated and an empty table is serialized.
            if (TaskTable.Rows.Count > 0)
            {
                // StartTask sets Amount to 100 and Curr to 0, so Curr equal to 100 is the
                // completion point. Only then is the job ended and the row flagged; earlier calls
                // just return the current row.
                if (AppGlobal.StrToInt(TaskTable.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection con = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        // The job name is the login user code joined to the task name, so
                        // Proc_Job_End acts on this user's job. The 120 is the command timeout in
                        // seconds.
                        String strJobName = Bp.LoginUserCode + "_费用预交冲抵处理";
                        var PMy = new DynamicParameters();
                        PMy.Add("@UserCode", Bp.LoginUserCode);
                        PMy.Add("@JobName", strJobName);
                        con.Execute("Proc_Job_End", PMy, null, 120, CommandType.StoredProcedure);
                    }
                    string sql_cmd_task = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                    // Reloads the row as a Tb_Task entity by Id so DapperExtensions can update it.
                    // SingleOrDefault yields null if no row has that Id, and the next line then
                    // throws NullReferenceException.
                    Tb_Task myTask = db.Query<Tb_Task>(sql_cmd_task, new { Id = TaskTable.Rows[0]["Id"].ToString() }).SingleOrDefault();

                    myTask.IsComplete = 1;
                    db.Update<Tb_Task>(myTask);
                }
            }
            // Serializes TaskTable as it was read before the update. On the call that completes
            // the job, the JSON therefore still shows the earlier IsComplete value.
            return JSONHelper.FromDataTable(TaskTable);
        }

        /// <summary>
        /// 启动任务条
        /// </summary>   
        private String StartTask(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            String rValue = "true";
            // Login values come from a new BasePage here, while TakeProgress and ExecuteStat read
            // them from Bp.
            BasePage BasePage = new BasePage();
            Tb_Task MyTask = new Tb_Task();
            MyTask.Id = Guid.NewGuid().ToString();
            MyTask.UserCode = BasePage.LoginUserCode.ToString();
            MyTask.StartDate = System.DateTime.Now;
            MyTask.TaskName = "费用预交冲抵处理";
            MyTask.MessageInfo = "初始化报表";
            MyTask.SqlEx = "";
            MyTask.Amount = 100;
            MyTask.Curr = 0;
            MyTask.IsComplete = 0;
            // PipeCode is set only on the new entity, so it is written on first insert and left
            // unchanged when an existing row is reset.
            if (BasePage.LoginOrganCode == TypeRule.GardaLio.BlocCode)
            {
                MyTask.PipeCode = 2;
            }
            else
            {
                MyTask.PipeCode = 1;
            }
            IDbConnection db = new SqlConnection(BasePage.LoginSQLConnStr);
            DataTable TaskTable = new DbHelperSQLP(BasePage.LoginSQLConnStr).Query("SELECT * FROM Tb_Task WHERE UserCode='" + MyTask.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + MyTask.TaskName.ToString() + "'").Tables[0];
            // A new row is inserted only when none exists for this user and task name. Otherwise
            // the first existing row has its progress and message reset, so a rerun restarts from
            // Curr 0.
            if (TaskTable.Rows.Count <= 0)
            {
                db.Insert<Tb_Task>(MyTask);
                rValue = "true";
            }
            else
            {
                string sql_cmd_task = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task myTask = db.Query<Tb_Task>(sql_cmd_task, new { Id = TaskTable.Rows[0]["Id"].ToString() }).SingleOrDefault();
                myTask.Curr = 0;
                myTask.IsComplete = 0;
                myTask.MessageInfo = "初始化报表";
                db.Update<Tb_Task>(myTask);
            }
            // The job is queued only after the task row exists with Curr 0, so the first
            // TakeProgress call after StartTask finds a row. StartTask returns "true" in both
            // branches.
            ExecuteStat(Data);
            return rValue;
        }

        /// <summary>
        /// 执行报表统计
        /// </summary>
        private void ExecuteStat(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            // Passes the community ID through StrToInt and back to text, because it is pasted
            // unquoted into the exec statement.
            string strCommID = AppGlobal.StrToInt(Bp.LoginCommID).ToString();
            string UserCode = Bp.LoginUserCode;
            string strUserRoles = Bp.LoginRoles;
            string strCreYear1 = "";
            // Each filter column is optional. A missing column leaves an empty string, and the
            // numeric filters are parsed to long and formatted back, so a formatted long reaches
            // the SQL text rather than the raw input.
            if (Data.Columns.Contains("CreYear1")) strCreYear1 = Row["CreYear1"].ToString();
            int iCreYear1 = AppGlobal.StrToInt(strCreYear1);
            string strCreMonth1 = "";
            if (Data.Columns.Contains("CreMonth1")) strCreMonth1 = Row["CreMonth1"].ToString();
            int iCreMonth1 = AppGlobal.StrToInt(strCreMonth1);
            string strCreYear2 = "";
            if (Data.Columns.Contains("CreYear2")) strCreYear2 = Row["CreYear2"].ToString();
            int iCreYear2 = AppGlobal.StrToInt(strCreYear2);
            string strCreMonth2 = "";
            if (Data.Columns.Contains("CreMonth2")) strCreMonth2 = Row["CreMonth2"].ToString();
            int iCreMonth2 = AppGlobal.StrToInt(strCreMonth2);
            // StartDate asks CheckDate for day 1 of the first year and month, and EndDate asks for
            // day 31 of the second, whatever the month. For example, month 2 of 2023 passes (2023,
            // 2, 31) and formats whatever date CheckDate returns as yyyy-MM-dd.
            string StartDate = AppGlobal.CheckDate(iCreYear1, iCreMonth1, 1).ToString("yyyy-MM-dd");
            string EndDate = AppGlobal.CheckDate(iCreYear2, iCreMonth2, 31).ToString("yyyy-MM-dd");
            string BuildSNums = "";
            if (Data.Columns.Contains("BuildSNums")) BuildSNums = Row["BuildSNums"].ToString();
            string CustTypeID = "";
            if (Data.Columns.Contains("CustTypeID")) CustTypeID = Row["CustTypeID"].ToString();
            long lCustTypeID = AppGlobal.StrToLong(CustTypeID);
            CustTypeID = lCustTypeID.ToString();
            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs")) CostIDs = Row["CostIDs"].ToString();
            string CustID = "";
            if (Data.Columns.Contains("CustID")) CustID = Row["CustID"].ToString();
            long lCustID = AppGlobal.StrToLong(CustID);
            CustID = lCustID.ToString();
            string RoomID = "";
            if (Data.Columns.Contains("RoomID")) RoomID = Row["RoomID"].ToString();
            long lRoomID = AppGlobal.StrToLong(RoomID);
            RoomID = lRoomID.ToString();
            string HandID = "";
            if (Data.Columns.Contains("HandID")) HandID = Row["HandID"].ToString();
            long lHandID = AppGlobal.StrToLong(HandID);
            HandID = lHandID.ToString();

            string PcoGuid = "";
            if (Data.Columns.Contains("PcoGuid")) PcoGuid = Row["PcoGuid"].ToString();

            String sqlConn = "";

            // A burst connection string is looked up only for a positive community ID. If the ID
            // is not positive or the lookup throws, sqlConn stays empty.
            if (AppGlobal.StrToInt(strCommID) > 0)
            {
                try
                {
                    sqlConn = Burst.GetCommBurstConnectonStr(strCommID, Bp.LoginCorpID);
                }
                catch { }
            }

            using (IDbConnection db = new SqlConnection(sqlConn))
            {
                var my = new DynamicParameters();
                // The report is not run here. Its exec statement is built as text, with string
                // arguments quote-doubled and @OffsetType fixed at 0, and is later handed to
                // Proc_Job_Begin as @ExecuteSQL.
                String strSql = "exec Proc_HSPR_Fees_OffsetPrec @CommID=" + strCommID + ",@UserCode='" + UserCode.Replace("'", "''") + "',@StartDate='" + StartDate + "',@EndDate='" + EndDate + "',@OffsetType = 0,@UserRoles='" + strUserRoles.Replace("'", "''") + "',@CustTypeID =" + CustTypeID.ToString() + ",@BuildSNums='" + BuildSNums.Replace("'", "''") + "',@CostIDs='" + CostIDs.Replace("'", "''") + "',@CustID = " + CustID.ToString() + ",@RoomID = " + RoomID.ToString() + ",@HandID = " + HandID.ToString() + ",@PcoGuid = '" + PcoGuid.Replace("'", "''") + "'";

                my = new DynamicParameters();
                my.Add("@UserCode", Bp.LoginUserCode);
                my.Add("@ReportName", "费用预交冲抵处理");
                my.Add("@ExecuteSQL", strSql);
                // @ReportName uses the same literal as TaskName in StartTask and TakeProgress.
                db.Execute("Proc_Job_Begin", my, null, 120, CommandType.StoredProcedure);

            }
        }
    }
}
