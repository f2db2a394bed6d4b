/*
 * Runs a finance statement report as a background job and serves its results. Operate sends an
 * operation name to one of four handlers and returns that handler's string result. StartTask saves
 * the submitted filter values in Tb_Sys_LineUpParameter. It then creates or resets this user's
 * Tb_Task row, whose SqlEx holds a Proc_Job_Begin statement built by ExecuteStatStr. TakeProgress
 * reads that row back and calls Proc_Job_End once Curr reaches 100. LoadData pages the user's rows
 * of Tb_HSPR_FinanceStatementReport from the report database, and LoadLineUpParameter returns the
 * saved filter values.
 */
namespace Libraries
{
    using Dapper;
    using DapperExtensions;
    using ELBELIA.DBUtility;
    using ELBELIA.Model.Task;
    using System;
    using System.Data;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Web;
    using System.Web.Services;

    /// <summary>
    /// 财务结算报表
    /// </summary>
    public class FinanceStatementReport : PubInfo
    {
        /// <summary>
        /// Used as the Tb_Task.TaskName lookup key and to resolve the report database through
        /// DBReport.GetReportDBName. Changing it means StartTask and TakeProgress no longer find
        /// task rows stored under the old name.
        /// </summary>
        private const string ReportName = "财务结算报表";
        /// <summary>
        /// An unknown OpType falls through the switch and returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string OperateResult = "";

            EasyUiTree eTree = new EasyUiTree();
            DataSet ds = new DataSet();
            // Data.Rows[0] is read before dispatch, so an empty table throws for every OpType,
            // including unknown ones.
            DataRow dr = Data.Rows[0];
            StringBuilder strTemp = new StringBuilder();

            switch (OpType)
            {
                case "LoadData":
                    OperateResult = this.LoadData(Data);
                    break;
                case "StartTask":
                    OperateResult = this.StartTask(Data);
                    break;
                case "TakeProgress":
                    OperateResult = this.TakeProgress(Data);
                    break;
                case "LoadLineUpParameter":
                    OperateResult = this.LoadLineUpParameter(Data);
                    break;
            }




            return OperateResult;
        }


        /// <summary>
        /// 加载表格数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>

        private string LoadData(DataTable Data)
        {

            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            // The only filter is the login user's code, so each user sees only their own report
            // rows.
            string sql = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  ";
            // The same WHERE fragment is stored on the page object in Bp.LoginExcelSQL, so the
            // filter is still available after this call.
            Bp.LoginExcelSQL = sql.ToString();
            DBReport dbr = new DBReport();

            // Page number and page size come from the page and rows columns of the first row. Rows
            // are sorted on SortID with order flag 0 and keyed by ID. The table is qualified as
            // <report db>..Tb_HSPR_FinanceStatementReport.
            DataSet dsTemp = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, sql.ToString(), Convert.ToInt32(dr["page"]),
                     Convert.ToInt32(dr["rows"].ToString()), "SortID", 0, dbr.GetReportDBName(ReportName) + "..Tb_HSPR_FinanceStatementReport", "ID");

           
            return JSONHelper.ToEasyUiGrid(dsTemp);
        }
        /// <summary>
        /// 创建SQLRP比例进度条
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            // Only UserCode and TaskName matter here: together they identify this user's task row.
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = ReportName;
            DataTable dtt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            if (dtt.Rows.Count > 0)
            {
                // StartTask sets Amount to 100 and Curr to 0, so Curr works as a percentage. At
                // 100 the job is ended through Proc_Job_End with a 120-second command timeout, on
                // every poll that still reads 100.
                if (AppGlobal.StrToInt(dtt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection connt = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        // The job name is the login user code followed by "_财务结算报表". It is passed
                        // to Proc_Job_End together with the user code.
                        string JobName = Bp.LoginUserCode + "_财务结算报表";
                        DynamicParameters parameterst = new DynamicParameters();
                        parameterst.Add("@UserCode", Bp.LoginUserCode);
                        parameterst.Add("@JobName", JobName);
                        int rest = connt.Execute("Proc_Job_End", parameterst, null, 120, CommandType.StoredProcedure);
                    }
                }
            }

            // Returns the task row as read before Proc_Job_End ran, so the client still sees Curr
            // 100. If no task exists, an empty table is returned.
            return JSONHelper.FromDataTable(dtt);
        }

        /// <summary>
        /// 开始进度条任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            // This local BasePage hides the inherited Bp inside StartTask. ExecuteStatStr and the
            // other handlers still use the inherited Bp.
            BasePage Bp = new BasePage();
            DataRow dr = Data.Rows[0];
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = ReportName;
            model.MessageInfo = "请稍后,正在进入报表统计通道...";
            // SqlEx stores the Proc_Job_Begin statement text, not report results. It is rebuilt
            // from the same Data when an existing row is reused below.
            model.SqlEx = ExecuteStatStr(Data);
            model.Amount = 100;
            model.Curr = 0;
            // Earlier saved parameters for this user, community, organisation and function name
            // are deleted first. As a result, only the latest submitted values are left for
            // LoadLineUpParameter.
            new DbHelperSQLP(Bp.LoginSQLRpConnStr).ExecuteSql("DELETE Tb_Sys_LineUpParameter WHERE UserCode='" + Bp.LoginUserCode + "' AND CommID=" + Bp.LoginCommID + " AND OgrinCode='" + Bp.LoginOrganCode + "' and FunctionName='FinanceStatementReport' ");
            for (int i = 0; i < Data.Columns.Count; i++)
            {
                // Columns named METHOD, CLASS or COMMAND, in any letter case, are not saved as
                // parameters.
                if (Data.Columns[i].ColumnName.ToUpper() == "METHOD" || Data.Columns[i].ColumnName.ToUpper() == "CLASS" || Data.Columns[i].ColumnName.ToUpper() == "COMMAND")
                {
                    continue;
                }
                else
                {
                    string sql = " INSERT INTO Tb_Sys_LineUpParameter(IID,OgrinCode,CommID,FunctionName,UserCode,KeyName,ValueStr) ";
                    sql += " VALUES(newid(),'" + Bp.LoginOrganCode + "'," + Bp.LoginCommID + ",'FinanceStatementReport'";
                    // Each other column becomes one KeyName/ValueStr row, taken from the first
                    // data row. Single quotes are doubled, so a value a'b is stored through the
                    // literal 'a''b'.
                    sql += " ,'" + Bp.LoginUserCode + "','" + Data.Columns[i].ColumnName.Replace("'", "''") + "','" + Data.Rows[0][i].ToString().Replace("'", "''") + "')";
                    new DbHelperSQLP(Bp.LoginSQLRpConnStr).ExecuteSql(sql);
                }

            }
            // PipeCode is 2 when the login organisation equals TypeRule.GardaLio.BlocCode and 1
            // otherwise. The same choice is repeated for an existing task below.
            if (Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
            {
                model.PipeCode = 2;

            }
            else
            {
                model.PipeCode = 1;

            }

            IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLRpConnStr);
            string rtnvalue = "true";
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            // First run for this user and report: the new model is inserted with a fresh Guid Id.
            if (dt.Rows.Count <= 0)
            {
                conn.Insert(model);
                rtnvalue = "true";
            }
            else
            {
                // Otherwise the first matching row is reloaded by Id and reset for a new run.
                // Curr, IsComplete and IsDelete go to 0, StartDate to now, and SqlEx is rebuilt
                // from the new filters.
                string sqltemp = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task tmp = conn.Query<Tb_Task>(sqltemp, new
                {
                    Id = dt.Rows[0]["Id"].ToString()
                }, buffered: true).SingleOrDefault();
                // If the row was removed between the two reads, SingleOrDefault returns null and
                // this assignment throws.
                tmp.Curr = 0;
                tmp.IsComplete = 0;
                tmp.SqlEx = ExecuteStatStr(Data);
                tmp.StartDate = DateTime.Now;
                tmp.IsDelete = 0;
                if (Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
                {
                    tmp.PipeCode = 2;

                }
                else
                {
                    tmp.PipeCode = 1;

                }
                tmp.MessageInfo = "请稍后,正在进入报表统计通道...";
                conn.Update(tmp);
            }
            // Always "true"; any failure reaches the caller as an exception rather than as a
            // different return value.
            return rtnvalue;

        }

        private string ExecuteStatStr(DataTable Data)
        {
            string methodsql = "";

            DataRow dr = Data.Rows[0];
            using (System.Data.IDbConnection connByd = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLRpConnStr))
            {
                DynamicParameters parameter = new DynamicParameters();
                DBReport dbr = new DBReport();
                // The inner call passes the user code, the fee date range, community IDs and cost
                // IDs, each through QuoteLiteral. The procedure is resolved in the database
                // returned by GetReportDBName.
                string Sql2 = "EXEC " + dbr.GetReportDBName(ReportName) + ".dbo.Proc_StatisReport_FinanceStatement_Enter @UserCode = '" + QuoteLiteral(Bp.LoginUserCode) + "',@FeesBeginDate = '" + QuoteLiteral(dr["FeesBeginDate"].ToString()) + "',@FeesEndDate = '" + QuoteLiteral(dr["FeesEndDate"].ToString()) + "',@CommIDs = '" + QuoteLiteral(dr["CommIDs"].ToString()) + "',@CostIDs = '" + QuoteLiteral(dr["CostIDs"].ToString()) + "'";
                // BaseFun.ToJobSql rewrites the inner statement before it is placed inside the
                // outer @ExecuteSQL literal.
                Sql2 = BaseFun.ToJobSql(Sql2);
                 methodsql = " EXEC Proc_Job_Begin @UserCode='"+ Bp.LoginUserCode+"',@ReportName='财务结算报表',@ExecuteSQL='"+Sql2+"' ";
            }

            return methodsql;

        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its T-SQL string literal, and turns null
        /// into an empty string. For example, a'b becomes a''b.
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// 加载参数数据项
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadLineUpParameter(DataTable Data)
        {
            // Reads back the KeyName/ValueStr pairs that StartTask saved under the same user,
            // community, organisation and function name.
            string sqlstr = "select KeyName,ValueStr from Tb_Sys_LineUpParameter where UserCode='" + Bp.LoginUserCode + "' and CommID="+Bp.LoginCommID+" and OgrinCode='"+Bp.LoginOrganCode+"' and FunctionName='FinanceStatementReport' ";
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(sqlstr).Tables[0];
            // The result is empty when StartTask has not yet run for this key.
            return JSONHelper.FromDataTable(dt);
        }
    }
}
