/*
 * Runs the visiting-room report as a background job and serves its progress and results. StartTask
 * creates or resets this user's Tb_Task row, then queues the report procedure through
 * Proc_Job_Begin. TakeProgress polls the same row, looked up by user code and task name, and calls
 * Proc_Job_End once Curr reaches 100. LoadCorpData then pages through the result table, filtered
 * to the login user. The steps share state through that task row, the report name literal and Bp.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Dapper;

namespace Libraries
{
    /// <summary>
    /// 拜访查询统计
    /// </summary>
    public class VisitingRoomCustomers_ReportStatistics : PubInfo
    {
        /// <param name="OpType">LoadCorpData/StartTask/TakeProgress</param>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet ResData = new DataSet();
            // Data must hold at least one row, otherwise this throws before any operation is
            // chosen.
            DataRow dr = Data.Rows[0];//定义一个dataRow保存传入数据
            StringBuilder WhereSql = new StringBuilder();
            switch (OpType)
            {

                case "LoadCorpData":
                    result = LoadCorpData(Data); break;
                case "StartTask":
                    result = StartTask(Data); break;
                case "TakeProgress":
                    result = TakeProgress(Data); break;
            }
            // An unrecognised OpType returns the empty string.
            return result;
        }

        /// <summary>
        /// 进度条 
        /// </summary>
        private string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            // ref_Mytask only supplies UserCode and TaskName for the lookup below. Its new Id and
            // StartDate are not stored anywhere.
            ELBELIA.Model.Task.Tb_Task ref_Mytask = new ELBELIA.Model.Task.Tb_Task
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = System.DateTime.Now,
                TaskName = "拜访_拜访房屋查询"
            };
            DataTable mytable = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + ref_Mytask.UserCode.ToString() + "' AND TaskName='" + ref_Mytask.TaskName.ToString() + "'").Tables[0];
            // When the first matching row reports Curr equal to 100, the job is ended. The job
            // name is CorpID, UserCode and a report suffix joined by underscores; corp 12 and user
            // 34 give "12_34_" followed by the suffix.
            if (mytable.Rows.Count > 0)
                if (AppGlobal.StrToInt(mytable.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr))
                    {
                        string JOBName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_拜访房屋查询";
                        Dapper.DynamicParameters Dpar = new Dapper.DynamicParameters();
                        Dpar.Add("@UserCode", Bp.LoginUserCode);
                        Dpar.Add("@JobName", JOBName);
                        conn.Execute("Proc_Job_End", commandTimeout: 120, commandType: CommandType.StoredProcedure, param: Dpar);
                    }
                }
            // The task rows are returned as JSON whether or not the job has finished. An empty
            // table means StartTask has not yet created a row for this user.
            return JSONHelper.FromDataTable(mytable);
        }
        /// <summary>
        /// 拜访查询统计
        /// </summary>
        private string StartTask(DataTable Data)
        {
            // User code and connection string here come from a new BasePage instance, while
            // ExecuteStat reads them from Bp.
            BasePage BasePageObj = new BasePage();

            DataRow dr = Data.Rows[0];
            // Curr starts at 0 of Amount 100. TakeProgress treats Curr equal to 100 as finished.
            ELBELIA.Model.Task.Tb_Task ref_Mytask = new ELBELIA.Model.Task.Tb_Task
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = BasePageObj.LoginUserCode.ToString(),
                StartDate = System.DateTime.Now,
                TaskName = "拜访_拜访房屋查询",
                MessageInfo = "初始化报表",
                SqlEx = "",
                Amount = 100,
                Curr = 0
            };
            System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(BasePageObj.LoginSQLConnStr);
            string s = "true";
            DataTable mytable = new ELBELIA.DBUtility.DbHelperSQLP(BasePageObj.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + ref_Mytask.UserCode.ToString() + "' AND TaskName='" + ref_Mytask.TaskName.ToString() + "'").Tables[0];
            // A first run inserts the new task row. Later runs re-read the existing row by Id and
            // reset Curr, IsComplete and MessageInfo, so each rerun starts from zero.
            if (mytable.Rows.Count <= 0)
            {
                DapperExtensions.DapperExtensions.Insert<ELBELIA.Model.Task.Tb_Task>(conn, ref_Mytask);
                s = "true";
            }
            else
            {
                var parameters = new { Id = mytable.Rows[0]["Id"].ToString() };
                const string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                ELBELIA.Model.Task.Tb_Task TaskModel = conn.Query<ELBELIA.Model.Task.Tb_Task>(sql, parameters).SingleOrDefault();
                TaskModel.Curr = 0;
                TaskModel.IsComplete = 0;
                TaskModel.MessageInfo = "初始化报表";
                DapperExtensions.DapperExtensions.Update<ELBELIA.Model.Task.Tb_Task>(conn, TaskModel);
            }
            // The job is queued only after the task row is ready, on both paths. s is "true" on
            // every path that does not throw.
            ExecuteStat(Data);
            return s;
        }
        private void ExecuteStat(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string UserCode = Bp.LoginUserCode;
            // Quotes are doubled because these values are spliced into the exec text sent below.
            string CommIDs = dr["CommIDs"].ToString().Replace("'", "''");
            string CompleteTimeStart = dr["CompleteTimeStart"].ToString().Replace("'", "''");
            string CompleteTimeEnd = dr["CompleteTimeEnd"].ToString().Replace("'", "''");
            string RoomStateList = dr["RoomStateList"].ToString();
            if (RoomStateList != "")
            {
                // Each state is wrapped for two levels of quoting, because the list sits inside a
                // literal within the exec text. "A,B" becomes ''A'',''B'', so the procedure
                // receives 'A','B'. Quotes inside a value are quadrupled for the same reason.
                string rs = "";
                // IndexOf must be greater than 0, so a list starting with a comma is taken by the
                // single-value branch as one whole value.
                if (RoomStateList.IndexOf(',') > 0)
                {
                    foreach (string s in RoomStateList.Split(','))
                    {
                        rs += "''" + s.Replace("'", "''''") + "'',";
                    }
                }
                else
                {
                    rs = "''" + RoomStateList.Replace("'", "''''") + "''";
                }
                RoomStateList = rs.Trim(',');
            }

            string BuildSNums =  dr["BuildSNums"].ToString().Replace("'", "''"); 
            using (System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr))
            {
                Dapper.DynamicParameters Dpar = new Dapper.DynamicParameters();
                // This exec text is not run here. It is passed to Proc_Job_Begin as @ExecuteSQL,
                // together with the report name that TakeProgress searches Tb_Task for.
                string STATSql = @"exec Proc_Visit_VisitingRoomCustomers_ReportStatistics @UserCode='" + UserCode + "',@CommIDs='" + CommIDs + @"'
                                        ,@CompleteTimeStart='" + CompleteTimeStart + "',@CompleteTimeEnd ='" + CompleteTimeEnd + "',@RoomStateList ='" + RoomStateList + @"',
                                        @BuildSNums ='" + BuildSNums + "'";

                Dpar = new Dapper.DynamicParameters();
                Dpar.Add("@CorpID", Bp.LoginCorpID);
                Dpar.Add("@UserCode", Bp.LoginUserCode);
                Dpar.Add("@ReportName", "拜访_拜访房屋查询");
                Dpar.Add("@ExecuteSQL", STATSql);
                Dpar.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                // The 120-second timeout applies to the Proc_Job_Begin call.
                conn.Execute("Proc_Job_Begin", commandTimeout: 120, commandType: CommandType.StoredProcedure, param: Dpar);
            }
        }
        /// <summary>
        /// 拜访查询 取得数据
        /// </summary>
        private string LoadCorpData(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            StringBuilder where = new StringBuilder();

            //只加载当前人所属的信息
            if (Data.Columns.Contains("IsLode") && dr["IsLode"].ToString() == "1")
            {
                where.Append(" AND CONVERT(VARCHAR(30),UserCode)='-----'");
            }
            else
            {
                where.Append(" AND CONVERT(VARCHAR(30),UserCode)='" + Bp.LoginUserCode + "'");
            }

            // The same filter is stored on Bp.LoginExcelSQL as shared state for later use.
            Bp.LoginExcelSQL = where.ToString();

            // When IsLode is "1", the filter matches the placeholder code '-----' rather than the
            // login user. Page and rows must be numeric, or Convert.ToInt32 throws.
            DataSet dt = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out  recordCount, where.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "[项目名称],[楼宇],[房屋名称],[拜访次数]", 1, "Tb_Visit_VisitingRoomCustomers_ReportStatistics", "IID");
            string Html = JSONHelper.ToEasyUiGrid(dt);
            return Html;
        }
    }
}
