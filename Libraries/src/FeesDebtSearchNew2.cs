/*
 * Builds the arrears-by-customer report for a paged web grid, returning JSON or a flag string.
 * Operate hands each request to one of four handlers by operation name. StartTask creates or
 * resets the user's Tb_Task progress row, then ExecuteStat passes a prepared stored-procedure call
 * to Proc_Job_Begin; TakeProgress polls that row and calls Proc_Job_End once Curr reaches 100.
 * LoadData pages a per-user view, builds its filter from the request row and stores it in
 * Bp.LoginExcelSQL, so NewFeesDebtCutSearch3Sum must run after LoadData to total the same rows.
 * FeesDebtSearch2Result turns each page into a grid with one amount column and one period column
 * per cost item.
 */
using System;
using System.Data;
using Model;
using ELBELIA.Model.Task;
using ELBELIA.DBUtility;
using BusinessRule;
using Common;
using ELBELIA.Model;
using Dapper;
using System.Data.SqlClient;
using DapperExtensions;
using System.Linq;
using System.Collections.Generic;

namespace Libraries
{
    /// <summary>
    /// 按客户统计欠费查询增强版
    /// </summary>
    public class FeesDebtSearchNew2 : PubInfo
    {
        /// <summary>
        /// Chooses the handler by OpType and returns its string; an OpType not listed returns an
        /// empty string. Each handler reads its request fields from the first row of Data.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string Ret = "";
            EasyUiTree MyEasyUiTree = new EasyUiTree();

            switch (OpType)
            {
                case "LoadData":
                    Ret = LoadData(Data);
                    break;
                case "NewFeesDebtCutSearch3Sum":
                    Ret = NewFeesDebtCutSearch3Sum(Data);
                    break;
                case "StartTask":
                    Ret = StartTask(Data);
                    break;
                case "TakeProgress":
                    Ret = TakeProgress(Data);
                    break;
            }
            return Ret;
        }

        /// <summary>
        /// 获取进度
        /// </summary>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            var model = new Tb_Task
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "欠费查询-按客户",
            };

            // Finds the task by login user code and the fixed task name, the same pair StartTask
            // inserts or resets. Both values go through SqlText so a quote inside them cannot end
            // the literal.
            var dt = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + SqlText(model.UserCode) + "' AND TaskName='" + SqlText(model.TaskName) + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                // Only the first matching row decides whether the job is ended.
                int curr = AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString());
                // 100 matches the Amount that StartTask stores, so this branch runs once progress
                // reaches the full amount.
                if (curr == 100)
                {
                    using (IDbConnection cn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
                    {
                        // The job name is the login user code, an underscore and the task name.
                        string jobName = Bp.LoginUserCode + "_欠费查询-按客户";
                        DynamicParameters parameters = new DynamicParameters();
                        parameters.Add("@UserCode", Bp.LoginUserCode);
                        parameters.Add("@JobName", jobName);
                        cn.Execute("Proc_Job_End", parameters, commandTimeout: 120, commandType: CommandType.StoredProcedure);
                    }
                }
            }

            // The matched rows go back on every poll, whether or not the job was ended, so the
            // caller always gets the current progress fields.
            var consequence = JSONHelper.FromDataTable(dt);
            return consequence;
        }

        /// <summary>
        /// 开始任务，前台统一发出组成Json后弹出进度条，开始时间框，间隔监控完成度
        /// </summary>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            var TWTools = new BasePage();
            DataRow dr = Data.Rows[0];
            var model = new Tb_Task
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = TWTools.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "欠费查询-按客户",
                MessageInfo = "初始化报表",
                SqlEx = "",
                Amount = 100,
                Curr = 0
            };

            //检查任务，如果没有创建，有则修改
            IDbConnection dbConnection = new SqlConnection(TWTools.ContionString_Burst_Charge_Main);
            string flag = "true";
            // Looks for an existing progress row for this user and task name, so repeated starts
            // reuse that row instead of adding another.
            var dt = new DbHelperSQLP(TWTools.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + SqlText(model.UserCode) + "' AND TaskName='" + SqlText(model.TaskName) + "'").Tables[0];
            if (!(dt.Rows.Count > 0))
            {
                // A new row starts with Curr 0 of Amount 100 and an initial message.
                dbConnection.Insert(model);
                flag = "true";
            }
            else
            {
                var sqlMasterInfo = "SELECT * FROM Tb_Task A WHERE Id=@Id";
                // Loads the existing row as a typed Tb_Task so that DapperExtensions can update it
                // by key. Only Curr, IsComplete and MessageInfo are reset.
                var MasterInfo = dbConnection.Query<Tb_Task>(sqlMasterInfo, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                MasterInfo.Curr = 0;
                MasterInfo.IsComplete = 0;
                MasterInfo.MessageInfo = "初始化报表";
                dbConnection.Update<Tb_Task>(MasterInfo);
            }

            // Runs after the progress row is ready, so the job begins with progress at 0.
            ExecuteStat(Data);

            // Both the insert path and the update path return "true".
            return flag;
        }

        /// <summary>
        /// 开始执行
        /// </summary>
        /// <returns></returns>
        private void ExecuteStat(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            DataSet Ds = new DataSet();
            string strSQLData = Bp.ContionString_Burst_Charge_Main;
            string hiIsSQLData = dr["hiIsSQLData"].ToString();
            int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            int CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            string UserCode = Bp.LoginUserCode;
            string EditBeginDate = "";
            // Whole days are covered: the start day gets " 0:00:00" and the end day gets "
            // 23:59:59". A missing column leaves the value empty.
            if (Data.Columns.Contains("EditBeginDate")) { EditBeginDate = dr["EditBeginDate"].ToString() + " 0:00:00"; }
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate")) { EditEndDate = dr["EditEndDate"].ToString() + " 23:59:59"; }
            string nYear = "";
            if (Data.Columns.Contains("nYear")) { nYear = dr["nYear"].ToString(); }
            string FeesStopEndDate = "";
            if (Data.Columns.Contains("FeesStopEndDate")) { FeesStopEndDate = dr["FeesStopEndDate"].ToString() + " 23:59:59"; }
            int FeesDateType = 1;
            // FeesDateType defaults to 1 when the request has no such column.
            if (Data.Columns.Contains("FeesDateType")) { FeesDateType = AppGlobal.StrToInt(dr["FeesDateType"].ToString()); }
            string BillID = Guid.NewGuid().ToString();
            string WebUserCode = Bp.LoginUserCode;
            string strCostIDs = "";
            if (Data.Columns.Contains("CostIDs")) { strCostIDs = dr["CostIDs"].ToString(); }
            string strStanIDs = "";
            if (Data.Columns.Contains("StanIDs")) { strStanIDs = dr["StanIDs"].ToString(); }
            string strRoomIDs = "";
            if (Data.Columns.Contains("RoomIDs")) { strRoomIDs = dr["RoomIDs"].ToString(); }

            string strParkIDs = "";
            if (Data.Columns.Contains("ParkIDs")) { strParkIDs = dr["ParkIDs"].ToString(); }

            string RegionSNums = "";
            if (Data.Columns.Contains("RegionSNums")) { RegionSNums = dr["RegionSNums"].ToString(); }
            string CustTypeID = "";
            if (Data.Columns.Contains("CustTypeID")) { CustTypeID = dr["CustTypeID"].ToString(); }
            string ChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID")) { ChargeTypeID = dr["ChargeTypeID"].ToString(); }
            string RoomState = "";
            if (Data.Columns.Contains("RoomState")) { RoomState = dr["RoomState"].ToString(); }
            string RoomID = "";
            if (Data.Columns.Contains("RoomID")) { RoomID = dr["RoomID"].ToString(); }
            string CustID = "";
            if (Data.Columns.Contains("CustID")) { CustID = dr["CustID"].ToString(); }

            string CarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs")) { CarparkIDs = dr["CarparkIDs"].ToString(); }

            string IsFreeze = "";
            if (Data.Columns.Contains("IsFreeze")) { IsFreeze = dr["IsFreeze"].ToString(); }
            // IsProperty and IsPrec default to "0" here, while LoadData leaves them empty when the
            // columns are absent.
            string IsProperty = "0";
            if (Data.Columns.Contains("IsProperty")) { IsProperty = dr["IsProperty"].ToString(); }
            string IsPrec = "0";
            if (Data.Columns.Contains("IsPrec")) { IsPrec = dr["IsPrec"].ToString(); }

            string ArrearsSubName = "";
            if (Data.Columns.Contains("ArrearsSubName")) { ArrearsSubName = dr["ArrearsSubName"].ToString(); }

            DateTime FeeDueDate1 = AppGlobal.StrToDate(EditBeginDate);
            DateTime FeeDueDate2 = AppGlobal.StrToDate(EditEndDate);

            DataTable EasyGridTable = new DataTable();

            using (IDbConnection cn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
            {
                // The procedure call is built as text. Each text value is quoted and has its
                // single quotes doubled by SqlText, so ab'c becomes 'ab''c'. FeesDateType goes in
                // unquoted as an integer.
                var executeSQL = "exec Proc_HSPR_FeesDebtsCutSearch_NewStatic_Cust "
                +"@CommID='" + SqlText(Bp.LoginCommID)+"',"
                +""+"@UserCode='"+SqlText(UserCode)+"',"+""
                +"@FeeDueDate1='"+SqlText(EditBeginDate)+"',"+""
                +"@FeeDueDate2='"+SqlText(EditEndDate)+"',"+""
                +"@CutEndDate='"+SqlText(FeesStopEndDate)+"' ,"+""
                +"@FeesDateType ="+FeesDateType.ToString()+","+""
                +"@CostIDs ='"+SqlText(strCostIDs)+"',"+""
                +"@IsProperty ='" + SqlText(IsProperty) + "',"+""
                +"@IsPrec ='" + SqlText(IsPrec) + "' "+""
                ;
                // The prepared call text, the user code and the report name go to Proc_Job_Begin
                // with a 120-second timeout. This method returns when that call returns and
                // produces no report rows itself.
                DynamicParameters parameters = new DynamicParameters();
                parameters.Add("@UserCode", Bp.LoginUserCode);
                parameters.Add("@ReportName", "欠费查询-按客户");
                parameters.Add("@ExecuteSQL", executeSQL);
                cn.Execute("Proc_Job_Begin", parameters, commandTimeout: 120, commandType: CommandType.StoredProcedure);
            }
        }

        /// <summary>
        /// 加载用来查询的原生数据
        /// </summary>
        /// <param name="Data"></param>
        private string LoadData(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string _fileds = "";
            string _Conn = "";
            DataSet Ds = new DataSet();
            int pageCount, recordCount;
            string strSQLData = Bp.ContionString_Burst_Charge_Main;
            // hiIsSQLData is read without a column check, so the request must carry it, just as it
            // must carry page and rows.
            string hiIsSQLData = dr["hiIsSQLData"].ToString();
            string _ViewName = "";
            int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            int CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            string UserCode = Bp.LoginUserCode;
            string EditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate")) { EditBeginDate = dr["EditBeginDate"].ToString() + " 0:00:00"; }
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate")) { EditEndDate = dr["EditEndDate"].ToString() + " 23:59:59"; }
            string nYear = "";
            if (Data.Columns.Contains("nYear")) { nYear = dr["nYear"].ToString(); }
            string FeesStopEndDate = "";
            if (Data.Columns.Contains("FeesStopEndDate")) { FeesStopEndDate = dr["FeesStopEndDate"].ToString() + " 23:59:59"; }
            int FeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType")) { FeesDateType = AppGlobal.StrToInt(dr["FeesDateType"].ToString()); }
            string BillID = Guid.NewGuid().ToString();
            string WebUserCode = Bp.LoginUserCode;
            string strCostIDs = "";
            if (Data.Columns.Contains("CostIDs")) { strCostIDs = dr["CostIDs"].ToString(); }
            string strStanIDs = "";
            if (Data.Columns.Contains("StanIDs")) { strStanIDs = dr["StanIDs"].ToString(); }
            string strRoomIDs = "";
            if (Data.Columns.Contains("RoomIDs")) { strRoomIDs = dr["RoomIDs"].ToString(); }

            string strParkIDs = "";
            if (Data.Columns.Contains("ParkIDs")) { strParkIDs = dr["ParkIDs"].ToString(); }

            string RegionSNums = "";
            if (Data.Columns.Contains("RegionSNums")) { RegionSNums = dr["RegionSNums"].ToString(); }
            string CustTypeID = "";
            if (Data.Columns.Contains("CustTypeID")) { CustTypeID = dr["CustTypeID"].ToString(); }
            string ChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID")) { ChargeTypeID = dr["ChargeTypeID"].ToString(); }
            string RoomState = "";
            if (Data.Columns.Contains("RoomState")) { RoomState = dr["RoomState"].ToString(); }
            string RoomID = "";
            if (Data.Columns.Contains("RoomID")) { RoomID = dr["RoomID"].ToString(); }
            string CustID = "";
            if (Data.Columns.Contains("CustID")) { CustID = dr["CustID"].ToString(); }

            string CarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs")) { CarparkIDs = dr["CarparkIDs"].ToString(); }

            string IsFreeze = "";
            if (Data.Columns.Contains("IsFreeze")) { IsFreeze = dr["IsFreeze"].ToString(); }
            string IsProperty = "";
            if (Data.Columns.Contains("IsProperty")) { IsProperty = dr["IsProperty"].ToString(); }
            string IsPrec = "";
            if (Data.Columns.Contains("IsPrec")) { IsPrec = dr["IsPrec"].ToString(); }
            string ArrearsSubName = "";
            if (Data.Columns.Contains("ArrearsSubName")) { ArrearsSubName = dr["ArrearsSubName"].ToString(); }

            string strBuildSNum = "";
            if (Data.Columns.Contains("BuildSNums")) { strBuildSNum = dr["BuildSNums"].ToString(); }

            DateTime FeeDueDate1 = AppGlobal.StrToDate(EditBeginDate);
            DateTime FeeDueDate2 = AppGlobal.StrToDate(EditEndDate);

            DataTable EasyGridTable = new DataTable();

            // Holds the base community and user clause for this request.
            _Conn = " and CommID = " + CommID + " and UserCode = '" + SqlText(UserCode) + "' ";
            // When hiIsSQLData is "-1", the filter "and 1<0" matches nothing. The grid therefore
            // comes back with its full column layout and no data rows, and the stored filter makes
            // the later sum empty too.
            if (hiIsSQLData == "-1")
            {
                string _filter = " and 1<0";
                // Saved so that NewFeesDebtCutSearch3Sum totals with the same condition as this
                // page.
                Bp.LoginExcelSQL = _filter;

                // Each user has a view named after the login user code, so one user's rows are
                // kept apart from another's.
                _ViewName = "view_HSPR_FeesDebtsCutSearchSec_" + UserCode + "_Filter";

                Ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, _filter, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                "StatID", 0, _ViewName, "StatID");
                FeesDebtSearch2Result(strCostIDs,out EasyGridTable, Ds);
                // The second table of the result carries TotalSize in its first row, which the
                // grid uses as the total record count.
                return JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(Ds.Tables[1].Rows[0]["TotalSize"].ToString()), EasyGridTable);
            }
            else
            {
                // Every filter starts with the login community and user code, and each option
                // below appends another clause.
                string _AND = " and CommID = " + CommID + " and UserCode = '" + SqlText(UserCode) + "' ";
                if (RegionSNums.ToString() != "")
                {
                    // SqlInList keeps numeric items bare and quotes the rest, so "1,2" becomes
                    // (1,2).
                    _AND = _AND + " and RegionSNum in (" + SqlInList(RegionSNums) + ") ";
                }

                // A CustTypeID that converts to 0 adds no clause; otherwise the number is inlined.
                if (AppGlobal.StrToLong(CustTypeID) != 0)
                {
                    _AND = _AND + " and CustTypeID = " + AppGlobal.StrToLong(CustTypeID) + " ";
                }

                if (AppGlobal.StrToLong(ChargeTypeID) != 0)
                {
                    _AND = _AND + " and ChargeTypeID = " + AppGlobal.StrToLong(ChargeTypeID) + " ";
                }

                int m = AppGlobal.StrToInt(RoomState);
                //按房屋状态对客户进行筛选
                if (m != 0)
                {
                    // Values of 1000 or more filter RoomState on the remainder, so 1003 becomes
                    // RoomState = 3. Smaller nonzero values filter NowRoomState, so 3 becomes
                    // NowRoomState = 3.
                    if (m >= 1000)
                    {
                        m = m % 1000;
                        _AND = _AND + " and RoomState = " + m.ToString() + " ";
                    }
                    else
                    {
                        _AND = _AND + " and NowRoomState = " + m.ToString() + " ";
                    }
                }

                if (strRoomIDs != "")
                {
                    _AND = _AND + " And RoomID in (" + SqlInList(strRoomIDs) + ") ";
                }

                if (RoomID != "")
                {
                    // RoomID and CustID are inlined as longs after conversion.
                    _AND = _AND + " And RoomID = " + AppGlobal.StrToLong(RoomID) + " ";
                }

                if (CustID != "")
                {
                    _AND = _AND + " And CustID = " + AppGlobal.StrToLong(CustID) + " ";
                }

                if (Data.Columns.Contains("SearchRange"))
                {
                    var SearchRange = dr["SearchRange"].ToString();
                    // SearchRange 1 keeps rows that have both bank fields filled. SearchRange 2
                    // keeps rows where either field is null or empty. Any other value adds
                    // nothing.
                    switch (AppGlobal.StrToInt(SearchRange))
                    {
                        case 1:
                            _AND = _AND + " And BankIDs <> '' and BankAccount <> '' ";
                            break;

                        case 2:
                            _AND = _AND + " And (isnull(BankIDs,'') = '' or isnull(BankAccount,'') = '') ";
                            break;
                    }
                }

                string _BankName = "";
                if (Data.Columns.Contains("BankName"))
                {
                    _BankName = dr["BankName"].ToString();
                    if (_BankName != "")
                    {
                        _AND = _AND + " And BankName = '" + SqlText(_BankName) + "' ";
                    }
                }
                if (!string.IsNullOrEmpty(strBuildSNum))
                {
                    // Spaces and stray leading or trailing commas are removed first, so ",5,6,"
                    // gives IN (5,6).
                    _AND = _AND + " AND BuildSNum IN (" + SqlInList(strBuildSNum.Trim().Trim(',')) + ")";
                }
                // The session keeps the full condition for the sum query and any later reuse.
                Bp.LoginExcelSQL = _AND;

                _ViewName = "view_HSPR_FeesDebtsCutSearchSec_" + UserCode + "_Filter";

                // The page number and page size come straight from the request and are converted
                // with Convert.ToInt32.
                Ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, _AND, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                        "StatID", 0, _ViewName, "StatID");

                FeesDebtSearch2Result(strCostIDs, out EasyGridTable, Ds);
                return JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(Ds.Tables[1].Rows[0]["TotalSize"].ToString()), EasyGridTable);
            }
        }

        /// <summary>
        /// 统计查询
        /// </summary>
        /// <returns></returns>
        private string NewFeesDebtCutSearch3Sum(DataTable Data)
        {
            string UserCode = Bp.LoginUserCode;
            // Reads the condition that the last LoadData stored. It begins with " and", so it can
            // follow "1=1" directly.
            var _Sql = Bp.LoginExcelSQL;
            string _ViewName = string.Empty;
            _ViewName = "view_HSPR_FeesDebtsCutSearchSec_" + UserCode + "_Filter";

            // Only rows with StatType 0 are summed, giving one row with the TotalAmount and
            // PrecAmount totals for the filtered view.
            DataTable ResultTable = BusinessRule.DbHelperSQL
            .Query(string.Format("select sum(TotalAmount) as TotalAmount,sum(PrecAmount) as PrecAmount from {0} where 1=1 and StatType=0 {1}", _ViewName, _Sql))
            .Tables[0];

            return JSONHelper.DataTableToEasyUiJson(ResultTable);
        }

        //欠费查询2结果
        private void FeesDebtSearch2Result(string strCostIDs, out DataTable EasyGridTable, DataSet Ds)
        {
            //检查是否需要按费用类型过滤
            string _Agn1 = "  and CommID = " + Bp.LoginCommID + " and UserCode = '" + SqlText(Bp.LoginUserCode) + "' ";
            // An empty strCostIDs keeps every cost item for this user and community.
            if (strCostIDs != "")
            {
                _Agn1 = _Agn1 + " and CostID in (" + SqlInList(strCostIDs) + ") ";
            }
            // The row order of CostItemTable decides both the order of the grid columns and which
            // positional b and e fields each cost item reads.
            DataTable CostItemTable = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_New_FeesDebtsCutSearchSec_CostItem_Filter(Bp.LoginUserCode, _Agn1);

            // Fixed customer and room columns come first, then two columns per cost item, then the
            // totals.
            EasyGridTable = new DataTable();
            EasyGridTable.Columns.Add("客户名称", typeof(System.String));
            EasyGridTable.Columns.Add("组团区域", typeof(System.String));
            EasyGridTable.Columns.Add("房屋编号", typeof(System.String));
            EasyGridTable.Columns.Add("房屋名称", typeof(System.String));
            EasyGridTable.Columns.Add("建筑面积", typeof(System.String));
            EasyGridTable.Columns.Add("房屋状态", typeof(System.String));
            EasyGridTable.Columns.Add("联系电话", typeof(System.String));

            foreach (DataRow item in CostItemTable.Rows)
            {
                string CostName = item["CostName"].ToString();
                // When a name appears on more than one cost item, its CostSNum is appended so
                // column names stay distinct. Two items named Water with CostSNum 01 and 02 become
                // Water-01 and Water-02. SqlText also doubles quotes inside this DataTable filter
                // expression.
                if (CostItemTable.Select(" CostName = '" + SqlText(CostName) + "'").Count() > 1)
                {
                    CostName = CostName + "-" + item["CostSNum"].ToString();
                }
                if (CostName != "")
                {
                    // Each cost item gets an amount column ending in 欠费 and a period column ending
                    // in 欠费期间.
                    EasyGridTable.Columns.Add(RlpColName(CostName) + "欠费", typeof(System.String));
                    EasyGridTable.Columns.Add(RlpColName(CostName) + "欠费期间", typeof(System.String));
                }
            }

            EasyGridTable.Columns.Add("合计欠费", typeof(System.String));
            EasyGridTable.Columns.Add("合计欠费期间", typeof(System.String));
            EasyGridTable.Columns.Add("预交余额", typeof(System.String));

            //查询下级费用项目不做特殊处理
            foreach (DataRow MasterRow in Ds.Tables[0].Rows)
            {
                // If a row fails, the exception is logged and that row is left out; the other rows
                // are still added.
                try
                {
                    DataRow RowItem = EasyGridTable.NewRow();
                    RowItem["客户名称"] = MasterRow["CustName"].ToString();

                    RowItem["房屋编号"] = MasterRow["RoomSign"].ToString();
                    RowItem["房屋名称"] = MasterRow["RoomName"].ToString();
                    RowItem["组团区域"] = MasterRow["RegionName"].ToString();
                    RowItem["建筑面积"] = MasterRow["BuildArea"].ToString();
                    RowItem["房屋状态"] = MasterRow["StateName"].ToString();

                    RowItem["联系电话"] = MasterRow["MobilePhone"].ToString();
                    // Num is the 1-based position of the cost item, used to pick the matching
                    // fields b1, e1, b2, e2 and so on from the page row.
                    int Num = 0;
                    foreach (DataRow item in CostItemTable.Rows)
                    {
                        string CostName = item["CostName"].ToString();
                        if (CostItemTable.Select(" CostName = '" + SqlText(CostName) + "'").Count() > 1)
                        {
                            CostName = CostName + "-" + item["CostSNum"].ToString();
                        }
                        // Num goes up for every cost item, including those with an empty name and
                        // no columns, so positions stay aligned with the b and e fields.
                        Num++;
                        if (RowItem.Table.Columns.Contains(RlpColName(CostName) + "欠费"))
                        {
                            // The amount for the cost item at position Num, for example b3 for the
                            // third item.
                            RowItem[RlpColName(CostName) + "欠费"] = MasterRow["b" + Num.ToString()].ToString();
                        }
                        if (RowItem.Table.Columns.Contains(RlpColName(CostName) + "欠费期间"))
                        {
                            RowItem[RlpColName(CostName) + "欠费期间"] = MasterRow["e" + Num.ToString()].ToString();
                        }
                    }

                    // The totals come from the page row itself, not from adding up the per-item
                    // columns.
                    RowItem["合计欠费"] = MasterRow["TotalAmount"].ToString();
                    RowItem["合计欠费期间"] = MasterRow["TotalPeriod"].ToString();
                    RowItem["预交余额"] = MasterRow["PrecAmount"].ToString();

                    EasyGridTable.Rows.Add(RowItem);
                }
                catch (Exception Ex)
                {
                    Logger.Current.WriteLog(Ex.ToString());
                }
            }
        }

        /// <summary>
        /// Turns ASCII parentheses into full-width ones, so "Fee(A)" becomes "Fee（A）". The
        /// column-building loop and the row-filling loop both use it, so their names match.
        /// </summary>
        private string RlpColName(string ColName)
        {
            ColName = ColName.Replace("(", "（");
            ColName = ColName.Replace(")", "）");
            return ColName;
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted literal; null gives an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Splits a comma list, trims each item and skips empty ones. Items that parse as long stay
        /// bare; all others become quoted literals. A value already wrapped in quotes is unwrapped
        /// and unescaped first, so "12, 'A''B', x" gives 12,'A''B','x'.
        /// </summary>
        private static string SqlInList(string value)
        {
            var items = new List<string>();
            foreach (string part in (value ?? "").Split(','))
            {
                string item = part.Trim();
                if (item == "") continue;
                long number;
                if (long.TryParse(item, out number))
                {
                    items.Add(item);
                }
                else
                {
                    if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                    {
                        item = item.Substring(1, item.Length - 2).Replace("''", "'");
                    }
                    items.Add("'" + SqlText(item) + "'");
                }
            }
            return string.Join(",", items);
        }

        /// <summary>
        /// 初始化TotalSize的表
        /// </summary>
        /// <returns></returns>
        private DataTable DataTableTotalSize()
        {
            // Builds a one-row table with TotalSize "0". GetEasyUiDs appends it as the second
            // table, matching the shape LoadData reads from GetList.
            DataTable dt = new DataTable();
            dt.Columns.Add("TotalSize", typeof(System.String));
            DataRow _RowItem = dt.NewRow();
            _RowItem["TotalSize"] = "0";
            dt.Rows.Add(_RowItem);

            return dt;
        }

        /// <summary>
        /// 生成easyui的DataSet
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        private void GetEasyUiDs<T>(T t, ref DataSet Ds)
        {
            // Wraps the single object in a list so ToDataSet1 can convert it to a table named
            // RetDataSet. The TotalSize table is then appended, and the DataSet passed by ref is
            // replaced.
            List<T> ilist = new List<T>();
            ilist.Add(t);

            Ds = AppUitls.Current.ToDataSet1(ilist, "RetDataSet");
            Ds.Tables.Add(DataTableTotalSize());
        }
    }
}
