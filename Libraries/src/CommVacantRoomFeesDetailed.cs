/*
 * Serves the vacant-room property-service-fee detail report through one Operate dispatcher keyed
 * by OpType. StartTask creates or resets the user's Tb_Task row for this report name, then
 * ExecuteStat passes a text call of the statistics procedure to Proc_Job_Begin. TakeProgress reads
 * back that same Tb_Task row by user code and task name, so the caller can poll progress. LoadData
 * pages the user's rows from the report filter view, and LoadDataDetailSum returns one row of area
 * and monthly-fee totals over the same filter. Every query and the job call carry the login user
 * code, so each user sees only rows tagged with their own code.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using DapperExtensions;
using Dapper;
using ELBELIA.DBUtility;
using BusinessRule;

namespace Libraries
{
    public class CommVacantRoomFeesDetailed :PubInfo
    {
        public CommVacantRoomFeesDetailed()
        {

        }

        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet ds = new DataSet();
            // Reading row 0 here means an empty Data table throws IndexOutOfRangeException before
            // any OpType is matched; every handler also reads only this first row.
            DataRow dr = Data.Rows[0];
            StringBuilder strx = new StringBuilder();
          
            switch (OpType)
            {
                case "LoadData":
                    result = this.LoadData(Data);
                    break;

                case "StartTask":
                    result = this.StartTask(Data);
                    break;

                case "TakeProgress":
                    result = this.TakeProgress(Data);
                    break;
                case "LoadDataDetailSum"://加载合计
                    result = this.LoadDataDetailSum(Data);
                    break;
           
            }


            // An OpType that matches no case falls through the switch and returns the empty
            // string.
            return result;
        }


        /// <summary>
        /// 空置房物业服务费明细表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            int pagecount = 0, totalcount = 0;
            DataRow dr = Data.Rows[0];
            // Rows are limited to those tagged with the login user code, the same code ExecuteStat
            // hands to the statistics procedure.
            string sqlwhere = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'";
            // The community filter is added only when a CommIDs column exists and is non-empty;
            // otherwise all of the user's rows are listed. Spaces are stripped first, so "12, 3"
            // becomes ",12,3," and CommID 3 is then found as ",3,".
            if (Data.Columns.Contains("CommIDs") && Data.Rows[0]["CommIDs"].ToString() != "")
            {
                // CHARINDEX matches CommID as a whole comma-delimited entry of the list, so an ID
                // contained in another listed ID does not match.
                sqlwhere += " and CHARINDEX (',' + CAST(CommID AS VARCHAR(36)) + ',',',' + '" + Data.Rows[0]["CommIDs"].ToString().Replace(" ", "").Replace("'", "''") + "' + ',')>0";
            }
            // page and rows come from the grid request and are parsed with Convert.ToInt32, so
            // both columns must be present and numeric; rows are ordered by RoomID and keyed by
            // IID.
            DataSet ds = BaseGetData.GetList(
                        Bp.LoginSQLRpConnStr,
                        out pagecount,
                        out totalcount,
                        sqlwhere.ToString(),
                        Convert.ToInt32(dr["page"]),
                        Convert.ToInt32(dr["rows"].ToString()),
                        " RoomID ",
                        0,
                        "view_StatisReport_VacantRoomFeesDetailedFilter",
                        "IID"
                     );
            // The DataSet is serialized in the row/total shape the EasyUI datagrid reads.
            string r = JSONHelper.ToEasyUiGrid(ds);
            return r;
        }

        /// <summary>
        /// 加载计算合计
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadDataDetailSum(DataTable Data)
        {
            int pagecount = 0, totalcount = 0;
            // The same user and CommIDs conditions as LoadData are built here, so the totals cover
            // exactly the rows the grid pages through.
            string sqlwhere = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'";
            if (Data.Columns.Contains("CommIDs") && Data.Rows[0]["CommIDs"].ToString() != "")
            {
                sqlwhere += " and CHARINDEX (',' + CAST(CommID AS VARCHAR(36)) + ',',',' + '" + Data.Rows[0]["CommIDs"].ToString().Replace(" ", "").Replace("'", "''") + "' + ',')>0";
            }
            // The aggregate query has no GROUP BY and so always yields one row, which is why page
            // 1 with page size 1 is requested; isnull turns the sums over zero matching rows into
            // 0 instead of NULL.
            DataSet ds = BaseGetData.GetDefinitionList(
                        Bp.LoginSQLRpConnStr,
                        out pagecount,
                        out totalcount,
                        1,
                        1,
                        "实测面积",
                        0,
                        "select isnull(sum(实测面积),0) as 实测面积,isnull(sum(花园面积),0) as 花园面积,isnull(sum(地下室面积),0) as 地下室面积,isnull(sum(月应收物业服务费),0) as 月应收物业服务费 from view_StatisReport_VacantRoomFeesDetailedFilter where 1=1 " + sqlwhere,
                        "实测面积"
                     );
            string r = JSONHelper.ToEasyUiGrid(ds);
            return r;
        }

        /// <summary>
        /// 读取进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task ts = new ELBELIA.Model.Task.Tb_Task();
            ts.Id = System.Guid.NewGuid().ToString();
            ts.UserCode = Bp.LoginUserCode.ToString();
            ts.StartDate = DateTime.Now;
            ts.TaskName = "空置房物业服务费明细表";
            // Only UserCode and TaskName of the new Tb_Task are used, to find the row StartTask
            // inserted or reset; the whole row, including Curr out of Amount 100, goes back as
            // JSON.
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + ts.UserCode.ToString() + "' AND TaskName='" + ts.TaskName.ToString() + "'").Tables[0];
            return JSONHelper.FromDataTable(dt);
        }

        /// <summary>
        /// 启计算
        /// </summary>
        private string StartTask(DataTable Data)
        {
            BasePage page = new BasePage();
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task ts = new ELBELIA.Model.Task.Tb_Task();
            ts.Id = System.Guid.NewGuid().ToString();
            ts.UserCode = page.LoginUserCode.ToString();
            ts.StartDate = DateTime.Now;
            ts.TaskName = "空置房物业服务费明细表";
            ts.MessageInfo = "初始化报表";
            ts.SqlEx = "";
            // Amount 100 with Curr 0 starts progress at 0 of 100 for the polling caller.
            ts.Amount = 100;
            ts.Curr = 0;
            IDbConnection conn = new SqlConnection(page.LoginSQLRpConnStr);
            string result = "true";
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(page.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + ts.UserCode.ToString() + "' AND TaskName='" + ts.TaskName.ToString() + "'").Tables[0];
            //判断是否已经有记录,如果有则更新.
            if (dt.Rows.Count <= 0)
            {
                conn.Insert(ts);
                result = "true";
            }
            else
            {
                string SqlStr = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                ELBELIA.Model.Task.Tb_Task OriginalData = conn.Query<ELBELIA.Model.Task.Tb_Task>(SqlStr, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                OriginalData.Curr = 0;
                OriginalData.IsComplete = 0;
                OriginalData.MessageInfo = "初始化报表";
                conn.Update(OriginalData);
            }
            // The job is queued only after the task row is back at Curr 0, so the poller does not
            // read an old run's progress as the new one; the method returns "true" on either path.
            this.ExecuteStat(Data);
            return result;
        }


        /// <summary>
        /// 统计运行方法
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            string startmonth = "";
            string endmonth = "";
            string sqlwhere = "";
            // A non-empty StartDate must contain '-': its first part becomes startmonth and its
            // second endmonth, e.g. "a-b" gives "a" and "b". When StartDate is empty both stay
            // empty.
            if (!string.IsNullOrEmpty(dr["StartDate"].ToString()))
            {
                string[] StartDate = dr["StartDate"].ToString().Split('-');
                startmonth = StartDate[0];
                endmonth = StartDate[1];
            }

            // Unlike the loaders, this reads StartDate and CommIDs without checking the columns
            // exist, so Data must supply both; quotes are doubled because the list is placed
            // inside a quoted literal.
            if (!string.IsNullOrEmpty(dr["CommIDs"].ToString()))
            {
                sqlwhere = dr["CommIDs"].ToString().Replace("'", "''");
            }
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                DynamicParameters dp = new DynamicParameters();
                // The same two month parts are passed to AppGlobal.CheckDate with day "01" and
                // "31" to form the charge start and end dates of the run.
                string BeginDate = AppGlobal.CheckDate(startmonth, endmonth, "01");
                string EndDate = AppGlobal.CheckDate(startmonth, endmonth, "31");
                // The statistics procedure is addressed through the database name GetDbServerName
                // returns for "Rts", so it runs there and not in the report connection's database.
                string dbname = ELBELIA.DBUtility.PubConstant.GetDbServerName("Rts");
                // The statistics call is only built as text here; Proc_Job_Begin receives it as
                // @ExecuteSQL together with the user code and report name, with a 120-second
                // command timeout.
                string sql = @"exec " + dbname + @".dbo.Proc_StatisReport_VacantRoomFeesDetailed_Exec @UserCode='" + Bp.LoginUserCode + "',"
                + "@ChargeStartDate='" + BeginDate + "',"
                + "@ChargeEndDate='" + EndDate + "',"
                + "@CommIDs='" + sqlwhere + "'";
              
                dp = new DynamicParameters();
                dp.Add("@UserCode", Bp.LoginUserCode);
                dp.Add("@ReportName", "空置房物业服务费明细表");
                dp.Add("@ExecuteSQL", sql);
                conn.Execute("Proc_Job_Begin", dp, null, 120, CommandType.StoredProcedure);
            }


        }




    }
}
