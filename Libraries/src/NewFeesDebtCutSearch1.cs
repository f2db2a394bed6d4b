/*
 * Answers a grid page's requests for the arrears search, choosing by operation name between
 * loading a filtered, paged grid and running a long statistics job whose progress the client
 * polls. LoadData turns the first request row's filters into a SQL WHERE fragment and reads one
 * page from a per-user view. It also keeps that fragment in Bp.LoginExcelSQL. StartTask resets or
 * creates the user's Tb_Task row for this report, then has ExecuteStat queue the statistics
 * procedure through Proc_Job_Begin. TakeProgress reads that same row back, so StartTask must run
 * first, and once Curr reaches 100 it ends the job through Proc_Job_End.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Dapper;
using System.Data.SqlClient;
using DapperExtensions;
using ELBELIA.Model.Task;
using ELBELIA.DBUtility;
using Common;
using System.Web.SessionState;

namespace Libraries
{
    public class NewFeesDebtCutSearch1 : PubInfo
    {
        /// <summary>
        /// 选择器&操作类型
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string RetStr = "";//返回值临时变量
            EasyUiTree easyUiTree = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow drSch = Data.Rows[0];
            StringBuilder sbSQL = new StringBuilder();

            switch (OpType)
            {
                case "LoadData":
                    RetStr = LoadData(Data);
                    break;

                case "StartTask":
                    RetStr = StartTask(Data);
                    break;

                case "TakeProgress":
                    RetStr = TakeProgress(Data);
                    break;
            }
            return RetStr;
        }


        #region 功能函數
        /// <summary>
        /// 加载数据
        /// </summary>
        private string LoadData(DataTable Data)
        {
            DataRow drSch = Data.Rows[0];
            #region 赋初值
            string wherestr = "";
            string RetStr = "";
            DataSet ds = new DataSet();
            int pageCount, recordCount;
            wherestr = "";

            string constr = Bp.LoginSQLConnStr;

            // A value of "-1" makes the method skip the query and return an empty grid; any other
            // value runs the filtered search.
            string isExcel = drSch["hiIsSQLData"].ToString();
            string CreateIDCQUERY = "";

            int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            int CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            string UserCode = Bp.LoginUserCode;

            string EditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                EditBeginDate = drSch["EditBeginDate"].ToString() + " 0:00:00";
            }
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                EditEndDate =drSch["EditEndDate"].ToString() + " 23:59:59";
            }
            string nYear = "";
            if (Data.Columns.Contains("nYear"))
            {
                nYear = drSch["nYear"].ToString();
            }
            string FeesStopEndDate = "";
            if (Data.Columns.Contains("FeesStopEndDate"))
            {
                FeesStopEndDate =drSch["FeesStopEndDate"].ToString() + " 23:59:59";
            }

            // Defaults to 1 when the column is absent; a non-numeric value is passed through
            // StrToInt.
            int FeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType"))
            {
                FeesDateType = AppGlobal.StrToInt(drSch["FeesDateType"].ToString());
            }

            string TaskID = Guid.NewGuid().ToString();
            string UserID = Bp.LoginUserCode;

            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = drSch["CostIDs"].ToString();
            }
            string StanIDs = "";
            if (Data.Columns.Contains("StanIDs"))
            {
                StanIDs = drSch["StanIDs"].ToString();
            }
            string RoomIDs = "";
            if (Data.Columns.Contains("RoomIDs"))
            {
                RoomIDs = drSch["RoomIDs"].ToString();
            }
            string ParkIDs = "";
            if (Data.Columns.Contains("ParkIDs"))
            {
                ParkIDs = drSch["ParkIDs"].ToString();
            }
            string RegionSNums = "";
            if (Data.Columns.Contains("RegionSNums"))
            {
                RegionSNums = drSch["RegionSNums"].ToString();
            }

            string CustTypeName = "";
            if (Data.Columns.Contains("CustTypeName"))
            {
                CustTypeName =drSch["CustTypeName"].ToString();
            }
            string ChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                ChargeTypeID =drSch["ChargeTypeID"].ToString();
            }

            string RoomState = "";
            if (Data.Columns.Contains("RoomState"))
            {
                RoomState =drSch["RoomState"].ToString();
            }
            string RoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                RoomID =drSch["RoomID"].ToString();
            }
            string CustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                CustID  = drSch["CustID"].ToString();
            }
            string CarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs"))
            {
                CarparkIDs = drSch["CarparkIDs"].ToString();
            }

            string IsFreeze = "";
            if (Data.Columns.Contains("IsFreeze"))
            {
                IsFreeze = drSch["IsFreeze"].ToString();
            }

            string IsProperty = "";
            if (Data.Columns.Contains("IsProperty"))
            {
                IsProperty = drSch["IsProperty"].ToString();
            }
            string IsPrec = "";
            if (Data.Columns.Contains("IsPrec"))
            {
                IsPrec = drSch["IsPrec"].ToString();
            }
            string hChargeItemNames = "";
            if (Data.Columns.Contains("ArrearsSubName"))
            {
                hChargeItemNames = drSch["ArrearsSubName"].ToString();
            }
            string BuildIDs = "";
            if (Data.Columns.Contains("BuildSNums"))
            {
                BuildIDs = drSch["BuildSNums"].ToString();
            }
            string IsLateFee = "";
            if (Data.Columns.Contains("IsLateFee"))
            {
                IsLateFee = drSch["IsLateFee"].ToString();
            }
            string hPropertyUses = "";
            if (Data.Columns.Contains("hPropertyUses"))
            {
                hPropertyUses = drSch["hPropertyUses"].ToString();
            }
            string hPropertyRights = "";
            if (Data.Columns.Contains("hPropertyRights"))
            {
                hPropertyRights = drSch["hPropertyRights"].ToString();
            }

            string hParkingPropertyRights = "";
            if (Data.Columns.Contains("hParkingPropertyRights"))
            {
                hParkingPropertyRights = drSch["hParkingPropertyRights"].ToString();
            }

            #endregion
            DateTime EditBeginDate_DT = AppGlobal.StrToDate(EditBeginDate);
            DateTime EditEndDate_DT = AppGlobal.StrToDate(EditEndDate);

            // These two assignments are overwritten in both branches below, so the effective
            // filter is built there.
            wherestr = "AND CommID = " + Bp.LoginCommID + " ";
            wherestr = wherestr + " AND UserCode = '" + Bp.LoginUserCode + "' and StatType = 0 ";

            // Returns a one-row grid built from a blank model, with TotalSize "0", and clears the
            // stored filter so a later export sees no condition.
            if (isExcel == "-1")
            {
                wherestr = "AND 1<0 ";
                Bp.LoginExcelSQL = "";

                ELBELIA.Model.M_view_HSPR_FeesDebtsCutMultiSearch_FilterABC t = new ELBELIA.Model.M_view_HSPR_FeesDebtsCutMultiSearch_FilterABC();
                GetEasyUiDs(t, ref ds);
                RetStr = JSONHelper.ToEasyUiGrid(ds);

            }
            else
            {

                string SearchFlag = AppGlobal.GetViewSearchFlag(CostIDs, RoomIDs, ParkIDs);

                wherestr = "";
                // Scopes every query to the logged-in community and user; each optional filter
                // below is appended only when its input is non-empty or non-zero.
                wherestr = " and CommID = " + CommID + " and UserCode = '" + AppGlobal.ChkStr(UserCode) + "' ";

                if (hPropertyUses != "")
                {
                    wherestr = wherestr + " and RoomPropertyUses ='" + AppGlobal.ChkStr(hPropertyUses) + "'";
                }
                if (hPropertyRights != "")
                {
                    wherestr = wherestr + " and RoomPropertyRights ='" + AppGlobal.ChkStr(hPropertyRights) + "' ";
                }
                if (hParkingPropertyRights != "")
                {
                    wherestr = wherestr + " and ParkingPropertyRights ='" + AppGlobal.ChkStr(hParkingPropertyRights) + " '";
                }
                //楼号
                if (BuildIDs.ToString() != "")
                {
                    // BuildSNums and RegionSNums are comma lists; SqlValueList keeps digit-only
                    // items bare and quotes the rest, so "3,A2" becomes "3,'A2'".
                    wherestr = wherestr + " and BuildSNum in (" + SqlValueList(BuildIDs) + ") ";
                }
                //地区
                if (RegionSNums.ToString() != "")
                {
                    wherestr = wherestr + " and RegionSNum in (" + SqlValueList(RegionSNums) + ") ";
                }
                //客户类别
                if (CustTypeName != "")
                {
                    wherestr = wherestr + " and 客户类别 = '" + AppGlobal.ChkStr(CustTypeName) + "' ";
                }
                // StrToLong turns an empty or unparsable id into 0, which adds no filter.
                if (AppGlobal.StrToLong(ChargeTypeID) != 0)
                {
                    wherestr = wherestr + " and ChargeTypeID = " + AppGlobal.ChkStr(ChargeTypeID) + " ";
                }

                // Values of 1000 or more filter RoomState on the remainder: 1003 gives RoomState =
                // 3. Values 1 to 999 filter NowRoomState directly: 5 gives NowRoomState = 5. A
                // value of 0 adds nothing.
                int RecState = AppGlobal.StrToInt(RoomState);
                if ((RecState != 0))
                {
                    if (RecState >= 1000)
                    {
                        RecState = RecState % 1000;
                        wherestr = wherestr + " and RoomState = " + AppGlobal.ChkStr(RecState.ToString()) + " ";
                    }
                    else
                    {
                        wherestr = wherestr + " and NowRoomState = " + AppGlobal.ChkStr(RecState.ToString()) + " ";
                    }
                }
                if (RoomID != "")
                {
                    // RoomID and CustID are compared with "=", so they are expected to hold a
                    // single value. Several comma-separated values would produce invalid SQL.
                    wherestr = wherestr + " And RoomID = " + SqlValueList(RoomID) + " ";
                }
                if (CustID != "")
                {
                    wherestr = wherestr + " And CustID = " + SqlValueList(CustID) + " ";
                }

                #region 银行代扣条件
                //银行代扣条件 1 或 2
                if (Data.Columns.Contains("SearchRange"))
                {
                    // Range 1 keeps rows with both bank fields filled. Range 2 keeps rows where
                    // either is null or empty. Any other value leaves bank rows unfiltered.
                    int Range = AppGlobal.StrToInt(drSch["SearchRange"].ToString());
                    if (Range == 1)
                    { wherestr += " And BankIDs <> '' and BankAccount <> '' "; }

                    if (Range == 2)
                    {
                        wherestr += " And (isnull(BankIDs,'') = '' or isnull(BankAccount,'') = '') ";
                    }
                }
                #endregion
                string BankName = "";
                if (Data.Columns.Contains("BankName"))
                {
                    BankName = drSch["BankName"].ToString();
                    if (BankName != "")
                        wherestr = wherestr + " And BankName = '" + AppGlobal.ChkStr(BankName) + "' ";
                }

                if (StanIDs != "")
                {
                    wherestr = wherestr + " And StanID in (" + SqlValueList(StanIDs) + ") ";
                }
                if (CarparkIDs != "")
                {
                    wherestr = wherestr + " And CarparkID in (" + SqlValueList(CarparkIDs) + ") ";
                }
                if (CostIDs != "")
                {
                    wherestr = wherestr + " and CostID in (" + SqlValueList(CostIDs) + ") ";
                }
                if (RoomIDs != "")
                {
                    wherestr = wherestr + " and RoomID in (" + SqlValueList(RoomIDs) + ") ";
                }
                if (ParkIDs != "")
                {
                    wherestr = wherestr + " and ParkID in (" + SqlValueList(ParkIDs) + ") ";
                }

                //拖欠时间
                if (Data.Columns.Contains("Comp_Month") && Data.Columns.Contains("CompSymbol1"))
                {
                    if (drSch["Comp_Month"].ToString() != "")
                    {
                        int Comp_Month = AppGlobal.StrToInt(drSch["Comp_Month"].ToString());

                        // The operator comes from SafeCompSymbol and the month count is forced to
                        // an int. With CompSymbol1 ">=" and Comp_Month "3", this appends "and
                        // datediff(month,AccountsDueDate,getdate())  >= 3".
                        wherestr = wherestr + " and datediff(month,AccountsDueDate,getdate())  " + SafeCompSymbol(drSch["CompSymbol1"].ToString()) + " " + Comp_Month.ToString() + " ";
                    } 
                }
                if (Data.Columns.Contains("Comp_Amount")&&Data.Columns.Contains("CompSymbol2"))
                {
                    if(drSch["Comp_Amount"].ToString() != "")
                    {
                        decimal Comp_Amount = AppGlobal.StrToDec(drSch["Comp_Amount"].ToString());
                        // The amount is parsed to decimal before appending, so "500" with "<"
                        // yields "and DebtsAmount < 500".
                        wherestr = wherestr + " and DebtsAmount " + SafeCompSymbol(drSch["CompSymbol2"].ToString()) + " " + Comp_Amount.ToString() + " ";
                    }
                }
               
                if (IsProperty != "")
                {
                    int IsPropertyId = AppGlobal.StrToInt(IsProperty);
                    // isnull maps a null flag to 0, so an input of "0" also matches rows with no
                    // value.
                    wherestr = wherestr + " And isnull(IsProperty,0) = " + IsPropertyId.ToString() + " ";
                }
                if (IsPrec != "")
                {
                    int IsPrecId = AppGlobal.StrToInt(IsPrec);
                    wherestr = wherestr + " And isnull(IsPrec,0) = " + IsPrecId.ToString() + " ";
                }


                // Stores the finished fragment in shared login state so other code, such as an
                // export, can reuse the same conditions.
                Bp.LoginExcelSQL = wherestr;

                // The view name embeds the user code, so each user reads their own view; rows are
                // paged by the request's page and rows values and ordered by building, room, cost
                // and fee.
                CreateIDCQUERY = "view_HSPR_FeesDebtsCutMultiSearch_" + Bp.LoginUserCode + "_FilterABC";
                ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, wherestr,
                                   Convert.ToInt32(drSch["page"]), Convert.ToInt32(drSch["rows"].ToString()),
                                  "BuildSNum,RoomSign,CostSNum,FeesID", 0, CreateIDCQUERY, "StatID");

                RetStr = JSONHelper.ToEasyUiGrid(ds);
            }
            return RetStr;
        }

        /// <summary>
        /// 比较符号校验
        /// </summary>
        private static string SafeCompSymbol(string Symbol)
        {
            // Only these six operators pass through after trimming; null, empty or anything else,
            // such as "!=", falls back to "=".
            string[] symbols = { "=", ">", "<", ">=", "<=", "<>" };
            string trimmed = (Symbol ?? "").Trim();
            return symbols.Contains(trimmed) ? trimmed : "=";
        }

        /// <summary>
        /// 逗号分隔的值列表：数字原样保留，其余按字符串常量输出
        /// </summary>
        private static string SqlValueList(string Values)
        {
            // Splits on commas, trims, and drops empty items, so " 1, ,2" gives "1,2". Empty or
            // null input returns an empty string.
            List<string> items = new List<string>();
            foreach (string raw in (Values ?? "").Split(','))
            {
                string item = raw.Trim();
                if (item.Length == 0)
                {
                    continue;
                }
                // Digit-only items stay unquoted so they compare as numbers.
                if (item.All(c => c >= '0' && c <= '9'))
                {
                    items.Add(item);
                    continue;
                }
                // One pair of surrounding quotes is removed before re-quoting, so "'x'" and "x"
                // both become 'x'. Inner quotes are doubled, so o'k becomes 'o''k'.
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                {
                    item = item.Substring(1, item.Length - 2);
                }
                items.Add("'" + item.Replace("'", "''") + "'");
            }
            return string.Join(",", items);
        }

        #region 進度條



        /// <summary>
        /// 开始任务
        /// </summary>
        private string StartTask(DataTable Data)
        {
            // Login data here comes from a new BasePage instead of Bp, while TakeProgress and
            // ExecuteStat use Bp; both must resolve the same user code for the task row to match.
            BasePage basePage = new BasePage();
            DataRow drPar = Data.Rows[0];
            //建立任务连接
            Tb_Task tb_Task = new Tb_Task();
            tb_Task.Id = Guid.NewGuid().ToString();
            tb_Task.UserCode = basePage.LoginUserCode.ToString();
            tb_Task.StartDate = DateTime.Now;
            tb_Task.TaskName = "欠费查询";
            tb_Task.MessageInfo = "初始化报表";
            tb_Task.SqlEx = "";
            tb_Task.Amount = 100;
            tb_Task.Curr = 0;
            SqlConnection conn = new SqlConnection(basePage.ContionString_Burst_Charge_Main);
            string json = "true";
            // A user has at most one row per task name, found by UserCode and TaskName; the Id
            // generated above is used only when inserting a new row.
            DataTable dt = new DbHelperSQLP(basePage.ContionString_Burst_Charge_Main).Query(("SELECT  * FROM Tb_Task WHERE UserCode='" + tb_Task.UserCode.ToString() + "' AND TaskName='" + tb_Task.TaskName.ToString() + "'")).Tables[0];
            //若果不存在则添加，存在则更新
            if (!(dt.Rows.Count > 0))
            {
                conn.Insert<Tb_Task>(tb_Task);
                json = "true";
            }
            else
            {

                String Sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // Reloads the existing row by Id and resets Curr and IsComplete to zero, so a poll
                // right after a restart does not see the previous run's 100.
                Tb_Task t = conn.Query<Tb_Task>(Sql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                t.Curr = 0;
                t.IsComplete = 0;
                t.MessageInfo = "初始化报表";
                conn.Update(t);

            }

            // Queued only after the task row is reset, so progress polling starts from zero for
            // this run.
            ExecuteStat(Data);
            

            return json;
        }


        /// <summary>
        /// 统计欠费明细查询
        /// </summary>
        private void ExecuteStat(DataTable Data)
        {
            DataRow drSch = Data.Rows[0];
            #region 赋初值
            string UserCode = Bp.LoginUserCode;

            string EditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                // Date inputs are widened to whole days: the begin date gets " 0:00:00" and the
                // end dates get " 23:59:59".
                EditBeginDate = drSch["EditBeginDate"].ToString() + " 0:00:00";
            }
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                EditEndDate = drSch["EditEndDate"].ToString() + " 23:59:59";
            }
            string FeesStopEndDate = "";
            if (Data.Columns.Contains("FeesStopEndDate"))
            {
                FeesStopEndDate = drSch["FeesStopEndDate"].ToString() + " 23:59:59";
            }

            int FeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType"))
            {
                FeesDateType = AppGlobal.StrToInt(drSch["FeesDateType"].ToString());
            }

            #endregion


            using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
            {

                DynamicParameters p = null;

                // The statistics call is built as a complete text statement and passed as
                // @ExecuteSQL, so the values are embedded as literals instead of being bound.
                String ExecteSQL = "exec Proc_HSPR_FeesDebtsCutSearch_NewStatic2 @CommID='" + AppGlobal.ChkStr(Bp.LoginCommID.ToString()) + "',@UserCode='" + AppGlobal.ChkStr(UserCode) + "',@FeeDueDate1='" + AppGlobal.ChkStr(EditBeginDate) + "',@FeeDueDate2='" + AppGlobal.ChkStr(EditEndDate) + "',@CutEndDate='" + AppGlobal.ChkStr(FeesStopEndDate) + "' ,@FeesDateType =" + FeesDateType.ToString() + " ";
                p = new DynamicParameters();
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "欠费查询");
                p.Add("@ExecuteSQL", ExecteSQL);
                // Proc_Job_Begin receives the user, report name and statement; the call waits at
                // most 120 seconds before the command times out.
                conn.Execute("Proc_Job_Begin", p, null, 120, CommandType.StoredProcedure);
            }

        }

        /// <summary>
        /// 获取进度
        /// </summary>
        private String TakeProgress(DataTable Data)
        {
            DataRow drPar = Data.Rows[0];
            Tb_Task tb_Task = new Tb_Task();
            // Only UserCode and TaskName are used, to find the row; the other values set here are
            // not saved.
            tb_Task.Id = Guid.NewGuid().ToString();
            tb_Task.UserCode = Bp.LoginUserCode.ToString();
            tb_Task.StartDate = DateTime.Now;
            tb_Task.TaskName = "欠费查询";

            DataTable dt = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query(("SELECT  * FROM Tb_Task WHERE UserCode='" + tb_Task.UserCode.ToString() + "' AND TaskName='" + tb_Task.TaskName.ToString() + "'")).Tables[0];
            if (dt.Rows.Count > 0)
            {
                //如果为100则结束任务
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
                    {
                        string JobName = Bp.LoginUserCode + "_" + "欠费查询";
                        DynamicParameters p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", JobName);
                        conn.Execute("Proc_Job_End", p, null, 120, CommandType.StoredProcedure);

                    }

                }

            }
            return JSONHelper.FromDataTable(dt);
        }

        #endregion


        /// <summary>
        /// Wraps one model instance in a list so the DataSet converter can build a grid table with
        /// that model's columns. It then appends the TotalSize table that the grid JSON needs.
        /// </summary>
        private void GetEasyUiDs<T>(T t, ref DataSet Ds)
        {
            // 转成一个泛型集合
            List<T> lstModel = new List<T>();
            lstModel.Add(t);

            Ds = AppUitls.Current.ToDataSet1(lstModel, "RetDataSet"); //转到DataSet。
            Ds.Tables.Add(DataTableTotalSize());//加一个新的TotalSiz

        }

        /// <summary>
        /// Builds a one-row, one-column table whose TotalSize string is "0", giving an empty grid a
        /// zero total.
        /// </summary>
        private DataTable DataTableTotalSize()
        {
            DataTable TotalSizeTable = new DataTable();
            //TotalSize
            TotalSizeTable.Columns.Add("TotalSize", typeof(string));

            DataRow dr = TotalSizeTable.NewRow();
            dr["TotalSize"] = "0";
            TotalSizeTable.Rows.Add(dr);
            return TotalSizeTable;
        }

        #endregion



    }
}
