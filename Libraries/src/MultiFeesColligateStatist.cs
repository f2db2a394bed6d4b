/*
 * Turns one request row into JSON for an EasyUI fee-summary screen. Operate copies optional filter
 * columns and the login context into fields and picks a branch by operation type. A grid branch
 * can either return an empty-shaped result or optionally rerun a statistics step before paging
 * through a per-user view with GetList. A detail branch builds a condition to select detail rows,
 * and the print branches lay out a report with merged cells and return the file names produced.
 * GetList wraps the paging procedure and returns the page count and total through out parameters.
 */
using System;
using System.Linq;
using System.Data;
using BusinessRule;
using System.Data.SqlClient;
using Common;
using ReportSuper;
using ICSharpCode.SharpZipLib;
using NPOI.HSSF.UserModel;
using ELBELIA.DBUtility;
using System.Web;
using System.Web.UI;
using ELBELIA.Model;

namespace Libraries
{
    public partial class MultiFeesColligateStatist : PubInfo
    {
        #region 变量
        /// <summary>
        /// Filter values read from the request row. Only IsDetail is reset on every call, so the
        /// others keep a value from an earlier call on the same instance when their column is
        /// missing.
        /// </summary>
        private long iCustTypeID = 0;
        private long iChargeTypeID = 0;
        private bool IsDetail = false;
        private int iIsGather = 0;
        #endregion
        public override string Operate(string OpType, DataTable Data)
        {
            // Stays empty for an unknown OpType, so the default branch returns "".
            string JsonString = "";
            // Only the first row is read, and an empty table throws here. The columns hiIsSQLData,
            // EditBeginDate and EditEndDate are read without a Contains check, so they must always
            // be present.
            DataRow zRow = Data.Rows[0];
            EasyUiTree easyuiTree = new EasyUiTree();
            DataTable dt;
            DataSet ds = new DataSet();
            string Condition = "";
            int PageCount, Counts;
            string hiIsSQLData = zRow["hiIsSQLData"].ToString();

            // Login context is copied into inherited fields before any branch so that everything
            // after this point works with the current corp, community, user and connection.
            iCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            strOptUserCode = Bp.LoginUserCode;
            strUserCode = Bp.LoginUserCode;
            SQLConnStr = Bp.LoginSQLConnStr;

            if (Data.Columns.Contains("RegionSNums"))
            {
                RegionSNums = zRow["RegionSNums"].ToString();
            }
            if (Data.Columns.Contains("CustTypeID"))
            {
                iCustTypeID = AppGlobal.StrToLong(zRow["CustTypeID"].ToString());
            }
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                iChargeTypeID = AppGlobal.StrToLong(zRow["ChargeTypeID"].ToString());
            }
            if (Data.Columns.Contains("RoomState"))
            {
                iRoomState = AppGlobal.StrToInt(zRow["RoomState"].ToString());
            }
            if (Data.Columns.Contains("CustID"))
            {
                iSelCustID = AppGlobal.StrToLong(zRow["CustID"].ToString());
            }
            if (Data.Columns.Contains("RoomID"))
            {
                iSelRoomID = AppGlobal.StrToLong(zRow["RoomID"].ToString());
            }
            if (Data.Columns.Contains("ListType"))
            {
                iListType = AppGlobal.StrToInt(zRow["ListType"].ToString());
            }
            if (Data.Columns.Contains("FeesDateType"))
            {
                iFeesDateType = AppGlobal.StrToInt(zRow["FeesDateType"].ToString());
            }
            // Cleared on every call rather than read from the request.
            strBuildSNums = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                strCostIDs = zRow["CostIDs"].ToString();
            }
            if (Data.Columns.Contains("StanIDs"))
            {
                strStanIDs = zRow["StanIDs"].ToString();
            }
            if (Data.Columns.Contains("CarparkIDs"))
            {
                strCarparkIDs = zRow["CarparkIDs"].ToString();
            }
            if (Data.Columns.Contains("RoomIDs"))
            {
                strRoomIDs = zRow["RoomIDs"].ToString();
            }
            if (Data.Columns.Contains("ParkIDs"))
            {
                strParkIDs = zRow["ParkIDs"].ToString();
            }
            if (Data.Columns.Contains("hiIsPrec"))
            {
                iIsPrec = AppGlobal.StrToInt(zRow["hiIsPrec"].ToString());
            }
            string ServerIP = "";
            if (Data.Columns.Contains("ApplicationPath"))
            {
                ServerIP = zRow["ApplicationPath"].ToString();
            }
            // Only the exact string "1" turns detail mode on; any other value, or a missing
            // column, leaves it false.
            IsDetail = false;
            if (Data.Columns.Contains("IsDetail"))
            {
                if (zRow["IsDetail"].ToString() == "1")
                {
                    IsDetail = true;
                }
            }
            if (Data.Columns.Contains("hiDetailType"))
            {
                DetailType = zRow["hiDetailType"].ToString();
            }
            if (Data.Columns.Contains("hiStatID"))
            {
                StatID = zRow["hiStatID"].ToString();
            }
            // Widens the two dates into a whole-day range: the begin date gets 00:00:00 and the
            // end date 23:59:59.
            strFeeDueDate1 = zRow["EditBeginDate"].ToString() + " 00:00:00";
            strFeeDueDate2 = zRow["EditEndDate"].ToString() + " 23:59:59";
            // The charge-date range always mirrors the due-date range.
            strChargeDate1 = strFeeDueDate1;
            strChargeDate2 = strFeeDueDate2;


            if (Data.Columns.Contains("CommIDs"))
            {
                strCommIDs = zRow["CommIDs"].ToString();
            }
            if (Data.Columns.Contains("CorpCostIDs"))
            {
                strCorpCostIDs = zRow["CorpCostIDs"].ToString();
            }

            if (Data.Columns.Contains("CostNames"))
            {
                strCostNames = zRow["CostNames"].ToString();
            }

            if (Data.Columns.Contains("IsGather"))
            {
                iIsGather = AppGlobal.StrToInt(zRow["IsGather"].ToString());
            }
            if (Data.Columns.Contains("CommNames"))
            {
                strCommNames = zRow["CommNames"].ToString();
            }

            if (Data.Columns.Contains("RoomStates"))
            {
                strRoomStates = zRow["RoomStates"].ToString();
            }

            // Doubles single quotes so the login user code can be placed inside the quoted SQL
            // literals built below. A null user code becomes "".
            string SafeUserCode = (Bp.LoginUserCode ?? "").Replace("'", "''");

            switch (OpType)
            {
                #region 分项综合
                 case "MultiFeesColligate":

                    // Called before hiIsSQLData is checked, so it also runs for the "-1"
                    // empty-grid request.
                    BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, 0, 99, AppGlobal.StrToInt(Bp.LoginCorpID), iCommID);//开始执行

                     int iBarType = 1;
                     int iMarTargetCount = 32;

                    // hiIsSQLData acts as a three-way switch. "-1" returns an empty-shaped grid
                    // built from the model type and clears LoginExcelSQL. "0" pages through rows
                    // already in the view. Any other value first runs SetMultiFeesColligateStatist
                    // and then pages.
                    if (hiIsSQLData == "-1")
                    {
                        Condition = " and 1<0 ";
                        Bp.LoginExcelSQL = "";

                        M_view_HSPR_FeesCommissColligateStatist_Filter zModel = new M_view_HSPR_FeesCommissColligateStatist_Filter();
                        this.GetEasyUiDs<M_view_HSPR_FeesCommissColligateStatist_Filter>(zModel, ref ds);

                    }
                    else
                    {
                       if (hiIsSQLData != "0")
                       {
                           SetMultiFeesColligateStatist(iBarType, iMarTargetCount);
                       }

                       // Rows in the view are keyed by community and user, so each user only sees
                       // the rows for the current community.
                       Condition = "  and CommID = " + iCommID + " and UserCode = '" + SafeUserCode + "' ";

                       string sTable = "view_HSPR_FeesCommissColligateStatist_Filter";
                       // Sorted by StatType and then CorpCostID, with StatID as the paging key.
                       // The page and rows columns must be present and numeric, otherwise Convert
                       // throws.
                       ds = GetList(out PageCount, out Counts, Condition, Convert.ToInt32(zRow["page"]), Convert.ToInt32(zRow["rows"].ToString()), "StatType,CorpCostID", 0, sTable, "StatID");
                    }

                    JsonString = JSONHelper.ToEasyUiGrid(ds);
                    break;
                #endregion
                #region 打印分项综合
                 case "MultiFeesColligatePrint": 
                    AppPrint zPrint = new AppPrint();

                    // The print header dates come from the stored statistics, not from the
                    // request. If the query returns no rows they stay empty.
                    strFeeDueDate1 = "";
                    strFeeDueDate2 = "";

                    Condition = "  and CommID = " + iCommID + " and UserCode = '" + SafeUserCode + "' ";
                    // Uses the same community and user condition as the grid, so the printout
                    // matches what the grid showed.
                    dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_FeesCommissColligateStatist_MultiFilter(Condition);
                    if (dt.Rows.Count > 0)
                    {
                        DataRow row = dt.Rows[0];
                        strFeeDueDate1 = AppGlobal.StrDateToDate(row["FeeDueDate1"].ToString());
                        strFeeDueDate2 = AppGlobal.StrDateToDate(row["FeeDueDate2"].ToString());
                   }

                    DataRow[] R0 = dt.Select(" StatType = 3");
                    int RowCount0 = R0.Length;//第三类费用行数
                    int DataCounts = dt.Rows.Count;

                    zPrint.UserName = Bp.LoginUserName;
                    zPrint.UserCode = Bp.LoginUserCode;

                    //设置表头的内容
                    zPrint.Rnd = AppGlobal.ReportRnd();
                    zPrint.SetCell(3, 3, "　" + Bp.LoginSysTitle.Replace(AppGlobal.TailTitle, ""));
                    zPrint.SetCell(3, 20, "　" + strFeeDueDate1 + "至" + strFeeDueDate2);


                    //物业总费用合计 合并单元格
                    int iRows = DataCounts + 6 - RowCount0 - 4;
                    // Row positions are worked out from the total row count and the number of
                    // StatType 3 rows. For example, with 10 rows of which 2 have StatType 3, this
                    // merges columns 2 to 4 on row 10, the next merge is on row 11, and the loop
                    // covers rows 12, 13 and 14.
                    zPrint.SetCommand("MergeCells " + iRows + ",2," + iRows + ",4", true);

                    //管理费 
                    iRows = DataCounts + 6 - RowCount0 - 3;
                    zPrint.SetCommand("MergeCells " + iRows + ",2," + iRows + ",4", true);

                    // Runs RowCount0 + 1 times. With i = RowCount0 down to 0 it gives rows
                    // DataCounts+4-RowCount0 up to DataCounts+4.
                    for (int i = RowCount0; i >= 0; i--)
                    {
                        iRows = DataCounts + 6 - i - 2;
                        zPrint.SetCommand("MergeCells " + iRows + ",2," + iRows + ",4", true);
                    }
                    //预算比较 
                    iRows = DataCounts + 7 - 3;
                    zPrint.SetCommand("MergeCells " + iRows + ",2," + iRows + ",4", true);

                    iRows = DataCounts + 7 - 2;
                    zPrint.SetCommand("MergeCells " + iRows + ",2," + iRows + ",4", true);                 
                    
                    iRows = DataCounts + 7 - 2;
                    zPrint.SetCommand("MergeCells " + iRows + ",11," + iRows + ",13", true);                 

                    zPrint.ApplicationPath = ServerIP;
                    // Must run after every SetCell and SetCommand call, because only then are
                    // PrintEtFileName and PrintFileName available to read below.
                    zPrint.Print(ref dt, AppGlobal.StrToInt(Bp.LoginCommID), "费用综合情况");
                    //--传输文件名
                    DataTable dt1 = new DataTable();
                    // Returns a one-row table holding the two generated file names, not the report
                    // data.
                    dt1.Columns.Add("EtFileName", Type.GetType("System.String"));
                    dt1.Columns.Add("FileName", Type.GetType("System.String"));
                    DataRow _row = dt1.NewRow();
                    _row["EtFileName"] = zPrint.PrintEtFileName;
                    _row["FileName"] = zPrint.PrintFileName;
                    dt1.Rows.Add(_row);
                    JsonString = JSONHelper.DataTableToEasyUiJson(1, dt1);
                    // The source table is disposed only after printing and after the file names
                    // have been copied out.
                    dt.Dispose();
                    break;
                #endregion

                #region 明细列表
                 case "MultiFeesColligateDetail":

                    // Detail rows are limited to the current community, the user and the chosen
                    // StatID. A non-numeric hiStatID goes through StrToLong before it is added.
                    Condition = " and CommID = " + iCommID + " and UserCode = '" + SafeUserCode + "' ";

                    long iStatID = AppGlobal.StrToLong(StatID);
                    Condition += " and StatID = " + iStatID + " ";
                    // Some UI detail keys stand for a group of stored detail types. For example,
                    // AftPaidAmount matches four paid-amount detail types and AftRefundAmount
                    // matches the four matching refund types. Any other key is matched literally,
                    // with its quotes doubled.
                    switch (DetailType)
                    {
                        case "AftPaidAmount":
                            Condition += " and (DetailType = 'Fb_Ccd_PaidAmount' or DetailType = 'Fa_Ccd_PaidAmount1' or DetailType = 'Fab_Ccd_PaidAmount1' or DetailType = 'Fb_Ccd_PaidAmount1') ";
                            break;
                        case "AftRefundAmount":
                            Condition += " and (DetailType = 'Fb_Ccd_RefundAmount' or DetailType = 'Fa_Ccd_RefundAmount1' or DetailType = 'Fab_Ccd_RefundAmount1' or DetailType = 'Fb_Ccd_RefundAmount1') ";
                            break;
                        case "BefPrecThisAmount":
                            // When iIsPrec is 0 the precollected figure also includes the pay-off
                            // detail rows. Any other value keeps only Fab_Cc_PrecAmount.
                            if (iIsPrec == 0)
                            {
                                Condition += " and (DetailType = 'Fab_Cc_PrecAmount' or DetailType = 'Fab_Cc_PrecPayOffAmount') ";
                            }
                            else
                            {
                                Condition += " and (DetailType = 'Fab_Cc_PrecAmount') ";
                            }
                            break;
                        default:
                            Condition += " and DetailType = '" + DetailType.ToString().Replace("'", "''") + "' ";
                            break;
                    }

                    string sTable1 = "view_HSPR_FeesCommissColligateStatistDetail_MergeFilter";//按房屋汇总
                    // Pages the merged detail view ordered by IID, which also serves as the paging
                    // key.
                    ds = GetList(out PageCount, out Counts, Condition, Convert.ToInt32(zRow["page"]), Convert.ToInt32(zRow["rows"].ToString()), "IID", 0, sTable1, "IID");
                    
                    JsonString = JSONHelper.ToEasyUiGrid(ds);
                    break;
                #endregion
                #region 公司费用综合情况
                 case "MultiFeesCorpColligateSec":

                    BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, 0, 99, AppGlobal.StrToInt(Bp.LoginCorpID), iCommID);//开始执行

                    // Uses the same three-way hiIsSQLData switch as the community grid, but with
                    // GetMultiFeesCorpColligateSec as the refresh step.
                    if (hiIsSQLData == "-1")
                    {
                        Condition = " and 1<0 ";
                        M_view_HSPR_FeesCorpCommissColligateSecStatist_Filter zModel1 = new M_view_HSPR_FeesCorpCommissColligateSecStatist_Filter();
                        this.GetEasyUiDs<M_view_HSPR_FeesCorpCommissColligateSecStatist_Filter>(zModel1, ref ds);
                    }
                    else
                    {
                       if (hiIsSQLData != "0")
                       {
                           GetMultiFeesCorpColligateSec();
                       }

                       // Filters by user only, not by CommID, so the result can include rows from
                       // every community stored for the user.
                       Condition = " and UserCode = '" + SafeUserCode + "' ";

                       string sTable = "view_HSPR_FeesCorpCommissColligateSecStatist_Filter";
                       ds = GetList(out PageCount, out Counts, Condition, Convert.ToInt32(zRow["page"]), Convert.ToInt32(zRow["rows"].ToString()), "StatType,CorpCostID", 0, sTable, "StatID");
                    }

                    JsonString = JSONHelper.ToEasyUiGrid(ds);
                    break;
                #endregion
                #region 打印 公司费用综合情况
                case "MultiFeesCorpColligateSecPrint":

                    Condition = " and UserCode = '" + SafeUserCode + "' ";
                    // Unlike the community print, the date fields are not cleared first. If no
                    // rows come back, the header shows the request dates with the appended times.
                    dt = new VelneRo(Bp.LoginSQLConnStr).HSPR_FeesCorpCommissColligateSecStatist_MultiFilter(Condition);
                    if (dt.Rows.Count > 0)
                    {
                        DataRow row1 = dt.Rows[0];
                        strFeeDueDate1 = AppGlobal.StrDateToDate(row1["FeeDueDate1"].ToString());
                        strFeeDueDate2 = AppGlobal.StrDateToDate(row1["FeeDueDate2"].ToString());
                    }

                    int DataCounts1 = dt.Rows.Count;

                    zPrint = new AppPrint();

                    zPrint.UserName = Bp.LoginUserName;
                    zPrint.UserCode = Bp.LoginUserCode;

                    //设置表头的内容
                    zPrint.Rnd = AppGlobal.ReportRnd();
                    // Builds one header line from the community names, the date range and the
                    // current print time. It looks like "[names] 从 d1 到 d2 … 打印时间：…" and is
                    // written to cell (3,2).
                    string HeadTitle = "";

                    HeadTitle += "[" + strCommNames + "]";
                    HeadTitle += " 从 " + strFeeDueDate1 + " 到 " + strFeeDueDate2;
                    HeadTitle += "                  ";
                    HeadTitle += " 打印时间：" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    zPrint.SetCell(3, 2, HeadTitle);

                    //合并单元格
                    int iRows1 = DataCounts1 + 6 - 1;
                    zPrint.SetCommand("MergeCells " + iRows1 + ",18," + iRows1 + ",22", true);

                    zPrint.ApplicationPath = ServerIP;
                    zPrint.Print(ref dt, AppGlobal.StrToInt(Bp.LoginCommID), "公司费用综合情况2");
                    //--传输文件名
                    dt1 = new DataTable();
                    dt1.Columns.Add("EtFileName", Type.GetType("System.String"));
                    dt1.Columns.Add("FileName", Type.GetType("System.String"));
                    _row = dt1.NewRow();
                    _row["EtFileName"] = zPrint.PrintEtFileName;
                    _row["FileName"] = zPrint.PrintFileName;
                    dt1.Rows.Add(_row);
                    JsonString = JSONHelper.DataTableToEasyUiJson(1, dt1);
                    dt.Dispose();
                    break;
                #endregion
                 default:
                     break;

            }


            return JsonString;
        }


        /// <summary>
        /// 获取EasyUi GridView 分页数据
        /// </summary>
        /// <param name="PageCount">分页总数</param>
        /// <param name="Counts">总纪录数</param>
        /// <param name="StrCondition">条件</param>
        /// <param name="PageIndex">当前页号</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="Sort">降序/升序</param>
        /// <param name="SQLView">查询视图</param>
        /// <param name="SQLParaKey">主键</param>
        /// <returns></returns>
        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView,string SQLParaKey)
        {
            // Sets a static connection string on BusinessRule.DbHelperSQL from the login
            // connection. The paging query below runs on PubConstant.PrivateConnectionString
            // instead.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            System.Data.SqlClient.SqlParameter[] prams = {			
					new System.Data.SqlClient.SqlParameter("@FldName",System.Data.SqlDbType.VarChar,255),
					new System.Data.SqlClient.SqlParameter("@PageSize", System.Data.SqlDbType.Int),
					new System.Data.SqlClient.SqlParameter("@PageIndex", System.Data.SqlDbType.Int),
					new System.Data.SqlClient.SqlParameter("@FldSort", System.Data.SqlDbType.VarChar,1000),
					new System.Data.SqlClient.SqlParameter("@Sort", System.Data.SqlDbType.Int),			
					new System.Data.SqlClient.SqlParameter("@StrCondition",System.Data.SqlDbType.VarChar,8000),
                    new System.Data.SqlClient.SqlParameter("@Id",System.Data.SqlDbType.VarChar,50),
					new System.Data.SqlClient.SqlParameter("@PageCount",System.Data.SqlDbType.Int,4, ParameterDirection.Output, false, 0, 0,string.Empty, DataRowVersion.Default, null),					
					new System.Data.SqlClient.SqlParameter("@Counts",System.Data.SqlDbType.Int,4, ParameterDirection.Output, false, 0, 0,string.Empty, DataRowVersion.Default, null)};

            // "*" selects every column of the view.
            prams[0].Value = "*";
            prams[1].Value = PageSize;
            prams[2].Value = PageIndex;
            prams[3].Value = SortField;
            prams[4].Value = Sort;
            // The whole query is passed as text. "WHERE 1=1" lets each caller's condition begin
            // with " and ". Conditions longer than the 8000-character parameter size do not fit.
            prams[5].Value = "SELECT * FROM " + SQLView + " WHERE 1=1 " + StrCondition;
            // Names the key column that the paging procedure pages by.
            prams[6].Value = SQLParaKey;

            ELBELIA.DBUtility.DbHelperSQLP c = new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString);

            string PorcName = "Proc_System_TurnPage";
            // PageCount and Counts are output parameters, so they can only be read after the
            // procedure has run.
            DataSet ds = c.RunProcedure(PorcName, prams, "RetDataSet");

            PageCount = Convert.ToInt32(prams[7].Value);
            Counts = Convert.ToInt32(prams[8].Value);
            return ds;
        }
    }



}
