/*
 * Handles the same request flow as EmptyHousePropertyServiceFeeDetail, but for a summary report
 * under its own task name. Operate dispatches LoadData, StartTask and TakeProgress, all reading
 * the first row of Data. StartTask creates or resets the Tb_Task row for user code "999999" and
 * this task name, then ExecuteStat passes a statistics call to Proc_Job_Begin, and TakeProgress
 * returns that task row. Here ExecuteStat works out two consecutive one-month ranges itself, and
 * LoadData pages the summary view ordered by CommID.
 */
using DapperExtensions;
using System;
using System.Data;
using System.Linq;
using System.Text;
using ELBELIA.Model.Task;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using Dapper;
using System.Transactions;
namespace Libraries
{
    class EmptyHousePropertyServiceFeeTable : PubInfo
    {
        /// <summary>
        /// An unknown OpType yields an empty string. LoadDataDetailSum has no case here, so it also
        /// returns empty.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string ReturnStr = "";

            EasyUiTree TableTree = new EasyUiTree();
            DataSet SetDataRow = new DataSet();

            DataRow Dr = Data.Rows[0];

            System.Text.StringBuilder SBRecordIds = new System.Text.StringBuilder();

            switch (OpType)
            {
                case "LoadData":
                    ReturnStr = LoadData(Data);
                    break;
                case "StartTask":
                    ReturnStr = StartTask(Data);
                    break;
                case "TakeProgress":
                    ReturnStr = TakeProgress(Data);
                    break;
            }
            return ReturnStr;
        }

        /// <summary>
        /// Uses the same user code, CommIDs and YearMonth filter as the detail LoadData, where
        /// comma wrapping makes CHARINDEX match only whole ids. Paging comes from the required
        /// numeric page and rows columns. Rows are ordered by CommID, with 1 as the following
        /// argument where the detail list passes 0.
        /// </summary>
        private string LoadData(DataTable Data)
        {
            int pageCount;
            int recordCount;

            DataRow Dr = Data.Rows[0];

            string where = " and UserCode='" + 999999.ToString() + "'";
            if (Data.Columns.Contains("CommIDs") && Data.Rows[0]["CommIDs"].ToString() != "")
            {
                where = where + " and CHARINDEX (',' + CAST(CommID AS VARCHAR(36)) + ',',',' + '" + Data.Rows[0]["CommIDs"].ToString().Replace(" ", "").Replace("'", "''") + "' + ',')>0";
            }

            if (Data.Columns.Contains("StartDate") && Data.Rows[0]["StartDate"].ToString() != "")
            {
                where = where + " and YearMonth='" + Data.Rows[0]["StartDate"].ToString().Replace("'", "''") + "' ";
            }

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, where,
                                                        Convert.ToInt32(Dr["page"]),
                                                        Convert.ToInt32(Dr["rows"].ToString()),
                                                        "CommID",
                                                        1,
                                                        "view_StatisReport_EmptyHousePropertyServiceFeeTableFilter", "IID");

            string json = JSONHelper.ToEasyUiGrid(ds);

            return json;
        }

        /// <summary>
        /// Filters on this class's task name, so it reports the summary task and never the detail
        /// one.
        /// </summary>
        private string TakeProgress(DataTable Data)
        {
            DataRow Dr = Data.Rows[0];

            Tb_Task ModelTask = new Tb_Task();
            ModelTask.Id = Guid.NewGuid().ToString();
            ModelTask.UserCode = "999999";
            ModelTask.StartDate = DateTime.Now;
            ModelTask.TaskName = "结算空置房物业服务费汇总表";

            DataTable DtTask = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='"
                                                                                + ModelTask.UserCode.ToString()
                                                                                + "' AND TaskName='"
                                                                                + ModelTask.TaskName.ToString()
                                                                                + "'").Tables[0];

            return JSONHelper.FromDataTable(DtTask);
        }

        /// <summary>
        /// Uses the same create-or-reset logic as the detail report, keyed on the summary task
        /// name. An existing row keeps its Id and Amount; only Curr, IsComplete and MessageInfo are
        /// reset before ExecuteStat runs. Returns "true" whenever no exception is thrown.
        /// </summary>
        private string StartTask(DataTable Data)
        {
            BasePage PageBase = new BasePage();

            DataRow Dr = Data.Rows[0];

            Tb_Task ModelTask = new Tb_Task();
            ModelTask.Id = Guid.NewGuid().ToString();
            ModelTask.UserCode = "999999";
            ModelTask.StartDate = DateTime.Now;
            ModelTask.TaskName = "结算空置房物业服务费汇总表";
            ModelTask.MessageInfo = "初始化报表";
            ModelTask.SqlEx = "";
            ModelTask.Amount = 100;
            ModelTask.Curr = 0;

            IDbConnection conn = new SqlConnection(PageBase.LoginSQLRpConnStr);

            //踩踏防范
            string Success = "true";
            DataTable DtTask = new DbHelperSQLP(PageBase.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='"
                                                                                        + ModelTask.UserCode.ToString()
                                                                                        + "' AND TaskName='"
                                                                                        + ModelTask.TaskName.ToString()
                                                                                        + "'").Tables[0];
            // The lookup is by user code and task name, not by Id, so the new Guid is stored only
            // when no row matches.
            if (DtTask.Rows.Count <= 0)
            {
                conn.Insert<Tb_Task>(ModelTask);

                Success = "true";
            }
            else
            {
                string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task EntityTask = (conn.Query<Tb_Task>(sql, new { @Id = DtTask.Rows[0]["Id"].ToString() }, null)).SingleOrDefault();

                EntityTask.Curr = 0;
                EntityTask.IsComplete = 0;
                EntityTask.MessageInfo = "初始化报表";

                conn.Update<Tb_Task>(EntityTask);
            }

            ExecuteStat(Data);

            return Success;
        }

        /// <summary>
        /// Year and month default to the current date, so an empty StartDate still gives a usable
        /// month. A non-empty StartDate must contain '-' or the split indexing throws, and both the
        /// StartDate and CommIDs columns must exist.
        /// </summary>
        private void ExecuteStat(DataTable Data)
        {
            DataRow Dr = Data.Rows[0];
            string _year = DateTime.Now.Year.ToString();
            string _month = DateTime.Now.Month.ToString();
            string _CommIDs = "";
            if (!string.IsNullOrEmpty(Dr["StartDate"].ToString()))
            {
                string[] _ChargeDate = Dr["StartDate"].ToString().Split('-');
                _year = _ChargeDate[0];
                _month = _ChargeDate[1];
            }

            if (!string.IsNullOrEmpty(Dr["CommIDs"].ToString()))
            {
                _CommIDs = Dr["CommIDs"].ToString();
            }

            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                DynamicParameters p = new DynamicParameters();

                // tmpdate is the first day of the chosen month; a year or month that does not form
                // a date makes Convert.ToDateTime throw. The names run opposite to their use:
                // tmp_ChargeStartDate is one month later and tmp_ChargeEndDate one month earlier.
                DateTime tmpdate = Convert.ToDateTime(_year + "-" + _month + "-1");
                DateTime tmp_ChargeStartDate=tmpdate.AddMonths(1);
                DateTime tmp_ChargeEndDate=tmpdate.AddMonths(-1);
               
                string tmp_DataBaseName = PubConstant.GetDbServerName("Rts");

                // The call gets two back-to-back ranges that share tmpdate as a boundary. For
                // month 5 the Before range runs from the first of month 4 to the first of month 5,
                // and the current range from the first of month 5 to the first of month 6. For
                // month 1 the earlier bound rolls back to month 12 of the previous year. Only
                // CommIDs needs quote doubling, since the dates are formatted here.
                string tmp_ExecuteSQL = "exec " + tmp_DataBaseName + ".dbo.Proc_StatisReport_EmptyHousePropertyServiceFeeTable_Exec "
                                        + "@UserCode='999999',"
                                        + "@BeforeChargeStartDate='" + tmp_ChargeEndDate.ToString("yyyy-MM-dd") + "',"
                                        + "@BeforeChargeEndDate='" + tmpdate.ToString("yyyy-MM-dd") + "',"
                                        + "@ChargeStartDate='" + tmpdate.ToString("yyyy-MM-dd") + "',"
                                        + "@ChargeEndDate='" + tmp_ChargeStartDate.ToString("yyyy-MM-dd") + "',"
                                        + "@CommIDs='" + _CommIDs.Replace("'", "''") + "'";

                p = new DynamicParameters();
                p.Add("@UserCode", "999999");
                p.Add("@ReportName", "结算空置房物业服务费汇总表");
                p.Add("@ExecuteSQL", tmp_ExecuteSQL);

                // Command timeout is 120 seconds, and ReportName matches the summary task name
                // used by StartTask and TakeProgress.
                conn.Execute("Proc_Job_Begin", p, null, 120, CommandType.StoredProcedure);
            }
        }
    }
}
