/*
 * Runs the fee posting audit as a background job for the logged-in user and reports its progress.
 * Operate first picks the charge database connection and stores it in a field. StartTask,
 * TakeProgress and ExecuteStat all read that field, so they rely on Operate running first.
 * StartTask creates or resets the user's Tb_Task row for this task name and then passes the batch
 * audit procedure call to Proc_Job_Begin. TakeProgress later reads the same row back and, once it
 * reports completion, can push the audited fees onward.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using ELBELIA.Model;
using Dapper;
using DapperExtensions;
using ELBELIA.DBUtility;
using Common;
using ELBELIA.Model.Task;
namespace Libraries
{
    public class AuditingFee : PubInfo
    {
        /// <summary>
        /// Connection string for the charge database; Operate resets it on every call, so a
        /// FromIndex from an earlier request does not carry over.
        /// </summary>
        string ContionString_Burst_Charge_Main = "";
        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";
            EasyUiTree EasyTree = new EasyUiTree();
            DataSet _DataSet = new DataSet();
            var data = Data.Rows[0];
            StringBuilder sbSql = new StringBuilder();

            // Starts from the default connection and switches to the one chosen by FromIndex only
            // when that column exists and holds a non-empty value.
            ContionString_Burst_Charge_Main = Bp.ContionString_Burst_Charge_Main;
            if (data.Table.Columns.Contains("FromIndex"))
            {
                string strFromIndex = data["FromIndex"].ToString();
                if (!string.IsNullOrEmpty(strFromIndex))
                {
                    ContionString_Burst_Charge_Main = Bp.GetBurstConnection(strFromIndex, "Charge", "Main");
                }
            }
            // Unrecognised OpType values fall through and return an empty string.
            switch (OpType)
            {
                case "StartTask":
                    Result = StartTask(Data);
                    break;
                case "TakeProgress":
                    Result = TakeProgress(Data);
                    break;
            }
            return Result;
        }
        string TakeProgress(DataTable Data)
        {
            var data = Data.Rows[0];
            Tb_Task tbtask = new Tb_Task();
            tbtask.Id = Guid.NewGuid().ToString();
            tbtask.UserCode = Bp.LoginUserCode.ToString();
            tbtask.StartDate = DateTime.Now;
            tbtask.TaskName = "费用入账审核";
            IDbConnection TConn = new SqlConnection(Bp.LoginSQLConnStr);
            // Looks up the task row by user code and the fixed task name, the same key StartTask
            // uses, so progress is read from the row StartTask created or reset; when several rows
            // match, only the first is checked below.
            DataTable dt1 = new DbHelperSQLP(ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + tbtask.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + tbtask.TaskName.ToString() + "'").Tables[0];
            //如果是工作台，并且审核完成就进行推送
            //是否工作台推送
            try
            {
                // The push runs only for login corporation 6008, only when the task's Curr column
                // reads exactly "100", and only when iIsAuditing parses to 1; AuditID is passed
                // through as a string.
                if (Global_Var.LoginCorpID == "6008")
                {
                    if (dt1.Rows.Count > 0 && dt1.Rows[0]["Curr"].ToString() == "100")
                    {
                        string strIsAuditing = "";
                        if (Data.Columns.Contains("iIsAuditing"))
                        {
                            strIsAuditing = data["iIsAuditing"].ToString();
                        }
                        int nIsAuditing = AppGlobal.StrToInt(strIsAuditing);
                        string strAuditID = "";
                        if (Data.Columns.Contains("AuditID"))
                        {
                            strAuditID = data["AuditID"].ToString();
                        }
                        if (nIsAuditing == 1)
                        {
                            FeesPush.SynchPushFeesAudited(strAuditID);
                        }
                    }
                }
            }catch(Exception ex)
            {
                // The exception is rethrown unchanged, so a failed push reaches the caller instead
                // of the progress JSON.
                throw;
            }
           
         
            // Returns every matching task row as JSON so the client can poll Curr against Amount.
            return JSONHelper.FromDataTable(dt1);
        }
        string StartTask(DataTable Data)
        {
            BasePage BP = new BasePage();
            var data = Data.Rows[0];
            Tb_Task tbtask = new Tb_Task();
            tbtask.Id = Guid.NewGuid().ToString();
            tbtask.UserCode = BP.LoginUserCode.ToString();
            tbtask.StartDate = DateTime.Now;
            tbtask.TaskName = "费用入账审核";
            tbtask.MessageInfo = "初始化报表";
            tbtask.SqlEx = "";
            // Amount 100 with Curr 0 sets up a 0–100 scale, which matches the "100" completion
            // check in TakeProgress.
            tbtask.Amount = 100;
            tbtask.Curr = 0;
            IDbConnection TConn = new SqlConnection(ContionString_Burst_Charge_Main);
            string str_Ret = "true";
            DataTable dt1 = new DbHelperSQLP(ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + tbtask.UserCode.ToString().Replace("'", "''") + "' AND TaskName='" + tbtask.TaskName.ToString() + "'").Tables[0];
            // Keeps one task row per user and task name: a row is inserted only when none exists;
            // otherwise the existing row is reloaded by Id and its progress and completion flag
            // are reset, so a rerun starts from zero instead of adding a second row.
            if (dt1.Rows.Count <= 0)
            {
                TConn.Insert<Tb_Task>(tbtask);
                str_Ret = "true";
            }
            else
            {
                string sql2 = @"SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task tb = TConn.Query<Tb_Task>(sql2, new { Id = dt1.Rows[0]["Id"].ToString() }).SingleOrDefault();
                tb.Curr = 0;
                tb.IsComplete = 0;
                tb.MessageInfo = "初始化报表";
                DapperExtensions.DapperExtensions.Update(TConn, tb);
            }
            // The job is queued only after the task row is ready, so progress polling has a row to
            // read as soon as the job starts.
            ExecuteStat(Data);
            // "true" means the job was submitted, not that the audit finished; completion shows up
            // through TakeProgress.
            return str_Ret;
        }
        void ExecuteStat(DataTable Data)
        {
            var data = Data.Rows[0];
            // Builds the batch audit procedure call as text and hands it to Proc_Job_Begin, which
            // receives the statement to run instead of the audit running here.
            string CommID = AppGlobal.StrToInt(Bp.LoginCommID).ToString();
            string strUserCode = Bp.LoginUserCode;
            string strUserRoles = Bp.LoginRoles;
            string strIsAuditing = "";
            if (Data.Columns.Contains("iIsAuditing"))
            {
                strIsAuditing = data["iIsAuditing"].ToString();
            }
            int nIsAuditing = AppGlobal.StrToInt(strIsAuditing);
            string strAuditID = "";
            if (Data.Columns.Contains("AuditID"))
            {
                strAuditID = data["AuditID"].ToString();
            }
            // A missing iIsAuditing or AuditID column leaves an empty string, so the procedure
            // gets whatever StrToInt and StrToLong return for empty input.
            long nAuditID = AppGlobal.StrToLong(strAuditID);
            using (IDbConnection TConn = new SqlConnection(ContionString_Burst_Charge_Main))
            {
                var p = new DynamicParameters();
                // Text values have their quotes doubled for the SQL literal, e.g. ab'c becomes
                // 'ab''c'; CommID, AuditID and IsAuditing go in as the numbers already converted
                // above.
                var ExecSql = "exec Proc_HSPR_Fees_BatchAudit @CommID=" + CommID + ",@UserCode='" + strUserCode.Replace("'", "''") + "',@UserRoles='" + strUserRoles.Replace("'", "''") + "',@AuditID=" + nAuditID + ",@IsAuditing=" + nIsAuditing + "";
                p = new DynamicParameters();
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "费用入账审核");
                p.Add("@ExecuteSQL", ExecSql);
                // Allows up to 120 seconds for Proc_Job_Begin to accept the job.
                TConn.Execute("Proc_Job_Begin", p, commandType: CommandType.StoredProcedure, commandTimeout: 120);

            }
        }

    }
}
