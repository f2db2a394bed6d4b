/*
 * Runs a completion statistics procedure for the selected communities up to an end date, tracks a
 * per-user Tb_Task row, and returns pages of Tb_Stat_BusinessObjectives_CommComplSitua. Operate
 * routes OpType to LoadData, StartTask or TakeProgress, each reading the first row of Data.
 * StartTask creates or resets the task row and then calls ExecuteStat. ExecuteStat runs the
 * procedure directly with Dapper parameters instead of going through Proc_Job_Begin. All database
 * calls here use LoginSQLConnStr.
 */
using Model;
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Script.Services;
using System.Web.Services;

using System.Transactions;
using Dapper;
using DapperExtensions;
using ELBELIA.Model.Sys;
using ELBELIA.Model.Cost;
using System.Data.SqlClient;



using ELBELIA.Model.Visit;
using System.Data.OleDb;
using System.Net.Sockets;
using ELBELIA.Model.Task;
namespace Libraries
{
    public class BusinessObjectives_CommComplSituaStatis : PubInfo
    {
        /// <summary>
        /// Data must contain a row, because Rows[0] is read before dispatch. An OpType outside the
        /// three cases returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            System.Data.DataSet ds = new System.Data.DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder strJson = new StringBuilder();
            EasyUiTree tree = new EasyUiTree();
            string ret = "";
            switch (OpType)
            {
                case "LoadData"://加载数据库，加载数据
                    ret = this.LoadData(Data);
                    break;
                case "StartTask":
                    ret = this.StartTask(Data);
                    break;
                case "TakeProgress":
                    ret = this.TakeProgress(Data);
                    break;
            }
            return ret;
        }

        private string TakeProgress(DataTable data)
        {
            DataRow dr = data.Rows[0];
            Tb_Task model = new Tb_Task
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = System.DateTime.Now,
                TaskName = "项目多种经营完成情况统计表"
            };
            // Reads the task row through LoginSQLConnStr, the same connection string StartTask
            // writes it with.
            DataTable resultsTable = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM  Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            if (resultsTable.Rows.Count > 0)
            {
                // StartTask sets Amount 100 and Curr 0, so 100 marks a finished run. Proc_Job_End
                // is called on each poll that sees it.
                if (AppGlobal.StrToInt(resultsTable.Rows[0]["Curr"].ToString()) == 100)//检测并重置
                {
                    using (System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr))
                    {
                        // The job name is the user code, an underscore and the task name.
                        string strJobName = Bp.LoginUserCode + "_项目多种经营完成情况统计表";
                        var param = new Dapper.DynamicParameters();
                        param.Add("@UserCode", Bp.LoginUserCode);
                        param.Add("@JobName", strJobName);
                        conn.Execute("Proc_Job_End", param, commandTimeout: 120, commandType: System.Data.CommandType.StoredProcedure);
                    }
                }

            }
            return JSONHelper.FromDataTable(resultsTable);
        }

        private string StartTask(DataTable data)
        {
            BasePage Bp = new BasePage();
            System.Data.DataRow dr = data.Rows[0];

            Tb_Task model = new Tb_Task
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = System.DateTime.Now,
                TaskName = "项目多种经营完成情况统计表",
                MessageInfo = "初始化报表",
                SqlEx = "",
                Amount = 100,
                Curr = 0
            };
            System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr);
            string strRet = "true";
            // A row is inserted only when none exists for this user and task name. Otherwise the
            // existing row is reloaded by Id and reset to Curr 0, IsComplete 0 and the initial
            // message.
            DataTable resultsTable = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            if (resultsTable.Rows.Count <= 0)
            {
                connection.Insert<Tb_Task>(model);
                strRet = "true";
            }
            else
            {
                string strSQL = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task model2 = connection.Query<Tb_Task>(strSQL, new { Id = resultsTable.Rows[0]["Id"].ToString() }).SingleOrDefault();
                model2.Curr = 0;
                model2.IsComplete = 0;
                model2.MessageInfo = "初始化报表";
                connection.Update(model2);
            }
            // The return value here depends on ExecuteStat: it is "false" whenever the procedure
            // call reports no affected rows.
            strRet = this.ExecuteStat(data) ? "true" : "false";
            return strRet;
        }
        /// <summary>
        /// 统计项目多种经营完成情况
        /// </summary>
        /// <param name="data"></param>
        private bool ExecuteStat(DataTable data)
        {
            DataRow dr = data.Rows[0];
            string strCommIDs = dr["CommIDs"].ToString();
            string EndDate = dr["EndDate"].ToString();


            using (System.Data.IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLConnStr))
            {
                string strExec = @"EXEC Proc_HSPR_BusinessObjectives_CommComplSitua_Statis 
                                                @CommIDs=@CommIDs,@OrganCode=@OrganCode,
                                                @EndDate = @EndDate,@SearchUserCode=@SearchUserCode";
                // Values are sent as Dapper parameters, so no quote doubling is needed. Execute
                // returns the affected-row count, and a count of 0 or less, as when row counts are
                // suppressed, yields false.
                return conn.Execute(strExec, new { CommIDs = strCommIDs, OrganCode = Bp.LoginOrganCode, EndDate = EndDate, SearchUserCode = Bp.LoginUserCode }) > 0;
            }
        }


        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string LoadData(DataTable data)
        {

            int pageCount, totalCount;
            System.Data.DataRow dr = data.Rows[0];
            // LIKE with a trailing % matches every SearchUserCode that starts with the login code;
            // for example, U01 matches both U01 and U010.
            string strWhere = " and SearchUserCode LIKE '" + Bp.LoginUserCode + "%'";
            // Returns one page, sized by the request's page and rows, ordered by StatID, which is
            // also the key column.
            DataSet ds = BaseGetData.
                GetList(Bp.LoginSQLConnStr, out pageCount, out totalCount, strWhere,
                System.Convert.ToInt32(dr["page"]), System.Convert.ToInt32(dr["rows"].ToString()),
                "StatID", 0,
                "Tb_Stat_BusinessObjectives_CommComplSitua", "StatID");
            var b = JSONHelper.ToEasyUiGrid(ds);
            return b;
        }

    }
}
