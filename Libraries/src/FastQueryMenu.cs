/*
 * Runs two report screens as background jobs: each class takes its filters from row 0 of a request
 * table and sends each call from Operate to LoadData, StartTask or TakeProgress by OpType.
 * StartTask inserts or resets one Tb_Task row per user and report name in the report database, and
 * TakeProgress reads that same row back as JSON. The empty-room report then queues its statistics
 * procedure at once through Proc_Job_Begin. The house-transfer report instead stores the
 * Proc_Job_Begin call text in the task's SqlEx. LoadData pages the result table the procedure
 * fills, limited to the login user's rows.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using Dapper;
using System.Web;
using Model;
using DapperExtensions;
using DBComTables.Charges;
using ICSharpCode.SharpZipLib.Zip;
using BusinessRule;

namespace Libraries
{
    #region 空置房物业服务费及优惠信息确认表
    /// <summary>
    /// Report whose task name, job name and result table are tied to the empty-room fee and
    /// discount statistics; its three operations share the Tb_Task row keyed by user code and that
    /// task name.
    /// </summary>
    public class FinalEmptyRoomFeesReport : PubInfo
    {
        /// <summary>
        /// Any OpType other than the three cases returns "". Row 0 of Data is read before the
        /// switch, so an empty table throws even for a case that ignores it.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string Temp_Str = "";
            EasyUiTree EasyTree = new EasyUiTree();

            DataSet dataset = new DataSet();
            DataRow dr = Data.Rows[0];

            StringBuilder SBuilder = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    Temp_Str = LoadData(Data);
                    break;
                case "StartTask":
                    Temp_Str = StartTask(Data);
                    break;
                case "TakeProgress":
                    Temp_Str = TakeProgress(Data);
                    break;
            }
            return Temp_Str;

        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b. Null becomes "".
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Keeps only the comma-separated items that parse as long after trimming, e.g. " 12, x,34"
        /// gives "12,34". An empty or all-invalid input gives "".
        /// </summary>
        private static string ToIdList(string value)
        {
            return string.Join(",", value.Split(',').Select(s => s.Trim()).Where(s =>
            {
                long n;
                return long.TryParse(s, out n);
            }));
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadHouseTransferData(DataTable Data)
        {
            int pageCount;
            int recordCount = 100000;
            DataRow dr = Data.Rows[0];

            string year = "";
            string month = "";
            string queryType = "";
            if (!string.IsNullOrEmpty(dr["StartDate"].ToString()))
            {
                string[] startDateSplit = dr["StartDate"].ToString().Split('-');
                year = startDateSplit[0];
                month = startDateSplit[1];
            }
            if (!string.IsNullOrEmpty(dr["QueryType"].ToString()))
            {
                queryType = dr["QueryType"].ToString();
            }
            using (IDbConnection cn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                //存储过程方式
                var Parm = new DynamicParameters();
                Parm.Add("@UserCode", Bp.LoginUserCode);
                Parm.Add("@Year", year);
                Parm.Add("@Month", month);
                Parm.Add("@QueryType", queryType);
                Parm.Add("@PropertyType", "");
                Parm.Add("@RoleCode", "");
                cn.Execute("Proc_Statistics_PropertySignStatistics", Parm, null, 120, CommandType.StoredProcedure);
            }
            DataSet dataset = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, "  usercode='" + SqlEscape(Bp.LoginUserCode.ToString()) + "'", Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "xh", 0, "Tb_Property_SignStatistics_byg", "xh");
            string str = JSONHelper.ToEasyUiGrid(dataset);
            return str;
        }


        /// <summary>
        /// Builds a task with a fresh Id and this report's task name and hands it to
        /// Task.TakeTaskProgress, returning that call's string as is.
        /// </summary>
        public string TakeHouseTransferProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            ELBELIA.Model.Task.Tb_Task task = new ELBELIA.Model.Task.Tb_Task();
            task.Id = Guid.NewGuid().ToString();//ID
            task.UserCode = Bp.LoginUserCode.ToString();//操作员
            task.StartDate = DateTime.Now;
            task.TaskName = "空置房物业服务费及优惠信息确认表";//任务名称
            string str = Libraries.Task.TakeTaskProgress(task);

            return str;
        }

        /// <summary>
        /// Registers the task through Task.StartTask first, then queues the statistics job with
        /// ExecuteStat, and returns the StartTask result.
        /// </summary>
        public string StartHouseTransferTask(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task task = new ELBELIA.Model.Task.Tb_Task();
            task.Id = Guid.NewGuid().ToString();//ID
            task.UserCode = Bp.LoginUserCode.ToString();//操作员
            task.StartDate = DateTime.Now;
            task.TaskName = "空置房物业服务费及优惠信息确认表";//任务名称
            task.MessageInfo = "初始化报表";
            task.SqlEx = "";
            task.Amount = 100;
            task.Curr = 0;
          
            string str = Task.StartTask(task);

            ExecuteStat(Data);
            return str;
        }


        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            // Needs page and rows columns in row 0; both go through Convert.ToInt32, so a
            // non-numeric value throws.
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];

            // Starts with AND, so GetList is given only an extra clause limiting the rows to the
            // login user.
            string condtion = " AND UserCode='" + SqlEscape(Bp.LoginUserCode.ToString()) + "'";

            // Reads from the report connection, sorted by DictionaryCode with TID as the key
            // column, and the page is turned into EasyUI grid JSON.
            DataSet dataset = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, condtion, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), " DictionaryCode ", 0, "Tb_StatisReport_EmptyRoomFeesAndDiscountConfirm", "TID");

            string str = JSONHelper.ToEasyUiGrid(dataset);
            return str;
        }

        /// <summary>
        /// 获取报表进度
        /// </summary>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            // Only UserCode and TaskName of this object are used below; the new Id and StartDate
            // take no part in the lookup.
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task TaskInfo = new ELBELIA.Model.Task.Tb_Task();
            TaskInfo.Id = Guid.NewGuid().ToString();//ID
            TaskInfo.UserCode = Bp.LoginUserCode.ToString();//操作员
            TaskInfo.StartDate = DateTime.Now;
            TaskInfo.TaskName = "空置房物业服务费及优惠信息确认表";//任务名称

            DbHelperSQLP Help = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
            // The same user-and-name lookup that StartTask uses, so progress is read from the row
            // StartTask created or reset.
            DataTable TaskTable = Help.Query("SELECT  * FROM Tb_Task WHERE UserCode='" + SqlEscape(TaskInfo.UserCode.ToString()) + "' AND TaskName='" + TaskInfo.TaskName.ToString() + "'").Tables[0];

            // Returns every matching row as JSON; when StartTask has not run yet the result has no
            // rows.
            return JSONHelper.FromDataTable(TaskTable);
        }

        //启动任务及执行存储过程
        private string StartTask(DataTable Data)
        {
            // Login data comes from a new BasePage here, while ExecuteStat below reads Bp; the
            // task row and the queued job each take their user code from these separately.
            BasePage BasePage = new BasePage();
            DataRow dr = Data.Rows[0];

            ELBELIA.Model.Task.Tb_Task TaskInfo = new ELBELIA.Model.Task.Tb_Task();
            TaskInfo.Id = Guid.NewGuid().ToString();//ID
            TaskInfo.UserCode = BasePage.LoginUserCode.ToString();//操作员
            TaskInfo.StartDate = DateTime.Now;
            TaskInfo.TaskName = "空置房物业服务费及优惠信息确认表";//任务名称
            TaskInfo.MessageInfo = "初始化报表";
            TaskInfo.SqlEx = "";
            TaskInfo.Amount = 100;
            TaskInfo.Curr = 0;
        

            IDbConnection JobCn = new SqlConnection(BasePage.LoginSQLRpConnStr);
            string str = "true";
            DbHelperSQLP Help = new DbHelperSQLP(BasePage.LoginSQLRpConnStr);
            // Looks for an earlier task of this user and report so a rerun reuses one row instead
            // of adding another.
            DataTable TaskTable = Help.Query("SELECT  * FROM Tb_Task WHERE UserCode='" + SqlEscape(TaskInfo.UserCode.ToString()) + "' AND TaskName='" + TaskInfo.TaskName.ToString() + "'").Tables[0];

            // With no earlier row, the TaskInfo built above is inserted with Curr 0 and Amount
            // 100.
            if (TaskTable.Rows.Count <= 0)
            {
                JobCn.Insert<ELBELIA.Model.Task.Tb_Task>(TaskInfo);
                str = "true";

            }
            else
            {
                //存储过程方式
                string ExecuteSql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // Reloads the full first matching row by its Id, resets its progress, completion
                // flag and message, and writes it back. Its other fields, such as StartDate and
                // SqlEx, keep their stored values.
                ELBELIA.Model.Task.Tb_Task _TaskInfo = JobCn.Query<ELBELIA.Model.Task.Tb_Task>(ExecuteSql, new { Id = TaskTable.Rows[0]["Id"].ToString() }).SingleOrDefault();
                _TaskInfo.Curr = 0;
                _TaskInfo.IsComplete = 0;
                _TaskInfo.MessageInfo = "初始化报表";
   
               
               
               
              
                JobCn.Update<ELBELIA.Model.Task.Tb_Task>(_TaskInfo);
            }

            // Runs in both branches after the task row is in place, so the job starts against an
            // inserted or reset row. The method returns "true" either way.
            ExecuteStat(Data);
            return str;
        }



        #region

        /// <summary>
        /// 执行统计工作
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string Year = "";
            string Month = "";
            string QueryType = "";
            string CommIDs = "";
            // Taken raw from the request; it is replaced below when hCommID is set.
            string CorpCostIDs = dr["CorpCostIDs"].ToString();
            // StartDate is split on '-': the first part becomes the year and the second the month,
            // so a non-empty value needs at least one '-'.
            if (!string.IsNullOrEmpty(dr["StartDate"].ToString()))
            {
                string[] startDateSplit = dr["StartDate"].ToString().Split('-');
                Year = startDateSplit[0];
                Month = startDateSplit[1];
            }
            if (!string.IsNullOrEmpty(dr["CommIDs"].ToString()))
            {
                CommIDs = dr["CommIDs"].ToString();
            }
            // Only when hCommID is non-empty are the incoming ids filtered; otherwise CorpCostIDs
            // goes to the job as received.
            if(dr["hCommID"].ToString()!="" )
            {
                TbHSPRCostItem CostItem = new TbHSPRCostItem();
                // With a community given, the ids sent are its cost ids: the job gets only the
                // corp cost ids that the filter below finds for them, and "" when it finds none.
                string CostIdList = CorpCostIDs != null ? ToIdList(CorpCostIDs) : "";
                CorpCostIDs = "";
                if (CostIdList != "")
                {
                    // CostIdList holds only numeric ids, so the IN list built here is digits and
                    // commas.
                    CostItem.SQLEx = " and CostID in(" + CostIdList + ") ";
                    
                    // If the filter returns no rows, CorpCostIDs stays "".
                    DataTable con = new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_CostItem_Base_Filter(ref CostItem);   //验证权限 同时减去客户端解除的费用
                    if (con.Rows.Count > 0)
                    {
                        string temp = "";
                        // Joins the CorpCostID of each returned row, e.g. rows 5 and 7 give "5,7,"
                        // and the trim below leaves "5,7". The trim is only reached when at least
                        // one row exists.
                        foreach (DataRow drs in con.Rows)
                        {
                            temp += drs["CorpCostID"].ToString() + ",";
                        }
                        temp = temp.Substring(0, temp.Length - 1);
                        CorpCostIDs=temp;
                    }
                }
               
            }
          

            using (IDbConnection cn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                // The statistics procedure is called through the server and database name
                // PubConstant returns for "Rts", so the statement names it in full.
                String Server_Db = PubConstant.GetDbServerName("Rts");
                // Every value placed inside quotes here goes through SqlEscape first, because the
                // whole statement is passed on as text rather than as parameters.
                string ExecuteSql = "exec " + Server_Db + ".dbo.Proc_Statistics_EmptyRoomFeesAndDiscountConfirm @UserCode='" + SqlEscape(Bp.LoginUserCode.ToString()) + "',@Year='" + SqlEscape(Year) + "',@Month='" + SqlEscape(Month) + "',@CommId='" + SqlEscape(CommIDs) + "',@PropertyType='',@RoleCode='',@CorpCostIDs='" + SqlEscape(CorpCostIDs) + "'";

                //存储过程方式
                var Parm = new DynamicParameters();
                Parm.Add("@UserCode", Bp.LoginUserCode);
                Parm.Add("@ReportName", "空置房物业服务费及优惠信息确认表");
                Parm.Add("@ExecuteSQL", ExecuteSql);
                // Proc_Job_Begin gets the user, the report name and the statement text, with a
                // 120-second command timeout; this class does not run the statistics procedure
                // itself.
                cn.Execute("Proc_Job_Begin", Parm, null, 120, CommandType.StoredProcedure);
            }

        }

        #endregion

    }
    #endregion



    #region 物业接管情况统计

    /// <summary>
    /// Report whose task name and job name are tied to property takeover statistics. Unlike the
    /// empty-room report, its StartTask only records the job call in the task row and queues
    /// nothing itself.
    /// </summary>
    public class FinalHouseTransferReport : PubInfo
    {
        /// <summary>
        /// Same dispatch as the other report: unknown OpType returns "", and row 0 must exist.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string Temp_Str = "";
            EasyUiTree EasyTree = new EasyUiTree();

            DataSet dataset = new DataSet();
            DataRow dr = Data.Rows[0];

            StringBuilder SBuilder = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    Temp_Str = LoadData(Data);
                    break;
                case "StartTask":
                    Temp_Str = StartTask(Data);
                    break;
                case "TakeProgress":
                    Temp_Str = TakeProgress(Data);
                    break;
            }
            return Temp_Str;

        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted SQL literal; null becomes "".
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadHouseTransferData(DataTable Data)
        {
            int pageCount;
            int recordCount = 100000;
            DataRow dr = Data.Rows[0];

            string year = "";
            string month = "";
            string queryType = "";
            if (!string.IsNullOrEmpty(dr["StartDate"].ToString()))
            {
                string[] startDateSplit = dr["StartDate"].ToString().Split('-');
                year = startDateSplit[0];
                month = startDateSplit[1];
            }
            if (!string.IsNullOrEmpty(dr["QueryType"].ToString()))
            {
                queryType = dr["QueryType"].ToString();
            }
            using (IDbConnection cn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                //存储过程方式
                var Parm = new DynamicParameters();
                Parm.Add("@UserCode", Bp.LoginUserCode);
                Parm.Add("@Year", year);
                Parm.Add("@Month", month);
                Parm.Add("@QueryType", queryType);
                Parm.Add("@PropertyType", "");
                Parm.Add("@RoleCode", "");
                cn.Execute("Proc_Statistics_PropertySignStatistics", Parm, null, 120, CommandType.StoredProcedure);
            }
            DataSet dataset = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, "  usercode='" + SqlEscape(Bp.LoginUserCode.ToString()) + "'", Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "xh", 0, "Tb_Property_SignStatistics_byg", "xh");
            string str = JSONHelper.ToEasyUiGrid(dataset);
            return str;
        }


        /// <summary>
        /// Builds a task with a fresh Id and this report's name for Task.TakeTaskProgress and
        /// returns its string.
        /// </summary>
        public string TakeHouseTransferProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            ELBELIA.Model.Task.Tb_Task task = new ELBELIA.Model.Task.Tb_Task();
            task.Id = Guid.NewGuid().ToString();//ID
            task.UserCode = Bp.LoginUserCode.ToString();//操作员
            task.StartDate = DateTime.Now;
            task.TaskName = "物业接管情况统计";//任务名称
            string str = Libraries.Task.TakeTaskProgress(task);

            return str;
        }

        /// <summary>
        /// Registers the task with Task.StartTask, then queues the job directly through
        /// ExecuteStat, unlike the private StartTask, which only stores the call text.
        /// </summary>
        public string StartHouseTransferTask(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task task = new ELBELIA.Model.Task.Tb_Task();
            task.Id = Guid.NewGuid().ToString();//ID
            task.UserCode = Bp.LoginUserCode.ToString();//操作员
            task.StartDate = DateTime.Now;
            task.TaskName = "物业接管情况统计";//任务名称
            task.MessageInfo = "初始化报表";
            task.SqlEx = "";
            task.Amount = 100;
            task.Curr = 0;
        
            string str = Task.StartTask(task);

            ExecuteStat(Data);
            return str;
        }


        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];

            // Pages the view for the login user, sorted by organcode then commid, with CommID as
            // the key column.
            DataSet dataset = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, " and usercode='" + SqlEscape(Bp.LoginUserCode.ToString()) + "'", Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "organcode asc,commid ", 1, "View_Tb_Property_SignStatistics_byg", "CommID");

            string str = JSONHelper.ToEasyUiGrid(dataset);
            return str;
        }

        /// <summary>
        /// 获取报表进度
        /// </summary>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task TaskInfo = new ELBELIA.Model.Task.Tb_Task();
            TaskInfo.Id = Guid.NewGuid().ToString();//ID
            TaskInfo.UserCode = Bp.LoginUserCode.ToString();//操作员
            TaskInfo.StartDate = DateTime.Now;
            TaskInfo.TaskName = "物业接管情况统计";//任务名称

            DbHelperSQLP Help = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
            // Finds the row StartTask inserted or reset for this user and report; none before the
            // first start.
            DataTable TaskTable = Help.Query("SELECT  * FROM Tb_Task WHERE UserCode='" + SqlEscape(TaskInfo.UserCode.ToString()) + "' AND TaskName='" + TaskInfo.TaskName.ToString() + "'").Tables[0];
            return JSONHelper.FromDataTable(TaskTable);
        }

        //启动任务及执行存储过程
        private string StartTask(DataTable Data)
        {
            // Login user, organ code and report connection all come from a new BasePage.
            BasePage BasePage = new BasePage();
            DataRow dr = Data.Rows[0];

            ELBELIA.Model.Task.Tb_Task TaskInfo = new ELBELIA.Model.Task.Tb_Task();
            TaskInfo.Id = Guid.NewGuid().ToString();//ID
            TaskInfo.UserCode = BasePage.LoginUserCode.ToString();//操作员
            TaskInfo.StartDate = DateTime.Now;
            TaskInfo.TaskName = "物业接管情况统计";//任务名称
            TaskInfo.MessageInfo = "请稍后,正在进入报表统计通道...";
            
            // SqlEx holds the full Proc_Job_Begin call that ExecuteStatStr builds from the current
            // filters; this method does not execute it.
            TaskInfo.SqlEx = ExecuteStatStr(Data);
            TaskInfo.Amount = 100;
            TaskInfo.Curr = 0;
            //如果是集中系统，启用远程管道
            TaskInfo.PipeCode = BasePage.LoginOrganCode == TypeRule.GardaLio.BlocCode ? 2 : 1;
       
            IDbConnection JobCn = new SqlConnection(BasePage.LoginSQLRpConnStr);
            string str = "true";
            DbHelperSQLP Help = new DbHelperSQLP(BasePage.LoginSQLRpConnStr);
            // One Tb_Task row per user and report name is kept: insert when none exists, otherwise
            // update the first match.
            DataTable TaskTable = Help.Query("SELECT  * FROM Tb_Task WHERE UserCode='" + SqlEscape(TaskInfo.UserCode.ToString()) + "' AND TaskName='" + TaskInfo.TaskName.ToString() + "'").Tables[0];

            if (TaskTable.Rows.Count <= 0)
            {
                // A newly inserted row gets the PipeCode chosen above from the organ code.
                JobCn.Insert<ELBELIA.Model.Task.Tb_Task>(TaskInfo);
                str = "true";

            }
            else
            {
                //存储过程方式
                string ExecuteSql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // The existing row is reloaded by Id and reset so a rerun starts fresh: progress
                // and completion go to 0, it is marked not deleted, and StartDate is set to now.
                ELBELIA.Model.Task.Tb_Task _TaskInfo = JobCn.Query<ELBELIA.Model.Task.Tb_Task>(ExecuteSql, new { Id = TaskTable.Rows[0]["Id"].ToString() }).SingleOrDefault();
                _TaskInfo.Curr = 0;
                _TaskInfo.IsComplete =0;

                // Rebuilt from this request, so the stored job call always matches the latest
                // filters rather than those of the earlier run.
                _TaskInfo.SqlEx = ExecuteStatStr(Data);
                 _TaskInfo.StartDate= DateTime.Now;
                 _TaskInfo.IsDelete=0;
                 
                 //如果是集中系统，启用远程管道

                 if (BasePage.LoginOrganCode == TypeRule.GardaLio.BlocCode)
                 {
                     _TaskInfo.PipeCode = 2;
                 }
                 else
                 {
                     _TaskInfo.PipeCode = 1;
                 }
                _TaskInfo.MessageInfo = "请稍后,正在进入报表统计通道...";

              
                JobCn.Update<ELBELIA.Model.Task.Tb_Task>(_TaskInfo);
            }

           
            // Returns "true" in both branches; no job is queued here, because only SqlEx is
            // written.
            return str;
        }

        /// <summary>
        /// Turns a comma list into quoted items doubled for embedding in a quoted literal, e.g.
        /// "a,b" gives ''a'',''b''. Empty items are skipped, and a quote inside an item becomes
        /// four quotes. If no non-empty item remains (e.g. ",,"), the input is returned unchanged.
        /// </summary>
        public string SplitStr(string Str)
        {
            if (!string.IsNullOrEmpty(Str))
            {
               string str="";
               string[] strSplit=Str.Split(',');
               foreach(string s in strSplit)
               {
                   if(!string.IsNullOrEmpty(s))
                   str+=",''"+s.Replace("'", "''''")+"''";
               }
               if (str.Length > 0)
               {
                   // Drops the leading comma that the first appended item brought in.
                   Str = str.Substring(1, str.Length - 1);
               }
            }
            return Str;
        }

        #region

        /// <summary>
        /// 执行统计工作
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {
            // Builds the same statement as ExecuteStatStr but runs Proc_Job_Begin at once with
            // parameters, instead of returning the call as text.
            DataRow dr = Data.Rows[0];
            string Year = "";
            string Month = "";
            string QueryType = "";
            string CommIDs = "";
            string ServiesType = "";
            string Pjdj = "";
            string PropertyType = "";
            string KfMain = "";
            string CommStatu = "";
            string SfType = "";
            string Wyyt = "";
            string Jgsc="";
            string Kfzt = "";
            // Each filter stays "" unless its column in row 0 is non-empty. The year and month
            // split needs a '-' as in the other report.
            if (!string.IsNullOrEmpty(dr["StartDate"].ToString()))
            {
                string[] startDateSplit = dr["StartDate"].ToString().Split('-');
                Year = startDateSplit[0];
                Month = startDateSplit[1];
            }
            if (!string.IsNullOrEmpty(dr["QueryType"].ToString()))
            {
                QueryType = dr["QueryType"].ToString();
            }
            if (!string.IsNullOrEmpty(dr["CommIDs"].ToString()))
            {
                CommIDs = dr["CommIDs"].ToString();
            }
            // ServiesType, Wyyt, KfMain, CommStatu and SfType are multi-value lists and go through
            // SplitStr. The other filters are single values and are escaped with SqlEscape when
            // the statement is built.
            if (!string.IsNullOrEmpty(dr["ServiesType"].ToString()))
            {
                ServiesType = dr["ServiesType"].ToString();
                ServiesType = SplitStr(ServiesType);
            }
            if (!string.IsNullOrEmpty(dr["Wyyt"].ToString()))
            {
                Wyyt = dr["Wyyt"].ToString();
                Wyyt = SplitStr(Wyyt);
            }
            if (!string.IsNullOrEmpty(dr["PropertyType"].ToString()))
            {
                PropertyType = dr["PropertyType"].ToString();
            }
            if (!string.IsNullOrEmpty(dr["KfMain"].ToString()))
            {
                KfMain = dr["KfMain"].ToString();
                KfMain = SplitStr(KfMain);
            }
            if (!string.IsNullOrEmpty(dr["CommStatu"].ToString()))
            {
                CommStatu = dr["CommStatu"].ToString();
                CommStatu = SplitStr(CommStatu);
            }
            if (!string.IsNullOrEmpty(dr["SfType"].ToString()))
            {
                SfType = dr["SfType"].ToString();
                SfType = SplitStr(SfType);
            }
            if (!string.IsNullOrEmpty(dr["Pjdj"].ToString()))
            {
                Pjdj = dr["Pjdj"].ToString();
            }
            if (!string.IsNullOrEmpty(dr["Jgsc"].ToString()))
            {
                Jgsc = dr["Jgsc"].ToString();
            }
            if (!string.IsNullOrEmpty(dr["Kfzt"].ToString()))
            {
                Kfzt = dr["Kfzt"].ToString();
            }
         
            using (IDbConnection cn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                String Server_Db = PubConstant.GetDbServerName("Rts");
                // CommIDs is passed as @RoleCode. The SplitStr lists are inserted as already
                // quoted, and the single values go through SqlEscape.
                string ExecuteSql = "exec "+Server_Db+".dbo.Proc_Statistics_PropertySignStatistics @UserCode='" + SqlEscape(Bp.LoginUserCode.ToString()) + "',@Year='" + SqlEscape(Year) + "',@Month='" + SqlEscape(Month) + "',@QueryType='" + SqlEscape(QueryType) + "',@PropertyType='" + SqlEscape(PropertyType) + "',@RoleCode='" + SqlEscape(CommIDs) + "',@Wyyt='"+Wyyt+"',@ServiesType='" + ServiesType + "',@KfMain='" + KfMain + "',@CommStatu='" + CommStatu + "',@SfType='" + SfType + "',@Pjdj='" + SqlEscape(Pjdj) + "',@Jgsc='" + SqlEscape(Jgsc) + "', @Kfzt = '" + SqlEscape(Kfzt) + "'";

                //存储过程方式
                var Parm = new DynamicParameters();
                Parm.Add("@UserCode", Bp.LoginUserCode);
                Parm.Add("@ReportName", "物业接管情况统计");
                Parm.Add("@ExecuteSQL", ExecuteSql);
                // Queues the statement under this report's name with a 120-second timeout on the
                // Proc_Job_Begin call itself.
                cn.Execute("Proc_Job_Begin", Parm, null, 120, CommandType.StoredProcedure);
            }
        }


        /// <summary>
        /// Returns, without running it, a complete exec Proc_Job_Begin statement for StartTask to
        /// store in SqlEx; its filter handling matches ExecuteStat.
        /// </summary>
        private string ExecuteStatStr(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string Year = "";
            string Month = "";
            string QueryType = "";
            string CommIDs = "";
            string ServiesType = "";
            string Pjdj = "";
            string PropertyType = "";
            string KfMain = "";
            string CommStatu = "";
            string SfType = "";
            string Wyyt = "";
            string Jgsc = "";
            string Kfzt = "";
            if (!string.IsNullOrEmpty(dr["StartDate"].ToString()))
            {
                string[] startDateSplit = dr["StartDate"].ToString().Split('-');
                Year = startDateSplit[0];
                Month = startDateSplit[1];
            }
            if (!string.IsNullOrEmpty(dr["QueryType"].ToString()))
            {
                QueryType = dr["QueryType"].ToString();
            }
            if (!string.IsNullOrEmpty(dr["CommIDs"].ToString()))
            {
                CommIDs = dr["CommIDs"].ToString();
            }
            if (!string.IsNullOrEmpty(dr["ServiesType"].ToString()))
            {
                ServiesType = dr["ServiesType"].ToString();
                ServiesType = SplitStr(ServiesType);
            }
            if (!string.IsNullOrEmpty(dr["Wyyt"].ToString()))
            {
                Wyyt = dr["Wyyt"].ToString();
                Wyyt = SplitStr(Wyyt);
            }
            if (!string.IsNullOrEmpty(dr["PropertyType"].ToString()))
            {
                PropertyType = dr["PropertyType"].ToString();
            }
            if (!string.IsNullOrEmpty(dr["KfMain"].ToString()))
            {
                KfMain = dr["KfMain"].ToString();
                KfMain = SplitStr(KfMain);
            }
            if (!string.IsNullOrEmpty(dr["CommStatu"].ToString()))
            {
                CommStatu = dr["CommStatu"].ToString();
                CommStatu = SplitStr(CommStatu);
            }
            if (!string.IsNullOrEmpty(dr["SfType"].ToString()))
            {
                SfType = dr["SfType"].ToString();
                SfType = SplitStr(SfType);
            }
            if (!string.IsNullOrEmpty(dr["Pjdj"].ToString()))
            {
                Pjdj = dr["Pjdj"].ToString();
            }
            if (!string.IsNullOrEmpty(dr["Jgsc"].ToString()))
            {
                Jgsc = dr["Jgsc"].ToString();
            }
            if (!string.IsNullOrEmpty(dr["Kfzt"].ToString()))
            {
                Kfzt = dr["Kfzt"].ToString();
            }
            String Server_Db = PubConstant.GetDbServerName("Rts");
            string ExecuteSql = "exec " + Server_Db + ".dbo.Proc_Statistics_PropertySignStatistics @UserCode='" + SqlEscape(Bp.LoginUserCode.ToString()) + "',@Year='" + SqlEscape(Year) + "',@Month='" + SqlEscape(Month) + "',@QueryType='" + SqlEscape(QueryType) + "',@PropertyType='" + SqlEscape(PropertyType) + "',@RoleCode='" + SqlEscape(CommIDs) + "',@Wyyt='" + Wyyt + "',@ServiesType='" + ServiesType + "',@KfMain='" + KfMain + "',@CommStatu='" + CommStatu + "',@SfType='" + SfType + "',@Pjdj='" + SqlEscape(Pjdj) + "',@Jgsc='" + SqlEscape(Jgsc) + "', @Kfzt = '" + SqlEscape(Kfzt) + "'";
            // The statement passes through BaseFun.ToJobSql before it is placed inside the quoted
            // @ExecuteSQL value below.
            ExecuteSql = BaseFun.ToJobSql(ExecuteSql);

            // The report name is written as a literal here and must stay equal to the TaskName
            // used by StartTask and TakeProgress.
            var ParmS = " exec Proc_Job_Begin @UserCode='" + SqlEscape(Bp.LoginUserCode.ToString()) + "',@ReportName='物业接管情况统计',@ExecuteSQL='" + ExecuteSql + "' ";
            return ParmS;
        }

        #endregion

    }
    #endregion


}
