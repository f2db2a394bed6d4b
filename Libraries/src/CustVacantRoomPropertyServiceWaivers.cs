/*
 * Serves three variants of one statistics report through the Operate dispatcher: a monthly detail,
 * a yearly summary and a head-office summary, each with a load, a start and a progress operation.
 * A start call resets or creates the caller's Tb_Task row with Curr 0. It then builds an exec
 * statement for the matching statistics procedure on the Rts server and hands it to Proc_Job_Begin
 * as text instead of executing it directly. Progress calls read that Tb_Task row back and call
 * Proc_Job_End once Curr reaches 100. Load calls page through a per-user filter view. Tasks are
 * found by user code plus task name, and the start call reuses the first matching row instead of
 * adding another, so polling only finds a task after a start has created one.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using ELBELIA.DBUtility;
using ELBELIA.Model;
using System.Web;



using BusinessRule;
using DBComTables;
using DBComTables.Charges;
using ELBELIA.Model.Task;
using Dapper;
using DapperExtensions;


namespace Libraries
{
    /// <summary>
    /// 报表处理类
    /// </summary>
    public class CustVacantRoomPropertyServiceWaivers : PubInfo
    {
        /// <summary>
        /// Reads Data.Rows[0] before dispatching, so an empty table throws before any handler runs.
        /// An OpType not listed returns an empty string. Every handler gets the same one-row table
        /// and reads its own columns from row 0.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = "";
            EasyUiTree eut = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder strBud = new StringBuilder();

            switch (OpType)
            {
                case "LoadData":
                    strResult = LoadData(Data);
                    break;
                case "StartTask":
                    strResult = StartTask(Data);
                    break;
                case "TakeProgress":
                    strResult = TakeProgress(Data);
                    break;
                case "LoadDataSum":
                    strResult = LoadDataSum(Data);
                    break;
                case "StartTaskSum":
                    strResult = StartTaskSum(Data);
                    break;
                case "TakeProgressSum":
                    strResult = TakeProgressSum(Data);
                    break;
                case "LoadDataCorpSum":
                    strResult = LoadDataCorpSum(Data);
                    break;
                case "StartTaskCorpSum":
                    strResult = StartTaskCorpSum(Data);
                    break;
                case "TakeProgressCorpSum":
                    strResult = TakeProgressCorpSum(Data);
                    break;
            }
            return strResult;
        }

        private string LoadData(DataTable Data)
        {
            int intPageCount;
            int intCount;
            DataRow dr = Data.Rows[0];

            string strSQLEx = " and StatType=1 AND UserCode='" + Bp.LoginUserCode.ToString() + "'";

            // A community filter is added only when AppGlobal.StrToInt of the login CommID is
            // nonzero. Otherwise the user's rows from every community come back.
            if (AppGlobal.StrToInt(Bp.LoginCommID) != 0)
            {
                strSQLEx += " and CommID  = '" + Bp.LoginCommID + "' ";
            }
            // The finished filter is kept in Bp.LoginExcelSQL, so later code that reads that
            // property sees the same rows as this grid.
            Bp.LoginExcelSQL = strSQLEx;

            DataSet dsTemp;

            // page and rows come from the request row and are parsed with Convert.ToInt32, which
            // throws on non-numeric text. Rows are ordered by SortID and keyed by Id.
            dsTemp = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out intPageCount, out intCount, strSQLEx.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "SortID", 0,
             "View_StatisReport_CustVacantRoomPropertyServiceWaiversDetails_Filter", "Id");

            return JSONHelper.ToEasyUiGrid(dsTemp);
        }


        /// <summary>
        /// Pages the summary view the same way as LoadData but without a StatType filter. It does
        /// not assign Bp.LoginExcelSQL, so that property keeps the value from the last call that
        /// set it.
        /// </summary>
        private string LoadDataSum(DataTable Data)
        {
            int intPageCount;
            int intCount;
            DataRow dr = Data.Rows[0];

            string strSQLEx = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'";

            if (AppGlobal.StrToInt(Bp.LoginCommID) != 0)
            {
                strSQLEx += " and CommID  = '" + Bp.LoginCommID + "' ";
            }



            DataSet dsTemp;

            dsTemp = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out intPageCount, out intCount, strSQLEx.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "SortID", 0,
             "view_StatisReport_CustVacantRoomPropertyServiceWaiversSum_Filter", "Id");

            return JSONHelper.ToEasyUiGrid(dsTemp);
        }



        /// <summary>
        /// Head-office variant: adds the request's ViewType, with single quotes doubled, to the
        /// user and community filter before paging the corp-sum view.
        /// </summary>
        private string LoadDataCorpSum(DataTable Data)
        {
            int intPageCount;
            int intCount;
            DataRow dr = Data.Rows[0];

            string strSQLEx = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'";
            strSQLEx += " and ViewType = '" + dr["ViewType"].ToString().Replace("'", "''") + "' ";
            if (AppGlobal.StrToInt(Bp.LoginCommID) != 0)
            {
                strSQLEx += " and CommID  = '" + Bp.LoginCommID + "' ";
            }

            Bp.LoginExcelSQL = strSQLEx;

            DataSet dsTemp;

            dsTemp = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out intPageCount, out intCount, strSQLEx.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "SortID", 0,
             "view_StatisReport_CustVacantRoomPropertyServiceWaiversCorpSum_Filter", "Id");

            return JSONHelper.ToEasyUiGrid(dsTemp);
        }

        /// <summary>
        /// 业主空置房物业服务费减收明细表 获取进度条
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string TakeProgress(DataTable Data)
        {
            // Looks up the caller's task by UserCode and the detail task name. Once the row
            // reports Curr 100, Proc_Job_End gets a job name made of StartDate, the 年 suffix and
            // the report name, so "2023-05" gives "2023-05年" followed by the name.
            DataRow dr = Data.Rows[0];

            ELBELIA.Model.Task.Tb_Task t = new ELBELIA.Model.Task.Tb_Task();
            t.Id = System.Guid.NewGuid().ToString();
            t.UserCode = Bp.LoginUserCode.ToString();
            t.StartDate = DateTime.Now;
            t.TaskName = "业主空置房物业服务费减收明细表";
            string Year = dr["StartDate"].ToString() + "年";

            // Only the first row is examined if several match. With no row, nothing is ended and
            // an empty JSON table is returned.
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + t.UserCode.ToString() + "' AND TaskName='" + t.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                // StartTask resets Curr to 0, so 100 marks a finished run. Each later poll that
                // still reads 100 calls Proc_Job_End again.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    //过程结束
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        string JobName = Year + "业主空置房物业服务费减收明细表";
                        var p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", JobName);
                        conn.Execute("Proc_Job_End", p, null, 120, CommandType.StoredProcedure);

                    }
                }
            }

            // The JSON is the row as read before Proc_Job_End ran, so it still shows the Curr
            // value that triggered the call.
            return JSONHelper.FromDataTable(dt);
        }


        /// <summary>
        /// 业主空置房物业服务费减收汇总表 获取进度条
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string TakeProgressSum(DataTable Data)
        {
            // Works like TakeProgress for the summary task name, but the job name is StartDate
            // followed directly by the report name, with no suffix: "2023" plus the name.
            DataRow dr = Data.Rows[0];

            ELBELIA.Model.Task.Tb_Task t = new ELBELIA.Model.Task.Tb_Task();
            t.Id = System.Guid.NewGuid().ToString();
            t.UserCode = Bp.LoginUserCode.ToString();
            t.StartDate = DateTime.Now;
            t.TaskName = "业主空置房物业服务费减收汇总表";
            string Year = dr["StartDate"].ToString();


            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + t.UserCode.ToString() + "' AND TaskName='" + t.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    //过程结束
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        string JobName = Year + "业主空置房物业服务费减收汇总表";
                        var p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", JobName);
                        conn.Execute("Proc_Job_End", p, null, 120, CommandType.StoredProcedure);

                    }
                }
            }

            return JSONHelper.FromDataTable(dt);
        }


        /// <summary>
        /// Polls the head-office task row the same way as TakeProgressSum. The job name it ends is
        /// StartDate plus the same summary report name that TakeProgressSum uses.
        /// </summary>
        public string TakeProgressCorpSum(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            ELBELIA.Model.Task.Tb_Task t = new ELBELIA.Model.Task.Tb_Task();
            t.Id = System.Guid.NewGuid().ToString();
            t.UserCode = Bp.LoginUserCode.ToString();
            t.StartDate = DateTime.Now;
            t.TaskName = "总公司业主空置房物业服务费减收汇总表";
            string Year = dr["StartDate"].ToString();

            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + t.UserCode.ToString() + "' AND TaskName='" + t.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    //过程结束
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        string JobName = Year + "业主空置房物业服务费减收汇总表";
                        var p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", JobName);
                        conn.Execute("Proc_Job_End", p, null, 120, CommandType.StoredProcedure);

                    }
                }
            }

            return JSONHelper.FromDataTable(dt);
        }


        /// <summary>
        /// 执行业主空置房物业服务费减收（明细）统计存储过程
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string StartTask(DataTable Data)
        {
            // Reads the login user and the report connection string from a new BasePage instead of
            // from Bp.
            BasePage page = new BasePage();
            DataRow dr = Data.Rows[0];
            // t is inserted only when the user has no row for this task name. Its Curr starts at
            // 0, while TakeProgress treats Curr 100 as finished.
            ELBELIA.Model.Task.Tb_Task t = new ELBELIA.Model.Task.Tb_Task();
            t.Id = System.Guid.NewGuid().ToString();
            t.UserCode = page.LoginUserCode.ToString();
            t.StartDate = DateTime.Now;
            t.TaskName = "业主空置房物业服务费减收明细表";
            t.MessageInfo = "初始化报表";
            t.SqlEx = "";
            t.Amount = 100;
            t.Curr = 0;
            IDbConnection conn = new SqlConnection(page.LoginSQLRpConnStr);
            string str = "true";
            DataTable dt = new DbHelperSQLP(page.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + t.UserCode.ToString() + "' AND TaskName='" + t.TaskName.ToString() + "'").Tables[0];
            // An existing row is reused rather than duplicated. It is re-read by Id through
            // Dapper, and Curr, IsComplete and MessageInfo are reset before Update. If that row
            // disappears between the two reads, SingleOrDefault yields null and the next
            // assignment throws.
            if (dt.Rows.Count > 0)
            {
                string sql;
                sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";

                Tb_Task list = conn.Query<ELBELIA.Model.Task.Tb_Task>(sql, new { Id = dt.Rows[0]["Id"].ToString() }, null, true, null, null).SingleOrDefault();
                list.Curr = 0;
                list.IsComplete = 0;
                list.MessageInfo = "初始化报表";
                conn.Update(list);
                str = "true";
            }
            else
            {
                conn.Insert(t);
                str = "true";
            }

            // The job is queued only after the task row is reset or inserted, so a poll right
            // after the start never reads the previous run's Curr of 100 and never calls
            // Proc_Job_End for it. Both branches return "true", and failures surface as
            // exceptions.
            ExecuteStat(Data);
            return str;
        }


        /// <summary>
        /// 执行业主空置房物业服务费减收（汇总）统计存储过程
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string StartTaskSum(DataTable Data)
        {
            // Runs the same reset-or-insert sequence as StartTask for the summary task name, then
            // queues ExecuteStatSum.
            BasePage page = new BasePage();
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task t = new ELBELIA.Model.Task.Tb_Task();
            t.Id = System.Guid.NewGuid().ToString();
            t.UserCode = page.LoginUserCode.ToString();
            t.StartDate = DateTime.Now;
            t.TaskName = "业主空置房物业服务费减收汇总表";
            t.MessageInfo = "初始化报表";
            t.SqlEx = "";
            t.Amount = 100;
            t.Curr = 0;
            IDbConnection conn = new SqlConnection(page.LoginSQLRpConnStr);
            string str = "true";
            DataTable dt = new DbHelperSQLP(page.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + t.UserCode.ToString() + "' AND TaskName='" + t.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                string sql;
                sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";

                Tb_Task list = conn.Query<ELBELIA.Model.Task.Tb_Task>(sql, new { Id = dt.Rows[0]["Id"].ToString() }, null, true, null, null).SingleOrDefault();
                list.Curr = 0;
                list.IsComplete = 0;
                list.MessageInfo = "初始化报表";
                conn.Update(list);
                str = "true";
            }
            else
            {
                conn.Insert(t);
                str = "true";
            }

            ExecuteStatSum(Data);
            return str;
        }



        /// <summary>
        /// 执行总公司业主空置房物业服务费减收（汇总）统计存储过程
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string StartTaskCorpSum(DataTable Data)
        {
            // Runs the same reset-or-insert sequence for the head-office task name, then queues
            // ExecuteStatCorpSum.
            BasePage page = new BasePage();
            DataRow dr = Data.Rows[0];
            ELBELIA.Model.Task.Tb_Task t = new ELBELIA.Model.Task.Tb_Task();
            t.Id = System.Guid.NewGuid().ToString();
            t.UserCode = page.LoginUserCode.ToString();
            t.StartDate = DateTime.Now;
            t.TaskName = "总公司业主空置房物业服务费减收汇总表";
            t.MessageInfo = "初始化报表";
            t.SqlEx = "";
            t.Amount = 100;
            t.Curr = 0;
            IDbConnection conn = new SqlConnection(page.LoginSQLRpConnStr);
            string str = "true";
            DataTable dt = new DbHelperSQLP(page.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + t.UserCode.ToString() + "' AND TaskName='" + t.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                string sql;
                sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";

                Tb_Task list = conn.Query<ELBELIA.Model.Task.Tb_Task>(sql, new { Id = dt.Rows[0]["Id"].ToString() }, null, true, null, null).SingleOrDefault();
                list.Curr = 0;
                list.IsComplete = 0;
                list.MessageInfo = "初始化报表";
                conn.Update(list);
                str = "true";
            }
            else
            {
                conn.Insert(t);
                str = "true";
            }

            ExecuteStatCorpSum(Data);
            return str;
        }

        /// <summary>
        /// 执行统计存储过程
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public void ExecuteStat(DataTable Data)
        {
            // Builds the detail statistics statement from the request row. The statement is not
            // executed here; it is handed to Proc_Job_Begin as text.
            DataRow dr = Data.Rows[0];
            string strFeesDueStartDate = "";
            string strFeesDueEndDate = "";

            string strStartYear = "";
            string strStartMonth = "";

            // StartDate is split on '-'. "2023-05" gives year "2023" and month "05", and a range
            // from CheckDateTime(2023, 05, 01, 00:00:00) to CheckDateTime(2023, 05, 31, 23:59:59).
            // Day 31 is passed for every month, so shorter months depend on how CheckDateTime
            // handles it. Text with no '-' throws at strSplit[1]. An empty StartDate leaves all
            // four values empty.
            if (!string.IsNullOrEmpty(dr["StartDate"].ToString()))
            {
                string[] strSplit;
                strSplit = dr["StartDate"].ToString().Split('-');

                strStartYear = strSplit[0];
                strStartMonth = strSplit[1];

                strFeesDueStartDate = AppGlobal.CheckDateTime(strSplit[0], strSplit[1], "01", "00", "00", "00").ToString();
                strFeesDueEndDate = AppGlobal.CheckDateTime(strSplit[0], strSplit[1], "31", "23", "59", "59").ToString();
            }

            //收费项目
            string strItemCode;
               strItemCode = dr["CostID"].ToString();

            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                var p = new DynamicParameters();
          

                // When hCommID is nonempty, the selected CostIDs are replaced by the CorpCostID of
                // each matching cost item read from the charge database, so rows with CorpCostID 7
                // and 9 give "7,9". Order follows the returned rows and duplicates are kept. With
                // no matching rows, the original CostID text stays.
                if (dr["hCommID"].ToString() != "")
                {
                    //获取总公司的费项类型
                    TbHSPRCostItem tb = new TbHSPRCostItem();
                    // When no entry is numeric, this filter reads "CostID in(NULL)" and matches no row.
                    tb.SQLEx = " and CostID in(" + ToIdList(strItemCode) + ") ";
                    DataTable dtCostItem = new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_CostItem_Base_Filter(ref tb);
                    if (dtCostItem.Rows.Count > 0)
                    {
                        string strCorpID = "";
                        foreach (DataRow row in dtCostItem.Rows)
                        {
                            strCorpID = strCorpID + row["CorpCostID"].ToString() + ",";
                        }

                        // Drops the trailing comma left by the loop. The loop ran at least once
                        // here, so there is always a character to remove.
                        strCorpID = strCorpID.Substring(0, strCorpID.Length - 1);
                     

                        strItemCode = strCorpID;
                    }
                }



                // The statistics procedure is addressed through the server name returned for
                // "Rts", while Proc_Job_Begin runs on the report connection.
                var dbName = ELBELIA.DBUtility.PubConstant.GetDbServerName("Rts");

                string strSql;
                // Values are written into the statement text with single quotes doubled, because
                // they sit inside quoted literals and are not sent as parameters. StatType 1 is
                // the value LoadData filters on.
                strSql = "exec " + dbName + ".dbo.Proc_StatisReport_CustVacantRoomPropertyServiceWaiversDetails @UserCode='" + Bp.LoginUserCode + "',@StatType=1,@FeesDueStartDate='" +
                    strFeesDueStartDate + "',@FeesDueEndDate='" + strFeesDueEndDate + "',@CommID='" + dr["CommIDs"].ToString().Replace("'", "''") + "',@CostID='" + strItemCode.Replace("'", "''")
                    + "',@StartYear='" + strStartYear.Replace("'", "''") + "',@StartMonth='" + strStartMonth.Replace("'", "''") + "'";
                p = new DynamicParameters();
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "业主空置房物业服务费减收明细表");
                p.Add("@ExecuteSQL", strSql);
                // Proc_Job_Begin receives the user, the report name and the statement text, with a
                // 120-second timeout for this call.
                conn.Execute("Proc_Job_Begin", p, null, 120, CommandType.StoredProcedure);
            }


        }

        /// <summary>
        /// 统计Sum
        /// </summary>
        /// <param name="Data"></param>
        public void ExecuteStatSum(DataTable Data)
        {
            // Summary variant: here StartDate holds a year only, not a year and month.
            DataRow dr = Data.Rows[0];
            string strFeesDueStartDate = "";
            string strFeesDueEndDate = "";

            string strStartYear = "";
            string strStartMonth = "";

            // "2023" gives the range CheckDateTime(2023, 01, 01, 00:00:00) to CheckDateTime(2023,
            // 12, 31, 23:59:59) and StartMonth "1". An empty StartDate leaves the dates, the year
            // and the month empty.
            if (!string.IsNullOrEmpty(dr["StartDate"].ToString()))
            {
                string strAccDate = dr["StartDate"].ToString();

                strStartYear = strAccDate;//年
                strStartMonth = "1";//月

                strFeesDueStartDate = AppGlobal.CheckDateTime(strStartYear, "01", "01", "00", "00", "00").ToString();
                strFeesDueEndDate = AppGlobal.CheckDateTime(strStartYear, "12", "31", "23", "59", "59").ToString();
            }

            //收费项目
            string strItemCode;
            strItemCode = dr["CostID"].ToString();

            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
               

                
                // Applies the same CostID to CorpCostID mapping as ExecuteStat, with the same
                // fallback to the original text when no cost item matches.
                if (dr["hCommID"].ToString() != "")
                {
                    //获取总公司的费项类型
                    TbHSPRCostItem tb = new TbHSPRCostItem();
                    tb.SQLEx = " and CostID in(" + ToIdList(strItemCode) + ") ";
                    DataTable dtCostItem = new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_CostItem_Base_Filter(ref tb);
                    if (dtCostItem.Rows.Count > 0)
                    {
                        string strCorpID = "";
                        foreach (DataRow row in dtCostItem.Rows)
                        {
                            strCorpID = strCorpID + row["CorpCostID"].ToString() + ",";
                        }

                        strCorpID = strCorpID.Substring(0, strCorpID.Length - 1);
                     

                        strItemCode = strCorpID;
                    }
                }

                var p = new DynamicParameters();
                var dbName = ELBELIA.DBUtility.PubConstant.GetDbServerName("Rts");

                string strSql;
                // StatType 2 separates summary runs from the detail runs that use 1. StartMonth
                // goes in without quote doubling because it is only ever "1" or empty.
                strSql = "exec " + dbName + ".dbo.Proc_StatisReport_CustVacantRoomPropertyServiceWaiversSum @UserCode='" + Bp.LoginUserCode + "',@StatType=2,@FeesDueStartDate='" +
                    strFeesDueStartDate + "',@FeesDueEndDate='" + strFeesDueEndDate + "',@CommID='" + dr["CommIDs"].ToString().Replace("'", "''") + "',@CostID='" + strItemCode.Replace("'", "''")
                    + "',@StartYear='" + strStartYear.Replace("'", "''") + "',@StartMonth='" + strStartMonth + "'";
                p = new DynamicParameters();
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "业主空置房物业服务费减收汇总表");
                p.Add("@ExecuteSQL", strSql);
                conn.Execute("Proc_Job_Begin", p, null, 120, CommandType.StoredProcedure);
            }


        }


        /// <summary>
        /// 统计总公司汇总
        /// </summary>
        /// <param name="Data"></param>
        public void ExecuteStatCorpSum(DataTable Data)
        {
            // Head-office variant: computes no date range and passes StartDate unchanged as
            // @StaticDate, along with BuildType and SelResult from the request row, each with
            // single quotes doubled.
            DataRow dr = Data.Rows[0];
            //收费项目
            string strItemCode;
            strItemCode = dr["CostID"].ToString();
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                // Applies the same CostID to CorpCostID mapping as the other two statistics
                // methods.
                if (dr["hCommID"].ToString() != "")
                {
                    //获取总公司的费项类型
                    TbHSPRCostItem tb = new TbHSPRCostItem();
                    tb.SQLEx = " and CostID in(" + ToIdList(strItemCode) + ") ";
                    DataTable dtCostItem = new VelneRo(Bp.ContionString_Burst_Charge_Read).HSPR_CostItem_Base_Filter(ref tb);
                    if (dtCostItem.Rows.Count > 0)
                    {
                        string strCorpID = "";
                        foreach (DataRow row in dtCostItem.Rows)
                        {
                            strCorpID = strCorpID + row["CorpCostID"].ToString() + ",";
                        }

                        strCorpID = strCorpID.Substring(0, strCorpID.Length - 1);
                     

                        strItemCode = strCorpID;
                    }
                }


                var p = new DynamicParameters();
                var dbName = ELBELIA.DBUtility.PubConstant.GetDbServerName("Rts");

                string strSql;
                strSql = "exec " + dbName + ".dbo.Proc_StatisReport_CustVacantRoomPropertyServiceWaiversCorpSum @UserCode='" + Bp.LoginUserCode + "',@CommIDs='" + dr["CommIDs"].ToString().Replace("'", "''") + "',@CostID='" + strItemCode.Replace("'", "''")
                    + "',@StaticDate='" + dr["StartDate"].ToString().Replace("'", "''") + "',@BuildType='" + dr["BuildType"].ToString().Replace("'", "''") + "',@SelResult='" + dr["SelResult"].ToString().Replace("'", "''") + "'";
                p = new DynamicParameters();
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "总公司业主空置房物业服务费减收汇总表");
                p.Add("@ExecuteSQL", strSql);
                // Queued under the head-office report name with the same 120-second timeout.
                conn.Execute("Proc_Job_Begin", p, null, 120, CommandType.StoredProcedure);
            }


        }

        /// <summary>
        /// Called by all three statistics methods, so only numeric entries of the CostID text reach
        /// the cost item filter.
        /// </summary>
        private static string ToIdList(string ids)
        {
            // Keeps only entries that parse as long integers, after trimming, and joins them with
            // commas. Empty, null or non-numeric input yields NULL, which matches no row, so
            // "12, x,34" becomes "12,34".
            string list = string.Join(",", (ids ?? "").Split(',')
                .Select(s => s.Trim())
                .Where(s => { long v; return long.TryParse(s, out v); }));
            return list == "" ? "NULL" : list;
        }
    }
}
