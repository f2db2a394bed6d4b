/*
 * Starts a per-user statistics job for yearly fees of houses and parking spaces, reports the job's
 * progress, and returns filtered pages of the stored results. Operate routes OpType to
 * TakeProgress, StartTask or LoadData, and each reads the first row of Data. StartTask creates or
 * resets this user's Tb_Task row for the task name. ExecuteStatALL then passes an exec string for
 * the statistics procedure to Proc_Job_Begin. TakeProgress returns the task row and calls
 * Proc_Job_End once Curr reaches 100. LoadData pages through
 * Tb_StatisReport_BuildParkingFeesYearSearch_All, restricted to the current user plus optional
 * filters.
 */
using Dapper;
using DapperExtensions;
using DBComTables.Charges;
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
    /// 房屋车位按年本期费用查询
    /// </summary>
    public class BuildParkingFeesYearSearchReport : PubInfo
    {

        /// <summary>
        /// Data must contain a row, because Rows[0] is read before dispatch. An OpType outside the
        /// three cases returns an empty string.
        /// </summary>
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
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
        /// 获取进度 data传过来的参数
        /// </summary>
        /// <param name="Data">进度条名称</param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            System.Data.DataRow dr = Data.Rows[0];
            Tb_Task model = new Tb_Task();
            model.Id = System.Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = System.DateTime.Now;
            model.TaskName = "房屋车位按年本期费用查询";


            // Uses the same TaskName that StartTask writes, so it reads the row StartTask created
            // or reset; an empty table is returned as is.
            DataTable resultsTable = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            if (resultsTable.Rows.Count > 0)
            {
                // Curr is on the 0 to 100 scale set by StartTask with Amount 100, so 100 means
                // finished. Each poll that sees 100 calls Proc_Job_End again.
                if (AppGlobal.StrToInt(resultsTable.Rows[0]["Curr"].ToString()) == 100)//检测并重置
                {
                    using (System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        // The job name is the user code, an underscore and the task name; for
                        // example, user code A01 gives A01_房屋车位按年本期费用查询.
                        string strJobName = Bp.LoginUserCode + "_房屋车位按年本期费用查询";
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
            model.TaskName = "房屋车位按年本期费用查询";
            model.MessageInfo = "初始化报表";
            model.SqlEx = "";
            model.Amount = 100;
            model.Curr = 0;

            System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLRpConnStr);
            string strRet = "true";
            // A row is inserted only when none exists for this user and task name. Otherwise the
            // existing row is reloaded by Id and reset to Curr 0 and IsComplete 0.
            DataTable resultsTable = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            if (resultsTable.Rows.Count <= 0)
            {
                connection.Insert<Tb_Task>(model);
                strRet = "true";
            }
            else
            {
                string strSQL = @"SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task model2 = connection.Query<Tb_Task>(strSQL, new { Id = resultsTable.Rows[0]["Id"].ToString() }).SingleOrDefault();
                model2.Curr = 0;
                model2.IsComplete = 0;
                // In this reset branch MessageInfo is set to the task name, while a newly inserted
                // row starts with the message set on the model above.
                model2.MessageInfo = "房屋车位按年本期费用查询";
                connection.Update(model2);
            }

            //统计 房屋车位费用查询
            ExecuteStatALL(Data);



            // This always returns "true"; a failure in ExecuteStatALL surfaces as an exception
            // instead.
            return strRet;

        }

        /// <summary>
        /// 统计按年本期费用查询
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStatALL(DataTable Data)
        {

            System.Data.DataRow dr = Data.Rows[0];
            string UserCode = Bp.LoginUserCode;
            // CorpCostIDs goes into the exec text as given, with no mapping to other IDs.
            string CorpCostIDs = dr["CorpCostIDs"].ToString();
            string StaticYear = dr["StaticYear"].ToString();
            string BuildType = dr["BuildType"].ToString();
            string PropertyUses = dr["PropertyUses"].ToString();
            using (System.Data.IDbConnection conn2 = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLRpConnStr))
            {
                var param2 = new Dapper.DynamicParameters();

                // Request values have their single quotes doubled inside the exec text. The
                // procedure name has no database prefix, unlike the DBReport-qualified name used
                // for the yearly fee-due report.
                string strExec = "exec Proc_Statistics_BuildParkingFeesYearSearch_st @UserCode='" + UserCode + "',@CorpCostIDs='" + CorpCostIDs.Replace("'", "''") + "',@StaticYear='" + StaticYear.Replace("'", "''") + "'";

                param2 = new Dapper.DynamicParameters();
                param2.Add("@UserCode", Bp.LoginUserCode);
                param2.Add("@ReportName", "房屋车位按年本期费用查询");
                param2.Add("@ExecuteSQL", strExec);
                // The exec text is handed over only as the @ExecuteSQL value of Proc_Job_Begin,
                // and this call waits at most 120 seconds.
                conn2.Execute("Proc_Job_Begin", param2, commandTimeout: 120, commandType: System.Data.CommandType.StoredProcedure);

            }
        }

        private string LoadData(DataTable Data)
        {
            int pageCount, totalCount;
            System.Data.DataRow dr = Data.Rows[0];
            // Each filter after the user restriction is added only when its request field is
            // non-empty, and each value has its single quotes doubled.
            string strWhere = " AND UserCode ='" + Bp.LoginUserCode + "'";

            string hiIsSQLData = dr["hiIsSQLData"].ToString();

            string StaticYear = dr["StaticYear"].ToString();
            if (StaticYear != "")
            {
                strWhere += " and StaticYear ='" + StaticYear.Replace("'", "''") + "'";
            }

            string LiveType = dr["LiveType"].ToString();
            // The literal 全部 in LiveType is treated like an empty value, so no LiveType filter is
            // added.
            if (LiveType == "全部")
            {
                LiveType = "";
            }
            if (LiveType != "")
            {
                strWhere += " and LiveType ='" + LiveType.Replace("'", "''") + "'";
            }

            string BuildType = dr["BuildType"].ToString();
            if (BuildType != "")
            {
                strWhere += " and BuildType ='" + BuildType.Replace("'", "''") + "'";
            }

            string PropertyUses = dr["PropertyUses"].ToString();
            if (PropertyUses != "")
            {
                strWhere += " and PropertyUses ='" + PropertyUses.Replace("'", "''") + "'";
            }

            // A hiIsSQLData of "-1" adds a fixed StaticYear condition. It is ANDed with any
            // StaticYear filter above, so a different requested year matches no rows.
            if (hiIsSQLData == "-1")
            {
                strWhere += " and StaticYear = '201708' ";
            }

            Bp.LoginExcelSQL = strWhere;
            // Returns one page, sized by the request's page and rows, ordered by IID with KeyIID
            // as key. The same filter is kept on Bp.LoginExcelSQL just above.
            DataSet ds = BaseGetData.
                GetList(Bp.LoginSQLRpConnStr, out pageCount, out totalCount, strWhere,
                Convert.ToInt32(dr["page"].ToString()), Convert.ToInt32(dr["rows"].ToString()),
                "IID", 0, "Tb_StatisReport_BuildParkingFeesYearSearch_All", "KeyIID");
            var b = JSONHelper.ToEasyUiGrid(ds);
            return b;
        }

        #endregion

    }

}
