/*
 * Starts a statistics report as a background job, reports its progress and pages its results as
 * EasyUI grid JSON, all under the fixed user code "999999". Operate picks a private handler from
 * OpType. StartTask resets or inserts the Tb_Task row for that user code and the report's task
 * name; ExecuteStat then builds an exec statement for the statistics procedure and passes it to
 * Proc_Job_Begin. TakeProgress returns that Tb_Task row as JSON, and LoadData pages
 * Tb_StatisReport_VacantHousePropertyServiceFeeConfirmation. The public HouseTransfer methods
 * follow similar start and progress steps, but go through the Task helper class.
 */
using System;
using System.Linq;
using System.Web;
using System.Linq.Expressions;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using DBComTables.Charges;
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
    /// 结算空置房物业服务费及优惠信息确认表
    /// </summary>
    class VacantHousePropertyServiceFeeConfirmation: PubInfo
    {
        /// <summary>
        /// Operate and every handler read Data.Rows[0], so Data must hold at least one row; an
        /// empty table throws IndexOutOfRangeException before any dispatch.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string sResult = "";
            var emp = new EasyUiTree();
            var ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();

            // OpType matching is exact and case-sensitive; any other value returns the empty
            // string.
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
            }
            return sResult;
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadHouseTransferData(DataTable Data)
        {
            int pageCount;
            int recordCount = 100000;
            DataRow dr = Data.Rows[0];
            string Year = "";
            string Month = "";
            string QueryType = "";
            // StartDate is split on '-' and only the first two parts are kept, so "YYYY-MM" and
            // "YYYY-MM-DD" both give Year and Month; a non-empty value without '-' throws on
            // vDate[1].
            if (!string.IsNullOrEmpty(dr["StartDate"].ToString()))
            {
                string[] vDate = dr["StartDate"].ToString().Split('-');
                Year = vDate[0];
                Month = vDate[1];
            }
            if (!string.IsNullOrEmpty(dr["QueryType"].ToString()))
            {
                QueryType = dr["QueryType"].ToString();
            }
            // The procedure runs to completion on the login connection, with up to 120 seconds,
            // before the table is paged, so the page read comes after the procedure's run for user
            // code "999999".
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {

                DynamicParameters para = new DynamicParameters();
                para.Add("@UserCode", "999999");
                para.Add("@Year", Year);
                para.Add("@Month", Month);
                para.Add("@QueryType", QueryType);
                para.Add("@PropertyType", "");
                para.Add("@RoleCode", "");
                conn.Execute("Proc_Statistics_PropertySignStatistics", para, commandTimeout: 120, commandType: CommandType.StoredProcedure);
            }
            // Note that recordCount is passed as out, so the 100000 assigned earlier is
            // overwritten by GetList.
            DataSet dsWork = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, "  usercode='" + "999999" + "'", Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "xh", 0, "Tb_Property_SignStatistics_byg", "xh");
            string strReuslt = JSONHelper.ToEasyUiGrid(dsWork);
            return strReuslt;
        }
        /// <summary>
        /// 取回进度
        /// </summary>
        /// <returns></returns>
        public string TakeHouseTransferProgress(DataTable Data)
        {
            // Unlike StartHouseTransferTask, no Amount, Curr or message is set here; the string
            // from Task.TakeTaskProgress is returned as is.
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task task = new ELBELIA.Model.Task.Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = "999999";
            task.StartDate = DateTime.Now;
            task.TaskName = "结算空置房物业服务费及优惠信息确认表";
            string strReuslt = Task.TakeTaskProgress(task);
            return strReuslt;
        }
        /// <summary>
        /// 初始化任务
        /// </summary>
        /// <returns></returns>
        public string StartHouseTransferTask(DataTable Data)
        {
            // Task.StartTask receives Amount 100 and Curr 0 and runs before ExecuteStat; its
            // result string is what the caller gets, since ExecuteStat returns nothing.
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task task = new ELBELIA.Model.Task.Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = "999999";
            task.StartDate = DateTime.Now;
            task.TaskName = "结算空置房物业服务费及优惠信息确认表";
            task.MessageInfo = "初始化报表";
            task.SqlEx = "";
            task.Amount = 100;
            task.Curr = 0;
            string strReuslt = Task.StartTask(task);
            ExecuteStat(Data);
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
            // CommIDs is optional: without the column or with an empty value, only the user-code
            // filter applies. Spaces are stripped and quotes doubled first, so " 12, 34" is
            // compared on the SQL side as ",12,34,".
            if (Data.Columns.Contains("CommIDs") && Data.Rows[0]["CommIDs"].ToString() != "")
            {
                // CHARINDEX matches CommId as a whole comma-delimited entry of the list, so an id
                // contained inside a longer id in the list does not match.
                strSql = strSql + " and CHARINDEX (',' + CAST(CommId AS VARCHAR(36)) + ',',',' + '" + Data.Rows[0]["CommIDs"].ToString().Replace(" ", "").Replace("'", "''") + "' + ',')>0";
            }
            // Reads through the report connection, sorted by DictionaryCode and keyed on TID; page
            // and rows from the request row pick the page number and the page size.
            DataSet dsWork = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, strSql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), " DictionaryCode ", 0, "Tb_StatisReport_VacantHousePropertyServiceFeeConfirmation", "TID");
            string strReuslt = JSONHelper.ToEasyUiGrid(dsWork);

            return strReuslt;
        }

        /// <summary>
        /// 取回进度
        /// </summary>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            // Only UserCode and TaskName go into the query, so the new Guid and StartDate have no
            // effect. Every matching row is returned, and before the first StartTask the converted
            // table is empty.
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task task = new ELBELIA.Model.Task.Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = "999999";
            task.StartDate = DateTime.Now;
            task.TaskName = "结算空置房物业服务费及优惠信息确认表";
            DataTable dtTask = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode + "' AND TaskName='" + task.TaskName + "'").Tables[0];
            return JSONHelper.FromDataTable(dtTask);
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
            task.TaskName = "结算空置房物业服务费及优惠信息确认表";
            task.MessageInfo = "初始化报表";
            task.SqlEx = "";
            task.Amount = 100;
            task.Curr = 0;
            IDbConnection conn = new SqlConnection(bp.LoginSQLRpConnStr);
            string sResult = "true";
            // An existing row for this user and task name is reloaded by its Id, reset to Curr 0
            // and IsComplete 0, and written back, so repeated starts reuse one row. Only when no
            // such row exists is the new task, with its fresh Guid, inserted.
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode + "' AND TaskName='" + task.TaskName + "'").Tables[0];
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
            // ExecuteStat runs only after the task row is reset or inserted, so a progress read
            // made after this call does not see a Curr left from an earlier run.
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
            // CorpCostIDs, StartDate, CommIDs and hCommID are read without a column check, so the
            // request row must carry all four.
            string CorpCostIDs = dr["CorpCostIDs"].ToString();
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
            // With hCommID set, the request's ids are treated as CostID values and replaced by
            // their CorpCostID values. For example, CostIDs "5,7" whose items carry CorpCostID 101
            // and 102 become "101,102"; when no item matches, the request's list is passed on
            // unchanged.
            if (dr["hCommID"].ToString() != "")
            {
                TbHSPRCostItem tb = new TbHSPRCostItem();
                if (CorpCostIDs != "" && CorpCostIDs != null)
                {
                    tb.SQLEx = " and CostID in(" + ToIdList(CorpCostIDs) + ") ";
                    DataTable dtCost = new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_CostItem_Base_Filter(ref tb);
                    if (dtCost.Rows.Count > 0)
                    {
                        string sCost = "";
                        foreach (DataRow dr1 in dtCost.Rows)
                        {
                            sCost = sCost + dr1["CorpCostID"].ToString() + ",";
                        }
                        sCost = sCost.Substring(0, sCost.Length - 1);
                        CorpCostIDs = sCost;
                    }
                }
            }
            // The statistics procedure is not called from here. Its exec text, prefixed with the
            // server name looked up for "Rts", goes to Proc_Job_Begin as @ExecuteSQL, along with
            // the fixed user code and the report name. Quotes are doubled so that each value stays
            // inside its literal.
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                DynamicParameters para = new DynamicParameters();
                string serverName = ELBELIA.DBUtility.PubConstant.GetDbServerName("Rts");
                string ExecuteSQL = "exec " + serverName + ".dbo.Proc_Statistics_VacantHousePropertyServiceFeeConfirmation @UserCode='999999'," +
                    "@Year='" + Year.Replace("'", "''") + "',@Month='" + Month.Replace("'", "''") + "',@CommId='" + CommIDs.Replace("'", "''") + "',@PropertyType='',@RoleCode=''"
                    + ",@CorpCostIDs='" + CorpCostIDs.Replace("'", "''") + "'";
                para = new DynamicParameters();
                para.Add("@UserCode", "999999");
                para.Add("@ReportName", "结算空置房物业服务费及优惠信息确认表");
                para.Add("@ExecuteSQL", ExecuteSQL);
                conn.Execute("Proc_Job_Begin", para, commandTimeout: 120, commandType: CommandType.StoredProcedure);
            }

        }

        /// <summary>
        /// Splits on commas, trims each token and keeps those that parse as long, written back in
        /// canonical form: " 007, a,12" gives "7,12", and an empty input gives an empty string.
        /// </summary>
        private static string ToIdList(string ids)
        {
            return string.Join(",", ids.Split(',')
                .Select(s => { long v; return long.TryParse(s.Trim(), out v) ? v.ToString() : null; })
                .Where(s => s != null));
        }




    }
}
