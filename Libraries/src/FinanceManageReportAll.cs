/*
 * Serves the finance management report through Operate's LoadData, StartTask and TakeProgress
 * requests. StartTask registers the task through Task.StartTask and queues
 * Proc_StatisReport_FinanceManageReportAll_Exec via Proc_Job_Begin. TakeProgress polls the task
 * and calls Proc_Job_End once Curr is 100. LoadData and LoadReortData read the user's rows of
 * VIEW_Tb_StatisReport_FinanceManageReport_Filter, either paged as grid JSON or as a single
 * 9999-row request returned as a DataTable.
 */
using System;
using System.Data;
using Dapper;
using System.Data.SqlClient;
using Common;
using System.Text;
using Libraries;

namespace Libraries
{
    public class FinanceManageReportAll : PubInfo
    {
        /// <summary>
        /// Data needs at least one row, since Rows[0] is read before dispatch. Unknown OpType
        /// values return an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";
            EasyUiTree EasyUi = new EasyUiTree();
            DataSet DsGrid = new DataSet();
            DataRow Dr = Data.Rows[0];
            StringBuilder StrSql = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    Result = LoadData(Data);
                    break;
                case "StartTask":
                    Result = StartTask(Data);
                    break;
                case "TakeProgress":
                    Result = TakeProgress(Data);
                    break;
            }
            return Result;
        }

        private static string EscapeSql(string Value)
        {
            return (Value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Uses the same user and cost filter as LoadData, but requests page 1 with a page size of
        /// 9999 and adds CostId to the sort. It returns the first table as a raw DataTable instead
        /// of JSON.
        /// </summary>
        public static DataTable LoadReortData(DataTable Data)
        {
            BasePage Bp = new BasePage();
            DataRow Dr = Data.Rows[0];

            string StrWhere = " AND UserCode='" + EscapeSql(Bp.LoginUserCode.ToString()) + "'";
            // CostNames must be a column of the request row. CHARINDEX keeps a row when its 费用小项
            // value occurs inside the supplied text, so CostNames 'A,B' matches an item 'A'. Being
            // a substring test, it also matches an item 'B' against the text 'AB'.
            if (Dr["CostNames"].ToString() != "")
            {
                StrWhere += " AND CHARINDEX([费用小项],'" + DataSecurity.FilteSQLStr(Dr["CostNames"].ToString()) + "')>0";
            }

            DataSet DsGrid = BaseGetData.GetList(Bp.LoginSQLConnStr, out int pageCount, out int recordCount, StrWhere.ToString(),
                1, 9999, "CostCode,CommID,CostSNum,CostId", 0, "VIEW_Tb_StatisReport_FinanceManageReport_Filter", "Id");
            return DsGrid.Tables[0];
        }

        /// <summary>
        /// Instance copy used by TakeProgress; the static methods cannot reach it and create their
        /// own BasePage.
        /// </summary>
        BasePage Bp = new BasePage();
        private string LoadData(DataTable Data)
        {
            BasePage Bp = new BasePage();
            DataRow Dr = Data.Rows[0];
            // Stores the request's Attribute value in the session before loading. The column must
            // be present, or the indexer throws.
            Common.SessionManage.Set("Attribute", Dr["Attribute"].ToString());

            string StrWhere = " AND UserCode='" + EscapeSql(Bp.LoginUserCode.ToString()) + "'";
            if (Dr["CostNames"].ToString() != "")
            {
                StrWhere += " AND CHARINDEX([费用小项],'" + DataSecurity.FilteSQLStr(Dr["CostNames"].ToString()) + "')>0";
            }

            DataSet DsGrid = BaseGetData.GetList(Bp.LoginSQLConnStr, out int pageCount, out int recordCount, StrWhere.ToString(),
                Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "CostCode,CommID,CostSNum", 0, "VIEW_Tb_StatisReport_FinanceManageReport_Filter", "Id");
            string JsonRequest = JSONHelper.ToEasyUiGrid(DsGrid);
            return JsonRequest;
        }

        /// <summary>
        /// 统计进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string TakeProgress(DataTable Data)
        {
            // Task.TakeTaskProgressTable does the lookup from Model's user code and title. A Curr
            // of 100 ends the job named user code + '_财务管理报表' with a 120-second timeout, on every
            // poll that sees it. The rows are returned as JSON either way.
            DataRow Dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task Model = new ELBELIA.Model.Task.Tb_Task();
            Model.Id = Guid.NewGuid().ToString();
            Model.UserCode = Bp.LoginUserCode.ToString();
            Model.StartDate = DateTime.Now;
            Model.TaskName = "财务管理报表";
            DataTable Dt = Task.TakeTaskProgressTable(Model);
            if (Dt.Rows.Count > 0)
            {
                if (AppGlobal.StrToInt(Dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection Conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        string JobName = Bp.LoginUserCode + "_财务管理报表";
                        DynamicParameters Para = new DynamicParameters();
                        Para.Add("@UserCode", Bp.LoginUserCode);
                        Para.Add("@JobName", JobName);
                        Conn.Execute("Proc_Job_End", Para, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            return JSONHelper.FromDataTable(Dt);
        }

        /// <summary>
        /// Amount 100 and Curr 0 set the scale that TakeProgress checks against 100. The job is
        /// queued after Task.StartTask, and Task.StartTask's result is then returned unchanged.
        /// </summary>
        public static string StartTask(DataTable Data)
        {
            BasePage Bp = new BasePage();
            DataRow Dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task Model = new ELBELIA.Model.Task.Tb_Task();
            Model.Id = Guid.NewGuid().ToString();
            Model.UserCode = Bp.LoginUserCode.ToString();
            Model.StartDate = DateTime.Now;
            Model.TaskName = "财务管理报表";
            Model.MessageInfo = "初始化报表";
            Model.SqlEx = "";
            Model.Amount = 100;
            Model.Curr = 0;
            string Result = Task.StartTask(Model);
            ExecuteStat(Data);
            return Result;
        }

        public static void ExecuteStat(DataTable Data)
        {
            BasePage Bp = new BasePage();
            DataRow Dr = Data.Rows[0];
            using (IDbConnection Conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                DynamicParameters Para = new DynamicParameters();
                string ExecSqlTemp = "exec Proc_StatisReport_FinanceManageReportAll_Exec @LoginUserCode='" + EscapeSql(Bp.LoginUserCode)
                + "'" + ",@StartDate='" + EscapeSql(Dr["StartDate"].ToString())
                + "'" + ",@EndDate='" + EscapeSql(Dr["EndDate"].ToString())
                + "'" + ",@CommIDs='" + EscapeSql(Dr["CommIDs"].ToString()) + "'";
                Para = new DynamicParameters();
                Para.Add("@UserCode", Bp.LoginUserCode);
                Para.Add("@ReportName", "财务管理报表");
                Para.Add("@ExecuteSQL", "" + ExecSqlTemp.ToString() + "");
                Conn.Execute("Proc_Job_Begin", Para, null, 120, CommandType.StoredProcedure);
            }
        }
    }
}
