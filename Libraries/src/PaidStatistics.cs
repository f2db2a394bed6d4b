/*
 * Runs the "应收统计报表" report as a background SQL job for the signed-in user. StartTask first creates
 * or resets that user's row in Tb_Task for the fixed report name. ExecuteStat then builds an exec
 * statement for PMS_Rts.dbo.Proc_HSPR_PaidStatistics and hands it to Proc_Job_Begin. TakeProgress
 * reads the same Tb_Task row so the caller can poll Curr, and ends the job through Proc_Job_End
 * once Curr is 100. LoadData reads the finished result from a per-user filter view, or returns an
 * empty grid when hiIsSQLData is -1. The login user code and the report name tie the task row, the
 * job and the view together, so all methods must use the same values.
 */
using System;
using System.Data;
using System.Text;

using ELBELIA.DBUtility;
using ELBELIA.Model.Task;
using Dapper;
using DapperExtensions;
using System.Data.SqlClient;
using System.Linq;

namespace Libraries
{
    public class PaidStatistics : PubInfo
    {
        /// <summary>
        /// Dispatches on OpType to one of three handlers, and any other value returns an empty
        /// string. Data.Rows[0] is read here before dispatch, so every call needs a table with at
        /// least one row or it throws.
        /// </summary>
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

        /// <summary>
        /// 加载数据
        /// </summary>
        private string LoadData(DataTable Data)
        {
            DataRow DataR = Data.Rows[0];
            DataTable DT = new DataTable();

            // The column check runs first, so a table without hiIsSQLData skips this test instead
            // of throwing. A value of -1 returns an empty EasyUI grid without touching the
            // database.
            if (Data.Columns.Contains("hiIsSQLData") && DataR["hiIsSQLData"].ToString() == "-1")
            {
                return JSONHelper.DataTableToEasyUiJson(new DataTable());
            }

            //用户选择的小区
            string sqlString = string.Format("select  * from  View_HSPR_ResultFeesSerial_{0}_Filter order by OrganCode", Bp.LoginUserCode);

            // The view name embeds the login user code, so each user reads a view of their own on
            // the report connection. That view has to exist by the time LoadData runs.
            DT = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(sqlString).Tables[0];

            string rtv = JSONHelper.DataTableToEasyUiJson(DT);
            return rtv;

        }

        /// <summary>
        /// 获取 应收统计报表
        /// </summary>
        private string TakeProgress(DataTable Data)
        {
            DataRow DataR = Data.Rows[0];
            Tb_Task Model = new Tb_Task();
            Model.Id = Guid.NewGuid().ToString();
            Model.UserCode = Bp.LoginUserCode.ToString();
            Model.StartDate = DateTime.Now;
            Model.TaskName = "应收统计报表";

            // Finds the task row keyed by user code and report name. StartTask inserts a row only
            // when none matches and otherwise resets the first match, so polling and starting
            // refer to the same row.
            string MySQL = "SELECT  * FROM Tb_Task WHERE UserCode='" + Model.UserCode.ToString() + "' AND TaskName='" + Model.TaskName.ToString() + "'";
            DataTable DT = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(MySQL).Tables[0];

            if (DT.Rows.Count > 0)
            {
                // A Curr of 100 marks the job as done, and the job named "<user code>_应收统计报表" is
                // then ended through Proc_Job_End. This call repeats on every poll that still sees
                // 100.
                if (AppGlobal.StrToInt(DT.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        string JobName = Bp.LoginUserCode + "_应收统计报表";
                        DynamicParameters Param = new DynamicParameters();
                        Param.Add("@UserCode", Bp.LoginUserCode);
                        Param.Add("@JobName", JobName);
                        conn.Execute("Proc_Job_End", Param, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            // The task rows are returned as JSON whether or not the job was ended, so the client
            // gets Curr and MessageInfo on each poll.
            string rtv = JSONHelper.FromDataTable(DT);
            return rtv;
        }

        /// <summary>
        /// 开始执行任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private String StartTask(DataTable Data)
        {
            BasePage prb = new BasePage();
            DataRow DataR = Data.Rows[0];
            Tb_Task Model = new Tb_Task();
            Model.Id = Guid.NewGuid().ToString();
            Model.UserCode = prb.LoginUserCode.ToString();
            Model.StartDate = DateTime.Now;
            Model.TaskName = "应收统计报表";
            Model.MessageInfo = "初始化报表";
            Model.SqlEx = "";
            Model.Amount = 100;
            Model.Curr = 0;

            IDbConnection conn = new SqlConnection(prb.LoginSQLRpConnStr);
            String result = "true";
            string MySQL = "SELECT  * FROM Tb_Task WHERE UserCode='" + Model.UserCode.ToString() + "' AND TaskName='" + Model.TaskName.ToString() + "'";
            DataTable DT = new ELBELIA.DBUtility.DbHelperSQLP(prb.LoginSQLRpConnStr).Query(MySQL).Tables[0];
            // With no row yet for this user and report, the freshly built model is inserted.
            // Otherwise the existing row is reloaded by Id and reset to Curr 0, IsComplete 0 and
            // the initial message, keeping its Id.
            if (DT.Rows.Count <= 0)
            {
                conn.Insert(Model);
                result = "true";
            }
            else
            {
                string MySql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";

                Tb_Task Flag = conn.Query<Tb_Task>(MySql, new
                {
                    Id = DT.Rows[0]["Id"].ToString()
                }).SingleOrDefault();
                Flag.Curr = 0;
                Flag.IsComplete = 0;
                Flag.MessageInfo = "初始化报表";
                conn.Update(Flag);
            }
            // The job is submitted after the task row is reset, so the row reads 0 rather than the
            // previous run's 100 when the new job starts.
            ExecuteStat(Data);
            return result;

        }




        /// <summary>
        /// 统计
        /// </summary>
        private void ExecuteStat(DataTable Data)
        {
            DataRow DataR = Data.Rows[0];
            //是否使用SQL数据表
            string hiIsSQLData = DataR["hiIsSQLData"].ToString();

            // Quotes are doubled because these values are spliced into a quoted SQL literal. The
            // range is widened from midnight on the start day to 23:59:50 on the end day.
            string EditBeginDate = DataR["EditBeginDate"].ToString().Replace("'", "''") + " 00:00:00";                                        //起始时间
            string EditEndDate = DataR["EditEndDate"].ToString().Replace("'", "''") + " 23:59:50";                                        //结束时间
            string CommID = "";                                        //小区ID
            if (Data.Columns.Contains("CommID"))
            {
                CommID = DataR["CommID"].ToString().Replace("'", "''");
            }
            StringBuilder MySB = new StringBuilder();


            // Each comma-separated community ID becomes one SELECT over its own table
            // Tb_HSPR_FeesSerial_<id>, with ']' doubled inside the bracketed name. For "12,34"
            // this gives two SELECTs joined by a single " union all ", which is added only while
            // X+1 is below the count.
            if (!string.IsNullOrEmpty(CommID))
            {
                string[] pathOnly = CommID.Split(',');
                int xh = pathOnly.Count();
                for (int X = 0; X < pathOnly.Count(); X++)
                {
                    MySB.Append("select OrganCode,OrganName,CommName,CommID,CustID,BuildArea,\r\n"
                    + "                                                CalcArea,FeesDueDate,AccountsDueDate,FeesStateDate,\r\n"
                    + "                                                FeesEndDate,DealAmount,StanID,CostID,CorpCostID,CostName,\r\n"
                    + "                                                BussType from PMS_Serial.dbo.[Tb_HSPR_FeesSerial_" + pathOnly[X].Replace("]", "]]") + "]");
                    if (xh != (X + 1))
                    {
                        MySB.Append(" union all ");
                    }
                }
            }

            string CorpCostIDs = "";
            if (Data.Columns.Contains("CorpCostIDs"))
            {
                CorpCostIDs = DataR["CorpCostIDs"].ToString().Replace("'", "''");
            }

            //提交作业到Sql Job

            string SearchUserCode = Bp.LoginUserCode;

            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                // The whole procedure call is built as text, with the union query inside the
                // @SQLEx literal. It is then passed to Proc_Job_Begin as @ExecuteSQL, together
                // with the report name TakeProgress matches, under a 120-second command timeout.
                string executeSQL = @"exec PMS_Rts.dbo.Proc_HSPR_PaidStatistics @CommIDs='" + CommID +
                    @"',@CorpCostIDs='" + CorpCostIDs + @"',@SearchUserCode='" + SearchUserCode +
                    @"',@EditStartDate='" + EditBeginDate + @"',@EditEndDate='" + EditEndDate + @"',@SQLEx='" + MySB.ToString() + @"'";
                DynamicParameters Dynam = new DynamicParameters();
                Dynam = new DynamicParameters();
                Dynam.Add("@UserCode", Bp.LoginUserCode);
                Dynam.Add("@ReportName", "应收统计报表");
                Dynam.Add("@ExecuteSQL", executeSQL);
                conn.Execute("Proc_Job_Begin", Dynam, null, 120, CommandType.StoredProcedure);
            }

        }






    }
}
