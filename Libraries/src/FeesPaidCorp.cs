/*
 * Queues a paid-fees statistics job for the logged-in user and pages its results back as EasyUI
 * grid JSON. Operate dispatches on the operation name. StartTask inserts or resets the user's
 * Tb_Task row for this task name, then ExecuteStat wraps an exec of
 * Proc_HSPR_FeesPaidCorpStat_Static in a Proc_Job_Begin call. TakeProgress returns the task row
 * for polling and calls Proc_Job_End at Curr 100. LoadData reads view_HSPR_FeesPaidStat_Filter by
 * SearchUserCode, the user code given to the procedure as @SearchUserCode.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using DapperExtensions;
using ELBELIA.DBUtility;
using ELBELIA.Model.Task;
using Newtonsoft.Json;

namespace Libraries
{
    public class FeesPaidCorp : PubInfo 
    {
        /// <summary>
        /// An OpType not in the switch yields an empty string. Data.Rows[0] is read beforehand, so
        /// an empty request table throws regardless of OpType.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strRet = "";

            EasyUiTree sNodeModel = new EasyUiTree();
            DataSet mDs = new DataSet();
            DataRow mDr = Data.Rows[0];
            System.Text.StringBuilder Sb = new System.Text.StringBuilder();

           switch (OpType)
            {
                case "LoadData":
                    strRet = LoadData(Data);
                    break;
                    case "StartTask":
                    strRet = StartTask(Data);
                    break;
                    case "TakeProgress":
                    strRet = TakeProgress(Data);
                    break;
                    

            }
            return strRet ;
        }
        /// <summary>
        /// Doubles single quotes so the value fits in a quoted SQL literal, for example a'b becomes
        /// a''b; null becomes an empty string.
        /// </summary>
        static string EscapeSql(string Value)
        {
            return Value == null ? "" : Value.Replace("'", "''");
        }
        /// <summary>
        /// Filters by the user's SearchUserCode alone; there is no first-load or gather switch
        /// here. Rows are sorted by OrderCode with StatID as key, and the total comes from
        /// TotalSize in the second result table. The page and rows columns are required.
        /// </summary>
        string LoadData(DataTable Data)
        {
             int pageCount,recordCount;
            DataRow mDr = Data.Rows[0];
            string StrySql = " and SearchUserCode ='" + EscapeSql(Bp.LoginUserCode) + "' ";
            
            DataSet mDs = new DataSet();
            mDs = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, StrySql, Convert.ToInt32(mDr["page"]), Convert.ToInt32(mDr["rows"].ToString()), "OrderCode", 0, "view_HSPR_FeesPaidStat_Filter", "StatID");
            string JsonRet = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(mDs.Tables[1].Rows[0]["TotalSize"].ToString()), mDs.Tables[0]);
            return JsonRet;
        }

        /// <summary>
        /// Returns the user's row for this task name as JSON in whatever state it is in; before
        /// StartTask has run, the JSON is built from an empty table. mTask only carries the user
        /// code and task name into the query.
        /// </summary>
        string TakeProgress(DataTable Data)
        {
            DataRow mDr = Data.Rows[0];
            Tb_Task mTask = new Tb_Task();
            mTask.Id = Guid.NewGuid().ToString();
            mTask.UserCode = Bp.LoginUserCode.ToString();

            mTask.StartDate = DateTime.Now;
            mTask.TaskName = "组团实收报表公司";
            DbHelperSQLP mDb = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
            DataTable mDt = mDb.Query("SELECT * FROM Tb_Task WHERE UserCode='" + EscapeSql(mTask.UserCode.ToString()) + "' AND TaskName='" + EscapeSql(mTask.TaskName.ToString()) + "'").Tables[0];
            if (mDt.Rows.Count > 0)//如果有同个任务已存在（同个用户进度相同的报表只能显示一个，以最后的为准）
            {
                // Only the first matching row is checked. At Curr 100, Proc_Job_End gets the corp
                // ID, user code and task name joined by underscores, such as "5_u1_" plus the task
                // name. The returned JSON is the row as read before that call.
                if  (AppGlobal.StrToInt(mDt.Rows[0]["Curr"].ToString())==100)//如果有同个任务已存在(且已完成），告诉任务进度显示已经百分当前任务并结束。否则继续执行当前任务
                {
                    using (IDbConnection Conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        String JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_组团实收报表公司";
                        var dynamicParameters = new DynamicParameters();
                        dynamicParameters.Add("@UserCode", Bp.LoginUserCode);
                        dynamicParameters.Add("@JobName", JobName);
                        Conn.Execute("Proc_Job_End", dynamicParameters, null, 120, System.Data.CommandType.StoredProcedure);

                    }
                }
            }


            return JSONHelper.FromDataTable(mDt);//提示进度


        }
        /// <summary>
        /// Keeps one Tb_Task row per user and task name: it inserts a row with Curr 0 out of Amount
        /// 100 if none exists, or reloads and resets the existing one. Login data comes from a new
        /// BasePage rather than Bp, and "true" is returned on both paths.
        /// </summary>
        string StartTask(DataTable Data)
        {
            BasePage bp = new BasePage();
            DataRow mDr = Data.Rows[0];
            Tb_Task mTask = new Tb_Task();
            mTask.Id = Guid.NewGuid().ToString();
            mTask.UserCode = bp.LoginUserCode.ToString();

            mTask.StartDate = DateTime.Now;
            mTask.TaskName = "组团实收报表公司";

            mTask.MessageInfo = "初始化报表";
            mTask.SqlEx = "";
            mTask.Amount = 100;
            mTask.Curr = 0;
            IDbConnection conn = new SqlConnection(bp.LoginSQLRpConnStr);
            string strRet = "true";
            DbHelperSQLP mDb = new DbHelperSQLP(bp.LoginSQLRpConnStr);
            DataTable mDt = mDb.Query("SELECT * FROM Tb_Task WHERE UserCode='" + EscapeSql(mTask.UserCode.ToString()) + "' AND TaskName='" + EscapeSql(mTask.TaskName.ToString()) + "'").Tables[0];
            //每个用户需要保存在数据库里的后台任务只保存一条记录，因此需要根据初始化的后台任务（如报表初始化，及导入初始化）更新当前用户初始化的记录。

            if (mDt.Rows.Count <= 0)
            {
                DapperExtensions.DapperExtensions.Insert<Tb_Task>(conn, mTask);
                strRet = "true";
            }
            else
            {
                string sql = "SELECT * FROM Tb_Task A WHERE Id=@Id";
                // Reloading the full entity lets DapperExtensions.Update keep its stored Id,
                // StartDate and other fields while resetting Curr, IsComplete and MessageInfo.
                Tb_Task mTask1 = conn.Query<Tb_Task>(sql, new { Id = mDt.Rows[0]["Id"].ToString() })
                .SingleOrDefault();
                mTask1.Curr = 0;
                mTask1.IsComplete = 0;
                mTask1.MessageInfo = "初始化报表";
                DapperExtensions.DapperExtensions.Update<Tb_Task>(conn, mTask1);
            }
            // The job starts after the reset, so a poll sees Curr 0 rather than an earlier 100.
            ExecuteStat(Data);
            return strRet;
        }
        void ExecuteStat(DataTable Data)
        {
            string UserCode = "";
            int CorpID = 0;
            string CommIDs = "";
            string ChargeBeginDate = "";
            string ChargeEndDate = "";
            string CorpCostIDs = "";
            DataRow mDr = Data.Rows[0];
            UserCode = Bp.LoginUserCode;
            CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            if (Data.Columns.Contains("CommIDs")) 
            {
                CommIDs = mDr["CommIDs"].ToString();
            }
            else 
            {
                CommIDs = Bp.LoginCommID;
            }
            if (Data.Columns.Contains("ChargeBeginDate")) ChargeBeginDate = AppGlobal.StrDateToDateHMS(mDr["ChargeBeginDate"].ToString());
            if (Data.Columns.Contains("ChargeEndDate")) ChargeEndDate = AppGlobal.StrDateToDateHMS(mDr["ChargeEndDate"].ToString());//结束日期 
            if (Data.Columns.Contains("CorpCostIDs")) CorpCostIDs = mDr["CorpCostIDs"].ToString();
            using (IDbConnection Conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                DynamicParameters dynamicParameters = new DynamicParameters();
                 // With CommIDs "3" and only ChargeBeginDate given, the string reads exec
                 // Proc_HSPR_FeesPaidCorpStat_Static
                 // @CommIDs='3',@SearchUserCode='<user>',@ChargeDate1='<converted
                 // date>',@ChargeDate2='',@CorpCostIDs=''.
                 string ExecuteSQL = @"exec Proc_HSPR_FeesPaidCorpStat_Static "
                             + "@CommIDs='" + EscapeSql(CommIDs) + "'"
                             + ",@SearchUserCode='" + EscapeSql(UserCode) + "'"
                             + ",@ChargeDate1='" + EscapeSql(ChargeBeginDate) + "'"
                             + ",@ChargeDate2='" + EscapeSql(ChargeEndDate) + "'"
                             + ",@CorpCostIDs='" + EscapeSql(CorpCostIDs) + "'";
                dynamicParameters = new DynamicParameters();
                dynamicParameters.Add("@UserCode", Bp.LoginUserCode);
               
                // The report name passed here is the same text as the task name used by StartTask
                // and TakeProgress.
                dynamicParameters.Add("@ReportName", "组团实收报表公司");
                dynamicParameters.Add("@ExecuteSQL", ExecuteSQL);
                Conn.Execute("Proc_Job_Begin", dynamicParameters, null, 120, System.Data.CommandType.StoredProcedure);
            }
        }

    }
}
