/*
 * Answers incident report and search requests: Operate picks a handler by OpType and returns its
 * JSON text, or an empty string when nothing matches. Grid handlers turn request columns into a
 * SQL condition and page through a view with BaseGetData.GetList. Background reports take three
 * calls that meet only through a Tb_Task row keyed by login user code and task name. StartTask
 * creates or resets that row and hands an EXEC statement to Proc_Job_Begin, TakeProgress returns
 * the row and calls Proc_Job_End once Curr reaches 100, and LoadData reads results stored under
 * the user's code. SqlText, SqlNumber and SqlNumberList format request values for SQL text.
 */
using ELBELIA.Common;
using ELBELIA.DBUtility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using DBComTables.TELTEVIA;
using BusinessRule;
using DBComTables.Sys;
using Dapper;
using DapperExtensions;
using ELBELIA.Model.Task;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Web.UI;
using DbHelperSQL = ELBELIA.DBUtility.DbHelperSQL;

namespace Libraries
{
    /// <summary>
    /// Handlers read login values such as LoginUserCode, LoginCommID, LoginCorpID and
    /// LoginSQLConnStr from Bp. The StartTask methods read them from a new BasePage when they write
    /// the Tb_Task row, and from Bp when they queue the job. Every handler takes its input from the
    /// first row of the request table.
    /// </summary>
    public class CSCustInfo : Libraries.PubInfo
    {
        /// <summary>
        /// Data must contain at least one row, because Rows[0] is read before the switch. This
        /// holds even for handlers that receive the whole table and read Rows[0] again themselves.
        /// Matching is exact and case-sensitive, so IncidentNewCorpserviceStartTask is reached only
        /// through the spelling with a lower-case first letter.
        /// </summary>
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            #region 业务变量
            // Returned unchanged through the default branch, so an unknown OpType yields "" rather
            // than an exception.
            string tmpString = "";
            var EasyUiTree = new EasyUiTree();
            #endregion
            
            //获取第一行
            DataRow dr0 = Data.Rows[0];
            switch (OpType)
            {
                case "getIncidentByID":
                    tmpString = getIncidentByID(dr0);
                    break;
                case "SelectIncidentChangeList"://报事变更查询
                    tmpString = GetIncidentChangeList(dr0);
                    break;
                case "SelectIncidentPrintBlankList"://报事打印空白工单
                    tmpString = GetIncidentPrintBlankList(dr0);
                    break;
                case "SelectIncidentControlList"://报事延期控制
                    tmpString = GetIncidentControlList(dr0);
                    break;
                case "SelectIncidentSeachList"://报事查询
                    tmpString = GetIncidentSeachList(dr0);
                    break;
                case "NewIncidentSeachList"://报事查询
                    // NewIncidentSeachList receives the table rather than dr0 because it passes it
                    // on to GetSQL, which reads Data.Rows[0] itself.
                    tmpString = NewIncidentSeachList(Data);
                    break;
                case "SelectIncidentNewStatisticsList"://报事汇总统计
                    tmpString = GetIncidentNewStatisticsList(dr0);
                    break;
                case "SelectCustNameList"://统计分析-记录=》按客户点击查看
                    tmpString = GetCustNameList(dr0);
                    break;
                case "SelectIncidentTypeList"://报事类别设置
                    tmpString = GetIncidentTypeList(dr0);
                    break;
                case "SelectCustomerSatisfactionList"://客户满意度统计
                    tmpString = GetCustomerSatisfactionList(dr0);
                    break;
                case "SelectIncidentReplyList"://业主报事问题答复
                    tmpString = GetIncidentReplyList(dr0);
                    break;
                case "SelectIncidentMaterialList"://报事维修材料发票收取
                    tmpString = GetIncidentMaterialList(dr0);
                    break;
                case "SelectIncidentAmountList"://报事维修费金额收取查询
                    tmpString = GetIncidentAmountList(dr0);
                    break;
                case "SelectCoordinateList"://协调协调单
                    tmpString = GetCoordinateList(dr0);
                    break;
                case "CoordinateSearch"://协调单查询
                    tmpString = GetCoordinateSearch(dr0);
                    break;
                case "ReminderSearch"://督单查询
                    tmpString = GetReminderSearch(dr0);
                    break;
                case "SelectKPIList"://人员绩效(KPI)统计
                    tmpString = GetKPIList(dr0);
                    break;
                case "SelectIncidentFeesSeachList"://报事收费查询
                    tmpString = GetSelectIncidentFeesSeachList(dr0);
                    break;
                case "IncidentRatedWorkHour"://工种工时明细
                    tmpString = IncidentRatedWorkHour(dr0);
                    break;
                case "IncidentRatedWorkHourJSON"://工种工时明细
                    tmpString = IncidentRatedWorkHourJSON(dr0);
                    break;
                // CorpIncidentStatic cases: StartTask queues the summary job and TakeProgress
                // polls its Tb_Task row. LoadData and LoadDataChild then read the results as a
                // tree, with the child call expanding one TreeCode.
                case "CorpIncidentStaticLoadData":
                    tmpString = CorpIncidentStaticLoadData(Data);
                    break;
                case "CorpIncidentStaticLoadDataChild":
                    tmpString = CorpIncidentStaticLoadDataChild(Data);
                    break;
                case "CorpIncidentStaticStartTask":
                    tmpString = CorpIncidentStaticStartTask(Data);
                    break;
                case "CorpIncidentStaticTakeProgress":
                    tmpString = CorpIncidentStaticTakeProgress(Data);
                    break;

                // Each report below uses the same task name in its StartTask and TakeProgress
                // methods. The two only find the same Tb_Task row through that text, so renaming
                // it in one place breaks the link.
                case "IncidentSatisfactionLoadData":
                    tmpString = IncidentSatisfactionLoadData(Data);
                    break;
                case "IncidentSatisfactionStartTask":
                    tmpString = IncidentSatisfactionStartTask(Data);
                    break;
                case "IncidentSatisfactionTakeProgress":
                    tmpString = IncidentSatisfactionTakeProgress(Data);
                    break;

                case "incidentnewcorpserviceLoadData":
                    tmpString = incidentnewcorpserviceLoadData(Data);
                    break;
                case "incidentnewcorpserviceStartTask":
                    tmpString = IncidentNewCorpserviceStartTask(Data);
                    break;
                case "incidentnewcorpserviceTakeProgress":
                    tmpString = incidentnewcorpserviceTakeProgress(Data);
                    break;

                case "CorpIncidentStaticMonthHappLoadData":
                    tmpString = CorpIncidentStaticMonthHappLoadData(Data);
                    break;
                case "CorpIncidentStaticMonthHappStartTask":
                    tmpString = CorpIncidentStaticMonthHappStartTask(Data);
                    break;
                case "CorpIncidentStaticMonthHappTakeProgress":
                    tmpString = CorpIncidentStaticMonthHappTakeProgress(Data);
                    break;

                case "IncidentDayToNewStatisticsLoadData":
                    tmpString = IncidentDayToNewStatisticsLoadData(Data);
                    break;
                case "IncidentDayToNewStatisticsStartTask":
                    tmpString = IncidentDayToNewStatisticsStartTask(Data);
                    break;
                case "IncidentDayToNewStatisticsTakeProgress":
                    tmpString = IncidentDayToNewStatisticsTakeProgress(Data);
                    break;

                case "IncidentDayToNewStatisticsLoadDataToSubdivide":
                    tmpString = IncidentDayToNewStatisticsLoadDataToSubdivide(Data);
                    break;
                case "IncidentDayToNewStatisticsStartTaskToSubdivide":
                    tmpString = IncidentDayToNewStatisticsStartTaskToSubdivide(Data);
                    break;
                case "IncidentDayToNewStatisticsTakeProgressToSubdivide":
                    tmpString = IncidentDayToNewStatisticsTakeProgressToSubdivide(Data);
                    break;

                case "IncidentMonNewStatisticsLoadData":
                    tmpString = IncidentMonNewStatisticsLoadData(Data);
                    break;
                case "IncidentMonNewStatisticsLoadDataChild":
                    tmpString = IncidentMonNewStatisticsLoadDataChild(Data);
                    break;
                case "IncidentMonNewStatisticsStartTask":
                    tmpString = IncidentMonNewStatisticsStartTask(Data);
                    break;
                case "IncidentMonNewStatisticsTakeProgress":
                    tmpString = IncidentMonNewStatisticsTakeProgress(Data);
                    break;
                // The Wechat cases follow the same StartTask/TakeProgress/LoadData pattern. The
                // two Binding cases are plain queries that start no job.
                case "WechatBackgroundStartTask":
                    tmpString = WechatBackgroundStartTask(Data);
                    break;
                case "BindingRoomDetailedLoadData":
                    tmpString = BindingRoomDetailedLoadData(Data);
                    break;
                case "BindingCustomerDetailedLoadData":
                    tmpString = BindingCustomerDetailedLoadData(Data);
                    break;
                case "WechatBackgroundLoadData":
                    tmpString = WechatBackgroundLoadData(Data);
                    break;
                case "WechatBackgroundTakeProgress":
                    tmpString = WechatBackgroundTakeProgress(Data);
                    break;
                default:
                    break;
            }
            return tmpString;
        }

        ///<summary>
        ///报事按日汇总统计
        ///</summary>
        private string IncidentDayToNewStatisticsLoadData(DataTable Data)
        {
            // Returns the day-summary result rows for the login user as EasyUI grid JSON, read
            // through HSPR_IncidentDayToNewStatistics_Filter. Only rows tagged with
            // Bp.LoginUserCode are requested, which is the same code ExecuteStatDayToNewStatistics
            // passes to the statistics procedure as @UserCode.
            DataRow row = Data.Rows[0];

            string StrCondition = " AND UserCode='" + Bp.LoginUserCode.ToString() + "' ";

            string hiIsSQLData = "";
            if (row.Table.Columns.Contains("hiIsSQLData"))
            {
                hiIsSQLData = row["hiIsSQLData"].ToString();
            }

            // hiIsSQLData "-1" adds the always-false " AND 1<0", so the grid gets no rows. A
            // missing column leaves hiIsSQLData as "", and then only the user filter applies.
            if (hiIsSQLData == "-1")
            {
                StrCondition = StrCondition + " AND 1<0";
            }

            VelneRo TW = new VelneRo(Bp.LoginSQLConnStr);
            DataTable ResultDT = TW.HSPR_IncidentDayToNewStatistics_Filter(StrCondition);

            return JSONHelper.DataTableToEasyUiJson(ResultDT);
        }

        private string IncidentDayToNewStatisticsStartTask(DataTable Data)
        {
            // Resets or creates the progress row, then queues the job. The Tb_Task lookup uses
            // user code and task name. With no match, a new row is inserted with Curr 0 of Amount
            // 100. Otherwise the first match is reloaded by Id and only Curr, IsComplete and
            // MessageInfo are reset, so its Id and StartDate are kept. Returns "true" on both
            // paths; a failing insert, update or job call throws instead of returning.
            BasePage basePage = new BasePage();

            DataRow row = Data.Rows[0];

            #region 创建任务明细
            Tb_Task model = new Tb_Task();
            // The new Guid and StartDate are stored only when no row exists yet. On the reset path
            // the stored row keeps its own values.
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = basePage.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "报事按日汇总统计";
            model.MessageInfo = "初始化报表";
            model.SqlEx = "";
            // Amount 100 and Curr 0 set the scale that TakeProgress checks: the report counts as
            // finished only when Curr reads exactly 100.
            model.Amount = 100;
            model.Curr = 0;
            IDbConnection conn = new SqlConnection(basePage.LoginSQLConnStr);
            var result = "true";

            DataTable dt = new DbHelperSQLP(basePage.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            // When more than one Tb_Task row matches user and task name, only Rows[0] is reset,
            // and the others keep their old Curr.
            if (dt.Rows.Count <= 0)
            {
                conn.Insert(model);
                result = "true";
            }
            else
            {

                string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // The row is read again by Id through Dapper so that DapperExtensions Update can
                // write it back as a typed Tb_Task, with every stored column present and only the
                // three reset fields changed.
                Tb_Task model1 = conn.Query<Tb_Task>(sql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                model1.Curr = 0;
                model1.IsComplete = 0;
                model1.MessageInfo = "初始化报表";
                conn.Update(model1);

            }
            #endregion

            // The job is queued only after the row is reset. The first TakeProgress poll therefore
            // sees Curr 0 instead of a 100 left by an earlier run; a leftover 100 would make that
            // poll call Proc_Job_End straight away.
            ExecuteStatDayToNewStatistics(Data);
            return result;
        }
        private void ExecuteStatDayToNewStatistics(DataTable Data)
        {
            // Builds an EXEC statement for Proc_HSPR_IncidentDayToNewStatistics_Static from the
            // request row and gives it to Proc_Job_Begin as text rather than running it, so this
            // request returns once the job is queued. Each optional column falls back to a default
            // when it is missing or empty.
            DataRow row = Data.Rows[0];
            string hiIsSQLData = "";
            if (row.Table.Columns.Contains("hiIsSQLData"))
            {
                hiIsSQLData = row["hiIsSQLData"].ToString();
            }
            // SelClass defaults to "0" and reaches the procedure as @ClassID after
            // AppGlobal.StrToInt.
            string SelClass = "0";
            if (row.Table.Columns.Contains("SelClass") && !string.IsNullOrEmpty(row["SelClass"].ToString()))
            {
                SelClass = row["SelClass"].ToString();
            }
            string TypeCode = string.Empty;
            if (row.Table.Columns.Contains("TypeCode") && !string.IsNullOrEmpty(row["TypeCode"].ToString()))
            {
                // Cuts the last character. A list sent with a trailing comma, such as "A01,B02,",
                // becomes "A01,B02", and a one-character value becomes empty. The rest goes to
                // @TypeCode as one string, not split into items.
                TypeCode = row["TypeCode"].ToString().Substring(0, row["TypeCode"].ToString().Length - 1);
            }

            string StrCondition = " AND UserCode = '" + Bp.LoginUserCode + "' ";


            // Year and month fall back to literal defaults when missing or empty. They are passed
            // as text without any numeric check.
            string CreYear = "2017";
            string CreMonth = "1";

            if (row.Table.Columns.Contains("CreYear") && !string.IsNullOrEmpty(row["CreYear"].ToString()))
            {
                CreYear = row["CreYear"].ToString();
            }

            if (row.Table.Columns.Contains("CreMonth") && !string.IsNullOrEmpty(row["CreMonth"].ToString()))
            {
                CreMonth = row["CreMonth"].ToString();
            }

            // Three cases. A present, non-empty CommIDs other than "0" is passed on as given, e.g.
            // "3,17". A present column holding "" or "0" leaves CommIDs empty. Only when the
            // column is missing does the login community ID take its place.
            string CommIDs = "";
            if(row.Table.Columns.Contains("CommIDs"))
            {
                if (!string.IsNullOrEmpty( row["CommIDs"].ToString()) && row["CommIDs"].ToString()!="0")
                {
                    CommIDs = row["CommIDs"].ToString();
                }
            }
            else
            {
                CommIDs = Bp.LoginCommID;
            }


            string IsTousu = string.Empty;
            if (row.Table.Columns.Contains("IsTousu") && !string.IsNullOrEmpty(row["IsTousu"].ToString()))
            {
                // The literal 全部 ("all") becomes "", the same as leaving the field out, so the
                // procedure gets an empty @IsTousu.
                if (row["IsTousu"].ToString() == "全部") { IsTousu = ""; } else { IsTousu = row["IsTousu"].ToString(); }
            }

            string IncidentPlace = string.Empty;
            if (row.Table.Columns.Contains("IncidentPlace") && !string.IsNullOrEmpty(row["IncidentPlace"].ToString()))
            {
                if (row["IncidentPlace"].ToString() == "全部") { IncidentPlace = ""; } else { IncidentPlace = row["IncidentPlace"].ToString(); }
            }


            using (var Conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                var Params = new DynamicParameters();
                // Values are embedded as quoted literals. SqlText doubles single quotes, so an
                // input a'b becomes 'a''b' inside the statement. The login user code goes in
                // without SqlText, and SelClass passes through StrToInt before it is written back
                // as text.
                string SqlString = "exec Proc_HSPR_IncidentDayToNewStatistics_Static  @CommIDs='" + SqlText(CommIDs) + "',@StaticYear='" + SqlText(CreYear) + "',@StaticMonth='" + SqlText(CreMonth) + "',@TypeCode='" + SqlText(TypeCode) + "',@UserCode='" + Bp.LoginUserCode + "',@ClassID='" + AppGlobal.StrToInt(SelClass).ToString() + "',@IncidentPlace='" + SqlText(IncidentPlace) + "',@IsTousu='" + SqlText(IsTousu) + "' ";

                Params = new DynamicParameters();
                // Proc_Job_Begin gets the statement as @ExecuteSQL, plus the corp ID, the user
                // code, the database name from AppGlobal.GetDBName, and the report name. That
                // report name is the same text as the Tb_Task name and as the suffix of the job
                // name that TakeProgress sends to Proc_Job_End.
                Params.Add("@CorpID", Bp.LoginCorpID);
                Params.Add("@UserCode", Bp.LoginUserCode);
                Params.Add("@ReportName", "报事按日汇总统计");
                Params.Add("@ExecuteSQL", SqlString);
                Params.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                // The 120-second command timeout covers only this Proc_Job_Begin call.
                Conn.Execute("Proc_Job_Begin", Params, null, 120, CommandType.StoredProcedure);
            }
        }

        private string IncidentDayToNewStatisticsTakeProgress(DataTable Data)
        {
            // Answers the client's polling: returns every Tb_Task row for this user and task name
            // as JSON, so the caller can show Curr against Amount. When the first row's Curr is
            // exactly 100, it also calls Proc_Job_End with the job name
            // "<CorpID>_<UserCode>_<report name>"; e.g. corp 8 and user u01 give "8_u01_报事按日汇总统计".
            // A poll at 99 only reports progress, and each poll at 100 calls Proc_Job_End again.
            DataRow row = Data.Rows[0];

            Tb_Task model = new Tb_Task();
            // Only UserCode and TaskName of this model are used, to build the lookup; the Guid and
            // start date are never saved.
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "报事按日汇总统计";
            DataTable dtTask = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];

            // With no task row, for example before StartTask was ever called, no job is ended and
            // an empty table is returned as JSON.
            if (dtTask.Rows.Count > 0)
            {
                //如果进度为100
                if (AppGlobal.StrToInt(dtTask.Rows[0]["Curr"].ToString()) == 100)
                {

                    using (var Conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_报事按日汇总统计";
                        var Params = new DynamicParameters();
                        Params.Add("@UserCode", Bp.LoginUserCode);
                        Params.Add("@JobName", JobName);
                        Conn.Execute("Proc_Job_End", Params, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            // Returns the task rows themselves, with Curr, Amount and MessageInfo as stored, not
            // the report data.
            return JSONHelper.FromDataTable(dtTask);
         }


        ///<summary>
        ///报事按日汇总统计 明细
        ///</summary>
        private string IncidentDayToNewStatisticsLoadDataToSubdivide(DataTable Data)
        {
            // Detail counterpart of IncidentDayToNewStatisticsLoadData: same user filter and same
            // "-1" switch, but read through HSPR_IncidentDayToNewStatisticsToSubdivide_Filter.
            DataRow row = Data.Rows[0];

            string StrCondition = " AND UserCode='" + Bp.LoginUserCode.ToString() + "' ";

            string hiIsSQLData = "";
            if (row.Table.Columns.Contains("hiIsSQLData"))
            {
                hiIsSQLData = row["hiIsSQLData"].ToString();
            }

            if (hiIsSQLData == "-1")
            {
                StrCondition = StrCondition + " AND 1<0";
            }

            VelneRo TW = new VelneRo(Bp.LoginSQLConnStr);
            DataTable ResultDT = TW.HSPR_IncidentDayToNewStatisticsToSubdivide_Filter(StrCondition);

            return JSONHelper.DataTableToEasyUiJson(ResultDT);
        }

        private string IncidentDayToNewStatisticsStartTaskToSubdivide(DataTable Data)
        {
            // Same create-or-reset of the Tb_Task row as IncidentDayToNewStatisticsStartTask,
            // under the task name 报事按日统计表明细. That text has to match the report name in
            // ExecuteStatDayToNewStatisticsToSubdivide and the task name in
            // IncidentDayToNewStatisticsTakeProgressToSubdivide, since the three calls meet only
            // through it.
            BasePage basePage = new BasePage();
            DataRow row = Data.Rows[0];
            #region 创建任务明细
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = basePage.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "报事按日统计表明细";
            model.MessageInfo = "初始化报表";
            model.SqlEx = "";
            model.Amount = 100;
            model.Curr = 0;
            IDbConnection conn = new SqlConnection(basePage.LoginSQLConnStr);
            var result = "true";

            DataTable dt = new DbHelperSQLP(basePage.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count <= 0)
            {
                conn.Insert(model);
                result = "true";
            }
            else
            {
                string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task model1 = conn.Query<Tb_Task>(sql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                model1.Curr = 0;
                model1.IsComplete = 0;
                model1.MessageInfo = "初始化报表";
                conn.Update(model1);
            }
            #endregion

            // Queued after the reset for the same reason as in the day summary: the next poll must
            // not see a stale Curr of 100.
            ExecuteStatDayToNewStatisticsToSubdivide(Data);
            return result;
        }
        private void ExecuteStatDayToNewStatisticsToSubdivide(DataTable Data)
        {
            // Reads the same columns with the same defaults as ExecuteStatDayToNewStatistics. Only
            // the procedure, Proc_HSPR_IncidentDayToNewStatisticsToSubdivide_Static, and the
            // report name differ.
            DataRow row = Data.Rows[0];

            string hiIsSQLData = "";
            if (row.Table.Columns.Contains("hiIsSQLData"))
            {
                hiIsSQLData = row["hiIsSQLData"].ToString();
            }

            string SelClass = "0";
            if (row.Table.Columns.Contains("SelClass") && !string.IsNullOrEmpty(row["SelClass"].ToString()))
            {
                SelClass = row["SelClass"].ToString();
            }
            string TypeCode = string.Empty;
            if (row.Table.Columns.Contains("TypeCode") && !string.IsNullOrEmpty(row["TypeCode"].ToString()))
            {
                // As in the day summary, the last character of TypeCode is dropped, e.g. "A01,"
                // becomes "A01".
                TypeCode = row["TypeCode"].ToString().Substring(0, row["TypeCode"].ToString().Length - 1);
            }

            string StrCondition = " AND UserCode = '" + Bp.LoginUserCode + "' ";

            string CreYear = "2017";
            string CreMonth = "1";

            if (row.Table.Columns.Contains("CreYear") && !string.IsNullOrEmpty(row["CreYear"].ToString()))
            {
                CreYear = row["CreYear"].ToString();
            }

            if (row.Table.Columns.Contains("CreMonth") && !string.IsNullOrEmpty(row["CreMonth"].ToString()))
            {
                CreMonth = row["CreMonth"].ToString();
            }

            string CommIDs = "";
            if (row.Table.Columns.Contains("CommIDs"))
            {
                if (!string.IsNullOrEmpty(row["CommIDs"].ToString()) && row["CommIDs"].ToString() != "0")
                {
                    CommIDs = row["CommIDs"].ToString();
                }
            }
            else
            {
                CommIDs = Bp.LoginCommID;
            }


            string IsTousu = string.Empty;
            if (row.Table.Columns.Contains("IsTousu") && !string.IsNullOrEmpty(row["IsTousu"].ToString()))
            {
                if (row["IsTousu"].ToString() == "全部") { IsTousu = ""; } else { IsTousu = row["IsTousu"].ToString(); }
            }

            string IncidentPlace = string.Empty;
            if (row.Table.Columns.Contains("IncidentPlace") && !string.IsNullOrEmpty(row["IncidentPlace"].ToString()))
            {
                if (row["IncidentPlace"].ToString() == "全部") { IncidentPlace = ""; } else { IncidentPlace = row["IncidentPlace"].ToString(); }
            }

            using (var Conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                var Params = new DynamicParameters();
                string SqlString = "exec Proc_HSPR_IncidentDayToNewStatisticsToSubdivide_Static  @CommIDs='" + SqlText(CommIDs) + "',@StaticYear='" + SqlText(CreYear) + "',@StaticMonth='" + SqlText(CreMonth) + "',@TypeCode='" + SqlText(TypeCode) + "',@UserCode='" + Bp.LoginUserCode + "',@ClassID='" + AppGlobal.StrToInt(SelClass).ToString() + "',@IncidentPlace='" + SqlText(IncidentPlace) + "',@IsTousu='" + SqlText(IsTousu) + "' ";

                Params = new DynamicParameters();
                Params.Add("@CorpID", Bp.LoginCorpID);
                Params.Add("@UserCode", Bp.LoginUserCode);
                // This report name must stay equal to the task name that the detail StartTask and
                // TakeProgress use, because Proc_Job_End is later called with it as the job-name
                // suffix.
                Params.Add("@ReportName", "报事按日统计表明细");
                Params.Add("@ExecuteSQL", SqlString);
                Params.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                Conn.Execute("Proc_Job_Begin", Params, null, 120, CommandType.StoredProcedure);
            }
        }

        private string IncidentDayToNewStatisticsTakeProgressToSubdivide(DataTable Data)
        {
            // Polls the detail task named 报事按日统计表明细. At Curr 100 it ends the job named
            // "<CorpID>_<UserCode>_报事按日统计表明细"; otherwise it behaves like
            // IncidentDayToNewStatisticsTakeProgress.
            DataRow row = Data.Rows[0];

            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "报事按日统计表明细";
            DataTable dtTask = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];

            if (dtTask.Rows.Count > 0)
            {
                //如果进度为100
                if (AppGlobal.StrToInt(dtTask.Rows[0]["Curr"].ToString()) == 100)
                {

                    using (var Conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_报事按日统计表明细";
                        var Params = new DynamicParameters();
                        Params.Add("@UserCode", Bp.LoginUserCode);
                        Params.Add("@JobName", JobName);
                        Conn.Execute("Proc_Job_End", Params, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            return JSONHelper.FromDataTable(dtTask);
        }



        ///<summary>
        ///报事按月分类发生量统计 进度
        ///</summary>
        private string IncidentMonNewStatisticsTakeProgress(DataTable Data)
        {
            // Progress poll for the monthly-by-category report. Returns the Tb_Task rows for task
            // name 报事按月分类发生量统计 as JSON and, when Curr is exactly 100, calls Proc_Job_End with that
            // name as the job-name suffix.
            DataRow row = Data.Rows[0];

            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "报事按月分类发生量统计";
            DataTable dtTask = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];

            if (dtTask.Rows.Count > 0)
            {
                //如果进度为100
                if (AppGlobal.StrToInt(dtTask.Rows[0]["Curr"].ToString()) == 100)
                {

                    using (var Conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_报事按月分类发生量统计";
                        var Params = new DynamicParameters();
                        Params.Add("@UserCode", Bp.LoginUserCode);
                        Params.Add("@JobName", JobName);
                        Conn.Execute("Proc_Job_End", Params, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            return JSONHelper.FromDataTable(dtTask);
        }

        private string IncidentMonNewStatisticsStartTask(DataTable Data)
        {
            // Creates or resets the Tb_Task row for 报事按月分类发生量统计 exactly as the day summary does,
            // then queues the job through ExecuteStatMonNewStatistics.
            BasePage basePage = new BasePage();

            DataRow row = Data.Rows[0];

            #region 创建任务明细
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = basePage.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "报事按月分类发生量统计";
            model.MessageInfo = "初始化报表";
            model.SqlEx = "";
            model.Amount = 100;
            model.Curr = 0;
            IDbConnection conn = new SqlConnection(basePage.LoginSQLConnStr);
            var result = "true";

            DataTable dt = new DbHelperSQLP(basePage.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count <= 0)
            {
                conn.Insert(model);
                result = "true";
            }
            else
            {

                string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task model1 = conn.Query<Tb_Task>(sql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                model1.Curr = 0;
                model1.IsComplete = 0;
                model1.MessageInfo = "初始化报表";
                conn.Update(model1);

            }
            #endregion

            // As in the day report, the job is queued only after Curr is back to 0.
            ExecuteStatMonNewStatistics(Data);
            return result;
        }
        private void ExecuteStatMonNewStatistics(DataTable Data)
        {
            // Builds the EXEC statement for Proc_HSPR_IncidentMonNewStatistics and queues it.
            // Unlike the day report, it sends a date range instead of a year and month pair.
            DataRow row = Data.Rows[0];

            string hiIsSQLData = "";
            if (row.Table.Columns.Contains("hiIsSQLData"))
            {
                hiIsSQLData = row["hiIsSQLData"].ToString();
            }

            string SelClass = "0";
            if (row.Table.Columns.Contains("SelClass") && !string.IsNullOrEmpty(row["SelClass"].ToString()))
            {
                SelClass = row["SelClass"].ToString();
            }
            string TypeCode = string.Empty;
            if (row.Table.Columns.Contains("TypeCode") && !string.IsNullOrEmpty(row["TypeCode"].ToString()))
            {
                TypeCode = row["TypeCode"].ToString().Substring(0, row["TypeCode"].ToString().Length - 1);
            }

            string StrCondition = " AND UserCode = '" + Bp.LoginUserCode + "' ";

            // CreYear falls back to a literal year when missing or empty. It is not checked as a
            // number before the range is built from it.
            string CreYear = "2000";
            if (row.Table.Columns.Contains("CreYear") && !string.IsNullOrEmpty(row["CreYear"].ToString()))
            {
                CreYear = row["CreYear"].ToString();
            }

            // The range is the whole calendar year: CreYear joined to the first second of January
            // 1 for the start, and to 23:59:59 on December 31 for the end. The strings are built
            // by concatenation, so CreYear must be a plain year for them to be valid dates.
            string StartDate1 = CreYear + "-01-01 00:00:00";
            string EndDate1 = CreYear + "-12-31 23:59:59";

            string CommIDs = "";
            if (row.Table.Columns.Contains("CommIDs"))
            {
                if (!string.IsNullOrEmpty(row["CommIDs"].ToString()) && row["CommIDs"].ToString() != "0")
                {
                    CommIDs = row["CommIDs"].ToString();
                }
            }
            else
            {
                CommIDs = Bp.LoginCommID;
            }

            string IsTousu = string.Empty;
            if (row.Table.Columns.Contains("IsTousu") && !string.IsNullOrEmpty(row["IsTousu"].ToString()))
            {
                if (row["IsTousu"].ToString() == "全部") { IsTousu = ""; } else { IsTousu = row["IsTousu"].ToString(); }
            }

            string IncidentPlace = string.Empty;
            if (row.Table.Columns.Contains("IncidentPlace") && !string.IsNullOrEmpty(row["IncidentPlace"].ToString()))
            {
                if (row["IncidentPlace"].ToString() == "全部") { IncidentPlace = ""; } else { IncidentPlace = row["IncidentPlace"].ToString(); }
            }

            using (var Conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                var Params = new DynamicParameters();
                // The bounds are parsed with AppGlobal.StrToDate and written back with ToString(),
                // which formats them in the current culture before they are quoted into the
                // statement. Every text value here goes through SqlText.
                string SqlString = "exec Proc_HSPR_IncidentMonNewStatistics   @CommIDs='" + SqlText(CommIDs) + "',@IncidentDate1='" + AppGlobal.StrToDate(StartDate1).ToString() + "',@IncidentDate2='" + AppGlobal.StrToDate(EndDate1).ToString() + "',@TypeCode='" + SqlText(TypeCode) + "',@UserCode='" + Bp.LoginUserCode + "',@ClassID='" + AppGlobal.StrToInt(SelClass).ToString() + "',@IncidentPlace='" + SqlText(IncidentPlace) + "',@IsTousu='" + SqlText(IsTousu) + "' ";

                Params = new DynamicParameters();
                Params.Add("@CorpID", Bp.LoginCorpID);
                Params.Add("@UserCode", Bp.LoginUserCode);
                Params.Add("@ReportName", "报事按月分类发生量统计");
                Params.Add("@ExecuteSQL", SqlString);
                Params.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                Conn.Execute("Proc_Job_Begin", Params, null, 120, CommandType.StoredProcedure);
            }
        }


        ///<summary>
        ///报事按月分类发生量统计 主表
        ///</summary>
        private string IncidentMonNewStatisticsLoadData(DataTable Data)
        {
            // Builds the top level of the monthly-by-category tree: only rows of the login user
            // whose TypeName is 合计 ("total"). They are read through a paged query and turned into
            // tree JSON that starts from the empty parent code.
            DataRow row = Data.Rows[0];

            string StrCondition = " AND UserCode='" + Bp.LoginUserCode.ToString() + "' and  TypeName='合计' ";

            string hiIsSQLData = "";
            if (row.Table.Columns.Contains("hiIsSQLData"))
            {
                hiIsSQLData = row["hiIsSQLData"].ToString();
            }

            // "-1" hides all rows, as in the other LoadData methods.
            if (hiIsSQLData == "-1")
            {
                StrCondition = StrCondition + " AND 1<0";
            }

            int PageCount;
            int Counts;

            StringBuilder strSQL = new StringBuilder();
            // The outer SELECT numbers the union with ROW_NUMBER over (select 1), which gives
            // GetDefinitionList an RM column to sort on; the numbering follows no column of its
            // own.
            strSQL.Append(" select *,ROW_NUMBER() over(order by(select 1)) as RM from(");
            strSQL.Append(" select * from (select top 1000 * from [View_HSPR_IncidentMonNewStatistics_Filter]");
            // The first half takes up to 1000 rows with commid 0, chosen by OrganCode order. The
            // second takes up to 1000 rows with any other commid, chosen by OrganCode then commid.
            // UNION also drops rows that appear in both halves as exact duplicates.
            strSQL.Append(" where commid = 0 ");
            strSQL.Append(StrCondition);
            strSQL.Append(" order by OrganCode) as a");
            strSQL.Append("  union ");
            strSQL.Append("  select * from(");
            strSQL.Append(" select top 1000 * from[View_HSPR_IncidentMonNewStatistics_Filter]");
            strSQL.Append("  where commid<> 0 ");
            strSQL.Append(StrCondition);
            strSQL.Append(" order by OrganCode,commid) as b   ) as aa");

            // Page 1 with size 9999 returns everything the union can yield, which is at most 2000
            // rows, keyed by IID.
            var ResultDT = BaseGetData.GetDefinitionList(Bp.LoginSQLConnStr, out PageCount, out Counts, 1, 9999, "RM", 0, strSQL.ToString(), "IID").Tables[0];

            var EasyUiTree = new EasyUiTree();

            // The column names are passed as node id, node text and parent code, with "" as the
            // parent to start from. The child method passes the expanded TreeCode in that place
            // instead. The long list names the columns carried into each node.
            String ResultJson = EasyUiTree.GetTreeJsonByTable_Asynchronous(ResultDT, "TreeCode", "TypeName", "ParentTreeCode", "", "IID,OrganCode,TypeName,TreeCode,Unit,CommID,UserCode,TypeCode,CorpTypeID,IsTreeRoot,StaticYear,January,February,March,April,May,June,July,August,September,October,November,December,MonthCount,OrganName,CommName");
            return ResultJson;
        }

        private string IncidentMonNewStatisticsLoadDataChild(DataTable Data)
        {
            // Loads the children of one expanded node. TreeCode must be present in the row; a
            // missing column makes the DataRow indexer throw ArgumentException.
            DataRow row = Data.Rows[0];

            string TreeCode = row["TreeCode"].ToString();
            // The prefix match plus inequality selects every descendant, not only direct children.
            // For TreeCode "01", rows "0101" and "010203" match while "01" itself does not. Rows
            // with MonthCount 0 are left out in both halves.
            string StrCondition = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'and TreeCode like '" + SqlText(TreeCode) + "%' AND TreeCode <> '" + SqlText(TreeCode) + "'  ";

            int PageCount;
            int Counts;

            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" select *,ROW_NUMBER() over(order by(select 1)) as RM from(");
            strSQL.Append(" select * from (select top 1000 * from [View_HSPR_IncidentMonNewStatistics_Filter]");
            strSQL.Append(" where commid = 0   and MonthCount<>0  ");
            strSQL.Append(StrCondition);
            strSQL.Append(" order by OrganCode) as a");
            strSQL.Append("  union ");
            strSQL.Append("  select * from(");
            strSQL.Append(" select top 1000 * from[View_HSPR_IncidentMonNewStatistics_Filter]");
            strSQL.Append("  where commid<> 0   and MonthCount<>0  ");
            strSQL.Append(StrCondition);
            strSQL.Append(" order by OrganCode,commid) as b   ) as aa");

            var ResultDT = BaseGetData.GetDefinitionList(Bp.LoginSQLConnStr, out PageCount, out Counts, 1, 9999, "RM", 0, strSQL.ToString(), "IID").Tables[0];

            var EasyUiTree = new EasyUiTree();

            // The expanded TreeCode is passed as the starting parent, so the tree JSON is built
            // below that node.
            String ResultJson = EasyUiTree.GetTreeJsonByTable_Asynchronous(ResultDT, "TreeCode", "TypeName", "ParentTreeCode", TreeCode, "IID,OrganCode,TypeName,TreeCode,Unit,CommID,UserCode,TypeCode,CorpTypeID,IsTreeRoot,StaticYear,January,February,March,April,May,June,July,August,September,October,November,December,MonthCount,OrganName,CommName");
            return ResultJson;
        }

        private string IncidentSatisfactionLoadData(DataTable Data)
        {

            // Reads the follow-up satisfaction results straight from
            // Tb_HSPR_IncidentSatisfactionStatisticsSum for the login user, in sort, oID, commid
            // order. The request table is not consulted.
            string sql = " select * from Tb_HSPR_IncidentSatisfactionStatisticsSum where UserCode='" + Bp.LoginUserCode.ToString() + "' order by sort,oID,commid";

            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            var resultSet = conn.ExecuteReader(sql).ToDataSet();

            string Json = JSONHelper.DataTableToEasyUiJson(resultSet.Tables[0]);
            return Json;
        }
        private string IncidentSatisfactionStartTask(DataTable Data)
        {
            // Creates or resets the Tb_Task row for 回访满意度统计 like the other StartTask methods, then
            // builds and queues the job inline instead of through a separate method.
            BasePage basePage = new BasePage();
            DataRow row = Data.Rows[0];
            #region 创建任务明细
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = basePage.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "回访满意度统计";
            model.MessageInfo = "初始化报表";
            model.SqlEx = "";
            model.Amount = 100;
            model.Curr = 0;
            IDbConnection conn = new SqlConnection(basePage.LoginSQLConnStr);
            var result = "true";

            DataTable dt = new DbHelperSQLP(basePage.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count <= 0)
            {
                conn.Insert(model);
                result = "true";
            }
            else
            {

                string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task model1 = conn.Query<Tb_Task>(sql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                model1.Curr = 0;
                model1.IsComplete = 0;
                model1.MessageInfo = "初始化报表";
                conn.Update(model1);
            }
            #endregion

            // Unlike the other reports, every column here is read without a Contains check.
            // CommIDs, the six date columns, TypeCode and TypeID must all be present, or the
            // DataRow indexer throws ArgumentException. CommIDs passes through AppGlobal.ChkStr
            // and is embedded without SqlText.
            string CommIDs = AppGlobal.ChkStr(row["CommIDs"].ToString());
            string IncidentBeginDate = row["IncidentBeginDate"].ToString();
            // An empty bound is replaced with a wide literal date, so each of the three ranges
            // always reaches the procedure with both ends. A non-empty value is passed as typed
            // text without parsing.
            if (IncidentBeginDate == "")
            {
                IncidentBeginDate = "2000-1-1 0:00:00";

            }
            string IncidentEndDate = row["IncidentEndDate"].ToString();
            if (IncidentEndDate == "")
            {
                IncidentEndDate = "2049-12-31 0:00:00";
            }
            string MainStartEndDate = row["MainStartEndDate"].ToString();
            if (MainStartEndDate == "")
            {
                MainStartEndDate = "2000-1-1 0:00:00";
            }
            string MainEndEndDate = row["MainEndEndDate"].ToString();
            if (MainEndEndDate == "")
            {
                MainEndEndDate = "2049-12-31 0:00:00";
            }

            string ReserveBeginDate = row["ReserveBeginDate"].ToString();
            if (ReserveBeginDate == "")
            {
                ReserveBeginDate = "2000-1-1 0:00:00";
            }
            string ReserveEndDate = row["ReserveEndDate"].ToString();
            if (ReserveEndDate == "")
            {
                ReserveEndDate = "2049-12-31 0:00:00";
            }

            string TypeCode = row["TypeCode"].ToString();
            string TypeID = row["TypeID"].ToString();
            using (var Conn = new SqlConnection(basePage.LoginSQLConnStr))
            {
                var Params = new DynamicParameters();
                // @TypeCode is filled from the TypeID column. Dates go through SqlText only, not
                // through StrToDate as in ExecuteStat, so they reach the procedure in whatever
                // format the caller sent.
                string SqlString = "exec Proc_HSPR_IncidentCorpNewSatisfaction_Static   @CommIDs='" + CommIDs + "',@IncidentDate1='" + SqlText(IncidentBeginDate) + "',@IncidentDate2='" + SqlText(IncidentEndDate) + "',@MainEndDate1='" + SqlText(MainStartEndDate) + "',@MainEndDate2='" + SqlText(MainEndEndDate) + "',@TypeCode='" + SqlText(TypeID) + "',@UserCode='" + basePage.LoginUserCode + "',@ReserveDate1='" + SqlText(ReserveBeginDate) + "',@ReserveDate2='" + SqlText(ReserveEndDate) + "'";

                Params = new DynamicParameters();
                Params.Add("@CorpID", basePage.LoginCorpID);
                Params.Add("@UserCode", basePage.LoginUserCode);
                Params.Add("@ReportName", "回访满意度统计");
                Params.Add("@ExecuteSQL", SqlString);
                Params.Add("@DbName", AppGlobal.GetDBName(basePage.LoginCorpID));
                // Queued under report name 回访满意度统计, which IncidentSatisfactionTakeProgress looks
                // up as the task name and uses as the job-name suffix.
                Conn.Execute("Proc_Job_Begin", Params, null, 120, CommandType.StoredProcedure);
            }

            return result;
        }

        private string IncidentSatisfactionTakeProgress(DataTable Data)
        {
            // Progress poll for 回访满意度统计: returns the task rows and ends the job through
            // Proc_Job_End when Curr is exactly 100.
            DataRow row = Data.Rows[0];

            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "回访满意度统计";
            DataTable dtTask = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];

            if (dtTask.Rows.Count > 0)
            {
                //如果进度为100
                if (AppGlobal.StrToInt(dtTask.Rows[0]["Curr"].ToString()) == 100)
                {

                    using (var Conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_回访满意度统计";
                        var Params = new DynamicParameters();
                        Params.Add("@UserCode", Bp.LoginUserCode);
                        Params.Add("@JobName", JobName);
                        Conn.Execute("Proc_Job_End", Params, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            return JSONHelper.FromDataTable(dtTask);
        }


        ///<summary>
        ///报事服务费统计
        ///</summary>
        private string incidentnewcorpserviceLoadData(DataTable data)
        {
            // Reads the service-fee results from Tb_HSPR_IncidentnewCorpService for the login
            // user, ordered by OrderCode, CommID and HiSort descending. Several selected columns
            // carry Chinese names and reach the grid JSON under those names.
            DataRow row = data.Rows[0];

            int StatisticsType = 0;//统计类型
            if (row.Table.Columns.Contains("StatisticsType") && !string.IsNullOrEmpty(row["StatisticsType"].ToString()))
            {
                StatisticsType = AppGlobal.StrToInt(row["StatisticsType"].ToString());
            }
           
            string sql = "select CommID,CommName,OrderCode,OrganName,IncidentID,DebtsAmount,报事类别,原因细类,已收费数量,已收费金额,未收费数量,未收费金额,AdmiMan,DealMan from Tb_HSPR_IncidentnewCorpService where UserCode='" + Bp.LoginUserCode.ToString() + "' ORDER by OrderCode,CommID ,HiSort desc ";
            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            var resultSet = conn.ExecuteReader(sql).ToDataSet();

            string Json = JSONHelper.DataTableToEasyUiJson(resultSet.Tables[0]);
            return Json;
        }
        private string IncidentNewCorpserviceStartTask(DataTable Data)
        {
            // Same create-or-reset of the Tb_Task row as the other reports, under task name
            // 报事服务费统计; GetDate then builds and queues the job.
            BasePage basePage = new BasePage();
            DataRow row = Data.Rows[0];
            #region 创建任务明细
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = basePage.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "报事服务费统计";
            model.MessageInfo = "初始化报表";
            model.SqlEx = "";
            model.Amount = 100;
            model.Curr = 0;
            IDbConnection conn = new SqlConnection(basePage.LoginSQLConnStr);
            var result = "true";

            DataTable dt = new DbHelperSQLP(basePage.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count <= 0)
            {
                conn.Insert(model);
                result = "true";
            }
            else
            {

                string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task model1 = conn.Query<Tb_Task>(sql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                model1.Curr = 0;
                model1.IsComplete = 0;
                model1.MessageInfo = "初始化报表";
                conn.Update(model1);
            }
            #endregion

            // GetDate is the step that queues the statistics job; it returns nothing, so "true" is
            // reported once it has not thrown.
            GetDate(Data);
            return result;
        }
        private void GetDate(DataTable Data)
        {
            // Despite its name, builds the EXEC statement for
            // Proc_HSPR_IncidentnewCorpService_Static from the row, queues it through
            // Proc_Job_Begin and returns nothing. HidTypeCode, IncidentBeginDate, IncidentEndDate,
            // BeginReserveDate and EndReserveDate are read without Contains checks and must exist.
            DataRow row = Data.Rows[0];
            
            string CommID = "";
            string TypeCode = "";
            string StartTime = "";
            string EndTime = "";
            string BeginReserveDate = "";
            string EndReserveDate = "";
            // A login whose community ID is "0" or empty takes CommID from the request row through
            // AppGlobal.ChkStr. Any other login ignores the request value and uses its own
            // community ID.
            if (Bp.LoginCommID == "0" || Bp.LoginCommID == "")
            {
                CommID = AppGlobal.ChkStr(row["CommID"].ToString());
            }
            else
            {
                CommID = Bp.LoginCommID;
            }

            TypeCode = AppGlobal.ChkStr(row["HidTypeCode"].ToString());
            StartTime = row["IncidentBeginDate"].ToString();
            EndTime = row["IncidentEndDate"].ToString();
            BeginReserveDate = row["BeginReserveDate"].ToString();
            EndReserveDate = row["EndReserveDate"].ToString();

            string BuildSNum = "";
            // BuildSNum of 全部 ("all"), an empty value or a missing column all leave it as "", so
            // no building is passed.
            if (row.Table.Columns.Contains("BuildSNum") && !string.IsNullOrEmpty(row["BuildSNum"].ToString()) && row["BuildSNum"].ToString() != "全部")
            {
                BuildSNum = row["BuildSNum"].ToString();
            }

            string RegionSNum = "";
            if (row.Table.Columns.Contains("RegionSNum") && !string.IsNullOrEmpty(row["RegionSNum"].ToString()))
            {
                RegionSNum = row["RegionSNum"].ToString();
            }

            //统计类型
            int StatisticsType = 0;//统计类型
            if (row.Table.Columns.Contains("StatisticsType") && !string.IsNullOrEmpty(row["StatisticsType"].ToString()))
            {
                // StatisticsType becomes a number through StrToInt and defaults to 0; it is
                // written back as text into @StatisticsType.
                StatisticsType = AppGlobal.StrToInt(row["StatisticsType"].ToString());
            }

            using (var Conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                var Params = new DynamicParameters();
                // The start bound goes through StrToDate and the end bound through StrToDateEnd
                // before ToString(). Reserve dates, building and region numbers are quoted through
                // SqlText, while CommID and TypeCode are embedded as ChkStr returned them.
                string SqlString = "exec Proc_HSPR_IncidentnewCorpService_Static   @CommID='" + CommID + "',@typecode='" + TypeCode + "',@stanttime='" + AppGlobal.StrToDate(StartTime).ToString() + "',@endtime='" + AppGlobal.StrToDateEnd(EndTime).ToString() + "',@UserCode='" + Bp.LoginUserCode + "',@ReserveDate1='" + SqlText(BeginReserveDate) + "',@ReserveDate2='" + SqlText(EndReserveDate) + "',@BuildSNum='" + SqlText(BuildSNum) + "',@RegionSNum='" + SqlText(RegionSNum) + "',@StatisticsType='" + StatisticsType.ToString() + "'";

                Params = new DynamicParameters();
                Params.Add("@CorpID", Bp.LoginCorpID);
                Params.Add("@UserCode", Bp.LoginUserCode);
                Params.Add("@ReportName", "报事服务费统计");
                Params.Add("@ExecuteSQL", SqlString);
                Params.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                Conn.Execute("Proc_Job_Begin", Params, null, 120, CommandType.StoredProcedure);
            }
        }

        private string incidentnewcorpserviceTakeProgress(DataTable Data)
        {
            // Progress poll for 报事服务费统计, the same in shape as the other TakeProgress methods.
            DataRow row = Data.Rows[0];

            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "报事服务费统计";
            DataTable dtTask = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];

            if (dtTask.Rows.Count > 0)
            {
                //如果进度为100
                if (AppGlobal.StrToInt(dtTask.Rows[0]["Curr"].ToString()) == 100)
                {

                    using (var Conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_报事服务费统计";
                        var Params = new DynamicParameters();
                        Params.Add("@UserCode", Bp.LoginUserCode);
                        Params.Add("@JobName", JobName);
                        Conn.Execute("Proc_Job_End", Params, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            return JSONHelper.FromDataTable(dtTask);
        }


        ///<summary>
        ///报事汇总统计 进度
        ///</summary>
        private string CorpIncidentStaticTakeProgress(DataTable Data)
        {
            // Progress poll for the summary report 报事汇总统计. At Curr 100 it calls Proc_Job_End with
            // the job name "<CorpID>_<UserCode>_报事汇总统计".
            DataRow row = Data.Rows[0];

            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "报事汇总统计";
            DataTable dtTask = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];

            if (dtTask.Rows.Count > 0)
            {
                //如果进度为100
                if (AppGlobal.StrToInt(dtTask.Rows[0]["Curr"].ToString()) == 100)
                {

                    using (var Conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_报事汇总统计";
                        var Params = new DynamicParameters();
                        Params.Add("@UserCode", Bp.LoginUserCode);
                        Params.Add("@JobName", JobName);
                        Conn.Execute("Proc_Job_End", Params, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            return JSONHelper.FromDataTable(dtTask);
        }

        private string CorpIncidentStaticStartTask(DataTable Data)
        {
            // Creates or resets the Tb_Task row for 报事汇总统计, then queues the job through
            // ExecuteStat.
            BasePage basePage = new BasePage();

            DataRow row = Data.Rows[0];

            #region 创建任务明细
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = basePage.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "报事汇总统计";
            model.MessageInfo = "初始化报表";
            model.SqlEx = "";
            model.Amount = 100;
            model.Curr = 0;
            IDbConnection conn = new SqlConnection(basePage.LoginSQLConnStr);
            var result = "true";

            DataTable dt = new DbHelperSQLP(basePage.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count <= 0)
            {
                conn.Insert(model);
                result = "true";
            }
            else
            {

                string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task model1 = conn.Query<Tb_Task>(sql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                model1.Curr = 0;
                model1.IsComplete = 0;
                model1.MessageInfo = "初始化报表";
                conn.Update(model1);

            }
            #endregion

            ExecuteStat(Data);
            return result;
        }
        private void ExecuteStat(DataTable Data)
        {
            // Builds the EXEC statement for Proc_HSPR_IncidentCorpNewStatistics_Static with
            // incident and completion date ranges, and queues it under report name 报事汇总统计.
            DataRow row = Data.Rows[0];
            
            string hiIsSQLData = "";
            if (row.Table.Columns.Contains("hiIsSQLData"))
            {
                hiIsSQLData = row["hiIsSQLData"].ToString();
            }

            string SelClass = "0";
            if (row.Table.Columns.Contains("SelClass") && !string.IsNullOrEmpty(row["SelClass"].ToString()))
            {
                SelClass = row["SelClass"].ToString();
            }
            string TypeCode = string.Empty;
            if (row.Table.Columns.Contains("TypeCode") && !string.IsNullOrEmpty(row["TypeCode"].ToString()))
            {
                // Turns the comma list into a parenthesised quoted list, passing each item through
                // SqlText: "A01,B02" becomes "('A01','B02')". A value of only commas, such as
                // ",,", splits into nothing and gives "('')", which the next line turns back into
                // an empty string.
                TypeCode = string.Format("('{0}')", string.Join("','", row["TypeCode"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => SqlText(s))));
                TypeCode = TypeCode == "('')" ? string.Empty : TypeCode;
            }

            string StrCondition = " AND UserCode = '" + Bp.LoginUserCode + "' ";

            // The four date columns are read without Contains checks, so the request row must
            // carry IncidentBeginDate, IncidentEndDate, MainStartEndDate and MainEndEndDate.
            string StartDate1 = row["IncidentBeginDate"].ToString();
            string EndDate1 = row["IncidentEndDate"].ToString();
            string StartDate2 = row["MainStartEndDate"].ToString();
            string EndDate2 = row["MainEndEndDate"].ToString();
            string CommIDs = "";
            if (row.Table.Columns.Contains("CommIDs"))
            {
                if (!string.IsNullOrEmpty(row["CommIDs"].ToString()) && row["CommIDs"].ToString() != "0")
                {
                    CommIDs = row["CommIDs"].ToString();
                }
            }
            else
            {
                CommIDs = Bp.LoginCommID;
            }

            string IncidentMode = "";
            if (row.Table.Columns.Contains("hiInfoSource") && !string.IsNullOrEmpty(row["hiInfoSource"].ToString()))
            {
                IncidentMode = row["hiInfoSource"].ToString();
            }
            if (IncidentMode == "全部") { IncidentMode = ""; }

            string Warranty = string.Empty;
            if (row.Table.Columns.Contains("Warranty") && !string.IsNullOrEmpty(row["Warranty"].ToString()))
            {
                if (row["Warranty"].ToString() == "全部") { Warranty = ""; } else { Warranty = row["Warranty"].ToString(); }
            }

            string IsTousu = string.Empty;
            if (row.Table.Columns.Contains("IsTousu") && !string.IsNullOrEmpty(row["IsTousu"].ToString()))
            {
                if (row["IsTousu"].ToString() == "全部") { IsTousu = ""; } else { IsTousu = row["IsTousu"].ToString(); }
            }

            string IncidentPlace = string.Empty;
            if (row.Table.Columns.Contains("IncidentPlace") && !string.IsNullOrEmpty(row["IncidentPlace"].ToString()))
            {
                if (row["IncidentPlace"].ToString() == "全部") { IncidentPlace = ""; } else { IncidentPlace = row["IncidentPlace"].ToString(); }
            }

            using (var Conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                var Params = new DynamicParameters();
                // TypeCode already holds quotes, so SqlText doubles them inside the literal:
                // ('A01','B02') is written as '(''A01'',''B02'')', and the procedure receives the
                // text ('A01','B02') as one string value. Each date goes through StrToDate and
                // ToString() in the current culture.
                string SqlString = "exec Proc_HSPR_IncidentCorpNewStatistics_Static   @CommIDs='" + SqlText(CommIDs) + "',@IncidentDate1='" + AppGlobal.StrToDate(StartDate1).ToString() + "',@IncidentDate2='" + AppGlobal.StrToDate(EndDate1).ToString() + "',@MainEndDate1='" + AppGlobal.StrToDate(StartDate2).ToString() + "',@MainEndDate2='" + AppGlobal.StrToDate(EndDate2).ToString() + "',@TypeCode='" + SqlText(TypeCode) + "',@UserCode='" + Bp.LoginUserCode + "',@ClassID='" + AppGlobal.StrToInt(SelClass).ToString() + "',@IncidentPlace='" + SqlText(IncidentPlace) + "',@IsTousu='" + SqlText(IsTousu) + "' ";

                Params = new DynamicParameters();
                Params.Add("@CorpID", Bp.LoginCorpID);
                Params.Add("@UserCode", Bp.LoginUserCode);
                Params.Add("@ReportName", "报事汇总统计");
                Params.Add("@ExecuteSQL", SqlString);
                Params.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                Conn.Execute("Proc_Job_Begin", Params, null, 120, CommandType.StoredProcedure);
            }
        }

        ///<summary>
        ///报事汇总统计 主表
        ///</summary>
        private string CorpIncidentStaticLoadData(DataTable Data)
        {
            DataRow row = Data.Rows[0];

            // The top level shows only rows whose TypeName is 合计 ("total"). The child call drops
            // this filter to reach the per-type rows below them.
            string StrCondition = " AND UserCode='" + Bp.LoginUserCode.ToString() + "' and  TypeName='合计' ";

            string hiIsSQLData = "";
            if (row.Table.Columns.Contains("hiIsSQLData"))
            {
                hiIsSQLData = row["hiIsSQLData"].ToString();
            }

            if (hiIsSQLData == "-1")
            {
                StrCondition = StrCondition + " AND 1<0";
            }

            int PageCount;
            int Counts;

            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(" select *,ROW_NUMBER() over(order by(select 1)) as RM from(");
            strSQL.Append(" select * from (select top 1000 * from [View_Tb_HSPR_IncidentCorpNewStatistics_Filter]");
            strSQL.Append(" where commid = 0 ");
            strSQL.Append(StrCondition);
            strSQL.Append(" order by OrganCode) as a");
            strSQL.Append("  union ");
            strSQL.Append("  select * from(");
            strSQL.Append(" select top 1000 * from[View_Tb_HSPR_IncidentCorpNewStatistics_Filter]");
            strSQL.Append("  where commid<> 0 ");
            strSQL.Append(StrCondition);
            strSQL.Append(" order by OrganCode,commid) as b   ) as aa");

            // Page 1 of size 9999, keyed by IID and sorted on the RM numbering, returns the whole
            // union.
            var ResultDT = BaseGetData.GetDefinitionList(Bp.LoginSQLConnStr, out PageCount, out Counts, 1, 9999, "RM", 0, strSQL.ToString(), "IID").Tables[0];

            var EasyUiTree = new EasyUiTree();

            // The long column list names the statistic columns carried into each tree node. It
            // must stay the same as the list in CorpIncidentStaticLoadDataChild, since both build
            // nodes of the same tree.
            String ResultJson = EasyUiTree.GetTreeJsonByTable_Asynchronous(ResultDT, "TreeCode", "TypeName", "ParentTreeCode", "", "IID,OrganCode,TypeName,TreeCode,Unit,CommID,UserCode,TypeCode,CorpTypeID,IsTreeRoot,IncidentBeginDate,IncidentEndDate,MainStartEndDate,MainEndEndDate,CoordinationHappenNum,CoordinationFinishNum,CoordinationPercentage,DispatchingHappenNum,DispatchingFinishNum,DispatchingPercentage,RegularNum,OverdueNum,RegularPercentage,OverduePercentage,IncidentHapperNum,IncidentHapperDispNum,OnScheduleDispNum,BeoverdueDispNum,IncidentHapperDispNumPercentage,OnScheduleDispNumPercentage,BeoverdueDispNumPercentage,IncidentFinishNum,IncidentFinishNumPercentage,OnScheduleFinishNum,BeoverduetFinishNum,OnScheduleFinishNumPercentage,BeoverduetFinishNumPercentage,IncidentReplyNum,ReplyNumPercentage,ReplyFinishNum,ReplyFinishPercentage,BeoverduetReplyNum,OnScheduleReplyNum,BeoverduetReplyPercentage,OnScheduleReplyPercentage,Warranty,OrganName,CommName,GrabOrderNum,GrabOrderPercentage");
            return ResultJson;
        }

        private string CorpIncidentStaticLoadDataChild(DataTable Data)
        {
            // Loads the descendants of one expanded TreeCode straight from the view through
            // BaseGetData.GetList, sorted by Organcode, Commid and TreeCode. It does not use the
            // union or the 1000-row caps of the top level. TreeCode must be a column of the
            // request row.
            DataRow row = Data.Rows[0];

            string TreeCode = row["TreeCode"].ToString();
            // For TreeCode "01" the condition keeps "0101" and deeper codes such as "010203" while
            // excluding "01" itself. SqlText doubles any quote in the code.
            string StrCondition = " AND UserCode='" + Bp.LoginUserCode.ToString() + "' and TreeCode like '" + SqlText(TreeCode) + "%' AND TreeCode <> '" + SqlText(TreeCode) + "' ";

            int PageCount;
            int Counts;
            DataTable ResultDT = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(), 1, 9999, "Organcode,Commid,TreeCode", 0, "View_Tb_HSPR_IncidentCorpNewStatistics_Filter", "IID").Tables[0];
            var EasyUiTree = new EasyUiTree();

            String ResultJson = EasyUiTree.GetTreeJsonByTable_Asynchronous(ResultDT, "TreeCode", "TypeName", "ParentTreeCode", TreeCode, "IID,OrganCode,TypeName,TreeCode,Unit,CommID,UserCode,TypeCode,CorpTypeID,IsTreeRoot,IncidentBeginDate,IncidentEndDate,MainStartEndDate,MainEndEndDate,CoordinationHappenNum,CoordinationFinishNum,CoordinationPercentage,DispatchingHappenNum,DispatchingFinishNum,DispatchingPercentage,RegularNum,OverdueNum,RegularPercentage,OverduePercentage,IncidentHapperNum,IncidentHapperDispNum,OnScheduleDispNum,BeoverdueDispNum,IncidentHapperDispNumPercentage,OnScheduleDispNumPercentage,BeoverdueDispNumPercentage,IncidentFinishNum,IncidentFinishNumPercentage,OnScheduleFinishNum,BeoverduetFinishNum,OnScheduleFinishNumPercentage,BeoverduetFinishNumPercentage,IncidentReplyNum,ReplyNumPercentage,ReplyFinishNum,ReplyFinishPercentage,BeoverduetReplyNum,OnScheduleReplyNum,BeoverduetReplyPercentage,OnScheduleReplyPercentage,Warranty,OrganName,CommName,GrabOrderNum,GrabOrderPercentage");
            return ResultJson;
        }


        ///<summary>
        ///报事按月汇总发生量统计 进度
        ///</summary>
        private string CorpIncidentStaticMonthHappTakeProgress(DataTable Data)
        {
            // Progress poll for 报事按月汇总发生量统计, the same in shape as the other TakeProgress methods.
            DataRow row = Data.Rows[0];

            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "报事按月汇总发生量统计";
            DataTable dtTask = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];

            if (dtTask.Rows.Count > 0)
            {
                //如果进度为100
                if (AppGlobal.StrToInt(dtTask.Rows[0]["Curr"].ToString()) == 100)
                {

                    using (var Conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_报事按月汇总发生量统计";
                        var Params = new DynamicParameters();
                        Params.Add("@UserCode", Bp.LoginUserCode);
                        Params.Add("@JobName", JobName);
                        Conn.Execute("Proc_Job_End", Params, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            return JSONHelper.FromDataTable(dtTask);
        }

        private string CorpIncidentStaticMonthHappStartTask(DataTable Data)
        {
            // Creates or resets the Tb_Task row for 报事按月汇总发生量统计, then queues the job through
            // ExecuteStatMonthHapp.
            BasePage basePage = new BasePage();

            DataRow row = Data.Rows[0];

            #region 创建任务明细
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = basePage.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "报事按月汇总发生量统计";
            model.MessageInfo = "初始化报表";
            model.SqlEx = "";
            model.Amount = 100;
            model.Curr = 0;
            IDbConnection conn = new SqlConnection(basePage.LoginSQLConnStr);
            var result = "true";

            DataTable dt = new DbHelperSQLP(basePage.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count <= 0)
            {
                conn.Insert(model);
                result = "true";
            }
            else
            {

                string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task model1 = conn.Query<Tb_Task>(sql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                model1.Curr = 0;
                model1.IsComplete = 0;
                model1.MessageInfo = "初始化报表";
                conn.Update(model1);

            }
            #endregion

            ExecuteStatMonthHapp(Data);
            return result;
        }
        private void ExecuteStatMonthHapp(DataTable Data)
        {
            // Same parameter handling as ExecuteStatMonNewStatistics, but the year comes from the
            // StartDate column and the statement calls
            // Proc_HSPR_IncidentMonthHappCorpNewStatistics_Static.
            DataRow row = Data.Rows[0];

            string hiIsSQLData = "";
            if (row.Table.Columns.Contains("hiIsSQLData"))
            {
                hiIsSQLData = row["hiIsSQLData"].ToString();
            }

            string SelClass = "0";
            if (row.Table.Columns.Contains("SelClass") && !string.IsNullOrEmpty(row["SelClass"].ToString()))
            {
                SelClass = row["SelClass"].ToString();
            }
            string TypeCode = string.Empty;
            if (row.Table.Columns.Contains("TypeCode") && !string.IsNullOrEmpty(row["TypeCode"].ToString()))
            {
                TypeCode = row["TypeCode"].ToString().Substring(0, row["TypeCode"].ToString().Length - 1);
            }

            string StrCondition = " AND UserCode = '" + Bp.LoginUserCode + "' ";

            string CreYear = "2000";
            // StartDate is used as the year text itself, so it must hold only a year for the two
            // following strings to be valid dates.
            if (row.Table.Columns.Contains("StartDate") && !string.IsNullOrEmpty(row["StartDate"].ToString()))
            {
                CreYear = row["StartDate"].ToString();
            }

            string StartDate1 = CreYear + "-01-01 00:00:00";
            string EndDate1 = CreYear + "-12-31 23:59:59";

            string CommIDs = "";
            if (row.Table.Columns.Contains("CommIDs"))
            {
                if (!string.IsNullOrEmpty(row["CommIDs"].ToString()) && row["CommIDs"].ToString() != "0")
                {
                    CommIDs = row["CommIDs"].ToString();
                }
            }
            else
            {
                CommIDs = Bp.LoginCommID;
            }


            string IsTousu = string.Empty;
            if (row.Table.Columns.Contains("IsTousu") && !string.IsNullOrEmpty(row["IsTousu"].ToString()))
            {
                if (row["IsTousu"].ToString() == "全部") { IsTousu = ""; } else { IsTousu = row["IsTousu"].ToString(); }
            }

            string IncidentPlace = string.Empty;
            if (row.Table.Columns.Contains("IncidentPlace") && !string.IsNullOrEmpty(row["IncidentPlace"].ToString()))
            {
                if (row["IncidentPlace"].ToString() == "全部") { IncidentPlace = ""; } else { IncidentPlace = row["IncidentPlace"].ToString(); }
            }


            using (var Conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                var Params = new DynamicParameters();
                string SqlString = "exec Proc_HSPR_IncidentMonthHappCorpNewStatistics_Static  @CommIDs='" + SqlText(CommIDs) + "',@IncidentDate1='" + AppGlobal.StrToDate(StartDate1).ToString() + "',@IncidentDate2='" + AppGlobal.StrToDate(EndDate1).ToString() + "',@TypeCode='" + SqlText(TypeCode) + "',@UserCode='" + Bp.LoginUserCode + "',@ClassID='" + AppGlobal.StrToInt(SelClass).ToString() + "',@IncidentPlace='" + SqlText(IncidentPlace) + "',@IsTousu='" + SqlText(IsTousu) + "' ";

                Params = new DynamicParameters();
                Params.Add("@CorpID", Bp.LoginCorpID);
                Params.Add("@UserCode", Bp.LoginUserCode);
                Params.Add("@ReportName", "报事按月汇总发生量统计");
                Params.Add("@ExecuteSQL", SqlString);
                Params.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                Conn.Execute("Proc_Job_Begin", Params, null, 120, CommandType.StoredProcedure);
            }
        }



        ///<summary>
        ///报事按月汇总发生量统计
        ///</summary>
        private string CorpIncidentStaticMonthHappLoadData(DataTable Data)
        {
            // Reads the monthly occurrence results for the login user through
            // HSPR_IncidentMonthHappCorpNewStatistics_Filter as flat grid JSON, not as a tree.
            // "-1" in hiIsSQLData empties the result.
            DataRow row = Data.Rows[0];

            string StrCondition = " AND UserCode='" + Bp.LoginUserCode.ToString() + "' ";

            string hiIsSQLData = "";
            if (row.Table.Columns.Contains("hiIsSQLData"))
            {
                hiIsSQLData = row["hiIsSQLData"].ToString();
            }

            if (hiIsSQLData == "-1")
            {
                StrCondition = StrCondition + " AND 1<0";
            }

            VelneRo TW = new VelneRo(Bp.LoginSQLConnStr);
            DataTable ResultDT = TW.HSPR_IncidentMonthHappCorpNewStatistics_Filter(StrCondition);

            return JSONHelper.DataTableToEasyUiJson(ResultDT);
        }

        /// <summary>
        /// 按报事获取报事
        /// </summary>
        private string getIncidentByID(DataRow Row)
        {
            // Fetches one incident: a page of size 1 from Tb_HSPR_IncidentAccept, keyed by IID.
            int PageCount;
            int Counts;
            int iPage = 1;
            int iRows = 1;
            string StrCondition = string.Empty;

            // Without an IncidentID value, the condition stays empty and the page request carries
            // no filter at all.
            if (Row.Table.Columns.Contains("IncidentID") && !string.IsNullOrEmpty(Row["IncidentID"].ToString()))
            {
                // SqlNumber keeps only a whole number: "123" stays 123, while "12a" becomes NULL,
                // and the condition IncidentID = NULL matches no row in SQL.
                StrCondition += " AND IncidentID = " + SqlNumber(Row["IncidentID"].ToString()) + "";
            }
            DataSet ResultDS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(), iPage, iRows, "IID", 0, "Tb_HSPR_IncidentAccept", "IID");


            string Json = JSONHelper.ToEasyUiGrid(ResultDS);
            return Json;
        }

        /// <summary>
        /// 协调
        /// </summary>
        public string GetCoordinateList(DataRow Row)
        {
            // Pages Tb_HSPR_IncidentCoordinate with a condition that BaseFun.ConvertSearchSql
            // builds from IncidentID, IsDelete and CommID. GetList receives page and rows straight
            // from the row, so both columns must exist and convert to Int32.
            int PageCount;
            int Counts;


            int iPage = 1;
            int iRows = 20;

            if (Row.Table.Columns.Contains("page") && !string.IsNullOrEmpty(Row["page"].ToString()))
            {
                iPage = Convert.ToInt32(Row["page"].ToString());
            }

            if (Row.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(Row["rows"].ToString()))
            {
                iRows = Convert.ToInt32(Row["rows"].ToString());
            }
          
            //条件搜索
            string[,] temp = new string[,] { 
                { "IncidentID",   "string" }, 
                { "IsDelete",   "string" }, 
                { "CommID", "string"} 
            };


            // Each pair in temp names a request column and a type tag that ConvertSearchSql reads
            // when it builds the condition.
            String StrCondition = BaseFun.ConvertSearchSql(Row, temp);

            DataSet ResultDS = BaseGetData.GetList(Bp.LoginSQLConnStr,out PageCount, out Counts, StrCondition.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IID", 0, "Tb_HSPR_IncidentCoordinate", "IID");


            string Json = JSONHelper.ToEasyUiGrid(ResultDS);
            return Json;
        }


        /// <summary>
        /// 报事维修材料发票查询
        /// </summary>
        public string GetIncidentMaterialList(DataRow Row)
        {
            // Same pattern as GetCoordinateList, over
            // view_HSPR_IncidentAccept_Club_Receipt_Filter: ConvertSearchSql on IncidentID,
            // IsDelete and CommID, with page and rows required in the row.
            int PageCount;
            int Counts;


            int iPage = 1;
            int iRows = 20;

            if (Row.Table.Columns.Contains("page") && !string.IsNullOrEmpty(Row["page"].ToString()))
            {
                iPage = Convert.ToInt32(Row["page"].ToString());
            }

            if (Row.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(Row["rows"].ToString()))
            {
                iRows = Convert.ToInt32(Row["rows"].ToString());
            }

            //条件搜索
            string[,] temp = new string[,] { 
                { "IncidentID",   "string" }, 
                { "IsDelete",   "string" }, 
                { "CommID", "string"} 
            };


            String StrCondition = BaseFun.ConvertSearchSql(Row, temp);

            DataSet ResultDS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IID", 0, "view_HSPR_IncidentAccept_Club_Receipt_Filter", "IID");


            string Json = JSONHelper.ToEasyUiGrid(ResultDS);
            return Json;
        }


        /// <summary>
        /// 报事维修费金额收取查询
        /// </summary>
        public string GetIncidentAmountList(DataRow Row)
        {
            // Pages view_HSPR_HandFees_Filter, keyed and sorted by FeesID, with ConvertSearchSql
            // over IncidentID, RoomID, CommID and CustID. page and rows must be present.
            int PageCount;
            int Counts;


            int iPage = 1;
            int iRows = 20;

            if (Row.Table.Columns.Contains("page") && !string.IsNullOrEmpty(Row["page"].ToString()))
            {
                iPage = Convert.ToInt32(Row["page"].ToString());
            }

            if (Row.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(Row["rows"].ToString()))
            {
                iRows = Convert.ToInt32(Row["rows"].ToString());
            }

            //条件搜索
            string[,] temp = new string[,] { 
                { "IncidentID",   "string" }, 
                { "RoomID",   "string" }, 
                { "CommID", "string"},
                { "CustID", "string"}
            };


            String StrCondition = BaseFun.ConvertSearchSql(Row, temp);

            DataSet ResultDS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "FeesID", 0, "view_HSPR_HandFees_Filter", "FeesID");


            string Json = JSONHelper.ToEasyUiGrid(ResultDS);
            return Json;
        }


        /// <summary>
        /// 协调信息查询
        /// </summary>
        private string GetCoordinateSearch(DataRow Row)
        {
            // Builds a condition for view_HSPR_Incident_IncidentCoordinateSearch from optional
            // request columns and pages it sorted by CoordinateDate with sort flag 1. A filter
            // applies only when its column exists and, for most filters, holds a non-empty value.
            // page and rows fall back to 1 and 20.
            int PageCount;
            int Counts;

            int iPage = 1;
            int iRows = 20;

            if (Row.Table.Columns.Contains("page") && !string.IsNullOrEmpty(Row["page"].ToString()))
            {
                iPage = Convert.ToInt32(Row["page"].ToString());
            }

            if (Row.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(Row["rows"].ToString()))
            {
                iRows = Convert.ToInt32(Row["rows"].ToString());
            }

            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
            if (Row.Table.Columns.Contains("CommIDs"))
            {
                if (!string.IsNullOrEmpty(Row["CommIDs"].ToString()) && Row["CommIDs"].ToString() != "0")
                {
                    // Each ID becomes an OR term inside a group seeded with the false 1 <> 1, so
                    // every term can start with OR: "3,17" gives " AND (1 <> 1  OR CommID = 3  OR
                    // CommID = 17  ) ". A non-numeric ID turns into CommID = NULL, which matches
                    // nothing, so the other IDs still count.
                    var commIDs = Row["CommIDs"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if(commIDs.Length > 0)
                    {
                        strSQL.Append(string.Format(" AND (1 <> 1 ", Row["CommIDs"].ToString().Trim()));
                        foreach (var commid in commIDs)
                        {
                            strSQL.Append(string.Format(" OR CommID = {0} ", SqlNumber(commid)));
                        }
                        strSQL.Append(" ) ");
                    }
                }
            }
            if (Row.Table.Columns.Contains("TypeCode") && !string.IsNullOrEmpty(Row["TypeCode"].ToString()))
            {
                // Quotes are stripped and each code becomes a substring LIKE, so "01,02" gives "
                // AND (1 < 0  OR TypeCode like '%01%' OR TypeCode like '%02%') ". The pattern
                // '%01%' also matches codes such as "0101" that merely contain it.
                var typecode = Row["TypeCode"].ToString().Replace("'", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (typecode.Length > 0)
                {
                    strSQL.Append(" AND (1 < 0 ");
                    typecode.ToList().ForEach(
                        delegate(string value)
                        {
                            strSQL.Append(string.Format(" OR TypeCode like '%{0}%'", value));
                        }
                        );
                    strSQL.Append(") ");
                }


            }
            if (Row.Table.Columns.Contains("ClassID") && Row["ClassID"].ToString() != "0")
            {
                // Compares the first character of ClassID with the number, so ClassID "2" matches
                // stored values "2", "21" and "203". An empty ClassID is not "0", so it becomes "=
                // NULL" and matches no row.
                strSQL.Append(string.Format(" and substring(ClassID,1,1) = {0}", SqlNumber(Row["ClassID"].ToString())));
            }

            // Only the literal 全部 ("all") skips the delete filter; any other value goes through
            // SqlNumber.
            if (Row.Table.Columns.Contains("IsDelete") && Row["IsDelete"].ToString() != "全部")
            {
                strSQL.Append(string.Format(" and IsDelete = {0}", SqlNumber(Row["IsDelete"].ToString())));
            }

            if (Row.Table.Columns.Contains("hiInfoSource") && !string.IsNullOrEmpty(Row["hiInfoSource"].ToString()))
            {
                strSQL.Append(string.Format(" and IncidentMode = '{0}'", SqlText(Row["hiInfoSource"].ToString())));
            }

            if (Row.Table.Columns.Contains("IncidentPlace") && !string.IsNullOrEmpty(Row["IncidentPlace"].ToString()))
            {
                strSQL.Append(string.Format(" and IncidentPlace = '{0}'", SqlText(Row["IncidentPlace"].ToString())));
            }

            // The presence of the column alone adds this filter; its value is never read.
            if (Row.Table.Columns.Contains("IsDispTypeText"))
            {
                strSQL.Append(" and IsDispTypeText = '已转协调' ");
            }
            if (Row.Table.Columns.Contains("IncidentNum") && !string.IsNullOrEmpty(Row["IncidentNum"].ToString()))
            {
                strSQL.Append(string.Format(" and IncidentNum like '%{0}%' ", SqlText(Row["IncidentNum"].ToString())));
            }
            if (Row.Table.Columns.Contains("CoordinateNum") && !string.IsNullOrEmpty(Row["CoordinateNum"].ToString()))
            {
                // CoordinateNum, CoordinateNum2 and CoordinateNum3 all search the same
                // CoordinateNum column, with DispType 1, 2 or 3 respectively. Filling two of them
                // requires both DispType values at once.
                strSQL.Append(string.Format("and DispType = 1 and CoordinateNum like '%{0}%'", SqlText(Row["CoordinateNum"].ToString())));
            }
            if (Row.Table.Columns.Contains("CoordinateNum2") && !string.IsNullOrEmpty(Row["CoordinateNum2"].ToString()))
            {
                strSQL.Append(string.Format(" and DispType = 2 and CoordinateNum like '%{0}%'", SqlText(Row["CoordinateNum2"].ToString())));
            }
            if (Row.Table.Columns.Contains("CoordinateNum3") && !string.IsNullOrEmpty(Row["CoordinateNum3"].ToString()))
            {
                strSQL.Append(string.Format(" and DispType = 3 and CoordinateNum like '%{0}%'", SqlText(Row["CoordinateNum3"].ToString())));
            }
            // BuildSNum and RegionSNum compare as numbers through SqlNumber. 全部 ("all") or an
            // empty value skips the building filter.
            if (Row.Table.Columns.Contains("BuildSNum") && Row["BuildSNum"].ToString() != "全部" && !string.IsNullOrEmpty(Row["BuildSNum"].ToString()))
            {
                strSQL.Append(string.Format(" and BuildSNum = {0} ", SqlNumber(Row["BuildSNum"].ToString())));
            }
            if (Row.Table.Columns.Contains("RegionSNum") && !string.IsNullOrEmpty(Row["RegionSNum"].ToString()))
            {
                strSQL.Append(string.Format(" and RegionSNum = {0} ", SqlNumber(Row["RegionSNum"].ToString())));
            }
            if (Row.Table.Columns.Contains("ObjectName") && !string.IsNullOrEmpty(Row["ObjectName"].ToString()))
            {
                strSQL.Append(string.Format(" and ObjectName like '%{0}%' ", SqlText(Row["ObjectName"].ToString())));
            }
            // Each date range applies only when both bounds are present and non-empty. BETWEEN
            // includes both ends, and the bounds go in as quoted text for the server to convert.
            if (Row.Table.Columns.Contains("IncidentDate1") && Row.Table.Columns.Contains("IncidentDate2")
                && !string.IsNullOrEmpty(Row["IncidentDate1"].ToString()) && !string.IsNullOrEmpty(Row["IncidentDate2"].ToString()))
            {
                strSQL.Append(string.Format(" and IncidentDate between '{0}' and '{1}' ", SqlText(Row["IncidentDate1"].ToString()), SqlText(Row["IncidentDate2"].ToString())));
            }
            if (Row.Table.Columns.Contains("ReserveDate1") && Row.Table.Columns.Contains("ReserveDate2")
                && !string.IsNullOrEmpty(Row["ReserveDate1"].ToString()) && !string.IsNullOrEmpty(Row["ReserveDate2"].ToString()))
            {
                strSQL.Append(string.Format(" and ReserveDate between '{0}' and '{1}' ", SqlText(Row["ReserveDate1"].ToString()), SqlText(Row["ReserveDate2"].ToString())));
            }
            if (Row.Table.Columns.Contains("CoordinateDateBeginDate") && Row.Table.Columns.Contains("CoordinateDateEndDate")
                && !string.IsNullOrEmpty(Row["CoordinateDateBeginDate"].ToString()) && !string.IsNullOrEmpty(Row["CoordinateDateEndDate"].ToString()))
            {
                strSQL.Append(string.Format(" and CoordinateDate between '{0}' and '{1}' ", SqlText(Row["CoordinateDateBeginDate"].ToString()), SqlText(Row["CoordinateDateEndDate"].ToString())));
            }
            if (Row.Table.Columns.Contains("State") && !string.IsNullOrEmpty(Row["State"].ToString()))
            {
                // Only the first comma-separated state is used, so "X,Y" filters on X alone. When
                // that state is 已完结 ("finished"), a MainEndDate range is added if both of its
                // bounds are given.
                var item = Row["State"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (item.Length > 0)
                {
                    strSQL.Append(string.Format(" and State = '{0}' ", SqlText(item[0])));

                    if (item[0] == "已完结")
                    {
                        if (Row.Table.Columns.Contains("MainEndDate1") && Row.Table.Columns.Contains("MainEndDate2")
                            && !string.IsNullOrEmpty(Row["MainEndDate1"].ToString()) && !string.IsNullOrEmpty(Row["MainEndDate2"].ToString()))
                        {
                            strSQL.Append(string.Format(" and MainEndDate between '{0}' and '{1}' ", SqlText(Row["MainEndDate1"].ToString()), SqlText(Row["MainEndDate2"].ToString())));
                        }
                    }
                }
            }
            // The person and place fields from here on are substring matches, while CustName,
            // DispTypeName, IncidentReply, Achievelimit and ServiceQuality are exact matches.
            if (Row.Table.Columns.Contains("CoordinateMan") && !string.IsNullOrEmpty(Row["CoordinateMan"].ToString()))
            {
                strSQL.Append(string.Format(" and CoordinateMan like '%{0}%' ", SqlText(Row["CoordinateMan"].ToString())));
            }
            if (Row.Table.Columns.Contains("CoordinateContent") && !string.IsNullOrEmpty(Row["CoordinateContent"].ToString()))
            {
                strSQL.Append(string.Format(" and CoordinateContent like '%{0}%' ", SqlText(Row["CoordinateContent"].ToString())));
            }
            if (Row.Table.Columns.Contains("CustName") && !string.IsNullOrEmpty(Row["CustName"].ToString()))
            {
                strSQL.Append(string.Format(" and CustName = '{0}'", SqlText(Row["CustName"].ToString())));
            }
            if (Row.Table.Columns.Contains("RoomSign") && !string.IsNullOrEmpty(Row["RoomSign"].ToString()))
            {
                strSQL.Append(string.Format(" and RoomSign like '%{0}%' ", SqlText(Row["RoomSign"].ToString())));
            }
            if (Row.Table.Columns.Contains("DispTypeName") && !string.IsNullOrEmpty(Row["DispTypeName"].ToString()))
            {
                strSQL.Append(string.Format(" and DispTypeName = '{0}' ", SqlText(Row["DispTypeName"].ToString())));
            }
            if (Row.Table.Columns.Contains("DispType") && !string.IsNullOrEmpty(Row["DispType"].ToString()))
            {
                // DispType "1" keeps rows that have a DispType; any other non-empty value keeps
                // rows where it is null.
                if (Row["DispType"].ToString() == "1")
                {
                    strSQL.Append(" and  DispType is not null ");
                }
                else
                {
                    strSQL.Append(" and DispType is null ");
                }
            }
            if (Row.Table.Columns.Contains("IncidentReply") && !string.IsNullOrEmpty(Row["IncidentReply"].ToString()))
            {
                strSQL.Append(string.Format(" and IncidentReply = '{0}' ", SqlText(Row["IncidentReply"].ToString())));
            }
            if (Row.Table.Columns.Contains("Achievelimit") && !string.IsNullOrEmpty(Row["Achievelimit"].ToString()))
            {
                strSQL.Append(string.Format(" and Achievelimit = '{0}' ", SqlText(Row["Achievelimit"].ToString())));
            }
            if (Row.Table.Columns.Contains("DueAmount") && !string.IsNullOrEmpty(Row["DueAmount"].ToString()))
            {
                // 有 ("has") keeps rows with DueAmount above 0, and 无 ("none") keeps rows with 0 or
                // null. Any other value adds no filter.
                switch (Row["DueAmount"].ToString())
                {
                    case "有":
                        strSQL.Append(" and isnull(DueAmount,0) > 0 ");
                        break;
                    case "无":
                        strSQL.Append(" and isnull(DueAmount,0) = 0 ");
                        break;
                    default:
                        break;
                }
            }
            if (Row.Table.Columns.Contains("AdmiMan") && !string.IsNullOrEmpty(Row["AdmiMan"].ToString()))
            {
                strSQL.Append(string.Format(" and AdmiMan like '%{0}%' ", SqlText(Row["AdmiMan"].ToString())));
            }
            if (Row.Table.Columns.Contains("DealMan") && !string.IsNullOrEmpty(Row["DealMan"].ToString()))
            {
                strSQL.Append(string.Format(" and DealMan like '%{0}%' ", SqlText(Row["DealMan"].ToString())));
            }
            if (Row.Table.Columns.Contains("FinishUser") && !string.IsNullOrEmpty(Row["FinishUser"].ToString()))
            {
                strSQL.Append(string.Format(" and FinishUser like '%{0}%' ", SqlText(Row["FinishUser"].ToString())));
            }
            if (Row.Table.Columns.Contains("IncidentMan") && !string.IsNullOrEmpty(Row["IncidentMan"].ToString()))
            {
                strSQL.Append(string.Format(" and IncidentMan like '%{0}%' ", SqlText(Row["IncidentMan"].ToString())));
            }
            if (Row.Table.Columns.Contains("RegionalPlace") && !string.IsNullOrEmpty(Row["RegionalPlace"].ToString()))
            {
                strSQL.Append(string.Format(" and RegionalPlace like '%{0}%' ", SqlText(Row["RegionalPlace"].ToString())));
            }
            if (Row.Table.Columns.Contains("RegionalName") && !string.IsNullOrEmpty(Row["RegionalName"].ToString()))
            {
                strSQL.Append(string.Format(" and RegionalName like '%{0}%' ", SqlText(Row["RegionalName"].ToString())));
            }
            if (Row.Table.Columns.Contains("ServiceQuality") && !string.IsNullOrEmpty(Row["ServiceQuality"].ToString()))
            {
                strSQL.Append(string.Format(" and ServiceQuality = '{0}' ", SqlText(Row["ServiceQuality"].ToString())));
            }
            // RegList "1" keeps rows that have a RegList value; any other non-empty value keeps
            // rows without one.
            if (Row.Table.Columns.Contains("RegList") && !string.IsNullOrEmpty(Row["RegList"].ToString()))
            {
                if (Row["RegList"].ToString() == "1")
                {
                    strSQL.Append(" and RegList is not null");
                }
                else
                {
                    strSQL.Append(" and RegList is null");
                }
            }
            string IsTousu = "";
            if (Row.Table.Columns.Contains("IsTousu"))
            {
                IsTousu = Row["IsTousu"].ToString();
            }
            // isnull(IsTousu,0) counts null as 0, so IsTousu "0" matches both rows holding 0 and
            // rows holding null.
            if (IsTousu != "")
            {
                strSQL.Append(" and isnull(IsTousu,0) ='" + SqlText(IsTousu) + "'");
            }


            Bp.LoginExcelSQL = strSQL.ToString();
            // iPage and iRows default to 1 and 20 when page or rows is missing or empty. IID is
            // passed as the key column.
            DataSet ResultDS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strSQL.ToString(), iPage, iRows, "CoordinateDate", 1, "view_HSPR_Incident_IncidentCoordinateSearch", "IID");

            string Json = JSONHelper.ToEasyUiGrid(ResultDS);
            return Json;
        }

        /// <summary>
        /// 收费查询 Json
        /// </summary>
        private string GetSelectIncidentFeesSeachList(DataRow Row)
        {
            // Pages view_HSPR_IncidentFeesSearch_Filter, keyed by FeesID and sorted by FeesDueDate
            // with flag 1. The login community is always a filter, whatever the request holds.
            int PageCount;
            int Counts;
            int iPage = 1;
            int iRows = 20;

            if (Row.Table.Columns.Contains("page") && !string.IsNullOrEmpty(Row["page"].ToString()))
            {
                iPage = Convert.ToInt32(Row["page"].ToString());
            }

            if (Row.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(Row["rows"].ToString()))
            {
                iRows = Convert.ToInt32(Row["rows"].ToString());
            }

            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
            // Bp.LoginCommID is written into the condition as it is, so it must already be a
            // number for the SQL to parse.
            strSQL.Append(string.Format(" and CommID = {0} ", Bp.LoginCommID));

            if (Row.Table.Columns.Contains("TypeID") && !string.IsNullOrEmpty(Row["TypeID"].ToString()))
            {
                // TypeID is read as a list of type codes. Quotes are removed, and each item
                // becomes a substring LIKE on TypeCode, OR-ed inside a group seeded with the false
                // 1 < 0.
                var typecode = Row["TypeID"].ToString().Replace("'", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (typecode.Length > 0)
                {
                    strSQL.Append(" AND (1 < 0 ");
                    typecode.ToList().ForEach(
                        delegate(string value)
                        {
                            strSQL.Append(string.Format(" OR TypeCode like '%{0}%'", value));
                        }
                        );
                    strSQL.Append(") ");
                }
            }
            if (Row.Table.Columns.Contains("IncidentNum") && !string.IsNullOrEmpty(Row["IncidentNum"].ToString()))
            {
                strSQL.Append(string.Format(" and IncidentNum like '%{0}%' ", SqlText(Row["IncidentNum"].ToString())));
            }
            if (Row.Table.Columns.Contains("CoordinateNum") && !string.IsNullOrEmpty(Row["CoordinateNum"].ToString()))
            {
                strSQL.Append(string.Format("and DispType = 1 and CoordinateNum like '%{0}%'", SqlText(Row["CoordinateNum"].ToString())));
            }
            if (Row.Table.Columns.Contains("CoordinateNum2") && !string.IsNullOrEmpty(Row["CoordinateNum2"].ToString()))
            {
                strSQL.Append(string.Format(" and DispType = 2 and CoordinateNum like '%{0}%'", SqlText(Row["CoordinateNum2"].ToString())));
            }
            if (Row.Table.Columns.Contains("BuildSNum") && Row["BuildSNum"].ToString() != "全部" && !string.IsNullOrEmpty(Row["BuildSNum"].ToString()))
            {
                strSQL.Append(string.Format(" and BuildSNum = {0} ", SqlNumber(Row["BuildSNum"].ToString())));
            }
            if (Row.Table.Columns.Contains("RegionSNum") && !string.IsNullOrEmpty(Row["RegionSNum"].ToString()))
            {
                strSQL.Append(string.Format(" and RegionSNum = {0} ", SqlNumber(Row["RegionSNum"].ToString())));
            }
            if (Row.Table.Columns.Contains("IncidentDate1") && Row.Table.Columns.Contains("IncidentDate2")
                && !string.IsNullOrEmpty(Row["IncidentDate1"].ToString()) && !string.IsNullOrEmpty(Row["IncidentDate2"].ToString()))
            {
                strSQL.Append(string.Format(" and IncidentDate between '{0}' and '{1}' ", SqlText(Row["IncidentDate1"].ToString()), SqlText(Row["IncidentDate2"].ToString())));
            }
            if (Row.Table.Columns.Contains("AdmiMan") && !string.IsNullOrEmpty(Row["AdmiMan"].ToString()))
            {
                strSQL.Append(string.Format(" and AdmiMan like '%{0}%' ", SqlText(Row["AdmiMan"].ToString())));
            }
            if (Row.Table.Columns.Contains("DealMan") && !string.IsNullOrEmpty(Row["DealMan"].ToString()))
            {
                strSQL.Append(string.Format(" and DealMan like '%{0}%' ", SqlText(Row["DealMan"].ToString())));
            }
            // CustID and RoomID compare numerically through SqlNumber; a non-numeric value gives =
            // NULL and an empty page.
            if (Row.Table.Columns.Contains("CustID") && !string.IsNullOrEmpty(Row["CustID"].ToString()))
            {
                strSQL.Append(string.Format(" and CustID = {0}", SqlNumber(Row["CustID"].ToString())));
            }
            if (Row.Table.Columns.Contains("RoomID") && !string.IsNullOrEmpty(Row["RoomID"].ToString()))
            {
                strSQL.Append(string.Format(" and RoomID = {0}", SqlNumber(Row["RoomID"].ToString())));
            }
            if (Row.Table.Columns.Contains("CostID") && !string.IsNullOrEmpty(Row["CostID"].ToString()))
            {
                // Builds a quoted IN list: "C1,C2" yields "'C1','C2',", and Substring drops the
                // trailing comma, giving " and CostCode IN ('C1','C2')". Splitting with
                // RemoveEmptyEntries inside the Length check guarantees at least one item, so the
                // list is never empty.
                var CostIDs = Row["CostID"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (CostIDs.Length > 0)
                {
                    StringBuilder sqlString = new StringBuilder();
                    foreach (var item in CostIDs)
                    {
                        sqlString.Append("'");
                        sqlString.Append(SqlText(item));
                        sqlString.Append("'");
                        sqlString.Append(",");
                    }

                    strSQL.Append(string.Format(" and CostCode IN ({0})", sqlString.ToString().Substring(0, sqlString.Length - 1)));
                }
            }
            string IsTousu = "";
            if (Row.Table.Columns.Contains("IsTousu"))
            {
                IsTousu = Row["IsTousu"].ToString();
            }
            if (IsTousu != "")
            {
                strSQL.Append(" and isnull(IsTousu,0) ='" + SqlText(IsTousu) + "'");
            }

            DataSet ResultDS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strSQL.ToString(), iPage, iRows, "FeesDueDate", 1, "view_HSPR_IncidentFeesSearch_Filter", "FeesID");

            string Json = JSONHelper.ToEasyUiGrid(ResultDS);
            return Json;
        }

        /// <summary>
        /// 督单查询
        /// </summary>
        private string GetReminderSearch(DataRow Row)
        {
            // Pages view_HSPR_Incident_IncidentReminder_Filter, keyed by InfoID and sorted by
            // RemindersDate with flag 1. Several request columns keep the coordination page's
            // names but filter other view columns. The CoordinateDate range filters RemindersDate,
            // CoordinateMan filters UserName, CoordinateContent filters InfoContent, and IsGenjin
            // filters RegList.
            int PageCount;
            int Counts;


            int iPage = 1;
            int iRows = 20;

            if (Row.Table.Columns.Contains("page") && !string.IsNullOrEmpty(Row["page"].ToString()))
            {
                iPage = Convert.ToInt32(Row["page"].ToString());
            }

            if (Row.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(Row["rows"].ToString()))
            {
                iRows = Convert.ToInt32(Row["rows"].ToString());
            }

            System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
            if (Row.Table.Columns.Contains("CommIDs"))
            {
                if (!string.IsNullOrEmpty(Row["CommIDs"].ToString()) && Row["CommIDs"].ToString() != "0")
                {
                    var commIDs = Row["CommIDs"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (commIDs.Length > 0)
                    {
                        strSQL.Append(string.Format(" AND (1 <> 1 ", Row["CommIDs"].ToString().Trim()));
                        foreach (var commid in commIDs)
                        {
                            strSQL.Append(string.Format(" OR CommID = {0} ", SqlNumber(commid)));
                        }
                        strSQL.Append(" ) ");
                    }
                }
            }
            else
            {
                // The login community applies only when the CommIDs column is missing. A present
                // but empty or "0" CommIDs adds no community filter at all.
                strSQL.Append(string.Format(" AND CommID = {0} ", Bp.LoginCommID)); 
            }
            if (Row.Table.Columns.Contains("TypeCode") && !string.IsNullOrEmpty(Row["TypeCode"].ToString()))
            {
                var typecode = Row["TypeCode"].ToString().Replace("'", "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (typecode.Length > 0)
                {
                    strSQL.Append(" AND (1 < 0 ");
                    typecode.ToList().ForEach(
                        delegate(string value)
                        {
                            strSQL.Append(string.Format(" OR TypeCode like '%{0}%'", value));
                        }
                        );
                    strSQL.Append(") ");
                }
            }
            // SelClass other than "0" restricts the first character of ClassID, as ClassID does in
            // GetCoordinateSearch.
            if (Row.Table.Columns.Contains("SelClass") && Row["SelClass"].ToString() != "0")
            {
                strSQL.Append(string.Format(" and substring(ClassID,1,1) = {0}", SqlNumber(Row["SelClass"].ToString())));
            }

            // DrDel holds the delete flag; only 全部 ("all") skips it.
            if (Row.Table.Columns.Contains("DrDel") && Row["DrDel"].ToString() != "全部")
            {
                strSQL.Append(string.Format(" and IsDelete = {0}", SqlNumber(Row["DrDel"].ToString())));
            }

            if (Row.Table.Columns.Contains("InfoSource") && !string.IsNullOrEmpty(Row["InfoSource"].ToString()))
            {
                strSQL.Append(string.Format(" and IncidentMode = '{0}'", SqlText(Row["InfoSource"].ToString())));
            }

            if (Row.Table.Columns.Contains("IncidentPlace") && !string.IsNullOrEmpty(Row["IncidentPlace"].ToString()))
            {
                strSQL.Append(string.Format(" and IncidentPlace = '{0}'", SqlText(Row["IncidentPlace"].ToString())));
            }

            if (Row.Table.Columns.Contains("IsDispTypeText"))
            {
                strSQL.Append(" and IsDispTypeText = '已转协调' ");
            }
            if (Row.Table.Columns.Contains("IncidentNum") && !string.IsNullOrEmpty(Row["IncidentNum"].ToString()))
            {
                strSQL.Append(string.Format(" and IncidentNum like '%{0}%' ", SqlText(Row["IncidentNum"].ToString())));
            }
            if (Row.Table.Columns.Contains("CoordinateNum") && !string.IsNullOrEmpty(Row["CoordinateNum"].ToString()))
            {
                strSQL.Append(string.Format("and DispType = 1 and CoordinateNum like '%{0}%'", SqlText(Row["CoordinateNum"].ToString())));
            }
            if (Row.Table.Columns.Contains("CoordinateNum2") && !string.IsNullOrEmpty(Row["CoordinateNum2"].ToString()))
            {
                strSQL.Append(string.Format(" and DispType = 2 and CoordinateNum like '%{0}%'", SqlText(Row["CoordinateNum2"].ToString())));
            }
            if (Row.Table.Columns.Contains("CoordinateNum3") && !string.IsNullOrEmpty(Row["CoordinateNum3"].ToString()))
            {
                strSQL.Append(string.Format(" and DispType = 3 and CoordinateNum like '%{0}%'", SqlText(Row["CoordinateNum3"].ToString())));
            }
            if (Row.Table.Columns.Contains("BuildSNum") && Row["BuildSNum"].ToString() != "全部" && !string.IsNullOrEmpty(Row["BuildSNum"].ToString()))
            {
                strSQL.Append(string.Format(" and BuildSNum = {0} ", SqlNumber(Row["BuildSNum"].ToString())));
            }
            if (Row.Table.Columns.Contains("RegionSNum") && !string.IsNullOrEmpty(Row["RegionSNum"].ToString()))
            {
                strSQL.Append(string.Format(" and RegionSNum = {0} ", SqlNumber(Row["RegionSNum"].ToString())));
            }
            if (Row.Table.Columns.Contains("IncidentDateStart") && Row.Table.Columns.Contains("IncidentDateEnd")
                && !string.IsNullOrEmpty(Row["IncidentDateStart"].ToString()) && !string.IsNullOrEmpty(Row["IncidentDateEnd"].ToString()))
            {
                strSQL.Append(string.Format(" and IncidentDate between '{0}' and '{1}' ", SqlText(Row["IncidentDateStart"].ToString()), SqlText(Row["IncidentDateEnd"].ToString())));
            }
            if (Row.Table.Columns.Contains("ReserveDateStart") && Row.Table.Columns.Contains("ReserveDateEnd")
                && !string.IsNullOrEmpty(Row["ReserveDateStart"].ToString()) && !string.IsNullOrEmpty(Row["ReserveDateEnd"].ToString()))
            {
                strSQL.Append(string.Format(" and ReserveDate between '{0}' and '{1}' ", SqlText(Row["ReserveDateStart"].ToString()), SqlText(Row["ReserveDateEnd"].ToString())));
            }
            if (Row.Table.Columns.Contains("CoordinateDateBeginDate") && Row.Table.Columns.Contains("CoordinateDateEndDate")
                && !string.IsNullOrEmpty(Row["CoordinateDateBeginDate"].ToString()) && !string.IsNullOrEmpty(Row["CoordinateDateEndDate"].ToString()))
            {
                strSQL.Append(string.Format(" and RemindersDate between '{0}' and '{1}' ", SqlText(Row["CoordinateDateBeginDate"].ToString()), SqlText(Row["CoordinateDateEndDate"].ToString())));
            }

            // DrDealState is used whole, whereas GetCoordinateSearch keeps only the first item of
            // State. 已完结 ("finished") adds the MainEndDate range when both bounds exist.
            if (Row.Table.Columns.Contains("DrDealState") && !string.IsNullOrEmpty(Row["DrDealState"].ToString()))
            {
                strSQL.Append(string.Format(" and State = '{0}' ", SqlText(Row["DrDealState"].ToString())));
                if (Row["DrDealState"].ToString() == "已完结")
                {
                    if (Row.Table.Columns.Contains("MainEndDateStart") && Row.Table.Columns.Contains("MainEndDateEnd")
                        && !string.IsNullOrEmpty(Row["MainEndDateStart"].ToString()) && !string.IsNullOrEmpty(Row["MainEndDateEnd"].ToString()))
                    {
                        strSQL.Append(string.Format(" and MainEndDate between '{0}' and '{1}' ", SqlText(Row["MainEndDateStart"].ToString()), SqlText(Row["MainEndDateEnd"].ToString())));
                    }
                }
            }

            if (Row.Table.Columns.Contains("CoordinateMan") && !string.IsNullOrEmpty(Row["CoordinateMan"].ToString()))
            {
                strSQL.Append(string.Format(" and UserName like '%{0}%' ", SqlText(Row["CoordinateMan"].ToString())));
            }
            if (Row.Table.Columns.Contains("CoordinateContent") && !string.IsNullOrEmpty(Row["CoordinateContent"].ToString()))
            {
                strSQL.Append(string.Format(" and InfoContent like '%{0}%' ", SqlText(Row["CoordinateContent"].ToString())));
            }
            if (Row.Table.Columns.Contains("ObjectName") && !string.IsNullOrEmpty(Row["ObjectName"].ToString()))
            {
                strSQL.Append(string.Format(" and ObjectName like '%{0}%' ", SqlText(Row["ObjectName"].ToString())));
            }
            if (Row.Table.Columns.Contains("CustName") && !string.IsNullOrEmpty(Row["CustName"].ToString()))
            {
                // Customer name is a substring match here, whereas GetCoordinateSearch requires an
                // exact name.
                strSQL.Append(" and CustName like '%" + SqlText(Row["CustName"].ToString()) + "%' ");
            }
            if (Row.Table.Columns.Contains("tel") && !string.IsNullOrEmpty(Row["tel"].ToString()))
            {
                strSQL.Append(" and Phone like '%" + SqlText(Row["tel"].ToString()) + "%' ");
            }
            if (Row.Table.Columns.Contains("RoomSign") && !string.IsNullOrEmpty(Row["RoomSign"].ToString()))
            {
                strSQL.Append(string.Format(" and RoomSign like '%{0}%' ", SqlText(Row["RoomSign"].ToString())));
            }
            if (Row.Table.Columns.Contains("drDispType") && !string.IsNullOrEmpty(Row["drDispType"].ToString()))
            {
                // drDispType compares DispType with a value, while DispType, checked next, only
                // tests for null. Both can apply together.
                strSQL.Append(string.Format(" and DispType = '{0}' ", SqlText(Row["drDispType"].ToString())));
            }
            if (Row.Table.Columns.Contains("DispType") && !string.IsNullOrEmpty(Row["DispType"].ToString()))
            {
                if (Row["DispType"].ToString() == "1")
                {
                    strSQL.Append(" and not DispType is null ");
                }
                else
                {
                    strSQL.Append(" and DispType is  null ");
                }
            }
            if (Row.Table.Columns.Contains("DrReply") && !string.IsNullOrEmpty(Row["DrReply"].ToString()))
            {
                strSQL.Append(string.Format(" and IncidentReply = '{0}' ", SqlText(Row["DrReply"].ToString())));
            }
            if (Row.Table.Columns.Contains("DrAchieve") && !string.IsNullOrEmpty(Row["DrAchieve"].ToString()))
            {
                strSQL.Append(string.Format(" and Achievelimit = '{0}' ", SqlText(Row["DrAchieve"].ToString())));
            }
            if (Row.Table.Columns.Contains("DrFees") && !string.IsNullOrEmpty(Row["DrFees"].ToString()))
            {
                // DrFees uses "1" and "0" where GetCoordinateSearch uses 有 and 无; any other value
                // adds no filter.
                switch (Row["DrFees"].ToString())
                {
                    case "1":
                        strSQL.Append(" and isnull(DueAmount,0) > 0 ");
                        break;
                    case "0":
                        strSQL.Append(" and isnull(DueAmount,0) = 0 ");
                        break;
                    default:
                        break;
                }
            }
            if (Row.Table.Columns.Contains("AdmiMan") && !string.IsNullOrEmpty(Row["AdmiMan"].ToString()))
            {
                strSQL.Append(string.Format(" and AdmiMan like '%{0}%' ", SqlText(Row["AdmiMan"].ToString())));
            }
            if (Row.Table.Columns.Contains("DealMan") && !string.IsNullOrEmpty(Row["DealMan"].ToString()))
            {
                strSQL.Append(string.Format(" and DealMan like '%{0}%' ", SqlText(Row["DealMan"].ToString())));
            }
            if (Row.Table.Columns.Contains("FinishUser") && !string.IsNullOrEmpty(Row["FinishUser"].ToString()))
            {
                strSQL.Append(string.Format(" and FinishUser like '%{0}%' ", SqlText(Row["FinishUser"].ToString())));
            }
            if (Row.Table.Columns.Contains("IncidentMan") && !string.IsNullOrEmpty(Row["IncidentMan"].ToString()))
            {
                strSQL.Append(string.Format(" and IncidentMan like '%{0}%' ", SqlText(Row["IncidentMan"].ToString())));
            }
            if (Row.Table.Columns.Contains("RegionalPlace") && !string.IsNullOrEmpty(Row["RegionalPlace"].ToString()))
            {
                strSQL.Append(string.Format(" and RegionalPlace like '%{0}%' ", SqlText(Row["RegionalPlace"].ToString())));
            }
            if (Row.Table.Columns.Contains("RegionalName") && !string.IsNullOrEmpty(Row["RegionalName"].ToString()))
            {
                strSQL.Append(string.Format(" and RegionalName like '%{0}%' ", SqlText(Row["RegionalName"].ToString())));
            }
            if (Row.Table.Columns.Contains("ServiceQuality") && !string.IsNullOrEmpty(Row["ServiceQuality"].ToString()))
            {
                strSQL.Append(string.Format(" and ServiceQuality = '{0}' ", SqlText(Row["ServiceQuality"].ToString())));
            }
            // IsGenjin "1" keeps rows with a RegList value; any other non-empty value keeps rows
            // without one.
            if (Row.Table.Columns.Contains("IsGenjin") && !string.IsNullOrEmpty(Row["IsGenjin"].ToString()))
            {
                if (Row["IsGenjin"].ToString() == "1")
                {
                    strSQL.Append(" and RegList is not null");
                }
                else
                {
                    strSQL.Append(" and RegList is null");
                }
            }
            string IsTousu = "";
            if (Row.Table.Columns.Contains("IsTousu"))
            {
                IsTousu = Row["IsTousu"].ToString();
            }
            if (IsTousu != "")
            {
                // As elsewhere, isnull makes a null IsTousu match "0".
                strSQL.Append(" and isnull(IsTousu,0) ='" + SqlText(IsTousu) + "'");
            }

            DataSet ResultDS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strSQL.ToString(), iPage, iRows, "RemindersDate", 1, "view_HSPR_Incident_IncidentReminder_Filter", "InfoID");

            string Json = JSONHelper.ToEasyUiGrid(ResultDS);
            return Json;
        }

        /// <summary>
        /// 业主问题回复
        /// </summary>
        public string GetIncidentReplyList(DataRow Row)
        {
            // Pages Tb_HSPR_IncidentReply, sorted by IncidentID and keyed by IID, with
            // ConvertSearchSql over IncidentID plus an extra IsDelete filter.
            int PageCount;
            int Counts;


            int iPage = 1;
            int iRows = 20;

            if (Row.Table.Columns.Contains("page") && !string.IsNullOrEmpty(Row["page"].ToString()))
            {
                iPage = Convert.ToInt32(Row["page"].ToString());
            }

            if (Row.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(Row["rows"].ToString()))
            {
                iRows = Convert.ToInt32(Row["rows"].ToString());
            }



            //条件搜索
            string[,] temp = new string[,] { 
                { "IncidentID",   "string" }
            };



            String StrCondition = BaseFun.ConvertSearchSql(Row, temp);

            // IsDelete is read without a Contains check, so the column must exist. It is matched
            // with LIKE '%v%', a substring match on its text, so "1" also matches "10" or "21".
            if (!string.IsNullOrEmpty(Row["IsDelete"].ToString()))
            {
                StrCondition += " and IsDelete like '%" + SqlText(Row["IsDelete"].ToString()) + "%' ";
            }

            DataSet ResultDS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IncidentID", 0, "Tb_HSPR_IncidentReply", "IID");


            string Json = JSONHelper.ToEasyUiGrid(ResultDS);
            return Json;
        }


        /// <summary>
        /// 报事类别设置查询
        /// </summary>
        public string GetIncidentTypeList(DataRow Row)
        {
            // Returns one incident type as JSON. The names and codes of its assigned and
            // processing roles are added as four extra columns of the first row.
            string TypeCode = "";
            // TypeCode must be a column of the row. An empty value removes the WHERE clause, and
            // the query then returns every type.
            TypeCode = Row["TypeCode"].ToString();

            StringBuilder StrSQL = new StringBuilder();
            StrSQL.Append("select * ");
            StrSQL.Append(" FROM Tb_HSPR_CorpIncidentType ");
            if (TypeCode != "")
            {
                // Quotes are doubled inline here rather than through SqlText; the effect on the
                // literal is the same.
                StrSQL.Append(" where TypeCode ='" + TypeCode.Replace("'", "''") + "'");
            }
            // The type table is read through PubConstant.PrivateConnectionString, while the role
            // lookups below use Bp.LoginSQLConnStr. The using block disposes the DataSet after the
            // JSON has been built from its table.
            using (DataSet ResultDataSet = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(StrSQL.ToString()))
            {
                DataTable ResultDataTable = ResultDataSet.Tables[0];

                // The four columns are added to the result table so the role text can be stored on
                // the row and appear in the JSON.
                ResultDataTable.Columns.Add("AssignedPost");  //函数增加列 - 1013平台开发优化 
                ResultDataTable.Columns.Add("AssignedPostIDs");  //函数增加列 - 1013平台开发优化 
                ResultDataTable.Columns.Add("ProcessPost");     //处理职位名称
                ResultDataTable.Columns.Add("ProcessPostIDs");     //处理职位ID
                // Only the first returned row is annotated, and at least one row is required: an
                // empty result makes Rows[0] throw IndexOutOfRangeException. When several types
                // are returned, the other rows keep the new columns null.
                DataRow TypeRow = ResultDataTable.Rows[0];

                #region 指派职位

                TbHSPRIncidentTypeAssignedPost AssignedPostModel = new TbHSPRIncidentTypeAssignedPost
                {
                    CorpTypeID = AppGlobal.StrToLong(TypeRow["CorpTypeID"].ToString())
                };

                // Assigned posts are looked up by CorpTypeID, parsed from the row with
                // AppGlobal.StrToLong; the model is passed by ref to the filter method.
                DataTable AssignedPostTbl = new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentTypeAssignedPost_Filter(ref AssignedPostModel);

                // With no assigned rows, AssignedPost and AssignedPostIDs stay null rather than
                // becoming empty strings.
                if (AssignedPostTbl.Rows.Count > 0)
                {
                    List<string> ConAssignedPostName = new List<string>();
                    List<string> ConAssignedPostID = new List<string>();
                    foreach (DataRow _CustRole in AssignedPostTbl.Rows)
                    {
                        // Each RoleCode is wrapped in quotes so that the joined text can go
                        // straight into an IN list; e.g. R1 and R2 give "'R1','R2'".
                        ConAssignedPostID.Add(string.Format("'{0}'", _CustRole["RoleCode"].ToString()));
                    }
                    string str_conAssignedPostID = string.Join(",", ConAssignedPostID.ToArray());

                    // The role lookup receives the list as extra SQL text in SQLEx: " AND RoleCode
                    // IN ('R1','R2')".
                    TbSysRole modelRole = new TbSysRole { SQLEx = string.Format(" AND RoleCode IN ({0})", str_conAssignedPostID) };
                    DataTable TblRole = new VelneRo(Bp.LoginSQLConnStr).Sys_Role_Base_Filter(ref modelRole);
                    foreach (DataRow RoleRow in TblRole.Rows)
                    {
                        ConAssignedPostName.Add(RoleRow["RoleName"].ToString());
                    }

                    // Names are joined with commas in the order the role query returns them. The
                    // ID list keeps the assignment order with its quotes stripped, e.g. "R1,R2".
                    // The two lists can therefore differ in order, and in length when a code has
                    // no role row.
                    TypeRow["AssignedPost"] = string.Join(",", ConAssignedPostName.ToArray());   //函数增加列 - 1013平台开发优化 
                    TypeRow["AssignedPostIDs"] = str_conAssignedPostID.Replace("'", string.Empty);   //函数增加列 - 1013平台开发优化 

                }

                #endregion

                #region 处理职位

                // Processing posts repeat the same lookup against
                // HSPR_IncidentTypeProcessPost_Filter and fill ProcessPost and ProcessPostIDs in
                // the same way.
                TbHSPRIncidentTypeProcessPost ProcessPostModel = new TbHSPRIncidentTypeProcessPost
                {
                    CorpTypeID = AppGlobal.StrToLong(TypeRow["CorpTypeID"].ToString())
                };

                DataTable ProcessPostTbl = new VelneRo(Bp.LoginSQLConnStr).HSPR_IncidentTypeProcessPost_Filter(ref ProcessPostModel);

                if (ProcessPostTbl.Rows.Count > 0)
                {
                    List<string> ConProcessPostName = new List<string>();
                    List<string> ConProcessPostID = new List<string>();
                    foreach (DataRow _CustRole in ProcessPostTbl.Rows)
                    {
                        ConProcessPostID.Add(string.Format("'{0}'", _CustRole["RoleCode"].ToString()));
                    }
                    string str_conProcessPostID = string.Join(",", ConProcessPostID.ToArray());

                    TbSysRole modelRole = new TbSysRole { SQLEx = string.Format(" AND RoleCode IN ({0})", str_conProcessPostID) };
                    DataTable TblRole = new VelneRo(Bp.LoginSQLConnStr).Sys_Role_Base_Filter(ref modelRole);
                    foreach (DataRow RoleRow in TblRole.Rows)
                    {
                        ConProcessPostName.Add(RoleRow["RoleName"].ToString());
                    }

                    TypeRow["ProcessPost"] = string.Join(",", ConProcessPostName.ToArray());   //函数增加列 - 1013平台开发优化 
                    TypeRow["ProcessPostIDs"] = str_conProcessPostID.Replace("'", string.Empty);   //函数增加列 - 1013平台开发优化 

                }



                #endregion

                string Json = JSONHelper.FromDataTable(ResultDataTable);
                return Json;
            }
        }

       
        /// <summary>
        /// 报事变更记录
        /// </summary>
        public string GetIncidentChangeList(DataRow Row)
        {
            // Pages view_HSPR_IncidentAccept_Change_Filter sorted by ChangeDate. ConvertSearchSql
            // handles the listed columns, with ChangeDateStart and ChangeDateEnd tagged mindate
            // and maxdate as the range bounds.
            int PageCount;
            int Counts;


            int iPage = 1;
            int iRows = 20;
            if (Row.Table.Columns.Contains("page") && !string.IsNullOrEmpty(Row["page"].ToString()))
            {
                iPage = Convert.ToInt32(Row["page"].ToString());

            }
            if (Row.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(Row["rows"].ToString()))
            {
                iRows = Convert.ToInt32(Row["rows"].ToString());
            }
            


            //条件搜索
            string[,] temp = new string[,] { 
                { "TypeName",   "string" }, 
                { "IncidentNum",   "string" }, 
                { "ChangeDateStart",   "mindate" }, 
                { "ChangeDateEnd",   "maxdate" }, 
                { "UserName",   "string" }
            };



            String StrCondition = BaseFun.ConvertSearchSql(Row, temp);

            // The login community ID is always added, and it is written into the condition
            // unparsed.
            StrCondition += string.Format(" AND CommID = {0} ", Bp.LoginCommID);

            string IsTousu = "";
            if (Row.Table.Columns.Contains("IsTousu"))
            {
                IsTousu = Row["IsTousu"].ToString();
            }
            if (IsTousu != "")
            {
                // isnull(IsTousu,0) means a request value "0" also matches rows where IsTousu is
                // null.
                StrCondition = StrCondition + " and isnull(IsTousu,0) ='" + SqlText(IsTousu) + "'";
            }


            // page and rows are read straight from the row for GetList, so both must exist and
            // convert to Int32.
            DataSet ResultDS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ChangeDate", 0, "view_HSPR_IncidentAccept_Change_Filter", "IId");


            string Json = JSONHelper.ToEasyUiGrid(ResultDS);
            return Json;
        }

        /// <summary>
        /// 打印空白工单
        /// </summary>
        public string GetIncidentPrintBlankList(DataRow Row)
        {
            // Pages view_HSPR_Incident_Blank_Print_Filter, sorted by PrintDateTime, for the login
            // community.
            int PageCount;
            int Counts;


            int iPage = 1;
            int iRows = 20;

            if (Row.Table.Columns.Contains("page") && !string.IsNullOrEmpty(Row["page"].ToString()))
            {
                iPage = Convert.ToInt32(Row["page"].ToString());
            }

            if (Row.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(Row["rows"].ToString()))
            {
                iRows = Convert.ToInt32(Row["rows"].ToString());
            }
            if (Row.Table.Columns.Contains("UserCode") && !string.IsNullOrEmpty(Row["UserCode"].ToString()))
            {
                // The literal 全部 ("all") is replaced with "" in the request row itself before
                // ConvertSearchSql reads UserCode, so it is never searched for as a user code.
                Row["UserCode"] = Row["UserCode"].ToString() == "全部" ? "" : Row["UserCode"].ToString();
            }


            //条件搜索
            string[,] temp = new string[,] { 
                { "IncidentNum",   "string" }, 
                { "PrintDateTimeStart",   "mindate" }, 
                { "PrintDateTimeEnd",   "maxdate" }, 
                { "UserCode",   "string" }
            };

            String StrCondition = BaseFun.ConvertSearchSql(Row, temp);

            StrCondition += string.Format(" AND CommID = {0} ", Bp.LoginCommID);

            DataSet ResultDS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "PrintDateTime", 0, "view_HSPR_Incident_Blank_Print_Filter", "IId");


            string Json = JSONHelper.ToEasyUiGrid(ResultDS);
            return Json;
        }

        /// <summary>
        /// 报事延期控制
        /// </summary>
        public string GetIncidentControlList(DataRow Row)
        {
            // Pages view_HSPR_Incident_EndDateHis_Filter sorted by ChangeDate for the login
            // community. The filters are two date ranges tagged mindate/maxdate and two coordinate
            // number filters.
            int PageCount;
            int Counts;
           
            int iPage = 1;
            int iRows = 20;

            if (Row.Table.Columns.Contains("page") && !string.IsNullOrEmpty(Row["page"].ToString()))
            {
                iPage = Convert.ToInt32(Row["page"].ToString());
            }

            if (Row.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(Row["rows"].ToString()))
            {
                iRows = Convert.ToInt32(Row["rows"].ToString());
            }



            //条件搜索
            string[,] temp = new string[,] { 
                { "TypeName",   "string" }, 
                { "IncidentNum",   "string" }, 
                { "CustName",   "string" }, 
                { "RoomSign",   "string" }, 
                { "OldMainEndDateStart",   "mindate" }, 
                { "OldMainEndDateEnd",   "maxdate" }, 
                { "ChangeDateStart",   "mindate" }, 
                { "ChangeDateEnd",   "maxdate" }
            };

            String StrCondition = BaseFun.ConvertSearchSql(Row, temp);

            StrCondition = StrCondition + string.Format(" AND CommID = {0} ", Bp.LoginCommID);

            // CoordinateNum and CoordinateNum2 must both exist as columns. Both filter the same
            // CoordinateNum column, so when both are filled a row must contain both substrings.
            if (!string.IsNullOrEmpty(Row["CoordinateNum"].ToString()))
            {
                StrCondition = StrCondition + " and CoordinateNum like '%" + SqlText(Row["CoordinateNum"].ToString()) + "%' ";
            }

            if (!string.IsNullOrEmpty(Row["CoordinateNum2"].ToString()))
            {
                StrCondition = StrCondition + "and CoordinateNum like '%" + SqlText(Row["CoordinateNum2"].ToString()) + "%' ";
            }

            DataSet ResultDS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ChangeDate", 0, "view_HSPR_Incident_EndDateHis_Filter", "IId");


            string Json = JSONHelper.ToEasyUiGrid(ResultDS);
            return Json;
        }

        /// <summary>
        /// 报事查询
        /// </summary>
        public string GetIncidentSeachList(DataRow Row)
        {
            // Main incident search over view_HSPR_IncidentSeach_Filter, keyed by IncidentID and
            // sorted by CommID then IncidentDate with flag 1. The hi-prefixed request columns are
            // first copied into the plain columns that ConvertSearchSql and the later filters
            // read. The condition is then built in pieces.
            int PageCount;
            int Counts;


            int iPage = 1;
            int iRows = 20;

            if (Row.Table.Columns.Contains("page") && !string.IsNullOrEmpty(Row["page"].ToString()))
            {
                iPage = Convert.ToInt32(Row["page"].ToString());
            }

            if (Row.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(Row["rows"].ToString()))
            {
                iRows = Convert.ToInt32(Row["rows"].ToString());
            }
            // Copying writes into the row, so each target column (BuildSNum here, and ClassID,
            // IsDelete and the others below) must already exist in the request table, or the
            // assignment throws ArgumentException. 全部 ("all") becomes "" for BuildSNum and
            // IsDelete, and "0" becomes "" for ClassID.
            if (Row.Table.Columns.Contains("hiBuildSNum") && !string.IsNullOrEmpty(Row["hiBuildSNum"].ToString()))
            {
                Row["BuildSNum"] = Row["hiBuildSNum"].ToString() == "全部" ? "" : Row["hiBuildSNum"].ToString();
            }
            if (Row.Table.Columns.Contains("hiClassID") && !string.IsNullOrEmpty(Row["hiClassID"].ToString()))
            {
                Row["ClassID"] = Row["hiClassID"].ToString() == "0" ? "" : Row["hiClassID"].ToString();
            }

            if (Row.Table.Columns.Contains("hiIsDelete") && !string.IsNullOrEmpty(Row["hiIsDelete"].ToString()))
            {
                Row["IsDelete"] = Row["hiIsDelete"].ToString() == "全部" ? "" : Row["hiIsDelete"].ToString();
            }

            if (Row.Table.Columns.Contains("hiIncidentPlace") && !string.IsNullOrEmpty(Row["hiIncidentPlace"].ToString()))
            {
                Row["IncidentPlace"] = Row["hiIncidentPlace"].ToString();
            }

            if (Row.Table.Columns.Contains("hiDispTypeName") && !string.IsNullOrEmpty(Row["hiDispTypeName"].ToString()))
            {
                Row["DispTypeName"] = Row["hiDispTypeName"].ToString();
            }

            if (Row.Table.Columns.Contains("hiRegionSNum") && !string.IsNullOrEmpty(Row["hiRegionSNum"].ToString()))
            {
                Row["RegionSNum"] = Row["hiRegionSNum"].ToString();
            }

            if (Row.Table.Columns.Contains("hiDispType") && !string.IsNullOrEmpty(Row["hiDispType"].ToString()))
            {
                Row["DispType"] = Row["hiDispType"].ToString();
            }

            if (Row.Table.Columns.Contains("hiState") && !string.IsNullOrEmpty(Row["hiState"].ToString()))
            {
                Row["State"] = Row["hiState"].ToString();
            }

            if (Row.Table.Columns.Contains("hiAchievelimit") && !string.IsNullOrEmpty(Row["hiAchievelimit"].ToString()))
            {
                Row["Achievelimit"] = Row["hiAchievelimit"].ToString();
            }

            if (Row.Table.Columns.Contains("hiServiceQuality") && !string.IsNullOrEmpty(Row["hiServiceQuality"].ToString()))
            {
                Row["ServiceQuality"] = Row["hiServiceQuality"].ToString();
            }

            if (Row.Table.Columns.Contains("hiIncidentReply") && !string.IsNullOrEmpty(Row["hiIncidentReply"].ToString()))
            {
                Row["IncidentReply"] = Row["hiIncidentReply"].ToString();
            }

            if (Row.Table.Columns.Contains("hiIncidentMode") && !string.IsNullOrEmpty(Row["hiIncidentMode"].ToString()))
            {
                Row["IncidentMode"] = Row["hiIncidentMode"].ToString();
            }
            if (Row.Table.Columns.Contains("hiRegList") && !string.IsNullOrEmpty(Row["hiRegList"].ToString()))
            {
                Row["RegList"] = Row["hiRegList"].ToString();
            }


            //条件搜索
            string[,] temp = new string[,] { 
                { "ClassID",   "string" }, 
                { "IncidentPlace",   "string" }, 
                { "DispTypeName",   "string" }, 
                { "DispTypeState",   "string" }, 
                { "RegionSNum",   "string" }, 
                { "RegionalPlace",   "string" }, 
                { "RegionalName",   "string" }, 
                { "DispType",   "string" }, 
                { "State",   "string" }, 
                { "IsDispTypeText",   "string" }, 
                { "Achievelimit",   "string" }, 
                { "ServiceQuality",   "string" }, 
                { "IncidentReply",   "string" }, 
                { "IncidentNum",   "string" }, 
                { "CoordinateNum",   "string" }, 
                { "AdmiMan",   "string" }, 
                { "DealMan",   "string" }, 
                { "FinishUser",   "string" }, 
                { "IsDelete",   "string" }, 
                { "hiIncidentMode",   "string" }, 
                { "RegList",   "string" }
            };

            String StrCondition = BaseFun.ConvertSearchSql(Row, temp);

            // Community IDs use the same OR group as GetCoordinateSearch, and a missing CommIDs
            // column falls back to the login community.
            if (Row.Table.Columns.Contains("CommIDs"))
            {
                if (!string.IsNullOrEmpty(Row["CommIDs"].ToString()) && Row["CommIDs"].ToString() != "0")
                {
                    var commIDs = Row["CommIDs"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (commIDs.Length > 0)
                    {
                        StrCondition += string.Format(" AND (1 <> 1 ", Row["CommIDs"].ToString().Trim());
                        foreach (var commid in commIDs)
                        {
                            StrCondition += string.Format(" OR CommID = {0} ", SqlNumber(commid));
                        }
                        StrCondition += " ) ";
                    }
                }
            }
            else
            {
                StrCondition += string.Format(" AND CommID = {0} ", Bp.LoginCommID);
            }

            // BuildSNum goes through StrToInt and is skipped when the result is 0; otherwise the
            // parsed number, not the raw text, is written into the condition.
            if (!string.IsNullOrEmpty(Row["BuildSNum"].ToString()))
            {
                if (AppGlobal.StrToInt(Row["BuildSNum"].ToString()) != 0)
                {
                    StrCondition = StrCondition + " AND BuildSNum = " + AppGlobal.StrToInt(Row["BuildSNum"].ToString()).ToString() + " ";
                }
            }

            // All three coordinate numbers search the same CoordinateNum column as substrings, and
            // all three columns must exist in the row.
            if (!string.IsNullOrEmpty(Row["CoordinateNum"].ToString()))
            {
                StrCondition = StrCondition + " and CoordinateNum like '%" + SqlText(Row["CoordinateNum"].ToString()) + "%' ";
            }

            if (!string.IsNullOrEmpty(Row["CoordinateNum2"].ToString()))
            {
                StrCondition = StrCondition + "and CoordinateNum like '%" + SqlText(Row["CoordinateNum2"].ToString()) + "%' ";
            }

            if (!string.IsNullOrEmpty(Row["CoordinateNum3"].ToString()))
            {
                StrCondition = StrCondition + "and CoordinateNum like '%" + SqlText(Row["CoordinateNum3"].ToString()) + "%' ";
            }

            // DueAmount, ObjectName and the later date columns are read without Contains checks
            // and must exist. DueAmount is a substring match on the amount's text.
            if (!string.IsNullOrEmpty(Row["DueAmount"].ToString()))
            {
                StrCondition = StrCondition + "and DueAmount like '%" + SqlText(Row["DueAmount"].ToString()) + "%' ";
            }  

            if (!string.IsNullOrEmpty(Row["ObjectName"].ToString()))
            {
                StrCondition = StrCondition + "and ObjectName like '%" + SqlText(Row["ObjectName"].ToString()) + "%' ";
            }


            // TypeID is treated as a list of type codes, each a substring LIKE inside an OR group
            // seeded with false. Without TypeID, or when it splits into nothing (e.g. ","), rows
            // are limited to those whose TypeCode is set and is not a lone comma.
            if (Row.Table.Columns.Contains("TypeID") && !string.IsNullOrEmpty(Row["TypeID"].ToString()))
            {
                var typecode = Row["TypeID"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (typecode.Length > 0)
                {
                    StrCondition += " AND (1 < 0 ";
                    foreach (var item in typecode)
                    {
                        StrCondition += string.Format(" OR TypeCode LIKE '%{0}%'", SqlText(item));
                    }
                    StrCondition += ") ";
                }
                else
                {
                    StrCondition += " AND (TypeCode IS NOT NULL AND TypeCode <> ',' ) "; 
                }
            }
            else
            {
                StrCondition += " AND (TypeCode IS NOT NULL AND TypeCode <> ',' ) "; 
            }

            var IncidentDateStart = Row["IncidentDateStart"].ToString();
            var IncidentDateEnd = Row["IncidentDateEnd"].ToString();
            if (IncidentDateStart != "")
            {
                // Each bound applies on its own. StrToDate parses the text, and ToString() writes
                // it back in the current culture.
                StrCondition = StrCondition + " and IncidentDate  >= '" + AppGlobal.StrToDate(IncidentDateStart).ToString() + "' ";
            }

            if (IncidentDateEnd != "")
            {
                StrCondition = StrCondition + " and IncidentDate  <= '" + AppGlobal.StrToDate(IncidentDateEnd).ToString() + "' ";
            }

            var ReserveDateStart = Row["ReserveDateStart"].ToString();
            var ReserveDateEnd = Row["ReserveDateEnd"].ToString();
            if (ReserveDateStart != "")
            {
                StrCondition = StrCondition + " and ReserveDate  >= '" + AppGlobal.StrToDate(ReserveDateStart).ToString() + "' ";
            }

            if (ReserveDateEnd != "")
            {
                StrCondition = StrCondition + " and ReserveDate  <= '" + AppGlobal.StrToDate(ReserveDateEnd).ToString() + "' ";
            }

            // The completion range applies only when State is 已完结 ("finished"). Its bounds are
            // widened to whole days: the start is formatted with time 00:00:00 and the end with
            // 23:59:59, so an end date entered without a time still covers that day.
            if (Row.Table.Columns.Contains("State") && Row["State"].ToString() == "已完结")
            {
                if (Row.Table.Columns.Contains("hiMainEndDateStart"))
                {
                    var MainEndDateStart = Row["hiMainEndDateStart"].ToString();
                    if (MainEndDateStart != "")
                    {
                        StrCondition = StrCondition + " and MainEndDate  >= '" + AppGlobal.StrToDate(MainEndDateStart).ToString("yyyy-MM-dd 00:00:00") + "' ";
                    }
                }
                if (Row.Table.Columns.Contains("hiMainEndDateEnd"))
                {
                    var MainEndDateEnd = Row["hiMainEndDateEnd"].ToString();
                    if (MainEndDateEnd != "")
                    {
                        StrCondition = StrCondition + " and MainEndDate <= '" + AppGlobal.StrToDate(MainEndDateEnd).ToString("yyyy-MM-dd 23:59:59") + "' ";
                    }
                }
            }
            if (Row.Table.Columns.Contains("CustName") && !string.IsNullOrEmpty(Row["CustName"].ToString()))
            {
                StrCondition = StrCondition + " and CustName like '%" + SqlText(Row["CustName"].ToString()) + "%' ";
            }
            if (Row.Table.Columns.Contains("RoomSign") && !string.IsNullOrEmpty(Row["RoomSign"].ToString()))
            {
                StrCondition = StrCondition + " and RoomSign like '%" + SqlText(Row["RoomSign"].ToString()) + "%' ";
            }

            if (Row.Table.Columns.Contains("tel") && !string.IsNullOrEmpty(Row["tel"].ToString()))
            {
                StrCondition = StrCondition + " and Phone like '%" + SqlText(Row["tel"].ToString()) + "%' ";
            }

            Bp.LoginExcelSQL = StrCondition.ToString();
            // page and rows are read straight from the row, so both must exist and convert to
            // Int32.
            DataSet ResultDS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CommID,IncidentDate", 1, "view_HSPR_IncidentSeach_Filter", "IncidentID");


            string Json = JSONHelper.ToEasyUiGrid(ResultDS);
            return Json;
        }

        /// <summary>
        /// 报事汇总统计 ，表格
        /// </summary>
        public string GetIncidentNewStatisticsList(DataRow Row)
        {
            // Unlike the job-based reports, rebuilds the summary statistics inside the request: it
            // clears the user's rows, runs a fixed series of insert and update steps, then pages
            // the result view. WarrantyFlag and TousuFlag stay 0 for every step.
            int WarrantyFlag = 0;
            int TousuFlag = 0;
            int Counts = 0;
            int PageCount = 0;

            int page = 1;
            int rows = 20;
            if (Row.Table.Columns.Contains("page") && !string.IsNullOrEmpty(Row["page"].ToString()))
            {
                page = Convert.ToInt32(Row["page"].ToString());
            }

            if (Row.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(Row["rows"].ToString()))
            {
                rows = Convert.ToInt32(Row["rows"].ToString());
            }

            //报修类型

            if (Row.Table.Columns.Contains("ClassName") && !string.IsNullOrEmpty(Row["ClassName"].ToString()))
            {
                Row["ClassName"] = Row["ClassName"].ToString() == "全部" ? "" : Row["ClassName"].ToString();
            }

            #region 执行存储过程

            // A hiIsSQLData of "" or "1" triggers the rebuild, and "-1" skips it and returns no
            // rows. Any other value, such as "0", skips the rebuild but still pages the rows left
            // from an earlier run.
            string hiIsSQLData = "";
            if (Row.Table.Columns.Contains("hiIsSQLData"))
            {
                hiIsSQLData = Row["hiIsSQLData"].ToString();
            }

            string SelClass = "0";
            if (Row.Table.Columns.Contains("SelClass") && !string.IsNullOrEmpty(Row["SelClass"].ToString()))
            {
                SelClass = Row["SelClass"].ToString();
            }
            string TypeCode = string.Empty;
            if (Row.Table.Columns.Contains("TypeCode") && !string.IsNullOrEmpty(Row["TypeCode"].ToString()))
            {
                // Same quoted-list form as ExecuteStat: "A01,B02" becomes "('A01','B02')", and an
                // all-comma value becomes empty.
                TypeCode = string.Format("('{0}')", string.Join("','", Row["TypeCode"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => SqlText(s))));
                TypeCode = TypeCode == "('')" ? string.Empty : TypeCode;
            }

            string StrCondition = " AND UserCode = '" + Bp.LoginUserCode + "' ";

            // The four date columns are read without Contains checks and must be present.
            string StartDate1 = Row["IncidentBeginDate"].ToString();
            string EndDate1 = Row["IncidentEndDate"].ToString();
            string StartDate2 = Row["MainStartEndDate"].ToString();
            string EndDate2 = Row["MainEndEndDate"].ToString();
            string CommIDs = "";
            if (Row.Table.Columns.Contains("CommIDs"))
            {
                if (!string.IsNullOrEmpty(Row["CommIDs"].ToString()) && Row["CommIDs"].ToString() != "0")
                {
                    CommIDs = Row["CommIDs"].ToString();
                }
            }
            else
            {
                CommIDs = Bp.LoginCommID;
            }

            string IncidentMode = "";
            if (Row.Table.Columns.Contains("hiInfoSource") && !string.IsNullOrEmpty(Row["hiInfoSource"].ToString()))
            {
                IncidentMode = Row["hiInfoSource"].ToString();
            }
            if (IncidentMode == "全部") { IncidentMode = ""; }

            string Warranty = string.Empty;
            if (Row.Table.Columns.Contains("Warranty") && !string.IsNullOrEmpty(Row["Warranty"].ToString()))
            {
                if (Row["Warranty"].ToString() == "全部") { Warranty = ""; } else { Warranty = Row["Warranty"].ToString(); }
            }

            string IsTousu = string.Empty;
            if (Row.Table.Columns.Contains("IsTousu") && !string.IsNullOrEmpty(Row["IsTousu"].ToString()))
            {
                if (Row["IsTousu"].ToString() == "全部") { IsTousu = ""; } else { IsTousu = Row["IsTousu"].ToString(); }
            }

            string IncidentPlace = string.Empty;
            if (Row.Table.Columns.Contains("IncidentPlace") && !string.IsNullOrEmpty(Row["IncidentPlace"].ToString()))
            {
                if (Row["IncidentPlace"].ToString() == "全部") { IncidentPlace = ""; } else { IncidentPlace = Row["IncidentPlace"].ToString(); }
            }


            if (hiIsSQLData == "" || hiIsSQLData == "1")
            {
                VelneRo TW1 = new VelneRo(Bp.LoginSQLConnStr);
                // The user's old rows are deleted first, so the insert that follows starts from an
                // empty set for this user code.
                TW1.HSPR_Incident_CommNewStatistics_Delete(Bp.LoginUserCode);

                VelneRo TW2 = new VelneRo(Bp.LoginSQLConnStr);
                // The insert creates the rows that the update steps below fill in. Every step
                // receives the same fourteen arguments, so a change to the filters has to be made
                // in all of them.
                TW2.HSPR_Incident_CommNewStatistics_Ins(CommIDs,
                                                        AppGlobal.StrToDate(StartDate1),
                                                        AppGlobal.StrToDate(EndDate1),
                                                        AppGlobal.StrToDate(StartDate2),
                                                        AppGlobal.StrToDate(EndDate2),
                                                        TypeCode,
                                                        Bp.LoginUserCode,
                                                        AppGlobal.StrToInt(SelClass),
                                                        WarrantyFlag,
                                                        TousuFlag,
                                                        IncidentMode,
                                                        Warranty,
                                                        IncidentPlace,
                                                        IsTousu
                                                         );
              //派工
                VelneRo TW2Upd6 = new VelneRo(Bp.LoginSQLConnStr);
                // Runs after the insert; this and the remaining count steps follow in the fixed
                // order written here, each on a new VelneRo instance.
                TW2Upd6.HSPR_Incident_CommNewStatistics_InsUpdateDispatchingHappen(CommIDs,
                                                        AppGlobal.StrToDate(StartDate1),
                                                        AppGlobal.StrToDate(EndDate1),
                                                        AppGlobal.StrToDate(StartDate2),
                                                        AppGlobal.StrToDate(EndDate2),
                                                        TypeCode,
                                                        Bp.LoginUserCode,
                                                        AppGlobal.StrToInt(SelClass),
                                                        WarrantyFlag,
                                                        TousuFlag,
                                                        IncidentMode,
                                                        Warranty,
                                                        IncidentPlace,
                                                        IsTousu
                                                         );

                //协调
                VelneRo TW2Upd7 = new VelneRo(Bp.LoginSQLConnStr);
                TW2Upd7.HSPR_Incident_CommNewStatistics_InsUpdateCoordinationHappen(CommIDs,
                                                        AppGlobal.StrToDate(StartDate1),
                                                        AppGlobal.StrToDate(EndDate1),
                                                        AppGlobal.StrToDate(StartDate2),
                                                        AppGlobal.StrToDate(EndDate2),
                                                        TypeCode,
                                                        Bp.LoginUserCode,
                                                        AppGlobal.StrToInt(SelClass),
                                                        WarrantyFlag,
                                                        TousuFlag,
                                                        IncidentMode,
                                                        Warranty,
                                                        IncidentPlace,
                                                        IsTousu
                                                         );
                
                //派工完结
                VelneRo TW2Upd8 = new VelneRo(Bp.LoginSQLConnStr);
                TW2Upd8.HSPR_Incident_CommNewStatistics_InsUpdateDispatchingFinish(CommIDs,
                                                        AppGlobal.StrToDate(StartDate1),
                                                        AppGlobal.StrToDate(EndDate1),
                                                        AppGlobal.StrToDate(StartDate2),
                                                        AppGlobal.StrToDate(EndDate2),
                                                        TypeCode,
                                                        Bp.LoginUserCode,
                                                        AppGlobal.StrToInt(SelClass),
                                                        WarrantyFlag,
                                                        TousuFlag,
                                                        IncidentMode,
                                                        Warranty,
                                                        IncidentPlace,
                                                        IsTousu
                                                         );
                
                //协调完结
                VelneRo TW2Upd9 = new VelneRo(Bp.LoginSQLConnStr);
                TW2Upd9.HSPR_Incident_CommNewStatistics_InsUpdateCoordinationFinish(CommIDs,
                                                        AppGlobal.StrToDate(StartDate1),
                                                        AppGlobal.StrToDate(EndDate1),
                                                        AppGlobal.StrToDate(StartDate2),
                                                        AppGlobal.StrToDate(EndDate2),
                                                        TypeCode,
                                                        Bp.LoginUserCode,
                                                        AppGlobal.StrToInt(SelClass),
                                                        WarrantyFlag,
                                                        TousuFlag,
                                                        IncidentMode,
                                                        Warranty,
                                                        IncidentPlace,
                                                        IsTousu
                                                         );
                
                //按时完结
                VelneRo TW2Upd10 = new VelneRo(Bp.LoginSQLConnStr);
                TW2Upd10.HSPR_Incident_CommNewStatistics_InsUpdateScheduleFinish(CommIDs,
                                                        AppGlobal.StrToDate(StartDate1),
                                                        AppGlobal.StrToDate(EndDate1),
                                                        AppGlobal.StrToDate(StartDate2),
                                                        AppGlobal.StrToDate(EndDate2),
                                                        TypeCode,
                                                        Bp.LoginUserCode,
                                                        AppGlobal.StrToInt(SelClass),
                                                        WarrantyFlag,
                                                        TousuFlag,
                                                        IncidentMode,
                                                        Warranty,
                                                        IncidentPlace,
                                                        IsTousu
                                                         );
              
                //超时完结
                VelneRo TW2Upd11 = new VelneRo(Bp.LoginSQLConnStr);
                TW2Upd11.HSPR_Incident_CommNewStatistics_InsUpdateLateFinish(CommIDs,
                                                        AppGlobal.StrToDate(StartDate1),
                                                        AppGlobal.StrToDate(EndDate1),
                                                        AppGlobal.StrToDate(StartDate2),
                                                        AppGlobal.StrToDate(EndDate2),
                                                        TypeCode,
                                                        Bp.LoginUserCode,
                                                        AppGlobal.StrToInt(SelClass),
                                                        WarrantyFlag,
                                                        TousuFlag,
                                                        IncidentMode,
                                                        Warranty,
                                                        IncidentPlace,
                                                        IsTousu
                                                         );

                //发生总数
                VelneRo TW2Upd12 = new VelneRo(Bp.LoginSQLConnStr);
                TW2Upd12.HSPR_Incident_CommNewStatistics_InsUpdateIncidentHapperNum(CommIDs,
                                                        AppGlobal.StrToDate(StartDate1),
                                                        AppGlobal.StrToDate(EndDate1),
                                                        AppGlobal.StrToDate(StartDate2),
                                                        AppGlobal.StrToDate(EndDate2),
                                                        TypeCode,
                                                        Bp.LoginUserCode,
                                                        AppGlobal.StrToInt(SelClass),
                                                        WarrantyFlag,
                                                        TousuFlag,
                                                        IncidentMode,
                                                        Warranty,
                                                        IncidentPlace,
                                                        IsTousu
                                                         );

                //发生派工数
                VelneRo TW2Upd13 = new VelneRo(Bp.LoginSQLConnStr);
                TW2Upd13.HSPR_Incident_CommNewStatistics_InsUpdateIncidentHapperDispNum(CommIDs,
                                                        AppGlobal.StrToDate(StartDate1),
                                                        AppGlobal.StrToDate(EndDate1),
                                                        AppGlobal.StrToDate(StartDate2),
                                                        AppGlobal.StrToDate(EndDate2),
                                                        TypeCode,
                                                        Bp.LoginUserCode,
                                                        AppGlobal.StrToInt(SelClass),
                                                        WarrantyFlag,
                                                        TousuFlag,
                                                        IncidentMode,
                                                        Warranty,
                                                        IncidentPlace,
                                                        IsTousu
                                                         );

                //发生派工逾期数
                VelneRo TW2Upd14 = new VelneRo(Bp.LoginSQLConnStr);
                TW2Upd14.HSPR_Incident_CommNewStatistics_InsUpdateIncidentBeoverdueDispNum(CommIDs,
                                                        AppGlobal.StrToDate(StartDate1),
                                                        AppGlobal.StrToDate(EndDate1),
                                                        AppGlobal.StrToDate(StartDate2),
                                                        AppGlobal.StrToDate(EndDate2),
                                                        TypeCode,
                                                        Bp.LoginUserCode,
                                                        AppGlobal.StrToInt(SelClass),
                                                        WarrantyFlag,
                                                        TousuFlag,
                                                        IncidentMode,
                                                        Warranty,
                                                        IncidentPlace,
                                                        IsTousu
                                                         );

                //发生派工按时数
                VelneRo TW2Upd15 = new VelneRo(Bp.LoginSQLConnStr);
                TW2Upd15.HSPR_Incident_CommNewStatistics_InsUpdateOnScheduleDispNum(CommIDs,
                                                        AppGlobal.StrToDate(StartDate1),
                                                        AppGlobal.StrToDate(EndDate1),
                                                        AppGlobal.StrToDate(StartDate2),
                                                        AppGlobal.StrToDate(EndDate2),
                                                        TypeCode,
                                                        Bp.LoginUserCode,
                                                        AppGlobal.StrToInt(SelClass),
                                                        WarrantyFlag,
                                                        TousuFlag,
                                                        IncidentMode,
                                                        Warranty,
                                                        IncidentPlace,
                                                        IsTousu
                                                         );

                //发生完结数
                VelneRo TW2Upd16 = new VelneRo(Bp.LoginSQLConnStr);
                TW2Upd16.HSPR_Incident_CommNewStatistics_InsUpdateIncidentFinishNum(CommIDs,
                                                        AppGlobal.StrToDate(StartDate1),
                                                        AppGlobal.StrToDate(EndDate1),
                                                        AppGlobal.StrToDate(StartDate2),
                                                        AppGlobal.StrToDate(EndDate2),
                                                        TypeCode,
                                                        Bp.LoginUserCode,
                                                        AppGlobal.StrToInt(SelClass),
                                                        WarrantyFlag,
                                                        TousuFlag,
                                                        IncidentMode,
                                                        Warranty,
                                                        IncidentPlace,
                                                        IsTousu
                                                         );

                //发生完结超时数
                VelneRo TW2Upd17 = new VelneRo(Bp.LoginSQLConnStr);
                TW2Upd17.HSPR_Incident_CommNewStatistics_InsUpdateBeoverduetFinishNum(CommIDs,
                                                        AppGlobal.StrToDate(StartDate1),
                                                        AppGlobal.StrToDate(EndDate1),
                                                        AppGlobal.StrToDate(StartDate2),
                                                        AppGlobal.StrToDate(EndDate2),
                                                        TypeCode,
                                                        Bp.LoginUserCode,
                                                        AppGlobal.StrToInt(SelClass),
                                                        WarrantyFlag,
                                                        TousuFlag,
                                                        IncidentMode,
                                                        Warranty,
                                                        IncidentPlace,
                                                        IsTousu
                                                         );

                //发生完结按时数
                VelneRo TW2Upd18 = new VelneRo(Bp.LoginSQLConnStr);
                TW2Upd18.HSPR_Incident_CommNewStatistics_InsUpdateOnScheduleFinishNum(CommIDs,
                                                        AppGlobal.StrToDate(StartDate1),
                                                        AppGlobal.StrToDate(EndDate1),
                                                        AppGlobal.StrToDate(StartDate2),
                                                        AppGlobal.StrToDate(EndDate2),
                                                        TypeCode,
                                                        Bp.LoginUserCode,
                                                        AppGlobal.StrToInt(SelClass),
                                                        WarrantyFlag,
                                                        TousuFlag,
                                                        IncidentMode,
                                                        Warranty,
                                                        IncidentPlace,
                                                        IsTousu
                                                         );

                //发生回复数
                VelneRo TW2Upd19 = new VelneRo(Bp.LoginSQLConnStr);
                TW2Upd19.HSPR_Incident_CommNewStatistics_InsUpdateIncidentReplyNum(CommIDs,
                                                        AppGlobal.StrToDate(StartDate1),
                                                        AppGlobal.StrToDate(EndDate1),
                                                        AppGlobal.StrToDate(StartDate2),
                                                        AppGlobal.StrToDate(EndDate2),
                                                        TypeCode,
                                                        Bp.LoginUserCode,
                                                        AppGlobal.StrToInt(SelClass),
                                                        WarrantyFlag,
                                                        TousuFlag,
                                                        IncidentMode,
                                                        Warranty,
                                                        IncidentPlace,
                                                        IsTousu
                                                         );

                //超时回复数
                VelneRo TW2Upd20 = new VelneRo(Bp.LoginSQLConnStr);
                TW2Upd20.HSPR_Incident_CommNewStatistics_InsUpdateBeoverduetReplyNum(CommIDs,
                                                        AppGlobal.StrToDate(StartDate1),
                                                        AppGlobal.StrToDate(EndDate1),
                                                        AppGlobal.StrToDate(StartDate2),
                                                        AppGlobal.StrToDate(EndDate2),
                                                        TypeCode,
                                                        Bp.LoginUserCode,
                                                        AppGlobal.StrToInt(SelClass),
                                                        WarrantyFlag,
                                                        TousuFlag,
                                                        IncidentMode,
                                                        Warranty,
                                                        IncidentPlace,
                                                        IsTousu
                                                         );

                //按时回复数
                VelneRo TW2Upd21 = new VelneRo(Bp.LoginSQLConnStr);
                TW2Upd21.HSPR_Incident_CommNewStatistics_InsUpdateOnScheduleReplyNum(CommIDs,
                                                        AppGlobal.StrToDate(StartDate1),
                                                        AppGlobal.StrToDate(EndDate1),
                                                        AppGlobal.StrToDate(StartDate2),
                                                        AppGlobal.StrToDate(EndDate2),
                                                        TypeCode,
                                                        Bp.LoginUserCode,
                                                        AppGlobal.StrToInt(SelClass),
                                                        WarrantyFlag,
                                                        TousuFlag,
                                                        IncidentMode,
                                                        Warranty,
                                                        IncidentPlace,
                                                        IsTousu
                                                         );
                //抢单数
                VelneRo TW2Upd22 = new VelneRo(Bp.LoginSQLConnStr);
                TW2Upd22.HSPR_Incident_CommNewStatistics_InsUpdateGrabOrderNum(CommIDs,
                                                        AppGlobal.StrToDate(StartDate1),
                                                        AppGlobal.StrToDate(EndDate1),
                                                        AppGlobal.StrToDate(StartDate2),
                                                        AppGlobal.StrToDate(EndDate2),
                                                        TypeCode,
                                                        Bp.LoginUserCode,
                                                        AppGlobal.StrToInt(SelClass),
                                                        WarrantyFlag,
                                                        TousuFlag,
                                                        IncidentMode,
                                                        Warranty,
                                                        IncidentPlace,
                                                        IsTousu
                                                         );

                // HSPR_Incident_CommNewStatistics_Update runs after every count step and takes
                // only the user code.
                VelneRo TW3 = new VelneRo(Bp.LoginSQLConnStr);
                TW3.HSPR_Incident_CommNewStatistics_Update(Bp.LoginUserCode);

                // Only a login with community ID "0" gets the extra UpdateCorp step, which matches
                // the corp view chosen below for that login.
                if (Bp.LoginCommID == "0")
                {
                    VelneRo TW4 = new VelneRo(Bp.LoginSQLConnStr);
                    TW4.HSPR_Incident_CommNewStatistics_UpdateCorp(Bp.LoginUserCode);
                }
            }
            #endregion

            if (hiIsSQLData == "-1")
            {
                StrCondition = StrCondition + " AND 1<0";
            }

            Bp.LoginExcelSQL = StrCondition;
            DataSet ResultDS = new DataSet();
            // A login with community ID "0" reads view_HSPR_IncidentNewCorpStatistics_Filter
            // sorted by OrganCode then TypeCode. Any other login reads
            // view_HSPR_IncidentNewStatistics_Filter sorted by TypeCode. Both are filtered here
            // only by user code.
            if (Bp.LoginCommID != "0")
            {
                ResultDS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "TypeCode", 0, "view_HSPR_IncidentNewStatistics_Filter", "IId");
            }
            else
            {
                ResultDS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "OrganCode,TypeCode", 0, "view_HSPR_IncidentNewCorpStatistics_Filter", "IId");
            }
            string Json = JSONHelper.ToEasyUiGrid(ResultDS);
            return Json;
        }

        /// <summary>
        /// 人员绩效(KPI)统计 ，表格
        /// </summary>
        public string GetKPIList(DataRow Row)
        {
            // Rebuilds per-user KPI statistics for the login community, then pages
            // view_HSPR_UserKPI_Filter sorted by DataUserCode.
            int PageCount;
            int Counts;


            int iPage = 1;
            int iRows = 20;

            if (Row.Table.Columns.Contains("page") && !string.IsNullOrEmpty(Row["page"].ToString()))
            {
                iPage = Convert.ToInt32(Row["page"].ToString());
            }

            if (Row.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(Row["rows"].ToString()))
            {
                iRows = Convert.ToInt32(Row["rows"].ToString());
            }

            #region 执行存储过程

           
            string ClassName = "0";
            if (Row.Table.Columns.Contains("ClassName") && !string.IsNullOrEmpty(Row["ClassName"].ToString()))
            {
                // ClassName maps to a code: 全部 ("all") gives "0", 口头派工 ("verbal dispatch") gives
                // "3", and any other non-empty text gives "-1". A missing or empty value keeps
                // "0".
                ClassName = Row["ClassName"].ToString() == "全部" ? "0" : Row["ClassName"].ToString() == "口头派工" ? "3" : "-1";
            }
            string TypeID = string.Empty;
            if (Row.Table.Columns.Contains("TypeID") && !string.IsNullOrEmpty(Row["TypeID"].ToString()))
            {
                // TypeID becomes a quoted list such as "('T1','T2')", or empty when it holds only
                // commas.
                TypeID = string.Format("('{0}')", string.Join("','", Row["TypeID"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => SqlText(s))));
                TypeID = TypeID == "('')" ? string.Empty : TypeID;
            }

            // The grid filter uses the login community and an optional user-name substring; the
            // user code that scopes the rebuild is not part of it.
            string StrCondition = string.Format(" AND CommID = {0} ", Bp.LoginCommID);

            if (Row.Table.Columns.Contains("UserName") && !string.IsNullOrEmpty(Row["UserName"].ToString()))
            {
                StrCondition = StrCondition + " AND UserName like '%" + SqlText(Row["UserName"].ToString()) + "%'";
            }

            string StartDate1 = Row["IncidentBeginDate"].ToString();
            string EndDate1 = Row["IncidentEndDate"].ToString();
            string StartDate2 = Row["MainStartEndDate"].ToString();
            string EndDate2 = Row["MainEndEndDate"].ToString();
            VelneRo TW4 = new VelneRo(Bp.LoginSQLConnStr);
            // The delete runs on every call, while the inserts below need a non-empty isSearch. A
            // call without it clears the user's rows and rebuilds nothing.
            TW4.HSPR_Incident_KPIStatistics_Delete(AppGlobal.StrToInt(Bp.LoginCommID), Bp.LoginUserCode);

            if (Row.Table.Columns.Contains("isSearch") && !string.IsNullOrEmpty(Row["isSearch"].ToString()))
            {
                VelneRo TW = new VelneRo(Bp.LoginSQLConnStr);
                // Rebuild order: insert the base rows, add posts, fill finish counts, fill
                // on-schedule counts, and run the percent step last.
                TW.HSPR_Incident_KPIStatistics_Ins(
                    AppGlobal.StrToInt(Bp.LoginCommID),
                    AppGlobal.StrToInt(ClassName),
                    AppGlobal.StrToDate(StartDate1),
                    AppGlobal.StrToDate(EndDate1),
                    Bp.LoginUserCode,
                    TypeID
                    );

                VelneRo TW_1 = new VelneRo(Bp.LoginSQLConnStr);
                TW_1.HSPR_Incident_KPIStatistics_InsPost(
                    AppGlobal.StrToInt(ClassName),
                    AppGlobal.StrToInt(Bp.LoginCommID),
                    Bp.LoginUserCode, TypeID);

                VelneRo TW_2 = new VelneRo(Bp.LoginSQLConnStr);
                TW_2.HSPR_Incident_KPIStatistics_InsUpdateFinish(
                    AppGlobal.StrToInt(ClassName),
                    AppGlobal.StrToInt(Bp.LoginCommID),
                    AppGlobal.StrToDate(StartDate1),
                    AppGlobal.StrToDate(EndDate1),
                    AppGlobal.StrToDate(StartDate2),
                    AppGlobal.StrToDate(EndDate2),
                    Bp.LoginUserCode, TypeID);
                VelneRo TW_3 = new VelneRo(Bp.LoginSQLConnStr);
                TW_3.HSPR_Incident_KPIStatistics_InsUpdateScheduleFinish(
                    AppGlobal.StrToInt(ClassName),
                    AppGlobal.StrToInt(Bp.LoginCommID),
                    AppGlobal.StrToDate(StartDate1),
                    AppGlobal.StrToDate(EndDate1),
                    AppGlobal.StrToDate(StartDate2),
                    AppGlobal.StrToDate(EndDate2),
                    Bp.LoginUserCode, TypeID);

                VelneRo TW_4 = new VelneRo(Bp.LoginSQLConnStr);
                TW_4.HSPR_Incident_KPIStatistics_InsUpdatePercent(
                    AppGlobal.StrToInt(Bp.LoginCommID),
                    Bp.LoginUserCode);
            }

            #endregion
            DataSet ResultDS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "DataUserCode", 0, "view_HSPR_UserKPI_Filter", "IID");


            string Json = JSONHelper.ToEasyUiGrid(ResultDS);
            return Json;
        }


        /// <summary>
        /// 客户满意度统计
        /// </summary>
        public string GetCustomerSatisfactionList(DataRow Row)
        {
            // Rebuilds customer satisfaction statistics for the login community and user unless
            // hiIsSQLData is "-1". It then pages
            // view_HSPR_Incident_CustomerSatisfactionStatistics_Filter, keyed and sorted by IID.
            int PageCount;
            int Counts;


            int iPage = 1;
            int iRows = 20;

            string hiIsSQLData = "";

            if (Row.Table.Columns.Contains("page") && !string.IsNullOrEmpty(Row["page"].ToString()))
            {
                iPage = Convert.ToInt32(Row["page"].ToString());
            }

            if (Row.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(Row["rows"].ToString()))
            {
                iRows = Convert.ToInt32(Row["rows"].ToString());
            }
            if (Row.Table.Columns.Contains("ClassName") && !string.IsNullOrEmpty(Row["ClassName"].ToString()))
            {
                // 全部 ("all") is cleared in the row itself, so the next check sees an empty
                // ClassName and keeps the "0" default.
                Row["ClassName"] = Row["ClassName"].ToString() == "全部" ? "" : Row["ClassName"].ToString();
            }


            string ClassName = "0";
            if (Row.Table.Columns.Contains("ClassName") && !string.IsNullOrEmpty(Row["ClassName"].ToString()))
            {
                ClassName = Row["ClassName"].ToString();
            }
           

            if (Row.Table.Columns.Contains("hiIsSQLData"))
            {
                hiIsSQLData = Row["hiIsSQLData"].ToString();

            }
            string TypeCode = string.Empty;
            if (Row.Table.Columns.Contains("TypeCode") && !string.IsNullOrEmpty(Row["TypeCode"].ToString()))
            {
                TypeCode = string.Format("('{0}')", string.Join("','", Row["TypeCode"].ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => SqlText(s))));
                TypeCode = TypeCode == "('')" ? string.Empty : TypeCode;
            }
            string StrCondition = "AND CommID = " + Bp.LoginCommID + " AND UserCode = '" + Bp.LoginUserCode + "' ";
            if (TypeCode != string.Empty)
            {
                StrCondition = StrCondition + " AND TypeCode IN " + TypeCode + " ";
            }

            // ClassName "1" and "2" add a dispatch-kind filter (written and verbal). "0" and any
            // other value add none, though the raw value still reaches the rebuild through
            // StrToInt.
            switch (ClassName)
            {
                case "0"://全部
                    break;
                case "2"://口头
                    StrCondition += " AND ClassName = '口头派工' ";
                    break;
                case "1"://书面
                    StrCondition += " AND ClassName = '书面派工' ";
                    break;
                default:
                    break;
            }

            // The four date columns must exist. Their text filters the view's stored range columns
            // (IncidentBeginDate/IncidentEndDate and MainStartEndDate/MainEndEndDate), and the
            // same text is parsed with StrToDate for the rebuild.
            var IncidentDateStart = Row["IncidentDateStart"].ToString();
            var IncidentDateEnd = Row["IncidentDateEnd"].ToString();
            if (IncidentDateStart != "")
            {
                StrCondition = StrCondition + " and IncidentBeginDate >= '" + SqlText(IncidentDateStart) + "' ";
            }

            if (IncidentDateEnd != "")
            {
                StrCondition = StrCondition + " and IncidentEndDate <= '" + SqlText(IncidentDateEnd) + "' ";
            }

            var FinishDateStart = Row["FinishDateStart"].ToString();
            var FinishDateEnd = Row["FinishDateEnd"].ToString();
            if (FinishDateStart != "")
            {
                StrCondition = StrCondition + " and MainStartEndDate  >= '" + SqlText(FinishDateStart) + "' ";
            }

            if (FinishDateEnd != "")
            {
                StrCondition = StrCondition + " and MainEndEndDate <= '" + SqlText(FinishDateEnd) + "' ";
            }

            string IsTousu = string.Empty;
            if (Row.Table.Columns.Contains("IsTousu") && !string.IsNullOrEmpty(Row["IsTousu"].ToString()))
            {
                if (Row["IsTousu"].ToString() == "全部") { IsTousu = ""; } else { IsTousu = Row["IsTousu"].ToString(); }
            }

            // Any hiIsSQLData other than "-1", including a missing column, rebuilds: delete,
            // insert, two update steps, then the final Update with the date ranges.
            if (hiIsSQLData != "-1")
            {
                VelneRo TW = new VelneRo(Bp.LoginSQLConnStr);
                TW.HSPR_Incident_CustomerSatisfactionStatistics_Delete(AppGlobal.StrToInt(Bp.LoginCommID), Bp.LoginUserCode);

                VelneRo TW_1 = new VelneRo(Bp.LoginSQLConnStr);
                TW_1.HSPR_Incident_CustomerSatisfactionStatistics_Ins(
                    AppGlobal.StrToInt(Bp.LoginCommID),
                    AppGlobal.StrToDate(IncidentDateStart),
                    AppGlobal.StrToDate(IncidentDateEnd),
                    AppGlobal.StrToDate(FinishDateStart),
                    AppGlobal.StrToDate(FinishDateEnd),
                    TypeCode,
                    Bp.LoginUserCode,
                    AppGlobal.StrToInt(ClassName),
                    IsTousu);
                VelneRo TW_2 = new VelneRo(Bp.LoginSQLConnStr);
                TW_2.HSPR_Incident_CustomerSatisfactionStatistics_InsUpdateFinish(
                    AppGlobal.StrToInt(Bp.LoginCommID),
                    AppGlobal.StrToDate(IncidentDateStart),
                    AppGlobal.StrToDate(IncidentDateEnd),
                    AppGlobal.StrToDate(FinishDateStart),
                    AppGlobal.StrToDate(FinishDateEnd),
                    TypeCode,
                    Bp.LoginUserCode,
                    AppGlobal.StrToInt(ClassName),
                    IsTousu);

                VelneRo TW_3 = new VelneRo(Bp.LoginSQLConnStr);
                TW_3.HSPR_Incident_CustomerSatisfactionStatistics_InsUpdateSatisfactionFinish(
                    AppGlobal.StrToInt(Bp.LoginCommID),
                    AppGlobal.StrToDate(IncidentDateStart),
                    AppGlobal.StrToDate(IncidentDateEnd),
                    AppGlobal.StrToDate(FinishDateStart),
                    AppGlobal.StrToDate(FinishDateEnd),
                    TypeCode,
                    Bp.LoginUserCode,
                    AppGlobal.StrToInt(ClassName),
                    IsTousu);

                VelneRo TW_4 = new VelneRo(Bp.LoginSQLConnStr);
                TW_4.HSPR_Incident_CustomerSatisfactionStatistics_Update(AppGlobal.StrToInt(Bp.LoginCommID), Bp.LoginUserCode, AppGlobal.StrToDate(IncidentDateStart), AppGlobal.StrToDate(IncidentDateEnd), AppGlobal.StrToDate(FinishDateStart), AppGlobal.StrToDate(FinishDateEnd));
            }
            else
            {
                // "-1" skips the rebuild and adds an always-false condition, so the grid comes
                // back empty.
                StrCondition += " and  1<0";
            }

            DataSet ResultDS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IID", 0, "view_HSPR_Incident_CustomerSatisfactionStatistics_Filter", "IID");


            string Json = JSONHelper.ToEasyUiGrid(ResultDS);
            return Json;
        }


        /// <summary>
        /// 获取分页记录
        /// </summary>
        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView)
        {
            // Pages a view through Proc_System_TurnPage. The condition is turned into a full
            // SELECT and sent with page size, page index, sort field and direction, and the total
            // pages and rows come back as output parameters. The static
            // DbHelperSQL.ConnectionString is set to the login string, while the procedure itself
            // runs through a DbHelperSQLP built on PubConstant.PrivateConnectionString.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = {
                                            new SqlParameter("@FldName", SqlDbType.VarChar, 255),
                                            new SqlParameter("@PageSize", SqlDbType.Int),
                                            new SqlParameter("@PageIndex", SqlDbType.Int),
                                            new SqlParameter("@FldSort", SqlDbType.VarChar, 1000),
                                            new SqlParameter("@Sort", SqlDbType.Int),
                                            new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000),
                                            new SqlParameter("@Id", SqlDbType.VarChar, 50),
                                            new SqlParameter("@PageCount", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null),
                                            new SqlParameter("@Counts", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null)
                                        };

            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // WHERE 1=1 lets every condition begin with AND: view v and condition " AND CommID =
            // 5" give "SELECT * FROM v WHERE 1=1  AND CommID = 5". Longer text is cut to the
            // parameter's 8000-character size.
            parameters[5].Value = "SELECT * FROM " + SQLView + " WHERE 1=1 " + StrCondition;
            // @Id names the key column for paging. GetList uses IId, GetInfoList uses IncidentID
            // and GetCustList uses CustID; the three methods are otherwise the same.
            parameters[6].Value = "IId";


            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");

            // The output parameters hold the page count and the row count only after RunProcedure
            // has returned, so they are read afterwards.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return ds;
        }

        /// <summary>
        /// 获取分页记录Info
        /// </summary>
        public DataSet GetInfoList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView)
        {
            // Same paging call as GetList, with IncidentID as the @Id key column.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = {
                                            new SqlParameter("@FldName", SqlDbType.VarChar, 255),
                                            new SqlParameter("@PageSize", SqlDbType.Int),
                                            new SqlParameter("@PageIndex", SqlDbType.Int),
                                            new SqlParameter("@FldSort", SqlDbType.VarChar, 1000),
                                            new SqlParameter("@Sort", SqlDbType.Int),
                                            new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000),
                                            new SqlParameter("@Id", SqlDbType.VarChar, 50),
                                            new SqlParameter("@PageCount", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null),
                                            new SqlParameter("@Counts", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null)
                                        };

            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            parameters[5].Value = "SELECT * FROM " + SQLView + " WHERE 1=1 " + StrCondition;
            parameters[6].Value = "IncidentID";


            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");

            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return ds;
        }

        /// <summary>
        /// 获取统计分析-记录=》按客户点击查看
        /// </summary>
        public string GetCustNameList(DataRow Row)
        {
            #region 业务变量
            // Pages view_HSPR_IncidentNewStatistics_Filter, keyed and sorted by CustID, with
            // ConvertSearchSql over CustName and LiveType. page and rows must exist in the row.
            int PageCount;
            int Counts;
            
            int iPage = 1;
            int iRows = 20;

            if (Row.Table.Columns.Contains("page") && !string.IsNullOrEmpty(Row["page"].ToString()))
            {
                iPage = Convert.ToInt32(Row["page"].ToString());
            }

            if (Row.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(Row["rows"].ToString()))
            {
                iRows = Convert.ToInt32(Row["rows"].ToString());
            }

            
            string[,] temp = new string[,] { 
                { "CustName",   "string" }, 
                { "LiveType",   "string" }
            };
            #endregion

            String StrCondition = BaseFun.ConvertSearchSql(Row, temp);

            DataSet ResultDS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CustID", 0, "view_HSPR_IncidentNewStatistics_Filter", "CustID");

            string Json = JSONHelper.ToEasyUiGrid(ResultDS);
            return Json;
        }


        /// <summary>
        /// 报事工时明细
        /// </summary>
        public string IncidentRatedWorkHour(DataRow Row)
        {
          

            // Pages View_HSPR_IncidentAcceptType_Filter by IID for one incident in the login
            // community.
            int PageCount;
            int Counts;


            int iPage = 1;
            int iRows = 20;

            if (Row.Table.Columns.Contains("page") && !string.IsNullOrEmpty(Row["page"].ToString()))
            {
                iPage = Convert.ToInt32(Row["page"].ToString());
            }

            if (Row.Table.Columns.Contains("rows") && !string.IsNullOrEmpty(Row["rows"].ToString()))
            {
                iRows = Convert.ToInt32(Row["rows"].ToString());
            }


            
            string[,] temp = new string[,] { 
                { "CustName",   "string" }, 
                { "LiveType",   "string" }
            };

            //条件搜索
            string StrCondition = " and IncidentID =" + SqlNumber(Row["IncidentID"].ToString()) + "  and CommID = " + Bp.LoginCommID;

            // IncidentID goes through SqlNumber, so a non-numeric value gives IncidentID = NULL
            // and an empty page. IncidentID, page and rows must all be columns of the row.
            DataSet ResultDS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IID", 0, "View_HSPR_IncidentAcceptType_Filter", "IID");


            string Json = JSONHelper.ToEasyUiGrid(ResultDS);
            return Json;
        }

        /// <summary>
        /// 报事工时明细
        /// </summary>
        public string IncidentRatedWorkHourJSON(DataRow Row)
        {
            //条件搜索
            string StrCondition = "  IncidentID =" + SqlNumber(Row["IncidentID"].ToString()) + "  and CommID = " + Bp.LoginCommID;
            // The condition here starts with the predicate itself rather than with AND, and it is
            // passed whole to GetIncidentRatedWorkHour. The result is serialized with
            // FromDataTableJson instead of grid JSON.
            VelneRo TW = new VelneRo(Bp.LoginSQLConnStr);
            DataTable ResultDT = TW.GetIncidentRatedWorkHour(StrCondition);
            string Json = JSONHelper.FromDataTableJson(ResultDT);
            return Json;
        }

        #region 数据统计分析-新报事-
        private string NewIncidentSeachList(DataTable Data)
        {
            // Searches view_HSPR_TorroTix_Search_Filter with the condition from GetSQL, keyed by
            // IncidentID and sorted by CommID then IncidentDate with flag 1.
            int PageCount;
            int Counts;
            //条件搜索
            string strSQL = GetSQL(Data);

            DataRow row = Data.Rows[0];

            // An empty connection string is filled from the corp ID through VelneRo().GetConnStr
            // before the search. GetSQL, called above, runs no query and does not need it.
            if (Bp.LoginSQLConnStr == "")
            {
                Bp.LoginSQLConnStr = new BusinessRule.VelneRo().GetConnStr(Bp.LoginCorpID);
            }

            // TaskEqId narrows the search to one EqId; whitespace-only values are ignored.
            if (row.Table.Columns.Contains("TaskEqId") && row["TaskEqId"].ToString().Trim() != "")
            {
                strSQL = strSQL + " AND EqId='" + SqlText(row["TaskEqId"].ToString()) + "' ";
            }

            Bp.LoginExcelSQL = strSQL;
            DataSet ResultDS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strSQL.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "CommID,IncidentDate", 1, "view_HSPR_TorroTix_Search_Filter", "IncidentID");


            string Json = JSONHelper.ToEasyUiGrid(ResultDS);
            return Json;
        }
        private string GetSQL(DataTable Data)
        {
            // Builds the search condition as a string of AND clauses from optional row columns.
            // Each missing column counts as an empty value and adds nothing, except IsDelete,
            // which defaults to "0".
            DataRow row = Data.Rows[0];

            string strSQL = " ";

            // CommIDs passes through SqlNumberList, so "3,x,17" gives " and CommID in( 3,17 ) ",
            // and a list with no numbers gives in( NULL ), which matches nothing. With no CommIDs
            // column, a login community of "0" adds no filter and any other login adds its own ID.
            if (row.Table.Columns.Contains("CommIDs"))
            {
                if (!string.IsNullOrEmpty(row["CommIDs"].ToString()) && row["CommIDs"].ToString()!="0")
                {
                    strSQL = " and CommID in( " + SqlNumberList(row["CommIDs"].ToString()) + " ) ";
                }
            }
            else
            {
                if (Bp.LoginCommID == "0")
                {
                }
                else
                {
                    strSQL = " and CommID = " + Bp.LoginCommID + " ";
                }
            }

            string Dr_DealState = "";
            if (row.Table.Columns.Contains("IncidentDealStateName")) { Dr_DealState = row["IncidentDealStateName"].ToString(); }

            string typeId = "";
            if (row.Table.Columns.Contains("TypeID")) { typeId = row["TypeID"].ToString(); }

            string Dr_Class = "";
            if (row.Table.Columns.Contains("DrClass")) { Dr_Class = row["DrClass"].ToString(); }

            // A missing IsDelete column keeps "0", so by default only rows whose IsDelete is 0 or
            // null are returned. 全部 ("all") or an empty value drops the filter.
            string Dr_Del = "0";
            if (row.Table.Columns.Contains("IsDelete")) { Dr_Del = row["IsDelete"].ToString(); }

            string Dr_InfoSource = "";
            if (row.Table.Columns.Contains("IncidentMode")) { Dr_InfoSource = row["IncidentMode"].ToString(); }

            string IncidentPlace = "";
            if (row.Table.Columns.Contains("IncidentPlace")) { IncidentPlace = row["IncidentPlace"].ToString(); }

            string IncidentNum = "";
            if (row.Table.Columns.Contains("IncidentNum")) { IncidentNum = row["IncidentNum"].ToString(); }

            string CoordinateNum = "";
            if (row.Table.Columns.Contains("CoordinateNum")) { CoordinateNum = row["CoordinateNum"].ToString(); }

            string CoordinateNum2 = "";
            if (row.Table.Columns.Contains("CoordinateNum2")) { CoordinateNum2 = row["CoordinateNum2"].ToString(); }

            string CoordinateNum3 = "";
            if (row.Table.Columns.Contains("CoordinateNum3")) { CoordinateNum3 = row["CoordinateNum3"].ToString(); }

            string CustID = "";
            if (row.Table.Columns.Contains("CustID")) { CustID = row["CustID"].ToString(); }

            string RoomSign = "";
            if (row.Table.Columns.Contains("RoomSign")) { RoomSign = row["RoomSign"].ToString(); }

            string DispTypeState = "";
            if (row.Table.Columns.Contains("DispTypeState")) { DispTypeState = row["DispTypeState"].ToString(); }

            string IsReply = "";
            if (row.Table.Columns.Contains("IsReply")) { IsReply = row["IsReply"].ToString(); }

            string IsClose = "";
            if (row.Table.Columns.Contains("IsClose")) { IsClose = row["IsClose"].ToString(); }

            string DueAmount = "";
            if (row.Table.Columns.Contains("DueAmount")) { DueAmount = row["DueAmount"].ToString(); }

            string AdmiMan = "";
            if (row.Table.Columns.Contains("AdmiMan")) { AdmiMan = row["AdmiMan"].ToString(); }

            string BuildSNum = "";
            if (row.Table.Columns.Contains("BuildSNum")) { BuildSNum = row["BuildSNum"].ToString(); }

            string RegionSNum = "";
            if (row.Table.Columns.Contains("RegionSNum")) { RegionSNum = row["RegionSNum"].ToString(); }

            string IncidentDate1 = "";
            if (row.Table.Columns.Contains("IncidentDate1")) { IncidentDate1 = row["IncidentDate1"].ToString(); }

            string IncidentDate2 = "";
            if (row.Table.Columns.Contains("IncidentDate2")) { IncidentDate2 = row["IncidentDate2"].ToString(); }

            string ReserveDate1 = "";
            if (row.Table.Columns.Contains("ReserveDate1")) { ReserveDate1 = row["ReserveDate1"].ToString(); }

            string ReserveDate2 = "";
            if (row.Table.Columns.Contains("ReserveDate2")) { ReserveDate2 = row["ReserveDate2"].ToString(); }

            string DealState = "";
            if (row.Table.Columns.Contains("DealState")) { DealState = row["DealState"].ToString(); }

            string MainEndDate1 = "";
            if (row.Table.Columns.Contains("MainEndDate1")) { MainEndDate1 = row["MainEndDate1"].ToString(); }

            string MainEndDate2 = "";
            if (row.Table.Columns.Contains("MainEndDate2")) { MainEndDate2 = row["MainEndDate2"].ToString(); }

            string DealMan = "";
            if (row.Table.Columns.Contains("DealMan")) { DealMan = row["DealMan"].ToString(); }

            string CloseUserCode = "";
            if (row.Table.Columns.Contains("CloseUserCode")) { CloseUserCode = row["CloseUserCode"].ToString(); }

            string IncidentMan = "";
            if (row.Table.Columns.Contains("IncidentMan")) { IncidentMan = row["IncidentMan"].ToString(); }

            string RegionalPlace = "";
            if (row.Table.Columns.Contains("RegionalPlace")) { RegionalPlace = row["RegionalPlace"].ToString(); }

            string ServiceQuality = "";
            if (row.Table.Columns.Contains("ServiceQuality")) { ServiceQuality = row["ServiceQuality"].ToString(); }

            string Phone = "";
            if (row.Table.Columns.Contains("Phone")) { Phone = row["Phone"].ToString(); }

            if (Dr_DealState != "")
            {
                strSQL = strSQL + " and IncidentDealStateName = '" + SqlText(Dr_DealState) + "' ";
            }

            if (row.Table.Columns.Contains("Duty") && !string.IsNullOrEmpty(row["Duty"].ToString()))
            {
                strSQL = strSQL + " and Duty = '" + SqlText(row["Duty"].ToString()) + "' ";
            }
            if (row.Table.Columns.Contains("IncidentSource") && !string.IsNullOrEmpty(row["IncidentSource"].ToString()))
            {
                strSQL = strSQL + " and IncidentSource = '" + SqlText(row["IncidentSource"].ToString()) + "' ";
            }

            if (typeId != "")
            {
                // typeId is expected to be wrapped in one leading and one trailing character, e.g.
                // ",3,5,". Substring removes them, and SqlNumberList then gives "3,5". The value
                // must be at least two characters long, or Substring throws
                // ArgumentOutOfRangeException.
                strSQL = strSQL + " and BigCorpTypeID in (" + SqlNumberList(typeId.Substring(1,typeId.Length-2)) + ") ";
            }

            if (Dr_Class != "" && Dr_Class != "0")
            {
                // DrClass "0" or empty skips the class filter; other values compare numerically
                // through SqlNumber.
                strSQL = strSQL + " and isnull(DrClass,0) = " + SqlNumber(Dr_Class) + " ";
            }

            if (Dr_Del != "全部" && Dr_Del != "")
            {
                strSQL = strSQL + " and isnull(IsDelete,0) = " + SqlNumber(Dr_Del) + " ";
            }

            if (Dr_InfoSource != "")
            {
                strSQL = strSQL + " and IncidentMode = '" + SqlText(Dr_InfoSource) + "' ";
            }

            if (IncidentPlace != "")
            {
                strSQL = strSQL + " and IncidentPlace = '" + SqlText(IncidentPlace) + "' ";
            }

            if (IncidentNum != "")
            {
                // AppGlobal.ToWildcard runs before SqlText on the text-search values, and the
                // result is wrapped in % for a substring LIKE.
                strSQL = strSQL + " and IncidentNum like '%" + SqlText(AppGlobal.ToWildcard(IncidentNum)) + "%' ";
            }

            if (CoordinateNum != "")
            {
                strSQL = strSQL + "and DispType = 1 and CoordinateNum like '%" + SqlText(AppGlobal.ToWildcard(CoordinateNum)) + "%'";
            }          

            string _IncidentDate1 = IncidentDate1;
            string _IncidentDate2 = IncidentDate2;
            if (_IncidentDate1 != "")
            {
                // Each date bound applies on its own, so a range can be open at either end, and is
                // compared as quoted text.
                strSQL = strSQL + " and IncidentDate >='" + SqlText(_IncidentDate1) + " '";
            }

            if (_IncidentDate2 != "")
            {
                strSQL = strSQL + " and IncidentDate <='" + SqlText(_IncidentDate2) + "'";
            }

            if (row.Table.Columns.Contains("ReserveDate1"))
            {
                ReserveDate1 = row["ReserveDate1"].ToString();
            }
            if (row.Table.Columns.Contains("ReserveDate2"))
            {
                ReserveDate2 = row["ReserveDate2"].ToString();
            }
            string _ReserveDate1 = ReserveDate1;
            string _ReserveDate2 = ReserveDate2;
            if (_ReserveDate1 != "")
            {
                strSQL = strSQL + " and ReserveDate >='" + SqlText(_ReserveDate1) + " '";
            }

            if (_ReserveDate2 != "")
            {
                strSQL = strSQL + " and ReserveDate <='" + SqlText(_ReserveDate2) + "'";
            }

            if (CustID != "")
            {
                strSQL = strSQL + " and CustID = " + SqlNumber(CustID);
            }

            if (Phone != "")
            {
                strSQL = strSQL + " and Phone like '%" + SqlText(AppGlobal.ToWildcard(Phone)) + "%' ";
            }

            if (RoomSign != "")
            {
                strSQL = strSQL + " and RoomSign like '%" + SqlText(AppGlobal.ToWildcard(RoomSign)) + "%' ";
            }

            if (DispTypeState != "")
            {
                strSQL = strSQL + " and DispTypeState = '" + SqlText(DispTypeState) + "' ";
            }

            // IsReply "1" keeps replied rows (ReplyDate set); any other non-empty value keeps rows
            // without a reply date.
            if (IsReply != "")
            {
                if (IsReply == "1")
                {
                    strSQL = strSQL + " and ReplyDate IS NOT NULL";
                }
                else
                {
                    strSQL = strSQL + " and ReplyDate IS NULL";
                }
            }



            if (DealState != "")
            {
                // DealState and IsClose compare through isnull(...,0), so "0" also matches rows
                // where the column is null.
                strSQL = strSQL + " and ISNULL(DealState,0) = " + SqlNumber(DealState) + " ";
            }

            if (IsClose != "")
            {
                strSQL = strSQL + " and ISNULL(IsClose,0) = " + SqlNumber(IsClose) + " ";
            }

            if (AdmiMan != "")
            {
                strSQL = strSQL + " and AdmiMan like '%" + SqlText(AppGlobal.ToWildcard(AdmiMan)) + "%' ";
            }

            if (DealMan != "")
            {
                strSQL = strSQL + " and DealMan like '%" + SqlText(AppGlobal.ToWildcard(DealMan)) + "%' ";
            }

            if (CloseUserCode != "")
            {
                strSQL = strSQL + " and CloseUserCode like '%" + SqlText(AppGlobal.ToWildcard(CloseUserCode)) + "%' ";
            }

            if (IncidentMan != "")
            {
                strSQL = strSQL + " and IncidentMan like '%" + SqlText(AppGlobal.ToWildcard(IncidentMan)) + "%' ";
            }

            if (RegionalPlace != "")
            {
                strSQL = strSQL + " and RegionalPlace like '%" + SqlText(AppGlobal.ToWildcard(RegionalPlace)) + "%' ";
            }

            if (ServiceQuality != "")
            {
                strSQL = strSQL + " and ServiceQuality = '" + SqlText(ServiceQuality) + "' ";
            }
            string ReceivingDate1 = "";
            if (row.Table.Columns.Contains("ReceivingDate1"))
            {
                ReceivingDate1 = row["ReceivingDate1"].ToString();
            }
            string ReceivingDate2 = "";
            if (row.Table.Columns.Contains("ReceivingDate2"))
            {
                ReceivingDate2 = row["ReceivingDate2"].ToString();
            }
            string _ReceivingDate1 = ReceivingDate1;
            string _ReceivingDate2 = ReceivingDate2;
            if (_ReceivingDate1 != "")
            {
                strSQL = strSQL + " and ReceivingDate >='" + SqlText(_ReceivingDate1) + " '";
            }

            if (_ReceivingDate2 != "")
            {
                strSQL = strSQL + " and ReceivingDate <='" + SqlText(_ReceivingDate2) + "'";
            }

            string ArriveData1 = "";
            if (row.Table.Columns.Contains("ArriveData1"))
            {
                ArriveData1 = row["ArriveData1"].ToString();
            }
            string ArriveData2 = "";
            if (row.Table.Columns.Contains("ArriveData2"))
            {
                ArriveData2 = row["ArriveData2"].ToString();
            }
            string _ArriveData1 = ArriveData1;
            string _ArriveData2 = ArriveData2;
            if (_ArriveData1 != "")
            {
                strSQL = strSQL + " and ArriveData >= '" + SqlText(_ArriveData1) + "'";
            }

            if (_ArriveData2 != "")
            {
                strSQL = strSQL + " and ArriveData <= '" + SqlText(_ArriveData2) + "'";
            }

            string DispDate1 = "";
            if (row.Table.Columns.Contains("DispDate1"))
            {
                DispDate1 = row["DispDate1"].ToString();
            }
            string DispDate2 = "";
            if (row.Table.Columns.Contains("DispDate2"))
            {
                DispDate2 = row["DispDate2"].ToString();
            }
            string _DispDate1 = DispDate1;
            string _DispDate2 = DispDate2;
            if (_DispDate1 != "")
            {
                strSQL = strSQL + " and DispDate >='" + SqlText(_DispDate1) + " '";
            }

            if (_DispDate2 != "")
            {
                strSQL = strSQL + " and DispDate <='" + SqlText(_DispDate2) + "'";
            }

            if (row.Table.Columns.Contains("IsBeoverdue") && !string.IsNullOrEmpty(row["IsBeoverdue"].ToString()))
            {
                // IsBeoverdue and CloseType also treat null as 0 through isnull, but compare
                // against quoted text.
                strSQL = strSQL + " and isnull(IsBeoverdue,0) = '" + SqlText(row["IsBeoverdue"].ToString()) + "' ";
            }
            if (row.Table.Columns.Contains("OverdueReason") && !string.IsNullOrEmpty(row["OverdueReason"].ToString()))
            {
                strSQL = strSQL + " and OverdueReason = '" + SqlText(row["OverdueReason"].ToString()) + "' ";
            }
            if (row.Table.Columns.Contains("IsBeoverdueHour") && !string.IsNullOrEmpty(row["IsBeoverdueHour"].ToString()))
            {
                strSQL = strSQL + " and IsBeoverdueHour = '" + SqlText(row["IsBeoverdueHour"].ToString()) + "' ";
            }
            if (row.Table.Columns.Contains("CloseType") && !string.IsNullOrEmpty(row["CloseType"].ToString()))
            {
                strSQL = strSQL + " and isnull(CloseType,0) = '" + SqlText(row["CloseType"].ToString()) + "' ";
            }
            if (row.Table.Columns.Contains("ServiceQuality") && !string.IsNullOrEmpty(row["ServiceQuality"].ToString()))
            {
                strSQL = strSQL + " and ServiceQuality = '" + SqlText(row["ServiceQuality"].ToString()) + "' ";
            }

            string IsTousu = "";
            if (row.Table.Columns.Contains("IsTousu"))
            {
                IsTousu = row["IsTousu"].ToString();
            }
            if (IsTousu != "")
            {
                strSQL = strSQL + " and isnull(IsTousu,0) ='" + SqlText(IsTousu) + "'";
            }

            // 是 ("yes") keeps rows with DueAmount above 0, and 否 ("no") keeps rows with 0 or null.
            // Any other value adds nothing.
            if (DueAmount != "")
            {
                if (DueAmount == "是")
                {
                    strSQL = strSQL + " and isnull(DueAmount,0) > 0 ";
                }
                if (DueAmount == "否")
                {
                    strSQL = strSQL + " and isnull(DueAmount,0) = 0 ";
                }
            }


            // The result starts with a blank, so when no filter was set NewIncidentSeachList
            // passes a condition holding only that blank.
            return strSQL;
        }


        /// <summary>
        /// 获取分页记录
        /// </summary>
        public DataSet GetCustList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView)
        {
            // Same paging call as GetList, with CustID as the @Id key column.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = {
                                            new SqlParameter("@FldName", SqlDbType.VarChar, 255),
                                            new SqlParameter("@PageSize", SqlDbType.Int),
                                            new SqlParameter("@PageIndex", SqlDbType.Int),
                                            new SqlParameter("@FldSort", SqlDbType.VarChar, 1000),
                                            new SqlParameter("@Sort", SqlDbType.Int),
                                            new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000),
                                            new SqlParameter("@Id", SqlDbType.VarChar, 50),
                                            new SqlParameter("@PageCount", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null),
                                            new SqlParameter("@Counts", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null)
                                        };

            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            parameters[5].Value = "SELECT * FROM " + SQLView + " WHERE 1=1 " + StrCondition;
            parameters[6].Value = "CustID";


            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");

            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return ds;
        }

        #endregion

        #region 微信后台统计
        private string WechatBackgroundLoadData(DataTable data)
        {

            // Pages Tb_HSPR_WechatBackground for the login user, sorted by OrganCode then commid
            // and keyed by OrganCode. page and rows must exist and convert to Int32.
            DataRow row = data.Rows[0];
            int PageCount;
            int Counts;
            //条件搜索
            int page = Convert.ToInt32(row["page"]);
            int rows = Convert.ToInt32(row["rows"]);
            var StrCondition = " and UserCode='" + Bp.LoginUserCode.ToString() + "'";


            DataSet ResultDS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "OrganCode,commid", 0, "Tb_HSPR_WechatBackground", "OrganCode");
            string Json = JSONHelper.ToEasyUiGrid(ResultDS);
            return Json;
        }

        private string BindingRoomDetailedLoadData(DataTable data)
        {

            // Lists bound rooms from View_HSPR_BindingRoom without paging. CommID, BeginDate and
            // EndDate must be columns of the row. The dates go in as Dapper parameters, while the
            // community list is embedded into the text.
            DataRow row = data.Rows[0];
            var strSQL = "select * from View_HSPR_BindingRoom where 1=1";
            var Params = new DynamicParameters();

            //组织架构
            if (row["CommID"].ToString() != "" && row["CommID"].ToString() != null)
            {
                var arr = AppGlobal.ChkStr(row["CommID"].ToString());
                // CHARINDEX tests membership in the comma list. Spaces are removed and the list is
                // wrapped in commas, so "3, 17" becomes ",3,17,". CommID 17 searches for ",17,"
                // and is kept, while CommID 1 searches for ",1," and is not.
                strSQL += "and CHARINDEX(',' + CONVERT(varchar(10), CommID) + ',', ',' + REPLACE('" + arr + "', ' ', '') + ',') > 0";
            }
            //1.绑定时间
            if (row["BeginDate"].ToString() != "" && row["BeginDate"].ToString() != null)
            {
                // Each bound applies on its own, and BindDate is compared with the parameter value
                // as given.
                strSQL += "and BindDate>=@BeginDate ";
                Params.Add("@BeginDate", row["BeginDate"].ToString());
            }
            if (row["EndDate"].ToString() != "" && row["EndDate"].ToString() != null)
            {
                strSQL += "and BindDate<=@EndDate ";
                Params.Add("@EndDate", row["EndDate"].ToString());
            }




            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            DataSet resultSet = conn.ExecuteReader(strSQL, Params).ToDataSet();

            string Json = JSONHelper.DataTableToEasyUiJson(resultSet.Tables[0]);
            return Json;
        }
        private string BindingCustomerDetailedLoadData(DataTable data)
        {


            // Lists bound customers from View_HSPR_BindingCustomer. CommID, BeginDate, EndDate,
            // CustomerCategory and MemberCategory must all be columns of the row.
            DataRow row = data.Rows[0];
            var strSQL = "select * from View_HSPR_BindingCustomer where 1=1";
            var Params = new DynamicParameters();

            //组织架构
            if (row["CommID"].ToString() != "" && row["CommID"].ToString() != null)
            {
                var arr = AppGlobal.ChkStr(row["CommID"].ToString());
                strSQL += "and CHARINDEX(',' + CONVERT(varchar(10), CommID) + ',', ',' + REPLACE('" + arr + "', ' ', '') + ',') > 0";
            }
            //1.绑定时间
            if (row["BeginDate"].ToString() != "" && row["BeginDate"].ToString() != null)
            {
                strSQL += "and BindDate>=@BeginDate ";
                Params.Add("@BeginDate", row["BeginDate"].ToString());
            }
            if (row["EndDate"].ToString() != "" && row["EndDate"].ToString() != null)
            {
                strSQL += "and BindDate<=@EndDate ";
                Params.Add("@EndDate", row["EndDate"].ToString());
            }
            if (row["CustomerCategory"].ToString() != "" && row["CustomerCategory"].ToString() != null)
            {
                // 业主 ("owner") appends the first IDcard condition, and any other non-empty
                // category appends the second.
                if (row["CustomerCategory"].ToString() == "业主")
                {
                    strSQL += "and (IDcard is not null or Idcard !='' )";
                }
                else
                {
                    strSQL += "and (IDcard is  null or Idcard ='' )";
                }

            }
            if (row["MemberCategory"].ToString() != "" && row["MemberCategory"].ToString() != null)
            {
                // MemberCategory filters InviteType through a Dapper parameter.
                strSQL += "and InviteType= @MemberCategory ";
                Params.Add("@MemberCategory", row["MemberCategory"].ToString());
            }


            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            DataSet resultSet = conn.ExecuteReader(strSQL, Params).ToDataSet();

            string Json = JSONHelper.DataTableToEasyUiJson(resultSet.Tables[0]);
            return Json;
        }



        private string WechatBackgroundStartTask(DataTable Data)
        {
            // Creates or resets the Tb_Task row for 微信后台统计 like the other reports, then queues the
            // job through WechatBackgroundGetDate.
            BasePage basePage = new BasePage();
            DataRow row = Data.Rows[0];
            #region 创建任务明细
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = basePage.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "微信后台统计";
            model.MessageInfo = "初始化报表";
            model.SqlEx = "";
            model.Amount = 100;
            model.Curr = 0;
            IDbConnection conn = new SqlConnection(basePage.LoginSQLConnStr);
            var result = "true";

            DataTable dt = new DbHelperSQLP(basePage.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count <= 0)
            {
                conn.Insert(model);
                result = "true";
            }
            else
            {

                string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task model1 = conn.Query<Tb_Task>(sql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                model1.Curr = 0;
                model1.IsComplete = 0;
                model1.MessageInfo = "初始化报表";
                conn.Update(model1);

            }
            #endregion

            WechatBackgroundGetDate(Data);
            return result;
        }
        private void WechatBackgroundGetDate(DataTable Data)
        {
            // Builds the EXEC statement for Proc_HSPR_WechatBackground_Static and queues it under
            // report name 微信后台统计. BeginDate, EndDate, ActiveBiginDate and ActiveEndDate must be
            // columns of the row.
            DataRow row = Data.Rows[0];

            string CommID = "";
            string BeginDate = "";
            string EndDate = "";
            string ActiveBiginDate = "";
            string ActiveEndDate = "";

            // A login with community ID "0" or empty takes CommID from the request through ChkStr;
            // any other login uses its own ID.
            if (Bp.LoginCommID == "0" || Bp.LoginCommID == "")
            {
                CommID = AppGlobal.ChkStr(row["CommID"].ToString());
            }
            else
            {
                CommID = Bp.LoginCommID;
            }

            BeginDate = row["BeginDate"].ToString();
            EndDate = row["EndDate"].ToString();
            ActiveBiginDate = row["ActiveBiginDate"].ToString();
            ActiveEndDate = row["ActiveEndDate"].ToString();

            using (var Conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                var Params = new DynamicParameters();
                // Dates go in through SqlText as typed, while CommID and the user code are
                // embedded as they are.
                string SqlString = "exec Proc_HSPR_WechatBackground_Static   @CommID='" + CommID + "',@BeginDate='" + SqlText(BeginDate) + "',@EndDate='" + SqlText(EndDate) + "',@ActiveBiginDate='" + SqlText(ActiveBiginDate) + "',@ActiveEndDate='" + SqlText(ActiveEndDate) + "',@UserCode='" + Bp.LoginUserCode.ToString() + "'";

                Params = new DynamicParameters();
                Params.Add("@CorpID", Bp.LoginCorpID);
                Params.Add("@UserCode", Bp.LoginUserCode);
                Params.Add("@ReportName", "微信后台统计");
                Params.Add("@ExecuteSQL", SqlString);
                Params.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                Conn.Execute("Proc_Job_Begin", Params, null, 120, CommandType.StoredProcedure);
            }
        }
        private string WechatBackgroundTakeProgress(DataTable Data)
        {
            // Progress poll for 微信后台统计: returns the task rows as JSON and calls Proc_Job_End at
            // Curr 100.
            DataRow row = Data.Rows[0];

            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "微信后台统计";
            DataTable dtTask = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];

            if (dtTask.Rows.Count > 0)
            {
                //如果进度为100
                if (AppGlobal.StrToInt(dtTask.Rows[0]["Curr"].ToString()) == 100)
                {

                    using (var Conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_微信后台统计";
                        var Params = new DynamicParameters();
                        Params.Add("@UserCode", Bp.LoginUserCode);
                        Params.Add("@JobName", JobName);
                        Conn.Execute("Proc_Job_End", Params, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            return JSONHelper.FromDataTable(dtTask);
        }
        #endregion

        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' literal, and turns null
        /// into "". For example, a'b gives a''b. It does not add the surrounding quotes.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Returns the value as a whole number, or the SQL keyword NULL when it is not one.
        /// </summary>
        private static string SqlNumber(string value)
        {
            long number;
            // Trims, then parses as long: " 42 " gives "42" and "-7" gives "-7", while "4.5",
            // "12a", "" and null all give "NULL". The parsed number is written back, so leading
            // zeros are dropped and "007" becomes "7".
            return long.TryParse((value ?? string.Empty).Trim(), out number) ? number.ToString() : "NULL";
        }

        /// <summary>
        /// Splits on commas, keeps only the items that parse as whole numbers, and rejoins them for
        /// an IN list.
        /// </summary>
        private static string SqlNumberList(string value)
        {
            // Empty items are dropped by the split, and non-numbers by the NULL filter: "1, x,,3"
            // gives "1,3". If nothing is left, e.g. "" or "a,b", the result is "NULL", so IN
            // (NULL) matches no row instead of leaving an empty IN () that would not parse.
            var numbers = (value ?? string.Empty).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => SqlNumber(s)).Where(n => n != "NULL").ToArray();
            return numbers.Length > 0 ? string.Join(",", numbers) : "NULL";
        }
    }
}
