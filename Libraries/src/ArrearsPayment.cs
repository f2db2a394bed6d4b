/*
 * Runs a per-user arrears-payment statistics report as a queued background job. StartTask saves
 * the request's columns as keyed parameters. It then creates or resets one Tb_Task row for the
 * login user and this report, storing in SqlEx a Proc_Job_Begin command that wraps the statistics
 * procedure call. TakeProgress reads that row back and calls Proc_Job_End once Curr reaches 100.
 * LoadData pages the user's result rows, and LoadLineUpParameter returns the saved parameters.
 * Each method reads its inputs from the first row of Data.
 */
using System.Data;
using ELBELIA.DBUtility;
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using Dapper;
using DapperExtensions;

namespace Libraries
{
    public class ArrearsPayment : PubInfo
    {

        /// <summary>
        /// Routes OpType to a handler and returns that handler's text. An unrecognised OpType
        /// returns an empty string. Data must hold at least one row, because Rows[0] is read before
        /// the switch.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree Tree = new EasyUiTree();
            DataSet DataObj = new DataSet();
            DataRow Dr = Data.Rows[0];

            StringBuilder strSql = new StringBuilder();

            switch (OpType)
            {
               
                case "LoadData"://加载
                    result = LoadData(Data);
                    break;
                case "StartTask"://加载
                    result = StartTask(Data);
                    break;
                case "TakeProgress"://取进度
                    result = TakeProgress(Data);
                    break;
                case "LoadLineUpParameter"://取排队参数
                    result = LoadLineUpParameter(Data);
                    break;

            }
            return result;
        }


        //获取数据
        private string LoadData(DataTable Data)
        {
            int RecordCount = 0; int PageCount = 0;
            //取得页码buttons变量
            DataRow Dr = Data.Rows[0];
            // Restricts the grid to rows whose UserCode is the login user, so each user sees only
            // the results of their own run.
            string TmpSQlWhere = " AND UserCode='"
           + Bp.LoginUserCode.ToString()
           + "'";
            // The request row must carry page and rows values that convert to integers, or
            // Convert.ToInt32 throws. Results come from Tb_StatisReport_ArrearagePayment with key
            // column Id.
            DataSet DataObj = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out PageCount, out RecordCount, TmpSQlWhere.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "Sort", 0, "Tb_StatisReport_ArrearagePayment", "Id");
            return JSONHelper.ToEasyUiGrid(DataObj);
        }

        //进度
        private string TakeProgress(DataTable Data)
        {
            DataRow r = Data.Rows[0];

            // Only UserCode and TaskName feed the lookup below. TaskName must equal the name
            // StartTask writes, or the task row is not found.
            ELBELIA.Model.Task.Tb_Task TmpModel1 = new ELBELIA.Model.Task.Tb_Task();
            TmpModel1.Id = System.Guid.NewGuid().ToString();
            TmpModel1.UserCode = Bp.LoginUserCode.ToString();
            TmpModel1.StartDate = DateTime.Now;
            TmpModel1.TaskName = "物业服务费往年欠费回款情况表";

            DataTable Dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='"
             + TmpModel1.UserCode.ToString()
             + "' AND TaskName='"
             + TmpModel1.TaskName.ToString()
             + "'").Tables[0];
            // With no task row the result is an empty JSON table and no job call is made.
            if (Dt.Rows.Count > 0)
            {
                // Curr is read as text and converted. 100 matches the Amount that StartTask sets,
                // so this branch runs when the run reports full progress.
                if (AppGlobal.StrToInt(Dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection cn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        // The job name joins the login user code, an underscore and the report
                        // name.
                        string ln_Jobname = Bp.LoginUserCode + "_物业服务费往年欠费回款情况表";

                        DynamicParameters parasp1 = new DynamicParameters();
                        parasp1.Add("@UserCode", Bp.LoginUserCode);
                        parasp1.Add("@JobName", ln_Jobname);
                        cn.Execute("Proc_Job_End", parasp1, commandTimeout: 120, commandType: CommandType.StoredProcedure);

                    }
                }
            }

            // Returns the row read before Proc_Job_End ran, so the caller sees progress as it was
            // at that read.
            return Libraries.JSONHelper.FromDataTable(Dt);
        }

        //开始任务     
        private string StartTask(DataTable Data)
        {
            // Login values here come from a new BasePage instance, while the other handlers read
            // them through Bp.
            BasePage BasePageObj = new BasePage();
            DataRow r = Data.Rows[0];

            ELBELIA.Model.Task.Tb_Task TmpModel1 = new ELBELIA.Model.Task.Tb_Task();
            TmpModel1.Id = System.Guid.NewGuid().ToString();
            TmpModel1.UserCode = BasePageObj.LoginUserCode.ToString();
            TmpModel1.StartDate = DateTime.Now;
            TmpModel1.TaskName = "物业服务费往年欠费回款情况表";
            TmpModel1.MessageInfo = "请稍后,正在进入报表统计通道...";
            // SqlEx receives the full Proc_Job_Begin command text built by ExecuteStatStr, not the
            // bare statistics call.
            TmpModel1.SqlEx = ExecuteStatStr(Data);
            TmpModel1.Amount = 100;
            TmpModel1.Curr = 0;
            // Clears this user's saved parameters for the same community, organ code and function
            // name, so each start replaces the stored set rather than adding to it.
            new ELBELIA.DBUtility.DbHelperSQLP(BasePageObj.LoginSQLRpConnStr).ExecuteSql("delete Tb_Sys_LineUpParameter where UserCode='" + BasePageObj.LoginUserCode + "' and CommID=" + BasePageObj.LoginCommID
                 + " and OgrinCode='" + BasePageObj.LoginOrganCode + "' and FunctionName='ArrearsPayment_Parameter' ");
            // Every column except Method, class and Command (compared case-insensitively) becomes
            // one KeyName/ValueStr row, with the value taken from the first data row. For example,
            // columns Method, CommIDs and ChargeYear give two inserts.
            for (int c = 0; c < Data.Columns.Count; c++)
            {
                if (Data.Columns[c].ColumnName.ToUpper() == ("Method").ToUpper() || Data.Columns[c].ColumnName.ToUpper() == ("class").ToUpper() ||
                    Data.Columns[c].ColumnName.ToUpper() == ("Command").ToUpper())
                {
                    continue;
                }
                string strsql = " insert into Tb_Sys_LineUpParameter(IID,OgrinCode,CommID,FunctionName,UserCode,KeyName,ValueStr) ";
                strsql = strsql + " values(newid(),@OgrinCode,@CommID,'ArrearsPayment_Parameter'";
                strsql = strsql + " ,@UserCode,@KeyName,@ValueStr)";
                // A new connection is opened for each column's insert. The values go in as Dapper
                // parameters.
                using (IDbConnection ParamCn = new SqlConnection(BasePageObj.LoginSQLRpConnStr))
                {
                    ParamCn.Execute(strsql, new
                    {
                        OgrinCode = BasePageObj.LoginOrganCode,
                        CommID = BasePageObj.LoginCommID,
                        UserCode = BasePageObj.LoginUserCode,
                        KeyName = Data.Columns[c].ColumnName,
                        ValueStr = Data.Rows[0][c].ToString()
                    });
                }
            }
            // PipeCode is 2 when the login organ code equals TypeRule.GardaLio.BlocCode, and 1
            // otherwise.
            if (BasePageObj.LoginOrganCode == TypeRule.GardaLio.BlocCode)
            {
                TmpModel1.PipeCode = 2;
            }
            else
            {
                TmpModel1.PipeCode = 1;
            }
            IDbConnection Cn = new SqlConnection(BasePageObj.LoginSQLRpConnStr);
            string ln_Out = "true";

            DataTable Dt = new ELBELIA.DBUtility.DbHelperSQLP(BasePageObj.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='"
             + TmpModel1.UserCode.ToString()
             + "' AND TaskName='"
             + TmpModel1.TaskName.ToString()
             + "'").Tables[0];
            // When no task row exists for this user and report, the new model is inserted with its
            // fresh Guid Id and Curr 0.
            if (!(Dt.Rows.Count > 0))
            {
                Cn.Insert(TmpModel1);
                ln_Out = "true";
            }
            else
            {
                string Sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // Reloads the full entity by the Id of the first matching row, so Update writes
                // back every mapped column.
                ELBELIA.Model.Task.Tb_Task Model = Cn.Query<ELBELIA.Model.Task.Tb_Task>(Sql, new { Id = Dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
               
                
                    // Resets progress, completion, delete flag, command text, start time, pipe and
                    // message, so an earlier run's row looks like a new request.
                    Model.Curr = 0;
                    Model.IsComplete = 0;
                    Model.SqlEx = ExecuteStatStr(Data);
                    Model.StartDate = DateTime.Now;
                    Model.IsDelete = 0;
                    if (BasePageObj.LoginOrganCode == TypeRule.GardaLio.BlocCode)
                    {
                        Model.PipeCode = 2;
                    }
                    else
                    {
                        Model.PipeCode = 1;
                    }
                    Model.MessageInfo = "请稍后,正在进入报表统计通道...";
                    Cn.Update(Model);
                
            }


            // Returns "true" on every path that finishes without an exception.
            return ln_Out;
        }

        /// <summary>
        /// 执行统计函数
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {
            DataRow r = Data.Rows[0];
            using (IDbConnection cn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                DynamicParameters parasp1 = new DynamicParameters();
                
                // The statistics procedure is named through the server or database name that
                // GetDbServerName returns for "Rts".
                string ln_ExecuteRts = ELBELIA.DBUtility.PubConstant.GetDbServerName("Rts");
                // Each value passes through SqlText, which doubles single quotes so a value such
                // as O'Neil stays inside its literal as O''Neil.
                string ln_ExecuteSQL = "exec " + ln_ExecuteRts + ".dbo.Proc_StatisReport_ArrearsPayment_Exec @CommIDs='" + SqlText(r["CommIDs"]) + "',@UserCode='" + SqlText(Bp.LoginUserCode) + "',@SearchMethod='" + SqlText(r["SearchMethod"]) + "',@ChargeYear='" + SqlText(r["ChargeYear"]) + "',@CostIDs='" + SqlText(r["CostIDs"]) + "',@SearchType='" + SqlText(r["SearchType"]) + "',@CommNames='" + SqlText(r["CommNames"]) + "'";

                parasp1 = new DynamicParameters();
                parasp1.Add("@UserCode", Bp.LoginUserCode);
                parasp1.Add("@ReportName", "物业服务费往年欠费回款情况表");
                parasp1.Add("@ExecuteSQL", ln_ExecuteSQL);
                // The statistics call is sent as the @ExecuteSQL parameter of Proc_Job_Begin, so
                // this text is not quoted a second time.
                cn.Execute("Proc_Job_Begin", parasp1, commandTimeout: 120, commandType: CommandType.StoredProcedure);

            }
        }
        private string ExecuteStatStr(DataTable Data)
        {
            //'物业服务费往年欠费回款情况表'
            string ln_OutStr = "";

            DataRow r = Data.Rows[0];

            string ln_ExecuteRts = ELBELIA.DBUtility.PubConstant.GetDbServerName("Rts");
            string ln_ExecuteSQL = "exec " + ln_ExecuteRts + ".dbo.Proc_StatisReport_ArrearsPayment_Exec @CommIDs='" + SqlText(r["CommIDs"]) + "',@UserCode='" + SqlText(Bp.LoginUserCode) + "',@SearchMethod='" + SqlText(r["SearchMethod"]) + "',@ChargeYear='" + SqlText(r["ChargeYear"]) + "',@CostIDs='" + SqlText(r["CostIDs"]) + "',@SearchType='" + SqlText(r["SearchType"]) + "',@CommNames='" + SqlText(r["CommNames"]) + "'";
            ln_ExecuteSQL = BaseFun.ToJobSql(ln_ExecuteSQL);
            // The literal report name here matches TaskName and the job name used by TakeProgress.
            ln_OutStr = " exec Proc_Job_Begin @UserCode='" + SqlText(Bp.LoginUserCode) + "',@ReportName='物业服务费往年欠费回款情况表',@ExecuteSQL='" + ln_ExecuteSQL + "' ";
            return ln_OutStr;
        }

        /// <summary>
        /// Doubles every single quote in the value's text. Convert.ToString turns null or DBNull
        /// into an empty string, so missing columns become empty literals.
        /// </summary>
        private static string SqlText(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        //加载排队参数
        private string LoadLineUpParameter(DataTable Data)
        {
            // Uses the same user, community, organ and function filter that StartTask deletes and
            // inserts by, and returns the KeyName/ValueStr pairs as JSON.
            DataTable Dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(
                "select KeyName,ValueStr from Tb_Sys_LineUpParameter where UserCode='" + Bp.LoginUserCode +
                "' and CommID=" + Bp.LoginCommID + " and OgrinCode='" + Bp.LoginOrganCode +
                "' and FunctionName='ArrearsPayment_Parameter' ").Tables[0];
            return Libraries.JSONHelper.FromDataTable(Dt);
        }
    }
}
