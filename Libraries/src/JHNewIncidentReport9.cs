/*
 * Runs a background statistics report for the logged-in user and pages through a KPI view. Operate
 * picks a routine from OpType and uses the first row of Data as the request parameters. StartTask
 * creates or resets the user's Tb_Task progress row for this report, then ExecuteStat turns the
 * row's filters into an exec statement and queues it through Proc_Job_Begin. TakeProgress reads
 * that progress row back and calls Proc_Job_End once Curr reads 100. LoadCorpData stands apart: it
 * returns one page of view_HSPR_UserKPI_Filter rows for the user as EasyUI grid JSON.
 */
using Dapper;
using DapperExtensions;
using ELBELIA.DBUtility;
using ELBELIA.Model.Task;
using Libraries;
using System;
using System.Data;
using System.Linq;
using System.Text;


namespace Libraries
{
    public class JHNewIncidentReport9 : PubInfo
    {
        /// <summary>
        /// Data must hold at least one row, because Rows[0] is read before dispatch. An OpType
        /// other than the three handled cases returns an empty string.
        /// </summary>
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            string strReturn = "";
            EasyUiTree tempModel = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];

            StringBuilder Sql = new StringBuilder();
            switch (OpType)
            {
                case "StartTask":
                    strReturn = StartTask(Data);
                    break;
                case "TakeProgress":
                    strReturn = TakeProgress(Data);
                    break;
                case "LoadCorpData":
                    strReturn = LoadCorpData(Data); break;
            }
            return strReturn;
        }
        private string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            Tb_Task RunTask = new Tb_Task()
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = System.DateTime.Now,
                TaskName = "报事绩效统计"
            };
            // The task is looked up by user code plus report name, the same pair StartTask uses,
            // so this reads the row StartTask created or reset.
            DataTable hasTask = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + SqlText(RunTask.UserCode.ToString()) + "' AND TaskName='" + SqlText(RunTask.TaskName.ToString()) + "'").Tables[0];
            if (hasTask.Rows.Count > 0)
            {
                // A Curr of 100 marks the job finished; StartTask sets Amount to 100 and Curr to
                // 0. The job name joins corp id, user code and report name, the same three values
                // ExecuteStat passes to Proc_Job_Begin, and the call allows 120 seconds.
                if (AppGlobal.StrToInt(hasTask.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection con = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr))
                    {
                        string theSatJobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_" + "报事绩效统计";
                        var p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", theSatJobName);
                        con.Execute("Proc_Job_End", p, null, 120, CommandType.StoredProcedure);
                    }
                }
            }


            // hasTask was read before Proc_Job_End ran, so the JSON shows the row as it was at
            // that moment. With no row for the user, the table is empty.
            return JSONHelper.FromDataTable(hasTask);
        }

        private string StartTask(DataTable Data)
        {
            // A local BasePage supplies the login user code and the connection string for this
            // method.
            BasePage Bp = new BasePage();
            DataRow dr = Data.Rows[0];
            Tb_Task RunTask = new Tb_Task()
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = System.DateTime.Now,
                TaskName = "报事绩效统计",
                MessageInfo = "初始化报表",
                SqlEx = "",
                Amount = 100,
                Curr = 0
            };
            IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr);

            string strReturn = "true";
            DataTable hasTask = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + SqlText(RunTask.UserCode.ToString()) + "' AND TaskName='" + SqlText(RunTask.TaskName.ToString()) + "'").Tables[0];
            if (hasTask.Rows.Count <= 0)
            {
                // On the first run for this user, this inserts a row with Amount 100 and Curr 0
                // through DapperExtensions.
                conn.Insert(RunTask);
                strReturn = "true";
            }
            else
            {
                string sql = @"SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // Reloads the existing row as a Tb_Task by its Id so that Update can write back
                // the reset progress, completion flag and message for a new run.
                var gdDic = conn.Query<Tb_Task>(sql, new { Id = hasTask.Rows[0]["Id"].ToString() }).SingleOrDefault();
                gdDic.Curr = 0;
                gdDic.IsComplete = 0;
                gdDic.MessageInfo = "初始化报表";
                conn.Update(gdDic);
            }
            // Runs for both a new and a reset task, and the method returns "true" either way.
            // ExecuteStat queues a job only when hiIsSQLData is present, so otherwise the task is
            // reset but no job starts.
            ExecuteStat(Data);
            return strReturn;
        }

        //后台统计
        private void ExecuteStat(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            string strCommIDs = "-1";
            // The DrClass value is held in strCommIDs and goes to the procedure's @DrClass
            // parameter. When it is missing or empty it stays "-1".
            if (dr.Table.Columns.Contains("DrClass") && !string.IsNullOrEmpty(dr["DrClass"].ToString()))
            {
                strCommIDs = dr["DrClass"].ToString();
            }


            string strTypeID = string.Empty;
            if (dr.Table.Columns.Contains("TypeID") && !string.IsNullOrEmpty(dr["TypeID"].ToString()))
            {
                // Drops empty entries and rejoins the rest, e.g. "3,,5," becomes "3,5".
                strTypeID = string.Format("{0}", string.Join(",", dr["TypeID"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)));
                strTypeID = (strTypeID == "" ? string.Empty : strTypeID);
            }

            string strReserveDate1 = "";
            string strReserveDate2 = "";
            if (dr.Table.Columns.Contains("ReserveDate1") && !string.IsNullOrEmpty(dr["ReserveDate1"].ToString()))
            {
                strReserveDate1 = dr["ReserveDate1"].ToString();
            }
            else
            {
                // Missing reservation dates fall back to the fixed bounds 2000-01-01 and
                // 2050-01-01.
                strReserveDate1 = "2000-01-01";
            }

            if (dr.Table.Columns.Contains("ReserveDate2") && !string.IsNullOrEmpty(dr["ReserveDate2"].ToString()))
            {
                strReserveDate2 = dr["ReserveDate2"].ToString();
            }
            else
            {
                strReserveDate2 = "2050-01-01";
            }

            // Unlike the columns above, IncidentBeginDate, IncidentEndDate, MainStartEndDate,
            // MainEndEndDate and Position are read without a Contains check. A row lacking any of
            // them throws ArgumentException, and empty values get the fixed defaults below.
            string strIncidentBeginDate = dr["IncidentBeginDate"].ToString();
            string strIncidentEndDate = dr["IncidentEndDate"].ToString();
            if (string.IsNullOrEmpty(strIncidentBeginDate))
            {
                strIncidentBeginDate = "2000-01-01";
            }
            if (string.IsNullOrEmpty(strIncidentEndDate))
            {
                strIncidentEndDate = "2050-01-01";
            }

            string strMainStartEndDate = dr["MainStartEndDate"].ToString();
            string strMainEndEndDate = dr["MainEndEndDate"].ToString();
            if (string.IsNullOrEmpty(strMainEndEndDate))
            {
                // The upper bound here is 2117-1-1, not the 2050-01-01 used for the other ranges.
                strMainEndEndDate = "2117-1-1";
            }
            if (string.IsNullOrEmpty(strMainStartEndDate))
            {
                strMainStartEndDate = "2000-1-1";
            }

            string strblockCommIDs = "";

            // There are three outcomes. If the column is absent, the login community id is used.
            // If it is present but empty or "0", an empty string is used. Any other value is
            // passed through unchanged.
            if (dr.Table.Columns.Contains("CommIDs"))
            {
                if (!string.IsNullOrEmpty(dr["CommIDs"].ToString()) && dr["CommIDs"].ToString() != "0")
                {
                    strblockCommIDs = dr["CommIDs"].ToString();
                }
            }
            else
            {
                strblockCommIDs = Bp.LoginCommID.ToString();
            }

            string PositionId = dr["Position"].ToString();
            // The statement is queued only when hiIsSQLData is present and non-empty. Otherwise
            // ExecuteStat does nothing beyond reading the row.
            if (dr.Table.Columns.Contains("hiIsSQLData") && !string.IsNullOrEmpty(dr["hiIsSQLData"].ToString()))
            {
                using (IDbConnection con = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr))
                {
                    var p = new DynamicParameters();
                    // The whole call is built as text, with each value quoted by SqlText. It is
                    // not executed here but travels as the @ExecuteSQL string for Proc_Job_Begin
                    // to run.
                    string theSat = "exec Proc_HSPR_JHNewIncidentReport9_Static   @CommIDs='" + SqlText(strblockCommIDs) + "',@DrClass='" + SqlText(strCommIDs) + "' ,@TypeID = '" + SqlText(strTypeID) + "',@ReserveDate1 = '" + SqlText(strReserveDate1) + "',@ReserveDate2 = '" + SqlText(strReserveDate2) + "' ,  @IncidentDate1 = '" + SqlText(strIncidentBeginDate) + "' , @IncidentDate2 = '" + SqlText(strIncidentEndDate) + "' , @MainEndDate1 = '" + SqlText(strMainStartEndDate) + "' ,@MainEndDate2 = '" + SqlText(strMainEndEndDate) + "',@UserCode = '" + SqlText(Bp.LoginUserCode) + "',@Position = '" + SqlText(PositionId) + "' ";
                    p = new DynamicParameters();
                    p.Add("@CorpID", Bp.LoginCorpID);
                    p.Add("@UserCode", Bp.LoginUserCode);
                    p.Add("@ReportName", "报事绩效统计");
                    p.Add("@ExecuteSQL", theSat);
                    p.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                    // DbName is looked up from the corp id. The 720-second timeout applies to the
                    // Proc_Job_Begin call itself.
                    con.Execute("Proc_Job_Begin", p, null, 720, CommandType.StoredProcedure);

                }

            }
        }

        //获取单位基本信息
        private string LoadCorpData(DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow dr = Data.Rows[0];
            // Every page is limited to the login user's rows, and the optional filters below are
            // appended with AND.
            string strWhere = " and usercode='" + SqlText(Bp.LoginUserCode) + "'";
            if (dr.Table.Columns.Contains("UserName") && !string.IsNullOrEmpty(dr["UserName"].ToString()))
            {
                strWhere += " AND UserName like '%" + SqlText(dr["UserName"].ToString()) + "%'";
            }

            if (dr.Table.Columns.Contains("PostInfo") && !string.IsNullOrEmpty(dr["PostInfo"].ToString()))
            {
                // Builds a quoted IN list: "A" gives 'A', and "A,B" gives 'A', 'B' once the
                // trailing comma is cut. An empty entry, as in "A,", becomes ''.
                string[] postrr = dr["PostInfo"].ToString().Split(',');
                string postStr = "";
                if (postrr.Length == 1)
                {
                    postStr = "'" + SqlText(postrr[0]) + "'";
                }
                else
                {
                    foreach (var item in postrr)
                    {
                        postStr += " '" + SqlText(item) + "',";
                    }
                    postStr = postStr.Substring(0, postStr.Length - 1);
                }
                strWhere += " AND PostInfo in (" + postStr + ")";
            }
            // page and rows are required columns converted with Convert.ToInt32. Results are
            // ordered by OrganCode then CommId and keyed on IID.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "OrganCode,CommId ", 0, "view_HSPR_UserKPI_Filter", "IID");
            string str = JSONHelper.ToEasyUiGrid(ds);
            return str;
        }

        /// <summary>
        /// Uses the same quote doubling as the other files: every ' becomes '' and null becomes an
        /// empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}
