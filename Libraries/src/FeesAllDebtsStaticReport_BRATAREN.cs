//全部欠费回收率统计
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Transactions;
using System.Web.UI;
using System.Web.UI.WebControls;
using Newtonsoft.Json.Linq;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using BusinessRule;
using ELBELIA.Model;
using ELBELIA.BLL;
using ELBELIA.DBUtility;
using NPOI;
using TWTools;
using NPOI.XSSF.UserModel;
using KernelDev;
using System.Data.SqlClient;
using Dapper;
using DapperExtensions;

namespace Libraries
{
    /// <summary>
    /// Serves a debt-recovery-rate report by dispatching each request on its op type to one of four
    /// handlers. LoadData pages through a precomputed report table, filtered by user, view type,
    /// organ and community. StartTask saves the request's parameters to Tb_Sys_LineUpParameter,
    /// then inserts or resets one Tb_Task row whose SqlEx holds an encoded Proc_Job_Begin call.
    /// TakeProgress polls that row and calls Proc_Job_End once Curr reaches 100, and
    /// LoadLineUpParameter returns the saved parameters. StartTask and TakeProgress find the task
    /// row by user code and task name, and StartTask and LoadLineUpParameter find the saved
    /// parameters by user, community, organ and function name.
    /// </summary>
    public class FeesAllDebtsStaticReport_BRATAREN:PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            //此情况必须在case中写出
            string OutRes = "";//存返回处理结果

            EasyUiTree EasyTreeObj = new EasyUiTree();
            DataSet Ds = new DataSet();
            //业务参数
            DataRow Row;
            // The first row is read before dispatch, so a table with no rows fails here for every
            // op type; each handler reads its inputs from this same first row.
            Row = Data.Rows[0];

            StringBuilder strSql = new StringBuilder();

            // An unrecognised op type matches no case, so OutRes stays empty and the caller gets
            // an empty string rather than an error.
            switch (OpType)
            {
                case "LoadData":
                    {
                        OutRes = LoadData(Data);
                        break;
                    }
                case "StartTask":
                    {
                        OutRes = StartTask(Data);
                        break;
                    }
                case "TakeProgress":
                    {
                        OutRes = TakeProgress(Data);
                        break;
                    }
                case "LoadLineUpParameter":
                    {
                        OutRes = LoadLineUpParameter(Data);
                        break;
                    }
            }

            //返回值
            return OutRes;
        }


        #region 加载数据

        /// <summary>
        /// 加载业报表数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            BasePage Bp = new BasePage();
            DataRow Dr = Data.Rows[0];//用户用控件数据形成的临时表

            int pageCount;
            int recordCount;

            // The filter always restricts rows to the logged-in user's code; organ code "01" and
            // the community ID then decide how the view type is chosen.
            string WhereString = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  ";//授权用户码控制条件
            if (Bp.LoginOrganCode != "01")
            {
                // Outside organ "01", a positive community ID forces the 'Comm' view; otherwise
                // the requested ViewType is used with quotes doubled and is narrowed to the user's
                // organ.
                if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
                {
                    WhereString = WhereString + " and ViewType = 'Comm'  ";
                }
                else
                {
                    WhereString = WhereString + " and ViewType = '" + Dr["ViewType"].ToString().Replace("'", "''") + "' " + "and OrganCode='" + Bp.LoginOrganCode + "'  ";//视图控制
                }
            }
            else
            {
                // Organ "01" uses the requested view type with no organ restriction.
                WhereString = WhereString + " and ViewType = '" + Dr["ViewType"].ToString().Replace("'", "''") + "'  ";//视图控制
            }

            // Any nonzero community ID also narrows the filter to that community, including a
            // negative one, which did not force the 'Comm' view above.
            if (AppGlobal.StrToInt(Bp.LoginCommID) != 0)
            {
                WhereString = WhereString + " and CommID  = '" + Bp.LoginCommID + "' ";
            }

            // The finished where clause is also kept on the page object as LoginExcelSQL.
            Bp.LoginExcelSQL = WhereString;

            // The request's page and rows columns give the page number and page size; rows are
            // sorted on SortID, with IID passed as the key column.
            DataSet Out = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount,
                out recordCount,
                WhereString.ToString(),
                Convert.ToInt32(Dr["page"]),
                Convert.ToInt32(Dr["rows"].ToString()),
                "SortID", 0,
                "Tb_HSPR_FeesAllDebtsStaticReport_Test1"
                , "IID");

            // The page is returned as EasyUI grid JSON.
            string jsonString = JSONHelper.ToEasyUiGrid(Out);

            return jsonString;
        }
        #endregion

        #region 添加任务
        /// <summary>
        /// 告诉进度条
        /// </summary>
        /// <param name="Data">传进来的参数</param>
        /// <returns></returns>
        public string TakeProgress(DataTable Data)
        {
            //内部处理参数
            DataRow Dr = Data.Rows[0];
            // Only UserCode and TaskName on this object are used, to find the task row; its new Id
            // and StartDate are never stored.
            ELBELIA.Model.Task.Tb_Task TaskObj = new ELBELIA.Model.Task.Tb_Task()
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "全部欠费回收率统计"//此为数据库中的区分参数
            };

            // The user code and task name are the same key StartTask uses, so this finds the row
            // that StartTask inserted or reset.
            DataTable Dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + TaskObj.UserCode.ToString() + "' AND TaskName='" + TaskObj.TaskName.ToString() + "'").Tables[0];
            if (Dt.Rows.Count > 0)
            {
                // StartTask sets Amount to 100 and Curr to 0, so Curr equal to 100 means the job
                // has finished; Proc_Job_End is then called with the job name built from the user
                // code plus a suffix, using a 120-second timeout.
                if (AppGlobal.StrToInt(Dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        string JobName = Bp.LoginUserCode + "_全部欠费回收率统计";
                        var ps = new DynamicParameters();
                        ps.Add("@UserCode", Bp.LoginUserCode);
                        ps.Add("@JobName", JobName);
                        conn.Execute("Proc_Job_End", ps, null, 120, CommandType.StoredProcedure);
                    }
                }
            }

            // The task row is returned whether or not it has finished, so the caller can read Curr
            // and MessageInfo to show progress.
            return JSONHelper.FromDataTable(Dt);
        }

        /// <summary>
        /// 启用任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string StartTask(DataTable Data)
        {
            //内部处理参数
            BasePage Bp = new BasePage();
            DataRow Dr = Data.Rows[0];
            // Amount 100 and Curr 0 set the progress scale that TakeProgress checks, and SqlEx
            // stores the encoded statement built by ExecuteStatStr.
            ELBELIA.Model.Task.Tb_Task TaskObj = new ELBELIA.Model.Task.Tb_Task()
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "全部欠费回收率统计",
                MessageInfo = "请稍后,正在进入报表统计通道...",
                SqlEx = ExecuteStatStr(Data),
                Amount = 100,
                Curr = 0
            };

            //清除上次计算残留的任务参数
            new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).ExecuteSql
                ("delete Tb_Sys_LineUpParameter where UserCode='" + Bp.LoginUserCode + "' and CommID=" + Bp.LoginCommID
                + " and OgrinCode='" + Bp.LoginOrganCode + "' and FunctionName='FeesAllDebtsStaticReport_BRATAREN' ");

            // The old parameter rows are deleted first, so each request column is saved once as a
            // KeyName/ValueStr pair; columns named METHOD, CLASS or COMMAND in any letter case are
            // skipped.
            for (int i = 0; i < Data.Columns.Count; i++)
            {
                if (Data.Columns[i].ColumnName.ToUpper() == "METHOD" ||
                    Data.Columns[i].ColumnName.ToUpper() == "CLASS" ||
                    Data.Columns[i].ColumnName.ToUpper() == "COMMAND")
                {

                }
                else
                {
                    string InsertStr = " insert into Tb_Sys_LineUpParameter(IID,OgrinCode,CommID,FunctionName,UserCode,KeyName,ValueStr) ";
                    InsertStr += " values(newid(),'" + Bp.LoginOrganCode + "'," + Bp.LoginCommID + ",'FeesAllDebtsStaticReport_BRATAREN'";
                    // Column names and first-row values have their quotes doubled, while CommID
                    // goes in unquoted, so it has to be numeric text.
                    InsertStr += " ,'" + Bp.LoginUserCode + "','" + Data.Columns[i].ColumnName.Replace("'", "''") + "','" + Data.Rows[0][i].ToString().Replace("'", "''") + "')";

                    new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).ExecuteSql(InsertStr);
                }
            }

            // When the organ matches the bloc code the task uses pipe 2, and otherwise pipe 1; the
            // reused row below gets the same choice.
            if (Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
            {
                TaskObj.PipeCode = 2;//内网分部 - 通道2
            }
            else
            {
                TaskObj.PipeCode = 1;//内网数据中心 - 通道1
            }

            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                string Result = "true";
                // Each user and task name keeps one row: it is inserted when absent, and otherwise
                // reloaded by its Id and reset.
                DataTable TaskDt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + TaskObj.UserCode.ToString() + "' AND TaskName='" + TaskObj.TaskName.ToString() + "'").Tables[0];
                if (TaskDt.Rows.Count <= 0)
                {
                    conn.Insert<ELBELIA.Model.Task.Tb_Task>(TaskObj);
                    Result = "true";
                }
                else
                {
                    string Sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                    var TaskObj2 = conn.Query<ELBELIA.Model.Task.Tb_Task>(Sql,
                        new { Id = TaskDt.Rows[0]["Id"].ToString() }).SingleOrDefault();

                    if (TaskObj2 != null)
                    {
                        // Resetting progress, the completion and delete flags and the start date,
                        // and rebuilding SqlEx from this request, lets the existing row run again
                        // with new parameters; TaskObj's values are not used in this branch.
                        TaskObj2.Curr = 0;
                        TaskObj2.IsComplete = 0;
                        TaskObj2.SqlEx = ExecuteStatStr(Data);
                        TaskObj2.StartDate = DateTime.Now;
                        TaskObj2.IsDelete = 0;
                        if (Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
                        {
                            TaskObj2.PipeCode = 2;//内网分部 - 通道2
                        }
                        else
                        {
                            TaskObj2.PipeCode = 1;//内网数据中心 - 通道1
                        }
                        TaskObj2.MessageInfo = "请稍后,正在进入报表统计通道...";
                        conn.Update<ELBELIA.Model.Task.Tb_Task>(TaskObj2);
                        Result = "true";
                    }
                }

                // Result is "true" on every path, including when the reload finds no row, so
                // failures reach the caller only as exceptions.
                return Result;
            }
        }


        /// <summary>
        /// 执行统计
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {
            DataRow Dr = Data.Rows[0];
            DateTime StartDate = AppGlobal.StrToDate(Dr["StartDate"].ToString());
            DateTime PaymentsDate = AppGlobal.StrToDate(Dr["PaymentsDate"].ToString());

            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                var ps = new DynamicParameters();

                string DbServerControl = ELBELIA.DBUtility.PubConstant.GetDbServerName("Rts");
                // The procedure is called on the server name returned for "Rts", and each request
                // value has its quotes doubled.
                string ProcExecuteSql = "exec " + DbServerControl + ".dbo.Proc_HSPR_FeesAllDebtsStaticReport_Brataren_Static_New " +
                                    "@CommIDs='" + Dr["CommIDs"].ToString().Replace("'", "''") + "'," +
                                    "@UserCode='" + Bp.LoginUserCode.ToString() + "'," +
                                    "@StartDate='" + Dr["StartDate"].ToString().Replace("'", "''") + "'," +
                                    "@PaymentsDate='" + Dr["PaymentsDate"].ToString().Replace("'", "''") + "'," +
                                    "@CostIDs='" + Dr["CostIDs"].ToString().Replace("'", "''") + "'";

                ps = new DynamicParameters();
                ps.Add("@UserCode", Bp.LoginUserCode);
                ps.Add("@ReportName", "全部欠费回收率统计");
                ps.Add("@ExecuteSQL", ProcExecuteSql);
                // Proc_Job_Begin runs here directly, with the plain statement passed as a
                // parameter.
                conn.Execute("Proc_Job_Begin", ps, null, 120, CommandType.StoredProcedure);
            }
        }
        /// <summary>
        /// 执行统计(string)
        /// </summary>
        /// <param name="Data"></param>
        private string ExecuteStatStr(DataTable Data)
        {
            string ExecuteSqlEx = "";
            DataRow Dr = Data.Rows[0];
            DateTime StartDate = AppGlobal.StrToDate(Dr["StartDate"].ToString());
            DateTime PaymentsDate = AppGlobal.StrToDate(Dr["PaymentsDate"].ToString());

            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                var ps = new DynamicParameters();

                string DbServerControl = ELBELIA.DBUtility.PubConstant.GetDbServerName("Rts");
                // The statement built here is the same as in ExecuteStat.
                string ProcExecuteSql = "exec " + DbServerControl + ".dbo.Proc_HSPR_FeesAllDebtsStaticReport_Brataren_Static_New " +
                                    "@CommIDs='" + Dr["CommIDs"].ToString().Replace("'", "''") + "'," +
                                    "@UserCode='" + Bp.LoginUserCode.ToString() + "'," +
                                    "@StartDate='" + Dr["StartDate"].ToString().Replace("'", "''") + "'," +
                                    "@PaymentsDate='" + Dr["PaymentsDate"].ToString().Replace("'", "''") + "'," +
                                    "@CostIDs='" + Dr["CostIDs"].ToString().Replace("'", "''") + "'";
                // The statement is nested inside the quoted @ExecuteSQL literal below, so each
                // quote becomes the token instead of being doubled.
                string EncodedSql = ProcExecuteSql.Replace("'", "*9*");
                // If an input already contains the token, decoding would turn it into a quote and
                // the two strings would differ; for example, CostIDs "a*9*b" decodes to "a'b", so
                // an exception is thrown instead of passing on a changed statement.
                if (EncodedSql.Replace("*9*", "'") != ProcExecuteSql)
                {
                    throw new ArgumentException("统计参数包含无法传递的字符");
                }
                ProcExecuteSql = EncodedSql;

                // This text is only built here and not run; StartTask stores it as the task's
                // SqlEx.
                ExecuteSqlEx = " exec Proc_Job_Begin @UserCode='" + Bp.LoginUserCode + "',@ReportName='全部欠费回收率统计',@ExecuteSQL='" + ProcExecuteSql + "' ";
            }

            return ExecuteSqlEx;
        }
        #endregion


        #region 最近一次任务信息
        /// <summary>
        /// 最近一次任务信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadLineUpParameter(DataTable Data)
        {
            DataRow Dr = Data.Rows[0];

            // This reads back the pairs StartTask saved, using the same user, community, organ and
            // function-name key, so the last request's values can be restored.
            DataTable Dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("select KeyName,ValueStr from Tb_Sys_LineUpParameter where UserCode='" + Bp.LoginUserCode + "' and CommID=" + Bp.LoginCommID + " and OgrinCode='" + Bp.LoginOrganCode + "' and FunctionName='FeesAllDebtsStaticReport_BRATAREN' ").Tables[0];

            return JSONHelper.FromDataTable(Dt);
        }
        #endregion
    }
}
