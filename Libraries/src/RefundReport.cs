/*
 * Serves a per-user refund report through the ContionString_Burst_Charge_Main connection. Operate
 * dispatches by operation name. StartTask creates or resets the user's Tb_Task row for the report
 * and then runs Proc_StatisReport_RefundReport_Exec directly through ExecuteStat. TakeProgress
 * returns that task row and calls Proc_Job_End once its Curr reaches 100, and LoadData pages the
 * stored result rows. LoadReortData is a separate static entry point that returns a single page of
 * up to 9999 filtered rows as a DataTable instead of JSON.
 */
using System;
using System.Linq;
using System.Text;
using Model;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Dapper;

namespace Libraries
{
    /// <summary>
    /// 暂收费用收退报表
    /// </summary>
    public class RefundReport : PubInfo
    {
        #region 公共
        public override string Operate(string OpType, DataTable Data)
        {
            string r = "";
            EasyUiTree uitree = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow Row = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    r = LoadData(Data);
                    break;
                case "StartTask"://开启任务
                    r = StartTask(Data);
                    break;
                case "TakeProgress":
                    r = TakeProgress(Data);
                    break;

            }
            return r;
        }
        /// <summary>
        /// 取得报表数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public static DataTable LoadReortData(DataTable Data)
        {
            // A new BasePage is created here because this method is static and cannot reach the
            // instance's Bp.
            BasePage Bp = new BasePage();
            int pageCount;
            int recordCount;
            DataRow Row = Data.Rows[0];
            string sWhere = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'";
            if (Row["CostNames"].ToString() != "")
            {
                // CHARINDEX keeps a row when its 费用小项 value occurs inside the supplied CostNames
                // text, so CostNames "Water,Power" matches a row whose item is "Water". An empty
                // CostNames adds no filter, but the column must still exist.
                sWhere = sWhere + " AND CHARINDEX([费用小项],'" + Common.DataSecurity.FilteSQLStr(Row["CostNames"].ToString()) + "')>0";
            }

            // Requests page 1 with a page size of 9999, ordered by CostSNum, from the filtered
            // view, and returns its first table.
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, sWhere.ToString(), 1, 9999, "CostSNum", 0, "VIEW_Tb_StatisReport_RefundReport_Filter", "Id");

            return ds.Tables[0];
        }
        /// <summary>
        /// 加载暂收费数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            BasePage Bp = new BasePage();

            int pageCount;

            int recordCount;
            DataRow row = Data.Rows[0];
            // The Attribute value is stored in the session before loading, so the row must contain
            // that column even though this query does not use it.
            Common.SessionManage.Set("Attribute", row["Attribute"].ToString());
            string sWhere = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'";
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, sWhere.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "CostCode,CostSNum", 0, "Tb_StatisReport_RefundReport", "Id");
            string sJson = JSONHelper.ToEasyUiGrid(ds);
            return sJson;
        }
        /// <summary>
        /// 更新进度数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string TakeProgress(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task M_Task = new ELBELIA.Model.Task.Tb_Task();
            M_Task.Id = System.Guid.NewGuid().ToString();
            M_Task.UserCode = Bp.LoginUserCode.ToString();
            M_Task.StartDate = DateTime.Now;
            M_Task.TaskName = "暂收费用收退汇总表";

            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + M_Task.UserCode.ToString() + "' AND TaskName='" + M_Task.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                // When Curr reads as 100 through AppGlobal.StrToInt, the job named from the user
                // code is passed to Proc_Job_End with a 120-second timeout. For example, user
                // "U01" gives a job name of "U01_" followed by the report name.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection Conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
                    {
                        string uJobName = Bp.LoginUserCode + "_暂收费用收退汇总表";
                        Dapper.DynamicParameters paramdic = new Dapper.DynamicParameters();
                        paramdic.Add("@UserCode", Bp.LoginUserCode);
                        paramdic.Add("@JobName", uJobName);
                        Conn.Execute("Proc_Job_End", paramdic, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            // The returned JSON is the task table as read before Proc_Job_End ran, and it is
            // returned whether or not a row was found.
            return JSONHelper.FromDataTable(dt);
        }

        #region 报表统计
        /// <summary>
        /// 开启暂收费用收退汇总表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public static string StartTask(DataTable Data)
        {
            BasePage Bp = new BasePage();
            DataRow row = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task M_Task = new ELBELIA.Model.Task.Tb_Task();
            M_Task.Id = System.Guid.NewGuid().ToString();
            M_Task.UserCode = Bp.LoginUserCode.ToString();
            M_Task.StartDate = DateTime.Now;
            M_Task.TaskName = "暂收费用收退汇总表";
            M_Task.MessageInfo = "请稍后,正在准备统计.";
            M_Task.Amount = 100;
            M_Task.Curr = 0;
            //使用Dapper开始任务
            IDbConnection Conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main);
            // Keeps one task row per user and report name: a row is inserted when none exists;
            // otherwise the first one is reloaded by Id and reset.
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + M_Task.UserCode.ToString() + "' AND TaskName='" + M_Task.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count <= 0)
            {
                DapperExtensions.DapperExtensions.Insert<ELBELIA.Model.Task.Tb_Task>(Conn, M_Task);
            }
            else
            {
                string Sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                ELBELIA.Model.Task.Tb_Task M_Task1 = Conn.Query<ELBELIA.Model.Task.Tb_Task>(Sql, new { Id = dt.Rows[0]["Id"].ToString() }, null, true, null, null).SingleOrDefault();
                M_Task1.Curr = 0;
                M_Task1.IsComplete = 0;
                // Unlike the other reports' reset, this one also restarts StartDate and clears
                // IsDelete, but leaves MessageInfo as it was.
                M_Task1.StartDate = DateTime.Now;
                M_Task1.IsDelete = 0;
                DapperExtensions.DapperExtensions.Update<ELBELIA.Model.Task.Tb_Task>(Conn, M_Task1);
            }
            //开启数据统计
            ExecuteStat(Data);
            return "true";
        }

        /// <summary>
        /// 收退费情况汇总
        /// </summary>
        /// <param name="Data"></param>
        public static void ExecuteStat(System.Data.DataTable Data)
        {
            System.Data.DataRow row = Data.Rows[0];
            BasePage Bp = new BasePage();
            // This assigns the static ConnectionString of DbHelperSQL, which every other user of
            // that class in the process also sees; the call below uses its own DbHelperSQLP
            // instance.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.ContionString_Burst_Charge_Main.ToString();
            // SqlParameter cuts longer values down to the declared sizes: 3999 for the user code
            // and 36 for the others.
            SqlParameter[] parameters = {
				        new SqlParameter("@LoginUserCode", SqlDbType.VarChar,3999),
                        new SqlParameter("@StartDate", SqlDbType.VarChar,36),
                        new SqlParameter("@EndDate", SqlDbType.VarChar,36),
                        new SqlParameter("@CommID", SqlDbType.VarChar,36)
                                        };
            parameters[0].Value = Bp.LoginUserCode.ToString();
            parameters[1].Value = row["StartDate"].ToString();
            parameters[2].Value = row["EndDate"].ToString();
            // The community comes from the login, not from the request row; only the dates are
            // taken from the request.
            parameters[3].Value = Bp.LoginCommID.ToString();
            ELBELIA.DBUtility.DbHelperSQLP DBHper = new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
            // The procedure is run directly with parameters, rather than submitted as text through
            // Proc_Job_Begin as the other reports do.
            DBHper.RunProcedure("Proc_StatisReport_RefundReport_Exec", parameters);
        }
        #endregion
        #endregion
    }
}
