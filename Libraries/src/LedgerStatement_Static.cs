/*
 * Produces a receipts ledger report and a list of cancelled bills, chosen by an operation string.
 * StartTask creates or resets the current user's Tb_Task progress row, then ExecuteStat builds an
 * exec statement for Proc_LedgerStatement_Report_Static and passes it, as text, to Proc_Job_Begin.
 * TakeProgress reads the same Tb_Task row and calls Proc_Job_End once Curr reaches 100. LoadData
 * pages a view whose name ends with the login user code. CancelledBill lists cancelled bill
 * numbers for a date range. StartTask and TakeProgress find the task row by user code and the same
 * task name, so that string must stay identical in both methods.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using BusinessRule;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.Util;
using NPOI.SS.UserModel;
using Dapper;
using Common;
namespace Libraries
{
    /// <summary>
    /// 财务收款报表
    /// </summary>
    public class LedgerStatement_Static : PubInfo 
    {
        /// <summary>
        /// Data must hold at least one row, because Rows[0] is read before the switch and an empty
        /// table throws here. An OpType that matches no case returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string rtn = "";
            EasyUiTree sbu = new EasyUiTree();
            DataSet Ds = new DataSet();
            DataRow r = Data.Rows[0];
            StringBuilder WhereSql = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    rtn = LoadData(Data);
                    break;
                case "StartTask":
                    rtn = StartTask(Data);
                    break;
                case "TakeProgress":
                    rtn = TakeProgress(Data);
                    break;

                case "CancelledBill":
                    rtn = CancelledBill(Data);
                    break;
            }
            return rtn;
        }

        /// <summary>
        /// 加载报表数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            // Builds an optional filter from RoomState and ChargeMode, then pages the user's
            // report view sorted by 收款日期 and returns it as EasyUI grid JSON.
            BasePage LBp = new BasePage();
            int pageCount;
            int recordCount;

            DataRow r = Data.Rows[0];
            string Result = "";
            string ChargeMode = "";
            string RoomState = "";
            string IsSql = "";
            StringBuilder WhereSql = new StringBuilder();


            if (Data.Columns.Contains("RoomState"))
            {
                RoomState = r["RoomState"].ToString();
            }
            if (Data.Columns.Contains("ChargeMode"))
            {
                ChargeMode = r["ChargeMode"].ToString();
            }
           
            if (Data.Columns.Contains("hiIsSQLData"))
            {
                IsSql = r["hiIsSQLData"].ToString();
            }
            if (!string.IsNullOrEmpty(RoomState))
            {
                // StrToInt turns RoomState into a number, so only a number reaches the SQL text.
                WhereSql.AppendFormat("AND RoomState={0}", AppGlobal.StrToInt(RoomState));
            }
            if (!string.IsNullOrEmpty(ChargeMode))
            {
               // CHARINDEX keeps a row when its ChargeMode, as text, occurs inside the supplied
               // string. For input "1,3", a row with mode 3 matches at position 3 and a row with
               // mode 1 matches at position 1.
               WhereSql.AppendFormat("AND CHARINDEX(CONVERT(nvarchar(50),ChargeMode),'{0}')>0", ChargeMode.Replace("'", "''"));
            }

            // If hiIsSQLData is missing or empty, the method returns an empty grid and does not
            // query the database.
            if (string.IsNullOrEmpty(IsSql))
             return "{\"total\":0,\"rows\":[]}";

            // Limits rows to those written for the logged-in user.
            WhereSql.AppendFormat(" and usercode='{0}'",LBp.LoginUserCode);
            try
            {
                // The filter is stored in LoginExcelSQL before the query runs, so it is set even
                // when the query fails.
                LBp.LoginExcelSQL = WhereSql.ToString();

                DataSet ds = new DataSet();

                // page and rows are read from the request row. The view name is built from the
                // user code, so each user reads a separate view.
                ds = BaseGetData.GetList(LBp.LoginSQLRpConnStr, out pageCount, out recordCount, WhereSql.ToString(), Convert.ToInt32(r["page"]), Convert.ToInt32(r["rows"].ToString()), "收款日期", 0, "view_HSPR_LedgerStatement_Report_" + LBp.LoginUserCode + "_Filter","收款日期");
                Result = JSONHelper.ToEasyUiGrid(ds);
            }
            catch
            {
                // Any failure returns the empty grid, including a missing or non-numeric page or
                // rows value.
                return "{\"total\":0,\"rows\":[]}";
            }

            return Result;
        }

        /// <summary>
        /// 获取进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            // Of the fields set on Tb, only UserCode and TaskName are used, as the lookup key. The
            // Id and StartDate values are not stored anywhere.
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task Tb = new ELBELIA.Model.Task.Tb_Task();
            Tb.Id = Guid.NewGuid().ToString(); ;
            Tb.UserCode = Bp.LoginUserCode.ToString();
            Tb.StartDate = DateTime.Now;
            Tb.TaskName = "briravik-扎帐报表";

            ELBELIA.DBUtility.DbHelperSQLP dd = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLRpConnStr);
            DataTable dd2 = dd.Query("SELECT  * FROM Tb_Task WHERE UserCode='" + Tb.UserCode.ToString() + "' AND TaskName='" + Tb.TaskName.ToString() + "'").Tables[0];

            if (dd2.Rows.Count > 0)
            {
                // Only the first matching row is checked. Every poll that finds Curr at 100 calls
                // Proc_Job_End again, with a job name built from corp ID and user code and a
                // 120-second timeout.
                if (AppGlobal.StrToInt(dd2.Rows[0]["Curr"].ToString()) == 100)//判断，当进度到100，的时候用存过直接新增一个job
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_彰泰-扎帐报表";
                        var p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", JobName);

                        conn.Execute("Proc_Job_End", p, null, 120, CommandType.StoredProcedure);
                    }
                
                }
            }
            // Returns the rows read before Proc_Job_End ran, so the client sees the state as it
            // was before the call.
            return JSONHelper.FromDataTable(dd2);
        }

        /// <summary>
        /// 进度条
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            // StartTask ensures a single task row exists at Curr 0 before the statistic is queued.
            BasePage LBp = new BasePage();
            DataRow dr = Data.Rows[0];
            //新建任务
            ELBELIA.Model.Task.Tb_Task Tb = new ELBELIA.Model.Task.Tb_Task();
            Tb.Id = Guid.NewGuid().ToString();
            Tb.UserCode = LBp.LoginUserCode.ToString();
            Tb.StartDate = DateTime.Now;
            Tb.TaskName = "briravik-扎帐报表";
            Tb.MessageInfo = "初始化报表";
            Tb.SqlEx = "";
            Tb.Amount = 100;
            Tb.Curr = 0;

            IDbConnection db = new SqlConnection(LBp.LoginSQLRpConnStr);
            string rtn2 = "true";

            ELBELIA.DBUtility.DbHelperSQLP dd = new ELBELIA.DBUtility.DbHelperSQLP(LBp.LoginSQLRpConnStr);
            DataTable dd2 = dd.Query("SELECT  * FROM Tb_Task WHERE UserCode='" + Tb.UserCode.ToString() + "' AND TaskName='" + Tb.TaskName.ToString() + "'").Tables[0];

            // No row exists yet, so the new task is inserted with Amount 100 and Curr 0.
            if (dd2.Rows.Count < 1)
            {
                var row = DapperExtensions.DapperExtensions.Insert(db, Tb);
                rtn2 = "true";
            }
            else//已经存在任务，【原任务须为停止中或者已完成】
            {
                // A row already exists. It is reloaded by Id and reset in place, keeping its Id.
                // If the row is gone between the two reads, SingleOrDefault gives null and setting
                // Curr throws.
                string sql1 = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                ELBELIA.Model.Task.Tb_Task Task1 = db.Query<ELBELIA.Model.Task.Tb_Task>(sql1, new { @Id = dd2.Rows[0]["Id"].ToString() }).SingleOrDefault();

                Task1.Curr = 0;
                Task1.IsComplete = 0;
                Task1.MessageInfo = "初始化报表";
                DapperExtensions.DapperExtensions.Update(db, Task1);
            }
            // The reset happens before the job is queued, so a poll does not see a Curr of 100
            // left over from an earlier run.
            ExecuteStat(Data);  //执行报表存过
            // The result is always "true"; a failure shows up only as an exception.
            return rtn2;
        }


        /// <summary>
        /// 执行统计
        /// </summary>
        private void ExecuteStat(DataTable Data)
        {
            #region 数据定义

            string UserCode = "";

            //开始时间
            string EditBeginDate = "";
            //结束时间
            string EditEndDate = "";

            //结算单类型
            string BillType = "";
            //小区编码
            string CommIDs = "";
            //小项编码
            string CorpCostIDs = string.Empty;
            //收费类型
            string ChargeType = "";

            //收费方式
            string ChargeMode = "";

            //结算人编码
            string ChargePeople = "";

            //房屋状态
            string RoomState = "";

            #endregion

            #region 数据赋值

            // Every filter is optional. A column missing from Data leaves its value as an empty
            // string.
            DataRow r = Data.Rows[0];

            UserCode = Bp.LoginUserCode;
            string StrCommIDs = string.Empty;
            if (Data.Columns.Contains("CommIDs"))
            {
                StrCommIDs =r["CommIDs"].ToString();
            }
            if (Data.Columns.Contains("BillType"))
            {
                BillType = r["BillType"].ToString();
            }
            if (Data.Columns.Contains("EditBeginDate"))
            {
                // StrDateToDateHMS normalises both dates before they are put into the SQL text.
                EditBeginDate = AppGlobal.StrDateToDateHMS(r["EditBeginDate"].ToString());
            }
            if (Data.Columns.Contains("EditEndDate"))
            {
                EditEndDate = AppGlobal.StrDateToDateHMS(r["EditEndDate"].ToString());
            }
            if (Data.Columns.Contains("RoomState"))
            {
                RoomState = r["RoomState"].ToString();
            }
            if (Data.Columns.Contains("ChargeType"))
            {
                ChargeType = r["ChargeType"].ToString();
            }
            if (Data.Columns.Contains("ChargePeople"))
            {
                ChargePeople = r["ChargePeople"].ToString();
            }
            if (Data.Columns.Contains("ChargeMode"))
            {
                ChargeMode = r["ChargeMode"].ToString();
            }
            if (Data.Columns.Contains("CorpCostIDs"))
            {
                CorpCostIDs = r["CorpCostIDs"].ToString();
            }
            using (IDbConnection db = new SqlConnection(Bp.LoginSQLRpConnStr))
            {


                // The whole call is built as one text statement because Proc_Job_Begin takes SQL
                // text, not parameters. Single quotes in free-text values are doubled, and
                // RoomState and ChargeType pass through numeric conversion.
                string Sqwhere = "exec Proc_LedgerStatement_Report_Static @CommID='" + StrCommIDs.Replace("'", "''") + "',@EditBeginDate ='" + EditBeginDate + "',@EditEndDate='" + EditEndDate + "',@RoomState=" + AppGlobal.StrToInt(RoomState).ToString() + ",@ChargePeople='" + ChargePeople.Replace("'", "''") + "',@ChargeType=" + AppGlobal.StrToLong(ChargeType).ToString() + ",@ChargeMode='" + ChargeMode.Replace("'", "''") + "',@CorpCostIDs='" + CorpCostIDs.Replace("'", "''") + "',@UserCode='" + UserCode + "'";

                var p = new DynamicParameters();
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "briravik-扎帐报表");
                p.Add("@ExecuteSQL", Sqwhere);

                // Proc_Job_Begin receives the user code, the report name and the statement, with a
                // 120-second timeout.
                db.Execute("Proc_Job_Begin", p, null, 120, CommandType.StoredProcedure);

            }
            #endregion
        }


        /// <summary>
        /// 加载作废票据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string CancelledBill(DataTable Data)
        {
            // Collects the date range for the cancelled-bill query.
            string BeginDate = "";
            //结束时间
            string EndDate = "";

            //房屋状态
            string RoomState = "";
            string ChargeMode = "";
            string CorpCostIDs = string.Empty;
            DataRow r = Data.Rows[0];
            if (Data.Columns.Contains("EditBeginDate"))
            {
                BeginDate = AppGlobal.StrDateToDateHMS(r["EditBeginDate"].ToString());
            }
            if (Data.Columns.Contains("EditEndDate"))
            {
                EndDate = AppGlobal.StrDateToDateHMS(r["EditEndDate"].ToString());
            }
            if (Data.Columns.Contains("ChargeMode"))
            {
                ChargeMode = r["ChargeMode"].ToString();
            }
            if (Data.Columns.Contains("RoomState"))
            {
                RoomState = r["RoomState"].ToString();
            }
            if (Data.Columns.Contains("CorpCostIDs"))
            {
                CorpCostIDs = r["CorpCostIDs"].ToString();
            }
            // This query uses LoginSQLConnStr, not the report connection the other methods use.
            ELBELIA.DBUtility.DbHelperSQLP dd = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr);

            // STUFF with FOR XML PATH('') joins the BillsSign of every bill used between the two
            // dates whose BillUseCase is -1 (a null counts as 0), then drops the leading comma.
            // For example, signs 101 and 105 give "101,105". The result is one row with the column
            // 作废票据, which is null when nothing matches. BETWEEN includes both end dates.
            string Sqwhere = string.Format(@"SELECT STUFF((SELECT ','+CONVERT(VARCHAR,BillsSign) FROM Tb_HSPR_BillUse WHERE BillUseDate between '{0}' AND '{1}' AND ISNULL(BillUseCase,0)=-1 FOR XML PATH('')),1,1,'')
                                    as 作废票据", BeginDate, EndDate);

            DataSet ds = dd.Query(Sqwhere);
            return JSONHelper.ToEasyUiGrid(ds);
        }
       
    }
}
