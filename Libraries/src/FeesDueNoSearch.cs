/*
 * Serves three operations chosen by an OpType string: paging stored results, starting a statistics
 * job and polling its progress. StartTask creates or resets one Tb_Task row for the current user
 * under a fixed task name. It then passes an exec statement for Proc_HSPR_FeesDueNoSearch_Static
 * to Proc_Job_Begin. TakeProgress finds that row through QueryTask and, once Curr reaches 100,
 * calls Proc_Job_End with a job name built from corp ID, user code and task name. LoadData pages
 * rows from view_HSPR_FeesDueNoSearch_Filter whose SearchUserCode equals the login user code, the
 * same value the statistics call receives as @SearchUserCode.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Dapper;
using DapperExtensions;

namespace Libraries
{
    /// <summary>
    /// 未生成应收费用查询
    /// </summary>
    public class FeesDueNoSearch : PubInfo
    {
        #region 不用重载的通用函数和对象
        
        /// <summary>
        /// Any OpType other than the three listed returns an empty string. Data.Rows[0] is read
        /// before the switch, so an empty Data table throws even for an unknown OpType.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strReturn = "";

            EasyUiTree et = new EasyUiTree();
            DataSet ds_Ret = new DataSet();

            //取得参数
            DataRow rowCondition = Data.Rows[0];

            //临时变量
            StringBuilder sb = new StringBuilder();

            switch (OpType)
            {
                case "LoadData":
                    strReturn = LoadData(Data);
                    break;
                case "StartTask":
                    strReturn = StartTask(Data);
                    break;
                case "TakeProgress":
                    strReturn = TakeProgress(Data);
                    break;
            }
            return strReturn;
        }

        #endregion

        #region 主体程序

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow rowCondition = Data.Rows[0];
            // Single quotes in the user code are doubled so the value stays one literal inside the
            // filter text, and a null login code becomes an empty string.
            string sqlWhere = " and SearchUserCode ='" + (Bp.LoginUserCode ?? "").Replace("'", "''") + "' ";
            DataSet ds = new DataSet();

            // The page number and page size come from the page and rows columns of the first
            // request row, and results are ordered by RoomID.
            ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount,
                 sqlWhere, Convert.ToInt32(rowCondition["page"]), Convert.ToInt32(rowCondition["rows"].ToString()), "RoomID", 0,
                "view_HSPR_FeesDueNoSearch_Filter", "StatID");

            // The first returned table holds the page rows, and the total row count is read from
            // TotalSize in the first row of the second table.
            string json = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()),
                                ds.Tables[0]);
            return json;

        }

        /// <summary>
        /// 按用户和任务名查询任务记录
        /// </summary>
        private static DataTable QueryTask(string connectionString, string userCode, string taskName)
        {
            DataTable dt = new DataTable();
            // Both values are sent as parameters. A null becomes DBNull, and under SQL's default
            // null comparison the equality then matches no rows.
            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand("SELECT  * FROM Tb_Task WHERE UserCode=@UserCode AND TaskName=@TaskName", conn))
            {
                cmd.Parameters.AddWithValue("@UserCode", (object)userCode ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@TaskName", (object)taskName ?? DBNull.Value);
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// 获取统计查询进度
        /// </summary>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            //取得参数
            DataRow rowCondition = Data.Rows[0];

            // This object only carries the user code and task name used for the lookup. The task
            // name must match the one StartTask writes, or no row is found.
            ELBELIA.Model.Task.Tb_Task Mode = new ELBELIA.Model.Task.Tb_Task();
            Mode.Id = System.Guid.NewGuid().ToString();
            Mode.UserCode = Bp.LoginUserCode.ToString();
            Mode.StartDate = DateTime.Now;
            Mode.TaskName =  "未生成应收费用查询";
            DataTable dt = QueryTask(Bp.ContionString_Burst_Charge_Main, Mode.UserCode.ToString(), Mode.TaskName.ToString());

            //判断任务完成了之后停止任务
            if(dt.Rows.Count>0)
            {
            // Only the first matching row is checked, and StartTask sets Amount to 100, so Curr of
            // 100 marks completion.
            if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
            {
                using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
                {
                    // For example, corp ID C1 and user u1 give the job name C1_u1_未生成应收费用查询.
                    string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_" + Mode.TaskName.ToString();

                    DynamicParameters dUpdated = new DynamicParameters();
                    dUpdated.Add("@UserCode", Bp.LoginUserCode);
                    dUpdated.Add("@JobName", JobName);
                    conn.Execute("Proc_Job_End", dUpdated, null, 120, CommandType.StoredProcedure);
                }
            }
            }

            // The returned table is the one read before Proc_Job_End ran, so a finished task is
            // reported with Curr 100.
            return (JSONHelper.FromDataTable(dt));
        }

        /// <summary>
        /// 开启统计任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            // The user code and connection string here come from a newly created BasePage rather
            // than the inherited Bp used by the other methods.
            BasePage bp = new BasePage();
            //取得参数
            DataRow rowCondition = Data.Rows[0];

            ELBELIA.Model.Task.Tb_Task Mode = new ELBELIA.Model.Task.Tb_Task();
            Mode.Id = System.Guid.NewGuid().ToString();
            Mode.UserCode = bp.LoginUserCode.ToString();
            Mode.StartDate = DateTime.Now;
            Mode.TaskName = "未生成应收费用查询";
            Mode.MessageInfo = "初始化报表";
            Mode.SqlEx = "";
            Mode.Amount = 100;
            Mode.Curr = 0;

            using (IDbConnection conn = new SqlConnection(bp.ContionString_Burst_Charge_Main))
            {
                string Result = "true";

                DataTable dt = QueryTask(bp.ContionString_Burst_Charge_Main, Mode.UserCode.ToString(), Mode.TaskName.ToString());
                // This keeps one task row per user and task name: a row is inserted when none
                // exists. Otherwise the existing row is reloaded by Id, and its progress,
                // completion flag and message are reset.
                if (dt.Rows.Count <= 0)
                {
                    //插入任务纪录
                    conn.Insert<ELBELIA.Model.Task.Tb_Task>(Mode);
                    Result = "true";
                }
                else
                {
                    string strsql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                    ELBELIA.Model.Task.Tb_Task task = conn.Query<ELBELIA.Model.Task.Tb_Task>(strsql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                    task.Curr = 0;
                    task.IsComplete = 0;
                    task.MessageInfo = "初始化报表";
                    conn.Update<ELBELIA.Model.Task.Tb_Task>(task);
                }

                //统计并更新到结果表中去
                ExecuteStat(Data);

                // Result is "true" on both branches. Because ExecuteStat runs first, any exception
                // from starting the job propagates instead of returning.
                return Result;
            }
        }

        private void ExecuteStat(DataTable Data)
        {
            string usercode = "";
            string CommID = "";
            
            string feeyear = "";
            string feemonth = "";
            string costtype = "";

            //取得参数
            DataRow rowCondition = Data.Rows[0];

            usercode = Bp.LoginUserCode;
           
            //统计并更新到结果表中去
            DateTime dt = DateTime.Now;
            // A CommID column in the request takes priority; otherwise the login community is
            // used.
            if (Data.Columns.Contains("CommID"))
            {
                CommID = rowCondition["CommID"].ToString();
            }
            else
            {
                CommID = Bp.LoginCommID;
            }

            if (Data.Columns.Contains("FeeYear"))
            {
                feeyear = rowCondition["FeeYear"].ToString();
            }
            // A missing or empty year or month falls back to the current date, so an empty
            // FeeMonth in March becomes "3".
            if (feeyear == "")
            {
                feeyear = dt.Year.ToString();
            }
            if (Data.Columns.Contains("FeeMonth"))
            {
                feemonth = rowCondition["FeeMonth"].ToString();
            }
            if (feemonth == "")
            {
                feemonth = dt.Month.ToString();
            }
            if (Data.Columns.Contains("CostTypes"))
            {
                costtype = rowCondition["CostTypes"].ToString();
            }

            long commIdValue;
            int feeYearValue;
            int feeMonthValue;
            // A failed parse leaves the value at 0, so FeeYear "abc" is sent as @FeeYear=0.
            long.TryParse(CommID, out commIdValue);
            int.TryParse(feeyear, out feeYearValue);
            int.TryParse(feemonth, out feeMonthValue);
           
            using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
            {
                DynamicParameters param = new DynamicParameters();
                // Numbers are inserted as plain digits and text values have quotes doubled. For
                // example, commIdValue 5 and user o'k give "@CommID=5,@SearchUserCode='o''k'".
                string sql = "exec Proc_HSPR_FeesDueNoSearch_Static @CommID=" + commIdValue + ",@SearchUserCode='" + (usercode ?? "").Replace("'", "''") + "',@FeeYear=" + feeYearValue + ",@FeeMonth=" + feeMonthValue + ",@CostTypes='" + costtype.Replace("'", "''") + "'";
                param = new DynamicParameters();
                param.Add("@CorpID", Bp.LoginCorpID);
                param.Add("@UserCode", Bp.LoginUserCode);
                param.Add("@ReportName", "未生成应收费用查询");
                param.Add("@ExecuteSQL", sql);
                // The statistics statement is not run here. It is handed as @ExecuteSQL to
                // Proc_Job_Begin, together with corp, user and report name, with a 120-second
                // command timeout.
                conn.Execute("Proc_Job_Begin", param, null, 120, CommandType.StoredProcedure);
            }
        }
        #endregion

    }
}
