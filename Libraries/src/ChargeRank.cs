/*
 * Starts a ranking statistics job in SQL Server, then reports its progress and pages the stored
 * results. Operate picks an action from OpType. StartTask creates or resets the user's Tb_Task
 * progress row, then ExecuteStat passes a Proc_ChargeRate_Rank call to Proc_Job_Begin as text.
 * TakeProgress reads that progress row and calls Proc_Job_End once Curr reaches 100. LoadData
 * pages the user's rows from Tb_ChargeRate_Rank. The actions share state only through the
 * database, keyed by the login user code and a fixed task name, so TakeProgress finds no row until
 * StartTask has run once.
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
    /// 区域月度综合费收指标排名
    /// </summary>
    public class ChargeRank : PubInfo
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
            // Reading Rows[0] before dispatch means an empty Data table throws
            // IndexOutOfRangeException for every action.
            DataRow row = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();

            // OpType must match one of three exact, case-sensitive names. Any other value falls to
            // default, and the caller gets an empty string rather than an error.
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
            // Restricts the list to the login user's rows, doubling single quotes so o'neil
            // becomes o''neil inside the literal. A null LoginUserCode concatenates as empty,
            // giving OptUserCode =''.
            string strWhere = " and OptUserCode ='" + Bp.LoginUserCode?.Replace("'", "''") + "' ";
            // page and rows come from the request row and must convert to int or Convert throws.
            // Rows sort by Sort, OrganName, then Rank, with Id as the paging key.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out TotalSize, strWhere, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "Sort,OrganName,[Rank] ", 0, "Tb_ChargeRate_Rank", "Id");
            // The total is read from the TotalSize cell of the second result table, not from the
            // TotalSize out value, so GetList must return that second table with a row.
            string reJson = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), ds.Tables[0]);
            return reJson;
       
        }
        #endregion  列表显示


        #region 查询进度
        /// <summary>
        /// 查询进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            Tb_Task _task = new Tb_Task();
            _task.Id=Guid.NewGuid().ToString();
            _task.UserCode = Bp.LoginUserCode.ToString();
            _task.StartDate = DateTime.Now;
            // Must equal the name StartTask writes, because the lookup below matches on user code
            // plus this exact text.
            _task.TaskName = "区域月度综合收费指标动态";

            DbHelperSQLP sqlHelper = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
            // If several rows match, only the first is checked for completion. The task name is
            // fixed text, so only the user code has its quotes doubled.
            DataTable dt_Task = sqlHelper.Query("SELECT  * FROM Tb_Task WHERE UserCode='" + _task.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + _task.TaskName.ToString() + "'").Tables[0];
            if (dt_Task.Rows.Count > 0)
            {
                // A Curr of 100 is the finished mark. Any lower value just returns the row as
                // current progress.
                if (AppGlobal.StrToInt(dt_Task.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        // Corp ID, user code and task name joined by underscores. For example,
                        // corp 8 and user u01 give 8_u01_ followed by the task name.
                        string jobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_区域月度综合收费指标动态";
                        DynamicParameters _dp = new DynamicParameters();
                        _dp.Add("@UserCode", Bp.LoginUserCode);
                        _dp.Add("@JobName", jobName);
                        // Runs on every poll that sees Curr at 100, not only the first, with a
                        // 120-second command timeout.
                        conn.Execute("Proc_Job_End", _dp, null, 120, CommandType.StoredProcedure);
                    }
                }
            }

            // The task rows are returned as JSON, so the result is empty when no task exists yet.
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
            // This action takes user code and connection string from a new BasePage rather than
            // from Bp.
            BasePage basePage = new BasePage();
            DataRow row = Data.Rows[0];

            Tb_Task _task = new Tb_Task();
            _task.Id= Guid.NewGuid().ToString();
            _task.UserCode = basePage.LoginUserCode.ToString();
            _task.StartDate = DateTime.Now;
            _task.TaskName = "区域月度综合收费指标动态";
            _task.MessageInfo = "初始化报表";
            _task.SqlEx = "";
            // Curr starts at 0 of 100. TakeProgress treats Curr reaching 100 as complete.
            _task.Amount = 100;
            _task.Curr = 0;

            IDbConnection conn = new SqlConnection(basePage.LoginSQLRpConnStr);
            string reJson = "true";
            DbHelperSQLP sqlHelper = new DbHelperSQLP(basePage.LoginSQLRpConnStr);
            DataTable dt_Task = sqlHelper.Query("SELECT  * FROM Tb_Task WHERE UserCode='" + _task.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + _task.TaskName.ToString() + "'").Tables[0];
            // Each user keeps one row per task name: the first start inserts it, and later starts
            // reuse and reset it.
            if (dt_Task.Rows.Count <= 0)
            {
                conn.Insert<Tb_Task>(_task);
                reJson = "true";
            }
            else
            {
                string taskSql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // The existing row is reloaded as an entity so DapperExtensions can update it by
                // key. SingleOrDefault throws if several rows share the Id.
                Tb_Task tempTask = conn.Query<Tb_Task>(taskSql, new { Id = dt_Task.Rows[0]["Id"].ToString() }).SingleOrDefault();
     
                // Zeroing Curr and IsComplete keeps TakeProgress from reading the previous run's
                // 100 and calling Proc_Job_End for the new run.
                tempTask.Curr = 0;
                tempTask.IsComplete = 0;
                tempTask.MessageInfo = "初始化报表"; 
               
                conn.Update<Tb_Task>(tempTask);

            }

            // The job is queued only after the progress row exists, so a poll straight after
            // StartTask finds a row at 0.
            ExecuteStat(Data);

            // Returns true whenever nothing throws. The outcome of the statistics is only visible
            // through TakeProgress.
            return reJson;
        }
        #endregion

        #region 具体统计
        /// <summary>
        /// 具体统计
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {
            // Each filter defaults to an empty string, so a column missing from Data reaches the
            // procedure as an empty parameter value.
            string strOptUserCode = "";
            int strChargeMenue = 0;
            string strCommID = "";
            string strEditBeginDate = "";
            string strEditEndDate = "";
            string strChargeBeginDate = "";
            string strChargeEndDate = "";
            string strCorpCostIDs = "";

            DataRow row = Data.Rows[0];

            #region 字段内容

            strOptUserCode = Bp.LoginUserCode;
            strChargeMenue = AppGlobal.StrToInt(Bp.LoginCorpID);


            if (Data.Columns.Contains("CommIDs"))
            {
                strCommID = row["CommIDs"].ToString(); //项目列表
               
            }
            if (Data.Columns.Contains("EditBeginDate"))
            {
                // Dates go through StrDateToDateHMS before being embedded in the statement text.
                strEditBeginDate = AppGlobal.StrDateToDateHMS(row["EditBeginDate"].ToString()); //应收起始日期
               
            }
            if (Data.Columns.Contains("EditEndDate"))
            {
                strEditEndDate = AppGlobal.StrDateToDateHMS(row["EditEndDate"].ToString());//应收结束日期
                
            }
            if (Data.Columns.Contains("ChargeBeginDate"))
            {
               strChargeBeginDate = AppGlobal.StrDateToDateHMS(row["ChargeBeginDate"].ToString());//实收起始日期
                
            }
            if (Data.Columns.Contains("ChargeEndDate"))
            {
                strChargeEndDate = AppGlobal.StrDateToDateHMS(row["ChargeEndDate"].ToString()); //实收结束日期
                
            }
            if (Data.Columns.Contains("CorpCostIDs"))
            {
                strCorpCostIDs = row["CorpCostIDs"].ToString(); //公司科目列表
              
            }

            #endregion 

            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                #region 更新状态为正在创建
           
                // The statement is built as text because it is not executed here but stored for
                // the job. Each value has its single quotes doubled so it stays inside its quoted
                // literal.
                string sqlfbs = "exec Proc_ChargeRate_Rank @CommIDs='" + strCommID?.Replace("'", "''")
                                                                  + "',@CorpCostIDs='" + strCorpCostIDs?.Replace("'", "''")
                                                                  + "',@FeesDueStartDate ='" + strEditBeginDate?.Replace("'", "''")
                                                                  + "',@FeesDueEndDate='" + strEditEndDate?.Replace("'", "''")
                                                                  + "',@ChargeStartDate='" + strChargeBeginDate?.Replace("'", "''")
                                                                  + "',@ChargeEndDate='" + strChargeEndDate?.Replace("'", "''")

                                                                  + "',@OptUserCode='" + strOptUserCode?.Replace("'", "''") + "'";

                DynamicParameters dp = new DynamicParameters();

                dp.Add("@UserCode", Bp.LoginUserCode);
                dp.Add("@ReportName", "区域月度综合收费指标动态");
                dp.Add("@ExecuteSQL", sqlfbs);

                // Proc_Job_Begin receives the user, the report name and the statement text, with a
                // 120-second command timeout.
                conn.Execute("Proc_Job_Begin", dp, null, 120, CommandType.StoredProcedure);

                #endregion


            } 
        }
        #endregion

    }
}
