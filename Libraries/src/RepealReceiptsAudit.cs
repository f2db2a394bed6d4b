/*
 * Handles the receipt-repeal audit as a per-user background job, along with two worker classes
 * that audit a range of IDs one at a time. Operate sends "StartTask" to StartTask and
 * "TakeProgress" to TakeProgress. StartTask creates or resets the user's row in
 * RepealReceiptsAudit_Task, found by UserCode plus the fixed TaskName. It then calls ExecuteStat,
 * which builds an EXEC statement and hands it to Proc_Job_Begin. TakeProgress reads that same row
 * back as JSON and calls Proc_Job_End once the row's Curr reaches 100. The workAuditFees and
 * workAuditPre workers loop over iMinIID..iMaxIID and report progress through their public State
 * and Percent fields.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using ELBELIA.Model.Task;
using DapperExtensions;
using Dapper;
using System.Linq;
using Model;

namespace Libraries
{
    /// <summary>
    /// 描述：票据撤销审核
    /// </summary>
    public class RepealReceiptsAudit : PubInfo
    {
        /// <summary>
        /// Data must contain at least one row, because Rows[0] is read before dispatch. Any OpType
        /// other than the two handled cases returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            var ResultText = "";

            EasyUiTree Tree = new EasyUiTree();
            DataSet DataSource = new DataSet();
            DataRow PR = Data.Rows[0];

            StringBuilder Sb = new StringBuilder();

            switch (OpType)
            {
                case "StartTask":            //开始任务
                    ResultText = StartTask(Data);
                    break;
                case "TakeProgress":         //进度查询
                    ResultText = TakeProgress(Data);
                    break;
            }
            return ResultText;
        }

        #region 方法实现
        /// <summary>
        /// 方法：获取任务进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string TakeProgress(DataTable Data)
        {
            DataRow PR = Data.Rows[0];

            // Only UserCode and TaskName from this object are used, as the lookup key. The new Id
            // and StartDate are never written anywhere.
            RepealReceiptsAudit_Task Analysis = new RepealReceiptsAudit_Task
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "票据撤销审核",
            };
            ELBELIA.DBUtility.DbHelperSQLP dbExecutor = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr);
            // Quotes in the key values are doubled, and the matching rows are later returned as
            // JSON whether or not any exist.
            DataTable Dt = dbExecutor.Query("SELECT "
              + " * "
              + "FROM RepealReceiptsAudit_Task WHERE UserCode='" + Analysis.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + Analysis.TaskName.ToString().Replace("'", "''") + "'"
              ).Tables[0];

            #region 存储过程执行
            if (Dt.Rows.Count > 0)
            {
                // A Curr of 100 counts as finished, so every poll that sees 100 calls Proc_Job_End
                // again with a 120-second timeout.
                if (AppGlobal.StrToInt(Dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
                    {
                        // The job name is the login user code followed by "_" and the task name,
                        // so each user has one job of this kind.
                        var JobName = Bp.LoginUserCode+"_票据撤销审核";
                        var param = new DynamicParameters();
                        param.Add("@UserCode", Bp.LoginUserCode);
                        param.Add("@JobName", JobName);

                        var StoredProcedureName = "Proc_Job_End";
                        conn.Execute(StoredProcedureName, param, null, 120, commandType: CommandType.StoredProcedure);
                    }
                }
            }
            #endregion
            // An empty table is still serialized and returned.
            return JSONHelper.FromDataTable(Dt);
        }

        /// <summary>
        /// 方法：任务开始
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {

            BasePage BP = new BasePage();
            DataRow PR = Data.Rows[0];

            // The progress baseline is Curr 0 out of Amount 100, which TakeProgress compares
            // against 100.
            RepealReceiptsAudit_Task Analysis = new RepealReceiptsAudit_Task
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = BP.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "票据撤销审核",
                MessageInfo = "初始化报表",
                SqlEx = "",
                Amount = 100,
                Curr = 0
            };

            #region 操作任务明细表
            IDbConnection db = new SqlConnection(BP.LoginSQLConnStr);

            String Result = "";
            ELBELIA.DBUtility.DbHelperSQLP dbExecutor = new ELBELIA.DBUtility.DbHelperSQLP(BP.LoginSQLConnStr);
            DataTable Dt = dbExecutor.Query("SELECT "
                + "* "
                + "FROM RepealReceiptsAudit_Task WHERE UserCode='" + Analysis.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + Analysis.TaskName.ToString().Replace("'", "''") + "'"
                ).Tables[0];
            // With no existing row, the freshly built object is inserted. Otherwise the existing
            // row is reloaded by its Id and reset, so there is at most one row per user and task
            // name from this path.
            if (Dt.Rows.Count <= 0)
            {
                DapperExtensions.DapperExtensions.Insert<RepealReceiptsAudit_Task>(db, Analysis, null, commandTimeout: null);
                Result = "true";
            }
            else
            {
                string sql = "SELECT * FROM RepealReceiptsAudit_Task A "
                                + "WHERE Id=@Id";
                Analysis = (db.Query<RepealReceiptsAudit_Task>(sql, new { Id = Dt.Rows[0]["Id"].ToString() }).SingleOrDefault());
                // Resetting Curr and IsComplete makes the next TakeProgress poll start from zero
                // rather than report the previous run as complete.
                Analysis.Curr = 0;
                Analysis.IsComplete = 0;
                Analysis.MessageInfo = "初始化报表";
                DapperExtensions.DapperExtensions.Update<RepealReceiptsAudit_Task>(db, Analysis, null, commandTimeout: null);
                Result = "true";
            }
            #endregion

            // The job is queued only after the task row has been inserted or reset, and Result is
            // "true" on both branches.
            ExecuteStat(Data);

            return Result;
        }


        /// <summary>
        /// 方法：异步执行统计存储过程
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {
            DataRow PR = Data.Rows[0];
            String CommID = Bp.LoginCommID;
            String ConnStr = Bp.ContionString_Burst_Charge_Main;

            // FromIndex is an optional column. When it is present and non-empty, it replaces both
            // the CommID sent to the procedure and the connection the job is queued on.
            if (PR.Table.Columns.Contains("FromIndex"))
            {
                string FromIndex = PR["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(FromIndex))
                {
                    CommID = FromIndex;
                    ConnStr = Bp.GetBurstConnection(FromIndex, "Charge", "Main");
                }
            }

            var StoredProcedureName = string.Empty;

            using (IDbConnection conn = new SqlConnection(ConnStr))
            {
                var param = new DynamicParameters();
                // DrReceive "1" selects the fees-receive procedure and "2" selects the pre-costs
                // procedure. Any other value leaves the procedure name empty.
                switch (PR["DrReceive"].ToString())
                {
                    case "1":
                        StoredProcedureName = "EXEC Proc_HSPR_RepealFeesReceiveReceiptsAudit";
                        break;
                    case "2":
                        StoredProcedureName = "EXEC Proc_HSPR_RepealPreCostsReceiptsAudit";
                        break;
                }

                // LoginRoles is split on commas, and each entry loses its first and last
                // character. For example, two entries each wrapped by one character, around R1 and
                // R2, become "R1,R2". An entry shorter than two characters makes Substring throw.
                var UserRolesInfo = Bp.LoginRoles.ToString().Split(',');
                var RolesInfo = string.Empty;

                foreach (var UserRoles in UserRolesInfo)
                {
                    RolesInfo = RolesInfo + UserRoles.Substring(1, UserRoles.Length - 2)+",";
                }
                // Split always yields at least one element, so the string ends with a comma here
                // and trimming one character is enough.
                RolesInfo = RolesInfo.Substring(0, RolesInfo.Length - 1);
                // Each value goes through ToSqlLiteral, and IsRestore is passed through exactly as
                // received in the row. This text is not executed here; it is stored as the job's
                // command.
                var ExecuteSQL = StoredProcedureName + " @ReceID = " + ToSqlLiteral(PR["ReceID"].ToString()) + " ,@CommID = " + ToSqlLiteral(CommID) + " ,@AuditUserCode = " + ToSqlLiteral(Bp.LoginUserCode.ToString()) + "  ,@AuditUserRoles = " + ToSqlLiteral(RolesInfo) + "  ,@IsRestore = " + ToSqlLiteral(PR["IsRestore"].ToString()) + "";

                param = new DynamicParameters();
                param.Add("@UserCode", Bp.LoginUserCode);
                param.Add("@ReportName", "票据撤销审核");
                param.Add("@ExecuteSQL", ExecuteSQL);

                var SPName = "Proc_Job_Begin";
                // Proc_Job_Begin receives the user code, the report name and the built statement,
                // with a 120-second command timeout.
                conn.Execute(SPName, param, null, 120, commandType: CommandType.StoredProcedure);

            }

            return;

        }

        /// <summary>
        /// 方法：生成带引号的SQL字符串常量
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        private static string ToSqlLiteral(string Value)
        {
            // Null becomes '' and embedded quotes are doubled, so O'Brien becomes 'O''Brien'.
            return "'" + (Value ?? string.Empty).Replace("'", "''") + "'";
        }
        #endregion
    }
    /// <summary>
    /// Callers set the input fields before calling dowork and read State, Percent and ErrMsg
    /// afterwards.
    /// </summary>
    [Serializable]
    public class workAuditFees
    {
        public DateTime StartTime;
        public DateTime FinishTime;
        public DateTime ErrorTime;
        public int State = 0;       //0 未开始1 处理中 2 处理完 3 处理出错
        public int Percent = 0;
        public bool Result = false;
        public string SQLConnStr;                    //数据库连接串
        public long iAuditID;                        //审核人ID
        public long iCounts;                         //总记录数
        public long iMinIID;                         //起始值 
        public long iMaxIID;                         //终止值 
        public int DataCount;
        public string ErrMsg;
        public string ReqPath;

        public void dowork()
        {
            try
            {
                int percent = 0;
                // The divisor is iMaxIID minus iMinIID, and zero is replaced by 1 to avoid
                // dividing by zero. For example, min 5 and max 5 run one iteration, and Percent
                // becomes 1 / 1 * 100 = 100.
                long Counts = iMaxIID - iMinIID;
                decimal dCounts = Convert.ToDecimal(Counts);
                if (dCounts == 0)
                { dCounts = 1; }
                for (long i = iMinIID; i <= iMaxIID; i++)
                {
                    percent++;
                    // ID 0 is skipped but still counted toward progress.
                    if (i != 0)
                    {
                        // A new VelneRo is created for each ID, using the same connection string
                        // every time.
                        BusinessRule.VelneRo BR = new BusinessRule.VelneRo(SQLConnStr);
                        BR.HSPR_AuditingFeesDetail_Audit(i, iAuditID);
                    }
                    Percent = Convert.ToInt32(((decimal)(percent)) / dCounts * 100);
                }
                State = BgWorkState.完成;
            }
            catch (Exception e)
            {
                // On failure the exception is logged with ReqPath, and its message and time are
                // kept. Any IDs already audited stay audited.
                AppGlobal.LogError(e, ReqPath);
                ErrMsg = e.Message;
                ErrorTime = DateTime.Now;
                Percent = 0;
                State = BgWorkState.发生错误;
            }
            finally
            {
                // This runs after both success and failure, so Percent is always 0 once dowork
                // returns and FinishTime is always set.
                FinishTime = DateTime.Now;
                Percent = 0;
            }
        }
    }
    /// <summary>
    /// Follows the same pattern as workAuditFees, but it also passes iOffsetID to each audit and
    /// counts the range inclusively.
    /// </summary>
    [Serializable]
    public class workAuditPre
    {
        public DateTime StartTime;
        public DateTime FinishTime;
        public DateTime ErrorTime;
        public int State = 0;       //0 未开始1 处理中 2 处理完 3 处理出错
        public int Percent = 0;
        public bool Result = false;
        public string SQLConnStr;                    //数据库连接串
        public long iAuditID;                        //审核人ID
        public long iOffsetID;
        public long iCounts;                         //总记录数
        public long iMinIID;                         //起始值 
        public long iMaxIID;                         //终止值 
        public int DataCount;
        public string ErrMsg;
        public string ReqPath;

        public void dowork()
        {
            try
            {
                int percent = 0;
                // For example, min 1 and max 4 give 4 IDs, and Percent goes 25, 50, 75, 100.
                long Counts = iMaxIID - iMinIID + 1;
                // When iMaxIID is below iMinIID, nothing is audited, yet State is still set to 完成.
                if (Counts > 0)
                {
                    decimal dCounts = Convert.ToDecimal(Counts);
                    for (long i = iMinIID; i <= iMaxIID; i++)
                    {
                        percent++;
                        if (i != 0)
                        {
                            BusinessRule.VelneRo BR = new BusinessRule.VelneRo(SQLConnStr);
                            BR.HSPR_AuditingPreDetail_Audit(i, iAuditID, iOffsetID);
                        }

                        Percent = Convert.ToInt32(((decimal)(percent)) / dCounts * 100);
                    }
                }
                State = BgWorkState.完成;
            }
            catch (Exception ex)
            {
                // Error handling matches workAuditFees: log, keep the message and time, reset
                // Percent, and mark 发生错误.
                AppGlobal.LogError(ex, ReqPath);
                ErrMsg = ex.Message;
                ErrorTime = DateTime.Now;
                Percent = 0;
                State = BgWorkState.发生错误;
            }
            finally
            {
                FinishTime = DateTime.Now;
                Percent = 0;
            }
        }
    }
}
