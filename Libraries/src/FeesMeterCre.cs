/*
 * Starts and tracks a fee job run by Proc_HSPR_Fees_MeterCre for the logged-in user, with its own
 * fixed task name. StartTask creates or resets the user's Tb_Task row with Curr 0, with no period
 * check first. It then registers an exec of the procedure through Proc_Job_Begin. TakeProgress
 * returns that row as JSON and, once Curr is 100, calls Proc_Job_End and sets IsComplete to 1.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

using System.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Transactions;
using BusinessRule;
using ELBELIA.Model;
using ELBELIA.DBUtility;
using ICSharpCode.SharpZipLib.Zip; //解压缩
using Model;
using System.IO.Compression;
using NPOI.HSSF.UserModel;
using DBComTables;
using DataTable = System.Data.DataTable;
using Newtonsoft.Json.Linq;
using ELBELIA.BLL.Task;
using ELBELIA.Model.Task;
using NPOI.SS.Formula.Functions;
using System.Collections.Concurrent;
using Common;
using Dapper;
using System.Web;
using NPOI.HPSF;
using NPOI.HSSF.Util;
using DapperExtensions;


namespace Libraries
{
    public class FeesMeterCre : PubInfo
    {
        /// <summary>
        /// option
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree Tree = new EasyUiTree();
            DataSet ds = new DataSet();
            // Rows[0] throws on an empty table; unmatched OpType values return an empty string.
            DataRow dr = Data.Rows[0];

            StringBuilder sbSearchTj = new StringBuilder();
            switch (OpType)
            {
                case "StartTask":
                    result = StartTask(Data);
                    break;
                case "TakeProgress":
                    result = TakeProgress(Data); //获取进度状态
                    break;
            }
            return result;
        }
        #region 执行进度及进度处理
        /// <summary>
        /// Uses the same lookup as StartTask: user code plus this task name, first row only.
        /// Completion triggers only when Curr is exactly 100, and the JSON returned is the snapshot
        /// taken before the update.
        /// </summary>
        private String TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            Tb_Task Task = new Tb_Task();//任务对象
            Task.Id = Guid.NewGuid().ToString();
            Task.UserCode = Bp.LoginUserCode.ToString();
            Task.StartDate = DateTime.Now;
            Task.TaskName = "费用抄表补差处理";

            IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main);
            DataTable TaskList = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WITH(NOLOCK) WHERE UserCode='" + Task.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + Task.TaskName.ToString() + "'").Tables[0];

            if (TaskList.Rows.Count > 0)
            {
                if (AppGlobal.StrToInt(TaskList.Rows[0]["Curr"].ToString()) == 100)
                {
                    //确认执行进度完成 存储过程处理
                    using (IDbConnection conn1 = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
                    {
                        string JobName = Bp.LoginUserCode + "_" + "费用抄表补差处理";

                        DynamicParameters pra = new DynamicParameters();
                        pra.Add("@UserCode", Bp.LoginUserCode);
                        pra.Add("@JobName", JobName);
                        // Proc_Job_End runs before IsComplete is set, so if it throws the row
                        // stays incomplete.
                        conn1.Execute("Proc_Job_End", pra, null, 120, CommandType.StoredProcedure);
                    }

                    string sql = @"SELECT * FROM [Tb_Task] A WITH(NOLOCK) WHERE Id=@Id";

                    Tb_Task Modal = conn.Query<Tb_Task>(sql, new { Id = TaskList.Rows[0]["Id"].ToString() }).SingleOrDefault();

                    Modal.IsComplete = 1;//更新成完成的状态

                    conn.Update(Modal);
                }
            }
            return JSONHelper.FromDataTable(TaskList);
        }

        #endregion
        #region 启动任务测试一

        /// <summary>
        /// No period or closing check runs here, so the result is "true" unless a call throws.
        /// </summary>
        private String StartTask(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string result = "true";
            BasePage bp = new BasePage();

            Tb_Task Task = new Tb_Task();//任务对象
            Task.Id = Guid.NewGuid().ToString();
            Task.UserCode = bp.LoginUserCode.ToString();
            Task.StartDate = DateTime.Now;
            Task.TaskName = "费用抄表补差处理";
            Task.MessageInfo = "初始化报表";
            Task.SqlEx = "";
            Task.Amount = 100;
            Task.Curr = 0;
            Task.IsComplete = 0;
            // PipeCode is 2 only for the TypeRule.GardaLio.BlocCode organisation, otherwise 1.
            if (bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
                Task.PipeCode = 2;
            else
                Task.PipeCode = 1;



            IDbConnection conn = new SqlConnection(bp.ContionString_Burst_Charge_Main);

            DataTable TaskList = new DbHelperSQLP(bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WITH(NOLOCK) WHERE UserCode='" + Task.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + Task.TaskName.ToString() + "'").Tables[0];

            // Inserts on the first run. Otherwise it resets the first existing row's Curr,
            // IsComplete and MessageInfo, keeping its Id.
            if (TaskList.Rows.Count <= 0)
            {
                conn.Insert(Task);
                result = "true";
            }
            else
            {
                string sql = @"SELECT * FROM [Tb_Task] A WITH(NOLOCK) WHERE Id=@Id";

                Tb_Task Modal = conn.Query<Tb_Task>(sql, new { Id = TaskList.Rows[0]["Id"].ToString() }).SingleOrDefault();
                Modal.Curr = 0;
                Modal.IsComplete = 0;
                Modal.MessageInfo = "初始化报表";
                conn.Update(Modal);
            }
            ExecuteStat(Data);

            return result;
        }

        private void ExecuteStat(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            string CommID = AppGlobal.StrToInt(Bp.LoginCommID).ToString();
            string UserCode = Bp.LoginUserCode;
            string UserRoles = Bp.LoginRoles;

            using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
            {
                DynamicParameters parameters = new DynamicParameters();
                // Only the community and the quoted user code are passed; Data supplies nothing
                // beyond the required first row.
                string ExecuteSQL = "exec Proc_HSPR_Fees_MeterCre @CommID=" + CommID + ",@UserCode='" + (UserCode ?? "").Replace("'", "''") + "'";
                //监控任务开始
                parameters = new DynamicParameters();
                // No @CorpID is sent to Proc_Job_Begin here. The report name matches the task name
                // used for the Tb_Task lookup.
                parameters.Add("@UserCode", Bp.LoginUserCode);
                parameters.Add("@ReportName", "费用抄表补差处理");
                parameters.Add("@ExecuteSQL", ExecuteSQL);
                conn.Execute("Proc_Job_Begin", parameters, null, 120, CommandType.StoredProcedure);
            }
        }

        #endregion
    }
}
