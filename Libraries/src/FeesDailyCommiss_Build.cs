/*
 * Runs a per-user background statistics report in three steps chosen by Operate. StartTask creates
 * or resets the user's Tb_Task row, then hands a composed EXEC statement to Proc_Job_Begin.
 * TakeProgress returns that task row as JSON and calls Proc_Job_End once its Curr value reads 100.
 * LoadData pages the login user's rows from VIEW_HSPR_FeesDailyCommiss_Build_Show_Filter.
 * StartTask and TakeProgress find the task row by login user code plus the same fixed task name,
 * so that literal must stay identical in both. StartTask reads the user code and connection string
 * from a new BasePage; the other steps read them from Bp.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Dapper;
using System.Web;
using ELBELIA.Model.Task;
using System.Data.SqlClient;
using System.Data;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using DapperExtensions;
using NPOI.XSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using ELBELIA.DBUtility;
namespace Libraries
{
    /// <summary>
    /// 按费项期间报表-楼宇
    /// </summary>
    /// <remarks>
    /// 功能描述：收费日明细表
    /// </remarks>
    public class FeesDailyCommiss_Build : PubInfo
    {
        /// <summary>
        /// Dispatches on OpType and returns the handler's text; an unrecognised OpType returns an
        /// empty string. Data must hold at least one row, because Rows[0] is read before the switch
        /// and throws IndexOutOfRangeException on an empty table, even for handlers that never use
        /// it.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string jsontext = "";
            EasyUiTree entity = new EasyUiTree();
            DataSet ds = new DataSet();

            DataRow dr = null;
            dr = Data.Rows[0];

            StringBuilder sb = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    {
                        jsontext = LoadData(Data);
                        break;
                    }
                case "StartTask"://任务启动
                    {
                        jsontext = StartTask(Data);
                        break;
                    }
                case "TakeProgress"://获取进度
                    {
                        jsontext = TakeProgress(Data);
                        break;
                    }
                default: break;
            }
            return jsontext;
        }

        /// <summary>
        /// 绑定列表数据
        /// </summary>
        /// <param name="Data">传入条件</param>
        private string LoadData(DataTable Data)
        {
            int pageCount = 0;
            int recordCount = 0;
            DataRow dr = Data.Rows[0];
            // Restricts the grid to the current user's rows; the same fragment is also stored in
            // Bp.LoginExcelSQL.
            String sqlwhere = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  ";//显示统计界面
            Bp.LoginExcelSQL = sqlwhere;

            // page and rows come from the request row; Convert.ToInt32 throws FormatException when
            // either holds non-numeric text.
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, sqlwhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
            "ID", 0, "VIEW_HSPR_FeesDailyCommiss_Build_Show_Filter", "ID");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// 获取进度
        /// </summary>
        /// <param name="Data">传入条件</param>
        private string TakeProgress(DataTable Data)
        {
            DataRow dr = null;
            dr = Data.Rows[0];
            Tb_Task task = new Tb_Task();
            task.Id = System.Guid.NewGuid().ToString();
            task.UserCode = Bp.LoginUserCode.ToString();
            task.StartDate = DateTime.Now;
            task.TaskName = "按费项期间报表-楼宇";

            // Looks up the user's task by login user code plus the fixed task name, the same key
            // StartTask inserts under.
            DataTable dt = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode.ToString() + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                // 100 is the Amount StartTask writes, so the job is ended only when progress is
                // complete; if several rows match, only the first is checked.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection connPRTDB = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
                    {
                        //结束统计任务
                        var string_UserCode = Bp.LoginUserCode;
                        // Job name is the login user code, an underscore and the task name, e.g.
                        // user code u01 gives u01_ followed by the task name.
                        var string_JobName = Bp.LoginUserCode + "_按费项期间报表-楼宇" ;
                        var param = new DynamicParameters();
                        param.Add("@UserCode", string_UserCode);
                        param.Add("@JobName", string_JobName);
                        connPRTDB.Execute("Proc_Job_End", param, commandType: CommandType.StoredProcedure,
                             commandTimeout: 120);
                    }
                }
            }
            // The queried table is returned as JSON whether or not the job was ended, so the
            // caller also sees the final Curr; it is empty when no task exists.
            var jsonStr = JSONHelper.FromDataTable(dt);
            return jsonStr;
        }

        /// <summary>
        /// 启动任务
        /// </summary>
        /// <param name="Data">传入条件</param>
        private string StartTask(DataTable Data)
        {

            // User code and connection string for this step come from a fresh BasePage rather than
            // Bp.
            BasePage page = new BasePage();
            DataRow dr = null;
            dr = Data.Rows[0];
            Tb_Task task = new Tb_Task();

            task.Id = Guid.NewGuid().ToString();
            task.UserCode = page.LoginUserCode.ToString();
            task.StartDate = DateTime.Now;
            task.TaskName = "按费项期间报表-楼宇";
            task.MessageInfo = "请稍后,正在准备统计.";
            task.Amount = 100;
            task.Curr = 0;
            IDbConnection conn = new SqlConnection(page.ContionString_Burst_Charge_Main);
            DataTable dt = new DbHelperSQLP(page.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode.ToString() + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];
            // No row yet for this user and report: insert the new task with Curr 0 of Amount 100.
            if (dt.Rows.Count <= 0)//不存在相同任务 
            {
                conn.Insert(task, null, null);
            }
            else//存在相同的任务
            {
                var sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // Reloads the existing row as an entity so DapperExtensions can update it;
                // SingleOrDefault returns null if the row vanished after the first query, and the
                // next line would then throw NullReferenceException.
                Tb_Task ent = conn.Query<Tb_Task>(sql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                // Resets progress, completion, start time and delete flag, so TakeProgress does
                // not read the previous run's Curr of 100 and end the new job straight away.
                ent.Curr = 0;
                ent.IsComplete = 0;
                ent.StartDate = DateTime.Now;
                ent.IsDelete = 0;
                conn.Update(ent);
            }
            // The statistic is queued only after the task row exists or has been reset; "true" is
            // returned once Proc_Job_Begin has returned.
            ExecuteStat(Data);
            return "true";
        }

        /// <summary>
        /// 执行报表统计
        /// </summary>
        /// <param name="Data">传入条件</param>
        private void ExecuteStat(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string ChargeBeginDate = "";//开始日期
            // Each filter is optional: a missing column leaves it empty, and single quotes are
            // doubled so the value can sit inside a quoted T-SQL literal.
            if (Data.Columns.Contains("EditBeginDate"))
		    {
		        ChargeBeginDate = dr["EditBeginDate"].ToString().Replace("'", "''");   
		    }
            string ChargeEndDate = "";//结束日期
            if (Data.Columns.Contains("EditEndDate"))
		    {
		       ChargeEndDate = dr["EditEndDate"].ToString().Replace("'", "''");
		    }
            string BuildSNum = "";//楼宇
            if (Data.Columns.Contains("BuildSNum"))
		    {
		        BuildSNum = dr["BuildSNum"].ToString().Replace("'", "''");
		    }
            string RegionSNum = "";//区域
            if (Data.Columns.Contains("RegionSNum"))
		    {
		        RegionSNum = dr["RegionSNum"].ToString().Replace("'", "''");
		    }
            string UserCode = "";//操作人
            if (Data.Columns.Contains("UserCode"))
		    {
		        UserCode = dr["UserCode"].ToString().Replace("'", "''");
		    }
            string ChargeMode = "";//收款方式
            if (Data.Columns.Contains("ChargeMode"))
            {
                // Outer commas are trimmed before escaping, e.g. ",1,2," becomes "1,2".
                ChargeMode = dr["ChargeMode"].ToString().Trim(',').Replace("'", "''");
            }
            string ShowType = "";//显示方式
            if (Data.Columns.Contains("ShowType"))
            {
                ShowType = dr["ShowType"].ToString().Replace("'", "''");
            }

            using (IDbConnection connPRTDB = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
            {
                //执行统计过程
                var string_SQL = @"EXEC Proc_HSPR_FeesDailyCommiss_Build_Static @CommID=" + Bp.LoginCommID + ",@SearchUserCode='" + Bp.LoginUserCode +
                   "',@ChargeDate1='" + ChargeBeginDate + "',@ChargeDate2='" + ChargeEndDate + "',@RegionSNums='" + RegionSNum + "',@BuildSNums='" + BuildSNum + "'" + 
                   ",@UserCode='" + UserCode + "',@ChargeMode='" + ChargeMode + "',@ShowType='" + ShowType + "'";
              
                var param = new DynamicParameters();
                param = new DynamicParameters();
                param.Add("@UserCode", Bp.LoginUserCode);
                param.Add("@ReportName", "按费项期间报表-楼宇");
                param.Add("@ExecuteSQL", string_SQL);
                // Uses a 120-second timeout; an exception from the procedure propagates through
                // StartTask to Operate after the task row has already been written.
                connPRTDB.Execute("Proc_Job_Begin",param, commandType: CommandType.StoredProcedure,
                         commandTimeout: 120);
            }
        }

    }
}
