/*
 * Builds the arrears (unpaid fee) search reports shown in a paged grid. Operate reads the filters
 * from the first row of the request table and lets OpType pick one of seven report variants. When
 * hiIsSQLData is "1", a variant first rebuilds working tables through ExecFeesDebts and its own
 * stored procedures, reporting progress through BaseRunProcProcess. When it is "-1", the variant
 * returns an empty result. Each variant then builds a condition string, stores it in
 * Bp.LoginExcelSQL, reads one page through GetList and reshapes the rows into JSON. The working
 * tables are keyed by community ID and user code, so a rebuild must finish before the read that
 * depends on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web.UI;
using System.Web;
using System.Data.SqlClient;
using System.DirectoryServices;

using Newtonsoft.Json;
using BusinessRule;
using Common;

/// <summary>
///FeesDebtSearch 欠收费用查询
/// </summary>
namespace Libraries
{
    /// <summary>
    /// Report handler with no fields of its own; every value it works with is local to Operate or
    /// read and written through Bp, so each call starts from the request row.
    /// </summary>
    public class FeesDebtSearch : PubInfo
    {
        /// <summary>
        /// Returns the grid JSON for the chosen report; an OpType that matches no case leaves
        /// strJson as the empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strJson = "";

            // Only the first row is read, so an empty table throws here before any branch runs;
            // the "page" and "rows" columns are later read without a Contains check wherever
            // GetList is called.
            DataRow dr = Data.Rows[0];

            EasyUiTree etr = new EasyUiTree();

            // Holds the first table of the fetched page in the variants that reshape rows before
            // serializing them.
            DataTable dt;
            DataSet ds = new DataSet();

            // Condition fragment that GetList appends after "WHERE 1=1"; every piece added to it
            // starts with " and" so the final query stays well formed.
            string SQLWhere = "";
            // PageCount and Counts receive the procedure's output parameters from GetList; the
            // JSON uses the TotalSize table instead.
            int PageCount = 0;
            int Counts = 0;
            // View name handed to GetList; some variants add a suffix that depends on which id
            // lists were given.
            string SQLView = "";

            //查询类型
            string hiIsSQLData = dr["hiIsSQLData"].ToString();
            //连接字符串
            string ContionString = Bp.ContionString_Burst_Charge_Main;

            // Current step number for the progress display; ExecFeesDebts advances it by
            // reference, and several variants reset it to 1 when they start a loop of their own.
            int ProcCounts = 0;
            // Total step count shown with ProcCounts; its starting value in each case matches the
            // number of steps that case runs before any reset.
            int ProcCounts1 = 0;

            //单位编号
            int iLoginCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            //公司编号
            int iCorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            //用户名
            string strUserCode = Bp.LoginUserCode;
            // Each optional filter below follows one pattern: an absent column leaves the value as
            // an empty string, and an empty value later adds no condition.
            string FeeDueDate1 = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                // A plain day value gets " 0:00:00" so that the range starts at the first second
                // of that day.
                FeeDueDate1 = dr["EditBeginDate"].ToString() + " 0:00:00";
            }
            string FeeDueDate2 = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                // " 23:59:59" stretches the end bound to the last second of the given day, so fees
                // dated late on that day still fall inside the range.
                FeeDueDate2 = dr["EditEndDate"].ToString() + " 23:59:59";
            }
            // Read for every request but used only by FeesDebtSearch6, which builds its end date
            // from this year.
            string nYear = "";
            if (Data.Columns.Contains("nYear"))
            {
                nYear = dr["nYear"].ToString();
            }

            //应收截止日期
            string FeesStopEndDate = "";
            if (Data.Columns.Contains("FeesStopEndDate"))
            {
                // Cutoff for amounts that are due; it is passed to every stored procedure step as
                // strCutEndDate, again extended to the end of the day.
                FeesStopEndDate = dr["FeesStopEndDate"].ToString() + " 23:59:59";
            }
            //时段类型[1入住交割时段、2应计日期时段、3账单开始日时段、4账单截止日时段]
            int FeesDateType = 1;
            if (Data.Columns.Contains("FeesDateType"))
            {
                // Selects which date of a fee the date range applies to, following the four types
                // listed above; it defaults to 1 when the column is absent.
                FeesDateType = AppGlobal.StrToInt(dr["FeesDateType"].ToString());
            }


            //统计编号
            string StatSNum = System.Guid.NewGuid().ToString();
            //操作人
            string OptUserCode = Bp.LoginUserCode;

            //费用类型
            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                // Comma-separated cost item IDs; they narrow the rows through the lists inserted
                // under StatSNum and also decide which cost columns the cross-tab reports build.
                CostIDs = dr["CostIDs"].ToString();
            }
            //交费标准
            string StanIDs = "";
            if (Data.Columns.Contains("StanIDs"))
            {
                StanIDs = dr["StanIDs"].ToString();
            }
            //房屋编号
            string RoomIDs = "";
            if (Data.Columns.Contains("RoomIDs"))
            {
                // Comma-separated room IDs; FeesDebtSearch1 matches them through the list inserted
                // under StatSNum, while FeesDebtSearch2 puts them directly into an IN list.
                RoomIDs = dr["RoomIDs"].ToString();
            }
            //车位编号
            string ParkIDs = "";
            if (Data.Columns.Contains("ParkIDs"))
            {
                ParkIDs = dr["ParkIDs"].ToString();
            }

            //幢SNum是列表，分割后分别赋值BuildSNum_100ff(幢/组团)，RegionSNum_nnn(组团)
            string BuildSNums = "";
            if (Data.Columns.Contains("BuildSNums"))
            {
                BuildSNums = dr["BuildSNums"].ToString();
            }

            //区域编号 S-D是列表，分割后分别赋值RegionSNum_nnn(组团),BuildSNum_100ff(幢/组团)
            string RegionSNums = "";
            if (Data.Columns.Contains("RegionSNums"))
            {
                // Comma-separated region numbers; the report variants use them in IN lists, and
                // FeesDebtSearch5 also uses them to choose its region columns.
                RegionSNums = dr["RegionSNums"].ToString();
            }
            //客户类型 [费用中心]业主类型
            string CustTypeID = "";
            if (Data.Columns.Contains("CustTypeID"))
            {
                CustTypeID = dr["CustTypeID"].ToString();
            }
            //计费方式 [费用中心]计费方式
            string ChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                ChargeTypeID = dr["ChargeTypeID"].ToString();
            }
            //房屋状态 [费用中心]房屋状态
            string RoomState = "";
            if (Data.Columns.Contains("RoomState"))
            {
                // Single room state code; a value of 1000 or more is reduced modulo 1000 and
                // compared with RoomState, while a smaller value is compared with NowRoomState.
                RoomState = dr["RoomState"].ToString();
            }
            //房屋编号
            string RoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                // Single room ID; it is turned into a number with StrToLong before it goes into
                // the SQL text.
                RoomID = dr["RoomID"].ToString();
            }
            //客户编号
            string CustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                CustID = dr["CustID"].ToString();
            }
            //车位IDs
            string CarparkIDs = "";
            if (Data.Columns.Contains("CarparkIDs"))
            {
                CarparkIDs = dr["CarparkIDs"].ToString();
            }
            //是否冻结 [费用中心]费用状态
            string IsFreeze = "";
            if (Data.Columns.Contains("IsFreeze"))
            {
                IsFreeze = dr["IsFreeze"].ToString();
            }
            //物业费统计 [费用中心]物业服务费
            string IsProperty = "";
            if (Data.Columns.Contains("IsProperty"))
            {
                // "0"/"1"-style flag; when it is non-empty it becomes an integer compared against
                // isnull(IsProperty,0), and it is also passed to several rebuild procedures.
                IsProperty = dr["IsProperty"].ToString();
            }
            //是否预收 [费用中心]预收（费用）
            string IsPrec = "";
            if (Data.Columns.Contains("IsPrec"))
            {
                IsPrec = dr["IsPrec"].ToString();
            }
            //[费用中心]欠费原因
            string ArrearsSubName = "";
            if (Data.Columns.Contains("ArrearsSubName"))
            {
                // Used only by FeesDebtSearch4 and FeesDebtSearch5 as a LIKE pattern on the
                // arrears subject name.
                ArrearsSubName = dr["ArrearsSubName"].ToString();
            }

            //多状态
            string RoomStates = "";
            if (Data.Columns.Contains("RoomStates"))
            {
                // Comma-separated room state codes, used by FeesDebtSearch6 and FeesDebtSearch8;
                // the first entry decides which state column is compared.
                RoomStates = dr["RoomStates"].ToString();
            }
            //转换开始日期(应收开始)
            DateTime BeginDate = AppGlobal.StrToDate(FeeDueDate1);
            //转换截止日期(应收截止)
            DateTime EndDate = AppGlobal.StrToDate(FeeDueDate2);

            //清除临时表
            BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, 0, 99, AppGlobal.StrToInt(Bp.LoginCorpID), iLoginCommID);

            // Every case resets progress, optionally rebuilds the working data, and then reads one
            // page of a report-specific view using the filter values gathered above.
            switch (OpType)
            {
                #region  欠费统计查询--费用明细
                // Fee detail report: one grid row per fee line that still has a debt or a late
                // fee.
                case "FeesDebtSearch1":
                    //欠费统计查询--费用明细
                    ProcCounts = 1;
                    // 22 equals the number of steps ExecFeesDebts reports: four initial steps, two
                    // passes of four offset steps, one recount, five prepaid-state steps, and four
                    // final steps.
                    ProcCounts1 = 22;

                    //清除临时表
                    BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, 0, 99, AppGlobal.StrToInt(Bp.LoginCorpID), iLoginCommID);

                    // "-1" gives an empty grid without querying the view; Bp.LoginExcelSQL is
                    // cleared so no stale condition carries over to an export.
                    if (hiIsSQLData == "-1")
                    {
                        SQLWhere = "AND 1<0 ";

                        Bp.LoginExcelSQL = "";

                        // The blank model only gives the grid its column shape; GetEasyUiDs turns
                        // it into a one-row DataSet and adds a TotalSize table holding "0".
                        ELBELIA.Model.M_view_HSPR_FeesDebtsCutMultiSearch_FilterABC Modelp = new ELBELIA.Model.M_view_HSPR_FeesDebtsCutMultiSearch_FilterABC();
                        GetEasyUiDs(Modelp, ref ds);
                    }
                    else
                    {
                        // Any value other than "1" and "-1" skips the rebuild and reads working
                        // tables left by an earlier run for the same community and user.
                        if (hiIsSQLData == "1")//SQL查询数据，否则读取预先计算数据
                        {

                            //插入收费统计
                            AppGlobal.InsCostID(CostIDs, StanIDs, OptUserCode, StatSNum, ContionString);
                            //插入房态统计
                            AppGlobal.InsRoomID(RoomIDs, OptUserCode, StatSNum, ContionString);
                            //插入车位统计
                            AppGlobal.InsParkID(ParkIDs, OptUserCode, StatSNum, ContionString);

                            // Statist_Insert and Statist_Del bracket the computation with their
                            // own GUID, separate from StatSNum, which keys the inserted ID lists
                            // that the conditions below match.
                            string StatSNum1 = System.Guid.NewGuid().ToString();
                            AppGlobal.Statist_Insert(StatSNum1, iCorpID, iLoginCommID, strUserCode, "欠收费用查询");
                            // Runs the 22 common steps with ProcCounts1 as the displayed total;
                            // ProcCounts comes back advanced by 22.
                            ExecFeesDebts(ContionString, iLoginCommID, strUserCode, FeeDueDate1, FeeDueDate2, FeesStopEndDate, FeesDateType, ProcCounts1, ref ProcCounts);
                            AppGlobal.Statist_Del(StatSNum1);

                        }
                        else
                        {
                            // Without a rebuild, the ID lists still have to be inserted under the
                            // new StatSNum, because the OptCode conditions below look for exactly
                            // that GUID.
                            AppGlobal.InsCostID(CostIDs, StanIDs, OptUserCode, StatSNum, ContionString);
                            AppGlobal.InsRoomID(RoomIDs, OptUserCode, StatSNum, ContionString);
                            AppGlobal.InsParkID(ParkIDs, OptUserCode, StatSNum, ContionString);
                        }

                        string RoomStatesStr = AppGlobal.GetViewSearchFlag(CostIDs, RoomIDs, ParkIDs);
                        SQLWhere = "";

                        //查询条件
                        SQLWhere = " and CommID = " + iLoginCommID + " and UserCode = '" + AppGlobal.ChkStr(strUserCode) + "' and (DebtsAmount > 0 or LateFeeAmount > 0) ";

                        if (RegionSNums.ToString() != "")
                        {
                            // SafeIDs keeps only the integer entries; for example, "3, 7,x"
                            // becomes "3,7".
                            SQLWhere += " and RegionSNum in (" + SafeIDs(RegionSNums) + ") ";
                        }

                        // A type of 0, or text that converts to 0, adds no condition; any other
                        // value is passed through ChkStr into the SQL text.
                        if (AppGlobal.StrToLong(CustTypeID) != 0)
                        {
                            SQLWhere += " and CustTypeID = " + AppGlobal.ChkStr(CustTypeID) + " ";
                        }

                        if (AppGlobal.StrToLong(ChargeTypeID) != 0)
                        {
                            SQLWhere += " and ChargeTypeID = " + AppGlobal.ChkStr(ChargeTypeID) + " ";
                        }

                        int iRoomState = AppGlobal.StrToInt(RoomState);
                        if (iRoomState != 0)
                        {
                            // Example: 1003 compares RoomState with 3, while 5 compares
                            // NowRoomState with 5.
                            if (iRoomState >= 1000)
                            {
                                iRoomState = iRoomState % 1000;

                                SQLWhere += " and RoomState = " + AppGlobal.ChkStr(iRoomState.ToString()) + " ";
                            }
                            else
                            {
                                SQLWhere += " and NowRoomState = " + AppGlobal.ChkStr(iRoomState.ToString()) + " ";
                            }
                        }

                        if (RoomID != "")
                        {
                            SQLWhere += " And RoomID = " + AppGlobal.StrToLong(RoomID) + " ";
                        }

                        if (CustID != "")
                        {
                            SQLWhere += " And CustID = " + AppGlobal.StrToLong(CustID) + " ";
                        }

                        //范围条件
                        if (Data.Columns.Contains("SearchRange"))
                        {
                            // Range 1 keeps customers whose bank ID and account are both filled
                            // in, and range 2 keeps those missing either one; any other value adds
                            // nothing.
                            int iSearchRange = AppGlobal.StrToInt(dr["SearchRange"].ToString());
                            if (iSearchRange == 1)
                            {
                                SQLWhere += " And BankIDs <> '' and BankAccount <> '' ";
                            }
                            if (iSearchRange == 2)
                            {
                                SQLWhere += " And (isnull(BankIDs,'') = '' or isnull(BankAccount,'') = '') ";
                            }
                        }

                        //银行条件
                        string BankName = "";
                        if (Data.Columns.Contains("BankName"))
                        {
                            BankName = dr["BankName"].ToString();
                            if (BankName != "")
                            {
                                SQLWhere += " And BankName = '" + AppGlobal.ChkStr(BankName) + "' ";
                            }
                        }

                        if (StanIDs != "")
                        {
                            // Fee standards are matched directly by StanID here, in addition to
                            // being inserted with the cost list under StatSNum.
                            SQLWhere += " And StanID in (" + SafeIDs(StanIDs) + ") ";
                        }

                        if (CarparkIDs != "")
                        {
                            SQLWhere += " And CarparkID in (" + SafeIDs(CarparkIDs) + ") ";
                        }

                        // Each non-empty ID list adds a match on the user and StatSNum in its own
                        // _ee, _mm or _nn column pair; the view suffix at 380 comes from the same
                        // three lists, so the conditions and the view are chosen together.
                        if (CostIDs != "")
                        {
                            SQLWhere += " and OptUserCode_ee = '" + AppGlobal.ChkStr(OptUserCode) + "' and OptCode_ee = '" + AppGlobal.ChkStr(StatSNum) + "' ";
                        }
                        if (RoomIDs != "")
                        {
                            SQLWhere += " and OptUserCode_mm = '" + AppGlobal.ChkStr(OptUserCode) + "' and OptCode_mm = '" + AppGlobal.ChkStr(StatSNum) + "' ";
                        }
                        if (ParkIDs != "")
                        {
                            SQLWhere += " and OptUserCode_nn = '" + OptUserCode + "' and OptCode_nn = '" + StatSNum + "' ";
                        }

                        //欠费时长条件
                        if (Data.Columns.Contains("Comp_Month")
                         && Data.Columns.Contains("CompSymbol1"))
                        {
                            // An empty Comp_Month adds nothing; otherwise, with CompSymbol1 ">="
                            // and 3, the clause reads "datediff(month,AccountsDueDate,getdate())
                            // >= 3".
                            if (dr["Comp_Month"].ToString() != "")
                            {
                                int Amount = AppGlobal.StrToInt(dr["Comp_Month"].ToString());

                                // SafeCompSymbol turns any operator outside its six-item list into
                                // "=", so an unknown symbol still yields a valid comparison.
                                SQLWhere += " and datediff(month,AccountsDueDate,getdate())  " + SafeCompSymbol(dr["CompSymbol1"].ToString()) + " " + Amount + " ";
                            }
                        }
                        //欠费金额条件
                        if (Data.Columns.Contains("Comp_Amount")
                         && Data.Columns.Contains("CompSymbol2"))
                        {
                            if (dr["Comp_Amount"].ToString() != "")
                            {
                                decimal Amount = AppGlobal.StrToDec(dr["Comp_Amount"].ToString());

                                // Compares the remaining debt with the converted decimal using the
                                // chosen operator; for example, "<" with 500 keeps rows whose
                                // DebtsAmount is below 500.
                                SQLWhere += " and DebtsAmount " + SafeCompSymbol(dr["CompSymbol2"].ToString()) + " " + Amount + " ";
                            }
                        }

                        if (IsProperty != "")
                        {
                            int iIsProperty = AppGlobal.StrToInt(IsProperty);

                            // isnull maps missing flags to 0, so the filter value 0 also matches
                            // rows where the column is null.
                            SQLWhere += " And isnull(IsProperty,0) = " + iIsProperty + " ";
                        }

                        if (IsPrec != "")
                        {
                            int iIsPrec = AppGlobal.StrToInt(IsPrec);

                            SQLWhere += " And isnull(IsPrec,0) = " + iIsPrec + " ";
                        }


                        //交接Excel的SQL语句
                        Bp.LoginExcelSQL = SQLWhere;

                        // GetViewSearchFlag derives the view suffix from which of the three lists
                        // are filled; the page is sorted by building, room sign, cost number and
                        // fee, with StatID as the key.
                        SQLView = "view_HSPR_FeesDebtsCutMultiSearch_Filter" + AppGlobal.GetViewSearchFlag(CostIDs, RoomIDs, ParkIDs);

                        //获取统计表
                        ds = GetList(out PageCount, out Counts, SQLWhere,
                                          Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                                          "BuildSNum,RoomSign,CostSNum,FeesID", 0, SQLView, "StatID");
                    }

                    // Serializes the whole DataSet, the page table plus the total table, without
                    // reshaping.
                    strJson = JSONHelper.ToEasyUiGrid(ds);




                    #endregion
                    break;

                #region  欠费统计查询--收费项目
                // Cost item report: one row per customer and room, with an arrears column and an
                // arrears period column for each cost item.
                case "FeesDebtSearch2":


                    //欠费统计查询--收费项目
                    ProcCounts = 1;
                    // 25 means the 22 common steps plus DeleteMain, InsCostItem and InsInitFees.
                    ProcCounts1 = 25;

                    //清除临时表
                    BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, 0, 99, AppGlobal.StrToInt(Bp.LoginCorpID), iLoginCommID);

                    if (hiIsSQLData == "-1")
                    {

                        SQLWhere = "AND 1<0 ";
                        Bp.LoginExcelSQL = "";


                        ELBELIA.Model.M_view_HSPR_FeesDebtsCutSearchSec_Filter Modelp = new ELBELIA.Model.M_view_HSPR_FeesDebtsCutSearchSec_Filter();
                        GetEasyUiDs(Modelp, ref ds);


                    }
                    else
                    {
                        if (hiIsSQLData == "1")//SQL查询数据，否则读取预先计算数据
                        {
                            // This variant brackets the computation with StatSNum itself, because
                            // it inserts no ID lists under that GUID.
                            AppGlobal.Statist_Insert(StatSNum, iCorpID, iLoginCommID, strUserCode, "欠收费用查询");

                            ExecFeesDebts(ContionString, iLoginCommID, strUserCode, FeeDueDate1, FeeDueDate2, FeesStopEndDate, FeesDateType, ProcCounts1, ref ProcCounts);

                            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcCounts, ProcCounts1, "HSPR_FeesDebtsCutSearchSec_DeleteMain");
                            // The three setup steps run in order: clear this user's main rows,
                            // record the cost items, then load the fees; each is announced before
                            // it is called.
                            new VelneRo(ContionString).HSPR_FeesDebtsCutSearchSec_DeleteMain(iLoginCommID, strUserCode);
                            ProcCounts = ProcCounts + 1;

                            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcCounts, ProcCounts1, "HSPR_FeesDebtsCutSearchSec_InsCostItem");
                            new VelneRo(ContionString).HSPR_FeesDebtsCutSearchSec_InsCostItem(iLoginCommID, strUserCode);
                            ProcCounts = ProcCounts + 1;

                            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcCounts, ProcCounts1, "HSPR_FeesDebtsCutSearchSec_InsInitFees");
                            new VelneRo(ContionString).HSPR_FeesDebtsCutSearchSec_InsInitFees(iLoginCommID, strUserCode);
                            ProcCounts = ProcCounts + 1;

                            //更新费用
                            SQLWhere = "  and CommID = " + iLoginCommID + " and UserCode = '" + strUserCode + "' ";
                            // Lists the cost items just recorded so that each one can be totalled
                            // in a separate procedure call.
                            DataTable dt1 = new VelneRo(ContionString).HSPR_FeesDebtsCutSearchSec_CostItem_Filter(SQLWhere);
                            int DataNum = 0;

                            ProcCounts = 1;
                            // The progress display restarts for the loop; the total is the item
                            // count plus one so that the final UpdateStatist step fits, for
                            // example 5 steps for 4 items.
                            ProcCounts1 = dt1.Rows.Count + 1;
                            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcCounts, ProcCounts1, "");
                            foreach (DataRow dr1 in dt1.Rows)
                            {
                                long CostID = AppGlobal.StrToLong(dr1["CostID"].ToString());
                                // Items whose CostID converts to 0 are skipped but still advance
                                // the progress; DataNum is the 1-based position among the items
                                // actually processed.
                                if (CostID != 0)
                                {
                                    DataNum++;
                                    BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcCounts, ProcCounts1, "");
                                    // The IsProperty and IsPrec flags are passed as raw strings,
                                    // unlike the integer filters built elsewhere.
                                    new VelneRo(ContionString).HSPR_FeesDebtsCutSearchSec_FeesUpdateOne(iLoginCommID, strUserCode, CostID,  IsProperty,  IsPrec, DataNum);
                                }
                                ProcCounts = ProcCounts + 1;
                            }
                            dt1.Dispose();

                            //更新统计
                            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcCounts, ProcCounts1, "");
                            // Recounts the report totals after every item has been updated, then
                            // releases the statistics entry.
                            new VelneRo(ContionString).HSPR_FeesDebtsCutSearchSec_UpdateStatist(iLoginCommID, strUserCode);

                            ProcCounts = ProcCounts + 1;

                            AppGlobal.Statist_Del(StatSNum);
                        }


                        // The SQL condition here keeps rows with a positive total debt or a
                        // prepaid balance; the per-item columns are filled in later from these
                        // rows.
                        SQLWhere = "  and CommID = " + iLoginCommID + " and UserCode = '" + strUserCode + "' ";
                        SQLWhere += " and (TotalAmount > 0 or PrecAmount > 0) ";

                        if (RegionSNums.ToString() != "")
                        {
                            SQLWhere += " and RegionSNum in (" + SafeIDs(RegionSNums) + ") ";
                        }

                        if (AppGlobal.StrToLong(CustTypeID) != 0)
                        {
                            SQLWhere += " and CustTypeID = " + CustTypeID + " ";
                        }

                        if (AppGlobal.StrToLong(ChargeTypeID) != 0)
                        {
                            SQLWhere += " and ChargeTypeID = " + ChargeTypeID + " ";
                        }

                        int iRoomState = AppGlobal.StrToInt(RoomState);
                        if (iRoomState != 0)
                        {
                            if (iRoomState >= 1000)
                            {
                                iRoomState = iRoomState % 1000;

                                SQLWhere += " and RoomState = " + iRoomState + " ";
                            }
                            else
                            {
                                SQLWhere += " and NowRoomState = " + iRoomState + " ";
                            }
                        }

                        if (RoomIDs != "")
                        {
                            // Unlike FeesDebtSearch1, the room list is applied directly as an IN
                            // list on RoomID.
                            SQLWhere += " And RoomID in (" + SafeIDs(RoomIDs) + ") ";
                        }

                        if (RoomID != "")
                        {
                            SQLWhere += " And RoomID = " + AppGlobal.StrToLong(RoomID) + " ";
                        }

                        if (CustID != "")
                        {
                            SQLWhere += " And CustID = " + AppGlobal.StrToLong(CustID) + " ";
                        }

                        //范围条件
                        if (Data.Columns.Contains("SearchRange"))
                        {
                            int iSearchRange = AppGlobal.StrToInt(dr["SearchRange"].ToString());
                            if (iSearchRange == 1)
                            {
                                SQLWhere += " And BankIDs <> '' and BankAccount <> '' ";
                            }
                            if (iSearchRange == 2)
                            {
                                SQLWhere += " And (isnull(BankIDs,'') = '' or isnull(BankAccount,'') = '') ";
                            }
                        }

                        //银行条件
                        string BankName = "";
                        if (Data.Columns.Contains("BankName"))
                        {
                            BankName = dr["BankName"].ToString();
                            if (BankName != "")
                            {
                                SQLWhere += " And BankName = '" + AppGlobal.ChkStr(BankName) + "' ";
                            }
                        }

                        //交接Excel的SQL语句
                        Bp.LoginExcelSQL = SQLWhere;

                        // The sort key and the row key are both StatID.
                        SQLView = "view_HSPR_FeesDebtsCutSearchSec_Filter";

                        //获取统计表
                        ds = GetList(out PageCount, out Counts, SQLWhere,
                                         Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                                         "StatID", 0, SQLView, "StatID");



                    }

                    //获取系统的费用项目
                    //首先得获取所包含的费用项目
                    string SQLWhere1 = "  and CommID = " + iLoginCommID + " and UserCode = '" + strUserCode + "' ";
                    // The cost filter narrows which cost columns are built, not which rows are
                    // fetched.
                    if (CostIDs != "")
                    {
                        SQLWhere1 += " and CostID in (" + SafeIDs(CostIDs) + ") ";
                    }
                    // Read even for "-1", so the column layout appears even when the page is
                    // empty.
                    DataTable dtCostItem = new VelneRo(ContionString).HSPR_FeesDebtsCutSearchSec_CostItem_Filter(SQLWhere1);
                    //存储要导出的数据
                    DataTable RoomFinSum = new DataTable();
                    // The Chinese captions are the grid field names, so the client binds to these
                    // exact strings.
                    RoomFinSum.Columns.Add("客户名称", typeof(string));
                    RoomFinSum.Columns.Add("组团区域", typeof(string));
                    RoomFinSum.Columns.Add("房屋编号", typeof(string));
                    RoomFinSum.Columns.Add("房屋名称", typeof(string));
                    RoomFinSum.Columns.Add("建筑面积", typeof(string));
                    RoomFinSum.Columns.Add("房屋状态", typeof(string));
                    RoomFinSum.Columns.Add("联系电话", typeof(string));

                    // Names shared by several items get "-CostSNum" added so that column names
                    // stay distinct; for example, two "Water" items numbered 01 and 02 become
                    // "Water-01" and "Water-02".
                    foreach (DataRow drTemp in dtCostItem.Rows)
                    {
                        string CostName1 = drTemp["CostName"].ToString();
                        DataRow[] DataCount1 = dtCostItem.Select(" CostName = '" + AppGlobal.ChkStr(CostName1) + "'");
                        if (DataCount1.Count() > 1)
                        {
                            CostName1 = CostName1 + "-" + drTemp["CostSNum"].ToString();
                        }
                        // An empty name gets no columns; RlpColName swaps ASCII parentheses for
                        // full-width ones in every column name built from a cost name.
                        if (CostName1 != "")
                        {
                            RoomFinSum.Columns.Add(RlpColName(CostName1) + "欠费", typeof(string));
                            RoomFinSum.Columns.Add(RlpColName(CostName1) + "欠费期间", typeof(string));
                        }
                    }

                    RoomFinSum.Columns.Add("合计欠费", typeof(string));
                    RoomFinSum.Columns.Add("合计欠费期间", typeof(string));
                    RoomFinSum.Columns.Add("预交余额", typeof(string));

                    // Each page row is copied into a new output row with the same column naming
                    // rules as the header loop above.
                    foreach (DataRow drTemp in ds.Tables[0].Rows)
                    {
                        // A failure on one row, such as a missing source column, is logged and
                        // that row is left out, while the other rows are still added.
                        try
                        {
                            DataRow dtTemp = RoomFinSum.NewRow();
                            dtTemp["客户名称"] = drTemp["CustName"].ToString();
                            dtTemp["房屋编号"] = drTemp["RoomSign"].ToString();
                            dtTemp["房屋名称"] = drTemp["RoomName"].ToString();
                            dtTemp["组团区域"] = drTemp["RegionName"].ToString();
                            dtTemp["建筑面积"] = drTemp["BuildArea"].ToString();
                            dtTemp["房屋状态"] = drTemp["StateName"].ToString();
                            dtTemp["联系电话"] = drTemp["MobilePhone"].ToString();

                            foreach (DataRow drTemp2 in dtCostItem.Rows)
                            {
                                string CostName1 = drTemp2["CostName"].ToString();
                                DataRow[] SameNameRows = dtCostItem.Select(" CostName = '" + AppGlobal.ChkStr(CostName1) + "'");
                                if (SameNameRows.Count() > 1)
                                {
                                    CostName1 = CostName1 + "-" + drTemp2["CostSNum"].ToString();
                                }
                                // ColSNum picks the view columns that hold this item's values; for
                                // example, ColSNum 3 reads b3 for the amount and e3 for the
                                // period.
                                int ColSNum = AppGlobal.StrToInt(drTemp2["ColSNum"].ToString());
                                // The Contains checks skip items whose empty name produced no
                                // columns.
                                if (dtTemp.Table.Columns.Contains(RlpColName(CostName1) + "欠费"))
                                {
                                    dtTemp[RlpColName(CostName1) + "欠费"] = drTemp["b" + ColSNum.ToString()].ToString();
                                }
                                if (dtTemp.Table.Columns.Contains(RlpColName(CostName1) + "欠费期间"))
                                {
                                    dtTemp[RlpColName(CostName1) + "欠费期间"] = drTemp["e" + ColSNum.ToString()].ToString();
                                }
                            }

                            dtTemp["合计欠费"] = drTemp["TotalAmount"].ToString();
                            dtTemp["合计欠费期间"] = drTemp["TotalPeriod"].ToString();
                            dtTemp["预交余额"] = drTemp["PrecAmount"].ToString();
                            RoomFinSum.Rows.Add(dtTemp);
                        }
                        catch(Exception e)
                        {
                            Logger.Current.WriteLog(e.ToString());                        
                        }
                        
                    }

                    // The total count comes from the second table; in the "-1" branch that table
                    // is the one DataTableTotalSize fills with "0".
                    strJson = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), RoomFinSum);



                    #endregion
                    break;

                #region 欠费统计查询--费用科目
                // Cost subject report: one row per cost item and region, with a column for each
                // month counted from the earliest due date.
                case "FeesDebtSearch3":

                    //欠费统计查询--费用科目
                    ProcCounts = 1;
                    // 24 means the 22 common steps plus Init and the earliest-due-date lookup.
                    ProcCounts1 = 24;

                    //清除临时表
                    BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, 0, 99, AppGlobal.StrToInt(Bp.LoginCorpID), iLoginCommID);

                    if (hiIsSQLData == "-1")
                    {
                        SQLWhere = "AND 1<0 ";
                        Bp.LoginExcelSQL = "";


                        ELBELIA.Model.M_view_HSPR_FeesDebtsCutSearchThd_Filter Modelp = new ELBELIA.Model.M_view_HSPR_FeesDebtsCutSearchThd_Filter();
                        GetEasyUiDs(Modelp, ref ds);
                    }
                    else
                    {
                        if (hiIsSQLData == "1")
                        {

                            //SQL查询数据，否则读取预先计算数据
                            AppGlobal.Statist_Insert(StatSNum, iCorpID, iLoginCommID, strUserCode, "欠收费用查询");

                            #region SQL

                            //初始化临时表-----------
                            ExecFeesDebts(ContionString, iLoginCommID, strUserCode, FeeDueDate1, FeeDueDate2, FeesStopEndDate, FeesDateType, 22, ref ProcCounts);
                            //-----------------------


                            //初始化费用项目临时表
                            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcCounts, ProcCounts1, "");
                            // ExecFeesDebts above got 22 as its own total, while these two steps
                            // report against ProcCounts1 = 24.
                            new VelneRo(ContionString).HSPR_FeesDebtsCutSearchThd_Init(iLoginCommID, strUserCode);
                            ProcCounts = ProcCounts + 1;

                            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcCounts, ProcCounts1, "");
                            // The earliest due date in this user's working data; it sets the first
                            // month of the month loop.
                            string MinDueDateStr = new VelneRo(ContionString).HSPR_FeesDebtsCutSearch_FilterMinDueDate(iLoginCommID, strUserCode);
                            ProcCounts = ProcCounts + 1;

                            // The progress display restarts for the month loop.
                            ProcCounts = 1;


                            //转换开始日期
                            DateTime MinDueDate = AppGlobal.StrToDate(MinDueDateStr);
                            //输出月
                            int Month = AppGlobal.CompDateMonth(MinDueDate, EndDate);
                            int i = 0;

                            // The loop runs from 0 to Month inclusive, so the total is Month + 1;
                            // for example, Month 11 gives 12 steps.
                            ProcCounts1 = Month + 1;

                            //把费用项目填充到临时表
                            for (i = 0; i <= Month; i++)
                            {

                                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcCounts, ProcCounts1, "");

                                // Each call receives i + 1 as the month number, counted from
                                // MinDueDateStr, so it fills one month's slot.
                                new VelneRo(ContionString).HSPR_FeesDebtsCutSearchThd_InsInitFees(iLoginCommID, strUserCode, FeeDueDate1, FeeDueDate2, FeesStopEndDate, MinDueDateStr, FeesDateType, IsProperty, IsPrec, i + 1);
                                ProcCounts = ProcCounts + 1;
                            }
                            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcCounts, ProcCounts1, "");
                            // Builds the report totals after all months are filled.
                            new VelneRo(ContionString).HSPR_FeesDebtsCutSearchThd_Stat(iLoginCommID, strUserCode);
                            ProcCounts = ProcCounts + 1;
                            AppGlobal.Statist_Del(StatSNum);

                            #endregion

                        }

                        // Only the community, the user and, when given, the cost list apply here;
                        // the other filters read above are not used by this report.
                        SQLWhere = "  and CommID = " + iLoginCommID + " and UserCode = '" + strUserCode + "' ";

                        if (CostIDs != "")
                        {
                            SQLWhere += " and CostID in (" + SafeIDs(CostIDs) + ")";
                        }

                        // For "-1" this line is never reached, so the export condition stays
                        // cleared.
                        Bp.LoginExcelSQL = SQLWhere;

                        SQLView = "view_HSPR_FeesDebtsCutSearchThd_Filter";

                        //获取统计表
                        ds = GetList(out PageCount, out Counts, SQLWhere,
                                            Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                                            "StatID", 0, SQLView, "StatID");
                    }


                    // The page is reshaped into a table whose month columns depend on the data.
                    dt = ds.Tables[0];
                    DataTable RoomFinData = new DataTable();
                    RoomFinData.Columns.Add("费用名称", typeof(string));
                    RoomFinData.Columns.Add("组团区域", typeof(string));
                    // An empty page produces only the two fixed columns and no month columns.
                    if (dt.Rows.Count > 0)
                    {
                        // The first row's MinDueDate and FeeDueDate2 set the month range for every
                        // row on the page.
                        DataRow dtR = dt.Rows[0];
                        DateTime FeeDueDate11 = AppGlobal.StrToDate(dtR["FeeDueDate1"].ToString());
                        DateTime FeeDueDate22 = AppGlobal.StrToDate(dtR["FeeDueDate2"].ToString());

                        DateTime MinDueDate = AppGlobal.StrToDate(dtR["MinDueDate"].ToString());
                        //输出月
                        int Month = AppGlobal.CompDateMonth(MinDueDate, FeeDueDate22);

                        int i = 0;

                        // One column per month, named year + "年" + month + "月"; the loop stops
                        // after 360 columns even if Month is larger.
                        for (i = 0; i <= Month; i++)
                        {
                            if (i >= 360)
                            {
                                break;
                            }
                            DateTime dTim = MinDueDate.AddMonths(i);
                            RoomFinData.Columns.Add(dTim.Year.ToString() + "年" + dTim.Month.ToString() + "月", typeof(string));
                        }

                        RoomFinData.Columns.Add("合计", typeof(string));

                        foreach (DataRow drTemp in ds.Tables[0].Rows)
                        {
                            DataRow dtTemp = RoomFinData.NewRow();
                            dtTemp["费用名称"] = drTemp["CostName"].ToString();
                            dtTemp["组团区域"] = drTemp["RegionName"].ToString();

                            for (i = 0; i <= Month; i++)
                            {
                                if (i >= 360)
                                {
                                    break;
                                }
                                DateTime dTim = MinDueDate.AddMonths(i);
                                // Month i is stored in the view column Item(i + 1); for example,
                                // the third month reads Item3.
                                int ItemCounter = i + 1;
                                if (dtTemp.Table.Columns.Contains(dTim.Year.ToString() + "年" + dTim.Month.ToString() + "月"))
                                {
                                    dtTemp[dTim.Year.ToString() + "年" + dTim.Month.ToString() + "月"] = drTemp["Item" + ItemCounter.ToString()].ToString();
                                }
                                
                            }

                            // ItemTotal fills the total column.
                            dtTemp["合计"] = drTemp["ItemTotal"].ToString();
                            RoomFinData.Rows.Add(dtTemp);
                        }
                    }
                    // The total count again comes from the second table of the page result.
                    strJson = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), RoomFinData);
                    



                    #endregion
                    break;

                #region 欠费统计查询--费用来源
                // Arrears subject report: one row per arrears subject, with one HTML summary cell
                // per cost item.
                case "FeesDebtSearch4":

                    //欠费统计查询--费用来源
                    ProcCounts = 1;
                    ProcCounts1 = 25;

                    //清除临时表
                    BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, 0, 99, AppGlobal.StrToInt(Bp.LoginCorpID), iLoginCommID);

                    // Here "-1" loads no blank model; the "AND 1<0" condition is kept and passed
                    // to GetList below, which therefore returns no rows.
                    if (hiIsSQLData == "-1")
                    {
                        SQLWhere = "AND 1<0 ";
                        Bp.LoginExcelSQL = "";
                    }
                    else
                    {
                        if (hiIsSQLData == "1")//SQL查询数据，否则读取预先计算数据
                        {
                            // The common 22 steps come first, then DeleteMain and InsInit, which
                            // together give the starting total of 25.
                            AppGlobal.Statist_Insert(StatSNum, iCorpID, iLoginCommID, strUserCode, "欠收费用查询");

                            ExecFeesDebts(ContionString, iLoginCommID, strUserCode, FeeDueDate1, FeeDueDate2, FeesStopEndDate, FeesDateType, ProcCounts1, ref ProcCounts);

                            //更新统计
                            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcCounts, ProcCounts1, "");
                            new VelneRo(ContionString).HSPR_FeesDebtsCutSearchFour_DeleteMain(iLoginCommID, strUserCode);
                            ProcCounts = ProcCounts + 1;

                            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcCounts, ProcCounts1, "");
                            new VelneRo(ContionString).HSPR_FeesDebtsCutSearchFour_InsInit(iLoginCommID, strUserCode);
                            ProcCounts = ProcCounts + 1;

                            //更新费用
                            SQLWhere = "  and CommID = " + iLoginCommID + " and UserCode = '" + strUserCode + "' ";
                            // Lists the recorded cost items; each one is totalled three times,
                            // once for each StatType.
                            DataTable dt1 = new VelneRo(ContionString).HSPR_FeesDebtsCutSearchSec_CostItem_Filter(SQLWhere);


                            ProcCounts = 1;
                            // The progress display restarts with the cost item count as its total.
                            ProcCounts1 = dt1.Rows.Count;
                            int DataNum = 0;
                            foreach (DataRow dr1 in dt1.Rows)
                            {
                                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcCounts, ProcCounts1, "");
                                long CostID = AppGlobal.StrToLong(dr1["CostID"].ToString());
                                // Items whose CostID converts to 0 are skipped; DataNum counts
                                // only processed items and tells UpdateOne which item's slot to
                                // write.
                                if (CostID != 0)
                                {
                                    //处理方式：
                                    //1欠费统计，2费用科目过滤
                                    DataNum++;
                                    int StatType = 1;

                                    // Each StatType's list returns ArrearsSubID, Counts and Amount
                                    // rows, and every row is written back through UpdateOne under
                                    // the same StatType and DataNum.
                                    DataTable dt2 = new VelneRo(ContionString).HSPR_FeesDebtsCutSearchFour_ListFilter(iLoginCommID, strUserCode, CostID, IsProperty, IsPrec, StatType);

                                    //遍历更新
                                    foreach (DataRow dr2 in dt2.Rows)
                                    {
                                        long ArrearsSubID = AppGlobal.StrToLong(dr2["ArrearsSubID"].ToString());
                                        int SubCounts = AppGlobal.StrToInt(dr2["Counts"].ToString());
                                        decimal Amount = AppGlobal.StrToDec(dr2["Amount"].ToString());

                                        new VelneRo(ContionString).HSPR_FeesDebtsCutSearchFour_UpdateOne(iLoginCommID, strUserCode, StatType, ArrearsSubID, SubCounts, Amount,  DataNum);
                                    }

                                    dt2.Dispose();


                                    //处理方式：
                                    //1欠费统计，2费用科目过滤
                                    StatType = 2;

                                    DataTable dt3 = new VelneRo(ContionString).HSPR_FeesDebtsCutSearchFour_ListFilter(iLoginCommID, strUserCode, CostID, IsProperty,  IsPrec, StatType);
                                    //遍历更新
                                    foreach (DataRow dr3 in dt3.Rows)
                                    {
                                        long ArrearsSubID = AppGlobal.StrToLong(dr3["ArrearsSubID"].ToString());
                                        int SubCounts = AppGlobal.StrToInt(dr3["Counts"].ToString());
                                        decimal Amount = AppGlobal.StrToDec(dr3["Amount"].ToString());

                                        new VelneRo(ContionString).HSPR_FeesDebtsCutSearchFour_UpdateOne(iLoginCommID, strUserCode, StatType, ArrearsSubID, SubCounts, Amount,  DataNum);
                                    }

                                    dt3.Dispose();


                                    //处理方式：
                                    //1欠费统计，2费用科目过滤
                                    StatType = 3;

                                    DataTable dt4 = new VelneRo(ContionString).HSPR_FeesDebtsCutSearchFour_ListFilter(iLoginCommID, strUserCode, CostID, IsProperty,  IsPrec, StatType);
                                    //遍历更新
                                    foreach (DataRow dr4 in dt4.Rows)
                                    {
                                        long ArrearsSubID = AppGlobal.StrToLong(dr4["ArrearsSubID"].ToString());
                                        int SubCounts = AppGlobal.StrToInt(dr4["Counts"].ToString());
                                        decimal Amount = AppGlobal.StrToDec(dr4["Amount"].ToString());

                                        new VelneRo(ContionString).HSPR_FeesDebtsCutSearchFour_UpdateOne(iLoginCommID, strUserCode, StatType, ArrearsSubID, SubCounts, Amount,  DataNum);
                                    }

                                    dt4.Dispose();
                                }
                                ProcCounts = ProcCounts + 1;
                            }
                            dt1.Dispose();


                            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcCounts, ProcCounts1, "");
                            // Recounts the report totals after every item has been written.
                            new VelneRo(ContionString).HSPR_FeesDebtsCutSearchFour_UpdateStatist(iLoginCommID, strUserCode);
                            ProcCounts = ProcCounts + 1;



                            AppGlobal.Statist_Del(StatSNum);
                        }


                        // Overwrites the "-1" condition only when "-1" was not chosen, so that
                        // case keeps "AND 1<0".
                        SQLWhere = "  and CommID = " + iLoginCommID + " and UserCode = '" + strUserCode + "' ";

                        if (ArrearsSubName != "")
                        {
                            // Matches subjects whose name contains the text; ToWildcard prepares
                            // the text before it goes between the "%" signs.
                            SQLWhere += " and ArrearsSubName like '%" + AppGlobal.ToWildcard(ArrearsSubName) + "%' ";
                        }
                    }

                    // The view is read in every branch, including "-1".
                    SQLView = "view_HSPR_FeesDebtsCutSearchFour_Filter";

                    DataTable RoomFinData1 = new DataTable();
                    RoomFinData1.Columns.Add("欠费主体", typeof(string));

                    //获取系统的费用项目
                    //首先得获取所包含的费用项目
                    string SQLWhere2 = "  and CommID = " + iLoginCommID + " and UserCode = '" + strUserCode + "' ";
                    // Collects OR terms so that only subjects with an amount in at least one shown
                    // cost column are kept.
                    string SQLWhere3 = "";
                    if (CostIDs != "")
                    {
                        SQLWhere2 += " and CostID in (" + SafeIDs(CostIDs) + ") ";
                    }
                    // Read for "-1" as well, so the column layout is built even when no rows come
                    // back.
                    DataTable dtCostItem1 = new VelneRo(ContionString).HSPR_FeesDebtsCutSearchSec_CostItem_Filter(SQLWhere2);

                    foreach (DataRow drTemp in dtCostItem1.Rows)
                    {
                        string CostName1 = drTemp["CostName"].ToString();
                        DataRow[] SameNameRows = dtCostItem1.Select(" CostName = '" + AppGlobal.ChkStr(CostName1) + "'");
                        if (SameNameRows.Count() > 1)
                        {
                            CostName1 = CostName1 + "-" + drTemp["CostSNum"].ToString();
                        }

                        // The column is added before the empty-name check, so every cost item gets
                        // a column here.
                        RoomFinData1.Columns.Add(RlpColName(CostName1), typeof(string));

                        int ColSNum = AppGlobal.StrToInt(drTemp["ColSNum"].ToString());

                        if (CostName1 != "")
                        {
                            // Only ColSNum values from 1 to 150 add a term; for example, ColSNum 2
                            // adds "or (BLastAnt2>0 or BThisAnt2>0 or CurAnt2>0)".
                            if (ColSNum > 0 && ColSNum <= 150)
                            {
                                SQLWhere3 = SQLWhere3 + " or (" + "BLastAnt" + ColSNum + ">0 or " + "BThisAnt" + ColSNum + ">0 or " + "CurAnt" + ColSNum + ">0) ";
                            }
                        }


                    }

                    if (SQLWhere3 != "")
                    {
                        // The leading "1=0" makes the bracket true only when one of the OR terms
                        // is true; with no terms at all, no amount condition is added.
                        SQLWhere += " and (1=0 " + SQLWhere3 + ")";
                    }

                    //交接Excel的SQL语句
                    if (hiIsSQLData != "-1")
                    {
                        // For "-1" the export condition stays cleared, even though SQLWhere was
                        // extended above.
                        Bp.LoginExcelSQL = SQLWhere;
                    }




                    //获取统计表
                    ds = GetList(out PageCount, out Counts, SQLWhere,
                                         Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                                         "StatID", 0, SQLView, "StatID");

                    dt = ds.Tables[0];

                    foreach (DataRow drTemp in dt.Rows)
                    {
                        DataRow dtTemp = RoomFinData1.NewRow();
                        // The name is HTML-encoded because the cell is rendered as markup; rows
                        // with StatType 1 are then wrapped in a red font tag.
                        dtTemp["欠费主体"] = HttpUtility.HtmlEncode(drTemp["ArrearsSubName"].ToString());

                        if (drTemp["StatType"].ToString() == "1")//标红
                        {
                            dtTemp["欠费主体"] = "<Font Color='red'>" + HttpUtility.HtmlEncode(drTemp["ArrearsSubName"].ToString()) + "</Font>";
                        }

                        //遍历费用绑定
                        foreach (DataRow drTemp2 in dtCostItem1.Rows)
                        {
                            string CostName1 = drTemp2["CostName"].ToString();
                            int ColSNum = AppGlobal.StrToInt(drTemp2["ColSNum"].ToString());

                            DataRow[] SameNameRows = dtCostItem1.Select(" CostName = '" + AppGlobal.ChkStr(CostName1) + "'");
                            if (SameNameRows.Count() > 1)
                            {
                                CostName1 = CostName1 + "-" + drTemp2["CostSNum"].ToString();
                            }

                            if (dtTemp.Table.Columns.Contains(RlpColName(CostName1)))
                            {
                                // Six labelled lines joined by "<br>": prior-year,
                                // earlier-this-year and current-period amounts and household
                                // counts, all read from the columns suffixed with ColSNum.
                                string Temp1 = "往年欠费金额:" + AppGlobal.StrToDec(drTemp["BLastAnt" + ColSNum].ToString()).ToString() + "<br>"
                                             + "往年欠费户数:" + AppGlobal.StrToInt(drTemp["BLastCnt" + ColSNum].ToString()).ToString() + "<br>"
                                             + "本年前期欠费金额:" + AppGlobal.StrToDec(drTemp["BThisAnt" + ColSNum].ToString()).ToString() + "<br>"
                                             + "本年前期欠费户数:" + AppGlobal.StrToInt(drTemp["BThisCnt" + ColSNum].ToString()).ToString() + "<br>"
                                             + "本期欠费金额:" + AppGlobal.StrToDec(drTemp["CurAnt" + ColSNum].ToString()).ToString() + "<br>"
                                             + "本期欠费户数:" + AppGlobal.StrToInt(drTemp["CurCnt" + ColSNum].ToString()).ToString() + "";
                                if (drTemp["StatType"].ToString() == "1")
                                {
                                    Temp1 = "<Font Color='red'>" + Temp1 + "</Font>";
                                }
                                dtTemp[RlpColName(CostName1)] = Temp1;
                            }

                        }
                        RoomFinData1.Rows.Add(dtTemp);

                    }



                    // The total count comes from the second table that the paging procedure
                    // returns.
                    strJson = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), RoomFinData1);




                    #endregion
                    break;

                #region  欠费统计查询--欠费类型
                // Arrears type report: one row per arrears subject and reason, with one HTML
                // summary cell per region.
                case "FeesDebtSearch5":

                    //欠费统计查询--欠费类型
                    ProcCounts = 1;
                    ProcCounts1 = 25;


                    //清除临时表
                    BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, 0, 99, AppGlobal.StrToInt(Bp.LoginCorpID), iLoginCommID);

                    //获取系统的组团区域
                    //首先得获取所包含的组团
                    DBComTables.House.TbHSPRRegion Model1 = new DBComTables.House.TbHSPRRegion();
                    // Regions of this community that are not marked deleted; their order here sets
                    // the numbered column slots used when reading.
                    Model1.SQLEx = " and CommID = " + iLoginCommID + " and isnull(IsDelete,0) = 0 ";
                    DataTable dtRegion = new VelneRo(ContionString).HSPR_Region_Base_Filter(ref Model1);

                    // The added row has RegionSNum 0, so debts that belong to no region get their
                    // own "other region" column, placed last.
                    DataRow dtNew = dtRegion.NewRow();
                    dtNew["RegionSNum"] = 0;
                    dtNew["RegionName"] = "其它组团区域";
                    dtRegion.Rows.Add(dtNew);
                    dtRegion.AcceptChanges();

                    // For "-1" the rebuild is skipped here, and the condition is blanked later, at
                    // 1167.
                    if (hiIsSQLData == "1")//SQL查询数据，否则读取预先计算数据
                    {
                        AppGlobal.Statist_Insert(StatSNum, iCorpID, iLoginCommID, strUserCode, "欠收费用查询");

                        ExecFeesDebts(ContionString, iLoginCommID, strUserCode, FeeDueDate1, FeeDueDate2, FeesStopEndDate, FeesDateType, ProcCounts1, ref ProcCounts);

                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcCounts, ProcCounts1, "");
                        new VelneRo(ContionString).HSPR_FeesDebtsCutSearchFive_DeleteMain(iLoginCommID, strUserCode);
                        ProcCounts = ProcCounts + 1;

                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcCounts, ProcCounts1, "");
                        new VelneRo(ContionString).HSPR_FeesDebtsCutSearchFive_InsInit(iLoginCommID, strUserCode);
                        ProcCounts = ProcCounts + 1;



                        int DataNum = 0;


                        ProcCounts = 1;
                        // The progress total is the region count, including the added row, plus
                        // one for the final UpdateStatist step.
                        ProcCounts1 = dtRegion.Rows.Count + 1;

                        //先更新组团区域
                        foreach (DataRow dtReg in dtRegion.Rows)
                        {
                            int RegionSNum = AppGlobal.StrToInt(dtReg["RegionSNum"].ToString());



                            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcCounts, ProcCounts1, "");

                            // DataNum is the 1-based position of the region in dtRegion; 1213
                            // relies on the same order when it reads the columns back.
                            DataNum++;

                            //更新费用
                            //处理方式[
                            //1欠费统计，
                            //2余款统计]，
                            //3费用科目过滤

                            //欠费统计
                            int StatType = 1;
                            // Three passes per region, with StatType 1, 2 and 3; each row also
                            // passes its ArrearsTypeCode to UpdateOne.
                            DataTable dt2 = new VelneRo(ContionString).HSPR_FeesDebtsCutSearchFive_ListFilter(iLoginCommID, strUserCode, RegionSNum, IsProperty,  IsPrec, StatType);
                            foreach (DataRow dr2 in dt2.Rows)
                            {
                                long ArrearsSubID = AppGlobal.StrToLong(dr2["ArrearsSubID"].ToString());
                                string ArrearsTypeCode = dr2["ArrearsTypeCode"].ToString();
                                int SubCounts = AppGlobal.StrToInt(dr2["Counts"].ToString());
                                decimal Amount = AppGlobal.StrToDec(dr2["Amount"].ToString());

                                new VelneRo(ContionString).HSPR_FeesDebtsCutSearchFive_UpdateOne(iLoginCommID, strUserCode, StatType, ArrearsSubID, ArrearsTypeCode, SubCounts, Amount, DataNum);

                            }
                            dt2.Dispose();

                            StatType = 2;
                            DataTable dt4 = new VelneRo(ContionString).HSPR_FeesDebtsCutSearchFive_ListFilter(iLoginCommID, strUserCode, RegionSNum, IsProperty,  IsPrec, StatType);
                            foreach (DataRow dr4 in dt4.Rows)
                            {
                                long ArrearsSubID = AppGlobal.StrToLong(dr4["ArrearsSubID"].ToString());
                                string ArrearsTypeCode = dr4["ArrearsTypeCode"].ToString();
                                int SubCounts = AppGlobal.StrToInt(dr4["Counts"].ToString());
                                decimal Amount = AppGlobal.StrToDec(dr4["Amount"].ToString());

                                new VelneRo(ContionString).HSPR_FeesDebtsCutSearchFive_UpdateOne(iLoginCommID, strUserCode, StatType, ArrearsSubID, ArrearsTypeCode, SubCounts, Amount, DataNum);

                            }
                            dt4.Dispose();

                            //费用科目
                            StatType = 3;
                            DataTable dt5 = new VelneRo(ContionString).HSPR_FeesDebtsCutSearchFive_ListFilter(iLoginCommID, strUserCode, RegionSNum, IsProperty,  IsPrec, StatType);
                            foreach (DataRow dr5 in dt5.Rows)
                            {
                                long ArrearsSubID = AppGlobal.StrToLong(dr5["ArrearsSubID"].ToString());
                                string ArrearsTypeCode = dr5["ArrearsTypeCode"].ToString();
                                int SubCounts = AppGlobal.StrToInt(dr5["Counts"].ToString());
                                decimal Amount = AppGlobal.StrToDec(dr5["Amount"].ToString());

                                new VelneRo(ContionString).HSPR_FeesDebtsCutSearchFive_UpdateOne(iLoginCommID, strUserCode, StatType, ArrearsSubID, ArrearsTypeCode, SubCounts, Amount, DataNum);

                            }
                            dt5.Dispose();




                            ProcCounts = ProcCounts + 1;
                        }



                        #region  更新统计
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcCounts, ProcCounts1, "");

                        // Recounts the totals after every region has been written.
                        new VelneRo(ContionString).HSPR_FeesDebtsCutSearchFive_UpdateStatist(iLoginCommID, strUserCode);
                        ProcCounts = ProcCounts + 1;

                        AppGlobal.Statist_Del(StatSNum);
                        #endregion

                    }


                    // Base condition for the report read; a non-empty ArrearsSubName adds a
                    // contains match on the subject name.
                    SQLWhere = "  and CommID = " + iLoginCommID + " and UserCode = '" + strUserCode + "' ";

                    if (ArrearsSubName != "")
                    {
                        SQLWhere += " and ArrearsSubName like '%" + AppGlobal.ToWildcard(ArrearsSubName) + "%' ";
                    }

                    //交接Excel的SQL语句
                    Bp.LoginExcelSQL = SQLWhere;
                    // "-1" replaces the whole condition after the export text was set, and clears
                    // that export text again.
                    if (hiIsSQLData == "-1")
                    {
                        SQLWhere = "AND 1<0 ";
                        Bp.LoginExcelSQL = "";
                    }

                    SQLView = "view_HSPR_FeesDebtsCutSearchFive_Filter";

                    DataTable RoomFinData2 = new DataTable();
                    RoomFinData2.Columns.Add("欠费主体", typeof(string));
                    RoomFinData2.Columns.Add("欠费原因", typeof(string));

                    // A region gets a column when RegionSNums is empty, or when its number appears
                    // in the RegionSNums text according to IndexOf.
                    foreach (DataRow drReg in dtRegion.Rows)
                    {
                        string RegionSNum = drReg["RegionSNum"].ToString();
                        string RegionName = drReg["RegionName"].ToString();
                        if ((RegionSNums != "" && RegionSNums.IndexOf(RegionSNum) >= 0) || RegionSNums == "")
                        {
                            if (RegionName != "")
                            {
                                // Regions with the same name share one column.
                                if (!RoomFinData2.Columns.Contains(RegionName))
                                    RoomFinData2.Columns.Add(RegionName, typeof(string));
                            }
                        }

                    }

                    //获取统计表
                    ds = GetList(out PageCount, out Counts, SQLWhere,
                                         Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                                         "StatID", 0, SQLView, "StatID");

                    dt = ds.Tables[0];
                    foreach (DataRow drTemp in dt.Rows)
                    {
                        DataRow dtTemp = RoomFinData2.NewRow();
                        // The subject name is HTML-encoded before any markup is added; the reason
                        // name is used as it stands.
                        string ArrearsSubName1 = HttpUtility.HtmlEncode(drTemp["ArrearsSubName"].ToString());
                        string ArrearsTypeName = drTemp["ArrearsTypeName"].ToString();
                        if (drTemp["StatType"].ToString() == "1")
                        {
                            ArrearsSubName1 = "<Font Color='red'>" + ArrearsSubName1 + "</Font>";
                            ArrearsTypeName = "<Font Color='red'>" + ArrearsTypeName + "</Font>";
                        }
                        dtTemp["欠费主体"] = ArrearsSubName1;
                        dtTemp["欠费原因"] = ArrearsTypeName;

                        // The counter advances for every region, including filtered ones, so the
                        // Nth region in dtRegion always reads BLastAntN and the matching columns.
                        int RegionCounter = 1;

                        //遍历组团区域绑定
                        foreach (DataRow drReg in dtRegion.Rows)
                        {
                            string RegionSNum = drReg["RegionSNum"].ToString();
                            string RegionName = drReg["RegionName"].ToString();
                            if ((RegionSNums != "" && RegionSNums.IndexOf(RegionSNum) >= 0) || RegionSNums == "")
                            {
                                if (dtTemp.Table.Columns.Contains(RegionName))
                                {
                                    if (dtTemp.Table.Columns.Contains(RegionName))
                                    {
                                        // Same six-line summary as FeesDebtSearch4, but the column
                                        // suffix is the region's position rather than a cost
                                        // column number.
                                        string Temp1 = "往年欠费金额:" + AppGlobal.StrToDec(drTemp["BLastAnt" + RegionCounter].ToString()).ToString() + "<br>"
                                                     + "往年欠费户数:" + AppGlobal.StrToInt(drTemp["BLastCnt" + RegionCounter].ToString()).ToString() + "<br>"
                                                     + "本年前期欠费金额:" + AppGlobal.StrToDec(drTemp["BThisAnt" + RegionCounter].ToString()).ToString() + "<br>"
                                                     + "本年前期欠费户数:" + AppGlobal.StrToInt(drTemp["BThisCnt" + RegionCounter].ToString()).ToString() + "<br>"
                                                     + "本期欠费金额:" + AppGlobal.StrToDec(drTemp["CurAnt" + RegionCounter].ToString()).ToString() + "<br>"
                                                     + "本期欠费户数:" + AppGlobal.StrToInt(drTemp["CurCnt" + RegionCounter].ToString()).ToString() + "";
                                        if (drTemp["StatType"].ToString() == "1")
                                        {
                                            Temp1 = "<Font Color='red'>" + Temp1 + "</Font>";
                                        }
                                        dtTemp[RegionName] = Temp1;
                                    }
                                }
                            }

                            RegionCounter++;
                        }
                        RoomFinData2.Rows.Add(dtTemp);

                    }

                    dtRegion.Dispose();

                    // The total count comes from the second table that the paging procedure
                    // returns.
                    strJson = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), RoomFinData2);



                    #endregion

                    break;
                // Customer total report: one row per customer and room with debts up to the end of
                // the year given in nYear.
                case "FeesDebtSearch6"://欠费统计查询
                    //欠费统计查询
                    ProcCounts = 1;
                    // 22 matches the ExecFeesDebts step count; the InsInit step after it is
                    // counted on top of that.
                    ProcCounts1 = 22;

                    //清除临时表
                    BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, 0, 99, AppGlobal.StrToInt(Bp.LoginCorpID), iLoginCommID);

                    if (hiIsSQLData == "-1")
                    {
                        SQLWhere = "AND 1<0 ";
                        Bp.LoginExcelSQL = "";
                        ELBELIA.Model.M_view_HSPR_FeesDebtsCutSearchFst_FilterABC Modelp = new ELBELIA.Model.M_view_HSPR_FeesDebtsCutSearchFst_FilterABC();
                        GetEasyUiDs(Modelp, ref ds);
                    }
                    else
                    {
                        if (hiIsSQLData == "1")//SQL查询数据，否则读取预先计算数据
                        {
                            int YearV = 1990;
                            int MonthV = 1;
                            int DayV = 1;

                            // The rebuild ignores the form's date range: the start comes from the
                            // constants above, and the end becomes the last second of the last day
                            // of nYear.
                            FeeDueDate1 = AppGlobal.CheckDateTime(YearV.ToString(), MonthV.ToString(), DayV.ToString(), "00", "00", "00");

                            YearV = AppGlobal.StrToInt(nYear);
                            MonthV = 12;
                            DayV = 31;
                            FeeDueDate2 = AppGlobal.CheckDateTime(YearV.ToString(), MonthV.ToString(), DayV.ToString(), "23", "59", "59");
                            //插入收费统计
                            AppGlobal.InsCostID(CostIDs, StanIDs, OptUserCode, StatSNum, ContionString);
                            //插入房态统计
                            AppGlobal.InsRoomID(RoomIDs, OptUserCode, StatSNum, ContionString);
                            //插入车位统计
                            AppGlobal.InsParkID(ParkIDs, OptUserCode, StatSNum, ContionString);

                            string StatSNum1 = System.Guid.NewGuid().ToString();
                            AppGlobal.Statist_Insert(StatSNum1, iCorpID, iLoginCommID, strUserCode, "欠收费用查询");

                            ExecFeesDebts(ContionString, iLoginCommID, strUserCode, FeeDueDate1, FeeDueDate2, FeesStopEndDate, FeesDateType, ProcCounts1, ref ProcCounts);

                            ProcCounts = ProcCounts + 1;
                            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcCounts, ProcCounts1, "HSPR_FeesDebtsCutSearchFst_InsInit");
                            // Builds the customer-level rows from the freshly computed fees,
                            // passing the date type, the standards and the two flags.
                            new VelneRo(ContionString).HSPR_FeesDebtsCutSearchFst_InsInit(iLoginCommID, strUserCode, FeesDateType, StanIDs, IsProperty, IsPrec);
                            AppGlobal.Statist_Del(StatSNum1);

                        }
                        else
                        {
                            // Without a rebuild only the parking list is inserted, because only
                            // the _nn condition below depends on StatSNum.
                            AppGlobal.InsParkID(ParkIDs, OptUserCode, StatSNum, ContionString);
                        }

                        string RoomStatesStr = AppGlobal.GetViewSearchFlag(CostIDs, RoomIDs, ParkIDs);
                        SQLWhere = "";

                        // Only rows with a positive total debt are kept.
                        SQLWhere = " and CommID = " + iLoginCommID + " and UserCode = '" + AppGlobal.ChkStr(strUserCode) + "' and TotalAmount > 0 ";

                        //楼幢
                        if (BuildSNums.ToString() != "")
                        {
                            SQLWhere += " and BuildSNum in (" + SafeIDs(BuildSNums) + ") ";
                        }

                        if (RegionSNums.ToString() != "")
                        {
                            SQLWhere += " and RegionSNum in (" + SafeIDs(RegionSNums) + ") ";
                        }

                        if (AppGlobal.StrToLong(CustTypeID) != 0)
                        {
                            SQLWhere += " and CustTypeID = " + AppGlobal.ChkStr(CustTypeID) + " ";
                        }

                        if (AppGlobal.StrToLong(ChargeTypeID) != 0)
                        {
                            SQLWhere += " and ChargeTypeID = " + AppGlobal.ChkStr(ChargeTypeID) + " ";
                        }
                        //多状态
                        if (RoomStates != "")
                        {
                            // The first entry decides the column for the whole list: "1001,1002"
                            // compares RoomState with both values, while "1,2" compares
                            // NowRoomState; unlike the single RoomState filter, the values are not
                            // reduced modulo 1000.
                            string[] RoomStatesArr = RoomStates.Split(',');
                            if (RoomStatesArr.Length > 0)
                            {
                                if (AppGlobal.StrToInt(RoomStatesArr[0]) >= 1000)
                                {
                                    SQLWhere += " and RoomState in (" + SafeIDs(RoomStates) + ") ";
                                }
                                else
                                {
                                    SQLWhere += " and NowRoomState in  (" + SafeIDs(RoomStates) + ") ";
                                }
                            }
                        }
                        if (RoomID != "")
                        {
                            SQLWhere += " And RoomID = " + AppGlobal.StrToLong(RoomID) + " ";
                        }

                        if (CustID != "")
                        {
                            SQLWhere += " And CustID = " + AppGlobal.StrToLong(CustID) + " ";
                        }

                        //范围条件
                        if (Data.Columns.Contains("SearchRange"))
                        {
                            int iSearchRange = AppGlobal.StrToInt(dr["SearchRange"].ToString());
                            if (iSearchRange == 1)
                            {
                                SQLWhere += " And BankIDs <> '' and BankAccount <> '' ";
                            }
                            if (iSearchRange == 2)
                            {
                                SQLWhere += " And (isnull(BankIDs,'') = '' or isnull(BankAccount,'') = '') ";
                            }
                        }

                        //银行条件
                        string BankName = "";
                        if (Data.Columns.Contains("BankName"))
                        {
                            BankName = dr["BankName"].ToString();
                            if (BankName != "")
                            {
                                SQLWhere += " And BankName = '" + AppGlobal.ChkStr(BankName) + "' ";
                            }
                        }


                        if (CarparkIDs != "")
                        {
                            SQLWhere += " And CarparkID in (" + SafeIDs(CarparkIDs) + ") ";
                        }

                        // Cost and room lists here only repeat the user match, plus a direct
                        // CostID list; only parking uses the StatSNum list.
                        if (CostIDs != "")
                        {
                            SQLWhere += " and UserCode='" + OptUserCode + "'";
                            SQLWhere += " AND CostID IN(" + SafeIDs(CostIDs) + ")";
                        }
                        if (RoomIDs != "")
                        {
                            SQLWhere += " and UserCode='" + OptUserCode + "'";
                        }
                        if (ParkIDs != "")
                        {
                            SQLWhere += " and OptUserCode_nn = '" + OptUserCode + "' and OptCode_nn = '" + StatSNum + "' ";
                        }

                        //交接Excel的SQL语句
                        Bp.LoginExcelSQL = SQLWhere;

                        // Same suffix rule as FeesDebtSearch1; the page is sorted by user,
                        // community, customer and room.
                        SQLView = "view_HSPR_FeesDebtsCutSearchFst_Filter" + AppGlobal.GetViewSearchFlag(CostIDs, RoomIDs, ParkIDs);

                        //获取统计表
                        ds = GetList(out PageCount, out Counts, SQLWhere,
                                          Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                                          "UserCode,CommID,CustID,RoomID", 0, SQLView, "StatID");
                    }

                    // Serializes the whole DataSet without reshaping.
                    strJson = JSONHelper.ToEasyUiGrid(ds);

                    break;
                // Cross report over regions, cost items and room states; each valid combination
                // adds its own totals.
                case "FeesDebtSearch8":
                    //欠费统计查询--费用明细交叉
                    ProcCounts = 1;
                    ProcCounts1 = 24;

                    //清除临时表
                    BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, 0, 99, AppGlobal.StrToInt(Bp.LoginCorpID), iLoginCommID);

                    // For "-1" the condition keeps "AND 1<0", and 1582 appends the base clauses to
                    // it, so the read returns no rows.
                    if (hiIsSQLData == "-1")
                    {
                        SQLWhere = "AND 1<0 ";
                        Bp.LoginExcelSQL = "";
                    }
                    else if (hiIsSQLData == "1")
                    {
                        // An empty cost list is replaced by every non-deleted cost item of the
                        // community, joined with commas.
                        if (CostIDs == "")
                        {
                            CostIDs = "";
                            DBComTables.Charges.TbHSPRCostItem Model1st = new DBComTables.Charges.TbHSPRCostItem();
                            Model1st.SQLEx = " and CommID = " + iLoginCommID + " and isnull(IsDelete,0) = 0 ";
                            DataTable dt1 = new VelneRo(ContionString).HSPR_CostItem_Base_Filter(ref Model1st);
                            foreach (DataRow dr1 in dt1.Rows)
                            {
                                if (CostIDs != "")
                                {
                                    CostIDs = CostIDs + "," + dr1["CostID"].ToString();
                                }
                                else
                                {
                                    CostIDs = dr1["CostID"].ToString();
                                }

                            }

                            dt1.Dispose();
                        }
                        // An empty region list is replaced in the same way, by every non-deleted
                        // region of the community.
                        if (RegionSNums == "")
                        {
                            RegionSNums = "";
                            DBComTables.House.TbHSPRRegion Model1st = new DBComTables.House.TbHSPRRegion();
                            Model1st.SQLEx = " and CommID = " + iLoginCommID + " and isnull(IsDelete,0) = 0 ";
                            DataTable dt1 = new VelneRo(ContionString).HSPR_Region_Base_Filter(ref Model1st);
                            foreach (DataRow dr1 in dt1.Rows)
                            {
                                if (RegionSNums != "")
                                {
                                    RegionSNums = RegionSNums + "," + dr1["RegionSNum"].ToString();
                                }
                                else
                                {
                                    RegionSNums = dr1["RegionSNum"].ToString();
                                }

                            }

                            dt1.Dispose();
                        }
                        if (RoomStates == "")
                        {
                            RoomStates = "";
                            DBComTables.House.TbHSPRRoomState Model1st = new DBComTables.House.TbHSPRRoomState();
                            Model1st.SQLEx = " and isnull(IsDelete,0) = 0 ";
                            // Room states are read through Bp.LoginSQLConnStr, not ContionString,
                            // and without a community filter.
                            DataTable dt1 = new VelneRo(Bp.LoginSQLConnStr).HSPR_RoomState_Filter(ref Model1st);
                            foreach (DataRow dr1 in dt1.Rows)
                            {
                                if (RoomStates != "")
                                {
                                    RoomStates = RoomStates + "," + dr1["RoomState"].ToString();
                                }
                                else
                                {
                                    RoomStates = dr1["RoomState"].ToString();
                                }

                            }

                            dt1.Dispose();
                        }
                        // Each array starts with one blank entry so that the loops still run once,
                        // while its length stays 0 for the step count below.
                        string[] CostIDsArr = { "" };
                        int CostIDsArrLen = 0;
                        if (CostIDs != "")
                        {
                            CostIDsArr = CostIDs.Split(',');
                            CostIDsArrLen = CostIDsArr.Length;
                        }
                        string[] RegionArr = { "" };
                        int RegionArrLen = 0;
                        if (RegionSNums != "")
                        {
                            RegionArr = RegionSNums.Split(',');
                            RegionArrLen = RegionArr.Length;
                        }
                        string[] RoomStatesArr = { "" };
                        int RoomStatesArrLen = 0;
                        if (RoomStates != "")
                        {
                            RoomStatesArr = RoomStates.Split(',');
                            RoomStatesArrLen = RoomStatesArr.Length;
                        }

                        // 24 fixed steps plus one per combination; for example, 3 costs × 2
                        // regions × 4 states gives 24 + 24 = 48.
                        ProcCounts1 = 24 + CostIDsArrLen * RegionArrLen * RoomStatesArrLen;

                        //SQL查询数据，否则读取预先计算数据
                        AppGlobal.Statist_Insert(StatSNum, iCorpID, iLoginCommID, strUserCode, "欠收费用查询");
                        // The common steps report against the enlarged total.
                        ExecFeesDebts(ContionString, iLoginCommID, strUserCode, FeeDueDate1, FeeDueDate2, FeesStopEndDate, FeesDateType, ProcCounts1, ref ProcCounts);

                        //初始化临时表
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcCounts, ProcCounts1, "");

                        // Clears this user's cross-report rows before the loops fill them again.
                        new VelneRo(ContionString).HSPR_FeesDebtsCutSearchEight_DeleteMain(iLoginCommID, strUserCode);

                        ProcCounts = ProcCounts + 1;

                        //循环
                        foreach (string RegionID in RegionArr)
                        {
                            int iRegionID = AppGlobal.StrToInt(RegionID);
                            // InsInit runs once for each region entry, before that region's cost
                            // and state combinations.
                            new VelneRo(ContionString).HSPR_FeesDebtsCutSearchEight_InsInit(iLoginCommID, strUserCode, iRegionID);
                            foreach (string CostIDs1 in CostIDsArr)
                            {
                                foreach (string RoomStates1 in RoomStatesArr)
                                {
                                    long CostID = AppGlobal.StrToLong(CostIDs1);
                                    int RoomStates2 = AppGlobal.StrToInt(RoomStates1);
                                    // Only combinations whose three values are all positive are
                                    // queried, and only those advance the progress display.
                                    if (CostID > 0 && iRegionID > 0 && RoomStates2 > 0)
                                    {
                                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcCounts, ProcCounts1, "");
                                        //查询对应组团，费用，房态属性的数据
                                        DataTable dt2 = new VelneRo(ContionString).HSPR_FeesDebtsCutSearchEight_ListFilter(iLoginCommID, strUserCode, CostID, iRegionID, RoomStates2);
                                        foreach (DataRow dr2 in dt2.Rows)
                                        {
                                            decimal DueAmount = AppGlobal.StrToDec(dr2["DueAmount"].ToString());
                                            decimal WaivAmount = AppGlobal.StrToDec(dr2["WaivAmount"].ToString());
                                            decimal PaidAmount = AppGlobal.StrToDec(dr2["PaidAmount"].ToString());
                                            decimal PrecAmount = AppGlobal.StrToDec(dr2["PrecAmount"].ToString());
                                            decimal DebtsAmount = AppGlobal.StrToDec(dr2["DebtsAmount"].ToString());
                                            decimal RefundAmount = AppGlobal.StrToDec(dr2["RefundAmount"].ToString());
                                            decimal LateFeeAmount = AppGlobal.StrToDec(dr2["LateFeeAmount"].ToString());

                                            // Each returned row's seven amounts are added for its
                                            // room state.
                                            new VelneRo(ContionString).HSPR_FeesDebtsCutSearchEight_InsUpdate(iLoginCommID, strUserCode, RoomStates2, DueAmount, WaivAmount, PaidAmount, PrecAmount, DebtsAmount, RefundAmount, LateFeeAmount);


                                        }
                                        dt2.Dispose();

                                        ProcCounts = ProcCounts + 1;
                                    }


                                }


                            }

                        }


                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcCounts, ProcCounts1, "");
                        // Recounts the totals once every combination has been processed.
                        new VelneRo(ContionString).HSPR_FeesDebtsCutSearchEight_UpdateStatist(iLoginCommID, strUserCode);
                        ProcCounts = ProcCounts + 1;

                        AppGlobal.Statist_Del(StatSNum);

                    }
                    // Appends to SQLWhere instead of replacing it, so a "-1" request keeps its
                    // "AND 1<0" prefix.
                    SQLWhere = SQLWhere + " and CommID = " + iLoginCommID + " and UserCode = '" + strUserCode + "' ";


                    SQLView = "view_HSPR_FeesDebtsCutSearchEight_Filter";

                    if (hiIsSQLData != "-1")
                    {
                        Bp.LoginExcelSQL = SQLWhere;
                    }


                    //获取统计表
                    ds = GetList(out PageCount, out Counts, SQLWhere,
                                      Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                                      "StatID", 0, SQLView, "StatID");


                    dt = ds.Tables[0];


                    // The page table is returned without reshaping, with the total read from the
                    // second table.
                    strJson = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), dt);


                    break;
            }
            // An OpType that matched no case returns the empty string set at the start.
            return strJson;
        }



        /// <summary>
        /// 替换列名中特殊字符
        /// </summary>
        /// <param name="ColName"></param>
        /// <returns></returns>
        private string RlpColName(string ColName)
        {
            // Example: "Water(A)" becomes "Water（A）"; only round parentheses are replaced.
            ColName = ColName.Replace("(", "（");
            ColName = ColName.Replace(")", "）");
            return ColName;
        }

        /// <summary>
        /// 只保留编号列表中的整数编号
        /// </summary>
        /// <param name="IDs">逗号分隔的编号</param>
        /// <returns></returns>
        private string SafeIDs(string IDs)
        {
            // Entries are trimmed and kept only if they parse as a long; null is treated as empty,
            // so " 5,a, 12" gives "5,12" and null gives "".
            List<string> list = new List<string>();
            foreach (string ID in (IDs ?? "").Split(','))
            {
                long Value;
                if (long.TryParse(ID.Trim(), out Value))
                {
                    list.Add(ID.Trim());
                }
            }
            return string.Join(",", list);
        }

        /// <summary>
        /// 只允许比较运算符
        /// </summary>
        /// <param name="Symbol"></param>
        /// <returns></returns>
        private string SafeCompSymbol(string Symbol)
        {
            // The trimmed symbol must match one of these six exactly; anything else, such as "=>",
            // becomes "=".
            string[] Symbols = { "=", ">", "<", ">=", "<=", "<>" };
            string Value = (Symbol ?? "").Trim();
            return Symbols.Contains(Value) ? Value : "=";
        }

        /// <summary>
        /// 获取统计信息
        /// </summary>
        /// <param name="PageCount">总页数</param>
        /// <param name="Counts">总记录条数</param>
        /// <param name="StrCondition">条件</param>    
        /// <param name="PageIndex">查询页数</param>
        /// <param name="PageSize">一页查询数</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="Sort">排序方式0升1降</param>
        /// <param name="SQLView">视图</param>
        /// <param name="SQLParaKey">主键</param>
        /// <returns></returns>
        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string SQLParaKey)
        {

            // Sets a static connection string on the helper class, so it affects every other user
            // of that class.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.ContionString_Burst_Charge_Main.ToString();

            // The order of this array matters: indexes 0 to 6 are inputs filled below, and 7 and 8
            // are the output parameters read after the call.
            SqlParameter[] parameters ={
                                    new SqlParameter("@FldName", SqlDbType.VarChar,255),
                                    new SqlParameter("@PageSize", SqlDbType.Int),
                                    new SqlParameter("@PageIndex", SqlDbType.Int),
                                    new SqlParameter("@FldSort", SqlDbType.VarChar,1000),
                                    new SqlParameter("@Sort",  SqlDbType.Int),
                                    new SqlParameter("@StrCondition", SqlDbType.VarChar,8000),
                                    new SqlParameter("@Id", SqlDbType.VarChar,50),
                                    new SqlParameter("@PageCount", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
                                   new SqlParameter("@Counts", SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)};
            // "*" returns every column of the view, which the reshaping code then reads by name.
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // The procedure receives the whole query text; StrCondition must begin with " and" to
            // follow "WHERE 1=1", or be empty.
            parameters[5].Value = "SELECT * FROM " + SQLView + " WHERE 1=1 " + StrCondition;
            parameters[6].Value = SQLParaKey;

            ELBELIA.DBUtility.DbHelperSQLP FrameDB = new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Main.ToString());
            string sql = "Proc_System_TurnPage";
            // The result set is named "RetDataSet", the same name that GetEasyUiDs uses for empty
            // results.
            DataSet ds = FrameDB.RunProcedure(sql, parameters, "RetDataSet");
            // Output values are only available after the procedure has run.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return ds;
        }


        /// <summary>
        /// 根据参数执行欠费统计
        /// </summary>
        /// <param name="SQLConnStr"></param>
        /// <param name="iCommID"></param>
        /// <param name="strUserCode"></param>
        /// <param name="strFeeDueDate1"></param>
        /// <param name="strFeeDueDate2"></param>
        /// <param name="strCutEndDate"></param>
        /// <param name="iFeesDateType"></param>
        /// <param name="DataCount"></param>
        /// <param name="k"></param>
        private void ExecFeesDebts(string SQLConnStr, int iCommID, string strUserCode, string strFeeDueDate1, string strFeeDueDate2, string strCutEndDate, int iFeesDateType, int DataCount, ref int k)
        {


            //初始化费用-------------------
            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "HSPR_FeesDebtsCutSearch_InsInitFees");
            // Runs 22 procedure steps in a fixed order against the same working rows; each step is
            // announced with its procedure name and then advances k, so a caller's counter grows
            // by 22.
            new VelneRo(SQLConnStr).HSPR_FeesDebtsCutSearch_InsInitFees(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strCutEndDate, iFeesDateType);
            k = k + 1;


            //计算实收-------------------
            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "HSPR_FeesDebtsCutSearch_PaidUpdate");
            new VelneRo(SQLConnStr).HSPR_FeesDebtsCutSearch_PaidUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strCutEndDate, iFeesDateType);
            k = k + 1;
            //-----------------------

            //计算退款-------------------
            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "HSPR_FeesDebtsCutSearch_AdvancePaidUpdate");
            new VelneRo(SQLConnStr).HSPR_FeesDebtsCutSearch_AdvancePaidUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strCutEndDate, iFeesDateType);
            k = k + 1;
            //-----------------------

            //计算预存-------------------
            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "HSPR_FeesDebtsCutSearch_PrecPaidUpdate");
            new VelneRo(SQLConnStr).HSPR_FeesDebtsCutSearch_PrecPaidUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strCutEndDate, iFeesDateType);
            k = k + 1;
            //-----------------------


            //计算预抵(2012-3-12 修改为首先优先冲减冲减费用，2012-7-10 修改为优先抵滞纳金)
            for (int i = 0; i <= 1; i++)
            {
                //费用预抵
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "HSPR_FeesDebtsCutSearch_OffsetPreUpdate_" + i);
                new VelneRo(SQLConnStr).HSPR_FeesDebtsCutSearch_OffsetPreUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strCutEndDate, iFeesDateType, i);
                k = k + 1;

                //滞纳金预抵
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "HSPR_FeesDebtsCutSearch_OffsetPreDelUpdate_" + i);
                new VelneRo(SQLConnStr).HSPR_FeesDebtsCutSearch_OffsetPreDelUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strCutEndDate, iFeesDateType, i);
                k = k + 1;

                //费用冲抵
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "HSPR_FeesDebtsCutSearch_OffsetWaivUpdate_" + i);
                new VelneRo(SQLConnStr).HSPR_FeesDebtsCutSearch_OffsetWaivUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strCutEndDate, iFeesDateType, i);
                k = k + 1;

                //滞纳金冲抵
                BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "HSPR_FeesDebtsCutSearch_OffsetWaivDelUpdate_" + i);
                new VelneRo(SQLConnStr).HSPR_FeesDebtsCutSearch_OffsetWaivDelUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strCutEndDate, iFeesDateType, i);
                k = k + 1;
            }


            //重算统计-------------------
            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "HSPR_FeesDebtsCutSearch_UpdateStatist");
            // The recount between the offsets and the prepaid-state steps is the only step here
            // besides UpdateSum that takes no date type.
            new VelneRo(SQLConnStr).HSPR_FeesDebtsCutSearch_UpdateStatist(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strCutEndDate);
            k = k + 1;
            //-----------------------


            //预抵后5种状态
            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "HSPR_FeesDebtsCutSearch_PrecAmount1Update");
            new VelneRo(SQLConnStr).HSPR_FeesDebtsCutSearch_PrecAmount1Update(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strCutEndDate, iFeesDateType);
            k = k + 1;

            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "HSPR_FeesDebtsCutSearch_PrecAmount2Update");
            new VelneRo(SQLConnStr).HSPR_FeesDebtsCutSearch_PrecAmount2Update(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strCutEndDate, iFeesDateType);
            k = k + 1;

            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "HSPR_FeesDebtsCutSearch_PrecAmount3Update");
            new VelneRo(SQLConnStr).HSPR_FeesDebtsCutSearch_PrecAmount3Update(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strCutEndDate, iFeesDateType);
            k = k + 1;

            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "HSPR_FeesDebtsCutSearch_PrecAmount4Update");
            new VelneRo(SQLConnStr).HSPR_FeesDebtsCutSearch_PrecAmount4Update(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strCutEndDate, iFeesDateType);
            k = k + 1;

            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "HSPR_FeesDebtsCutSearch_PrecAmount5Update");
            new VelneRo(SQLConnStr).HSPR_FeesDebtsCutSearch_PrecAmount5Update(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strCutEndDate, iFeesDateType);
            k = k + 1;

            //插入房屋状态
            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "HSPR_FeesDebtsCutSearch_RoomStateUpdate");
            new VelneRo(SQLConnStr).HSPR_FeesDebtsCutSearch_RoomStateUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strCutEndDate, iFeesDateType);
            k = k + 1;
            //-----------------------

            //统计银行账号-------------------
            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "HSPR_FeesDebtsCutSearch_BankRecordUpdate");
            new VelneRo(SQLConnStr).HSPR_FeesDebtsCutSearch_BankRecordUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strCutEndDate, iFeesDateType);
            k = k + 1;
            //-----------------------

            //根据欠费原因来预抵和冲减
            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "HSPR_FeesDebtsCutSearch_ArrearsTypeUpdate");
            new VelneRo(SQLConnStr).HSPR_FeesDebtsCutSearch_ArrearsTypeUpdate(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strCutEndDate, iFeesDateType);
            k = k + 1;

            //计算合计-------------------
            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, k, DataCount, "HSPR_FeesDebtsCutSearch_UpdateSum");
            // The sums are computed last, after every amount, state and bank update above.
            new VelneRo(SQLConnStr).HSPR_FeesDebtsCutSearch_UpdateSum(iCommID, strUserCode, strFeeDueDate1, strFeeDueDate2, strCutEndDate);
            k = k + 1;
        }

        /// <summary>
        /// 初始总数
        /// </summary>
        /// <returns></returns>
        private DataTable DataTableTotalSize()
        {
            // One table with a single TotalSize row holding "0", the same shape the callers read
            // from Tables[1].Rows[0].
            DataTable dtArr = new DataTable();
            dtArr.Columns.Add("TotalSize", typeof(string));

            DataRow dr = dtArr.NewRow();
            dr["TotalSize"] = "0";
            dtArr.Rows.Add(dr);

            return dtArr;
        }

        /// <summary>
        /// 获得数据集 
        /// </summary>
        /// <returns></returns>
        private void GetEasyUiDs<T>(T t, ref DataSet Ds)
        {
            // Wraps the model in a one-item list, converts it to a DataSet named "RetDataSet" and
            // adds the TotalSize table as Tables[1], so callers handle it like a GetList result.
            List<T> list = new List<T>();
            list.Add(t);
            Ds = AppUitls.Current.ToDataSet1(list, "RetDataSet");
            Ds.Tables.Add(DataTableTotalSize());
        }

    }
}
