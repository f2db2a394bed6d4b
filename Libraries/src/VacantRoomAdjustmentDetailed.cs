/*
 * Starts a report job, reads its progress and serves its results to an EasyUI grid, all under the
 * fixed user code "999999". StartTask resets or inserts the Tb_Task row for the report's task
 * name; ExecuteStat then hands an exec of Proc_StatisReport_VacantRoomAdjustmentDetailed_Exec to
 * Proc_Job_Begin. TakeProgress returns that row as JSON. LoadData pages
 * view_StatisReport_VacantRoomAdjustmentDetailedFilter, and LoadDataDetailSum sums area and fee
 * columns of the same view. Both use the same optional CommIDs and StartDate filters, so the
 * totals cover every row LoadData can page through.
 */
using System;
using System.Linq;
using System.Web;
using System.Linq.Expressions;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using Dapper;
using Newtonsoft.Json.Linq;
using BusinessRule;
using System.Web.SessionState;
using System.Web.Security;
using System.Runtime.InteropServices;
using System.Web.Script.Serialization;
using ELBELIA.Model;
using ELBELIA.DBUtility;
using DapperExtensions;
using System.Threading.Tasks;

namespace Libraries
{
    /// <summary>
    /// 空置房物业服务费调整明细表
    /// </summary>
    class VacantRoomAdjustmentDetailed: PubInfo
    {
        /// <summary>
        /// Data.Rows[0] is read before dispatch, so an empty table throws; an OpType other than the
        /// four cases returns the empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string sResult = "";
            var emp = new EasyUiTree();
            var ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();

            switch (OpType)
            {
                case "LoadData":
                    sResult = LoadData(Data);
                    break;
                case "StartTask":
                    sResult = StartTask(Data);
                    break;
                case "TakeProgress":
                    sResult = TakeProgress(Data);
                    break;
                case "LoadDataDetailSum":
                    sResult = LoadDataDetailSum(Data);
                    break;
            }
            return sResult;
        }


        /// <summary>
        /// 初始化任务
        /// </summary>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            BasePage bp = new BasePage();
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task task = new ELBELIA.Model.Task.Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = "999999";
            task.StartDate = DateTime.Now;
            task.TaskName = "空置房物业服务费调整明细表";
            task.MessageInfo = "初始化报表";
            task.SqlEx = "";
            task.Amount = 100;
            task.Curr = 0;
            IDbConnection conn = new SqlConnection(bp.LoginSQLRpConnStr);
            string sResult = "true";
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode + "' AND TaskName='" + task.TaskName + "'").Tables[0];
            // A prior row for this user and task name is reloaded by Id and reset to Curr 0 and
            // IsComplete 0, so each start reuses it; otherwise the new task, with Amount 100 and
            // Curr 0, is inserted. The job starts only after this, in ExecuteStat.
            if (dt.Rows.Count > 0)
            {
                string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                var r = conn.Query<ELBELIA.Model.Task.Tb_Task>(sql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                r.Curr = 0;
                r.IsComplete = 0;
                r.MessageInfo = "初始化报表";
                conn.Update(r);
            }
            else
            {
                conn.Insert(task);
                sResult = "true";
            }
            ExecuteStat(Data);

            return sResult;
        }

        /// <summary>
        /// 执行报表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private void ExecuteStat(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string Year = "";
            string Month = "";
            string CommIDs = "";
            // Only the first two '-' parts of StartDate are kept and rejoined below, so
            // "YYYY-MM-DD" becomes "YYYY-MM"; an empty StartDate makes the rejoined value "-".
            if (!string.IsNullOrEmpty(dr["StartDate"].ToString()))
            {
                string[] vDate = dr["StartDate"].ToString().Split('-');
                Year = vDate[0];
                Month = vDate[1];
            }
            if (!string.IsNullOrEmpty(dr["CommIDs"].ToString()))
            {
                CommIDs = dr["CommIDs"].ToString();
            }
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                DynamicParameters para = new DynamicParameters();
                string StartDate = Year + "-" + Month;
                string serverName = ELBELIA.DBUtility.PubConstant.GetDbServerName("Rts");
                // The exec text is not run here; Proc_Job_Begin receives it with the report name.
                // CommIDs is passed with quotes doubled but spaces kept, whereas the LoadData
                // filters strip spaces.
                string ExecuteSQL = "exec " + serverName + ".dbo.Proc_StatisReport_VacantRoomAdjustmentDetailed_Exec @UserCode='999999'," +
                    "@StartDate='" + StartDate.Replace("'", "''") + "',@CommIDs='" + CommIDs.Replace("'", "''") + "'";
                para = new DynamicParameters();
                para.Add("@UserCode", "999999");
                para.Add("@ReportName", "空置房物业服务费调整明细表");
                para.Add("@ExecuteSQL", ExecuteSQL);
                conn.Execute("Proc_Job_Begin", para, commandTimeout: 120, commandType: CommandType.StoredProcedure);
            }

        }


        /// <summary>
        /// 取回进度
        /// </summary>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            // The query uses only the fixed user code and the task name; every matching row is
            // returned as JSON, and nothing about the job is changed.
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task task = new ELBELIA.Model.Task.Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = "999999";
            task.StartDate = DateTime.Now;
            task.TaskName = "空置房物业服务费调整明细表";
            DataTable dtTask = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode + "' AND TaskName='" + task.TaskName + "'").Tables[0];
            return JSONHelper.FromDataTable(dtTask);
        }


        private string LoadDataDetailSum(DataTable Data)
        {
            int pageCount;
            int recordCount = 100000;
            // Built the same way as in LoadData, so the totals describe the same rows.
            string strSql = " AND UserCode='" + "999999" + "'";
            if (Data.Columns.Contains("CommIDs") && Data.Rows[0]["CommIDs"].ToString() != "")
            {
                strSql = strSql + " and CHARINDEX (',' + CAST(CommID AS VARCHAR(36)) + ',',',' + '" + Data.Rows[0]["CommIDs"].ToString().Replace(" ", "").Replace("'", "''") + "' + ',')>0";
            }
            // The date column is converted to varchar(7), with style 120 for a date value, which
            // keeps its "yyyy-mm" part. StartDate must therefore be given in that form; a longer
            // value, such as a full date, matches no row.
            if (Data.Columns.Contains("StartDate") && Data.Rows[0]["StartDate"].ToString() != "")
            {
                strSql = strSql + " and convert(varchar(7),调整数对应的应收收入年月,120)='" + Data.Rows[0]["StartDate"].ToString().Replace("'", "''")   + "' ";
            }
            // The aggregate query has no GROUP BY and isnull wraps each sum, so it yields exactly
            // one row, with zeros when nothing matches; page 1 of size 1 therefore returns that
            // row.
            DataSet dsWork = BaseGetData.GetDefinitionList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, 1, 1, "实测面积", 0, "select isnull(sum(实测面积),0) as 实测面积,isnull(sum(花园面积),0) as 花园面积,isnull(sum(地下室面积),0) as 地下室面积,isnull(sum(月应收物业服务费),0) as 月应收物业服务费 from view_StatisReport_VacantRoomAdjustmentDetailedFilter where 1=1 " + strSql, "实测面积");
            string strReuslt = JSONHelper.ToEasyUiGrid(dsWork);

            return strReuslt;
        }



        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            int pageCount;
            int recordCount = 100000;
            DataRow dr = Data.Rows[0];
            string strSql = " AND UserCode='" + "999999" + "'";
            if (Data.Columns.Contains("CommIDs") && Data.Rows[0]["CommIDs"].ToString() != "")
            {
                strSql = strSql + " and CHARINDEX (',' + CAST(CommID AS VARCHAR(36)) + ',',',' + '" + Data.Rows[0]["CommIDs"].ToString().Replace(" ", "").Replace("'", "''") + "' + ',')>0";
            }
            if (Data.Columns.Contains("StartDate") && Data.Rows[0]["StartDate"].ToString() != "")
            {
                strSql = strSql + " and convert(varchar(7),调整数对应的应收收入年月,120)='" + Data.Rows[0]["StartDate"].ToString().Replace("'", "''") + "' ";
            }
            // Sorted by RoomID and keyed on IID; page and rows must be integer text, since
            // Convert.ToInt32 throws FormatException on anything else.
            DataSet dsWork = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, strSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), " RoomID ", 0, "view_StatisReport_VacantRoomAdjustmentDetailedFilter", "IID");
            string strReuslt = JSONHelper.ToEasyUiGrid(dsWork);
            return strReuslt;
        }
    }
}
