/*
 * Runs the per-user background job for the detail statistics and serves its rows as paged EasyUI
 * grid JSON. Operate dispatches by operation name. StartTask inserts or resets the user's Tb_Task
 * row for the detail task name, then ExecuteStat wraps an exec of
 * Proc_Stat_ArrearageBeforeYearReportdetail in a Proc_Job_Begin call. TakeProgress returns that
 * row for polling and calls Proc_Job_End when Curr is 100. LoadData reads
 * Tb_Stat_ArrearageBeforeYearReport_Detail by OptUserCode, the user code passed to the procedure
 * as @OptUserCode.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using DapperExtensions;
using ELBELIA.Model.Task;
using Newtonsoft.Json;

namespace Libraries
{
    public class ArrearageBeforeYearReportDetail : PubInfo
    {
        /// <summary>
        /// Unmatched OpType values return an empty string. Data.Rows[0] is read first, so an empty
        /// request table throws for every OpType.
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
        /// Doubles single quotes for use inside a quoted SQL literal, for example x'y becomes x''y;
        /// null gives an empty string.
        /// </summary>
        static string EscapeSql(string Value)
        {
            return Value == null ? "" : Value.Replace("'", "''");
        }
        /// <summary>
        /// Produces a user-filtered WHERE fragment and one EasyUI page from BaseGetData.GetList.
        /// The total is read from TotalSize in the second returned table. The page and rows columns
        /// must be present; the other columns are optional.
        /// </summary>
        string LoadData(DataTable Data)
        {
             int TotalPage,TotalCount;
            string JsonRet = "";
            DataRow mDr = Data.Rows[0];
            string IsGather = "";
            string StrySql = " and OptUserCode ='" + EscapeSql(Bp.LoginUserCode) + "' ";
            if (Data.Columns.Contains("IsGather")) IsGather = mDr["IsGather"].ToString();
            // Only IsGather equal to 1 narrows to CorpCostID 999999; a missing or non-numeric
            // value keeps all rows of the user.
            int ia = AppGlobal.StrToInt(IsGather);
            if (ia == 1)
            {
                StrySql = StrySql+ " and CorpCostID = 999999 ";
              
            }

             // On first load the filter is replaced outright, dropping the OptUserCode condition,
             // with a condition no row satisfies, so the grid opens empty.
             if (Data.Columns.Contains("IsFirstLoad") && mDr["IsFirstLoad"].ToString()=="1")
            {
                StrySql = " AND 1<0 "; //如果是第一次加载，则不加载数据
            }
            DataSet mDs = new DataSet();
            // Stored on every call, so after a first load LoginExcelSQL holds the never-true
            // fragment.
            Bp.LoginExcelSQL = StrySql;
            // The sort adds RoomID between CommId and CorpCostID, giving per-room ordering inside
            // each community; ID is the key column.
            mDs = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out TotalPage, out TotalCount, StrySql, Convert.ToInt32(mDr["page"]), Convert.ToInt32(mDr["rows"].ToString()), "OrganCode,CommId,RoomID,CorpCostID ", 0, "Tb_Stat_ArrearageBeforeYearReport_Detail", @"ID");
            JsonRet = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(mDs.Tables[1].Rows[0]["TotalSize"].ToString()), mDs.Tables[0]);
            return JsonRet;
        }

        /// <summary>
        /// Finds the user's task row for the detail task name and returns it as JSON in any state;
        /// before StartTask has run, the JSON is built from an empty table. mTask is built just to
        /// carry the user code and task name into the lookup.
        /// </summary>
        string TakeProgress(DataTable Data)
        {
            DataRow mDr = Data.Rows[0];
            Tb_Task mTask=new Tb_Task ();
            mTask.Id = Guid.NewGuid().ToString();
            mTask.UserCode = Bp.LoginUserCode.ToString();

            mTask.StartDate = DateTime.Now;
            mTask.TaskName = "往年欠费明细分析报表";
            ELBELIA.DBUtility.DbHelperSQLP mDb = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr);
            DataTable mDt = mDb.Query("SELECT  * FROM Tb_Task WHERE UserCode='" + EscapeSql(mTask.UserCode.ToString()) + "' AND TaskName='" + EscapeSql(mTask.TaskName.ToString()) + "'").Tables[0];
            if (mDt.Rows.Count > 0)//如果有同个任务已存在（同个用户进度相同的报表只能显示一个，以最后的为准）
            {
                // Only the first matching row is tested. When its Curr is 100, Proc_Job_End
                // receives a job name of corp ID, user code and task name joined with underscores,
                // such as "7_abc_" followed by the task name for corp 7 and user abc. The JSON
                // still shows the row as read before that call.
                if  (AppGlobal.StrToInt(mDt.Rows[0]["Curr"].ToString())==100)//如果有同个任务已存在(且已完成），告诉任务进度显示已经百分当前任务并结束。否则继续执行当前任务
                {
                    using (IDbConnection Conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        String JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_往年欠费明细分析报表";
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
        /// Keeps a single Tb_Task row per user and task name. A missing row is inserted with Curr 0
        /// of Amount 100; an existing one is reloaded and reset. Login data here comes from a new
        /// BasePage rather than Bp. The method returns "true" on both paths.
        /// </summary>
        string StartTask(DataTable Data)
        {
            BasePage bp = new BasePage();
            DataRow mDr = Data.Rows[0];
            Tb_Task mTask = new Tb_Task();
            mTask.Id = Guid.NewGuid().ToString();
            mTask.UserCode = bp.LoginUserCode.ToString();

            mTask.StartDate = DateTime.Now;
            mTask.TaskName = "往年欠费明细分析报表";

            mTask.MessageInfo = "初始化报表";
            mTask.SqlEx = "";
            mTask.Amount = 100;
            mTask.Curr = 0;
            IDbConnection conn = new SqlConnection(bp.LoginSQLRpConnStr);
            string strRet = "true";
            ELBELIA.DBUtility.DbHelperSQLP mDb = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLRpConnStr);
            DataTable mDt = mDb.Query("SELECT  * FROM Tb_Task WHERE UserCode='" + EscapeSql(mTask.UserCode.ToString()) + "' AND TaskName='" + EscapeSql(mTask.TaskName.ToString()) + "'").Tables[0];
            //每个用户需要保存在数据库里的后台任务只保存一条记录，因此需要根据初始化的后台任务（如报表初始化，及导入初始化）更新当前用户初始化的记录。

            if (mDt.Rows.Count <= 0)
            {
                DapperExtensions.DapperExtensions.Insert<Tb_Task>(conn, mTask);
                strRet = "true";
            }
            else
            {
                string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // The entity is reloaded by Id so DapperExtensions.Update keeps the stored Id,
                // StartDate and other values, changing only Curr, IsComplete and MessageInfo.
                Tb_Task mTask1 = conn.Query<Tb_Task>(sql, new { Id = mDt.Rows[0]["Id"].ToString() })
                .SingleOrDefault();
                mTask1.Curr = 0;
                mTask1.IsComplete = 0;
                mTask1.MessageInfo = "初始化报表";
                DapperExtensions.DapperExtensions.Update<Tb_Task>(conn, mTask1);
            }
            // Queuing happens after the reset, so polling sees Curr 0 and does not end the new job
            // on the strength of an earlier 100.
            ExecuteStat(Data);
            return strRet;
        }
        void ExecuteStat(DataTable Data)
        {
            string CommIDs = "";
            string UserCode = "";
            int CorpID = 0;

            string EditBeginDate = "";
            string EditEndDate = "";
            
            string ChargeBeginDate = "";
            string ChargeEndDate = "";
            string ReportName = "往年欠费明细分析报表";
            string CorpCostIDs = "";
            string IsRefund = "0";
            string RoomStates = "";
             DataRow mDr = Data.Rows[0];
            UserCode = Bp.LoginUserCode;
            CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);

            if (Data.Columns.Contains("CommIDs")) CommIDs = mDr["CommIDs"].ToString();
           
    
            // The Edit dates map to FeesDueStartDate and FeesDueEndDate; the Charge dates map to
            // ChargeStartDate and ChargeEndDate.
            if (Data.Columns.Contains("EditBeginDate")) EditBeginDate = AppGlobal.StrDateToDateHMS(mDr["EditBeginDate"].ToString());
        
            if (Data.Columns.Contains("EditEndDate")) EditEndDate = AppGlobal.StrDateToDateHMS(mDr["EditEndDate"].ToString());//结束日期 
            if (Data.Columns.Contains("ChargeBeginDate")) ChargeBeginDate = AppGlobal.StrDateToDateHMS(mDr["ChargeBeginDate"].ToString());
        
            if (Data.Columns.Contains("ChargeEndDate")) ChargeEndDate = AppGlobal.StrDateToDateHMS(mDr["ChargeEndDate"].ToString());//结束日期 
            if (Data.Columns.Contains("CorpCostIDs")) CorpCostIDs = mDr["CorpCostIDs"].ToString();
            if (Data.Columns.Contains("IsRefund")) IsRefund = mDr["IsRefund"].ToString();
            if (Data.Columns.Contains("RoomStates")) RoomStates = mDr["RoomStates"].ToString();
            using (IDbConnection Conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                DynamicParameters dynamicParameters = new DynamicParameters();
                // Every value is quoted after EscapeSql. For example RoomStates "1,3" with nothing
                // else given ends the string with ,@IsRefund='0',@RoomStates='1,3', and all other
                // dates and IDs are ''.
                string ExecuteSQL = @"exec Proc_Stat_ArrearageBeforeYearReportdetail "
                             + "@CommIDs='" + EscapeSql(CommIDs) + "'"
                             + ",@FeesDueStartDate ='" + EscapeSql(EditBeginDate) + "'"
                             + ",@FeesDueEndDate='" + EscapeSql(EditEndDate) + "'"
                             + ",@ChargeStartDate='" + EscapeSql(ChargeBeginDate) + "'"
                             + ",@ChargeEndDate='" + EscapeSql(ChargeEndDate) + "'"
                             + ",@OptUserCode='" + EscapeSql(UserCode) + "'"
                             + ",@CorpCostIDs='" + EscapeSql(CorpCostIDs) + "'" //8915,9871
                             + ",@OrganCode='" + EscapeSql(Bp.LoginOrganCode) + "'"
                             + ",@IsRefund='" + EscapeSql(IsRefund) + "'" //是否包含退款
                             + ",@RoomStates='" + EscapeSql(RoomStates) + "'"; //房间状态
                dynamicParameters = new DynamicParameters();
                dynamicParameters.Add("@UserCode", Bp.LoginUserCode);
                dynamicParameters.Add("@ReportName", ReportName);
                dynamicParameters.Add("@ExecuteSQL", ExecuteSQL);
                Conn.Execute("Proc_Job_Begin", dynamicParameters, null, 120, System.Data.CommandType.StoredProcedure);
            }
        }

    }
}
