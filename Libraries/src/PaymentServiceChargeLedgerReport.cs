/*
 * Runs a ledger statistic through a database job and pages its results from
 * Tb_StatisReport_PaymentReport. Operate routes by OpType to LoadData, StartTask or LettersLedger,
 * each reading the first row of Data. StartTask inserts or resets the login user's Tb_Task row for
 * this ledger before handing an exec of Proc_StatisReport_PaymentReport_Exec to Proc_Job_Begin.
 * LettersLedger reads that row back by user code and task name and serves as the progress query.
 * There is no "TakeProgress" case, so a progress poll must send OpType "LettersLedger".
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
    /// 房产代付物业服务费权益金额管理台账
    /// </summary>
    public class PaymentServiceChargeLedgerReport : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string sRet = "";

            EasyUiTree et = new EasyUiTree();
            DataSet ds = new DataSet();
            // An empty Data table throws here, before dispatch.
            DataRow dr = Data.Rows[0];
            StringBuilder strState = new StringBuilder();

            switch (OpType)
            {
                case "LoadData":     //载入数据
                    sRet = LoadData(Data);
                    break;
                case "StartTask":     //开始处理
                    sRet = StartTask(Data);
                    break;
                // Despite its name, this case returns the task row, which is this class's progress
                // lookup; unknown OpTypes return the empty string.
                case "LettersLedger":     //取得处理进度
                    sRet = LettersLedger(Data);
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
            string OrderTerm = "";
            // The UserCode clause keeps only rows produced for this login user; single quotes are
            // doubled before quoting.
            string strWhere = " and UserCode='" + Bp.LoginUserCode.Replace("'", "''") + "' ";
           


            //代付房产公司名称
            if (!string.IsNullOrEmpty(row["SearchPaymentOrganName"].ToString()))
            {
                strWhere = strWhere + " and 代付房产公司名称='"+row["SearchPaymentOrganName"].ToString().Replace("'", "''") +"' ";
            }
            //公司状态
            if (!string.IsNullOrEmpty(row["SearchStateName"].ToString()))
            {
                strWhere = strWhere + " and 协议有效状态='" + row["SearchStateName"].ToString().Replace("'", "''") + "' ";
            }
           
            //排序
            OrderTerm = " PID ";

            // PID serves as both the sort order and the paging key, and the page size comes from
            // the rows field.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, strWhere, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), OrderTerm, 0, "Tb_StatisReport_PaymentReport", "PID");
            string ret = JSONHelper.ToEasyUiGrid(ds);
            return ret;
        }

        /// <summary>
        /// 取得任务进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LettersLedger(System.Data.DataTable Data)
        {
            DataRow row = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task tb_Task = new ELBELIA.Model.Task.Tb_Task();
            // The query uses only UserCode and TaskName. The task name must match the literal in
            // StartTask, or polling returns an empty table.
            tb_Task.Id = System.Guid.NewGuid().ToString();
            tb_Task.UserCode = Bp.LoginUserCode.ToString();
            tb_Task.StartDate = System.DateTime.Now;
            tb_Task.TaskName = "房产代付物业服务费权益金额管理台账";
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
            tb_Task.TaskName = "房产代付物业服务费权益金额管理台账";
            tb_Task.MessageInfo = "初始化报表";
            tb_Task.SqlEx = "";
            tb_Task.Amount = 100;
            // A new row starts at Curr 0 of Amount 100.
            tb_Task.Curr = 0;
            IDbConnection dbcon = new SqlConnection(page.LoginSQLRpConnStr);
            string ret = "true";
            DataTable dt = (new ELBELIA.DBUtility.DbHelperSQLP(page.LoginSQLRpConnStr)).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + tb_Task.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + tb_Task.TaskName.ToString() + "'").Tables[0];
            // A first run inserts the row; later runs reload the first match by Id and reset it,
            // so one row per user and task name is reused.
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
                ELBELIA.Model.Task.Tb_Task model = dbcon.Query<ELBELIA.Model.Task.Tb_Task>(selectSql, new { Id = id }).SingleOrDefault();
                // Progress and completion are cleared before the job is queued, so a poll right
                // after StartTask shows the new run.
                model.Curr = 0;
                model.IsComplete = 0;
                model.MessageInfo = "初始化报表";
                DapperExtensions.DapperExtensions.Update<ELBELIA.Model.Task.Tb_Task>(dbcon, model);
            }

            //启动SQL脚本
            ExecuteStat(Data);
            // Returns "true" on both branches; database errors propagate as exceptions.
            return ret;
        }

        //执行统计
        private void ExecuteStat(System.Data.DataTable Data)
        {
            DataRow row = Data.Rows[0];
            // All four inputs are required columns of the request row, and the two charge dates
            // are passed on unchanged, with no time of day added.
            string CommIDs = row["CommIDs"].ToString();
            string UserCodes = Bp.LoginUserCode;
            string ChargeStartDate = row["ChargeStartDate"].ToString();
            string ChargeEndDate = row["ChargeEndDate"].ToString();
            using (IDbConnection dbcon = new SqlConnection(Bp.LoginSQLRpConnStr))
            {

                DynamicParameters dp = new DynamicParameters();
                // The exec text is built with quote-doubled values and runs later inside the job,
                // not in this call.
                string Sql = "exec Proc_StatisReport_PaymentReport_Exec " +
                    "@CommIDs='" + CommIDs.Replace("'", "''") + "'" +
                    ",@UserCode='" + UserCodes.Replace("'", "''") + "'" +
                    ",@ChargeStartDate='" + ChargeStartDate.Replace("'", "''") + "'" +
                    ",@ChargeEndDate='" + ChargeEndDate.Replace("'", "''") + "'";

                //初始化数据
                dp = new DynamicParameters();
                // The job is registered under the login user and the ledger's report name; the
                // 120-second timeout covers only Proc_Job_Begin.
                dp.Add("@UserCode", Bp.LoginUserCode);
                dp.Add("@ReportName", "房产代付物业服务费权益金额管理台账");
                dp.Add("@ExecuteSQL", Sql);
                //启动分析统计进程
                dbcon.Execute("Proc_Job_Begin", dp, commandTimeout: 120, commandType: CommandType.StoredProcedure);
            }
        }
    }
}
