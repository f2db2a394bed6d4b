/*
 * Starts and tracks a batch fee-posting job for the logged-in user's community. Operate routes
 * "StartTask" and "TakeProgress" requests. StartTask first rejects a start period that is already
 * closed or earlier than allowed. It then creates or resets the user's Tb_Task progress row and
 * passes a built exec statement to Proc_Job_Begin. TakeProgress returns that row as JSON and, once
 * Curr reaches 100, calls Proc_Job_End and marks the row complete. The row is found by user code
 * plus a fixed task name, so both calls work on the same single task per user.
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
using DbHelperSQL = ELBELIA.DBUtility.DbHelperSQL;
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
    public class FeesBatchCre : PubInfo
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
            // Reading Rows[0] here throws on an empty table before any dispatch happens.
            DataRow dr = Data.Rows[0];

            StringBuilder sbSearchTj = new StringBuilder();
            // Any OpType other than the two cases below leaves result as the empty string.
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
        /// Looks up the user's task row and, when its Curr is 100, ends the background job and
        /// flags the row complete. The JSON returned is the table read before that update, so it
        /// still shows the old IsComplete value.
        /// </summary>
        private String TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            Tb_Task Task = new Tb_Task();//任务对象
            Task.Id = Guid.NewGuid().ToString();
            Task.UserCode = Bp.LoginUserCode.ToString();
            Task.StartDate = DateTime.Now;
            Task.TaskName = "费用批量入账处理";

            IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main);
            // Matches on user code and the same task name StartTask writes; only the first row
            // found is used below.
            DataTable TaskList = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WITH(NOLOCK) WHERE UserCode='" + Task.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + Task.TaskName.ToString() + "'").Tables[0];

            if (TaskList.Rows.Count > 0)
            {
                // StartTask sets Curr to 0 and Amount to 100. Only a value of exactly 100 triggers
                // completion; any other value just returns the current row.
                if (AppGlobal.StrToInt(TaskList.Rows[0]["Curr"].ToString()) == 100)
                {
                    //确认执行进度完成 存储过程处理
                    using (IDbConnection conn1 = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
                    {
                        // The job name is the user code, an underscore and the task name, the same
                        // text given as @UserCode and @ReportName to Proc_Job_Begin in
                        // ExecuteStat.
                        string JobName = Bp.LoginUserCode + "_" + "费用批量入账处理";

                        DynamicParameters pra = new DynamicParameters();
                        pra.Add("@UserCode", Bp.LoginUserCode);
                        pra.Add("@JobName", JobName);
                        // The command timeout is 120 seconds. This call runs before the row is
                        // marked, so if it throws, IsComplete stays unchanged.
                        conn1.Execute("Proc_Job_End", pra, null, 120, CommandType.StoredProcedure);
                    }

                    string sql = @"SELECT * FROM [Tb_Task] A WITH(NOLOCK) WHERE Id=@Id";

                    // The row is read again by Id as a typed entity so DapperExtensions' Update
                    // can write it back.
                    Tb_Task Modal = conn.Query<Tb_Task>(sql, new { Id = TaskList.Rows[0]["Id"].ToString() }).SingleOrDefault();

                    Modal.IsComplete = 1;//更新成完成的状态

                    conn.Update(Modal);
                }
            }
            return JSONHelper.FromDataTable(TaskList);
        }

        #endregion
        #region 是否存在已经生成账单的账期
        /// <summary>
        ///   是否存在已经生成账单的账期,已结账返回1,否则返回0
        /// </summary>
        /// <param name="CheckDates"></param>
        /// <param name="IsAddMonth"></param>
        /// <returns></returns>
        public int CheckIsWriteOff(string CheckDates, int IsAddMonth = 0)
        {
            int IsWriteOff;
            int resultNum = 0;

            // @IsWriteOff is an output parameter. Its value after the call, not the out argument
            // of RunProcedure, is what this method returns.
            SqlParameter[] parameters = {
                                           new SqlParameter("@CommID",SqlDbType.VarChar,50),
                                           new SqlParameter("@CheckDates",SqlDbType.NVarChar,8000),
                                           new SqlParameter("@IsAddMonth",SqlDbType.Int,4),
                                           new SqlParameter("@IsWriteOff",SqlDbType.Int,4,ParameterDirection.Output,true,0,0,string.Empty,DataRowVersion.Default,null),

                                       };
            // The community comes from the login, so callers pass only the period text and the
            // add-month flag.
            parameters[0].Value = Bp.LoginCommID.ToString();
            parameters[1].Value = CheckDates;
            parameters[2].Value = IsAddMonth;


            DbHelperSQLP dsql = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
            dsql.RunProcedure("Proc_CheckIsWriteOff", parameters, out IsWriteOff);

            resultNum = Convert.ToInt32(parameters[3].Value);
            return resultNum; //是否生成账单
        }
        /// <summary>
        /// 判断小区是否做过往期月结账，做过返回"1"，否则返回空字符串。
        /// </summary>
        /// <returns></returns>
       public string GetDateByCommID()
        {
            int exitFlag = 0;     //该小区是否做过往期月账
            // Sets the shared static DbHelperSQL connection string to the login database as a side
            // effect; the count itself runs on PubConstant.PrivateConnectionString.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            string Sql = @"SELECT count(*)
                          FROM
                          Tb_HSPR_FinanceOverAccountsSetInfo 
                          WHERE CommID = " +Bp.LoginCommID;
           exitFlag =Convert.ToInt32( new DbHelperSQLP(PubConstant.PrivateConnectionString).GetSingle(Sql));

            if (exitFlag > 0)
            {
                return "1";
            } 
            else
            {
                return "";
            }
            
        }
        #endregion
        #region 启动任务测试一

        /// <summary>
        /// Validates the requested start period, then creates or resets the user's task row and
        /// submits the job. Returns "true", or "false|" followed by a message that explains the
        /// rejection.
        /// </summary>
        private String StartTask(DataTable Data)
        {
            string CreYear1 = "";      //开始年
            string CreMonth1 = "";     //开始月
            if (Data.Columns.Contains("CreYear1"))
            {
                CreYear1 = Data.Rows[0]["CreYear1"].ToString(); //开始年
            }
            if (Data.Columns.Contains("CreMonth1"))
            {
                CreMonth1 = Data.Rows[0]["CreMonth1"].ToString();  //开始月
            }
            DataRow dr = Data.Rows[0];
            string result = "true";
            string getBillDate = "";
            // Builds the first day of the start month, e.g. year text Y and month text 3 give
            // "Y-3-01 00:00:00". If either column is missing, the text cannot be parsed and
            // Convert.ToDateTime in the Check branch throws.
            getBillDate = CreYear1 + "-" + CreMonth1 + "-01 00:00:00";
            int CheckNum = 0;
            //判断小区是否作过往期月账，若是往期月账使用账期小于往期月结账账期验证，否则使用账期小于系统账期验证
            string IsExitWriteOff = GetDateByCommID();
            if (IsExitWriteOff != "")
            {
                // The Check column must hold integer text. Here it goes to the procedure as its
                // IsAddMonth flag, while the other branch uses it to pick the rule inside Check.
                CheckNum = CheckIsWriteOff(getBillDate, Int32.Parse(dr["Check"].ToString()));
            }
            else
            {
                CheckNum = Check(Int32.Parse(dr["Check"].ToString()), Convert.ToDateTime(getBillDate));
            }
            // Any positive result blocks the run; the message depends on which check produced it.
            if (CheckNum > 0)
            {
                if (IsExitWriteOff != "")
                    result = "false|入账年月已结账，无法批量入账!";
                else
                    result = "false|往期费用无法入账";
            }
            else
            {
                BasePage bp = new BasePage();
                Tb_Task Task = new Tb_Task();//任务对象
                Task.Id = Guid.NewGuid().ToString();
                Task.UserCode = bp.LoginUserCode.ToString();
                Task.StartDate = DateTime.Now;
                Task.TaskName = "费用批量入账处理";
                Task.MessageInfo = "初始化报表";
                Task.SqlEx = "";
                // Amount 100 and Curr 0 start progress at zero; TakeProgress treats Curr equal to
                // 100 as finished.
                Task.Amount = 100;
                Task.Curr = 0;
                Task.IsComplete = 0;
                // PipeCode is 2 for the organisation whose code equals TypeRule.GardaLio.BlocCode
                // and 1 for all others.
                if (bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
                    Task.PipeCode = 2;
                else
                    Task.PipeCode = 1;



                IDbConnection conn = new SqlConnection(bp.ContionString_Burst_Charge_Main);

                DataTable TaskList = new DbHelperSQLP(bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WITH(NOLOCK) WHERE UserCode='" + Task.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + Task.TaskName.ToString() + "'").Tables[0];

                // A first run inserts the new task. Later runs reuse the first existing row and
                // reset its progress, message and completion flag, keeping its Id and StartDate.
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
                // The job is submitted only after the task row is inserted or reset, so progress
                // for this run starts from Curr 0.
                ExecuteStat(Data);
            }

            return result;
        }
        /// <summary>
        /// 判定是否允许生成指定年月的费用账
        /// </summary>
        /// <param name="checkFlag"></param>
        /// <param name="date"></param>
        /// <returns>0:允许 1:不允许</returns>
        private int Check(int checkFlag, DateTime date)
        {
            int checkResult = 0;
            // The 未处理 flag skips the period check entirely and allows posting.
            if (checkFlag == (int)EnumRule.Enum_CheckDateForSavePJ.未处理)
                return checkResult;

            if (checkFlag == (int)EnumRule.Enum_CheckDateForSavePJ.计费月处理)
            {
                // ChargesMode is read per community from the login database, with CommID inserted
                // into the SQL text as a number.
                string sqlChargesMode = string.Format("select ChargesMode from Tb_HSPR_CommunityChargesMode where CommID={0}", Bp.LoginCommID);
                int chargesMode = Convert.ToInt32(new DbHelperSQLP(Bp.LoginSQLConnStr).GetSingle(sqlChargesMode));
                //提前月
                if (chargesMode == -1)
                {
                    // In ChargesMode -1 the period moves one month forward before comparing. With
                    // the current month M of year Y, a date in month M-1 becomes M, and Y*100+M is
                    // not less than itself, so the result is 0.
                    date = date.AddMonths(1);
                    // Year*100+Month turns a period into one comparable integer. Months 1 to 12
                    // never reach the year digits, and December plus one month rolls to January,
                    // e.g. Y*100+12 becomes (Y+1)*100+1.
                    if (date.Year * 100 + date.Month < DateTime.Now.Year * 100 + DateTime.Now.Month)
                    {
                        checkResult = 1;
                    }

                }
                else
                {
                    if (date.Year * 100 + date.Month < DateTime.Now.Year * 100 + DateTime.Now.Month)
                    {
                        checkResult = 1;
                    }
                }
            }
            else
            {

                // Any other flag applies the plain rule: a month earlier than the current calendar
                // month returns 1.
                if (date.Year * 100 + date.Month < DateTime.Now.Year * 100 + DateTime.Now.Month)
                {

                    checkResult = 1;
                }

            }

            return checkResult;
        }
        /// <summary>
        /// Builds the text of an exec call for Proc_HSPR_Fees_BatchCre from the request columns and
        /// the login. It registers that text through Proc_Job_Begin rather than running it here.
        /// </summary>
        private void ExecuteStat(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            string CommID = AppGlobal.StrToInt(Bp.LoginCommID).ToString();
            string UserCode = Bp.LoginUserCode;
            string UserRoles = Bp.LoginRoles;
            string CreYear1 = "";      //开始年

            // Each request column is optional; a missing one stays an empty string.
            if (Data.Columns.Contains("CreYear1"))
            {
                CreYear1 = Data.Rows[0]["CreYear1"].ToString(); //开始年
            }

            string CreMonth1 = "";     //开始月
            if (Data.Columns.Contains("CreMonth1"))
            {
                CreMonth1 = Data.Rows[0]["CreMonth1"].ToString();  //开始月
            }


            string andYear = "";       //结束年
            if (Data.Columns.Contains("andYear"))
            {
                andYear = Data.Rows[0]["andYear"].ToString();
            }

            string andMonth = "";      //结束月
            if (Data.Columns.Contains("andMonth"))
            {
                andMonth = Data.Rows[0]["andMonth"].ToString();
            }
            string RegionsNums = "";
            if (Data.Columns.Contains("RegionsNums"))
            {
                RegionsNums = Data.Rows[0]["RegionsNums"].ToString();
            }

            string BuildSNums = "";
            if (Data.Columns.Contains("BuildSNums"))
            {
                BuildSNums = Data.Rows[0]["BuildSNums"].ToString();  //栋座编号
            }





            string CustTypeID = "";    //客户类型
            if (Data.Columns.Contains("CustTypeID"))
            {
                CustTypeID = Data.Rows[0]["CustTypeID"].ToString();
            }
            // CustTypeID is converted to a long and back, so it is written into the SQL as a bare
            // number.
            long longCustTypeID = AppGlobal.StrToLong(CustTypeID);
            CustTypeID = longCustTypeID.ToString();


            string CostID = "";    //费用项
            if (Data.Columns.Contains("CostID"))
            {
                CostID = Data.Rows[0]["CostID"].ToString();
            }



            using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
            {
                DynamicParameters parameters = new DynamicParameters();
                // Numbers are written unquoted after StrToInt conversion. Text values are wrapped
                // in single quotes with embedded quotes doubled, and UserCode alone falls back to
                // empty when null. The and* columns map to @CreYear2/@CreMonth2, and RegionsNums
                // maps to @RegionSNums.
                string ExecuteSQL = "exec Proc_HSPR_Fees_BatchCre @CommID=" + CommID
                    + ",@UserCode='" + (UserCode ?? "").Replace("'", "''") + "'"
                    + ",@CreYear1=" + AppGlobal.StrToInt(CreYear1) + ",@CreMonth1=" + AppGlobal.StrToInt(CreMonth1)
                    + ", @CreYear2 = " + AppGlobal.StrToInt(andYear) + ", @CreMonth2 = " + AppGlobal.StrToInt(andMonth)
                    + ", @CustTypeID =" + CustTypeID + ",@RegionSNums='" + RegionsNums.Replace("'", "''")
                    + "',@BuildSNums='" + BuildSNums.Replace("'", "''") + "',@CostIDs='" + CostID.Replace("'", "''")
                    + "',@UserRoles='" + UserRoles.Replace("'", "''") + "'";
                //监控任务开始
                parameters = new DynamicParameters();
                parameters.Add("@CorpID", Bp.LoginCorpID);
                parameters.Add("@UserCode", Bp.LoginUserCode);
                parameters.Add("@ReportName", "费用批量入账处理");
                parameters.Add("@ExecuteSQL", ExecuteSQL);
                // Proc_Job_Begin receives the corp, the user, a report name equal to the task
                // name, and the exec text, with a 120-second timeout.
                conn.Execute("Proc_Job_Begin", parameters, null, 120, CommandType.StoredProcedure);
            }
        }

        #endregion
    }
}
