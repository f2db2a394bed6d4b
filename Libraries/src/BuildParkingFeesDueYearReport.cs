/*
 * Runs a per-user statistics job for a yearly building and parking fee report, reports the job's
 * progress, and returns pages of the stored results. Operate picks LoadData, StartTask or
 * TakeProgress from OpType, and each reads its parameters from the first row of Data. StartTask
 * creates or resets the user's Tb_Task row. ExecuteStat then passes the exec text for the report
 * database's statistics procedure to Proc_Job_Begin as @ExecuteSQL, rather than executing that
 * procedure directly. TakeProgress returns the task row, and LoadData reads the result table
 * filtered to the current user.
 */
using BusinessRule;
using Dapper;
using DapperExtensions;
using ELBELIA.DBUtility;
using ELBELIA.Model.Task;
using Model;
using ELBELIA.Model.Sys;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace Libraries
{
    /// <summary>
    /// 楼宇和车位类型统计报表
    /// </summary>
    public class BuildParkingFeesDueYearReport : PubInfo
    {

        /// <summary>
        /// Passed to DBReport.GetReportDBName in both LoadData and ExecuteStat, so the result table
        /// and the statistics procedure are qualified with the same report database.
        /// </summary>
        private const string ReportName = "楼宇及车位类型应收面积统计报表-按年本期费用查询";

        /// <summary>
        /// Data must contain at least one row, because Rows[0] is read here before dispatch. An
        /// OpType outside the three cases returns an empty string.
        /// </summary>
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            EasyUiTree tree = new EasyUiTree();
            System.Data.DataSet ds = new System.Data.DataSet();
            System.Data.DataRow dr = Data.Rows[0];

            StringBuilder strJson = new StringBuilder();

            string ret = "";
            switch (OpType)
            {
                case "LoadData"://加载数据库，加载数据
                    ret = LoadData(Data);
                    break;
                case "StartTask":
                    ret = StartTask(Data);
                    break;
                case "TakeProgress":
                    ret = TakeProgress(Data);
                    break;

            }
            return ret;
        }

        #region 增删改查方法

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {

            int pageCount, totalCount;
            System.Data.DataRow dr = Data.Rows[0];
            // The WHERE fragment always limits rows to the logged-in user. It then narrows by view
            // type, and by organ code for users outside organ 01 who have no community login.
            string strWhere = " and UserCode = '" + Bp.LoginUserCode + "'";
            if (Bp.LoginOrganCode != "01")
            {
                //如果是小区报表，那么就关联统计小区
                if (AppGlobal.StrToInt(Bp.LoginCommID) > 0)
                {
                    strWhere += " and ViewType = 'Comm'  ";
                }
                else
                {
                    // ViewType comes from the request, so single quotes are doubled before it goes
                    // into the SQL literal; OrganCode is taken from Bp unchanged.
                    strWhere += " and ViewType = '" + dr["ViewType"].ToString().Replace("'", "''") + "' and OrganCode='" + Bp.LoginOrganCode + "'  ";
                }
            }
            else
            {
                //01机构总公司管理员，那么就统计全公司
                strWhere += " and ViewType = '" + dr["ViewType"].ToString().Replace("'", "''") + "'  ";
            }

            // Keeps the exact filter used for this grid query on Bp.LoginExcelSQL.
            Bp.LoginExcelSQL = strWhere;
            // Requests one page, sized by the request's page and rows, from the result table in
            // the report database, ordered by IID with KeyIID as key.
            DataSet ds = BaseGetData.
                GetList(Bp.LoginSQLRpConnStr, out pageCount, out totalCount, strWhere,
                Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                "IID ",
                0, new DBReport().GetReportDBName(ReportName) + "..Tb_StatisReport_BuildParkingFeesDueDueYear_All", "KeyIID");
            var b = JSONHelper.ToEasyUiGrid(ds);
            return b;
        }

        /// <summary>
        /// 获取进度 data传过来的参数
        /// </summary>
        /// <param name="Data">进度条名称</param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            System.Data.DataRow dr = Data.Rows[0];
            // Only UserCode and TaskName of this model are used, and only to build the lookup
            // query below; the model is not saved.
            Tb_Task model = new Tb_Task();
            model.Id = System.Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = System.DateTime.Now;
            model.TaskName = "报表_11_2";


            // The matching task row is returned as JSON; when no row matches, the empty table is
            // returned the same way.
            DataTable resultsTable = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            if (resultsTable.Rows.Count > 0)
            {
                // StartTask sets Amount to 100 and Curr to 0, so a Curr of 100 marks a finished
                // run. Every poll that sees 100 calls Proc_Job_End again.
                if (AppGlobal.StrToInt(resultsTable.Rows[0]["Curr"].ToString()) == 100)//检测并重置
                {
                    using (System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        // The job name is the user code and the task name joined by an underscore;
                        // for example, user code A01 gives A01_报表_11_2.
                        string strJobName = Bp.LoginUserCode + "_报表_11_2";
                        var param = new Dapper.DynamicParameters();
                        param.Add("@UserCode", Bp.LoginUserCode);
                        param.Add("@JobName", strJobName);

                        conn.Execute("Proc_Job_End", param, commandTimeout: 120, commandType: System.Data.CommandType.StoredProcedure);

                    }
                }

            }



            return JSONHelper.FromDataTable(resultsTable);
        }

        /// <summary>
        /// 启动任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            BasePage Bp = new BasePage();
            System.Data.DataRow dr = Data.Rows[0];

            Tb_Task model = new Tb_Task();
            model.Id = System.Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = System.DateTime.Now;
            model.TaskName = "报表_11_2";
            model.MessageInfo = "初始化报表";
            model.SqlEx = "";
            // Amount 100 with Curr 0 sets the scale that TakeProgress checks, where Curr reaching
            // 100 means done.
            model.Amount = 100;
            model.Curr = 0;

            System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLRpConnStr);
            string strRet = "true";
            // A row is inserted only when none exists for this user and task name. Otherwise the
            // existing row is reset, so repeat runs reuse it.
            DataTable resultsTable = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            if (resultsTable.Rows.Count <= 0)
            {
                connection.Insert<Tb_Task>(model);
                strRet = "true";
            }
            else
            {
                string strSQL = @"SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // The existing row is reloaded by Id as a Tb_Task so the reset Curr, IsComplete
                // and MessageInfo can be written back through Update.
                Tb_Task model2 = connection.Query<Tb_Task>(strSQL, new { Id = resultsTable.Rows[0]["Id"].ToString() }).SingleOrDefault();
                model2.Curr = 0;
                model2.IsComplete = 0;
                model2.MessageInfo = "初始化报表";
                connection.Update(model2);
            }

            //统计按年本期费用查询
            ExecuteStat(Data);



            // This is "true" in both branches, and ExecuteStat's outcome does not change it; an
            // exception from ExecuteStat propagates instead.
            return strRet;

        }

        /// <summary>
        /// 统计按年本期费用查询
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {

            System.Data.DataRow dr = Data.Rows[0];

            string CommIDs = dr["CommIDs"].ToString();//统计小区ID
            string UserCode = Bp.LoginUserCode;
            string CorpCostIDs = dr["CorpCostIDs"].ToString();//统计费用项目
            string StartDate = dr["StartDate"].ToString();//统计年份
            string EndMonth = dr["EndMonth"].ToString();//结束月份
            using (System.Data.SqlClient.SqlConnection connection2 = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLRpConnStr))
            {
                var param2 = new Dapper.DynamicParameters();
                // When hCommID is non-empty, the requested IDs are matched as CostID values and
                // replaced by each matching item's CorpCostID. If no item matches, CorpCostIDs
                // keeps the request value.
                if (dr["hCommID"].ToString() != "")
                {
                    DBComTables.Charges.TbHSPRCostItem tbHSPRCostItem1 = new DBComTables.Charges.TbHSPRCostItem();
                    VelneRo twBusin = new VelneRo(Bp.ContionString_Burst_Charge_Read);//新的数据库连接

                    // ToIdList keeps only numeric entries, so the IN list holds plain integers;
                    // for example, "12, 7,x" becomes "12,7".
                    tbHSPRCostItem1.SQLEx = " and CostID in(" + ToIdList(CorpCostIDs) + ") ";
                    System.Data.DataTable tableCostItem = twBusin.HSPR_CostItem_Base_Filter(ref tbHSPRCostItem1);
                    if (tableCostItem.Rows.Count > 0)
                    {
                        string strCorpCostIDs = "";
                        foreach (DataRow dr1 in tableCostItem.Rows)
                        {
                            strCorpCostIDs += dr1["CorpCostID"].ToString() + ",";
                        }

                        // Drops the trailing comma. At least one row was read, so the string is
                        // not empty here; for example, CorpCostIDs 501 and 502 give "501,502," and
                        // then "501,502".
                        strCorpCostIDs = strCorpCostIDs.Substring(0, strCorpCostIDs.Length - 1);

                        CorpCostIDs = strCorpCostIDs;
                    }



                }
            }

            using (System.Data.IDbConnection conn2 = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLRpConnStr))
            {

                // Builds the exec text with request values quote-doubled and the database name
                // resolved from ReportName. UserCode is taken from Bp as is.
                string strExec = "exec " + new DBReport().GetReportDBName(ReportName) + "..Proc_Statistics_BuildParkingFeesDueDueYear @CommIDs='" + CommIDs.Replace("'", "''") + "',@UserCode='" + UserCode + "',@CorpCostIDs='" + CorpCostIDs.Replace("'", "''") + "',@StaticYear='" + StartDate.Replace("'", "''") + "',@EndMonth='" + EndMonth.Replace("'", "''") + "'";

                var param2 = new Dapper.DynamicParameters();
                param2.Add("@UserCode", Bp.LoginUserCode);
                param2.Add("@ReportName", "报表_11_2");
                param2.Add("@ExecuteSQL", strExec);
                // The 120-second timeout applies only to this Proc_Job_Begin call.
                conn2.Execute("Proc_Job_Begin", param2, commandTimeout: 120, commandType: System.Data.CommandType.StoredProcedure);

            }
        }

        /// <summary>
        /// Splits on commas, trims each entry and keeps those that parse as a long, joined by
        /// commas. For example, "3, a ,,5" gives "3,5", and input with no numeric entry gives an
        /// empty string.
        /// </summary>
        private static string ToIdList(string ids)
        {
            long id;
            return string.Join(",", ids.Split(',')
                .Select(s => s.Trim())
                .Where(s => long.TryParse(s, out id)));
        }
        #endregion
    }

}
