/*
 * Runs the parking property charge statistics report the same way. StartTask prepares the user's
 * Tb_Task row and calls ExecuteStat, which queues a procedure call through Proc_Job_Begin.
 * TakeProgress returns that row, and LoadData pages the finished rows in
 * Tb_ParkingProperty_RevenueStatistics_quadanex for the login user. Multi-value filters pass
 * through SplitStr, which turns a comma list into quoted literals that still parse once nested
 * inside the exec text. The task name in StartTask and TakeProgress and the report name in
 * ExecuteStat must stay the same text for progress lookups to find the job's row.
 */
using ELBELIA.DBUtility;
using ELBELIA.Model;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;

using System.Data.SqlClient;//引用为了操作存储过程
using Dapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DapperExtensions;
using NPOI.HSSF.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using ICSharpCode.SharpZipLib.Zip;
using ELBELIA.Model.Task;
using System.Transactions;

using System.Data.SqlClient;
using Dapper;
using ELBELIA.DBUtility;
using Model;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Text;

using System.Linq;

namespace Libraries
{
    /// <summary>
    /// 车位物业收费统计
    /// </summary>
    public class ParkingPropertyRevenueReport : PubInfo
    {

        /// <summary>
        /// Data must hold at least one row, because Rows[0] is read before the switch; an OpType
        /// that matches no case returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree EasyUiTree = new EasyUiTree();
            DataSet ds = new DataSet();

            DataRow dr = Data.Rows[0];
            StringBuilder SBSQL = new StringBuilder();

            switch (OpType)
            {
                case "LoadData":
                    result = LoadData(Data);
                    break;

                case "StartTask":
                    result = StartTask(Data);
                    break;

                case "TakeProgress":
                    result = TakeProgress(Data);
                    break;

            }

            return result;

        }


        /// <summary>
        /// 加载报表数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow DR = Data.Rows[0];
            // Only the user code filters the rows; they are ordered by wyqy and then commid, xh is
            // the key column, and page and rows come from the request.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount,//数据获取及分页:        
                   " and usercode='" + Bp.LoginUserCode +"'",
                Convert.ToInt32(DR["page"]), Convert.ToInt32(DR["rows"].ToString()), "wyqy asc,commid ", 1, "Tb_ParkingProperty_RevenueStatistics_quadanex", "xh");//xh为主键
            string json = JSONHelper.ToEasyUiGrid(ds);

            return json;
        }

        /// <summary>
        /// 进度条
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow DR = Data.Rows[0];

            // This Tb_Task only supplies the user code and task name to the lookup. Every row that
            // matches both comes back as JSON, which is an empty table before any StartTask.
            ELBELIA.Model.Task.Tb_Task Task = new ELBELIA.Model.Task.Tb_Task();
            Task.Id = Guid.NewGuid().ToString();
            Task.UserCode = Bp.LoginUserCode.ToString();
            Task.StartDate = DateTime.Now;
            Task.TaskName = "车位物业接管情况统计实收收入";
            String sqlCheckUserTask = "SELECT  * FROM Tb_Task WHERE UserCode='" + Task.UserCode.ToString() + "' AND TaskName='" + Task.TaskName.ToString() + "'";
            DbHelperSQLP DbHelperSQLP = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
            DataTable dt = DbHelperSQLP.Query(sqlCheckUserTask).Tables[0];
            string json = JSONHelper.FromDataTable(dt);

            return json;

        }

        /// <summary>
        /// 启动任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {

            // This local BasePage, not the inherited member, supplies the user code and connection
            // string used for the task row below.
            BasePage Bp = new BasePage();

            DataRow DR = Data.Rows[0];

            #region 准备数据
            ELBELIA.Model.Task.Tb_Task Task = new ELBELIA.Model.Task.Tb_Task();


            Task.Id = Guid.NewGuid().ToString();
            Task.UserCode = Bp.LoginUserCode.ToString();
            Task.StartDate = DateTime.Now;
            // Must match the name in TakeProgress and the @ReportName passed in ExecuteStat.
            Task.TaskName = "车位物业接管情况统计实收收入";
            Task.MessageInfo = "初始化报表";
            Task.SqlEx = "";
            Task.Amount = 100;
            Task.Curr = 0;



            IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr);
            #endregion

            #region 删除和插入报表任务表

            string TaskSuccess = "true";

            String sqlCheckUserTask = "SELECT  * FROM Tb_Task WHERE UserCode='" + Task.UserCode.ToString() + "' AND TaskName='" + Task.TaskName.ToString() + "'";

            DbHelperSQLP DbHelperSQLP = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
            DataTable dt = DbHelperSQLP.Query(sqlCheckUserTask).Tables[0];
            // The first existing row is reloaded by Id and its progress reset, so reruns reuse it;
            // otherwise the new row with Amount 100 and Curr 0 is inserted.
            if (dt.Rows.Count > 0)
            {
                string sqlSelect = @"SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task IncomeStat = conn.Query<Tb_Task>(sqlSelect, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();


                IncomeStat.Curr = 0;
                IncomeStat.IsComplete = 0;
                IncomeStat.MessageInfo = "初始化报表";

                conn.Update<Tb_Task>(IncomeStat);
            }
            else
            {
                conn.Insert<Tb_Task>(Task);
                TaskSuccess = "true";
            }


            #endregion



            // The job is queued only after the row is ready, and the method returns the literal
            // true whichever branch ran.
            ExecuteStat(Data);



            return TaskSuccess;
        }


        /// <summary>
        /// Turns a comma list into quoted literals with doubled quote marks, so A,B becomes
        /// ''A'',''B'', which reads as 'A','B' once the surrounding exec text is parsed. A quote
        /// inside a value is written four times so that it is still escaped inside the inner
        /// literal. Empty pieces are skipped, and null, empty or comma-only input is returned
        /// unchanged.
        /// </summary>
        public string SplitStr(string Str)
        {
            if (!string.IsNullOrEmpty(Str))
                {

                    string adminCodes = "";

                    string[] OfficerCode = Str.Split(',');
                    foreach (string ss in OfficerCode)
                    {
                        if (!string.IsNullOrEmpty(ss))
                            adminCodes += ",''" + ss.Replace("'", "''''") + "''";
                    }
                    if (adminCodes.Length > 0)
                    {
                        // Drops the comma that was added before the first piece.
                        Str = adminCodes.Substring(1, adminCodes.Length - 1);
                    }
                }

            return Str;
        }


        /// <summary>
        /// Reads and escapes the filter fields, then builds the exec text for the statistics
        /// procedure on the Rts server and passes it to Proc_Job_Begin.
        /// </summary>
        private void ExecuteStat(DataTable Data)
        {

            DataRow DR = Data.Rows[0];
            string StartDate = "";
            string EndDate = "";

            string ServiesType = "";
            string CommIDs = "";
            string Wyyt = "";
            string KfMain = "";
            string CommStatu = "";
            string SfType = "";
            string Pjdj = "";
            string Jgsc = "";

            // Single-value fields get plain quote doubling and multi-value fields go through
            // SplitStr; an empty field stays an empty string, so the procedure receives '' for it.
            if (!string.IsNullOrEmpty(DR["StartDate"].ToString()))
            { StartDate = DR["StartDate"].ToString().Replace("'", "''"); }

            if (!string.IsNullOrEmpty(DR["EndDate"].ToString()))
            { EndDate = DR["EndDate"].ToString().Replace("'", "''"); }

            if (!string.IsNullOrEmpty(DR["CommIDs"].ToString()))
            { CommIDs = DR["CommIDs"].ToString().Replace("'", "''"); }

            if (!string.IsNullOrEmpty(DR["ServiesType"].ToString()))
            { ServiesType = DR["ServiesType"].ToString(); ServiesType = SplitStr(ServiesType); }

            if (!string.IsNullOrEmpty(DR["Wyyt"].ToString()))
            { Wyyt = DR["Wyyt"].ToString(); Wyyt = SplitStr(Wyyt); }

            if (!string.IsNullOrEmpty(DR["KfMain"].ToString()))
            { KfMain = DR["KfMain"].ToString(); KfMain = SplitStr(KfMain); }

            if (!string.IsNullOrEmpty(DR["CommStatu"].ToString()))
            { CommStatu = DR["CommStatu"].ToString(); CommStatu = SplitStr(CommStatu); }

            if (!string.IsNullOrEmpty(DR["SfType"].ToString()))
            { SfType = DR["SfType"].ToString(); SfType = SplitStr(SfType); }

            if (!string.IsNullOrEmpty(DR["Pjdj"].ToString()))
            { Pjdj = DR["Pjdj"].ToString().Replace("'", "''"); }

            if (!string.IsNullOrEmpty(DR["Jgsc"].ToString()))
            { Jgsc = DR["Jgsc"].ToString().Replace("'", "''"); }




            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {



                DynamicParameters Dynamicparameters = new DynamicParameters();


                #region

                // The procedure name is prefixed with the server name that GetDbServerName returns
                // for Rts, which gives a server.dbo.procedure call.
                string RtsServer = PubConstant.GetDbServerName("Rts");

                // The requested community IDs are passed as @RoleCode, and the property type is a
                // fixed literal.
                string SQL = @"exec " + RtsServer+ @".dbo.Proc_Statistics_ParingPropertyRevenueStatistics @UserCode='" + Bp.LoginUserCode + "',"
                             + "@StartDates='" + StartDate + "',"
                             + "@EndDates='" + EndDate + "',"
                           + "@PropertyType='" + "车位" + "',"
                             + "@RoleCode='" + CommIDs + "',"
                             + "@Wyyt='" + Wyyt + "',"
                             + "@ServiesType='" + ServiesType + "',"
                             + "@KfMain='" + KfMain + "',"
                             + "@CommStatu='" + CommStatu + "',"
                             + "@SfType='" + SfType + "',"
                             + "@Pjdj='" + Pjdj + "',"
                             + "@Jgsc='" + Jgsc + "'"
                             ;

                #endregion 



                Dynamicparameters = new DynamicParameters();
                Dynamicparameters.Add("@UserCode", Bp.LoginUserCode, DbType.String, ParameterDirection.Input);
                Dynamicparameters.Add("@ReportName", "车位物业接管情况统计实收收入", DbType.String, ParameterDirection.Input);
                Dynamicparameters.Add("@ExecuteSQL", SQL, DbType.String, ParameterDirection.Input);
                // The statement itself runs later through the job; this call only hands it over,
                // with a 120-second timeout.
                conn.Execute("Proc_Job_Begin",
                    Dynamicparameters, null, commandTimeout: 120, commandType: CommandType.StoredProcedure);



            }



        }


    }
}
