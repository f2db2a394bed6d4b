/*
 * Serves a letters ledger summary page: Operate routes requests to LoadData, StartTask or
 * LettersLedger. StartTask creates or resets the user's Tb_Task row and then calls ExecuteStat,
 * which queues Proc_StatisReport_LettersLedgerSummary_Exec through Proc_Job_Begin. LettersLedger
 * is the progress poll: it returns the task row as JSON and never calls Proc_Job_End. LoadData
 * builds a where clause from the login and the search fields, saves it in Bp.LoginExcelSQL, and
 * reads the user's paged rows from Tb_StatisReport_LettersLedgerSummary.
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
    public class LettersLedgerSummaryReport : PubInfo
    {
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            string strRet = "";
            EasyUiTree eut = new EasyUiTree();
            DataSet ds = new DataSet();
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
                case "LettersLedger":
                    strRet = LettersLedger(Data);
                    break;
            }
            return strRet;
        }

        #region 加载数据
        private string LoadData(System.Data.DataTable Data)
        {
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            string SearchPropertyType = dr["SearchPropertyType"].ToString();//物业类型
            string SearchViewType = dr["SearchViewType"].ToString();//分公司ID
            string strWhere =  " and UserCode='" + Bp.LoginUserCode + "' ";

            if (!String.IsNullOrEmpty(SearchPropertyType))
            {
                // An empty value or the value 综合 adds no property-type filter.
                if (SearchPropertyType != "综合")
                {
                    strWhere = strWhere + " and 物业类型='" + SearchPropertyType.Replace("'", "''") + "' ";
                }
            }
            // A nonzero login CommID restricts rows to that community and ignores SearchViewType.
            // Otherwise SearchViewType is used as the CommID if given. If it is not given, rows
            // with CommID -1 or -2, or OrganCode '-1', are excluded.
            if (Convert.ToInt32(Bp.LoginCommID)!=0)
            {
                strWhere = strWhere + " and CommID=" + Bp.LoginCommID + " ";
            }
            else
            {
                if (!String.IsNullOrEmpty(SearchViewType))
                {
                    strWhere = strWhere + " and CommID='" + SearchViewType.Replace("'", "''") + "' ";
                }
                else
                {
                    strWhere += " and CommID <> -1 and CommID <> -2 and  OrganCode<>'-1' ";
                }
            }
            // The finished filter is written to Bp.LoginExcelSQL both before and after the query.
            Bp.LoginExcelSQL = strWhere;
            // Sorts by Month, then project name, then the position of the property type in
            // ",合计,住宅,商业,车位,其他,". 合计 is found at 1 and 住宅 at 4, so the types follow that fixed
            // order. A type not in the list gets 0 from CHARINDEX.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, strWhere, 
             System.Convert.ToInt32(dr["page"]), System.Convert.ToInt32(dr["rows"].ToString()), " [Month],项目名称,CHARINDEX(','+物业类型+',',Convert(nvarchar(50),',合计,住宅,商业,车位,其他,')) ",
             0, "Tb_StatisReport_LettersLedgerSummary", "IID");
            Bp.LoginExcelSQL = strWhere;
            string strRow = JSONHelper.ToEasyUiGrid(ds);
            return strRow;
        }
        #endregion

        #region 进度询问
        /// <summary>
        /// 采取进度调度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LettersLedger(System.Data.DataTable Data)
        {
            // Only the user code and task name are used, to look up the task row. Unlike the other
            // reports, no job end call is made at any Curr value.
            DataRow dr = Data.Rows[0];
             
            Tb_Task dn = new Tb_Task();
            dn.Id = Guid.NewGuid().ToString();
             
            dn.UserCode = Bp.LoginUserCode.ToString();
            dn.StartDate = DateTime.Now;
            dn.TaskName = "函件管理台账汇总";
            System.Data.DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + dn.UserCode.ToString() + "' AND TaskName='" +dn.TaskName.ToString() + "'").Tables[0];
            return JSONHelper.FromDataTable(dt);
        }
        #endregion

        #region 开始处理
        /// <summary>
        /// 开始处理调度任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(System.Data.DataTable Data)
        {
            BasePage bp = new BasePage();
            DataRow dr = Data.Rows[0];
             Tb_Task dn = new Tb_Task();
            dn.Id = Guid.NewGuid().ToString();
            
            dn.UserCode = bp.LoginUserCode.ToString();
            dn.StartDate = DateTime.Now;
            dn.TaskName = "函件管理台账汇总";
            // SqlEx stays empty because ExecuteStat starts the job directly after the task row is
            // saved.
            dn.MessageInfo = "初始化报表";
            dn.SqlEx = "";
            dn.Amount = 100;
            dn.Curr = 0;


            using (IDbConnection Conn = new SqlConnection(bp.LoginSQLRpConnStr))
            {
                string Result = "true";
                System.Data.DataTable dt = new DbHelperSQLP(bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + dn.UserCode.ToString() + "' AND TaskName='" + dn.TaskName.ToString() + "'").Tables[0];
                if (dt.Rows.Count > 0)
                {
                    string strSql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                    var m = Conn.Query<Tb_Task>(strSql, new { Id = dt.Rows[0]["Id"].ToString() }, buffered: true, commandTimeout: new int?(), commandType: System.Data.CommandType.Text).SingleOrDefault();
                    // Only Curr, IsComplete and MessageInfo are reset. StartDate, IsDelete and the
                    // stored SqlEx keep their old values.
                    m.Curr = 0;
                    m.IsComplete = 0;
                    m.MessageInfo = "初始化报表";
                   
                    Conn.Update<Tb_Task>(m);
                    Result = "true";
                     
                }
                else
                {
                     Conn.Insert<Tb_Task>(dn);
                     Result = "true";
                    
                }
                // Runs after the insert or update, so the poll sees Curr 0 before the job begins.
                // If queuing throws, "true" is not returned.
                ExecuteStat(Data);
                return Result;
            }

        }
        #endregion

        #region ExecuteStat执行SQL
        private void ExecuteStat(System.Data.DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string CommIDs = dr["CommIDs"].ToString();
            string UserCode = Bp.LoginUserCode;
            string StaticYear = dr["StaticYear"].ToString();
            string StaticType = dr["StaticType"].ToString();
            
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                // CommIDs, StaticYear and StaticType have single quotes doubled before being
                // placed in their quoted literals. The built text is passed to Proc_Job_Begin as
                // the @ExecuteSQL parameter.
                string Sql = "exec Proc_StatisReport_LettersLedgerSummary_Exec @CommIDs='" + CommIDs.Replace("'", "''") + "',@UserCode='" + UserCode + "',@StaticYear='" + StaticYear.Replace("'", "''") + "',@StaticType='" + StaticType.Replace("'", "''") + "'";
                var p = new DynamicParameters();
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "函件管理台账汇总");
                p.Add("@ExecuteSQL", Sql);
                conn.Execute("Proc_Job_Begin", p, commandTimeout: 120, commandType: System.Data.CommandType.StoredProcedure);
            }
        }
        #endregion
    }
}
