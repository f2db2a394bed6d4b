/*
 * Serves a finance report page: Operate routes requests to LoadData, StartTask or TakeProgress.
 * StartTask creates or resets the user's Tb_Task row in the charge database and then calls
 * ExecuteStat, which hands a Proc_StatisReport_FinanceManageReport_Exec command to Proc_Job_Begin.
 * TakeProgress polls that row and calls Proc_Job_End on the report connection once Curr reaches
 * 100. LoadData and the static LoadReortData read the user's results from a filtered view with the
 * same filter. LoadData returns them as a paged EasyUI grid, and LoadReortData returns them as a
 * plain table.
 */
using System;
using System.Text;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using ELBELIA.DBUtility;
using System.Linq;
using Common;
using System.Data.SqlClient;
using DapperExtensions;
using ELBELIA.Model.Task;
using Dapper;


namespace Libraries
{
    public class FinanceManageReport:PubInfo
    {
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            string strRet = "";
            EasyUiTree eut = new EasyUiTree();
            DataSet ds = new DataSet();
            // As in every Operate here, an empty Data table throws before dispatch. An unmatched
            // OpType returns an empty string.
            DataRow dr = Data.Rows[0];
             StringBuilder strSql = new StringBuilder();

            switch (OpType)
            {
                case "LoadData":
                    strRet = LoadData(Data);
                    break;
                case "StartTask":
                    strRet = StartTask(Data);
                    break;
                case "TakeProgress":
                    strRet = TakeProgress(Data);
                    break;
            }
            return strRet;
        }


        /// <summary>
        /// Static, so it builds its own BasePage for login values. It uses the same filter as
        /// LoadData but returns page 1 of up to 9999 rows as a table and does not write to the
        /// session.
        /// </summary>
        public static System.Data.DataTable LoadReortData(System.Data.DataTable Data)
        {
            BasePage bp = new BasePage();
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            string strWhere = " AND UserCode='" + bp.LoginUserCode.ToString() + "'";
            if (dr["CostNames"].ToString() != "")
            {
                // CHARINDEX keeps rows whose 费用小项 text occurs somewhere inside the filtered
                // CostNames string. For example, a list A,B keeps rows valued A or B, and also any
                // other value that is a substring of it.
                strWhere += " AND CHARINDEX([费用小项],'" + Common.DataSecurity.FilteSQLStr(dr["CostNames"].ToString()) + "')>0";
            }
            DataSet ds = BaseGetData.GetList(bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strWhere.ToString(), 1, 9999, "CostCode,CostSNum,CostId ", 0, "VIEW_Tb_StatisReport_FinanceManageReport_Filter", "Id");
            return ds.Tables[0];
            
        }

        private  string LoadData(System.Data.DataTable Data)
        {
            BasePage bp = new BasePage();
            int pageCount, recordCount;
            DataRow dr=Data.Rows[0];
            // Stores the Attribute field in the session under "Attribute" before querying.
            SessionManage.Set("Attribute",dr["Attribute"].ToString());
            string strWhere = " AND UserCode='" + bp.LoginUserCode.ToString() + "'";
            if (dr["CostNames"].ToString() != "")
            {
                strWhere += " AND CHARINDEX([费用小项],'" + Common.DataSecurity.FilteSQLStr(dr["CostNames"].ToString()) + "')>0";
            }
            // The page and rows fields come from the request and must convert to integers, or
            // Convert throws.
            DataSet ds = BaseGetData.GetList(bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strWhere.ToString(), 
               System.Convert.ToInt32(dr["page"]),System.Convert.ToInt32(dr["rows"].ToString()),"CostCode,CostSNum,CostId ", 0, "View_Tb_StatisReport_FinanceManageReport_Filter", "Id");
            string strRet = JSONHelper.ToEasyUiGrid(ds);
            return strRet;
        }

        #region 任务询问进度
        /// <summary>
        /// 采取进度调度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string TakeProgress(System.Data.DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            Tb_Task dn = new Tb_Task();
            dn.Id = Guid.NewGuid().ToString();
            dn.UserCode = Bp.LoginUserCode.ToString();
            dn.StartDate = DateTime.Now;
            dn.TaskName = "财务管理报表";
            // The task row is read from the charge database, the same one StartTask writes to.
            System.Data.DataTable dt = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='"
               + dn.UserCode.ToString() + "' AND TaskName='" + dn.TaskName.ToString() + "'").Tables[0];

            /**
             * 任务完成则释放锁
             * */
            if (dt.Rows.Count > 0)
            {
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    // Proc_Job_End runs on LoginSQLRpConnStr, a different connection string from
                    // the one used to read Tb_Task above.
                    using (IDbConnection Conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        string JobName = Bp.LoginUserCode + "_财务管理报表";
                        var p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", JobName);
                        Conn.Execute("Proc_Job_End", p, commandTimeout: 120, commandType: System.Data.CommandType.StoredProcedure);
                    }
                }
            }

            return JSONHelper.FromDataTable(dt);
        }
        #endregion

        #region 开始处理调度任务
        /// <summary>
        /// 开始处理调度任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public static string StartTask(System.Data.DataTable Data)
        {
            BasePage bp = new BasePage();
            DataRow dr = Data.Rows[0];

            Tb_Task dn = new Tb_Task();
            dn.Id = Guid.NewGuid().ToString();
            dn.UserCode = bp.LoginUserCode.ToString();
            dn.StartDate = DateTime.Now;
            dn.TaskName = "财务管理报表";
            // Unlike the final accounting report, SqlEx is left unset here, because the job is
            // started directly by ExecuteStat.
            dn.MessageInfo = "请稍后";
            dn.Amount = 100;
            dn.Curr = 0;


            using (IDbConnection Conn = new SqlConnection(bp.ContionString_Burst_Charge_Main))
            {
                string Result = "true";
                System.Data.DataTable dt = new DbHelperSQLP(bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='"
                    + dn.UserCode.ToString() + "' AND TaskName='" + dn.TaskName.ToString() + "'").Tables[0];
                if (dt.Rows.Count > 0)
                {
                    string strSql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                    var m = Conn.Query<Tb_Task>(strSql, new { Id = dt.Rows[0]["Id"].ToString() }, buffered: true, commandTimeout: new int?(), commandType: System.Data.CommandType.Text).SingleOrDefault();
                    // Only progress, completion, start date and delete flag are reset. MessageInfo
                    // and the other stored fields keep their old values.
                    m.Curr = 0;
                    m.IsComplete = 0;
                    m.StartDate = DateTime.Now;
                    m.IsDelete = 0;
                    Conn.Update<Tb_Task>(m);
                    Result = "true";
                }
                else
                {
                    Conn.Insert<Tb_Task>(dn);
                    Result = "true";

                }
                // The job is queued only after the task row has been reset or inserted. If queuing
                // throws, the exception propagates and "true" is not returned.
                ExecuteStat(Data);
                return Result;
            }

        }
        #endregion

        #region ExecuteStat执行SQL
        public static  void ExecuteStat(System.Data.DataTable Data)
        {
 
            BasePage bp = new BasePage();
            DataRow dr = Data.Rows[0];
     
            using (IDbConnection conn = new SqlConnection(bp.ContionString_Burst_Charge_Main))
            {
                // CommID comes from the login, not the request. StartDate, EndDate and RegionSNum
                // have single quotes doubled. The procedure name has no prefix, so it resolves in
                // the database of this connection.
                string Sql = "exec Proc_StatisReport_FinanceManageReport_Exec @LoginUserCode='" + bp.LoginUserCode + "'"
                               + ",@StartDate='" + dr["StartDate"].ToString().Replace("'", "''") + "',@EndDate='" + dr["EndDate"].ToString().Replace("'", "''") + "'"
                               + ",@CommID='" + bp.LoginCommID.ToString() + "',@RegionSNum='" + dr["RegionSNum"].ToString().Replace("'", "''") + "'";
                var p = new DynamicParameters();
                p.Add("@UserCode", bp.LoginUserCode);
                p.Add("@ReportName", "财务管理报表");
                p.Add("@ExecuteSQL", Sql);
                // The command text reaches Proc_Job_Begin as a parameter value, with a 120-second
                // timeout.
                conn.Execute("Proc_Job_Begin", p, commandTimeout: 120, commandType: System.Data.CommandType.StoredProcedure);
            }
        }
        #endregion

    }
}
