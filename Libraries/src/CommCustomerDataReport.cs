/*
 * Starts a project customer statistics job and lists its stored results. Operate sends LoadData,
 * StartTask or TakeProgress by exact OpType. StartTask inserts or resets the user's Tb_Task row
 * for a fixed task name, then ExecuteStat passes an EXEC statement for a procedure in the PMS_Rts
 * database to Proc_Job_Begin. TakeProgress reads that row and calls Proc_Job_End when Curr is 100.
 * LoadData pages the result table, filtered to rows whose OptUserCode is the login user.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Linq;
using Newtonsoft.Json;
using System.Web.SessionState;
using System.Drawing.Imaging;
using System.Data.OleDb;
using System.Data.SqlClient;
using Dapper;
using DapperExtensions;
using ELBELIA.Model.Task;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// 项目客户数据统计报表
    /// </summary>
    public class CommCustomerDataReport : PubInfo
    {
        /// <summary>
        /// 操作类型
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = "";
            EasyUiTree treeBuilder = new EasyUiTree();
            DataSet ds = new DataSet();
            // Reading Rows[0] first means an empty Data table throws IndexOutOfRangeException for
            // every action.
            DataRow row = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();

            // An OpType matching none of the cases returns an empty string.
            switch (OpType)
            {
                case "LoadData":
                    strResult = LoadData(Data);//列表显示
                    break;
                case "StartTask":
                    strResult = StartTask(Data);//开始报表
                    break;
                case "TakeProgress":
                    strResult = TakeProgress(Data); //查询进度
                    break;
                  default:
                    break;
            }

            return strResult;
        }
        #region   列表显示

        /// <summary>
        /// 列表显示
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {

            int pageCount;
            int TotalSize;
            DataRow row = Data.Rows[0];
       
            // The user code has its quotes doubled. A null LoginUserCode throws at ToString.
            string strWhere = " AND OptUserCode='"+ Bp.LoginUserCode.ToString().Replace("'", "''")+"'  ";
            // The same filter is kept on Bp.LoginExcelSQL, so whatever reads that property later
            // gets the current user's restriction.
            Bp.LoginExcelSQL = strWhere;

            // The table name includes database and schema, so it resolves from the report
            // connection's database. page and rows must convert to int.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount,
                                     out TotalSize, strWhere.ToString(), Convert.ToInt32(row["page"]),
                                 Convert.ToInt32(row["rows"].ToString()), "项目ID,区域编码", 0, "PMS_Rts.dbo.Tb_项目客户数据统计表", "主键ID");
            // The whole DataSet goes to ToEasyUiGrid, and the TotalSize out value is not used
            // here.
            string reJson = JSONHelper.ToEasyUiGrid(ds);
            return reJson;
        }
        #endregion  列表显示


        #region 查询进度
        /// <summary>
        /// 查询进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string TakeProgress(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            Tb_Task _task = new Tb_Task();
            _task.Id = Guid.NewGuid().ToString();
            _task.UserCode = Bp.LoginUserCode.ToString();
            _task.StartDate = DateTime.Now;
            // Must equal the name StartTask writes, because the lookup matches on user code plus
            // this exact text.
            _task.TaskName = "项目客户数据统计表";

            DbHelperSQLP sqlHelper = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
            // If several rows match, only the first is checked.
            DataTable dt_Task = sqlHelper.Query("SELECT  * FROM Tb_Task WHERE UserCode='" + _task.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + _task.TaskName.ToString() + "'").Tables[0];
            if (dt_Task.Rows.Count > 0)
            {
                // Curr of 100 is the finished mark, and Proc_Job_End is called on each poll that
                // sees it.
                if (AppGlobal.StrToInt(dt_Task.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        // The job name is the user code, an underscore and the task name, with no
                        // corp ID prefix.
                        string jobName = Bp.LoginUserCode + "_项目客户数据统计表";
                        DynamicParameters _dp = new DynamicParameters();
                        _dp.Add("@UserCode", Bp.LoginUserCode);
                        _dp.Add("@JobName", jobName);
                        conn.Execute("Proc_Job_End", _dp, null, 120, CommandType.StoredProcedure);
                    }
                }
            }

            // Returns the task rows as JSON, which is empty when no task exists yet.
            string reJson = JSONHelper.FromDataTable(dt_Task);
            return reJson;
       
        }
        #endregion


        #region 开始报表
        /// <summary>
        /// 开始报表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            // User code and connection string come from a new BasePage rather than from Bp.
            BasePage basePage = new BasePage();
            DataRow row = Data.Rows[0];

            Tb_Task _task = new Tb_Task();
            _task.Id = Guid.NewGuid().ToString();
            _task.UserCode = basePage.LoginUserCode.ToString();
            _task.StartDate = DateTime.Now;
            _task.TaskName = "项目客户数据统计表";
            _task.MessageInfo = "请稍后,正在准备统计.";
            // Curr starts at 0 of 100, and TakeProgress treats 100 as complete.
            _task.Amount = 100;
            _task.Curr = 0;

            IDbConnection conn = new SqlConnection(basePage.LoginSQLRpConnStr);

            DbHelperSQLP sqlHelper = new DbHelperSQLP(basePage.LoginSQLRpConnStr);
            DataTable dt_Task = sqlHelper.Query("SELECT  * FROM Tb_Task WHERE UserCode='" + _task.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + _task.TaskName.ToString() + "'").Tables[0];
            // Each user keeps one row per task name: inserted on the first start and reset on
            // later ones.
            if (dt_Task.Rows.Count <= 0)
            {
                conn.Insert<Tb_Task>(_task);
            }
            else
            {
                string taskSql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // SingleOrDefault throws if several rows share the Id.
                Tb_Task tempTask = conn.Query<Tb_Task>(taskSql, new { Id = dt_Task.Rows[0]["Id"].ToString() }).SingleOrDefault();

                // Zeroing Curr and IsComplete keeps TakeProgress from seeing the previous run's
                // 100 and calling Proc_Job_End for the new run.
                tempTask.Curr = 0;
                tempTask.IsComplete = 0;
                tempTask.StartDate = DateTime.Now; //如果重新统计，在这把开始时间进行重置。
                tempTask.IsDelete = 0;  //如果进度任务还在，说明可能是删除后（前台删除，后台无法删除）数据库查询进度表存在，再次添加统计时，该字段为删除状态，需重置。


                conn.Update<Tb_Task>(tempTask);

            }

            // The job is queued after the progress row exists, so an immediate poll finds it at 0.
            ExecuteStat(Data);

            // Returns true whenever nothing throws. The statistics outcome is only seen through
            // TakeProgress.
            return "true";
        }
        #endregion

        #region 具体统计
        /// <summary>
        /// 具体统计
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                #region 具体统计
              
                DataRow row = Data.Rows[0];
                DynamicParameters dp = new DynamicParameters();
                // The DataRow indexer throws ArgumentException when the request has no CommIDs
                // column, so nothing is queued for such a request.
                string cIds = row["CommIDs"].ToString(); //项目列表
                // Built as text because the job stores it and runs it later. Both values have
                // their single quotes doubled to stay inside their literals.
                string sqlStr = "EXEC PMS_Rts.dbo.Proc_HSPR_项目客户数据统计表 @CommIDs='" + row["CommIDs"].ToString().Replace("'", "''")
                                                                  + "',@OptUserCode='" + Bp.LoginUserCode.ToString().Replace("'", "''") + "'";

                dp.Add("@UserCode", Bp.LoginUserCode);
                dp.Add("@ReportName", "项目客户数据统计表");
                dp.Add("@ExecuteSQL", sqlStr);

                // Queues the statement through Proc_Job_Begin with the user, the report name and a
                // 120-second command timeout.
                conn.Execute("Proc_Job_Begin", dp, null, 120, CommandType.StoredProcedure);

                #endregion 
            } 
        }
        #endregion

    
    }
}
