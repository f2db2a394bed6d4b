/*
 * Serves the daily charge-collection reports of one project for the logged-in user. Operate copies
 * query parameters from the first row of the incoming table into instance fields, then picks a
 * branch by OpType. Grid branches build a WHERE fragment, fetch one page of a view through
 * GetList, and return EasyUI JSON, sometimes reshaped into a new table with Chinese headers and
 * one column per charge mode. Print branches fill an AppPrint report with remark text, cells, row
 * heights and column widths, then return a one-row table naming the produced files. Several
 * branches first call a Get... method such as GetDaliyCommiss, unless hiIsSQLData is "-1" (or, for
 * DailyCorpCommiss, unless it is "1").
 */
using BusinessRule;
using DBComTables.Charges;
using System;
using System.Data;
using System.Web.UI.WebControls;
using ReportSuper;

namespace Libraries
{
    public partial class FeesNotices : PubInfo
    {
        /// <summary>
        /// Returns the response text for one request, and OpType alone selects the branch. The
        /// result is EasyUI JSON from JSONHelper, or the empty string when OpType reaches the
        /// default branch but matches none of DailyCommiss1, DailyCommiss2 or DailyCommiss2New. The
        /// login project, user code, user name and logo always come from Bp, never from Data.
        /// </summary>
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            string result = "";
            // Data must hold at least one row or this indexer throws; only the first row is read,
            // and any further rows are ignored.
            System.Data.DataRow dataRow = Data.Rows[0];
            EasyUiTree easyUiTree = new EasyUiTree();
            // An optional column is copied into its instance field only when the column is
            // present. When it is absent, the field keeps whatever value it already held on this
            // instance.
            if (Data.Columns.Contains("EditBeginDate"))
            {
                strStartDate = dataRow["EditBeginDate"].ToString();
            }
            if (Data.Columns.Contains("EditEndDate"))
            {
                strEndDate = dataRow["EditEndDate"].ToString();
            }
            if (Data.Columns.Contains("UserCode"))
            {
                strUserCode = dataRow["UserCode"].ToString();
            }

            // An empty user code becomes "全部" (all). This covers both a column sent empty and a
            // column that is absent while the field is still empty.
            if (strUserCode == "")
            {
                strUserCode = "全部";
            }

            if (Data.Columns.Contains("ChargeMode"))
            {
                // Leading and trailing commas are trimmed, so ",现金,银行," becomes "现金,银行". A value
                // made only of commas trims to "" and then falls to "全部" below.
                strChargeMode = dataRow["ChargeMode"].ToString().Trim(',');
            }

            if (strChargeMode == "")
            {
                strChargeMode = "全部";
            }

            if (Data.Columns.Contains("CostIDs"))
            {
                strCostIDs = dataRow["CostIDs"].ToString();
            }
            if (Data.Columns.Contains("CustTypeID"))
            {
                iCustTypeID = AppGlobal.StrToLong(dataRow["CustTypeID"].ToString());
            }
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                iChargeTypeID = AppGlobal.StrToLong(dataRow["ChargeTypeID"].ToString());
            }
            // The project ID and the searcher code are taken from the login on Bp, so most filters
            // below are scoped to them whatever Data contains.
            iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            strSearchUserCode = Bp.LoginUserCode;
            // These three fields are reset to 0 before their checks, so a request without
            // BuildSNum, RegionSNum or RoomState does not reuse a number left by an earlier call.
            // The other optional fields have no such reset.
            iBuildSNum = 0;
            if (Data.Columns.Contains("BuildSNum"))
            {
                iBuildSNum = AppGlobal.StrToInt(dataRow["BuildSNum"].ToString());
            }

            iRegionSNum = 0;
            if (Data.Columns.Contains("RegionSNum"))
            {
                iRegionSNum = AppGlobal.StrToInt(dataRow["RegionSNum"].ToString());
            }
            iRoomState = 0;
            if (Data.Columns.Contains("RoomState"))
            {
                iRoomState = AppGlobal.StrToInt(dataRow["RoomState"].ToString());
            }

            if (Data.Columns.Contains("RangeType"))
            {
                strRangeType = dataRow["RangeType"].ToString();
            }
            if (Data.Columns.Contains("hiIsDetail"))
            {
                hiIsDetail = AppGlobal.StrToInt(dataRow["hiIsDetail"].ToString());
            }
            if (Data.Columns.Contains("IsSelCb1"))
            {
                IsSelCb1 = AppGlobal.StrToInt(dataRow["IsSelCb1"].ToString());
            }
            if (Data.Columns.Contains("ApplicationPath"))
            {
                ApplicationPath = dataRow["ApplicationPath"].ToString();
            }
            if (Data.Columns.Contains("hiDailyID"))
            {
                strDailyID = dataRow["hiDailyID"].ToString();
            }
            if (Data.Columns.Contains("CostID"))
            {
                strCostID = dataRow["CostID"].ToString();
            }

            if (Data.Columns.Contains("OPType"))
            {
                strOPType = dataRow["OPType"].ToString();
            }
            if (Data.Columns.Contains("IsDel"))
            {
                IsDel = AppGlobal.StrToInt(dataRow["IsDel"].ToString());
            }

            // ShowType lives only for this call. DailyCommiss1 compares it with "季度" (quarter) and
            // "年度" (year) to choose which view to page.
            string strSizeType = "";
            if (Data.Columns.Contains("ShowType"))
            {
                strSizeType = dataRow["ShowType"].ToString();
            }

            if (Data.Columns.Contains("BillTypeID"))
            {
                strBillType = dataRow["BillTypeID"].ToString();
            }
            // Unlike the other parameters, hiIsSQLData is read without a Contains check, so Data
            // must carry this column or the indexer throws. The value "-1" skips the Get... calls
            // in most branches, while DailyCorpCommiss runs its call only for "1".
            string hiIsSQLData = dataRow["hiIsSQLData"].ToString();
            string c_v1;
            DataTable dataTable;
            // totalCount stays 0 unless a branch reads TotalSize from the second table that
            // GetList returns.
            int totalCount=0;
            // Starts empty. DailyCommiss3 appends to it, and DailyCommissRece and DailySysCost
            // pass it, still empty, to GetReceSQL and GetSysCostSQL.
            string strSQLFilter = "";
            int num;
            int recordCount;
            DataSet dataSet;
            switch (OpType)
            {
                #region 打印日收款统计分类报表-小计
                // Builds the subtotal collection report. Header rows are those with DailyType
                // below 10, item rows those with DailyType 10 or 11, and the charge-mode list
                // comes from HSPR_FeesDailyCommissItem_Filter. The header table is the data source
                // handed to Print, and the item rows are written cell by cell starting at row
                // headerCount + 6.
                case "PrintDailyCommiss1":
                    {
                        //打印各个摘要
                        string strCommName = AppGlobal.GetCommName(iCommID, Bp.ContionString_Burst_Charge_Main);
                        // iCountWithWithZY holds the number of header rows and iCountWithOutZY the
                        // number of item rows; both feed the row arithmetic below.
                        int iCountWithWithZY = 0;
                        int iCountWithOutZY = 0;
                        string strRemarks = "";
                        // The remark starts with the project name in square brackets. The
                        // conditions below append only those filters that actually narrow the
                        // report.
                        strRemarks = strRemarks + "[" + strCommName + "]"; //项目名称
                        strSQLFilter = " and CommID = " + iCommID.ToString() + " ";
                        strSQLFilter = strSQLFilter +" and SearchUserCode = '" + Bp.LoginUserCode + "' ";
                        strSQLFilter += " and DailyType < 10 ";
                        DataTable tbHeader = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommissSec_Filter(strSQLFilter);
                        iCountWithWithZY = tbHeader.Rows.Count;
                        if (tbHeader.Rows.Count > 0)
                        {
                            DataRow reader = tbHeader.Rows[0];
                            // The date range and filter labels come from the first header row
                            // only. With no header row, the remark holds just the project name and
                            // the print time.
                            strRemarks = strRemarks + " 从 " + reader["StartDate"].ToString() + " 到 " + reader["EndDate"].ToString();
                            string strCustType = reader["CustTypeName"].ToString();
                            string strChargeType = reader["ChargeTypeName"].ToString();
                            // This overwrites the instance field strChargeMode that was read from
                            // the request, and the charge-mode loop below overwrites it again on
                            // each row.
                            strChargeMode = reader["ChargeMode"].ToString();
                            string strRegionName = reader["RegionName"].ToString();
                            string strBuildName = reader["BuildName"].ToString();
                            string tempUserName = reader["UserName"].ToString();
                            // Region, building, payee and charge mode are shown only when they are
                            // neither AppGlobal.KeyAll nor empty. Customer type and charge type
                            // are shown whenever they are non-empty.
                            if (strRegionName != AppGlobal.KeyAll && strRegionName != "")
                            {
                                strRemarks = strRemarks + " 组团区域:" + strRegionName; //组团区域
                            }
                            if (strBuildName != AppGlobal.KeyAll && strBuildName != "")
                            {
                                strRemarks = strRemarks + " 楼宇:" + strBuildName;
                            }
                            if (tempUserName != AppGlobal.KeyAll && tempUserName != "")
                            {
                                strRemarks = strRemarks + " 收款人:" + tempUserName;
                            }
                            if (strChargeMode != AppGlobal.KeyAll && strChargeMode != "")
                            {
                                strRemarks = strRemarks + " 收款方式:" + strChargeMode; //收款方式
                            }
                            if (strCustType != "")
                            {
                                strRemarks = strRemarks + " 客户类别:" + strCustType;
                            }
                            if (strChargeType != "")
                            {
                                strRemarks = strRemarks + " 收费类型:" + strChargeType;
                            }
                        }

                        // A run of spaces separates the filter text from the print time inside the
                        // same cell.
                        strRemarks += "                  ";
                        strRemarks = strRemarks + " 打印时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); //打印时间


                        // A fresh AppPrint is used per request. Cells and commands are set before
                        // Print is called, and PrintEtFileName and PrintFileName are read only
                        // after it returns.
                        AppPrint appPrint = new AppPrint();
                        appPrint.UserName = Bp.LoginUserName;
                        appPrint.UserCode = Bp.LoginUserCode;
                        appPrint.Rnd = AppGlobal.ReportRnd();
                        appPrint.ApplicationPath = ApplicationPath;
                        // In this layout the remark sits at row 2, column 2; PrintDailyCommiss2
                        // puts its remark at row 3 instead.
                        appPrint.SetCell(2, 2, strRemarks); //备注

                        int lastModeColumn = 0;
                        int modeSNum = 0;
                        c_v1 = " and CommID = " + iCommID.ToString() + " ";
                        c_v1 = c_v1 + " and SearchUserCode = '" + Bp.LoginUserCode + "' ";
                        // The mode list uses the project and user filter with no DailyType
                        // condition, so it does not depend on which rows are headers or items.
                        DataTable dt_ItemsHeader = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommissItem_Filter(c_v1);
                        foreach (DataRow r1 in dt_ItemsHeader.Rows)
                        {
                            modeSNum = AppGlobal.StrToInt(r1["SNum"].ToString());
                            // A mode with an empty name gets no column and does not move
                            // lastModeColumn. Named modes keep theirs even when an unnamed mode
                            // follows them.
                            strChargeMode = r1["ChargeMode"].ToString();
                            if (strChargeMode != "")
                            {
                                // The print column for a charge mode is its SNum plus 7, so SNum 1
                                // goes in column 8. lastModeColumn keeps the column of the last named
                                // mode in the order the rows arrive, and the hiding loop below starts
                                // after it.
                                lastModeColumn = modeSNum + 7;
                                appPrint.SetCell(4, lastModeColumn, strChargeMode); //收款方式
                                appPrint.SetCommand("SetColWidth " + lastModeColumn.ToString() + ",60"); // 设置列宽
                            }
                        }

                        // Sets to zero width every column from the one after the last charge-mode
                        // column up to column 28. If no mode has a name, lastModeColumn stays 0 and
                        // columns 1 to 28 are all set to width 0.
                        for (num = lastModeColumn + 1; num <= 28; num++)
                        {
                            appPrint.SetCommand("SetColWidth " + num.ToString() + ",0"); // 设置列宽
                        }

                        dt_ItemsHeader.Dispose();
                        string strSQL_Items = " and CommID = " + iCommID.ToString() + " ";
                        strSQL_Items = strSQL_Items + " and SearchUserCode = '" + Bp.LoginUserCode + "' ";
                        // Item rows are DailyType 10 and 11 inclusive, which does not overlap the
                        // header rows (DailyType below 10).
                        strSQL_Items = strSQL_Items + " and DailyType between 10 and 11 ";
                        DataTable dt_Items = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommissSec_Filter(strSQL_Items);
                        iCountWithOutZY = dt_Items.Rows.Count;
                        int printRow = 0; //应该的记录数
                        // This is the first row used for items. With 3 header rows the first item
                        // goes to row 9 and the next to row 10.
                        int iRowsCountBZ = iCountWithWithZY + 6; //之前多少行备注
                        int itemIndex = 0; //当前多少行

                        // Inserts blank rows at rows 8 through iCountWithOutZY + 5, which is
                        // iCountWithOutZY - 2 rows. For example, 5 items insert rows 8, 9 and 10.
                        // With 2 items or fewer the body never runs.
                        for (num = 8; num < iCountWithOutZY + 8 - 2; num++)
                        {
                            appPrint.SetCommand("InsertRow " + num.ToString()); // 在指定行插入空行
                        }


                        foreach (DataRow itemRow in dt_Items.Rows)
                        {
                            // itemIndex counts from 0, so item k lands on row k + iRowsCountBZ, in
                            // the order dt_Items returns the rows.
                            printRow = itemIndex + iRowsCountBZ;
                            string strCorpCostName = itemRow["CorpCostName"].ToString();
                            string strCostName = itemRow["CostName"].ToString();
                            string strTotalChargeAmount = itemRow["TotalChargeAmount"].ToString();
                            string strBillsSigns = itemRow["BillsSigns"].ToString();
                            string strBillNum = itemRow["BillNum"].ToString();
                            appPrint.SetCell(printRow, 2, strCorpCostName);
                            appPrint.SetCell(printRow, 3, strCostName);
                            appPrint.SetCell(printRow, 4, strTotalChargeAmount);
                            appPrint.SetCell(printRow, 5, strBillsSigns);
                            // Bill numbers go in column 29, one past the last column (28) that the
                            // width-hiding loop above can reach.
                            appPrint.SetCell(printRow, 29, strBillNum);
                            itemIndex++;
                        }

                        dt_Items.Dispose();

                        // Print receives the header table by ref together with the report caption.
                        // tbHeader is disposed only after Print returns.
                        appPrint.Print(ref tbHeader, AppGlobal.StrToInt(Bp.LoginCommID), "收款报表");
                        tbHeader.Dispose();
                        // The response is a one-row table holding the Et file name and the file
                        // name, serialized with a total of 1. The other print branches return the
                        // same shape.
                        DataTable fileTable = new DataTable();
                        fileTable.Columns.Add("EtFileName", typeof(string));
                        fileTable.Columns.Add("FileName", typeof(string));
                        DataRow fileRow = fileTable.NewRow();
                        fileRow["EtFileName"] = appPrint.PrintEtFileName;
                        fileRow["FileName"] = appPrint.PrintFileName;
                        fileTable.Rows.Add(fileRow);
                        result = JSONHelper.DataTableToEasyUiJson(1, fileTable);
                    }

                    break;
                #endregion 打印日收款统计分类报表-小计


                #region 打印日收款统计报表
                // 打印统计报表
                case "PrintDailyCommiss2":
                    {
                        // Prints the main daily report from HSPR_FeesDailyCommiss_Filter. With
                        // hiIsDetail 0, only rows with DailyType above 0 are included. Any other
                        // hiIsDetail value, including one left over from an earlier call when the
                        // column is absent, drops that condition.
                        string strCommName = AppGlobal.GetCommName(iCommID, Bp.ContionString_Burst_Charge_Main);
                        string strRemarks = "";
                        strRemarks = strRemarks + "[" + strCommName + "]"; //项目名称
                        strSQLFilter = " and CommID = " + iCommID.ToString() + " ";
                        strSQLFilter = strSQLFilter + " and SearchUserCode = '" + Bp.LoginUserCode + "' ";
                        if (hiIsDetail == 0)
                        {
                            strSQLFilter += " and DailyType > 0 ";
                        }
                        DataTable tbHeader = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommiss_Filter(strSQLFilter);


                        // The remark is built by the same rules as in PrintDailyCommiss1, taken
                        // from the first row of this table.
                        if (tbHeader.Rows.Count > 0)
                        {
                            DataRow reader = tbHeader.Rows[0];
                            strRemarks = strRemarks + " 从 " + reader["StartDate"].ToString() + " 到 " + reader["EndDate"].ToString();
                            string strCustType = reader["CustTypeName"].ToString();
                            string strChargeType = reader["ChargeTypeName"].ToString();
                            strChargeMode = reader["ChargeMode"].ToString();
                            string strRegionName = reader["RegionName"].ToString();
                            string strBuildName = reader["BuildName"].ToString();
                            string tempUserName = reader["UserName"].ToString();
                            if (strRegionName != AppGlobal.KeyAll && strRegionName != "")
                            {
                                strRemarks = strRemarks + " 组团区域:" + strRegionName; //组团区域
                            }
                            if (strBuildName != AppGlobal.KeyAll && strBuildName != "")
                            {
                                strRemarks = strRemarks + " 楼宇:" + strBuildName;
                            }

                            if (tempUserName != AppGlobal.KeyAll && tempUserName != "")
                            {
                                strRemarks = strRemarks + " 收款人:" + tempUserName;
                            }
                            if (strChargeMode != AppGlobal.KeyAll && strChargeMode != "")
                            {
                                strRemarks = strRemarks + " 收款方式:" + strChargeMode; //收款方式
                            }
                            if (strCustType != "")
                            {
                                strRemarks = strRemarks + " 客户类别:" + strCustType;
                            }
                            if (strChargeType != "")
                            {
                                strRemarks = strRemarks + " 收费类型:" + strChargeType;
                            }
                        }

                        strRemarks += "                  ";
                        strRemarks = strRemarks + " 打印时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); //打印时间

                        AppPrint appPrint = new AppPrint();
                        appPrint.UserName = Bp.LoginUserName;
                        appPrint.UserCode = Bp.LoginUserCode;
                        appPrint.Rnd = AppGlobal.ReportRnd();
                        appPrint.ApplicationPath = ApplicationPath;
                        appPrint.SetCell(3, 2, strRemarks); //备注
                        appPrint.SetCommand("NotScrollRows = 4 ", true);
                        appPrint.SetCommand("InsertCellImage 1,2,\"" + Bp.LoginImgLogo1 + "\",402", true);
                        string reportFileName;
                        reportFileName = appPrint.Print(ref tbHeader, AppGlobal.StrToInt(Bp.LoginCommID), "收款日报(费用项目)");
                        DataTable fileTable = new DataTable();
                        fileTable.Columns.Add("EtFileName", typeof(string));
                        fileTable.Columns.Add("FileName", typeof(string));
                        DataRow fileRow = fileTable.NewRow();
                        fileRow["EtFileName"] = appPrint.PrintEtFileName;
                        fileRow["FileName"] = appPrint.PrintFileName;
                        fileTable.Rows.Add(fileRow);
                        result = JSONHelper.DataTableToEasyUiJson(1, fileTable);
                    }

                    break;
                #endregion 打印日收款统计报表

                // Unless hiIsSQLData is "-1", GetDaliyCommissBills runs first. Then one page of
                // view_HSPR_FeesDailyCommiss_Bill_Filter is read, sorted by IID, using
                // Bp.LoginCommID as text rather than iCommID. The page and rows columns must be
                // present and numeric, or Convert.ToInt32 throws.
                case "DailyCommiss3":
                    if (hiIsSQLData != "-1") { GetDaliyCommissBills(); } //判断是用SQL,就台账收款

                    strSQLFilter = strSQLFilter + " and CommID = " + Bp.LoginCommID + " and SearchUserCode = '" + Bp.LoginUserCode + "' ";
                    c_v1 = "view_HSPR_FeesDailyCommiss_Bill_Filter";
                    dataSet = GetList(out num, out recordCount,strSQLFilter, Convert.ToInt32(dataRow["page"]), Convert.ToInt32(dataRow["rows"].ToString()), "IID", 0, c_v1, "IID");
                    result = JSONHelper.ToEasyUiGrid(dataSet);
                    break;
                case "DailyCommissDetail":
                    // The filter comes entirely from GetDailyCommissDetailSQL, and this branch
                    // makes no Get... call before the query.
                    strSQLFilter = GetDailyCommissDetailSQL();
                    c_v1 = "view_HSPR_FeesDailyCommissDetail_Filter";
                    dataSet = GetList(out num, out recordCount,strSQLFilter, Convert.ToInt32(dataRow["page"]), Convert.ToInt32(dataRow["rows"].ToString()), "IID", 0, c_v1, "IID");
                    result = JSONHelper.ToEasyUiGrid(dataSet);
                    break;
                case "DailyCommissRece":
                    // GetReceSQL receives the still-empty strSQLFilter. Paging sorts on BillsDate
                    // with sort flag 1, while most other grid branches here pass 0.
                    if (hiIsSQLData != "-1") { GetDaliyCommissRece(); } //判断是用SQL,就台账收款
                    strSQLFilter = GetReceSQL(strSQLFilter);
                    c_v1 = "view_HSPR_FeesDailyRece_Filter";
                    dataSet = GetList(out num, out recordCount,strSQLFilter, Convert.ToInt32(dataRow["page"]), Convert.ToInt32(dataRow["rows"].ToString()), "BillsDate", 1, c_v1, "DailyID");
                    result = JSONHelper.ToEasyUiGrid(dataSet);
                    break;
                #region TransferDaily 结转回来的
                // Transfer rows are scoped by OperatorCode rather than SearchUserCode. The page is
                // reshaped so that amount cells become HTML links calling ShowDetailDlg with a
                // kind, a subcode and the CostID. Kind 1 covers the before, current and after
                // period amounts (subcodes 01, 02 and 03), kind 2 prepaid, kind 3 offset and kind
                // 4 waiver.
                case "TransferDaily":
                    if (hiIsSQLData != "-1") { GetTransferDaily(); } //判断是用SQL,就台账收款
                    strSQLFilter = " and CommID = " + iCommID.ToString() + " and OperatorCode = '" + Bp.LoginUserCode + "' ";
                    c_v1 = "view_HSPR_FeesTransferDaily_Filter";
                    dataSet = GetList(out num, out recordCount,strSQLFilter, Convert.ToInt32(dataRow["page"]), Convert.ToInt32(dataRow["rows"].ToString()), "DailyID", 0, c_v1, "DailyID");
                    // GetList returns the page rows in Tables[0] and a TotalSize row in Tables[1].
                    // That total, not the page length, goes into the JSON so the grid can page.
                    totalCount = AppGlobal.StrToInt(dataSet.Tables[1].Rows[0]["TotalSize"].ToString());
                    // The year and the month come from the end date. For example, 2023-12-01
                    // to 2024-01-31 gives the header "2024年1月".
                    // Convert.ToDateTime throws if the end date is empty or unparsable.
                    string periodYear = Convert.ToDateTime(strEndDate).Year.ToString();
                    string periodMonth = Convert.ToDateTime(strEndDate).Month.ToString();
                    dataTable = new DataTable();
                    dataTable.Columns.Add("费用期间", typeof(string));
                    dataTable.Columns.Add("费用序号", typeof(string));
                    dataTable.Columns.Add("费用名称", typeof(string));
                    dataTable.Columns.Add("StartDate", typeof(string));
                    dataTable.Columns.Add("EndDate", typeof(string));
                    dataTable.Columns.Add("前期", typeof(string));
                    // The column name is computed from the end date, and each row below must write
                    // to that same computed name.
                    dataTable.Columns.Add(periodYear + "年" + periodMonth + "月", typeof(string));
                    dataTable.Columns.Add("后期", typeof(string));
                    dataTable.Columns.Add("合同违约金", typeof(string));
                    dataTable.Columns.Add("小计", typeof(string));
                    dataTable.Columns.Add("预存", typeof(string));
                    dataTable.Columns.Add("实收退款", typeof(string));
                    dataTable.Columns.Add("预收退款", typeof(string));
                    dataTable.Columns.Add("预存退款", typeof(string));
                    dataTable.Columns.Add("合计", typeof(string));
                    dataTable.Columns.Add("预交冲抵", typeof(string));
                    dataTable.Columns.Add("减免冲销", typeof(string));
                    dataTable.Columns.Add("CostID", typeof(string));
                    foreach (DataRow sourceRow in dataSet.Tables[0].Rows)
                    {
                        DataRow gridRow = dataTable.NewRow();
                        // The period text joins StateDate and EndDate with a hyphen. StateDate is
                        // also copied alone into the StartDate column.
                        gridRow["费用期间"] = sourceRow["StateDate"].ToString() + "-" + sourceRow["EndDate"].ToString();
                        gridRow["费用序号"] = sourceRow["CostSNum"].ToString();
                        gridRow["费用名称"] = sourceRow["CostName"].ToString();
                        gridRow["CostID"] = sourceRow["CostID"].ToString();
                        gridRow["StartDate"] = sourceRow["StateDate"].ToString();
                        gridRow["EndDate"] = sourceRow["EndDate"].ToString();
                        gridRow["前期"] = "<a href='#' onclick='ShowDetailDlg(1,01," + sourceRow["CostID"].ToString() + ");'>" + sourceRow["BefAmount"].ToString() + "</a>";
                        gridRow[periodYear + "年" + periodMonth + "月"] = "<a href='#' onclick='ShowDetailDlg(1,02," + sourceRow["CostID"].ToString() + ");'>" + sourceRow["NowAmount"].ToString() + "</a>";
                        gridRow["后期"] = "<a href='#' onclick='ShowDetailDlg(1,03," + sourceRow["CostID"].ToString() + ");'>" + sourceRow["AftAmount"].ToString() + "</a>";
                        gridRow["合同违约金"] = sourceRow["LateFeeAmount"].ToString();
                        gridRow["小计"] = sourceRow["PaidAmount"].ToString();
                        gridRow["预存"] = "<a href='#' onclick='ShowDetailDlg(2,00," + sourceRow["CostID"].ToString() + ");'>" + sourceRow["PrecAmount"].ToString() + "</a>";
                        gridRow["实收退款"] = sourceRow["RefundAmount"].ToString();
                        gridRow["预收退款"] = sourceRow["PreRefundAmount1"].ToString();
                        gridRow["预存退款"] = sourceRow["PreRefundAmount2"].ToString();
                        gridRow["合计"] = sourceRow["SumAmount"].ToString();
                        gridRow["预交冲抵"] = "<a href='#' onclick='ShowDetailDlg(3,00," + sourceRow["CostID"].ToString() + ");'>" + sourceRow["OffsetAmount"].ToString() + "</a>";
                        gridRow["减免冲销"] = "<a href='#' onclick='ShowDetailDlg(4,00," + sourceRow["CostID"].ToString() + ");'>" + sourceRow["WaivAmount"].ToString() + "</a>";
                        dataTable.Rows.Add(gridRow);
                    }

                    // Serialized with the grand total from TotalSize, so the client sees all pages
                    // even though only this page's rows are sent.
                    result = JSONHelper.DataTableToEasyUiJson(totalCount, dataTable);
                    break;
                // Here a CostID of "100" or "0" means no cost filter. The three other detail
                // branches use "100" or "" for that instead.
                case "TransferDailyPaidDetail":
                    strSQLFilter = " and CommID = " + iCommID.ToString() + " and OperatorCode = '" + Bp.LoginUserCode + "' ";
                    if (strCostID != "100" && strCostID != "0")
                    {
                        strSQLFilter = strSQLFilter + " and CostID = " + AppGlobal.StrToLong(strCostID).ToString() + " ";
                    }

                    // OPType 1 keeps paid rows due in a month before the end date's month,
                    // comparing year*100+month. An end date of 2024-03-15 gives 202403, so a fee
                    // due in 2024-02 (202402) qualifies. OPType 2 keeps months at or after it,
                    // OPType 3 takes PaidFlag 2, and any other value adds no condition.
                    if (strOPType == "1")
                    {
                        // Single quotes in the end date are doubled so the date stays inside one
                        // SQL string literal.
                        strSQLFilter = strSQLFilter + " and PaidFlag = 1 and year(FeesDueDate)*100+month(FeesDueDate)<year('" + strEndDate.Replace("'", "''") + "')*100+month('" + strEndDate.Replace("'", "''") + "') ";
                    }

                    if (strOPType == "2")
                    {
                        strSQLFilter = strSQLFilter + " and PaidFlag = 1 and year(FeesDueDate)*100+month(FeesDueDate)>=year('" + strEndDate.Replace("'", "''") + "')*100+month('" + strEndDate.Replace("'", "''") + "') ";
                    }

                    if (strOPType == "3")
                    {
                        strSQLFilter += " and PaidFlag = 2 ";
                    }

                    // The finished filter is also stored on Bp.LoginExcelSQL, so it matches the
                    // one used for this grid page. Each detail branch below does the same.
                    Bp.LoginExcelSQL = strSQLFilter;
                    c_v1 = "view_HSPR_FeesTransferDailyPaidDetail_Filter";
                    dataSet = GetList(out num, out recordCount,strSQLFilter, Convert.ToInt32(dataRow["page"]), Convert.ToInt32(dataRow["rows"].ToString()), "RoomSign,CostSNum,RecdID", 0, c_v1, "StatID");
                    result = JSONHelper.ToEasyUiGrid(dataSet);
                    break;
                // Prepaid detail reads PaidFlag 3 rows from the same view as paid detail, sorted
                // by room and then RecdID.
                case "TransferDailyPrecDetail":
                    strSQLFilter = " and CommID = " + iCommID.ToString() + " and OperatorCode = '" + Bp.LoginUserCode + "' and PaidFlag = 3 ";
                    if (strCostID != "100" && strCostID != "")
                    {
                        strSQLFilter = strSQLFilter + " And CostID =  " + AppGlobal.StrToLong(strCostID).ToString() + " ";
                    }

                    Bp.LoginExcelSQL = strSQLFilter;
                    c_v1 = "view_HSPR_FeesTransferDailyPaidDetail_Filter";
                    dataSet = GetList(out num, out recordCount,strSQLFilter, Convert.ToInt32(dataRow["page"]), Convert.ToInt32(dataRow["rows"].ToString()), "RoomSign,RecdID", 0, c_v1, "StatID");
                    result = JSONHelper.ToEasyUiGrid(dataSet);
                    break;
                // Offset detail (OffsetFlag 1) and waiver detail below (OffsetFlag 2) read the
                // same offset view and differ only in that flag.
                case "TransferOffsetDetail":
                    strSQLFilter = " and CommID = " + iCommID.ToString() + " and OperatorCode = '" + Bp.LoginUserCode + "' and OffsetFlag = 1 ";
                    if (strCostID != "100" && strCostID != "")
                    {
                        strSQLFilter = strSQLFilter + " And CostID =  " + AppGlobal.StrToLong(strCostID).ToString() + " ";
                    }

                    Bp.LoginExcelSQL = strSQLFilter;
                    c_v1 = "view_HSPR_FeesTransferDailyOffsetDetail_Filter";
                    dataSet = GetList(out num, out recordCount,strSQLFilter, Convert.ToInt32(dataRow["page"]), Convert.ToInt32(dataRow["rows"].ToString()), "StatID", 0, c_v1, "StatID");
                    result = JSONHelper.ToEasyUiGrid(dataSet);
                    break;
                case "TransferDailyWaivDetail":
                    strSQLFilter = " and CommID = " + iCommID.ToString() + " and OperatorCode = '" + Bp.LoginUserCode + "' and OffsetFlag = 2 ";
                    if (strCostID != "100" && strCostID != "")
                    {
                        strSQLFilter = strSQLFilter + " And CostID =  " + AppGlobal.StrToLong(strCostID).ToString() + " ";
                    }

                    Bp.LoginExcelSQL = strSQLFilter;
                    c_v1 = "view_HSPR_FeesTransferDailyOffsetDetail_Filter";
                    dataSet = GetList(out num, out recordCount,strSQLFilter, Convert.ToInt32(dataRow["page"]), Convert.ToInt32(dataRow["rows"].ToString()), "StatID", 0, c_v1, "StatID");
                    result = JSONHelper.ToEasyUiGrid(dataSet);
                    break;
                #endregion

                #region 打印TransferDailyPrint
                // 打印TransferDaily数据
                case "TransferDailyPrint":
                    {
                        // The locals strStartDate and strEndDate hide the instance fields of the
                        // same name inside this block, so EditBeginDate and EditEndDate from the
                        // request are not used here. The dates come from the first transfer row,
                        // or stay empty when there is none.
                        string transferFilter = "";
                        transferFilter = transferFilter + "  and CommID = " + iCommID.ToString() + " ";
                        transferFilter = transferFilter + " and OperatorCode = '" + Bp.LoginUserCode.ToString() + "' ";
                        string strStartDate = "";
                        string strEndDate = "";
                        DBComTables.Charges.TbHSPRFeesTransferDaily modelDaily = new DBComTables.Charges.TbHSPRFeesTransferDaily();
                        modelDaily.SQLEx = transferFilter;
                        DataTable tbHeader = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesTransferDaily_Base_Filter(ref modelDaily);
                        if (tbHeader.Rows.Count > 0)
                        {
                            strStartDate = tbHeader.Rows[0]["StateDate"].ToString();
                            strEndDate = tbHeader.Rows[0]["EndDate"].ToString();
                        }
                        // Year and month for the headers come from the end date through
                        // AppGlobal.StrToDate. An end date of 2024-01-31 puts "1前期" at row 4,
                        // column 4 and "2024年1月" at row 4, column 5.
                        string endYear = AppGlobal.StrToDate(strEndDate).Year.ToString();
                        string endMonth = AppGlobal.StrToDate(strEndDate).Month.ToString();
                        AppPrint appPrint = new AppPrint();
                        appPrint.UserName = Bp.LoginUserName;
                        appPrint.UserCode = Bp.LoginUserCode;
                        appPrint.SetCell(2, 2, "收款日期:" + strStartDate + "——" + strEndDate);
                        appPrint.SetCell(4, 4, endMonth.ToString() + "前期");
                        appPrint.SetCell(4, 5, endYear.ToString() + "年" + endMonth.ToString() + "月");
                        appPrint.ApplicationPath = ApplicationPath;
                        appPrint.Print(ref tbHeader, AppGlobal.StrToInt(Bp.LoginCommID), "收款日报(财务结转)");
                        tbHeader.Dispose();
                        DataTable fileTable = new DataTable();
                        fileTable.Columns.Add("EtFileName", typeof(string));
                        fileTable.Columns.Add("FileName", typeof(string));
                        DataRow fileRow = fileTable.NewRow();
                        fileRow["EtFileName"] = appPrint.PrintEtFileName;
                        fileRow["FileName"] = appPrint.PrintFileName;
                        fileTable.Rows.Add(fileRow);
                        result = JSONHelper.DataTableToEasyUiJson(1, fileTable);
                    }

                    break;
                #endregion

                // Here the Get... call runs only when hiIsSQLData is exactly "1", not whenever it
                // differs from "-1". Rows are scoped by UserCode rather than SearchUserCode.
                case "DailyCorpCommiss":
                    if (hiIsSQLData == "1") { GetDailyCorpCommiss(); } //判断是用SQL,就台账收款
                    strSQLFilter = "  and CommID = " + iCommID.ToString() + " and UserCode = '" + Bp.LoginUserCode + "' ";
                    // On first load the filter is replaced by " and  1<0", which no row meets. The
                    // grid therefore returns an empty page, and the project and user conditions
                    // are dropped with it.
                    if (Data.Columns.Contains("IsFirstLoad") && dataRow["IsFirstLoad"].ToString() == "1")
                    {
                        strSQLFilter = " and  1<0";
                    }
                    c_v1 = "view_HSPR_FeesDailyCorpCommiss_Filter";
                    dataSet = GetList(out num, out recordCount,strSQLFilter, Convert.ToInt32(dataRow["page"]), Convert.ToInt32(dataRow["rows"].ToString()), "DailySNum", 0, c_v1, "DailyID");
                    result = JSONHelper.ToEasyUiGrid(dataSet);
                    break;
                // Prints the payment daily report from HSPR_FeesDailyCorpCommiss_Base_Filter. The
                // remark takes the date range, the generation time and the operator from the first
                // row, and stays empty when there are no rows.
                case "DailyCorpCommissPrint":
                    {
                        string remarks = "";
                        strSQLFilter = " and CommID = " + iCommID.ToString() + " ";
                        strSQLFilter = strSQLFilter + " and UserCode = '" + Bp.LoginUserCode + "' ";
                        TbHSPRFeesDailyCorpCommiss model = new TbHSPRFeesDailyCorpCommiss();
                        model.SQLEx = strSQLFilter;
                        dataTable = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCorpCommiss_Base_Filter(ref model);
                        if (dataTable.Rows.Count > 0)
                        {
                            DataRow r = dataTable.Rows[0];
                            remarks = "从 " + r["StartDate"].ToString() + " 到 " + r["EndDate"].ToString();
                            remarks += "                  ";
                            remarks = remarks + " 生成时间：" + r["DailyDate"].ToString();
                            remarks = remarks + " 操作人：" + r["UserName"].ToString();
                        }

                        DataView sourceDT = new DataView(dataTable);
                        sourceDT.RowFilter = " (DailyType = 0) "; //剔除清单
                        int rowCount = dataTable.Rows.Count; //总共计算数据条数
                        int mergeRowCount = sourceDT.Count + 3; //合并单元格的行数
                        AppPrint appPrint = new AppPrint();
                        appPrint.UserName = Bp.LoginUserName;
                        appPrint.UserCode = Bp.LoginUserCode;
                        appPrint.Rnd = AppGlobal.ReportRnd();
                        appPrint.ApplicationPath = ApplicationPath;
                        appPrint.SetCell(3, 2, "项目：" + AppGlobal.GetCommName(iCommID, Bp.ContionString_Burst_Charge_Main));
                        appPrint.SetCell(3, 7, remarks); //备注
                        appPrint.SetCell(6, 2, "备注：1、收入合计=实收+预交冲抵，其中预交冲抵=预存冲抵+预收冲抵；2、收款合计=本期实收-本期退款+本期预交收款-本期预交退款+本期零头结转；3、前期预交余额、本期预交收款、本期预交退款、期末预交余额均包含单项预存和预收后期费用；4、如果存在综合预存，那么可能会用综合预存去冲抵某一费项，所以某一费项的前期预交余额+本期预交收款-本期预交退款-本期预交冲抵，不一定等于期末预交余额，此时只能通过合计进行检核。", true);
                        long costId = 0L;
                        // Data rows are counted from row 6. Each row whose CostID converts to 0
                        // gets columns 2 and 3 of its own row merged: if the third row has CostID
                        // 0, the command is "MergeCells 8,2,8,3".
                        int printRow = 6; //绑定从哪行开始
                        foreach (DataRow r2 in dataTable.Rows)
                        {
                            costId = AppGlobal.StrToLong(r2["CostID"].ToString());
                            if (costId == 0)
                            {
                                appPrint.SetCommand("MergeCells " + printRow.ToString() + ",2," + printRow.ToString() + ",3", true);
                            }

                            printRow++;
                        }

                        // Rows rowCount+7 through rowCount+10 get height 0. With 10 data rows,
                        // those are rows 17 to 20.
                        appPrint.SetRowHeight(rowCount + 7, 0); //隐藏统计行
                        appPrint.SetRowHeight(rowCount + 8, 0); //隐藏统计行
                        appPrint.SetRowHeight(rowCount + 9, 0); //隐藏统计行
                        appPrint.SetRowHeight(rowCount + 10, 0); //隐藏统计行
                        appPrint.SetCommand("SetColWidth 7,0"); // 设置列宽
                        appPrint.SetCommand("NotScrollRows = 5 ", true);
                        appPrint.SetCommand("PrintPageNo = true ", true);
                        appPrint.SetCommand("InsertCellImage 1,2,\"" + Bp.LoginImgLogo1 + "\",402", true);
                        appPrint.Print(ref dataTable, AppGlobal.StrToInt(Bp.LoginCommID), "缴款日报");
                        DataTable fileTable = new DataTable();
                        fileTable.Columns.Add("EtFileName", typeof(string));
                        fileTable.Columns.Add("FileName", typeof(string));
                        DataRow fileRow = fileTable.NewRow();
                        fileRow["EtFileName"] = appPrint.PrintEtFileName;
                        fileRow["FileName"] = appPrint.PrintFileName;
                        fileTable.Rows.Add(fileRow);
                        result = JSONHelper.DataTableToEasyUiJson(1, fileTable);
                    }

                    break;
                // Unlike the grid branches, this one is not paged. HSPR_FeesDailySysCost_Filter
                // gets the filter from GetSysCostSQL plus the login user code, and the whole table
                // goes to the one-argument DataTableToEasyUiJson.
                case "DailySysCost":
                    if (hiIsSQLData != "-1") { GetDaliySysCost(); } //判断是用SQL,就台账收款
                    strSQLFilter = GetSysCostSQL(strSQLFilter);
                    DataTable t = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailySysCost_Filter(strSQLFilter, Bp.LoginUserCode);
                    result = JSONHelper.DataTableToEasyUiJson(t);
                    break;
                // Any OpType not matched above lands here. Unless hiIsSQLData is "-1", both
                // GetDaliyCommiss and GetDaliyCommissBills run before the inner switch. They run
                // even for an OpType the inner switch does not handle, in which case result stays
                // empty.
                default:
                    {
                        if (hiIsSQLData != "-1") { GetDaliyCommiss(); GetDaliyCommissBills(); } //判断是用SQL,就台账收款
                        switch (OpType)
                        {
                            #region DailyCommiss1 收款日报
                            // The base view is always queried first. For ShowType "季度" or "年度", a
                            // second query replaces dataSet with the quarter or year view, sorted
                            // by CorpCostName with flag 1. The total and every grid row come from
                            // whichever dataSet remains, so each of the three views must supply
                            // the columns read below.
                            case "DailyCommiss1":
                                {
                                    strSQLFilter = "  and CommID = " + iCommID.ToString() + " ";
                                    strSQLFilter = strSQLFilter + " and SearchUserCode = '" + Bp.LoginUserCode + "' ";
                                    c_v1 = "view_HSPR_FeesDailyCommiss_Filter";
                                    
                                    string strType = "";
                                    c_v1 = "view_HSPR_FeesDailyCommiss_Filter";
                                    dataSet = GetList(out num, out recordCount,strSQLFilter, Convert.ToInt32(dataRow["page"]), Convert.ToInt32(dataRow["rows"].ToString()), "DailyOrder", 0, c_v1, "DailyID");

                                    if (strSizeType == "季度")
                                    {
                                        c_v1 = "view_HSPR_FeesDailyCommiss_Quarter_Filter";
                                        dataSet = GetList(out num, out recordCount,strSQLFilter, Convert.ToInt32(dataRow["page"]), Convert.ToInt32(dataRow["rows"].ToString()), "CorpCostName", 1, c_v1, "CorpCostName");
                                    }

                                    if (strSizeType == "年度")
                                    {
                                        c_v1 = "view_HSPR_FeesDailyCommiss_Year_Filter";
                                        dataSet = GetList(out num, out recordCount,strSQLFilter, Convert.ToInt32(dataRow["page"]), Convert.ToInt32(dataRow["rows"].ToString()), "CorpCostName", 1, c_v1, "CorpCostName");
                                    }
                                    DataTable gridTable = new DataTable();
                                    gridTable.Columns.Add("费用大项", typeof(string));
                                    gridTable.Columns.Add("费用名称", typeof(string));
                                    gridTable.Columns.Add("费用期间", typeof(string));
                                    gridTable.Columns.Add("金额", typeof(string));
                                    gridTable.Columns.Add("收款人", typeof(string));
                                    gridTable.Columns.Add("收款方式", typeof(string));
                                    gridTable.Columns.Add("DailyID", typeof(string));
                                    gridTable.Columns.Add("IsSelCb1", typeof(string));
                                    gridTable.Columns.Add("Bz", typeof(string));
                                    gridTable.Columns.Add("DailyType", typeof(string));
                                    totalCount = AppGlobal.StrToInt(dataSet.Tables[1].Rows[0]["TotalSize"].ToString());
                                    strType = "";
                                    // The description is built once from the first row and copied
                                    // into every row's Bz column. It follows the same KeyAll and
                                    // empty rules as the print remarks, and also adds StateName
                                    // when it is non-empty.
                                    if (dataSet.Tables[0].Rows.Count > 0)
                                    {
                                        DataRow r = dataSet.Tables[0].Rows[0];
                                        strType = "时间从 " + r["StartDate"].ToString() + " 到 " + r["EndDate"].ToString();
                                        string strCustType = r["CustTypeName"].ToString();
                                        string strChargeType = r["ChargeTypeName"].ToString();
                                        string tempChargeMode = r["ChargeMode"].ToString();
                                        string strRegionName = r["RegionName"].ToString();
                                        string strBuildName = r["BuildName"].ToString();
                                        string tempUserName = r["UserName"].ToString();
                                        string strStateName = r["StateName"].ToString();
                                        if (strRegionName != AppGlobal.KeyAll && strRegionName != "")
                                        {
                                            strType = strType + " 组团区域:" + strRegionName; //组团区域
                                        }
                                        if (strBuildName != AppGlobal.KeyAll && strBuildName != "")
                                        {
                                            strType = strType + " 楼宇:" + strBuildName;
                                        }
                                        if (tempUserName != AppGlobal.KeyAll && tempUserName != "")
                                        {
                                            strType = strType + " 收款人:" + tempUserName;
                                        }
                                        if (tempChargeMode != AppGlobal.KeyAll && tempChargeMode != "")
                                        {
                                            strType = strType + " 收款方式:" + tempChargeMode; //收款方式
                                        }
                                        if (strCustType != "")
                                        {
                                            strType = strType + " 客户类别:" + strCustType;
                                        }
                                        if (strChargeType != "")
                                        {
                                            strType = strType + " 收费类型:" + strChargeType;
                                        }
                                        if (strStateName != "")
                                        {
                                            strType = strType + " 交房状态:" + strStateName;
                                        }
                                    }

                                    foreach (DataRow r in dataSet.Tables[0].Rows)
                                    {
                                        DataRow r2 = gridTable.NewRow();
                                        r2["费用大项"] = r["CorpCostName"].ToString();
                                        r2["费用名称"] = r["CostName"].ToString();
                                        r2["费用期间"] = r["Period"].ToString();
                                        r2["金额"] = r["ChargeAmount"].ToString();
                                        r2["收款人"] = r["UserName"].ToString();
                                        r2["收款方式"] = r["ChargeMode"].ToString();
                                        r2["DailyID"] = r["DailyID"].ToString();
                                        // IsSelCb1 repeats the request's value on every row, so
                                        // the client gets it alongside each record.
                                        r2["IsSelCb1"] = IsSelCb1.ToString();
                                        r2["Bz"] = strType.ToString();
                                        r2["DailyType"] = r["DailyType"].ToString();
                                        gridTable.Rows.Add(r2);
                                    }

                                    result = JSONHelper.DataTableToEasyUiJson(totalCount, gridTable);
                                    break;
                                }
                            #endregion DailyCommiss1 收款日报


                            #region DailyCommiss2 财务主收
                            // The BillTypeID condition goes only into strSQLFilterInit, which
                            // drives the page query. The charge-mode list from
                            // HSPR_FeesDailyCommissItem_Filter is read with the plain project and
                            // user filter.
                            case "DailyCommiss2":
                                {
                                    strSQLFilter = "  and CommID = " + iCommID.ToString() + " ";
                                    strSQLFilter = strSQLFilter + " and SearchUserCode = '" + Bp.LoginUserCode + "' ";
                                    string strSQLFilterInit = strSQLFilter;
                                    if (strBillType != "")
                                    {
                                        strSQLFilterInit = strSQLFilterInit + " and  BillTypeID=" + AppGlobal.StrToLong(strBillType).ToString() + "";
                                    }
                                    c_v1 = "view_HSPR_FeesDailyCommissSec_Filter";
                                    dataSet = GetList(out num, out recordCount,strSQLFilterInit, Convert.ToInt32(dataRow["page"]), Convert.ToInt32(dataRow["rows"].ToString()), "DailyOrder", 0, c_v1, "DailyID");
                                    totalCount = AppGlobal.StrToInt(dataSet.Tables[1].Rows[0]["TotalSize"].ToString());
                                    dataTable = new DataTable();
                                    dataTable.Columns.Add("费用大项", typeof(string));
                                    dataTable.Columns.Add("费用名称", typeof(string));
                                    dataTable.Columns.Add("税率", typeof(string));
                                    dataTable.Columns.Add("小计_含税金额", typeof(string));
                                    dataTable.Columns.Add("小计_税费", typeof(string));
                                    dataTable.Columns.Add("小计_不含税金额", typeof(string));
                                    dataTable.Columns.Add("实收_含税金额", typeof(string));
                                    dataTable.Columns.Add("实收_税费", typeof(string));
                                    dataTable.Columns.Add("实收_不含税金额", typeof(string));
                                    dataTable.Columns.Add("预交_含税金额", typeof(string));
                                    dataTable.Columns.Add("预交_税费", typeof(string));
                                    dataTable.Columns.Add("预交_不含税金额", typeof(string));
                                    dataTable.Columns.Add("合同违约金_含税金额", typeof(string));
                                    dataTable.Columns.Add("合同违约金_税费", typeof(string));
                                    dataTable.Columns.Add("合同违约金_不含税金额", typeof(string));
                                    DataTable modeTable = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommissItem_Filter(strSQLFilter);
                                    foreach (DataRow modeRow in modeTable.Rows)
                                    {
                                        string modeSNum = modeRow["SNum"].ToString();
                                        // Each charge mode becomes a column named after the mode,
                                        // with "|" and "," replaced by their full-width forms. The
                                        // row loop repeats the same replacement so the names
                                        // match. Two modes that are equal after replacement, or a
                                        // mode named like a fixed column such as 收款人, make
                                        // Columns.Add throw DuplicateNameException.
                                        string modeColumn = modeRow["ChargeMode"].ToString().Replace("|", "｜").Replace(",", "，");
                                        dataTable.Columns.Add(modeColumn, typeof(string));
                                    }
                                    dataTable.Columns.Add("多种收款方式", typeof(string));
                                    dataTable.Columns.Add("收款人", typeof(string));
                                    dataTable.Columns.Add("起止号段", typeof(string));
                                    dataTable.Columns.Add("Bz", typeof(string));

                                    foreach (DataRow sourceRow in dataSet.Tables[0].Rows)
                                    {
                                        DataRow gridRow = dataTable.NewRow();
                                        gridRow["费用大项"] = sourceRow["CorpCostName"].ToString();
                                        gridRow["费用名称"] = sourceRow["CostName"].ToString();
                                        gridRow["税率"] = sourceRow["TaxRate"].ToString();
                                        gridRow["小计_含税金额"] = sourceRow["TotalChargeAmount"].ToString();
                                        gridRow["小计_税费"] = sourceRow["TotalChargeAmountTax"].ToString();
                                        gridRow["小计_不含税金额"] = sourceRow["TotalChargeAmountTaxAmount"].ToString();
                                        gridRow["实收_含税金额"] = sourceRow["PaidAmount"].ToString();
                                        gridRow["实收_税费"] = sourceRow["PaidAmountTax"].ToString();
                                        gridRow["实收_不含税金额"] = sourceRow["PaidAmountTaxAmount"].ToString();
                                        gridRow["预交_含税金额"] = sourceRow["PrecAmount"].ToString();
                                        gridRow["预交_税费"] = sourceRow["PrecAmountTax"].ToString();
                                        gridRow["预交_不含税金额"] = sourceRow["PrecAmountTaxAmount"].ToString();
                                        gridRow["合同违约金_含税金额"] = sourceRow["LateFeeAmount"].ToString();
                                        gridRow["合同违约金_税费"] = sourceRow["LateFeeAmountTax"].ToString();
                                        gridRow["合同违约金_不含税金额"] = sourceRow["LateFeeAmountTaxAmount"].ToString();
                                        foreach (DataRow modeRow in modeTable.Rows)
                                        {
                                            string modeSNum = modeRow["SNum"].ToString();
                                            string modeColumn = modeRow["ChargeMode"].ToString().Replace("|", "｜").Replace(",", "，");
                                            // Each mode's value comes from the source column
                                            // "Item" + SNum, so a mode with SNum 3 reads Item3.
                                            // The view must expose an Item column for every SNum
                                            // in the mode list, or the indexer throws.
                                            gridRow[modeColumn] = sourceRow["Item" + modeSNum].ToString();
                                        }

                                        // Item0 fills the 多种收款方式 (multiple charge modes) column.
                                        // It sits outside the per-mode loop because Item0 is read
                                        // directly rather than through a mode's SNum.
                                        gridRow["多种收款方式"] = sourceRow["Item0"].ToString();
                                        gridRow["收款人"] = sourceRow["UserName"].ToString();
                                        gridRow["起止号段"] = sourceRow["BillsSigns"].ToString();
                                        // Bz carries each row's own date range, unlike
                                        // DailyCommiss1, which copies one description into all
                                        // rows.
                                        gridRow["Bz"] = sourceRow["StartDate"].ToString() + "到" + sourceRow["EndDate"].ToString();
                                        dataTable.Rows.Add(gridRow);
                                    }

                                    result = JSONHelper.DataTableToEasyUiJson(totalCount, dataTable);
                                    break;
                                }

                            #endregion DailyCommiss2 财务主收

                            #region DailyCommiss2New 财务主收(小计)

                            // Uses the same view and paging as DailyCommiss2 but without the
                            // BillTypeID condition, so strSQLFilterInit equals strSQLFilter. Paid
                            // amounts are split into PaidAmount1, PaidAmount2 and PaidAmount3
                            // under earlier-year, this-year and later-year headers, and DailyType
                            // is passed through for the client.
                            case "DailyCommiss2New":
                                {
                                    strSQLFilter = "  and CommID = " + iCommID.ToString() + " ";
                                    strSQLFilter = strSQLFilter + " and SearchUserCode = '" + Bp.LoginUserCode + "' ";
                                    string strSQLFilterInit = strSQLFilter;
                                    c_v1 = "view_HSPR_FeesDailyCommissSec_Filter";
                                    dataSet = GetList(out num, out recordCount,strSQLFilterInit, Convert.ToInt32(dataRow["page"]), Convert.ToInt32(dataRow["rows"].ToString()), "DailyOrder", 0, c_v1, "DailyID");
                                    totalCount = AppGlobal.StrToInt(dataSet.Tables[1].Rows[0]["TotalSize"].ToString());
                                    dataTable = new DataTable();
                                    dataTable.Columns.Add("费用大项", typeof(string));
                                    dataTable.Columns.Add("费用名称", typeof(string));

                                    dataTable.Columns.Add("合计", typeof(string));
                                    dataTable.Columns.Add("实收小计", typeof(string));
                                    dataTable.Columns.Add("实收往年", typeof(string));
                                    dataTable.Columns.Add("实收本年", typeof(string));
                                    dataTable.Columns.Add("实收后年", typeof(string));
                                    dataTable.Columns.Add("预存收款", typeof(string));
                                    dataTable.Columns.Add("合同违约金", typeof(string));


                                    DataTable modeTable = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailyCommissItem_Filter(strSQLFilter);
                                    foreach (DataRow modeRow in modeTable.Rows)
                                    {
                                        string modeSNum = modeRow["SNum"].ToString();
                                        string modeColumn = modeRow["ChargeMode"].ToString().Replace("|", "｜").Replace(",", "，");
                                        dataTable.Columns.Add(modeColumn, typeof(string));
                                    }
                                    dataTable.Columns.Add("多种收款方式", typeof(string));
                                    dataTable.Columns.Add("收款人", typeof(string));
                                    dataTable.Columns.Add("起止号段", typeof(string));
                                    dataTable.Columns.Add("Bz", typeof(string));
                                    dataTable.Columns.Add("DailyType", typeof(string));

                                    foreach (DataRow sourceRow in dataSet.Tables[0].Rows)
                                    {
                                        DataRow gridRow = dataTable.NewRow();
                                        gridRow["费用大项"] = sourceRow["CorpCostName"].ToString();
                                        gridRow["费用名称"] = sourceRow["CostName"].ToString();

                                        gridRow["合计"] = sourceRow["TotalAll"].ToString();
                                        gridRow["实收小计"] = sourceRow["TotalPaidAmount"].ToString();
                                        gridRow["实收往年"] = sourceRow["PaidAmount1"].ToString();
                                        gridRow["实收本年"] = sourceRow["PaidAmount2"].ToString();
                                        gridRow["实收后年"] = sourceRow["PaidAmount3"].ToString();

                                        gridRow["预存收款"] = sourceRow["PrecAmount"].ToString();
                                        gridRow["合同违约金"] = sourceRow["LateFeeAmount"].ToString();

                                        foreach (DataRow modeRow in modeTable.Rows)
                                        {
                                            string modeSNum = modeRow["SNum"].ToString();
                                            string modeColumn = modeRow["ChargeMode"].ToString().Replace("|", "｜").Replace(",", "，");
                                            gridRow[modeColumn] = sourceRow["Item" + modeSNum].ToString();
                                        }

                                        gridRow["多种收款方式"] = sourceRow["Item0"].ToString();
                                        gridRow["收款人"] = sourceRow["UserName"].ToString();
                                        gridRow["起止号段"] = sourceRow["BillsSigns"].ToString();
                                        gridRow["Bz"] = sourceRow["StartDate"].ToString() + "到" + sourceRow["EndDate"].ToString();

                                        gridRow["DailyType"] = sourceRow["DailyType"].ToString();

                                        dataTable.Rows.Add(gridRow);
                                    }

                                    result = JSONHelper.DataTableToEasyUiJson(totalCount, dataTable);
                                    break;
                                }

                                #endregion DailyCommiss2New	财务主收(小计)
                        }
                        break;
                    }
            }


            return result;
        }

        /// <summary>
        /// 分页查询（项目收费库）
        /// </summary>
        private DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string SQLParaKey)
        {
            // Forwards to BaseGetData.GetList on the Bp.ContionString_Burst_Charge_Main
            // connection, so every paged grid branch above reads from that database. Callers
            // either take the grand total from TotalSize in Tables[1] of the returned set, or hand
            // the whole set to ToEasyUiGrid.
            return BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out PageCount, out Counts, StrCondition, PageIndex, PageSize, SortField, Sort, SQLView, SQLParaKey);
        }
    }
}
