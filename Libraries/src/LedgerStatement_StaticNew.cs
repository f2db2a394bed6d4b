/*
 * Runs a ledger statement report as a background job and pages its output. Operate sends an
 * operation name to a handler. StartTask creates or resets this user's Tb_Task row named
 * "briravik-扎帐报表-实表", then ExecuteStat hands a Proc_LedgerStatement_Report_Static_Comm call to
 * Proc_Job_Begin. TakeProgress polls that row and ends the job when Curr reaches 100, and LoadData
 * pages a view whose name includes the login user code. CancelledBill separately lists voided bill
 * numbers for a date range. It uses LoginSQLConnStr, while every other query uses
 * ContionString_Burst_Charge_Main.
 */
using Dapper;
using DapperExtensions;
using ELBELIA.DBUtility;
using ELBELIA.Model.Task;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace Libraries
{
    public class LedgerStatement_StaticNew : PubInfo
    {
        /// <summary>
        /// An unrecognised OpType returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string OperateResult = "";

            EasyUiTree eTree = new EasyUiTree();
            DataSet ds = new DataSet();
            // Data.Rows[0] is read before dispatch, so an empty table throws for every OpType.
            DataRow dr = Data.Rows[0];
            StringBuilder strTemp = new StringBuilder();

            switch (OpType)
            {
                case "LoadData":
                    OperateResult = this.LoadData(Data);
                    break;
                case "StartTask":
                    OperateResult = this.StartTask(Data);
                    break;
                case "TakeProgress":
                    OperateResult = this.TakeProgress(Data);
                    break;
                case "CancelledBill":
                    OperateResult = this.CancelledBill(Data);
                    break;
            }




            return OperateResult;
        }


        /// <summary>
        /// 加载表格数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>

        private string LoadData(DataTable Data)
        {
            // This local BasePage hides the inherited Bp inside LoadData.
            BasePage Bp = new BasePage();
            int pageCount, recordCount;
            string result = "";
            DataRow dr = Data.Rows[0];
            string swhere = "";
            string ChargeMode = "";
            string RoomState = "";
            string hiIsSQLData = "";
            StringBuilder strTemp = new StringBuilder();
            // RoomState, ChargeMode and hiIsSQLData are optional columns. A missing or empty one
            // skips its clause.
            if (Data.Columns.Contains("RoomState"))
            {
                RoomState = dr["RoomState"].ToString();
            }
            if (Data.Columns.Contains("ChargeMode"))
            {
                ChargeMode = dr["ChargeMode"].ToString();
            }

            if (Data.Columns.Contains("hiIsSQLData"))
            {
                hiIsSQLData = dr["hiIsSQLData"].ToString();
            }

            if (!string.IsNullOrEmpty(RoomState))
            {
                // RoomState goes through AppGlobal.StrToInt, so the clause always compares against
                // an integer.
                strTemp.AppendFormat("AND RoomState={0}", AppGlobal.StrToInt(RoomState));
            }
            if (!string.IsNullOrEmpty(ChargeMode))
            {
                // CHARINDEX keeps rows whose ChargeMode, converted to text, occurs anywhere in the
                // submitted string. For example, mode 2 matches '1,2'.
                strTemp.AppendFormat("AND CHARINDEX(CONVERT(nvarchar(50),ChargeMode),'{0}')>0", ChargeMode.Replace("'", "''"));
            }
            // Without hiIsSQLData, an empty grid is returned and no query runs. Any non-empty
            // value lets the query proceed.
            if (string.IsNullOrEmpty(hiIsSQLData))
            {
                return "{\"total\":0,\"rows\":[]}";
            }

            // The user code restricts rows inside the view, on top of the view name itself being
            // per user.
            strTemp.AppendFormat(" and usercode='{0}'", Bp.LoginUserCode);
            try
            {
                // The finished WHERE fragment is stored in Bp.LoginExcelSQL before querying.
                Bp.LoginExcelSQL = strTemp.ToString();
                // Reads view_HSPR_LedgerStatement_Report_<user code>_Filter, sorted and keyed on
                // 收款日期. For example, user code 001 reads
                // view_HSPR_LedgerStatement_Report_001_Filter.
                DataSet dsTemp = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strTemp.ToString(), Convert.ToInt32(dr["page"]),
                         Convert.ToInt32(dr["rows"].ToString()), "收款日期", 0, "view_HSPR_LedgerStatement_Report_" + Bp.LoginUserCode + "_Filter", "收款日期");
                result = JSONHelper.ToEasyUiGrid(dsTemp);
            }
            catch
            {
                // Any exception, including a missing per-user view, is returned as the same empty
                // grid instead of an error.
                return "{\"total\":0,\"rows\":[]}";
            }
            return result;
        }
        /// <summary>
        /// 创建SQLRP比例进度条
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            // Must match the TaskName that StartTask writes; otherwise polling never finds the
            // task row.
            model.TaskName = "briravik-扎帐报表-实表";
            DataTable dtt = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            if (dtt.Rows.Count > 0)
            {
                // Curr 100 means the job has reached the Amount of 100 set by StartTask.
                // Proc_Job_End then runs with a 120-second timeout on every poll that still reads
                // 100.
                if (AppGlobal.StrToInt(dtt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection connt = new System.Data.SqlClient.SqlConnection(Bp.ContionString_Burst_Charge_Main))
                    {
                        // The job name combines the corp ID, the user code and a fixed suffix, and
                        // is passed to Proc_Job_End with the user code.
                        string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_彰泰-扎帐报表-实表";
                        DynamicParameters parameterst = new DynamicParameters();
                        parameterst.Add("@UserCode", Bp.LoginUserCode);
                        parameterst.Add("@JobName", JobName);
                        int rest = connt.Execute("Proc_Job_End", parameterst, null, 120, CommandType.StoredProcedure);
                    }
                }
            }

            // Returns the row as read before Proc_Job_End ran, or an empty table when no task
            // exists.
            return JSONHelper.FromDataTable(dtt);
        }

        /// <summary>
        /// 开始进度条任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            // This local BasePage hides the inherited Bp inside StartTask. ExecuteStat still reads
            // the inherited one.
            BasePage Bp = new BasePage();
            DataRow dr = Data.Rows[0];
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "briravik-扎帐报表-实表";
            model.MessageInfo = "初始化报表";
            // SqlEx stays empty because ExecuteStat below submits the job directly instead of
            // storing it on the task.
            model.SqlEx = "";
            model.Amount = 100;
            model.Curr = 0;
            IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.ContionString_Burst_Charge_Main);
            string rtnvalue = "true";
            DataTable dt = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            // First run inserts the new model with a fresh Guid Id.
            if (dt.Rows.Count <= 0)
            {
                conn.Insert(model);
                rtnvalue = "true";
            }
            else
            {
                // Otherwise the first matching row is reloaded by Id. Only Curr, IsComplete and
                // MessageInfo are reset; StartDate and the other fields keep their old values.
                string sqltemp = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task tmp = conn.Query<Tb_Task>(sqltemp, new
                {
                    Id = dt.Rows[0]["Id"].ToString()
                }, buffered: true).SingleOrDefault();
                // If the row disappeared between the two reads, SingleOrDefault returns null and
                // this line throws.
                tmp.Curr = 0;
                tmp.IsComplete = 0;
                tmp.MessageInfo = "初始化报表";
                conn.Update(tmp);
            }
            // The job is submitted only after the task row is reset, so a poll right after
            // StartTask sees Curr 0 rather than the previous run's 100.
            ExecuteStat(Data);
            // Always "true"; errors from ExecuteStat reach the caller as exceptions.
            return rtnvalue;

        }
        /// <summary>
        /// 执行存储
        /// </summary>
        /// <param name="Data"></param>
        private void ExecuteStat(DataTable Data)
        {
            // Each filter defaults to an empty string when its column is absent from Data.
            string UserCode = "";
            string BillType = "";
            string EditBeginDate = "";
            string EditEndDate = "";

            string RoomState = "";
            string ChargeType = "";
            string ChargePeople = "";
            string ChargeMode = "";
            string CostIDs = "";


            DataRow dr = Data.Rows[0];
            UserCode = Bp.LoginUserCode;
            string CommIDs = string.Empty;


            if (Data.Columns.Contains("CommIDs"))
            {
                CommIDs = dr["CommIDs"].ToString();
            }

            if (Data.Columns.Contains("BillType"))
            {
                BillType = dr["BillType"].ToString();
            }
            if (Data.Columns.Contains("EditBeginDate"))
            {
                EditBeginDate = AppGlobal.StrDateToDateHMS(dr["EditBeginDate"].ToString());
            }
            if (Data.Columns.Contains("EditEndDate"))
            {
                EditEndDate = AppGlobal.StrDateToDateHMS(dr["EditEndDate"].ToString());
            }
            if (Data.Columns.Contains("RoomState"))
            {
                RoomState = dr["RoomState"].ToString();
            }
            if (Data.Columns.Contains("ChargeType"))
            {
                ChargeType = dr["ChargeType"].ToString();
            }
            if (Data.Columns.Contains("ChargePeople"))
            {
                ChargePeople = dr["ChargePeople"].ToString();
            }
            if (Data.Columns.Contains("ChargeMode"))
            {
                ChargeMode = dr["ChargeMode"].ToString();
            }
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = dr["CostIDs"].ToString();
            }


            using (IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.ContionString_Burst_Charge_Main))
            {
                DynamicParameters parameters = new DynamicParameters();
                // Text filters are quoted with QuoteLiteral. RoomState and ChargeType pass through
                // StrToInt and StrToLong, so they appear unquoted as numeric literals.
                string Sql = "exec Proc_LedgerStatement_Report_Static_Comm @CommID='" + QuoteLiteral(CommIDs) + "',@EditBeginDate ='" + QuoteLiteral(EditBeginDate) + "',@EditEndDate='" + QuoteLiteral(EditEndDate) + "',@RoomState=" + AppGlobal.StrToInt(RoomState).ToString() + ",@ChargePeople='" + QuoteLiteral(ChargePeople) + "',@ChargeType=" + AppGlobal.StrToLong(ChargeType).ToString() + ",@ChargeMode='" + QuoteLiteral(ChargeMode) + "',@CostIDs='" + QuoteLiteral(CostIDs) + "',@UserCode='" + QuoteLiteral(UserCode) + "'";

                parameters = new DynamicParameters();
                parameters.Add("@UserCode", Bp.LoginUserCode);
                parameters.Add("@ReportName", "briravik-扎帐报表-实表");
                parameters.Add("@ExecuteSQL", Sql);
                // Proc_Job_Begin receives the whole report statement as @ExecuteSQL, along with
                // the login user code and the fixed report name, under a 120-second timeout.
                int ret2 = conn.Execute("Proc_Job_Begin", parameters, null, 120, CommandType.StoredProcedure);
            }
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its literal, and turns null into an empty
        /// string. For example, a'b becomes a''b.
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// 查询作废票据号
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string CancelledBill(DataTable Data)
        {
            string EditBeginDate = "";
            string EditEndDate = "";
            string ChargeMode = "";
            string RoomState = "";
            DataRow dr = Data.Rows[0];
            if (Data.Columns.Contains("EditBeginDate"))
            {
                EditBeginDate = AppGlobal.StrDateToDateHMS(dr["EditBeginDate"].ToString());
            }
            if (Data.Columns.Contains("EditEndDate"))
            {
                EditEndDate = AppGlobal.StrDateToDateHMS(dr["EditEndDate"].ToString());
            }
            if (Data.Columns.Contains("RoomState"))
            {
                RoomState = dr["RoomState"].ToString();
            }
            if (Data.Columns.Contains("ChargeMode"))
            {
                ChargeMode = dr["ChargeMode"].ToString();
            }
            // FOR XML PATH('') joins ',' + BillsSign for every Tb_HSPR_BillUse row in the
            // inclusive date range whose BillUseCase is -1 (null counts as 0). STUFF then removes
            // the leading comma, so signs 101 and 105 give '101,105'. With no match, the single
            // result row holds NULL.
            DataSet ds = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(string.Format(@"SELECT STUFF((SELECT ','+CONVERT(VARCHAR,BillsSign) FROM Tb_HSPR_BillUse WHERE BillUseDate between '{0}' AND '{1}' AND ISNULL(BillUseCase,0)=-1 FOR XML PATH('')),1,1,'') as 作废票据", EditBeginDate, EditEndDate));
            // Returned as an EasyUI grid with one row and one column, 作废票据.
            return JSONHelper.ToEasyUiGrid(ds);
        }
    }


}
