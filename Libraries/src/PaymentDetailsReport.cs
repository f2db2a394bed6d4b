/*
 * Produces a paged detail grid and a one-row totals grid over Tb_StatisReport_PaymentDetails,
 * whose rows a database job builds. Operate routes by OpType to LoadData, LoadDataSum, StartTask
 * or TakeProgress, each reading the first row of Data. StartTask inserts or resets the login
 * user's Tb_Task row for this report, then queues an exec of Proc_StatisReport_PaymentDetails_Exec
 * through Proc_Job_Begin. TakeProgress returns that row for polling. LoadData and LoadDataSum
 * build the same filter, so the totals cover the same rows the grid pages through.
 */
using System;
using System.Linq;
using System.Text;

using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;
using System.Web;
using Dapper;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// 房产代付明细
    /// </summary>
    public class PaymentDetailsReport : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string sRet = "";

            EasyUiTree et = new EasyUiTree();
            DataSet ds = new DataSet();
            // Data needs at least one row; Rows[0] is read before any handler runs.
            DataRow dr = Data.Rows[0];
            StringBuilder strState = new StringBuilder();

            // Any OpType not listed returns the empty string.
            switch (OpType)
            {
                case "LoadData":     //载入数据
                    sRet = LoadData(Data);
                    break;
                case "StartTask":     //开始处理
                    sRet = StartTask(Data);
                    break;
                case "TakeProgress":     //取得处理进度
                    sRet = TakeProgress(Data);
                    break;
                case "LoadDataSum":     //载入数据合计
                    sRet = LoadDataSum(Data);
                    break;
            }

            return sRet;
        }
        // 载入数据
        private string LoadData(System.Data.DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow row = Data.Rows[0];
            string CommIDs = row["CommIDs"].ToString();
            string compamy_name = row["compamy_name"].ToString();
            string OrderTerm = "";
            string StratDate = row["StratDate"].ToString();
            string EndDate = row["EndDate"].ToString();

            // Clauses start with " and " and are appended one after another. The UserCode clause
            // keeps only rows produced for this login user, with single quotes doubled.
            string strWhere = " and UserCode='" + Bp.LoginUserCode.Replace("'", "''") + "' ";


            //集团用户
            int LoginCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            // A non-zero login community restricts the grid to that community and ignores the
            // CommIDs field; only a login CommID of 0 lets the request pick communities.
            if (LoginCommID != 0)
            {
                strWhere = strWhere + " and CommID=" + LoginCommID.ToString() + " ";
            }
            else
            {
                if (CommIDs != "")
                {
                    // An empty CommIDs string adds no community filter, so every community in this
                    // user's rows is shown.
                    strWhere = strWhere + " and CommID in (" + SafeIdList(CommIDs) + ") ";
                }
            }

            //代付房产公司名称
            if (!string.IsNullOrEmpty(compamy_name))
            {
                // A non-empty company name adds an exact-match filter on that column; an empty one
                // leaves all companies in.
                strWhere = strWhere + " and [代付房产公司名称] = '" + compamy_name.Replace("'", "''") + "' ";
            }

            //排序
            OrderTerm = "协议编号";

            // Rows are ordered by the agreement-number column and paged by the request's page and
            // rows fields, keyed on PID.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, strWhere, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), OrderTerm, 0, "Tb_StatisReport_PaymentDetails", "PID");
            string ret = JSONHelper.ToEasyUiGrid(ds);
            return ret;
        }

        /// <summary>
        /// 汇总某些列
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadDataSum(System.Data.DataTable Data)
        {
            // The filter steps below repeat LoadData exactly so that the totals match the paged
            // rows; a change to one filter has to be made in both methods.
            int pageCount;
            int recordCount;
            DataRow row = Data.Rows[0];
            string CommIDs = row["CommIDs"].ToString();
            string compamy_name = row["compamy_name"].ToString();
            string OrderTerm = "";
            string StratDate = row["StratDate"].ToString();
            string EndDate = row["EndDate"].ToString();

            string strWhere = " and UserCode='" + Bp.LoginUserCode.Replace("'", "''") + "' ";


            //集团用户
            int LoginCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            if (LoginCommID != 0)
            {
                strWhere = strWhere + " and CommID=" + LoginCommID.ToString() + " ";
            }
            else
            {
                if (CommIDs != "")
                {
                    strWhere = strWhere + " and CommID in (" + SafeIdList(CommIDs) + ") ";
                }
            }

            //代付房产公司名称
            if (!string.IsNullOrEmpty(compamy_name))
            {
                strWhere = strWhere + " and [代付房产公司名称] = '" + compamy_name.Replace("'", "''") + "' ";
            }

            //运算列 代付协议总金额,截止上期应结算金额,本期需结算金额,剩余待结算金额
            DataSet ds = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, 1, 1, "代付协议总金额", 0, "select isnull(sum(代付协议总金额),0) as 代付协议总金额,isnull(sum(截止上期应结算金额),0) as 截止上期应支付金额,isnull(sum(本期需结算金额),0) as 本期需支付金额,isnull(sum(剩余待结算金额),0) as 剩余待支付余额 FROM Tb_StatisReport_PaymentDetails where 1=1 " + strWhere, "代付协议总金额");
            string ret = JSONHelper.ToEasyUiGrid(ds);
            return ret;
        }

        // 项目ID列表只保留数字
        private static string SafeIdList(string ids)
        {
            // Splits on commas, trims each entry, rewrites it as the integer StrToInt returns and
            // rejoins with commas, so "12, 7" becomes "12,7" and the entry count is kept.
            return string.Join(",", ids.Split(',').Select(id => AppGlobal.StrToInt(id.Trim()).ToString()));
        }

        /// <summary>
        /// 取得任务进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(System.Data.DataTable Data)
        {
            DataRow row = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task tb_Task = new ELBELIA.Model.Task.Tb_Task();
            // Only UserCode and TaskName feed the query; the generated Id and StartDate are not
            // stored. An empty table means no run has been started for this user.
            tb_Task.Id = System.Guid.NewGuid().ToString();
            tb_Task.UserCode = Bp.LoginUserCode.ToString();
            tb_Task.StartDate = System.DateTime.Now;
            tb_Task.TaskName = "房产代付明细";
            DataTable dt = (new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr)).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + tb_Task.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + tb_Task.TaskName.ToString() + "'").Tables[0];
            return JSONHelper.FromDataTable(dt);
        }

        /// <summary>
        /// 开始任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(System.Data.DataTable Data)
        {
            BasePage page = new BasePage();
            DataRow row = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task tb_Task = new ELBELIA.Model.Task.Tb_Task();
            tb_Task.Id = System.Guid.NewGuid().ToString();
            tb_Task.UserCode = page.LoginUserCode.ToString();
            tb_Task.StartDate = System.DateTime.Now;
            tb_Task.TaskName = "房产代付明细";
            tb_Task.MessageInfo = "初始化报表";
            tb_Task.SqlEx = "";
            tb_Task.Amount = 100;
            // A brand-new row starts at Curr 0 of Amount 100.
            tb_Task.Curr = 0;
            IDbConnection dbcon = new SqlConnection(page.LoginSQLRpConnStr);
            string ret = "true";
            DataTable dt = (new ELBELIA.DBUtility.DbHelperSQLP(page.LoginSQLRpConnStr)).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + tb_Task.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + tb_Task.TaskName.ToString() + "'").Tables[0];
            // Without an earlier row a new one is inserted; otherwise the first match is reset, so
            // each user keeps reusing the same task row.
            if (dt.Rows.Count == 0)
            {
                DapperExtensions.DapperExtensions.Insert<ELBELIA.Model.Task.Tb_Task>(dbcon, tb_Task);
                ret = "true";
            }
            else
            {
                //大于1条的
                string id = dt.Rows[0]["Id"].ToString();
                //首先走一遍ID
                string selectSql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // The entity is reloaded by Id so Update writes all of its columns back with just
                // three fields changed.
                ELBELIA.Model.Task.Tb_Task model = dbcon.Query<ELBELIA.Model.Task.Tb_Task>(selectSql, new { Id = id }).SingleOrDefault();
                // Zeroing Curr and IsComplete before the job is queued keeps TakeProgress from
                // showing the last run as done.
                model.Curr = 0;
                model.IsComplete = 0;
                model.MessageInfo = "初始化报表";
                DapperExtensions.DapperExtensions.Update<ELBELIA.Model.Task.Tb_Task>(dbcon, model);
            }
            //启动SQL脚本
            ExecuteStat(Data);
            // Returns "true" on both branches; failures in the queries or the job call surface as
            // exceptions.
            return ret;
        }

        //执行统计
        private void ExecuteStat(System.Data.DataTable Data)
        {
            DataRow row = Data.Rows[0];
            // The CommIDs field is sent to the procedure as @RoleCode, and the start date is read
            // from the StratDate field name as spelled.
            string RoleCode = row["CommIDs"].ToString();
            string UserCode = Bp.LoginUserCode;
            string StratDate = row["StratDate"].ToString();
            string EndDate = row["EndDate"].ToString();
            using (IDbConnection dbcon = new SqlConnection(Bp.LoginSQLRpConnStr))
            {

                DynamicParameters dp = new DynamicParameters();
                // The procedure is not executed here. Its exec text, with every value
                // quote-doubled, is handed to Proc_Job_Begin as @ExecuteSQL and runs inside that
                // job.
                string Sql = "exec Proc_StatisReport_PaymentDetails_Exec " +
                    "@RoleCode='" + RoleCode.Replace("'", "''") + "'" +
                    ",@UserCode='" + UserCode.Replace("'", "''") + "'" +
                    ",@StartDate='" + StratDate.Replace("'", "''") + "'" +
                    ",@EndDate='" + EndDate.Replace("'", "''") + "'";

                //初始化数据
                dp = new DynamicParameters();
                // The job is filed under the login user and the report name; the 120-second
                // timeout limits only the Proc_Job_Begin call.
                dp.Add("@UserCode", Bp.LoginUserCode);
                dp.Add("@ReportName", "房产代付明细");
                dp.Add("@ExecuteSQL", Sql);
                //启动分析统计进程
                dbcon.Execute("Proc_Job_Begin", dp, commandTimeout: 120, commandType: CommandType.StoredProcedure);
            }
        }
    }
}
