/*
 * Runs a per-user report job: every step keys on the logged-in user's code, so each user gets
 * separate Tb_Task rows, job and result rows. StartTask resets or inserts the Tb_Task row;
 * ExecuteStat then may map cost ids and hands an exec of Proc_Statistics_WriteOff to
 * Proc_Job_Begin. TakeProgress returns the task row as JSON and, once its Curr reaches 100, calls
 * Proc_Job_End for that user's job. LoadData pages Tb_StatisReport_WriteOff for the user and
 * leaves its filter on Bp.LoginExcelSQL.
 */
using BusinessRule;
using DapperExtensions;
using ELBELIA.DBUtility;
using DBComTables.Charges;
using ELBELIA.Model;
using System.Data.SqlClient;


using System.Data;
using Dapper;
using System;
using System.Linq;
using System.Text;

namespace Libraries
{
    /// <summary>
    /// 统计冲销报表
    /// </summary>
    public class WriteOffOrganReport : PubInfo
    {
        /// <summary>
        /// Data.Rows[0] is read before dispatch, so Data needs a row; an unmatched OpType returns
        /// the empty string.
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
            }
            return sResult;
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
            string strSql = " and UserCode = '" + Bp.LoginUserCode + "'";
            // The same where fragment is stored on Bp.LoginExcelSQL before paging, so whatever
            // reads that property later applies this user filter.
            Bp.LoginExcelSQL = strSql;
            // Sorted by CommID then IID, and keyed on KeyIID.
            DataSet dsWork = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, strSql, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), " CommID,IID ", 0, "Tb_StatisReport_WriteOff", "KeyIID");

            string strReuslt = JSONHelper.ToEasyUiGrid(dsWork);
            return strReuslt;
        }

        /// <summary>
        /// 取回进度
        /// </summary>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task task = new ELBELIA.Model.Task.Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = Bp.LoginUserCode.ToString();
            task.StartDate = DateTime.Now;
            task.TaskName = "冲销报表";
            DataTable dtTask = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode + "' AND TaskName='" + task.TaskName + "'").Tables[0];
            if (dtTask.Rows.Count > 0)
            {
                // Curr 100 equals the Amount that StartTask sets, so this branch runs once Curr
                // reaches that total. Only the first row is checked, and every poll that finds 100
                // calls Proc_Job_End again. The job name is the user code plus "_冲销报表", e.g.
                // "1001_冲销报表".
                if (AppGlobal.StrToInt(dtTask.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        string JobName = Bp.LoginUserCode+"_冲销报表";
                        DynamicParameters para = new DynamicParameters();
                        para.Add("@UserCode", Bp.LoginUserCode);
                        para.Add("@JobName", JobName);
                        conn.Execute("Proc_Job_End", para, commandTimeout: 120, commandType: CommandType.StoredProcedure);
                    }
                }

            }
            // dtTask was read before Proc_Job_End, so the JSON shows the task as it stood before
            // the job was ended.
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
            task.UserCode = bp.LoginUserCode.ToString();
            task.StartDate = DateTime.Now;
            task.TaskName = "冲销报表";
            task.MessageInfo = "初始化报表";
            task.SqlEx = "";
            task.Amount = 100;
            task.Curr = 0;
            IDbConnection conn = new SqlConnection(bp.LoginSQLRpConnStr);
            string sResult = "true";
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode + "' AND TaskName='" + task.TaskName + "'").Tables[0];
            // An earlier row for this user and task name is reloaded by Id and reset to Curr 0 and
            // IsComplete 0, which keeps the Curr check in TakeProgress from ending the job on a
            // value left from an earlier run. Otherwise the new task is inserted.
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
            // ExecuteStat starts the job only after the task row is in place.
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
            // All five request columns are read with no existence check, and StartDate and EndDate
            // go to the procedure as given.
            string CommIDs = dr["CommIDs"].ToString();
            string UserCode = Bp.LoginUserCode;
            string CorpCostIDs = dr["CorpCostIDs"].ToString();
            string StartDate = dr["StartDate"].ToString();
            string EndDate = dr["EndDate"].ToString();

            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                DynamicParameters para = new DynamicParameters();
                // The cost item lookup is skipped when CorpCostIDs holds no numeric id, so no
                // empty "in()" is produced.
                if (dr["hCommID"].ToString() != "" && ToIdList(CorpCostIDs) != "")
                {
                    TbHSPRCostItem tb = new TbHSPRCostItem();
                    // Request CostIDs are swapped for their CorpCostID values: "5,7" with items
                    // carrying CorpCostID 101 and 102 gives "101,102". If no item matches, the
                    // request's list is kept.
                    tb.SQLEx = " and CostID in(" + ToIdList(CorpCostIDs) + ") ";
                    DataTable dtCost = new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_CostItem_Base_Filter(ref tb);
                    if (dtCost.Rows.Count > 0)
                    {
                        string sCost = "";
                        foreach (DataRow dr1 in dtCost.Rows)
                        {
                            sCost = sCost + dr1["CorpCostID"].ToString() + ",";
                        }
                        // The loop ran at least once, so exactly one trailing comma is removed.
                        sCost = sCost.Substring(0, sCost.Length - 1);
                        CorpCostIDs = sCost;
                    }
                
                }
            }
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                DynamicParameters para = new DynamicParameters();
                string serverName = ELBELIA.DBUtility.PubConstant.GetDbServerName("Rts");
                // The exec text is not run here; it reaches Proc_Job_Begin as @ExecuteSQL under
                // the user's code and the report name, carrying the possibly mapped CorpCostIDs.
                string ExecuteSQL = "exec Proc_Statistics_WriteOff @CommIDs='" + CommIDs.Replace("'", "''") + "',@UserCode='" + UserCode + "'," +
                    "@CorpCostIDs='" + CorpCostIDs.Replace("'", "''") + "',@StartDate='" + StartDate.Replace("'", "''") + "',@EndDate='" + EndDate.Replace("'", "''") + "'";
                para = new DynamicParameters();
                para.Add("@UserCode", Bp.LoginUserCode);
                para.Add("@ReportName", "冲销报表");
                para.Add("@ExecuteSQL", ExecuteSQL);
                conn.Execute("Proc_Job_Begin", para, commandTimeout: 120, commandType: CommandType.StoredProcedure);
            }
        }

        /// <summary>
        /// Keeps each comma-separated token that parses as long, in canonical form: "3, x, 04"
        /// gives "3,4", and input with no numeric token gives an empty string.
        /// </summary>
        private static string ToIdList(string ids)
        {
            return string.Join(",", ids.Split(',')
                .Select(s => { long v; return long.TryParse(s.Trim(), out v) ? v.ToString() : null; })
                .Where(s => s != null));
        }
    }
}
