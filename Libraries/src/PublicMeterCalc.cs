/*
 * Runs the public meter share calculation as a tracked job for the logged-in user. Operate sends
 * StartTask and TakeProgress requests to their handlers. StartTask creates or resets the user's
 * Tb_Task row for this task name, then ExecuteStat builds an exec statement for
 * Proc_HSPR_PublicMeterShare_Calc covering the chosen month and hands it to Proc_Job_Begin.
 * TakeProgress reads the same row back, and once Curr reaches 100 it ends the job through
 * Proc_Job_End and marks the row complete, so StartTask has to run first for TakeProgress to find
 * anything.
 */
using System;
using System.Web;
using System.Data;
using System.Web.SessionState;
using ELBELIA.Model;
using BusinessRule;
using System.Web.UI;
using Dapper;
using DapperExtensions;
using System.Data.SqlClient;
using System.Linq;
using ELBELIA.Model.Task;
using ELBELIA.DBUtility;
using System.Text;

namespace Libraries
{
    /// <summary>
    /// 公区表分计算
    /// </summary>
    public class PublicMeterCalc : PubInfo
    {
        /// <summary>
        /// Any OpType other than "StartTask" or "TakeProgress" returns an empty string. Data must
        /// hold at least one row, since Rows[0] throws IndexOutOfRangeException on an empty table.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string iRet = "";
            EasyUiTree EasyuiData = new EasyUiTree();
            DataSet myDataSet = new DataSet();

            DataRow drSet = Data.Rows[0];

            StringBuilder sb = new StringBuilder();

            

            switch (OpType)
            {
                case "StartTask":
                    iRet = StartTask(Data);
                    break;
                case "TakeProgress":
                    iRet = TakeProgress(Data);
                    break;

            }

            return iRet;
        }

        /// <summary>
        /// 获取当前任务取得进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow drSet = Data.Rows[0];

            // The model only supplies the user code and task name for the lookup below and is
            // never saved here.
            Tb_Task model = new Tb_Task();

            model.Id = Guid.NewGuid().ToString();
            model.UserCode = this.Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "公区表分摊计算";


            string strSqlDbType = this.Bp.ContionString_Burst_Charge_Main;

            IDbConnection db = new SqlConnection(strSqlDbType);

            // The task row is keyed by user code and task name; single quotes in the user code are
            // doubled, so a'b is matched as 'a''b'.
            string sqlText = "SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + model.TaskName.ToString() + "'";

            DataTable dt = new DbHelperSQLP(this.Bp.ContionString_Burst_Charge_Main).Query(sqlText).Tables[0];

            if (dt.Rows.Count > 0)
            {
                // Curr of 100 counts as finished: the job named user code + "_" + task name is
                // ended with a 120-second timeout, then IsComplete is set to 1. Below 100 nothing
                // changes and the row is only reported.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(this.Bp.ContionString_Burst_Charge_Main))
                    {
                        string JobName = this.Bp.LoginUserCode + "_公区表分摊计算";
                        var dy = new DynamicParameters();
                        dy.Add("@UserCode", this.Bp.LoginUserCode);

                        dy.Add("@JobName", JobName);
                        conn.Execute("Proc_Job_End", dy, null, 120, System.Data.CommandType.StoredProcedure);
                    }

                    String strwhere = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                    Tb_Task ta = db.Query<Tb_Task>(strwhere, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                    ta.IsComplete = 1;

                    db.Update(ta);
                }
            }




            // Every matching row is returned as JSON, so the caller sees Curr and MessageInfo
            // whether or not the task has finished.
            return JSONHelper.FromDataTable(dt);
        }

        /// <summary>
        /// 开始启动任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            BasePage bp = new BasePage();
            DataRow drSet = Data.Rows[0];

            //记录当前的操作
            Tb_Task model = new Tb_Task();

            model.Id = Guid.NewGuid().ToString();
            model.UserCode = bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "公区表分摊计算";

            model.MessageInfo = "初始化报表";
            model.SqlEx = "";
            // Amount is fixed at 100 and Curr starts at 0, which is the range the Curr == 100
            // check in TakeProgress works against.
            model.Amount = 100;
            model.Curr = 0;

            string strSqlDbType = bp.ContionString_Burst_Charge_Main;

            IDbConnection db = new SqlConnection(strSqlDbType);

            string ret = "true";

            string sqlText = "SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + model.TaskName.ToString() + "'";

            DataTable dt = new DbHelperSQLP(bp.ContionString_Burst_Charge_Main).Query(sqlText).Tables[0];

            // Keeps one row per user and task name: a first run inserts the model, while a rerun
            // resets Curr, IsComplete and MessageInfo on the existing row so TakeProgress does not
            // report the previous run as done. Both paths return "true".
            if (!(dt.Rows.Count > 0))
            {
                db.Insert(model);
                ret = "true";
            }
            else
            {
                String strwhere = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task ta = db.Query<Tb_Task>(strwhere, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                ta.Curr = 0;
                ta.IsComplete = 0;
                ta.MessageInfo = "初始化报表";
                db.Update(ta);

            }


            // The job is handed off only after the task row is reset, so a poll right after
            // StartTask sees Curr 0 rather than a leftover 100.
            ExecuteStat(Data);

            return ret;
        }
        /// <summary>
        /// 执行统计的SQL分摊计算
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {
            DataRow drSet = Data.Rows[0];
            string CommID = AppGlobal.StrToInt(this.Bp.LoginCommID).ToString();
            string UserCode = this.Bp.LoginUserCode;

          

            string CreYear = "";
            string CreMonth = "";
            if (Data.Columns.Contains("CreYear"))
            {
                CreYear = drSet["CreYear"].ToString();
            }

            if (Data.Columns.Contains("CreMonth"))
            {
                CreMonth = drSet["CreMonth"].ToString();
            }

            string CalcMeterID = "";
            if (Data.Columns.Contains("CalcMeterID"))
            {
                CalcMeterID = drSet["CalcMeterID"].ToString();
            }

            //计算第一天和最后一天的数字
            string dFirst = AppGlobal.CheckDate(CreYear.ToString(), CreMonth.ToString(), "1");
            // Missing CreYear or CreMonth columns leave empty strings. CheckDate is called with
            // day "1" and day "31" for the given year and month, and its results become @StartDate
            // and @EndDate.
            string dLast = AppGlobal.CheckDate(CreYear.ToString(), CreMonth.ToString(), "31");


            string strSqlDbType = Bp.ContionString_Burst_Charge_Main;

            // The call is spliced into one exec string because Proc_Job_Begin receives it as the
            // @ExecuteSQL value; CommID goes through StrToInt first and the user code has its
            // quotes doubled.
            string sprocName = "exec Proc_HSPR_PublicMeterShare_Calc @CommID=" + CommID + ",@UserCode='" + (UserCode ?? "").Replace("'", "''") + "',@StartDate='" + dFirst + "',@EndDate='" + dLast + "'";

            using (IDbConnection conn = new SqlConnection(this.Bp.ContionString_Burst_Charge_Main))
            {
                var dy = new DynamicParameters();
                string strSQL = sprocName;
                dy = new DynamicParameters();
                dy.Add("@UserCode", this.Bp.LoginUserCode);
                dy.Add("@ReportName", "公区表分摊计算");
                dy.Add("@ExecuteSQL", strSQL);
                conn.Execute("Proc_Job_Begin", dy, null, 120, System.Data.CommandType.StoredProcedure);

            }






        }


     
        public PublicMeterCalc()
        {

        }



    }


}
