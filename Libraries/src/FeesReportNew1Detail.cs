/*
 * Serves a per-user receivable-difference report through three operations that Operate chooses by
 * opType. StartTask creates or resets the user's Tb_Task progress row. It then passes an EXEC of
 * the month-difference procedure to Proc_Job_Begin. TakeProgress reads that row back and calls
 * Proc_Job_End once its Curr reaches 100. LoadData pages the result table, filtered to the login
 * user. Both task methods key the row on the login user code plus one fixed task name, which also
 * forms the report name and the job name.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using Dapper;
using DapperExtensions;
using ELBELIA.DBUtility;
using ELBELIA.Common;
using ELBELIA.Model;
using ELBELIA.Model.Task;
using Newtonsoft.Json;
using System.Data.Common;
namespace Libraries
{
    /// <summary>
    /// 应收统计表-按月日保存
    /// </summary>
    public class FeesReportNew1Detail : PubInfo
    {
        /// <summary>
        /// Only the first row of attribute is read, so the table needs at least one row. An opType
        /// that is not listed falls through and returns an empty string.
        /// </summary>
        public override string Operate(string opType, System.Data.DataTable attribute)
        {
            string json = string.Empty;
            DataRow row = attribute.Rows[0];

            switch (opType)
            {
                case "LoadData":
                    json = LoadData(row);
                    break;
                case "StartTask":
                    json = StartTask(row);
                    break;
                case "TakeProgress":
                    json = TakeProgress();
                    break;
            }
            return json;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null is returned as null, which string.Format renders as empty text.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 2 取进度条
        /// 注意点： 这里可能返回为否怕 为空，没有返回值
        /// </summary>
        /// <returns></returns>
        private string TakeProgress()
        {
            Tb_Task model = new Tb_Task
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "应收统计表差异_新"
            };

            DbHelperSQLP helper = new DbHelperSQLP(Bp.LoginSQLRpConnStr);

            // Matches on user code and task name only. This task name must stay identical to the
            // one StartTask inserts, or polling finds no row.
            string strSql = "SELECT  * FROM Tb_Task WHERE UserCode='" + SqlText(model.UserCode.ToString()) + "' AND TaskName='" + SqlText(model.TaskName.ToString()) + "'";
            DataTable dt = helper.Query(strSql).Tables[0];

            if (dt.Rows.Count > 0)
            {
                // Only the first matched row is checked. 100 is the Amount that StartTask gives
                // the task, so a Curr of 100 marks it as finished.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        // Corp ID, user code and the task name are joined by underscores; this is
                        // the name Proc_Job_End receives to identify the job.
                        string jobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_应收统计表差异_新";
                        var p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", jobName);

                        conn.Execute("Proc_Job_End", p, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            // The table is serialised whether or not a row was found, so a poll made before any
            // StartTask gets an empty result.
            string json = JSONHelper.FromDataTable(dt);

            return json;
        }

        private string LoadData(DataRow row)
        {
            int pageCount, recordCount;
            DataSet ds = new DataSet();

            // Keeps only rows produced for the login user (OptUserCode) and hides rows whose
            // difference amount is zero or null; isnull turns null into 0 before the comparison.
            string strFilter = "  and OptUserCode ='" + SqlText(Bp.LoginUserCode) + "' and isnull(差异金额,0)<>0   "; //默认查询条件

            // page and rows come from the request row. roomid is passed both as the sort
            // expression and as the key column of the result table.
            ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, strFilter,
                                   Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()),
                                   "roomid", 0, "Tb_Stat_CorpDueReport_diff", "roomid"
                                   );

            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// 1 开始任务 
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string StartTask(System.Data.DataRow row)
        {
            Tb_Task model = new Tb_Task
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "应收统计表差异_新",
                MessageInfo = "初始化报表",
                SqlEx = "",
                Amount = 100,
                Curr = 0
            };

            IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr);
            string json = "true";

            DbHelperSQLP helper = new DbHelperSQLP(Bp.LoginSQLRpConnStr);

            string strSql = "SELECT  * FROM Tb_Task WHERE UserCode='" + SqlText(model.UserCode.ToString()) + "' AND TaskName='" + SqlText(model.TaskName.ToString()) + "'";
            DataTable dt = helper.Query(strSql).Tables[0];

            // On the first run the new model is inserted with Curr 0 and Amount 100. Later runs
            // keep the existing row and its Id.
            if (!(dt.Rows.Count > 0))
            {
                conn.Insert(model);
                json = "true";
            }
            else
            {
                // Reloads the full row by its Id, so Update writes every column back with only
                // Curr, IsComplete and the message reset.
                string StrCheckTaskStatus = @"SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task tempmodel = conn.Query<Tb_Task>(StrCheckTaskStatus, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                tempmodel.Curr = 0;
                tempmodel.IsComplete = 0;
                tempmodel.MessageInfo = "初始化报表";
                conn.Update(tempmodel);
            }

            // The reset comes before the job starts. Otherwise a poll made right afterwards could
            // read a Curr of 100 left from an earlier run and call Proc_Job_End for the new run.
            ExecuteStat(row);
            return json;
        }

        private void ExecuteStat(DataRow row)
        {
            // Trim removes only leading and trailing commas, e.g. ",12,34," becomes "12,34".
            // Without a CommIDs column, the login community ID is used.
            string strCommIDs = row.Table.Columns.Contains("CommIDs") ? row["CommIDs"].ToString().Trim(',') : Bp.LoginCommID;
            string diffMonth = row.Table.Columns.Contains("DiffMonth") ? row["DiffMonth"].ToString() : string.Empty;
            string CostID = row.Table.Columns.Contains("CorpCostID") ? row["CorpCostID"].ToString() : string.Empty;


            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
               
                var p = new DynamicParameters();
                // Each value is quote-doubled and spliced in as a quoted literal. A missing
                // DiffMonth or CorpCostID column gives an empty string.
                string strSQL = string.Format(@"
                    EXEC dbo.Proc_DueAmountReport_New_MonthDiff @CommId = N'{0}' 
                       ,@DiffMonth = N'{1}'
                       ,@OptUserCode = N'{2}'
                       ,@CorpCostID =  N'{3}'                       
                       ,@CorpCostName = '{4}'  ",
                   SqlText(strCommIDs), SqlText(diffMonth), SqlText(Bp.LoginUserCode), SqlText(CostID),
                       SqlText(Bp.LoginOrganCode));

                // The report procedure is not executed here. Its EXEC text goes to Proc_Job_Begin
                // as @ExecuteSQL, together with the user code and the report name, under a
                // 120-second command timeout.
                var dyParams = new DynamicParameters();
                dyParams.Add("@UserCode", Bp.LoginUserCode);
                dyParams.Add("@ReportName", "应收统计表差异_新");
                dyParams.Add("@ExecuteSQL", strSQL);

                conn.Execute("Proc_Job_Begin", dyParams, null, 120, CommandType.StoredProcedure);
            }
        }
    }
}
