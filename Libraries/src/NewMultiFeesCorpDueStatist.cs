/*
 * Drives a statistic that a database job computes and a paged grid then shows. Operate sends each
 * request by OpType to LoadData, StartTask or TakeProgress, and all three read only the first row
 * of Data. StartTask inserts or resets the login user's Tb_Task row for this statistic, then
 * passes an exec of Proc_HSPR_FeesCorpDueStatist_Static to Proc_Job_Begin. TakeProgress returns
 * that row for polling. LoadData pages view_HSPR_FeesCorpDueStatist_Filter for the login user's
 * code, ordered by SortID.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Dapper;
using ELBELIA.DBUtility;

namespace Libraries
{
    public class NewMultiFeesCorpDueStatist : PubInfo
    {
        // 操作
        // <param name="OpType">操作类型</param>
        // <param name="Data">操作数据</param>
        public override string Operate(string OpType, DataTable Data)
        {
            string sRet = "";

            EasyUiTree et = new EasyUiTree();
            DataSet ds = new DataSet();
            // Rows[0] is read before dispatch, so an empty Data table throws for every OpType.
            DataRow dr = Data.Rows[0];
            System.Text.StringBuilder strState = new System.Text.StringBuilder();

            // An unmatched OpType returns the empty string.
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
            }

            return sRet;
        }

        // 载入数据
        private string LoadData(System.Data.DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow row = Data.Rows[0];

            // The user code goes through AppGlobal.ChkStr before it is quoted. It is the only
            // filter, so rows are not narrowed by community or date here.
            string strWhere = " and UserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' ";

            //排序
            string OrderTerm = "SortID ";

            // Rows come back in SortID order, paged by the request's page and rows fields and
            // keyed on IID.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, strWhere, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), OrderTerm, 0, "view_HSPR_FeesCorpDueStatist_Filter", "IID");
            string ret = JSONHelper.ToEasyUiGrid(ds);
            return ret;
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
            // The lookup uses only UserCode and TaskName. The task name must equal the literal in
            // StartTask, or polling finds no row.
            tb_Task.Id = System.Guid.NewGuid().ToString();
            tb_Task.UserCode = Bp.LoginUserCode.ToString();
            tb_Task.StartDate = System.DateTime.Now;
            tb_Task.TaskName = "应收统计";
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
            tb_Task.TaskName = "应收统计";
            tb_Task.MessageInfo = "初始化报表";
            tb_Task.SqlEx = "";
            tb_Task.Amount = 100;
            // A first run starts at Curr 0 of Amount 100.
            tb_Task.Curr = 0;
            IDbConnection dbcon = new SqlConnection(page.LoginSQLRpConnStr);
            string ret = "true";
            DataTable dt = (new ELBELIA.DBUtility.DbHelperSQLP(page.LoginSQLRpConnStr)).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + tb_Task.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + tb_Task.TaskName.ToString() + "'").Tables[0];
            // With no earlier row, a new one is inserted; otherwise the first match is reloaded
            // and reset, so repeated runs reuse one row.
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
                // Curr and IsComplete are zeroed before the job is queued, so a poll does not see
                // the previous run as finished.
                model.Curr = 0;
                model.IsComplete = 0;
                model.MessageInfo = "初始化报表";
                DapperExtensions.DapperExtensions.Update<ELBELIA.Model.Task.Tb_Task>(dbcon, model);
            }

            //启动SQL脚本
            ExecuteStat(Data);
            // The result is "true" on both branches; database exceptions propagate instead.
            return ret;
        }

        //执行统计
        private void ExecuteStat(System.Data.DataTable Data)
        {
            DataRow row = Data.Rows[0];
            // These optional columns default to an empty string when the request table lacks them.
            // ChargeBeginDate, ChargeEndDate and hiIsSQLData have no such check, so a missing one
            // makes the row indexer throw.
            string CommIDs = ""; if (Data.Columns.Contains("CommIDs")) { CommIDs = row["CommIDs"].ToString(); }
            string CommNames = ""; if (Data.Columns.Contains("CommNames")) { CommNames = row["CommNames"].ToString(); }
            string OptCode = ""; if (Data.Columns.Contains("OptCode")) { OptCode = row["OptCode"].ToString(); }

            string UserCodes = Bp.LoginUserCode;//[修改] 以此项为依据，操作时请注意
            string CommIDsList = CommIDs.ToString().Trim();
            string CommNamesList = CommNames.ToString();
            // The dates become a whole-day range: a value D turns into "D 00:00:00" and the end
            // into "D 23:59:50", so the upper bound stops ten seconds before midnight.
            string dtBegin = row["ChargeBeginDate"].ToString() + " 00:00:00";
            string dtEnd = row["ChargeEndDate"].ToString() + " 23:59:50";

            string CorpCostIDs = ""; if(Data.Columns.Contains("CorpCostIDs")) { CorpCostIDs = row["CorpCostIDs"].ToString(); }
            string CostNames = ""; if (Data.Columns.Contains("CostNames")) { CostNames = row["CostNames"].ToString(); }
            string hiIsSQLData = row["hiIsSQLData"].ToString();

            using (IDbConnection dbcon = new SqlConnection(Bp.LoginSQLRpConnStr))
            {

                DynamicParameters dp = new DynamicParameters();
                // Only CommIDs, the two bounds, the login user code and OptCode go into the exec
                // text. Each is quote-doubled and wrapped in single quotes, and the text runs
                // later inside the job started by Proc_Job_Begin.
                string Sql = "exec Proc_HSPR_FeesCorpDueStatist_Static " +
                    "@CommIDs='" + CommIDs.Replace("'", "''") + "'" +
                    ",@ChargeDate1='" + dtBegin.Replace("'", "''") + @"'," +
                    "@ChargeDate2='" + dtEnd.Replace("'", "''") + @"'," +
                    "@UserCode='" + UserCodes.Replace("'", "''") + @"'," +
                    "@OptCode='" + OptCode.Replace("'", "''") + @"'";
                //初始化数据
                dp = new DynamicParameters();
                // The job is filed under the login user and this report name; the 120-second
                // timeout covers only the Proc_Job_Begin call.
                dp.Add("@UserCode", Bp.LoginUserCode);
                dp.Add("@ReportName", "应收统计");
                dp.Add("@ExecuteSQL", Sql);
                //启动分析统计进程
                dbcon.Execute("Proc_Job_Begin", dp, commandTimeout: 120, commandType: CommandType.StoredProcedure);
            }
        }
    }
}
