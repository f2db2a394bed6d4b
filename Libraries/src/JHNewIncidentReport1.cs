/*
 * Runs the overall incident statistics report as a background job and then pages through the
 * caller's rows of Tb_HSPR_JHNewIncidentReport1. StartTask creates or resets the caller's Tb_Task
 * row for this report. ExecuteStat then reads the request's filters, fills defaults for missing
 * ones, and passes an exec statement for Proc_HSPR_JHNewIncidentReport1_Static to Proc_Job_Begin.
 * TakeProgress polls the same Tb_Task row and calls Proc_Job_End once Curr reaches 100.
 * LoadCorpData returns one page of the table in the EasyUI grid shape.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Transactions;//事务
using System.Xml;//xml
using System.Data.SqlClient;
using Dapper;
using DapperExtensions;


namespace Libraries
{
    /// <summary>
    /// 报事统计表整体
    /// </summary>
    public class JHNewIncidentReport1 : PubInfo
    {

        /// <summary>
        /// 数据操作
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = ""; //返回值
            EasyUiTree Tree = new EasyUiTree();
            DataSet ds = new DataSet();

            // Every operation reads only the first row of Data. An empty table throws here, and an
            // OpType that matches no case returns the empty string.
            DataRow row = Data.Rows[0];
            StringBuilder sbCode = new StringBuilder();
            switch (OpType)
            {
                case "StartTask":
                    result = StartTask(Data);
                    break;
                case "TakeProgress":
                    result = TakeProgress(Data);
                    break;
                case "LoadCorpData":
                    result = LoadCorpData(Data);
                    break;
            }

            return result;
        }


        /// <summary>
        ///  取进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            //添加
            ELBELIA.Model.Task.Tb_Task info = new ELBELIA.Model.Task.Tb_Task()
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "报事统计表整体"
            };
            // The lookup uses only UserCode and TaskName, matching the row StartTask inserts or
            // resets. Before any StartTask it returns an empty table, which is serialized as it
            // is.
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + info.UserCode.ToString() + "' AND TaskName='" + info.TaskName.ToString() + "'").Tables[0];

            if (dt.Rows.Count > 0)
            {
                // A Curr of 100 equals the Amount that StartTask writes, so only a finished job
                // triggers Proc_Job_End.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {//判断任务是否执行成功 


                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        // Unlike the sub-type report, this job name is prefixed with
                        // Bp.LoginCorpID, giving corp_user_taskname. It must match the name under
                        // which the job was begun for Proc_Job_End to address it.
                        string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_" + "报事统计表整体";
                        var param2 = new DynamicParameters();
                        param2.Add("@UserCode", Bp.LoginUserCode);
                        param2.Add("@JobName", JobName);
                        conn.Execute("Proc_Job_End", param2, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            // Returns the task row as read before Proc_Job_End, so Curr and MessageInfo reflect
            // the lookup.
            return JSONHelper.FromDataTable(dt);
        }

        /// <summary>
        ///  起动任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            // The connection string and user code come from a new BasePage instance, not from Bp
            // as in the other methods.
            BasePage basePage = new BasePage();
            DataRow row = Data.Rows[0];
            //创建新任务
            ELBELIA.Model.Task.Tb_Task info = new ELBELIA.Model.Task.Tb_Task()
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = basePage.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "报事统计表整体",
                MessageInfo = "初始化报表",
                SqlEx = "",
                Amount = 100,
                Curr = 0
            };

            IDbConnection conn = new SqlConnection(basePage.LoginSQLConnStr);
            string result = "true";

            //进度条
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(basePage.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + info.UserCode.ToString() + "' AND TaskName='" + info.TaskName.ToString() + "'").Tables[0];

            // The first run inserts a row with Curr 0 out of Amount 100. Later runs reuse that
            // row, so one row per user and task name remains for TakeProgress to read as Rows[0].
            if (dt.Rows.Count <= 0)
            {//当不存在在进度中
                conn.Insert(info);
                result = "true";
            }
            else
            {
                string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // Reloads the existing row by its Id, then clears progress, the completion flag
                // and the message before writing it back.
                var task = conn.Query<ELBELIA.Model.Task.Tb_Task>(sql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                task.Curr = 0;//当前
                task.IsComplete = 0;//作业状态
                task.MessageInfo = "初始化报表";
                conn.Update<ELBELIA.Model.Task.Tb_Task>(task);

            }

            // The reset happens before the job is queued, so an immediate poll shows Curr 0
            // instead of the prior run's 100.
            ExecuteStat(Data);
            return result;
        }

        private void ExecuteStat(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            #region SQL临时时间及子类型角度的统计SQL

            // Each optional filter below is taken only when Data has the column and its text is
            // non-empty, so callers may leave columns out. SelClass then falls back to "0" and the
            // other filters to the empty string.
            string V_DrClass = "0";
            if (dr.Table.Columns.Contains("SelClass") && !string.IsNullOrEmpty(dr["SelClass"].ToString()))
            {
                V_DrClass = dr["SelClass"].ToString();
            }
            //报事来源
            string V_IncidentSource = "";
            if (dr.Table.Columns.Contains("IncidentSource") && !string.IsNullOrEmpty(dr["IncidentSource"].ToString()))
            {
                V_IncidentSource = dr["IncidentSource"].ToString();
            }
            //报事位置
            string V_IncidentPlace = "";
            if (dr.Table.Columns.Contains("IncidentPlace") && !string.IsNullOrEmpty(dr["IncidentPlace"].ToString()))
            {
                V_IncidentPlace = dr["IncidentPlace"].ToString();
            }
            //责任归属
            string V_Duty = "";
            if (dr.Table.Columns.Contains("Duty") && !string.IsNullOrEmpty(dr["Duty"].ToString()))
            {
                V_Duty = dr["Duty"].ToString();
            }
            //业态
            string V_CorpTypeID = "";
            if (dr.Table.Columns.Contains("CorpTypeID") && !string.IsNullOrEmpty(dr["CorpTypeID"].ToString()))
            {
                V_CorpTypeID = dr["CorpTypeID"].ToString();
            }
            //投诉/建议/特殊困难
            string V_IsTousu = "";
            if (dr.Table.Columns.Contains("IsTousu") && !string.IsNullOrEmpty(dr["IsTousu"].ToString()))
            {
                V_IsTousu = dr["IsTousu"].ToString();
            }

            //开始报事时间
            string V_BeginIncidentDate = "";
            if (dr.Table.Columns.Contains("BeginIncidentDate") && !string.IsNullOrEmpty(dr["BeginIncidentDate"].ToString()))
            {
                V_BeginIncidentDate = dr["BeginIncidentDate"].ToString();
            }
            // An empty begin date becomes a fixed early bound, and below an empty end date becomes
            // a fixed late bound. An omitted side therefore leaves that range open in practice.
            if (V_BeginIncidentDate == "")
            {
                V_BeginIncidentDate = "2000-1-1 0:00:00";
            }
            //结束报事时间
            string V_EndIncidentDate = "";
            if (dr.Table.Columns.Contains("EndIncidentDate") && !string.IsNullOrEmpty(dr["EndIncidentDate"].ToString()))
            {
                V_EndIncidentDate = dr["EndIncidentDate"].ToString();
            }
            if (V_EndIncidentDate == "")
            {
                V_EndIncidentDate = "2049-12-31 0:00:00";
            }
            //开始回访时间
            string V_BeginReserveDate = "";
            if (dr.Table.Columns.Contains("BeginReserveDate") && !string.IsNullOrEmpty(dr["BeginReserveDate"].ToString()))
            {
                V_BeginReserveDate = dr["BeginReserveDate"].ToString();
            }
            // The reserve and main-end ranges get the same early and late defaults as the incident
            // range.
            if (V_BeginReserveDate == "")
            {
                V_BeginReserveDate = "2000-1-1 0:00:00";
            }
            //结束回访时间
            string V_EndReserveDate = "";
            if (dr.Table.Columns.Contains("EndReserveDate") && !string.IsNullOrEmpty(dr["EndReserveDate"].ToString()))
            {
                V_EndReserveDate = dr["EndReserveDate"].ToString();
            }
            if (V_EndReserveDate == "")
            {
                V_EndReserveDate = "2049-12-31 0:00:00";
            }
            //开始完结时间
            string V_BeginMainEndDate = "";
            if (dr.Table.Columns.Contains("BeginMainEndDate") && !string.IsNullOrEmpty(dr["BeginMainEndDate"].ToString()))
            {
                V_BeginMainEndDate = dr["BeginMainEndDate"].ToString();
            }
            if (V_BeginMainEndDate == "")
            {
                V_BeginMainEndDate = "2000-1-1 0:00:00";
            }
            //结束完结时间
            string V_EndMainEndDate = "";
            if (dr.Table.Columns.Contains("EndMainEndDate") && !string.IsNullOrEmpty(dr["EndMainEndDate"].ToString()))
            {
                V_EndMainEndDate = dr["EndMainEndDate"].ToString();
            }
            if (V_EndMainEndDate == "")
            {
                V_EndMainEndDate = "2049-12-31 0:00:00";
            }

            string V_CommIDs = "";
            // There are three outcomes. A CommIDs column with a real value is used as given. A
            // column holding empty or "0" leaves V_CommIDs empty, so "0" sends an empty @CommIDs
            // rather than the login's value. No column at all falls back to Bp.LoginCommID.
            if (dr.Table.Columns.Contains("CommIDs"))
            {
                if (!string.IsNullOrEmpty(dr["CommIDs"].ToString()) && dr["CommIDs"].ToString() != "0")
                {
                    V_CommIDs = dr["CommIDs"].ToString();
                }
            }
            else
            {
                V_CommIDs = Bp.LoginCommID.ToString();
            }

            // IncidentMode is the only field here read without a Contains check, so Data must
            // carry that column or the indexer throws an ArgumentException.
            string incidentmode = dr["IncidentMode"].ToString();//报事模式：0正常，1计划报事
            #endregion


            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                #region sql组成

                // Every value is inlined as a quoted literal through EscapeSql because the
                // statement is passed as text to Proc_Job_Begin. The defaults above guarantee that
                // each date argument is non-empty.
                string strSQL = @" exec Proc_HSPR_JHNewIncidentReport1_Static " + "  @CommIDs='" + EscapeSql(V_CommIDs) + "',@DrClass='" + EscapeSql(V_DrClass) + "'" +
                                                              " ,@IncidentSource = '" + EscapeSql(V_IncidentSource) + "'" +
                                                             " ,@IncidentPlace = '" + EscapeSql(V_IncidentPlace) + "'" +
                                                              " ,@Duty = '" + EscapeSql(V_Duty) + "',@CorpTypeID = '" + EscapeSql(V_CorpTypeID) + "'," +
                                                              " @IsTousu = '" + EscapeSql(V_IsTousu) + "' , @BeginIncidentDate = '" + EscapeSql(V_BeginIncidentDate) + "',@EndIncidentDate = '" + EscapeSql(V_EndIncidentDate) + "', " +
                                                              "@BeginReserveDate = '" + EscapeSql(V_BeginReserveDate) + "',@EndReserveDate = '" + EscapeSql(V_EndReserveDate) + "'," +
                                                              "@BeginMainEndDate = '" + EscapeSql(V_BeginMainEndDate) + "',@EndMainEndDate = '" + EscapeSql(V_EndMainEndDate) + "'," +
                                                              "@UserCode = '" + Bp.LoginUserCode + "',@IncidentMode = '" + EscapeSql(incidentmode) + "' ";


                #endregion

                var param = new DynamicParameters();
                param = new DynamicParameters();
                param.Add("@CorpID", Bp.LoginCorpID);
                param.Add("@UserCode", Bp.LoginUserCode);
                param.Add("@ReportName", "报事统计表整体");
                param.Add("@ExecuteSQL", strSQL);//临时执行统计语句集合
                param.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));//统计数据库
                // This is the same queuing call as the sub-type report, but with a 720-second
                // command timeout.
                conn.Execute("Proc_Job_Begin", param, null, 720, CommandType.StoredProcedure);

            }

        }



        /// <summary>
        /// 项目查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadCorpData(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow row = Data.Rows[0];
            // Uses the request's page and rows as the paging arguments, ordered by Organcode then
            // Commid with IID as the key. Convert.ToInt32 throws if either value is missing or
            // non-numeric.
            DataSet ddd = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, " and usercode='" + Bp.LoginUserCode + "'", Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "Organcode,Commid ", 0, "Tb_HSPR_JHNewIncidentReport1", "IID");

            // Wraps the returned DataSet in the EasyUI grid JSON shape.
            string s = JSONHelper.ToEasyUiGrid(ddd);
            return s;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its literal, for example a'b becomes
        /// a''b. Null becomes the empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

    }

}
