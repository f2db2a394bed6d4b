/*
 * Serves the per-user takeover-project report. Operate dispatches by name. StartTask creates or
 * resets the user's Tb_Task row for the report, and ExecuteStat then turns the request's filters
 * into an exec statement for PMS_Base's Proc_StatisReport_TakeoverProject_Exec and hands that text
 * to Proc_Job_Begin. TakeProgress reads the task row back, and LoadData pages
 * Tb_StatisReport_TakeoverProject for the user. SplitStr and ToSqlInList quote comma lists for two
 * different destinations: inside a string literal in the exec text, and directly in a WHERE
 * clause.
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
    /// 接管项目查询
    /// </summary>
    public class TakeoverProjectReport : PubInfo
    {
        #region 公共

        /// <summary>
        /// 报表统计加载
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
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
        /// 加载数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow Row = Data.Rows[0];
            // Only the user's own rows are loaded. The CommIDs filter applies only to logins whose
            // organ code is not "01", so "01" sees all of the user's communities.
            string sWhere = " and UserCode='" + Bp.LoginUserCode + "'";

            if (Bp.LoginOrganCode != "01")
            {

                if (!string.IsNullOrEmpty(Row["CommIDs"].ToString()))
                {
                    sWhere = sWhere + "and CommId in (" + ToSqlInList(Row["CommIDs"].ToString()) + ")";
                }
            }

            // Rows are ordered by SortID with TId as the key; page and rows must be present and
            // convert to integers.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "SortID", 0, "Tb_StatisReport_TakeoverProject", "TId");
            // The filter is kept in Bp.LoginExcelSQL, so later readers of it apply the same
            // conditions as the grid.
            Bp.LoginExcelSQL = sWhere;
            string sJson = JSONHelper.ToEasyUiGrid(ds);
            return sJson;
        }

        /// <summary>
        /// Entries are trimmed, empty ones dropped, and each is wrapped in single quotes with inner
        /// quotes doubled, so "1, 2" gives "'1','2'".
        /// </summary>
        private static string ToSqlInList(string ids)
        {
            return string.Join(",", ids.Split(',')
                .Select(s => s.Trim())
                .Where(s => s.Length > 0)
                .Select(s => "'" + s.Replace("'", "''") + "'"));
        }

        /// <summary>
        /// 获取状态进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task M_Task = new ELBELIA.Model.Task.Tb_Task();
            M_Task.Id = System.Guid.NewGuid().ToString();
            M_Task.UserCode = Bp.LoginUserCode.ToString();
            M_Task.StartDate = DateTime.Now;
            M_Task.TaskName = "接管项目信息";

            // Returns the task row or rows for this user and report name as JSON; unlike the
            // refund report, nothing here ends the job when Curr reaches 100.
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + M_Task.UserCode.ToString() + "' AND TaskName='" + M_Task.TaskName.ToString() + "'").Tables[0];
            return JSONHelper.FromDataTable(dt);
        }

        #region 报表统计
        /// <summary>
        /// 开启报表任务
        /// 接管项目信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            BasePage Bp = new BasePage();
            DataRow row = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task M_Task = new ELBELIA.Model.Task.Tb_Task();
            M_Task.Id = System.Guid.NewGuid().ToString();
            M_Task.UserCode = Bp.LoginUserCode.ToString();
            M_Task.StartDate = DateTime.Now;
            M_Task.TaskName = "接管项目信息";
            M_Task.MessageInfo = "初始化报表";
            M_Task.SqlEx = "";
            M_Task.Amount = 100;
            M_Task.Curr = 0;
            //使用Dapper开始任务
            IDbConnection Conn = new SqlConnection(Bp.LoginSQLConnStr);
            string r = "true";
            // Keeps one task row per user and report name. A row is inserted when none exists;
            // otherwise the first one is reloaded by Id and Curr, IsComplete and MessageInfo are
            // reset, leaving StartDate unchanged.
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + M_Task.UserCode.ToString() + "' AND TaskName='" + M_Task.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count <= 0)
            {
                DapperExtensions.DapperExtensions.Insert<ELBELIA.Model.Task.Tb_Task>(Conn, M_Task);
                r = "true";
            }
            else
            {
                string Sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                ELBELIA.Model.Task.Tb_Task M_Task1 = Conn.Query<ELBELIA.Model.Task.Tb_Task>(Sql, new { Id = dt.Rows[0]["Id"].ToString() }, null, true, null, null).SingleOrDefault();
                M_Task1.Curr = 0;
                M_Task1.IsComplete = 0;
                M_Task1.MessageInfo = "初始化报表";
                DapperExtensions.DapperExtensions.Update<ELBELIA.Model.Task.Tb_Task>(Conn, M_Task1);
            }
            //开启数据统计
            ExecuteStat(Data);
            return r;
        }

        public string SplitStr(string Str)
        {
            if (!string.IsNullOrEmpty(Str))
            {
                string newStr = "";
                string[] arrStr = Str.Split(new char[] { ',' });
                foreach (string item in arrStr)
                {
                    if (!string.IsNullOrEmpty(item))
                        newStr += ",''" + item.Replace("'", "''''") + "''";
                }
                if (newStr.Length > 0)
                {
                    // Substring(1) removes the comma that precedes the first item.
                    Str = newStr.Substring(1, newStr.Length - 1);
                }
            }
            return Str;
        }

        /// <summary>
        /// 接管项目统计
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            string SY = ""; //统计开始年份
            string EY = "";  //统计结束年份
            string kfMain = ""; //开发主体
            string commStatu = "";  //小区状态
            string sfType = "";  //收费模式
            string wyyt = "";  //物业业态
            string serviesType = "";  //服务类型
            string pjdj = "";  //评级等级
            string jgsc = "";  //接管时长
            string hsgm = "";   //户数规模
            string mjgm = "";  //面积规模
            string CommID = "";  //小区代码
            // StaticYear must hold two parts separated by '-', so "A-B" gives SY "A" and EY "B"; a
            // value without '-' makes the second index throw.
            if (!string.IsNullOrEmpty(row["StaticYear"].ToString()))
            {
                var arryear = row["StaticYear"].ToString().Split(new char[] { '-' });
                SY = arryear[0];
                EY = arryear[1];
            }
            if (!string.IsNullOrEmpty(row["CommIDs"].ToString()))
            {
                CommID = row["CommIDs"].ToString();
            }
            // The value "综合" leaves a category empty, and it is passed on as an empty argument;
            // any other value is turned by SplitStr into a quoted list. Each of these columns must
            // exist in the row.
            if (row["ServiesType"].ToString() != "综合") //服务类型
            {
                serviesType = row["ServiesType"].ToString();

                serviesType = SplitStr(serviesType);
            }
            if (row["Wyyt"].ToString() != "综合") //物业业态
            {
                wyyt = row["Wyyt"].ToString();

                wyyt = SplitStr(wyyt);
            }
            if (row["KfMain"].ToString() != "综合") //开发主体
            {
                kfMain = row["KfMain"].ToString();
                kfMain = SplitStr(kfMain);
            }
            if (row["CommStatu"].ToString() != "综合")  //小区状态
            {
                commStatu = row["CommStatu"].ToString();
                commStatu = SplitStr(commStatu);
            }
            if (row["SfType"].ToString() != "综合") //收费模式
            {
                sfType = row["SfType"].ToString();
                sfType = SplitStr(sfType);
            }
            if (row["Pjdj"].ToString() != "综合") //评级等级
            {
                pjdj = row["Pjdj"].ToString();
                pjdj = SplitStr(pjdj);
            }
            if (row["Jgsc"].ToString() != "综合") //接管时长
            {
                jgsc = row["Jgsc"].ToString();
                jgsc = SplitStr(jgsc);
            }
            if (row["jghsgm"].ToString() != "综合") //户数规模
            {
                hsgm = row["jghsgm"].ToString();
            }
            if (row["jgmjgm"].ToString() != "综合")  //面积规模
            {
                mjgm = row["jgmjgm"].ToString();
            }
            using (IDbConnection Conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                Dapper.DynamicParameters paramdic = new Dapper.DynamicParameters();
                //存储过程查询条件表达
                string ExecuteSQL = @"exec PMS_Base.[dbo].[Proc_StatisReport_TakeoverProject_Exec] " +
                    "@LoginUserCode='" + Bp.LoginUserCode + "',@Year='" + SY.Replace("'", "''") + "',@Month='" + EY.Replace("'", "''") + "',@RoleCode='" + CommID.Replace("'", "''") + "'" +
                    ",@Wyyt='" + wyyt + "',@ServiesType='" + serviesType + "',@KfMain='" + kfMain + "',@CommStatu='" + commStatu + "',@SfType='" + sfType + "'" +
                    ",@Pjdj='" + pjdj + "',@Jgsc='" + jgsc + "'";
                paramdic = new Dapper.DynamicParameters();
                paramdic.Add("@UserCode", Bp.LoginUserCode);
                paramdic.Add("@ReportName", "接管项目信息");
                paramdic.Add("@ExecuteSQL", ExecuteSQL);
                // The exec text is handed to Proc_Job_Begin, along with the user code, the report
                // name and a 120-second timeout, instead of being executed here.
                Conn.Execute("Proc_Job_Begin", paramdic, null, 120, CommandType.StoredProcedure);
            }
        }
        #endregion

        #endregion
    }
}
