/*
 * Serves the apportionment settlement report through Operate. StartTask stores the request's
 * columns as key/value rows in Tb_Sys_LineUpParameter, then creates or resets the user's Tb_Task
 * row with a pipe code and an SqlEx command text from ExecuteStatStr; it calls no job procedure
 * itself. TakeProgress returns the task row and ends the job named by user and report once Curr is
 * 100. LoadData pages the user's result rows, and LoadLineUpParameter returns the stored key/value
 * conditions for the same user, community and organization.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using DapperExtensions;
using Dapper;
using ELBELIA.DBUtility;
namespace Libraries
{
    /// <summary>
    /// 分摊结算报表
    /// </summary>
    public class ContractSettlementReport : PubInfo
    {
        private const string ReportName = "分摊结算报表";
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet ds = new DataSet();
            // Reading row 0 before dispatch means an empty Data table throws here; an OpType with
            // no case returns the empty string.
            DataRow dr = Data.Rows[0];
            StringBuilder strx = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    result = this.LoadData(Data);
                    break;

                case "StartTask":
                    result = this.StartTask(Data);
                    break;

                case "TakeProgress":
                    result = this.TakeProgress(Data);
                    break;

                case "LoadLineUpParameter": //加载当前排队条件
                    result = this.LoadLineUpParameter(Data);
                    break;

            }
            return result;
        }

        /// <summary>
        /// 分摊结算报表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            int pagecount = 0, totalcount = 0;
            DataRow dr = Data.Rows[0];

            string sqlwhere =
                " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  ";
            Bp.LoginExcelSQL = sqlwhere;

            // Results are limited to the user's rows and ordered by SortID; the report table is
            // named through PMS_Rts with the default schema.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pagecount, out totalcount, sqlwhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "SortID", 0, "PMS_Rts..Tb_HSPR_ContractSettlementReport", "ID");
            return JSONHelper.ToEasyUiGrid(ds);
        }


        /// <summary>
        /// 读取进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task ts = new ELBELIA.Model.Task.Tb_Task();
            ts.Id = System.Guid.NewGuid().ToString();
            ts.UserCode = Bp.LoginUserCode.ToString();
            ts.StartDate = DateTime.Now;
            ts.TaskName = ReportName;
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + ts.UserCode.ToString() + "' AND TaskName='" + ts.TaskName.ToString() + "'").Tables[0];

            //清理调度记录
            if (dt.Rows.Count > 0)
            {
                // When the stored Curr equals 100 the job named user code + "_" + report name is
                // ended through Proc_Job_End, on every poll that sees 100, and the row is still
                // returned.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        string JobName = Bp.LoginUserCode + "_分摊结算报表";
                        DynamicParameters dp = new DynamicParameters();
                        dp.Add("@UserCode", Bp.LoginUserCode);
                        dp.Add("@JobName", JobName);
                        conn.Execute("Proc_Job_End", dp, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            return JSONHelper.FromDataTable(dt);
        }


        /// <summary>
        /// 启计算
        /// </summary>
        private string StartTask(DataTable Data)
        {
            BasePage page = new BasePage();
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task ts = new ELBELIA.Model.Task.Tb_Task();
            ts.Id = System.Guid.NewGuid().ToString();
            ts.UserCode = page.LoginUserCode.ToString();
            ts.StartDate = DateTime.Now;
            ts.TaskName = ReportName;
            ts.MessageInfo = "请稍后,正在进入报表统计通道...";
            // SqlEx holds the complete Proc_Job_Begin command text, so the statistics call travels
            // with the task row instead of being executed here.
            ts.SqlEx = this.ExecuteStatStr(Data);
            ts.Amount = 100;
            ts.Curr = 0;

            //调整到报表数据服务器进程通道执行
            new ELBELIA.DBUtility.DbHelperSQLP(page.LoginSQLRpConnStr).ExecuteSql("DELETE Tb_Sys_LineUpParameter WHERE UserCode='"
                + page.LoginUserCode + "' AND CommID=" + page.LoginCommID + " AND OgrinCode='"
                + page.LoginOrganCode + "' and FunctionName='ContractSettlementReport' ");
            // Each column of Data except METHOD, CLASS and COMMAND (compared after ToUpper)
            // becomes one KeyName/ValueStr row holding the row-0 value. Columns Method,
            // FeesBeginDate and CommIDs, for example, yield two rows.
            for (int i = 0; i < Data.Columns.Count; i++)
            {
                if (Data.Columns[i].ColumnName.ToUpper() == "METHOD" || Data.Columns[i].ColumnName.ToUpper() == "CLASS" || Data.Columns[i].ColumnName.ToUpper() == "COMMAND")
                {
                    continue;
                }
                string InsertSql = @" INSERT INTO Tb_Sys_LineUpParameter(IID,OgrinCode,CommID,FunctionName,UserCode,KeyName,ValueStr) ";
                InsertSql += " VALUES(" + "newid(),'" + page.LoginOrganCode + "'," + page.LoginCommID + ",'ContractSettlementReport'";
                InsertSql += " ,'" + page.LoginUserCode + "','" + Data.Columns[i].ColumnName.Replace("'", "''") + "','" + Data.Rows[0][i].ToString().Replace("'", "''") + "')";
                new ELBELIA.DBUtility.DbHelperSQLP(page.LoginSQLRpConnStr).ExecuteSql(InsertSql);
            }
            // Pipe code 2 is chosen when the login organization equals TypeRule.GardaLio.BlocCode
            // and 1 otherwise; the reset path repeats the same rule.
            if (page.LoginOrganCode == TypeRule.GardaLio.BlocCode)
            {
                ts.PipeCode = 2;
            }
            else
            {
                ts.PipeCode = 1;
            }
            IDbConnection conn = new SqlConnection(page.LoginSQLRpConnStr);
            string result = "true";
            // One task row per user and report name: the first run inserts ts, and later runs
            // update the existing row in place.
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(page.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + ts.UserCode.ToString() + "' AND TaskName='" + ts.TaskName.ToString() + "'").Tables[0];
            //判断是否已经有记录,如果有则更新.
            if (dt.Rows.Count <= 0)
            {
                conn.Insert(ts);
                result = "true";
            }
            else
            {
                string SqlStr = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                ELBELIA.Model.Task.Tb_Task OriginalData = conn.Query<ELBELIA.Model.Task.Tb_Task>(SqlStr, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();

                // The reset rebuilds SqlEx from the current request, so a rerun uses the new
                // filters, and also restores Curr, IsComplete, StartDate, IsDelete, the pipe code
                // and the message.
                OriginalData.Curr = 0;
                OriginalData.IsComplete = 0;
                OriginalData.SqlEx = this.ExecuteStatStr(Data);
                OriginalData.StartDate = DateTime.Now;
                OriginalData.IsDelete = 0;
                if (page.LoginOrganCode == TypeRule.GardaLio.BlocCode)
                {
                    OriginalData.PipeCode = 2;
                }
                else
                {
                    OriginalData.PipeCode = 1;
                }
                OriginalData.MessageInfo = "请稍后,正在进入报表统计通道...";
                conn.Update(OriginalData);

            }
            return result;
        }


        private string ExecuteStatStr(DataTable Data)
        {
            string sql = "";
            DataRow dr = Data.Rows[0];
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                DynamicParameters dp = new DynamicParameters();
                string countsql = @"EXEC Rts.dbo.Proc_StatisReport_ContractSettlement_Enter @UserCode = '" + Bp.LoginUserCode
                + "',@FeesBeginDate = '" + LiteralValue(dr["FeesBeginDate"]) + "',@FeesEndDate = '" + LiteralValue(dr["FeesEndDate"]) + "',@CommIDs = '" + LiteralValue(dr["CommIDs"]) + "',@CostIDs = '" + LiteralValue(dr["CostIDs"]) + "'";
                // Every single quote of the inner text, including those doubled by LiteralValue,
                // becomes *9*, so the inner command sits inside the outer quoted argument without
                // ending it; @UserCode = 'u1' turns into @UserCode = *9*u1*9*.
                countsql = countsql.Replace("'", "*9*");
                sql = " EXEC Proc_Job_Begin @UserCode='" + Bp.LoginUserCode + "',@ReportName='" + ReportName + "',@ExecuteSQL='" + countsql + "' ";
            }
            return sql;
        }

        /// <summary>
        /// 转为字符串常量内容(引号转义,去除与引号占位符 *9* 冲突的 * 字符)
        /// </summary>
        private static string LiteralValue(object value)
        {
            // Example: a*b'c becomes ab''c, which ExecuteStatStr then turns into ab*9**9*c.
            return value.ToString().Replace("'", "''").Replace("*", "");
        }

        /// <summary>
        /// 加载当前排队条件
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadLineUpParameter(DataTable Data)
        {
            // Reads back the rows StartTask wrote, using the same user, community, organization
            // and function-name filter; an empty table comes back when nothing has been stored.
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(
                "select KeyName,ValueStr from Tb_Sys_LineUpParameter where UserCode='"
                     + Bp.LoginUserCode + "' and CommID=" + Bp.LoginCommID + " and OgrinCode='"
                     + Bp.LoginOrganCode + "' and FunctionName='ContractSettlementReport' ").Tables[0];

            return JSONHelper.FromDataTable(dt);


        }


    }
}
