/*
 * Runs a fees-paid report as a background job, in three steps that Operate selects by operation
 * name: start the job, poll its progress, and page through the results. StartTask creates or
 * resets the user's Tb_Task row for this report, setting Curr back to 0. It then has ExecuteStat
 * build an exec string for the stat procedure and pass it to Proc_Job_Begin instead of running it
 * here. TakeProgress reads the same row by user code and task name, and calls Proc_Job_End once
 * Curr is 100. LoadData pages the result view filtered to the logged-in user.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using DapperExtensions;
using Dapper;
using ELBELIA.DBUtility;
using ELBELIA.Model.Task;

namespace Libraries
{
    public class FeesPaidComm : PubInfo
    {
        #region 重载

        /// <summary>
        /// 重载
        /// </summary>
        /// <param name="OpType">操作类型</param>
        /// <param name="Data">传入数据</param>
        public override string Operate(string OpType, DataTable Data)
        {

            string Result = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet ds = new DataSet();
            // Data must hold at least one row, because Rows[0] throws on an empty table even when
            // OpType matches no case.
            DataRow dr = Data.Rows[0];
            System.Text.StringBuilder stbFilter = new System.Text.StringBuilder();

            // An OpType other than these three leaves Result as the empty string, and that empty
            // string is what the caller gets back.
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
            }
            return Result;

        } 
        #endregion

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubling each single quote keeps the value inside a SQL string literal, so O'Neil
            // becomes O''Neil; null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            // This filter matches the SearchUserCode that ExecuteStat passes to the stat
            // procedure, so a user pages only rows tagged with their own code.
            string FilterSQL = " and SearchUserCode ='" + EscapeSql(Bp.LoginUserCode) + "' ";

            System.Data.DataSet DS = new DataSet();

            // The page number and page size come from the first input row. Rows are sorted by
            // OrderCode with StatID as key, and the page's rows come back in table 0 with a count
            // in table 1.
            DS = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount,
                        FilterSQL,
                        Convert.ToInt32(dr["page"]),
                        Convert.ToInt32(dr["rows"].ToString()),
                        "OrderCode",
                        0,
                        "view_HSPR_FeesPaidStat_Filter", "StatID");

            // TotalSize from table 1 is passed to the grid as its total, which lets the client
            // work out how many pages there are.
            string strJson = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(DS.Tables[1].Rows[0]["TotalSize"].ToString()), DS.Tables[0]);
            return strJson; 
        }
        
        /// <summary>
        /// 获取进度条
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "组团实收报表";

            DbHelperSQLP dbhelp = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
            // Only UserCode and TaskName from the model feed this lookup, and the task name must
            // match the one StartTask writes.
            DataTable dtTask = dbhelp.Query("SELECT * FROM Tb_Task WHERE UserCode='" + EscapeSql(model.UserCode.ToString()) + "' AND TaskName='" + model.TaskName.ToString()
                + "'").Tables[0];

            if (dtTask.Rows.Count > 0)
            {
                // A Curr of exactly 100 is read as finished; StrToInt turns the column's text into
                // the number for this comparison.
                if (AppGlobal.StrToInt(dtTask.Rows[0]["Curr"].ToString()) == 100)
                {
                    //执行过程标记
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        // The job name joins corp ID, user code and report name with underscores;
                        // for example, corp 12 and user U01 give 12_U01_ followed by the report
                        // name.
                        string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_" + "组团实收报表";
                        var p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", JobName);
                        // Nothing here changes the task row, so every poll that sees Curr at 100
                        // calls Proc_Job_End again.
                        conn.Execute("Proc_Job_End", param: p, commandTimeout: 120, commandType: CommandType.StoredProcedure);
                    }
                }
            }

            // The task row is returned as JSON whether or not one was found, so an unknown task
            // gives the client an empty result.
            return JSONHelper.FromDataTable(dtTask);
        }

        /// <summary>
        /// 统计
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            // This method reads login values from a new local BasePage, while ExecuteStat uses the
            // inherited Bp.
            BasePage Bp = new BasePage();
            DataRow dr = Data.Rows[0];
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "组团实收报表";
            model.MessageInfo = "初始化报表";
            model.SqlEx = "";
            model.Amount = 100;
            model.Curr = 0;

            IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr);
            //插入
            string sResult = "true";
            DbHelperSQLP dbhelp = new DbHelperSQLP(Bp.LoginSQLRpConnStr);
            DataTable dtTask = dbhelp.Query("SELECT * FROM Tb_Task WHERE UserCode='" + EscapeSql(model.UserCode.ToString()) + "' AND TaskName='" + model.TaskName.ToString() 
                + "'").Tables[0];
            // There is one task row per user and report name: a new row starts with Curr 0 out of
            // Amount 100, and an existing row is reset instead.
            if (dtTask.Rows.Count <= 0)
            {
                conn.Insert<Tb_Task>(model);
                sResult = "true";
            }
            else
            {
                //更新
                var single = conn.Query<Tb_Task>(@"SELECT * FROM Tb_Task A WHERE Id=@Id", new { Id = dtTask.Rows[0]["Id"].ToString() }).SingleOrDefault();
                single.Curr = 0;
                single.IsComplete = 0;
                single.MessageInfo = "初始化报表";
                conn.Update<Tb_Task>(single);
            }
            //计算
            ExecuteStat(Data);

            // sResult is never changed from "true", so failures reach the caller only as
            // exceptions.
            return sResult;
        }
        /// <summary>
        /// 计算统计结果
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {
            string SearchUserCode = "";                //查询人代码
            int SearchCorpID = 0;                 //查询人企业ID
            string CommIDs = "";                        //小区ID列表
            string ChargeDate1 = "";                    //缴费开始日期
            string ChargeDate2 = "";                    //缴费结束日期
            string CorpCostIDs = "";                    //企业费用科目ID列表
            DataRow dr = Data.Rows[0];

            SearchUserCode = Bp.LoginUserCode;
            SearchCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            // Without a CommIDs column, the statistics cover the login community only.
            if (Data.Columns.Contains("CommIDs"))
            {
                CommIDs = dr["CommIDs"].ToString();
            }
            else
            {
                CommIDs = Bp.LoginCommID;
            }
            // A missing date or cost column leaves that argument as an empty quoted string in the
            // exec text.
            if (Data.Columns.Contains("ChargeBeginDate"))
                ChargeDate1 = AppGlobal.StrDateToDateHMS(dr["ChargeBeginDate"].ToString());
            if (Data.Columns.Contains("ChargeEndDate"))
                ChargeDate2 = AppGlobal.StrDateToDateHMS(dr["ChargeEndDate"].ToString());
            if (Data.Columns.Contains("CorpCostIDs"))
                CorpCostIDs = dr["CorpCostIDs"].ToString();

            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                //执行统计
                var p = new DynamicParameters();
                // Values go in as quoted literals with quotes doubled, because the whole statement
                // is handed over as text rather than run with bound parameters.
                string sql = @"exec Proc_HSPR_FeesPaidCommStat_Static @CommIDs='" + EscapeSql(CommIDs) + "',@SearchUserCode='" + EscapeSql(SearchUserCode) + "',@ChargeDate1='" + EscapeSql(ChargeDate1) + "',@ChargeDate2='" + EscapeSql(ChargeDate2) + "',@CorpCostIDs='" + EscapeSql(CorpCostIDs) + "'";


                //添加作业开始标记:检查是否可以启动作业
                p = new DynamicParameters();
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "组团实收报表");
                p.Add("@ExecuteSQL", sql);
                // The row count returned by Execute is discarded, so StartTask cannot tell from
                // this call whether the job was accepted.
                conn.Execute("Proc_Job_Begin", param: p, commandTimeout: 120, commandType: CommandType.StoredProcedure);

            }
        }

    }
}
