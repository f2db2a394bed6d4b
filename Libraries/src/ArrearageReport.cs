/*
 * Runs a report of arrears recovery grouped by house category: a caller picks an action by name,
 * and each action reads its inputs from the first row of the passed table. StartTask saves the
 * request's fields as reusable parameters and writes or resets a row in Tb_Task whose SqlEx holds
 * the text that queues the statistics job. TakeProgress reads that task row back and ends the job
 * once its progress reaches 100. LoadData pages through the finished result table for the current
 * user, and LoadLineUpParameter returns the saved fields so a form can be refilled.
 */
using Dapper;
using DapperExtensions;
using ELBELIA.DBUtility;
using ELBELIA.Model.Task;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Libraries
{
    public class ArrearageReport : PubInfo
    {
        #region 数据模块
        private const string ReportName = "往年欠费回收统计(按房屋分类)";
        #region 操作分支
        /// <summary>
        /// Dispatches on OpType; an OpType matching no case returns an empty string. Data must hold
        /// at least one row, since row 0 is read before the switch.
        /// </summary>
        public override String Operate(String OpType, DataTable Data)
        {
            String Result = "";
            EasyUiTree Eut = new EasyUiTree();
            DataSet Ds = new DataSet();
            DataRow Dr = Data.Rows[0];
            StringBuilder Sb = new StringBuilder(); ;
            switch (OpType)
            {
                case "LoadData":
                    Result = LoadData(Data);
                    break;
                case "StartTask":
                    Result = this.StartTask(Data);
                    break;
                case "TakeProgress":
                    Result = this.TakeProgress(Data);
                    break;
                case "LoadLineUpParameter":
                    Result = this.LoadLineUpParameter(Data);//预加载
                    break;
            }
            return Result;

        }
        #endregion

        #region 获取数据集
        /// <summary>
        /// 获取数据集
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private String LoadData(DataTable Data)
        {
            int IntPageCount, IntTotal;
            DataRow Dr = Data.Rows[0];
            // Results are always limited to the logged-in user's rows. The clauses below then
            // narrow them by view type, organisation and community.
            String WhereStr = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  ";
            // Organisation code "01" takes the caller's ViewType with no organisation filter. Any
            // other code with a positive community ID gets the community view. Otherwise it gets
            // the caller's ViewType limited to its own organisation. Example: organ "02" with
            // community "0" yields the UserCode, caller ViewType and OrganCode clauses, with no
            // CommID clause.
            if (Bp.LoginOrganCode != "01")
            {
                if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
                {
                    WhereStr = WhereStr + " and ViewType = 'Comm'  ";
                }
                else
                {
                    WhereStr = WhereStr + " and ViewType = '" + Dr["ViewType"].ToString().Replace("'", "''") + "' and OrganCode='" + Bp.LoginOrganCode + "'  ";
                }
            }
            else
            {
                WhereStr = WhereStr + " and ViewType = '" + Dr["ViewType"].ToString().Replace("'", "''") + "'  ";
            }
            // Any nonzero community ID, negative ones included, adds a community filter on top of
            // the branch chosen above.
            if (AppGlobal.StrToInt(Bp.LoginCommID) != 0)//如果是小区级管理员
            {
                WhereStr = WhereStr + " and CommID  = '" + Bp.LoginCommID + "' ";
            }
            // The same filter is kept on the shared page object so another request can reuse it
            // for an export.
            Bp.LoginExcelSQL = WhereStr;
            // Reads the requested page of the result table, ordered by SortID and keyed by ID. The
            // table lives in the database that DBReport resolves for this report's name.
            DataSet Ds = BaseGetData.GetList(
                Bp.LoginSQLRpConnStr,
                out IntPageCount,
                out IntTotal,
                WhereStr.ToString(),
                Convert.ToInt32(Dr["page"]),
                Convert.ToInt32(Dr["rows"].ToString()),
                "SortID", 0, new DBReport().GetReportDBName(ReportName) + "..Tb_StatisReport_ArrearageReport_New", "ID");
            return JSONHelper.ToEasyUiGrid(Ds);
        }
        #endregion

        #region 任务进度
        /// <summary>
        /// 任务进度
        /// </summary>
        /// <param name="Data"></param>
        private String TakeProgress(DataTable Data)
        {
            DataRow Dr = Data.Rows[0];
            Tb_Task Model = new Tb_Task();
            Model.Id = System.Guid.NewGuid().ToString();
            Model.UserCode = Bp.LoginUserCode.ToString();
            Model.StartDate = DateTime.Now;
            Model.TaskName = "往年欠费回收率统计按房屋";
            // Looks the task up by user and task name only, so each user has at most one task row
            // for this report to check. Only the first row counts.
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + Model.UserCode.ToString() + "' AND TaskName='" + Model.TaskName.ToString() + "'").Tables[0]; ;
            if (dt.Rows.Count > 0)
            {
                // A progress value of 100 means the statistics finished. The job is then ended
                // with a job name made of the user code plus the task name. The task rows are
                // returned as JSON either way.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        String JobName = Bp.LoginUserCode + "_往年欠费回收率统计按房屋";
                        var P = new DynamicParameters();
                        P.Add("@UserCode", Bp.LoginUserCode);
                        P.Add("@JobName", JobName);
                        conn.Execute("Proc_Job_End", P,
                            commandTimeout: 120,
                            commandType: CommandType.StoredProcedure);
                    }
                }

            }
            return JSONHelper.FromDataTable(dt);
        }
        #endregion

        #region 开始任务
        /// <summary>
        /// 开始任务
        /// </summary>
        /// <param name="Data">参数集</param>
        private String StartTask(DataTable Data)
        {
            // From here on in this method, Bp is this new page instance. ExecuteStatStr still
            // reads the inherited Bp.
            BasePage Bp = new BasePage();
            DataRow Dr = Data.Rows[0];
            Tb_Task Model = new Tb_Task();
            Model.Id = System.Guid.NewGuid().ToString();
            Model.UserCode = Bp.LoginUserCode.ToString();
            Model.StartDate = DateTime.Now;
            Model.TaskName = "往年欠费回收率统计按房屋";
            Model.MessageInfo = "请稍后,正在进入报表统计通道...";
            Model.SqlEx = this.ExecuteStatStr(Data);
            Model.Amount = 100;
            Model.Curr = 0;
            // Clears this user's previously saved parameters for this function, community and
            // organisation before the current ones are written. LoadLineUpParameter later returns
            // exactly this set.
            new DbHelperSQLP(Bp.LoginSQLRpConnStr).ExecuteSql("delete Tb_Sys_LineUpParameter where UserCode='" + Bp.LoginUserCode + "' and CommID=" + Bp.LoginCommID + " and OgrinCode='" + Bp.LoginOrganCode + "' and FunctionName='ArrearageReport' ");
            for (int i = 0; i <= Data.Columns.Count - 1; i++)
            {
                // Routing columns are skipped whatever their letter case. Every other column of
                // row 0 is stored as one key/value pair.
                if (Data.Columns[i].ColumnName.ToUpper() == "METHOD" || Data.Columns[i].ColumnName.ToUpper() == "CLASS" || Data.Columns[i].ColumnName.ToUpper() == "COMMAND") continue;
                String sqlinsert = @" insert into Tb_Sys_LineUpParameter(IID,OgrinCode,CommID,FunctionName,UserCode,KeyName,ValueStr) ";
                sqlinsert += " values(newid(),'" + Bp.LoginOrganCode + "'," + Bp.LoginCommID + ",'ArrearageReport'";
                sqlinsert += " ,'" + Bp.LoginUserCode + "','" + Data.Columns[i].ColumnName.Replace("'", "''") + "','" + Data.Rows[0][i].ToString().Replace("'", "''") + "')";
                new DbHelperSQLP(Bp.LoginSQLRpConnStr).ExecuteSql(sqlinsert);
            }
            // The pipe code picks the processing channel: 2 for the organisation matching the
            // group code, 1 for all others. The same rule is applied again when an existing task
            // is reset.
            if (Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
            {
                Model.PipeCode = 2;
            }
            else
            {
                Model.PipeCode = 1;
            }
            IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr);
            String ret = "true";
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + Model.UserCode.ToString() + "' AND TaskName='" + Model.TaskName.ToString() + "'").Tables[0];
            // With no prior task, a new row is inserted with Curr 0 out of Amount 100, so
            // TakeProgress can report progress as a percentage.
            if (dt.Rows.Count <= 0)
            {
                conn.Insert<Tb_Task>(Model);
            }
            else//如果存在之前的任务，
            {
                const string SQL = @"SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task OldModel = conn.Query<Tb_Task>(
                    SQL,
                    new
                    {
                        Id = dt.Rows[0]["Id"].ToString()
                    }).SingleOrDefault();

                // An existing task is reset in place instead of duplicated. Progress, completion
                // and delete flags go back to 0, and its queued SQL is rebuilt from the current
                // request. Amount is left as stored.
                OldModel.Curr = 0;
                OldModel.IsComplete = 0;
                OldModel.SqlEx = this.ExecuteStatStr(Data);
                OldModel.StartDate = DateTime.Now;
                OldModel.IsDelete = 0;
                if (Bp.LoginOrganCode == TypeRule.GardaLio.BlocCode)
                {
                    OldModel.PipeCode = 2;
                }
                else
                {
                    OldModel.PipeCode = 1;
                }
                OldModel.MessageInfo = "请稍后,正在进入报表统计通道...";
                conn.Update<Tb_Task>(OldModel);//重新执行
            }
            // Returns "true" on every path that does not throw.
            return ret;

        }
        #endregion

        #region 增加任务
        /// <summary>
        /// 增加任务
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {
            DataRow Dr = Data.Rows[0];
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                var p = new DynamicParameters();
                // Passes the same procedure call as ExecuteStatStr, but hands it to Proc_Job_Begin
                // as a real parameter instead of embedding it in a string.
                String ExecStr = "exec Proc_StatisReport_ArrearageReport_New_Enter " +
                                         "@UserCode='" + Bp.LoginUserCode + "'" +
                                         ",@SearchDate='" + Dr["SearchDate"].ToString().Replace("'", "''") + "'" +
                                         ",@CommIDs='" + Dr["CommIDs"].ToString().Replace("'", "''") + "'" +
                                         ",@CostIDs='" + Dr["CostIDs"].ToString().Replace("'", "''") + "'" +
                                         ",@ChargeMode='" + AppGlobal.StrToInt(Dr["ChargeMode"].ToString()).ToString() + "' " +
                                          ",@RegionSNum='" + Dr["RegionSNums"].ToString().Replace("'", "''") + "'";
                p = new DynamicParameters();
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "往年欠费回收率统计按房屋");
                p.Add("@ExecuteSQL", ExecStr);
                conn.Execute("Proc_Job_Begin", p,
                    commandTimeout: 120,
                    commandType: CommandType.StoredProcedure);
            }
        }
        private String ExecuteStatStr(DataTable Data)
        {
            String Sql = "";
            DataRow Dr = Data.Rows[0];
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                var p = new DynamicParameters();
                String ExecStr = "exec Proc_StatisReport_ArrearageReport_New_Enter " +
                                         "@UserCode='" + Bp.LoginUserCode + "'" +
                                         ",@SearchDate='" + QueuedSqlText(Dr["SearchDate"]) + "'" +
                                         ",@CommIDs='" + QueuedSqlText(Dr["CommIDs"]) + "'" +
                                         ",@CostIDs='" + QueuedSqlText(Dr["CostIDs"]) + "'" +
                                         ",@ChargeMode='" + AppGlobal.StrToInt(Dr["ChargeMode"].ToString()).ToString() + "' "+                                       
                                          ",@RegionSNum='" + QueuedSqlText(Dr["RegionSNums"]) + "'";
                // Every single quote in the inner call becomes the marker "*9*", so the inner call
                // fits inside the outer quoted literal. Example: @CostIDs='1,2' becomes
                // @CostIDs=*9*1,2*9*.
                ExecStr = ExecStr.Replace("'", "*9*");
                Sql = " exec Proc_Job_Begin @UserCode='" + Bp.LoginUserCode + "',@ReportName='往年欠费回收率统计按房屋',@ExecuteSQL='" + ExecStr + "' ";
            }
            return Sql;
        }

        /// <summary>
        /// Prepares a request value for the queued statement. A null value becomes empty and quotes
        /// are doubled. Every "*9*" is removed first, so a value cannot bring in the marker that
        /// stands for quotes.
        /// </summary>
        private static String QueuedSqlText(Object Value)
        {
            String Text = Value == null ? "" : Value.ToString();
            // One pass can leave a new marker behind, so the loop repeats until none remain.
            // Example: "**9*9*" becomes "*9*" after one pass and "" after the second.
            while (Text.Contains("*9*"))
            {
                Text = Text.Replace("*9*", "");
            }
            return Text.Replace("'", "''");
        }
        #endregion
        #endregion
        private String LoadLineUpParameter(DataTable Data)
        {
            // Reads back the key/value pairs StartTask saved for this user, community,
            // organisation and function, using the same filter as the delete there.
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("select KeyName,ValueStr from Tb_Sys_LineUpParameter where UserCode='" + Bp.LoginUserCode + "' and CommID=" + Bp.LoginCommID + " and OgrinCode='" + Bp.LoginOrganCode + "' and FunctionName='ArrearageReport' ").Tables[0];
            return JSONHelper.FromDataTable(dt);
        }


     



      
    }


}
