/*
 * Runs a per-user background job for batch bank withholding, tracked in one Tb_Task row keyed by
 * user code and task name. Operate sends "StartTask" or "TakeProgress" to the matching method.
 * StartTask creates or resets that row to progress 0, then ExecuteStat passes a stored-procedure
 * call to Proc_Job_Begin to queue the work. TakeProgress reads the row back as JSON and, once Curr
 * reaches 100, calls Proc_Job_End for the job. StartTask is expected to run first, since until
 * then no row exists to report.
 */
using System;
using System.Linq;
using ELBELIA.Model.Task;
using System.Data;
using System.Data.SqlClient;
using DapperExtensions;
using ELBELIA.DBUtility;
using Dapper;

namespace Libraries
{
    /// <summary>
    /// 银行批量代扣处理
    /// </summary>
    public class BankSurr : PubInfo
    {
        /// <summary>
        /// Data must hold at least one row, because Rows[0] is read before dispatch and an empty
        /// table throws; any other OpType returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string Msg = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet TempDataSet = new DataSet();
           
            DataRow Dr = Data.Rows[0];
            System.Text.StringBuilder Sb = new System.Text.StringBuilder();
            switch (OpType)
            {
                case "StartTask":
                    Msg = StartTask(Data);
                    break;

                case "TakeProgress":
                    Msg = TakeProgress(Data);
                    break;
            }
            return Msg;
        }
        private string TakeProgress(DataTable Data)
        {
            DataRow Dr = Data.Rows[0];

            Tb_Task Model = new Tb_Task();
            Model.Id = Guid.NewGuid().ToString();
            Model.UserCode = Bp.LoginUserCode.ToString();
            Model.StartDate = DateTime.Now;
            Model.TaskName = "银行批量代扣处理";

            DataTable Dt = new DataTable();
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            using (IDataReader reader = conn.ExecuteReader("SELECT  * FROM Tb_Task WHERE UserCode=@UserCode AND TaskName=@TaskName", new { UserCode = Model.UserCode, TaskName = Model.TaskName }))
            {
                Dt.Load(reader);
            }
            if (Dt.Rows.Count > 0)
            {
                // Curr is compared with 100, the Amount StartTask stores, so this marks the job as
                // finished. Only the first matching row is checked.
                if (AppGlobal.StrToInt(Dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection cn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        // The job name joins user code and task name with an underscore, e.g. user
                        // "U01" gives "U01_" followed by the task name.
                        string JobName = Bp.LoginUserCode + "_" + Model.TaskName;
                        var parameters = new DynamicParameters();
                        parameters.Add("@UserCode", Bp.LoginUserCode);
                        parameters.Add("@JobName", JobName);
                        cn.Execute("Proc_Job_End", parameters, commandType: CommandType.StoredProcedure, commandTimeout: 60 * 2);
                    }
                }
            }

            // The JSON holds the row as read before Proc_Job_End ran.
            return JSONHelper.FromDataTable(Dt);
        }

        private string StartTask(DataTable Data)
        {
            // This method builds its own BasePage for the login data instead of using the Bp
            // member that the other methods use.
            BasePage Bp = new BasePage();
            DataRow Dr = Data.Rows[0];
            Tb_Task Model = new Tb_Task();
            Model.Id = Guid.NewGuid().ToString();
            Model.UserCode = Bp.LoginUserCode.ToString();
            Model.StartDate = DateTime.Now;
            Model.TaskName = "银行批量代扣处理";
            Model.MessageInfo = "初始化报表";
            Model.SqlEx = "";
            Model.Amount = 100;
            Model.Curr = 0;
            IDbConnection connection = new SqlConnection(Bp.LoginSQLConnStr);
            string result = "true";

            DataTable Dt = new DataTable();
            using (IDataReader reader = connection.ExecuteReader("SELECT  * FROM Tb_Task WHERE UserCode=@UserCode AND TaskName=@TaskName", new { UserCode = Model.UserCode, TaskName = Model.TaskName }))
            {
                Dt.Load(reader);
            }
            // The first start inserts the row. Later starts reset only Curr, IsComplete and
            // MessageInfo, so a rerun counts from zero while StartDate and Amount keep their
            // stored values.
            if (Dt.Rows.Count <= 0)
            {
                DapperExtensions.DapperExtensions.Insert<Tb_Task>(connection, Model);
                result = "true";
            }
            else
            {
                string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task m = connection.Query<Tb_Task>(sql, new { Id = Dt.Rows[0]["Id"].ToString() }, null, true).SingleOrDefault();

                m.Curr = 0;
                m.IsComplete = 0;
                m.MessageInfo = "初始化报表";//状态信息
                DapperExtensions.DapperExtensions.Update<Tb_Task>(connection, m);
            }

            // The job is queued on both branches, and "true" is returned unless an exception is
            // thrown.
            ExecuteStat(Data);

            return result;
        }
        private void ExecuteStat(DataTable Data)
        {
            DataRow Dr = Data.Rows[0];
            string CommID = AppGlobal.StrToInt(Bp.LoginCommID).ToString();
            string UserCode = Bp.LoginUserCode.ToString();
            // SurrID and CommID go through number conversion, so the command text carries only
            // their numeric form. The user code has its single quotes doubled inside a quoted
            // literal.
            string SurrID = AppGlobal.StrToLong(Dr["SurrID"].ToString()).ToString();
            // This uses a different connection string from the one used for Tb_Task reads and
            // writes.
            using (IDbConnection cn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
            {
                string ExecuteSQL = "exec Proc_HSPR_BankRecordBatch_AllDeal @SurrID=" + SurrID + ",@CommID=" + CommID + ",@UserCode='" + UserCode.Replace("'", "''") + "'";
                var parameters = new DynamicParameters();
                parameters = new DynamicParameters();
                parameters.Add("@UserCode", Bp.LoginUserCode);
                parameters.Add("@ReportName", "银行批量代扣处理");
                parameters.Add("@ExecuteSQL", ExecuteSQL);
                // The built command is passed as a parameter to Proc_Job_Begin rather than run
                // here, with a two-minute timeout.
                cn.Execute("Proc_Job_Begin", parameters, commandType: CommandType.StoredProcedure, commandTimeout: 60 * 2);
            }

        }

    }
}
