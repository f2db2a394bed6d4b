/*
 * Serves a collection report page by dispatching an operation name to handlers that page report
 * views, start a background statistics job or poll its progress. StartTask creates or resets the
 * caller's Tb_Task row, keyed by user code and the fixed task name 收款报表. It then hands
 * ExecuteStat's exec statement for the detail procedure to Proc_Job_Begin, so the statistics run
 * as a job rather than inside the request. TakeProgress reads that same task row and calls
 * Proc_Job_End once its Curr reaches 100. LoadData pages the filtered view for the current user,
 * and TwApiPay separately pages a payment view for the login community.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using Model;
using System.Web.UI.WebControls;
using System.Web.UI;
using DapperExtensions;
using ELBELIA.Model.Task;
using ELBELIA.DBUtility;
using Dapper;

namespace Libraries
{
    public class MultiFeesCorpCommissDailyStatist : PubInfo
    {
        /// <summary>
        /// The first request row is read before dispatch, so an empty Data table throws
        /// IndexOutOfRangeException whatever OpType is; an OpType with no matching case returns the
        /// empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string tmpStr = "";
            EasyUiTree tmpNode = new EasyUiTree();
            DataSet tmpDs = new DataSet();
            DataRow tmpDr = Data.Rows[0];
            StringBuilder tmpSb = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    tmpStr = LoadData(Data);
                    break;
                case "StartTask":
                    tmpStr = StartTask(Data);
                    break;
                case "TakeProgress":
                    tmpStr = TakeProgress(Data);
                    break;
                case "TwApiPay":
                    tmpStr = TwApiPay(Data);
                    break;

            }
            return tmpStr;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; null becomes the empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Starts the WHERE fragment with the login community, then appends one condition for each
        /// optional request column that exists and has non-empty text; the fragment goes to
        /// GetList, which pages View_Tb_TwApi_Pay on key Id with PaySuccessDate as the sort column.
        /// </summary>
        private string TwApiPay(DataTable Data)
        {
            DataRow tmpDr = Data.Rows[0];
            string tmpSQLExc = " and CommID='" + Bp.LoginCommID.ToString() + "'";
            // A missing or blank column leaves that field unfiltered; CustName is a substring
            // match, Origin and the two success flags are exact matches.
            if (Data.Columns.Contains("CustName") && !string.IsNullOrEmpty(tmpDr["CustName"].ToString()))
            {
                tmpSQLExc = tmpSQLExc + " and CustName like '%" + SqlText(tmpDr["CustName"].ToString()) + "%'";
            }
            if (Data.Columns.Contains("Origin") && !string.IsNullOrEmpty(tmpDr["Origin"].ToString()))
            {
                tmpSQLExc = tmpSQLExc + " and Origin = '" + SqlText(tmpDr["Origin"].ToString()) + "'";
            }
            if (Data.Columns.Contains("PaySuccess") && !string.IsNullOrEmpty(tmpDr["PaySuccess"].ToString()))
            {
                tmpSQLExc = tmpSQLExc + " and PaySuccess = '" + SqlText(tmpDr["PaySuccess"].ToString()) + "'";
            }
            if (Data.Columns.Contains("Success") && !string.IsNullOrEmpty(tmpDr["Success"].ToString()))
            {
                tmpSQLExc = tmpSQLExc + " and Success = '" + SqlText(tmpDr["Success"].ToString()) + "'";
            }
            if (Data.Columns.Contains("PaySuccessDate1") && !string.IsNullOrEmpty(tmpDr["PaySuccessDate1"].ToString()))
            {
                // Each date pair forms an inclusive range, and either end may be given alone for
                // an open-ended bound; SuccessDate1/SuccessDate2 below work the same way.
                tmpSQLExc = tmpSQLExc + " and PaySuccessDate >= '" + SqlText(tmpDr["PaySuccessDate1"].ToString()) + "'";
            }
            if (Data.Columns.Contains("PaySuccessDate2") && !string.IsNullOrEmpty(tmpDr["PaySuccessDate2"].ToString()))
            {
                tmpSQLExc = tmpSQLExc + " and PaySuccessDate <= '" + SqlText(tmpDr["PaySuccessDate2"].ToString()) + "'";
            }
            if (Data.Columns.Contains("SuccessDate1") && !string.IsNullOrEmpty(tmpDr["SuccessDate1"].ToString()))
            {
                tmpSQLExc = tmpSQLExc + " and SuccessDate >= '" + SqlText(tmpDr["SuccessDate1"].ToString()) + "'";
            }
            if (Data.Columns.Contains("SuccessDate2") && !string.IsNullOrEmpty(tmpDr["SuccessDate2"].ToString()))
            {
                tmpSQLExc = tmpSQLExc + " and SuccessDate <= '" + SqlText(tmpDr["SuccessDate2"].ToString()) + "'";
            }

            BasePage tmpBasePage = new BasePage();
            tmpBasePage.LoginExcelSQL = tmpSQLExc;

            string tableName = "View_Tb_TwApi_Pay";
            int pageCount;
            int recordCount;

            // Page number and page size come from the request's page and rows columns, so both
            // must be present and numeric or Convert throws.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, tmpSQLExc,
                Convert.ToInt32(tmpDr["page"]), Convert.ToInt32(tmpDr["rows"].ToString()), "PaySuccessDate", 1, tableName, "Id");

            string tmpStr = JSONHelper.ToEasyUiGrid(ds);
            return tmpStr;

        }

        private string LoadData(DataTable Data)
        {

            DataRow tmpDr = Data.Rows[0];
            string tmpSQLExc = " and SearchUserCode = '" + Bp.LoginUserCode + "' ";
            // hiIsSQLData of "-1" replaces the user filter with an always-false condition, so the
            // grid comes back with no rows.
            if (Data.Columns.Contains("hiIsSQLData") && tmpDr["hiIsSQLData"].ToString() == "-1")
            {
                tmpSQLExc = " AND 1<0";
            }

            int pageCount;
            int recordCount;
            string tableName = "view_HSPR_FeesCorpDailyStatist_Filter";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, tmpSQLExc,
                Convert.ToInt32(tmpDr["page"]), Convert.ToInt32(tmpDr["rows"].ToString()), "StatID", 0, tableName, "StatID");
            string tmpStr = JSONHelper.ToEasyUiGrid(ds);


            string tmpDes = "";
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow tmpDr1 = ds.Tables[0].Rows[0];
                tmpDes = "1.收款时间从" + tmpDr1["StartDate"].ToString() + "到" + tmpDr1["EndDate"].ToString() +
                    "；2.操作时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }

            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// Polling endpoint that returns the caller's task rows as JSON; the Tb_Task object only
        /// supplies the user code and task name used as the lookup key, matching the key StartTask
        /// writes.
        /// </summary>
        private string TakeProgress(DataTable Data)
        {
            DataRow tmpDr = Data.Rows[0];
            Tb_Task task = new Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = Bp.LoginUserCode.ToString();
            task.StartDate = System.DateTime.Now;
            task.TaskName = "收款报表";

            DataTable tmpDt = new DbHelperSQLP(Bp.LoginSQLRpConnStr)
                                         .Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode.ToString() + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];

            if (tmpDt.Rows.Count > 0)
            {
                // Only the first matching row is checked. Curr of 100 equals the Amount StartTask
                // gives a new task, and at that point Proc_Job_End is called. The JSON returned is
                // the table read before that call.
                if (AppGlobal.StrToInt(tmpDt.Rows[0]["Curr"].ToString()) == 100)
                {
                    #region 调用存储过程,标记任务完成
                    using (IDbConnection Conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        // The job name is the user code followed by _收款报表; for user code U01 it is
                        // U01_收款报表.
                        string strJobName = Bp.LoginUserCode + "_收款报表";
                        var parms = new DynamicParameters();
                        parms.Add("@UserCode", Bp.LoginUserCode,
                            direction: ParameterDirection.Input);
                        parms.Add("@JobName", strJobName, direction: ParameterDirection.Input);
                        Conn.Execute(
                         "Proc_Job_End", parms,
                         commandType: CommandType.StoredProcedure, commandTimeout: 120);
                    }
                    #endregion
                }

            }
            return JSONHelper.FromDataTable(tmpDt);
        }

        /// <summary>
        /// Keeps at most one task row per user and task name in play. If none exists, it inserts a
        /// new one with Curr 0 of Amount 100. Otherwise it resets Curr, IsComplete and MessageInfo
        /// on the first match, then queues the statistics. It returns "true" on both paths, and
        /// failures surface as exceptions.
        /// </summary>
        private string StartTask(DataTable Data)
        {
            BasePage tmpBasePage = new BasePage();
            DataRow tmpDr = Data.Rows[0];
            Tb_Task task = new Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = tmpBasePage.LoginUserCode.ToString();
            task.StartDate = System.DateTime.Now;
            task.TaskName = "收款报表";
            task.MessageInfo = "初始化报表";
            task.SqlEx = "";
            task.Amount = 100;
            task.Curr = 0;
            

            IDbConnection Conn = new SqlConnection(tmpBasePage.LoginSQLRpConnStr);
         
            string res = "true";


            DataTable tmpDt = new DbHelperSQLP(tmpBasePage.LoginSQLRpConnStr)
                                        .Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode.ToString() + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];

            if (tmpDt.Rows.Count == 0)
            {
                Conn.Insert(task);
                res = "true";
            }
            else
            {
                #region 更新任务状态
                string strsql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // The existing row is loaded as a Tb_Task entity by its Id so the DapperExtensions
                // Update can write the reset fields back to that row.
                Tb_Task entity = Conn.Query<Tb_Task>(strsql, new { Id = tmpDt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                entity.Curr = 0;
                entity.IsComplete = 0;
                entity.MessageInfo = "初始化报表";
                Conn.Update(entity);
                #endregion
            }

            // The job is queued only after the task row is reset, so a TakeProgress poll in
            // between sees Curr 0 rather than a previous run's 100.
            ExecuteStat(Data);
            return res;
        }

        /// <summary>
        /// Builds the exec statement for Proc_HSPR_FeesCorpDailyStatist_Detail from the request and
        /// registers it through Proc_Job_Begin under the report name 收款报表; the detail procedure
        /// itself is not executed here.
        /// </summary>
        private void ExecuteStat(DataTable Data)
        {
            DataRow tmpDr = Data.Rows[0];

            string flagWhere = tmpDr["hiIsSQLData"].ToString();
            // The begin date gets " 00:00:00" and the end date " 23:59:50", so the range covers
            // whole days up to ten seconds before midnight on the end date.
            string strStartTime = tmpDr["ChargeBeginDate"].ToString() + " 00:00:00";
            string strEndTime = tmpDr["ChargeEndDate"].ToString() + " 23:59:50";
            string strCommIDs = "";

            // CommIDs and CommNames are optional columns; when absent they stay empty.
            if (Data.Columns.Contains("CommIDs")) { strCommIDs = tmpDr["CommIDs"].ToString(); }
            string strCommNames = "";
            if (Data.Columns.Contains("CommNames")) { strCommNames = tmpDr["CommNames"].ToString(); }
            string strProjectIDs = strCommIDs.ToString().Trim();
            string strProjectNames = strCommNames.ToString();
            string chargeMode = "";
            if (Data.Columns.Contains("HChargeMode"))
            {
                chargeMode = tmpDr["HChargeMode"].ToString();
            }

            // With no communities chosen, the list is built from the entry nodes of the user's
            // organisation. Each node whose InPopedom is not "0" adds its InPopedom as an id and
            // its OrganName as a name, e.g. InPopedom values 0, 12, 15 give "12,15". If no node
            // qualifies, both lists stay empty.
            if (strCommIDs == "")
            {
                BusinessRule.VelneRo rule = new BusinessRule.VelneRo(Bp.LoginSQLRpConnStr);
                DataTable dt = rule.Sys_Organ_GetEntryNodes(Bp.LoginUserCode, Bp.LoginOrganCode);
                if (dt.Rows.Count > 0)
                {

                    string CommIDs = ""; string CommNames = "";
                    foreach (DataRow tmpDr1 in dt.Rows)
                    {
                        if (tmpDr1["InPopedom"].ToString() != "0")
                        {
                            CommIDs = CommIDs + "," + tmpDr1["InPopedom"].ToString();
                            CommNames = CommNames + "," + tmpDr1["OrganName"].ToString();
                        }
                    }


                    if (CommIDs.Length > 0)
                    {
                        // Drops the leading comma that each append adds, turning ",12,15" into
                        // "12,15".
                        CommIDs = CommIDs.Substring(1);
                        CommNames = CommNames.Substring(1);
                    }
                    strProjectIDs = CommIDs;
                    strProjectNames = CommNames;
                }
            }

            string searchusercode=Bp.LoginUserCode;
            string usercode = Bp.LoginUserCode;


            #region 调用存储过程方式


            using (IDbConnection Conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {

                var parms = new DynamicParameters();

                // The statement is stored as text to run later, so every value is embedded as a
                // quoted literal rather than bound; @FlagKeyAll carries AppGlobal.KeyAll.
                string strSql = "exec Proc_HSPR_FeesCorpDailyStatist_Detail @CommIDs='" + SqlText(strProjectIDs) + "',@SearchUserCode='" + searchusercode + "'" +
                                                                           ",@StartDate='" + SqlText(strStartTime) + "',@EndDate='" + SqlText(strEndTime) + "',@ChargeMode='" + SqlText(chargeMode) + "'" +
                                                                            ",@FlagKeyAll='" + AppGlobal.KeyAll + "'";

                parms = new DynamicParameters();
                parms.Add("@UserCode", Bp.LoginUserCode,
                      direction: ParameterDirection.Input);
                parms.Add("@ReportName", "收款报表", direction: ParameterDirection.Input);
                parms.Add("@ExecuteSQL", strSql, direction: ParameterDirection.Input);
                // The 120-second timeout covers only registering the job through Proc_Job_Begin,
                // not the statistics run itself.
                Conn.Execute(
                 "Proc_Job_Begin", parms,
                 commandType: CommandType.StoredProcedure, commandTimeout: 120);

            }

            #endregion

        }


    }
}
