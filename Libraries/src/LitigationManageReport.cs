/*
 * Backs a paged litigation ledger grid whose rows are filled by a database job. Operate routes
 * each request by OpType to LoadData, StartTask or TakeProgress, and every handler reads its
 * parameters from the first row of Data. StartTask creates or resets the login user's Tb_Task row
 * for this report, then hands an exec of Proc_StatisReport_LitigationManage_Exec to
 * Proc_Job_Begin. TakeProgress reads that same row back so a caller can poll it. StartTask and
 * TakeProgress both find the row by user code plus the same task name literal, so the two literals
 * must stay identical.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;
using System.Web;
using Dapper;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// 诉讼管理台账—分析统计表
    /// </summary>
    public class LitigationManageReport : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string sRet = "";

            EasyUiTree et = new EasyUiTree();
            DataSet ds = new DataSet();
            // Rows[0] is read before dispatch, so an empty Data table throws here whatever the
            // OpType.
            DataRow dr = Data.Rows[0];
            StringBuilder strState = new StringBuilder();

            // An OpType other than the three below leaves sRet empty, so the caller gets an empty
            // string.
            switch (OpType)
            {
                case "LoadData":     //载入数据
                    sRet = LoadData(Data);
                    break;
                case "StartTask":     //开始处理
                    sRet = StartTask(Data);
                    break;
                case "TakeProgress":     //取得处理进度
                    sRet = TakeProgress(Data);
                    break;
            }

            return sRet;
        }
        // 载入数据
        private string LoadData(System.Data.DataTable Data)
        {
            int pageCount;
            int recordCount;
            DataRow row = Data.Rows[0];
            string OrderTerm = "";
            // Every clause starts with " and " so clauses can be appended in any order. The
            // UserCode clause limits the grid to rows produced for this login user. Replace
            // doubles single quotes, so O'Neil becomes O''Neil inside the literal.
            string strWhere = " and UserCode='" + Bp.LoginUserCode.Replace("'", "''") + "' ";
            string PropertyType = row["SearchPropertyType"].ToString();
            string SearchViewType = row["SearchViewType"].ToString();

            if (!string.IsNullOrEmpty(PropertyType))
            {
                // An empty property type, or the one literal compared here, adds no filter, so all
                // property types are shown.
                if (PropertyType != "综合")
                {
                    strWhere = strWhere + " and 物业类型='" + PropertyType.Replace("'", "''") + "' ";
                }
            }

            // A non-zero login CommID pins the grid to that single community and ignores
            // SearchViewType; only a login CommID of 0 lets the request choose.
            if (Convert.ToInt32(Bp.LoginCommID) != 0)
            {
                strWhere = strWhere + " and CommID=" + Bp.LoginCommID +" ";
            }
            else
            {
                if (!string.IsNullOrEmpty(SearchViewType))
                {
                    // SearchViewType goes through AppGlobal.StrToInt before it is appended, so
                    // only a number reaches the SQL text.
                    strWhere = strWhere + " and CommID=" + AppGlobal.StrToInt(SearchViewType).ToString() + " ";
                }
                else
                {
                    // With no login community and no chosen one, every community is allowed except
                    // CommID -1, CommID -2 and rows whose OrganCode is '-1'.
                    strWhere += " and CommID <> -1 and CommID <> -2 and OrganCode<>'-1'";
                }
            }

            //排序
            OrderTerm = " [Month],项目名称,CHARINDEX(','+物业类型+',',Convert(nvarchar(50),',合计,住宅,商业,车位,其他,')) ";

            // OrderTerm sorts by Month, then project name, then by where ','+type+',' sits in the
            // fixed list; the surrounding commas stop one type matching inside another. Traced:
            // the first entry is found at position 1, the second at 4, the third at 7, so rows
            // follow list order, and a type absent from the list gives 0 and sorts ahead of all.
            // Paging uses the page and rows fields, keyed on LitigationRpID.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, strWhere, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), OrderTerm, 0, "Tb_StatisReport_LitigationManage", "LitigationRpID");
            // Keeps only the WHERE text of this latest query on Bp; paging and order are not
            // included.
            Bp.LoginExcelSQL = strWhere;
            string ret = JSONHelper.ToEasyUiGrid(ds);
            return ret;
        }

        /// <summary>
        /// 取得任务进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(System.Data.DataTable Data)
        {
            DataRow row = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task tb_Task = new ELBELIA.Model.Task.Tb_Task();
            // Only UserCode and TaskName of this object feed the lookup; the new Id and StartDate
            // are not stored. An empty result means no task row exists yet for this user and
            // report.
            tb_Task.Id = System.Guid.NewGuid().ToString();
            tb_Task.UserCode = Bp.LoginUserCode.ToString();
            tb_Task.StartDate = System.DateTime.Now;
            tb_Task.TaskName = "物业服务费诉讼管理台账";
            DataTable dt = (new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr)).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + tb_Task.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + tb_Task.TaskName.ToString() + "'").Tables[0];
            return JSONHelper.FromDataTable(dt);
        }

        /// <summary>
        /// 开始任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(System.Data.DataTable Data)
        {
            BasePage page = new BasePage();
            DataRow row = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task tb_Task = new ELBELIA.Model.Task.Tb_Task();
            tb_Task.Id = System.Guid.NewGuid().ToString();
            tb_Task.UserCode = page.LoginUserCode.ToString();
            tb_Task.StartDate = System.DateTime.Now;
            tb_Task.TaskName = "物业服务费诉讼管理台账";
            tb_Task.MessageInfo = "初始化报表";
            tb_Task.SqlEx = "";
            // A new row starts at Curr 0 of Amount 100.
            tb_Task.Amount = 100;
            tb_Task.Curr = 0;
            IDbConnection dbcon = new SqlConnection(page.LoginSQLRpConnStr);
            string ret = "true";
            DataTable dt = (new ELBELIA.DBUtility.DbHelperSQLP(page.LoginSQLRpConnStr)).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + tb_Task.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + tb_Task.TaskName.ToString() + "'").Tables[0];
            // Zero rows means this user has not started this report before, so a fresh row is
            // inserted. Otherwise the first existing row is reused and reset rather than adding
            // another row per run.
            if (dt.Rows.Count == 0)
            {
                DapperExtensions.DapperExtensions.Insert<ELBELIA.Model.Task.Tb_Task>(dbcon, tb_Task);
                ret = "true";
            }
            else
            {
                //大于1条的
                string id = dt.Rows[0]["Id"].ToString();
                //首先走一遍ID
                string selectSql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // Reloads the full entity by Id so Update writes back every column, with only the
                // three reset fields changed.
                ELBELIA.Model.Task.Tb_Task model = dbcon.Query<ELBELIA.Model.Task.Tb_Task>(selectSql, new { Id = id }).SingleOrDefault();
                // Resetting Curr and IsComplete before the job starts makes TakeProgress report
                // the new run instead of the previous run's finished state.
                model.Curr = 0;
                model.IsComplete = 0;
                model.MessageInfo = "初始化报表";
                DapperExtensions.DapperExtensions.Update<ELBELIA.Model.Task.Tb_Task>(dbcon, model);
            }

            //启动SQL脚本
            ExecuteStat(Data);
            // Returns "true" on both branches once ExecuteStat has queued the job; exceptions from
            // the queries or the job call propagate to the caller.
            return ret;
        }

        //执行统计
        private void ExecuteStat(System.Data.DataTable Data)
        {
            DataRow row = Data.Rows[0];
            string CommIDs = row["CommIDs"].ToString();
            string UserCode = Bp.LoginUserCode;
            string StaticYear = row["StaticYear"].ToString();
            string StaticType = row["StaticType"].ToString();

            using (IDbConnection dbcon = new SqlConnection(Bp.LoginSQLRpConnStr))
            {

                DynamicParameters dp = new DynamicParameters();
                // The statistic procedure is not run here. Its full exec text is built with each
                // value quote-doubled and passed to Proc_Job_Begin as @ExecuteSQL. For example,
                // CommIDs 1,2 yields exec Proc_StatisReport_LitigationManage_Exec
                // @CommIDs='1,2',@LoginUserCode='…', and so on.
                string Sql = "exec Proc_StatisReport_LitigationManage_Exec " +
                    "@CommIDs='" + CommIDs.Replace("'", "''") + "'" +
                    ",@LoginUserCode='" + UserCode.Replace("'", "''") + "'" +
                    ",@StaticYear='" + StaticYear.Replace("'", "''") + "'" +
                    ",@StaticType='" + StaticType.Replace("'", "''") + "'";

                //初始化数据
                dp = new DynamicParameters();
                // The job is registered under the login user and the report name. The 120-second
                // timeout bounds only the Proc_Job_Begin call, not the statistic it launches.
                dp.Add("@UserCode", Bp.LoginUserCode);
                dp.Add("@ReportName", "物业服务费诉讼管理台账");
                dp.Add("@ExecuteSQL", Sql);
                //启动分析统计进程
                dbcon.Execute("Proc_Job_Begin", dp, commandTimeout: 120, commandType: CommandType.StoredProcedure);
            }
        }
    }

}
