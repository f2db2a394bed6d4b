/*
 * Produces a vacant-room property service fee report in the background. StartTask creates or
 * resets the user's Tb_Task row for this report, and ExecuteStat then queues the statistics
 * procedure through Proc_Job_Begin. TakeProgress returns that task row so progress can be shown,
 * and LoadData pages the user's result rows from a filtered view. Task rows are matched by user
 * code plus the task name literal, which StartTask, TakeProgress and the report name passed to
 * Proc_Job_Begin share.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Mail;
using Model;
using DapperExtensions;
using Common;
using Dapper;

namespace Libraries
{
    #region 小区空置房物业服务费统计报表
    /// <summary>
    /// 小区空置房物业服务费统计报表
    /// </summary>
    public class CommVacantRoomFees : PubInfo
    {
        /// <summary>
        /// 系统系统查询
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        public override string Operate(String OpType, DataTable Data)
        {
            String ReturnValue = "";
            EasyUiTree oEasyUiTree = new EasyUiTree();
            DataSet ds = new DataSet();
            // Rows[0] is read for every op type, so the request table must have at least one row;
            // an op type that matches no case returns an empty string.
            DataRow dr = Data.Rows[0];
            StringBuilder sbWhere = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    ReturnValue = LoadData(Data);
                    break;
                case "StartTask":
                    ReturnValue = StartTask(Data);
                    break;
                case "TakeProgress":
                    ReturnValue = TakeProgress(Data);
                    break;
                default:
                    break;
            }

            return ReturnValue;
        }

        /// <summary>
        /// 加载数据
        /// </summary>

        string LoadData(DataTable Data)
        {
            int pages, totalCount;
            DataRow dr = Data.Rows[0];
            DataSet ds = new DataSet();
            // Result rows are scoped to the logged-in user, paged with the request's page and rows
            // values, and sorted by CommID.
            ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pages, out totalCount, " and UserCode='" + Bp.LoginUserCode + "'",
                Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CommID", 1, "view_StatisReport_VacantRoomFeesFilter", "IID");
            string jsonStr = JSONHelper.ToEasyUiGrid(ds);
            return jsonStr;
        }

        #region 进度条
        /// <summary>
        /// Returns the matching task rows as JSON without changing them; an empty table means no
        /// task has been started under this name for the user.
        /// </summary>
        string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task t = new ELBELIA.Model.Task.Tb_Task();
            t.Id = System.Guid.NewGuid().ToString();
            t.UserCode = Bp.LoginUserCode.ToString();
            t.StartDate = DateTime.Now;
            t.TaskName = "空置房物业服务费确认表";
            string sql = "SELECT  * FROM Tb_Task WHERE UserCode='" + t.UserCode.ToString() + "" + "' AND TaskName='" + t.TaskName.ToString() + "" + "'";
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(sql).Tables[0];
            return JSONHelper.FromDataTable(dt);
        }
        #endregion

        #region 开始统计
        string StartTask(DataTable Data)
        {

            // Login values in this method come from a new BasePage instance rather than from Bp,
            // which the other methods use.
            BasePage LoginGlobal = new BasePage();
            DataRow dr = Data.Rows[0];
            //1.设置开始统计条件
            ELBELIA.Model.Task.Tb_Task t = new ELBELIA.Model.Task.Tb_Task();
            t.Id = System.Guid.NewGuid().ToString();
            t.UserCode = LoginGlobal.LoginUserCode.ToString();
            t.StartDate = DateTime.Now;
            t.TaskName = "空置房物业服务费确认表";
            t.MessageInfo = "初始化报表";
            t.SqlEx = "";
            t.Amount = 100;
            t.Curr = 0;


            IDbConnection cn = new SqlConnection(LoginGlobal.LoginSQLRpConnStr);
            string _result = "true";
            string sql = "SELECT  * FROM Tb_Task WHERE UserCode='" + t.UserCode.ToString() + "" + "' AND TaskName='" + t.TaskName.ToString() + "" + "'";
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(LoginGlobal.LoginSQLRpConnStr).Query(sql).Tables[0];
            // A first run inserts the task. A rerun reloads the row by Id and resets progress,
            // completion and message before the job is queued, so readers of the row see the new
            // run starting from 0.
            if (dt.Rows.Count <= 0)
            {
                DapperExtensions.DapperExtensions.Insert(cn, t);
                _result = "true";
            }
            else//再次启动
            {
                //注统计开始，不提示错误了
                string sqlM = @"SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                ELBELIA.Model.Task.Tb_Task tt = cn.Query<ELBELIA.Model.Task.Tb_Task>(sqlM, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                tt.Curr = 0;
                tt.IsComplete = 0;
                tt.MessageInfo = "初始化报表";
                DapperExtensions.DapperExtensions.Update(cn, tt);
            }
            ExecuteStat(Data);//执行报表计算
            return _result;
        }

        void ExecuteStat(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            string strBeginDate = ""; //开始日期
            string strEndDate = ""; //结束日期
            string strCommids = "";
            // StartDate is split on '-', so a year-month value puts the year in strBeginDate and
            // the month in strEndDate. The column must hold that form, because the date conversion
            // below needs both parts.
            if (!string.IsNullOrEmpty(dr["StartDate"].ToString()))
            {
                string[] arrDate = dr["StartDate"].ToString().Split('-');
                strBeginDate = arrDate[0];
                strEndDate = arrDate[1];
            }
            if (!string.IsNullOrEmpty(dr["CommIDs"].ToString()))
            {
                strCommids = dr["CommIDs"].ToString();
            }

            using (IDbConnection AppConn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                var spParm = new DynamicParameters();//传入报表统计的参数
                // For a chosen month M, the current range runs from the 1st of M to the 1st of the
                // next month. The previous range runs from the 1st of the month before M to the
                // 1st of M.
                DateTime BeginDate = Convert.ToDateTime(strBeginDate + "-" + strEndDate + "-1");
                DateTime EndDate = BeginDate.AddMonths(1);
                DateTime BeforeBeginDate = BeginDate.AddMonths(-1);

                //从数据库连接字符串中获取数据库名称
                string strDbName = ELBELIA.DBUtility.PubConstant.GetDbServerName("Rts");
                // The procedure name is qualified with the database name returned for "Rts"; only
                // the community id text has its quotes doubled.
                string strSql = "exec " + strDbName + ".dbo.Proc_StatisReport_VacantRoomFees_Exec @UserCode='" + Bp.LoginUserCode + "',@BeforeChargeStartDate='"
                                + BeforeBeginDate.ToString("yyyy-MM-dd") + "',@BeforeChargeEndDate='" + BeginDate.ToString("yyyy-MM-dd") + "'"
                                  + ",@ChargeStartDate='" + BeginDate.ToString("yyyy-MM-dd") + "'"
                                  + ",@ChargeEndDate='" + EndDate.ToString("yyyy-MM-dd") + "'"
                                  + ",@CommIDs='" + strCommids.Replace("'", "''") + "'";

                spParm = new DynamicParameters();
                spParm.Add("@UserCode", Bp.LoginUserCode);
                spParm.Add("@ReportName", "空置房物业服务费确认表");
                spParm.Add("@ExecuteSQL", strSql);
                AppConn.Execute("Proc_Job_Begin", spParm, commandTimeout: 120, commandType: CommandType.StoredProcedure);
            }
        }
        #endregion
    }
    #endregion

}
