/*
 * Runs the questionnaire follow-up statistics as a background job and tracks it per user in
 * Tb_Task. StartTask inserts or resets the user's task row, found by UserCode and a fixed task
 * name. It then passes a prepared exec statement to Proc_Job_Begin rather than running the
 * statistics itself. TakeProgress reads that row back and, once Curr reaches 100, calls
 * Proc_Job_End. LoadCorpData pages the finished results for the login user. Both task methods
 * locate the row only by the same task name text, so changing it in one place splits them.
 */
using Dapper;
using DapperExtensions;
using Libraries.SystemBase;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;

namespace Libraries
{
    public class QuestionReport : PubInfo
    {

        /// <summary>
        /// An OpType that matches no case returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string ret = string.Empty;
            switch (OpType)
            {
				case "StartTask": ret = StartTask(Data); break;
				case "TakeProgress": ret = TakeProgress(Data); break;
				case "LoadCorpData": ret = LoadCorpData(Data); break;
            }
            return ret;
        }

		 /// <summary>
        /// 获取进度条信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            var entity = new ELBELIA.Model.Task.Tb_Task()
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate=DateTime.Now,
                TaskName = "问卷调查回访统计",
            };

            // entity only supplies UserCode and TaskName for this lookup; when no row is found, an
            // empty JSON table comes back and no job call is made.
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + entity.UserCode + "' AND TaskName='" + entity.TaskName + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                // 100 is the finished mark, matching the Amount StartTask sets; only then is the
                // job ended, with a 120 second timeout.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection Conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        // Corp ID, user code and report name are joined by underscores, so corp
                        // 1001 and user U01 give 1001_U01_ followed by the name.
                        string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_问卷调查回访统计";
                        var p = new Dapper.DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", JobName);
                        Conn.Execute("Proc_Job_End", p, null, 120, System.Data.CommandType.StoredProcedure);
                    }
                }
            }
          
            // The rows were read before Proc_Job_End ran, so the call that ends the job still
            // returns Curr 100.
            return JSONHelper.FromDataTable(dt);
        }

		/// <summary>
        /// 开始任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            // Uses a new BasePage for the user and connection, and returns "true" whenever no step
            // throws.
            BasePage bp = new BasePage();
            var dr = Data.Rows[0];

            var entity = new ELBELIA.Model.Task.Tb_Task()
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "问卷调查回访统计",
                MessageInfo = "初始化报表",
                SqlEx = "",
                Amount = 100,
                Curr = 0
            };
            IDbConnection conn = new SqlConnection(bp.LoginSQLConnStr);
            string Msg = "true";
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + entity.UserCode + "' AND TaskName='" + entity.TaskName + "'").Tables[0];
            // Each user has one task row per report: it is inserted the first time and reset on
            // later runs.
            if (dt.Rows.Count <= 0)
            {//判断是否存在正在运行的任务计划
                var insertDt = DapperExtensions.DapperExtensions.Insert<ELBELIA.Model.Task.Tb_Task>(conn, entity);
                Msg = "true";
            }
            else
            {//存在则修改原来的计划
                string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                var Entity = conn.Query<ELBELIA.Model.Task.Tb_Task>(sql, new { Id= dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                // Resetting Curr to 0 stops TakeProgress from reading the last run's 100 and
                // ending the new job at once.
                Entity.Curr = 0;
                Entity.IsComplete = 0;
                Entity.MessageInfo = "初始化报表";
                conn.Update<ELBELIA.Model.Task.Tb_Task>(Entity);
            }

            ExecuteStat(Data);
            return Msg;
        }

		private void ExecuteStat(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            //客户回复开始时间
            string QPStarTime = string.Empty;
            if (dr.Table.Columns.Contains("QPStarTime") && !string.IsNullOrEmpty(dr["QPStarTime"].ToString()))
            {
                QPStarTime = dr["QPStarTime"].ToString();
            }

            //客户回复结束时间
            string QPEndTime = string.Empty;
            if (dr.Table.Columns.Contains("QPEndTime") && !string.IsNullOrEmpty(dr["QPEndTime"].ToString()))
            {
                QPEndTime = dr["QPEndTime"].ToString();
            }

            //项目ID
            string CommIDs = string.Empty;
            // An absent CommIDs column falls back to the login community; a present value that is
            // empty or "0" leaves CommIDs empty.
            if (dr.Table.Columns.Contains("CommIDs"))
            {
                if (!string.IsNullOrEmpty(dr["CommIDs"].ToString()) && dr["CommIDs"].ToString() != "0")
                {
                    CommIDs = dr["CommIDs"].ToString();
                }
            }
            else
            {
                CommIDs = Bp.LoginCommID.ToString();
            }

            using (IDbConnection Conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                //统计业务
                var sbstr = "exec Proc_QuestionnaireInvestigate_Static   @CommIDs='" + CommIDs.Replace("'", "''") + "',@QPStarTime='" + QPStarTime.Replace("'", "''") + "',@QPEndTime = '" + QPEndTime.Replace("'", "''") + "',@UserCode = '" + Bp.LoginUserCode + "' ";

                // Quotes in the filters are doubled because they become literals inside the exec
                // text handed over as @ExecuteSQL. The 720 second timeout applies to the
                // Proc_Job_Begin call itself.
                var p = new Dapper.DynamicParameters();
                p.Add("@CorpID", Bp.LoginCorpID);
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "问卷调查回访统计");
                p.Add("@ExecuteSQL", sbstr);
                p.Add("@DbName", Conn.Database);
                Conn.Execute("Proc_Job_Begin", p, null, 720, System.Data.CommandType.StoredProcedure);
            }
            
        }

        /// <summary>
        /// 加载问卷统计数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadCorpData(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            // page and rows must convert to integers; rows are limited to the login user, ordered
            // by QPQWID and returned as EasyUI grid JSON.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, " and UserCode='" + Bp.LoginUserCode + "'", System.Convert.ToInt32(dr["page"]), System.Convert.ToInt32(dr["rows"]), "QPQWID"
                                                          , 1, "Tb_QuestionnaireInvestigate_Static");
            string s = JSONHelper.ToEasyUiGrid(ds);
            return s;
        }
    }
}
