/*
 * Runs a report through a stored task row and saved form values instead of starting the job here.
 * StartTask saves the submitted fields in Tb_Sys_LineUpParameter and builds a Proc_Job_Begin
 * statement through ExecuteStatStr. It stores that statement in SqlEx with a PipeCode while
 * creating or resetting the Tb_Task row. TakeProgress returns that row and calls Proc_Job_End
 * whenever its Curr reads 100. LoadData pages the result table in the report database, and
 * LoadLineUpParameter returns the saved fields.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using ELBELIA.Model;
using ELBELIA.DBUtility;
using System.Transactions;
using DapperExtensions;
using Dapper;
using ELBELIA.Model.Task;

namespace Libraries
{
    public class IncomeStatementOfCommunity : PubInfo
    {
        /// <summary>
        /// Used only to look up the report database name through DBReport.GetReportDBName. The
        /// TaskName stored in Tb_Task and the job name use a separate literal.
        /// </summary>
        private const string ReportName = "社区增值服务（N）业务收入报表";
        /// <summary>
        /// Row 0 is read before dispatch, so Data needs at least one row. LoadLineUpParameter is an
        /// extra operation in this class, and any other OpType returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";
            EasyUiTree RetJson = new EasyUiTree();
            DataSet DsComTable = new DataSet();
            DataRow Dr = Data.Rows[0];
            StringBuilder sbMenu = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    Result = LoadData(Data);
                    break;
                case "StartTask":
                    Result = StartTask(Data);
                    break;
                case "TakeProgress":
                    Result = TakeProgress(Data);
                    break;
                case "LoadLineUpParameter":
                    Result = LoadLineUpParameter(Data);
                    break;                
                default:
                    break;
            }

            return Result;
        }

        private string LoadData(DataTable Data)
        {
            int recordCount;
            int pageCount;

            DataRow dr = Data.Rows[0];
            // Only the user clause is applied, and the same fragment is kept in Bp.LoginExcelSQL.
            string strWhere            = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  ";

            Bp.LoginExcelSQL = strWhere;


            // The table is named database..table, where the empty schema part means the default
            // schema. Rows are ordered by CommID then SortID and keyed on IID.
            DataSet dsPage = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, strWhere.ToString(),
Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CommID,SortID", 0,
new DBReport().GetReportDBName(ReportName) + ".." + "Tb_HSPR_CommunityValueAddedServiceFees_BRATAREN"
, "IID");


            return JSONHelper.ToEasyUiGrid(dsPage);
        }

              /// <summary>
        /// 进度条
        /// </summary>
        public string TakeProgress(DataTable Data)
        {

            DataRow dr = Data.Rows[0];
            Tb_Task M = new Tb_Task();
            M.Id = Guid.NewGuid().ToString();
            M.UserCode = Bp.LoginUserCode.ToString();
            M.StartDate = System.DateTime.Now;
            M.TaskName = "社区增值服务(N)业务收入报表";
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + M.UserCode.ToString() + "' AND TaskName='" + M.TaskName.ToString() + "'").Tables[0];

            // Only the first matching row is checked. While its Curr equals 100, each poll calls
            // Proc_Job_End with the job name built as user code + "_" + task name, so the call
            // repeats on every poll after completion.
            if (dt.Rows.Count > 0)
            {
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {

                    //如果达到了100比例则关闭报表任务状
                    using (IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        string sJobName = Bp.LoginUserCode + "_" + "社区增值服务(N)业务收入报表";
                        DynamicParameters p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", sJobName);
                        var rt = conn.Execute("Proc_Job_End", p, null, 120, commandType: CommandType.StoredProcedure);
                    }
                }
            }
            // The JSON reflects the rows as read before Proc_Job_End ran.
            string RetStr = JSONHelper.FromDataTable(dt);
            return RetStr;
        }
        private string StartTask(DataTable Data)
        {
            // Login values here come from a new BasePage instead of Bp.
            BasePage pg = new BasePage();
            DataRow dr = Data.Rows[0];
            Tb_Task M = new Tb_Task();
            M.Id = Guid.NewGuid().ToString();
            M.UserCode = pg.LoginUserCode.ToString();
            M.StartDate = System.DateTime.Now;
            M.TaskName = "社区增值服务(N)业务收入报表";
            M.MessageInfo = "请稍后,正在进入报表统计通道...";
            // SqlEx holds the Proc_Job_Begin statement as text; this method stores it and does not
            // execute it.
            M.SqlEx = ExecuteStatStr(Data);
            M.Amount = 100;
            M.Curr = 0;

            //保存前端参数

            //在入库表前先删除参数表里的数据
            new DbHelperSQLP(pg.LoginSQLRpConnStr).ExecuteSql(
                "DELETE Tb_Sys_LineUpParameter WHERE UserCode='" + pg.LoginUserCode + "' AND CommID=" + pg.LoginCommID + " AND OgrinCode='" + pg.LoginOrganCode + "' and FunctionName='IncomeStatementOfCommunity' "
                );

            //将默认带过来的参数插入参数表

            for (int i = 0; i < Data.Columns.Count; i++)
            {
                // Saved fields for this user, community, organ and function are deleted first.
                // Then each request column except METHOD, CLASS and COMMAND (compared in upper
                // case) is inserted as a KeyName/ValueStr pair taken from row 0, which
                // LoadLineUpParameter reads back.
                if (Data.Columns[i].ColumnName.ToUpper() == "METHOD" || Data.Columns[i].ColumnName.ToUpper() == "CLASS" || Data.Columns[i].ColumnName.ToUpper() == "COMMAND")
                {
                    continue;
                }
                string sqlLineUpParameter = @" INSERT INTO Tb_Sys_LineUpParameter(IID,OgrinCode,CommID,FunctionName,UserCode,KeyName,ValueStr) ";
                sqlLineUpParameter = sqlLineUpParameter + " VALUES(newid(),'" + pg.LoginOrganCode + "'," + pg.LoginCommID + ",'IncomeStatementOfCommunity'";
                // Column names and values have single quotes doubled because they are placed
                // inside SQL string literals.
                sqlLineUpParameter = sqlLineUpParameter + " ,'" + pg.LoginUserCode + "','" + Data.Columns[i].ColumnName.Replace("'", "''") + "','" + Data.Rows[0][i].ToString().Replace("'", "''") + "')";
                new DbHelperSQLP(pg.LoginSQLRpConnStr).ExecuteSql(sqlLineUpParameter);
            }
            // PipeCode is 2 when the login organ equals TypeRule.GardaLio.BlocCode and 1
            // otherwise. The same rule is applied again to a reused row.
            if (pg.LoginOrganCode == TypeRule.GardaLio.BlocCode)
            {
                M.PipeCode = 2;
            }
            else
            {
                M.PipeCode = 1;
            }
            IDbConnection conn = new System.Data.SqlClient.SqlConnection(pg.LoginSQLRpConnStr);
            string RetStr = "true";

            DataTable dt = new DbHelperSQLP(pg.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + M.UserCode.ToString() + "' AND TaskName='" + M.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                string strSql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // A reused row gets a freshly built SqlEx, a new StartDate, IsDelete 0 and a
                // recomputed PipeCode along with the progress reset, so it behaves like a new task
                // while keeping its Id.
                Tb_Task existM = conn.Query<Tb_Task>(strSql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                existM.Curr = 0;
                existM.IsComplete = 0;
                existM.SqlEx = ExecuteStatStr(Data);
                existM.StartDate = System.DateTime.Now;
                existM.IsDelete = 0;
                if (pg.LoginOrganCode == TypeRule.GardaLio.BlocCode)
                {
                    existM.PipeCode = 2;
                }
                else
                {
                    existM.PipeCode = 1;
                }
                existM.MessageInfo = "请稍后,正在进入报表统计通道...";
                //更新任务
                conn.Update(existM);
                RetStr = "true";
            }
            else
            {
                conn.Insert(M);
                RetStr = "true";
            }

            // Returns "true" whenever no exception is raised.
            return RetStr;
        }

        private string ExecuteStatStr(DataTable Data)
        {
            // Builds the statement in two layers. First comes an EXEC of
            // Proc_HSPR_CommunityValueAddedService in the report database, with the request's
            // CommIDs and date range and fixed ResultType, BuildType, SelResult and PropertyType;
            // this is passed through BaseFun.ToJobSql. That text is then placed as the @ExecuteSQL
            // literal of a Proc_Job_Begin call. Row 0 must have CommIDs, StaticStartDate and
            // StaticEndDate columns.
            string strResult = "";
            DataRow dr = Data.Rows[0];

            using (IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLRpConnStr))
            {
                DynamicParameters p = new DynamicParameters();
                string ExecuteSQL = "EXEC " + new DBReport().GetReportDBName(ReportName) + ".dbo.Proc_HSPR_CommunityValueAddedService @UserCode = '" + Bp.LoginUserCode +
    "',@CommIDs = '" + dr["CommIDs"].ToString().Replace("'", "''") +
    "',@StaticStartDate = '" + dr["StaticStartDate"].ToString().Replace("'", "''") +
    "',@StaticEndDate = '" + dr["StaticEndDate"].ToString().Replace("'", "''") +
    "',@ResultType = 0,@BuildType = '',@SelResult = 0,@PropertyType = ''";
                ExecuteSQL = BaseFun.ToJobSql(ExecuteSQL);
                // @ReportName here is the task-name literal, the same one TakeProgress and
                // StartTask use, not the ReportName constant.
                strResult = @" EXEC Proc_Job_Begin @UserCode='" + Bp.LoginUserCode + "',@ReportName='社区增值服务(N)业务收入报表',@ExecuteSQL='" + ExecuteSQL + "' ";
            }
            return strResult;
        }

        private string LoadLineUpParameter(DataTable Data)
        {
            // Returns the KeyName/ValueStr pairs that StartTask saved for the same user,
            // community, organ and FunctionName, so the last submitted values can be read back.
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("select KeyName,ValueStr from Tb_Sys_LineUpParameter where UserCode='" + Bp.LoginUserCode + "' and CommID=" + Bp.LoginCommID + " and OgrinCode='" + Bp.LoginOrganCode + "' and FunctionName='IncomeStatementOfCommunity' ").Tables[0];
            return JSONHelper.FromDataTable(dt);
        }
    }
}
