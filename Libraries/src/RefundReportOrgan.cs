/*
 * Produces the "退款统计报表" refund statistics report as a background SQL job keyed by the login user
 * and a fixed report name. StartTask stores a ready-made Proc_Job_Begin statement in the user's
 * Tb_Task row, inserting the row or resetting an existing one, and then submits the statistics
 * call through Proc_Job_Begin. TakeProgress polls that row and ends the job via Proc_Job_End once
 * Curr reaches 100. LoadData pages the user's result rows from PMS_Rts.dbo.Tb_StatisReport_Refund,
 * optionally limited to the "合计" lines. ExecuteStat and ExecuteStatStr build the same procedure
 * call from the same request fields: one to submit it and one to store it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using ELBELIA.DBUtility;
using ELBELIA.Model.Task;
using Dapper;
using DapperExtensions;

namespace Libraries
{
    public class RefundReportOrgan : PubInfo
    {
        /// <summary>
        /// Used by the task row, the job submission and the progress lookup so they all match one
        /// Tb_Task row. The job name in TakeProgress and the literal in ExecuteStatStr repeat this
        /// text, so a rename must change them too.
        /// </summary>
        private const string ReportName = "退款统计报表";

        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree ParentTree = new EasyUiTree();
            DataSet MyDs = new DataSet();
            DataRow DataR = Data.Rows[0];
            StringBuilder MyBuilder = new StringBuilder();
            switch (OpType)
            {
                case "LoadData"://查询
                    result = LoadData(Data);
                    break;
                case "StartTask"://执行任务
                    result = StartTask(Data);
                    break;
                case "TakeProgress"://执行任务
                    result = TakeProgress(Data);
                    break;
            }
            return result;
        }

        private string LoadData(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow DataR = Data.Rows[0];
            string QueryCondition = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  ";

            // An IsDetail of "0" keeps only rows whose 费用项目 is "合计". Any other value returns every
            // row for the user. The finished condition is also kept in Bp.LoginExcelSQL.
            if (DataR["IsDetail"].ToString() == "0")
            {
                QueryCondition += " AND 费用项目='合计' ";
            }
            Bp.LoginExcelSQL = QueryCondition;
            // Results are sorted by OrganCode, CommID, SortID and CorpCostID with ID as key. The
            // page and rows fields must be numeric.
            DataSet MyDs = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, QueryCondition.ToString(), Convert.ToInt32(DataR["page"]), Convert.ToInt32(DataR["rows"].ToString()), "OrganCode,CommID,SortID,CorpCostID", 0, "PMS_Rts.dbo.Tb_StatisReport_Refund", "ID");
            return JSONHelper.ToEasyUiGrid(MyDs);
        }

        /// <summary>
        /// 获取 退款统计报表
        /// </summary>
        public string TakeProgress(DataTable Data)
        {
            DataRow DataR = Data.Rows[0];
            Tb_Task Model = new Tb_Task();
            Model.Id = Guid.NewGuid().ToString();
            Model.UserCode = Bp.LoginUserCode.ToString();
            Model.StartDate = DateTime.Now;
            Model.TaskName = ReportName;

            string MySQL = "SELECT  * FROM Tb_Task WHERE UserCode='" + Model.UserCode.ToString() + "' AND TaskName='" + Model.TaskName.ToString() + "'";
            DataTable DT = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(MySQL).Tables[0];

            if (DT.Rows.Count > 0)
            {
                // Once Curr reads 100, the job named "<user code>_退款统计报表" is ended through
                // Proc_Job_End. This happens on each poll that still sees 100, and the rows are
                // returned either way.
                if (AppGlobal.StrToInt(DT.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        string JobName = Bp.LoginUserCode + "_退款统计报表";
                        DynamicParameters Param = new DynamicParameters();
                        Param.Add("@UserCode", Bp.LoginUserCode);
                        Param.Add("@JobName", JobName);
                        conn.Execute("Proc_Job_End", Param, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            string rtv = JSONHelper.FromDataTable(DT);
            return rtv;
        }

        /// <summary>
        /// 开始执行任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            BasePage prb = new BasePage();
            DataRow DataR = Data.Rows[0];
            Tb_Task Model = new Tb_Task();
            Model.Id = Guid.NewGuid().ToString();
            Model.UserCode = prb.LoginUserCode.ToString();
            Model.StartDate = DateTime.Now;
            Model.TaskName = ReportName;
            Model.MessageInfo = "请稍后,正在准备统计.";
            // SqlEx holds the wrapped Proc_Job_Begin statement from ExecuteStatStr, so the task
            // row records the text of the job it starts.
            Model.SqlEx = ExecuteStatStr(Data);
            Model.Amount = 100;
            Model.Curr = 0;

            var conn = new SqlConnection(prb.LoginSQLRpConnStr);
            var MySQLR = "SELECT  * FROM Tb_Task WHERE UserCode='" + Model.UserCode.ToString() + "' AND TaskName='" + Model.TaskName.ToString() + "'";
            DataTable DT = new ELBELIA.DBUtility.DbHelperSQLP(prb.LoginSQLRpConnStr).Query(MySQLR).Tables[0];
            // A new pair inserts the model. An existing row is reloaded by Id and reset with fresh
            // SqlEx, StartDate, IsDelete 0, Curr 0 and IsComplete 0, while its MessageInfo is left
            // as it was.
            if (DT.Rows.Count <= 0)
            {
                conn.Insert(Model);
            }
            else
            {
                string MySql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task Flag = conn.Query<Tb_Task>(MySql, new { Id = DT.Rows[0]["Id"].ToString() }).SingleOrDefault();
                Flag.Curr = 0;
                Flag.IsComplete = 0;
                Flag.SqlEx = ExecuteStatStr(Data);
                Flag.StartDate = DateTime.Now;
                Flag.IsDelete = 0;
                conn.Update(Flag);
            }
            ExecuteStat(Data);
            return "true";
        }



        /// <summary>
        /// 统计
        /// </summary>
        private void ExecuteStat(DataTable Data)
        {

            DataRow DataR = Data.Rows[0];
            // The request fields are quote-doubled and spliced into the literal. Proc_Job_Begin
            // receives this plain statement, while ExecuteStatStr builds a wrapped copy from the
            // same fields for storage.
            var executeSQL = "exec PMS_Rts.dbo.Proc_StatisReport_Refund_Exec @LoginUserCode='" + Bp.LoginUserCode.ToString() + "',@FeesStartDate='" + DataR["FeesStartDate"].ToString().Replace("'", "''") + "'"
                + ",@FeesEndDate='" + DataR["FeesEndDate"].ToString().Replace("'", "''") + "',@CommIDs='" + DataR["CommIDs"].ToString().Replace("'", "''") + "'"
                + ",@CostIDs='" + DataR["CostIDs"].ToString().Replace("'", "''") + "'";


            using (IDbConnection conn1 = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                DynamicParameters Dynam = new DynamicParameters();
                Dynam = new DynamicParameters();
                Dynam.Add("@UserCode", Bp.LoginUserCode);
                Dynam.Add("@ReportName", ReportName);
                Dynam.Add("@ExecuteSQL", executeSQL);
                conn1.Execute("Proc_Job_Begin", Dynam, null, 120, CommandType.StoredProcedure);
            }

        }



        private string ExecuteStatStr(DataTable Data)
        {
            string result = "";

            DataRow DataR = Data.Rows[0];
            using (var conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                var executeSQL = "exec PMS_Rts.dbo.Proc_StatisReport_Refund_Exec  @LoginUserCode='" + Bp.LoginUserCode.ToString() + "',@FeesStartDate='" + DataR["FeesStartDate"].ToString().Replace("'", "''") + "'"
                    + ",@FeesEndDate='" + DataR["FeesEndDate"].ToString().Replace("'", "''") + "',@CommIDs='" + DataR["CommIDs"].ToString().Replace("'", "''") + "'"
                    + ",@CostIDs='" + DataR["CostIDs"].ToString().Replace("'", "''") + "'";
                // BaseFun.ToJobSql transforms the statement before it is nested inside the
                // @ExecuteSQL literal of a Proc_Job_Begin call, which is returned as text without
                // being run.
                executeSQL = BaseFun.ToJobSql(executeSQL);
                result = @" exec Proc_Job_Begin @UserCode='" + Bp.LoginUserCode + @"',@ReportName='退款统计报表',@ExecuteSQL='" + executeSQL + @"' ";
            }
            return result;
        }
    }
}
