/*
 * Answers fee-payment search requests for an EasyUI grid and returns JSON text. Operate copies
 * filter values from the first row of the request table into instance fields, then picks a branch
 * by operation type. Most branches turn those fields into a SQL condition with one of the
 * Get...SQL builders, store that condition in Bp.LoginExcelSQL, and page a view through the
 * Proc_System_TurnPage procedure via GetList or GetListPJ. Selected cost, room and park ids go to
 * AppGlobal insert helpers under a per-call code, and the builders filter on that same code, so
 * the inserts must run before the paged query. A request flag of "-1" skips the query and returns
 * an empty grid built from a default model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using BusinessRule;
using ELBELIA.DBUtility;
using DBComTables.House;
using System.Data.SqlClient;
using ELBELIA.Model;

namespace Libraries
{
     /// <summary>
     /// Every search filter lives in instance fields that Operate fills and the private builders
     /// read, so the class is stateful. A field whose column is absent from a later request on the
     /// same instance keeps the value an earlier call gave it.
     /// </summary>
     public   class FeesPaidSearch :PubInfo
     {
         /// <summary>
         /// A new Guid string on every Operate call. It is passed to the AppGlobal insert helpers
         /// and matched again in the OptCode_ee, OptCode_mm and OptCode_nn conditions, so a query
         /// only sees rows tagged by this call.
         /// </summary>
         private string strOptCode = "";
         /// <summary>
         /// The logged-in user code, paired with strOptCode in the same insert calls and match
         /// conditions.
         /// </summary>
         private string strOptUserCode = "";
         /// <summary>
         /// Raw comma-separated cost ids. Unlike the stan, region and carpark lists they are not
         /// normalised on read. They go to the AppGlobal helpers as they are, and only the delete
         /// builders pass them through SqlInList.
         /// </summary>
         private string strCostIDs = "";
         /// <summary>
         /// Stan id list already passed through SqlInList, so it can be dropped straight into an IN
         /// (...) clause.
         /// </summary>
         private string strStanIDs = "";
         /// <summary>
         /// Comma-separated room ids from the request. Operate may append the rooms of the selected
         /// buildings, each with a leading comma.
         /// </summary>
         private string strRoomIDs = "";
         private string strParkIDs = "";
         /// <summary>
         /// Region list normalised by SqlInList for an IN (...) clause.
         /// </summary>
         private string strRegionSNums = "";
         private string strCustTypeID = "";
         private string strChargeTypeID = "";
         /// <summary>
         /// Room state code. In the builders, values of 1000 or more filter RoomState on the
         /// remainder after dividing by 1000, and smaller nonzero values filter NowRoomState.
         /// </summary>
         private string strRoomState = "";
         private string strBuildType = "";
         private string strRoomID = "";
         private string strCustID = "";
         private string strBankName = "";
         /// <summary>
         /// Carpark list read from the request's CarparkID column and normalised by SqlInList.
         /// </summary>
         private string strCarparkIDs = "";
         /// <summary>
         /// Defaults to 1. A value of 1 makes GetSQL filter FeesDueDate and GetPaidDelSQL filter
         /// AuditDate. Any other value switches them to AccountsDueDate and ChargeDate.
         /// </summary>
         private int iFeesDateType = 1;
         private string strChargeMode = "";
         /// <summary>
         /// Lower and upper bounds on BillsSign. They are compared as text, so the range is
         /// lexicographic, and either bound may be given alone.
         /// </summary>
         private string strStartBillsSign = "";
         private string strEndBillsSign = "";
         private string strIsProperty = "";
         private string strRenderType = "";
         /// <summary>
         /// Taken from the request's UserCode column and used as a charge-user filter. It is
         /// distinct from strUserCode, which always holds the logged-in user.
         /// </summary>
         private string strChargeUserCode = "";
         /// <summary>
         /// Charge or prec date range. The builders apply it only when both ends are non-empty.
         /// </summary>
         private string strStartDate = "";
         private string strEndDate = "";
         /// <summary>
         /// Fees-due bounds. Operate appends a start-of-day or end-of-day time to them, so whole
         /// days are covered.
         /// </summary>
         private string strFeesDueStartDate = "";
         private string strFeesDueEndDate = "";
         /// <summary>
         /// Suffix from AppGlobal.GetViewSearchFlag. It is appended to most view names, so the
         /// chosen view depends on which id lists are non-empty.
         /// </summary>
         private string strFlag = "";
         /// <summary>
         /// The logged-in user code. The FeesSurplusCut procedures and filter use it.
         /// </summary>
         private string strUserCode = "";
         /// <summary>
         /// The value "1" makes FeesPaid1 and FeesPaid2 collapse consecutive billing periods
         /// through CombRow before mapping rows.
         /// </summary>
         private string strIsCombRow = "";

         /// <summary>
         /// Reads filters, runs the branch named by OpType and returns its JSON. An unknown OpType
         /// returns an empty string, but the id reads and the building-room lookup above the switch
         /// have already run by then.
         /// </summary>
         public override string Operate(string OpType, DataTable Data)
         {
             string sReturn = "";
             // Only the first row is read, and an empty table throws here. Every later column read
             // uses this row.
             DataRow dr = Data.Rows[0];

             EasyUiTree easyuitree = new EasyUiTree();
             DataSet ds = new DataSet();

             string sOrder = "";
             int pageCount;
             int recordCount;

             string strSQLType = dr["hiIsSQLData"].ToString();          //二次查询标志
             if (Data.Columns.Contains("IsCombRow"))
             {
                 strIsCombRow = dr["IsCombRow"].ToString();
             }

             // Parsed community id. Only the FeesSurplusCut branch uses it. The other branches
             // embed Bp.LoginCommID text directly.
             int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
             // Regenerated on every call, so inserts from an earlier call never match this call's
             // conditions.
             strOptCode = Guid.NewGuid().ToString();
             strOptUserCode = Bp.LoginUserCode;

             // Each optional column overwrites its field only when present. An absent column
             // leaves the field at its initial value or at whatever a previous call on this
             // instance set.
             if (Data.Columns.Contains("CostIDs"))
             {
                 strCostIDs = dr["CostIDs"].ToString();
             }
             if (Data.Columns.Contains("StanIDs"))
             {
                 // SqlInList trims each entry, drops blanks and quotes non-numeric entries. For
                 // example, "3, 5,,x" becomes "3,5,'x'".
                 strStanIDs = SqlInList(dr["StanIDs"].ToString());
             }
             if (Data.Columns.Contains("RoomIDs"))
             {
                 strRoomIDs = dr["RoomIDs"].ToString();
             }
             if (Data.Columns.Contains("ParkIDs"))
             {
                 strParkIDs = dr["ParkIDs"].ToString();
             }
             if (Data.Columns.Contains("RegionSNums"))
             {
                 strRegionSNums = SqlInList(dr["RegionSNums"].ToString());
             }
             if (Data.Columns.Contains("CustTypeID"))
             {
                 strCustTypeID = dr["CustTypeID"].ToString();
             }
             if (Data.Columns.Contains("ChargeTypeID"))
             {
                 strChargeTypeID = dr["ChargeTypeID"].ToString();
             }
             if (Data.Columns.Contains("RoomState"))
             {
                 strRoomState = dr["RoomState"].ToString();
             }
             if (Data.Columns.Contains("BuildType"))
             {
                 strBuildType = dr["BuildType"].ToString();
             }
             if (Data.Columns.Contains("RoomID"))
             {
                 strRoomID = dr["RoomID"].ToString();
             }
             if (Data.Columns.Contains("CustID"))
             {
                 strCustID = dr["CustID"].ToString();
             }
             if (Data.Columns.Contains("BankName"))
             {
                 strBankName = dr["BankName"].ToString();
             }
             if (Data.Columns.Contains("CarparkID"))
             {
                 strCarparkIDs = SqlInList(dr["CarparkID"].ToString());
             }
             if (Data.Columns.Contains("FeesDateType"))
             {
                 // The request value is converted to an int. Only the value 1 selects the first
                 // date column in the builders.
                 iFeesDateType = AppGlobal.StrToInt(dr["FeesDateType"].ToString());
             }
             if (Data.Columns.Contains("ChargeMode"))
             {
                 strChargeMode = dr["ChargeMode"].ToString();
             }
             if (Data.Columns.Contains("StartBillsSign"))
             {
                 strStartBillsSign = dr["StartBillsSign"].ToString();
             }
             if (Data.Columns.Contains("EndBillsSign"))
             {
                 strEndBillsSign = dr["EndBillsSign"].ToString();
             }
             if (Data.Columns.Contains("IsProperty"))
             {
                 strIsProperty = dr["IsProperty"].ToString();
             }
             if (Data.Columns.Contains("RenderType"))
             {
                 strRenderType = dr["RenderType"].ToString();
             }
             if (Data.Columns.Contains("UserCode"))
             {
                 // The request's UserCode column fills strChargeUserCode, not strUserCode.
                 strChargeUserCode = dr["UserCode"].ToString();
             }

             // A first flag from the unexpanded lists. It is recomputed below after building rooms
             // are added, and only that later value reaches the branches.
             strFlag = AppGlobal.GetViewSearchFlag(strCostIDs, strRoomIDs, strParkIDs);

             if (Data.Columns.Contains("SetBeginDate"))
             {
                 strStartDate = dr["SetBeginDate"].ToString();
             }
             if (Data.Columns.Contains("SetEndDate"))
             {
                 strEndDate = dr["SetEndDate"].ToString();
             }
             if (Data.Columns.Contains("EditBeginDate"))
             {
                 // An empty value stays empty and disables the fees-due filter. A date such as
                 // yyyy-MM-dd becomes "yyyy-MM-dd 00:00:00", and the end bound gets " 23:59:59",
                 // so the whole end day is included.
                 strFeesDueStartDate = dr["EditBeginDate"].ToString() == "" ? "" : dr["EditBeginDate"].ToString() + " 00:00:00";
             }

             // Building list, local to this call. It only widens strRoomIDs and never becomes a
             // filter of its own.
             string sBuildSNums = "";
             if (Data.Columns.Contains("BuildSNums"))
             {
                 sBuildSNums = dr["BuildSNums"].ToString();
             }
             if (Data.Columns.Contains("EditEndDate"))
             {
                 strFeesDueEndDate = dr["EditEndDate"].ToString() == "" ? "" : dr["EditEndDate"].ToString() + " 23:59:59";
             }

             strUserCode = Bp.LoginUserCode;

             // Building selection is expanded into room ids so that the room temp-row mechanism
             // handles it like explicitly chosen rooms.
             if (sBuildSNums != "")
             {
                 TbHSPRRoom tbRoom = new TbHSPRRoom();
                 // The condition text is built with SqlInList on the building list and the current
                 // community id. It is assigned to SQLEx before the filter call reads it.
                 tbRoom.SQLEx = " and BuildSNum in (" + SqlInList(sBuildSNums) + ") and CommID = " + Bp.LoginCommID + " ";
                 DataTable dtRoom = new VelneRo(Bp.LoginSQLConnStr).HSPR_Room_Base_Filter(ref tbRoom);
                 if (dtRoom.Rows.Count > 0)
                 {
                     foreach (DataRow drRoom in dtRoom.Rows)
                     {
                         // Each room is appended with a leading comma. With strRoomIDs "" and
                         // rooms 5 and 7 the field becomes ",5,7". It is now non-empty, so the
                         // OptCode_mm condition is added later.
                         strRoomIDs = strRoomIDs + "," + drRoom["RoomID"].ToString();
                     }
                 }
             }
             // Recomputed so the view suffix reflects rooms added from buildings.
             strFlag = AppGlobal.GetViewSearchFlag(strCostIDs, strRoomIDs, strParkIDs);

             // dtView, dtExamine and the sum strings are declared in the first sections. Switch
             // sections share one scope, so later sections reassign them rather than redeclare
             // them.
             switch (OpType)
             {
                 case "FeesPaid1":
                     #region 费用收款查询
                     
                     // Flag "-1" means no query: the condition is made always false and the export
                     // SQL is cleared.
                     if (strSQLType == "-1")
                     {
                         sOrder = "AND 1<0 ";
                         Bp.LoginExcelSQL = "";
                     }
                     else
                     {
                         // The inserts come before GetSQL because the condition it builds matches
                         // rows tagged with strOptCode.
                         AppGlobal.InsCostID(strCostIDs, strStanIDs, strOptUserCode, strOptCode, Bp.LoginSQLConnStr);
                         AppGlobal.InsRoomID(strRoomIDs, strOptUserCode, strOptCode, Bp.LoginSQLConnStr);
                         AppGlobal.InsParkID(strParkIDs, strOptUserCode, strOptCode, Bp.LoginSQLConnStr);
                         // GetSQL ignores its first argument and rebuilds the whole condition from
                         // fields. Passing sOrder in has no effect on the result.
                         sOrder = GetSQL(sOrder, ref strFlag, false);
                     }

                     // Grand totals default to "0". They stay so on the "-1" path, where the sum
                     // queries are skipped.
                     string sCA1 = "0";
                     string sLF1 = "0";
                     string sCA2 = "0";
                     string sPerS = "0";

                     if (strSQLType == "-1")
                     {
                         Bp.LoginExcelSQL = "";
                         M_view_HSPR_FeesDetail_MultiSearchFilterABC m1 = new M_view_HSPR_FeesDetail_MultiSearchFilterABC();
                         // Builds a one-table grid from a default model and appends a TotalSize
                         // table of "0", which the count read below expects.
                         GetEasyUiDs(m1, ref ds);
                     }
                     else
                     {
                         // The view name depends on strFlag, so it must be built after strFlag is
                         // final.
                         string strView1 = "view_HSPR_FeesDetail_MultiSearchFilter" + strFlag;
                         Bp.LoginExcelSQL = sOrder;
                         // The request must carry page and rows columns. Results are sorted by
                         // RoomSign then FeeDueYearMonth, keyed on RecdID.
                         ds = GetList(out pageCount, out recordCount, sOrder, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "RoomSign,FeeDueYearMonth", 0, strView1, "RecdID");
                     }

                     // Reads the total count from the second table. Both GetList and GetEasyUiDs
                     // must leave a TotalSize table at index 1, or this throws.
                     int iCounts2 = AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString());

                     DataTable dtView;
                     // Without the merge flag the page is shown as fetched. With it, adjacent
                     // periods collapse, so fewer rows may appear than the page size while the
                     // total count is unchanged.
                     if (strIsCombRow != "1")
                         dtView = ds.Tables[0];
                     else
                         dtView = CombRow(ds.Tables[0]);

                     // Rebuilds the condition even on the "-1" path, where sOrder was "AND 1<0".
                     // The sums below still only run when the flag is not "-1".
                     sOrder = GetSQL(sOrder, ref strFlag, false);
                     if (strSQLType != "-1")
                     {
                         // Charge and late-fee sums and the pre-cost sum use the IsRece=false
                         // condition. The receipt surplus sum then uses the narrower IsRece=true
                         // condition, which drops the stan, carpark, cost, park, fees-due and
                         // IsProperty filters.
                         LoadSumData1(sOrder, strFlag, ref sCA1, ref sLF1);
                         LoadSumData2(sOrder, strFlag, ref sCA2);
                         sOrder = GetSQL(sOrder, ref strFlag, true);
                         LoadSumData3(sOrder, strFlag, ref sPerS);                       
                     }

                     // Output table with Chinese display headers for the detail fields, followed
                     // by lower-case columns that repeat the same grand totals on every row.
                     DataTable dtExamine = new DataTable();
                     dtExamine.Columns.Add("客户名称", typeof(System.String));
                     dtExamine.Columns.Add("房屋编号", typeof(System.String));
                     dtExamine.Columns.Add("车位编号", typeof(System.String));
                     dtExamine.Columns.Add("车牌号码", typeof(System.String));
                     dtExamine.Columns.Add("建筑面积", typeof(System.String));
                     dtExamine.Columns.Add("收款时间", typeof(System.String));
                     dtExamine.Columns.Add("收据号码", typeof(System.String));           
                     dtExamine.Columns.Add("费用日期", typeof(System.String));
                     dtExamine.Columns.Add("应收日期", typeof(System.String));           
                     dtExamine.Columns.Add("开始日期", typeof(System.String));                                            
                     dtExamine.Columns.Add("结束日期", typeof(System.String));
                     dtExamine.Columns.Add("费用名称", typeof(System.String));
                     dtExamine.Columns.Add("标准名称", typeof(System.String));
                     dtExamine.Columns.Add("数量1", typeof(System.String));
                     dtExamine.Columns.Add("数量2", typeof(System.String));                                         
                     dtExamine.Columns.Add("收款金额", typeof(System.String));                  
                     dtExamine.Columns.Add("合同违约金", typeof(System.String));
                     dtExamine.Columns.Add("收款人", typeof(System.String));
                     dtExamine.Columns.Add("备注", typeof(System.String));
                     dtExamine.Columns.Add("ssje", typeof(System.String));
                     dtExamine.Columns.Add("wyj", typeof(System.String));
                     dtExamine.Columns.Add("ysje", typeof(System.String));                                       
                     dtExamine.Columns.Add("ltje", typeof(System.String));
                     dtExamine.Columns.Add("ssys", typeof(System.String));
                     dtExamine.Columns.Add("hjje", typeof(System.String));

                     // Maps each row by column name. Every listed source column must exist in the
                     // view, and rows merged by CombRow leave unset fields as DBNull, which shows
                     // as empty text.
                     foreach (DataRow dro in dtView.Rows)
                     {
                         DataRow dtr = dtExamine.NewRow();
                         dtr["客户名称"] = dro["CustName"].ToString();
                         dtr["房屋编号"] = dro["RoomSign"].ToString();
                         dtr["车位编号"] = dro["ParkName"].ToString();
                         dtr["车牌号码"] = dro["CarSign"].ToString();
                         dtr["建筑面积"] = dro["BuildArea"].ToString();
                         dtr["收款时间"] = dro["ChargeDate"].ToString();
                         dtr["收据号码"] = dro["BillsSign"].ToString();
                         dtr["费用日期"] = dro["FeeDueYearMonth"].ToString();
                         dtr["应收日期"] = dro["AccountsDueDate"].ToString();
                         dtr["开始日期"] = dro["FeesStateDate"].ToString();
                         dtr["结束日期"] = dro["FeesEndDate"].ToString();
                         dtr["费用名称"] = dro["CostName"].ToString();
                         dtr["标准名称"] = dro["StanName"].ToString();
                         dtr["数量1"] = dro["CalcAmount"].ToString();
                         dtr["数量2"] = dro["CalcAmount2"].ToString();                  
                         dtr["收款金额"] = dro["ChargeAmount"].ToString();
                         dtr["合同违约金"] = dro["LateFeeAmount"].ToString();
                         dtr["收款人"] = dro["UserName"].ToString();
                         dtr["备注"] = dro["ReceMemo"].ToString();

                         // A sum over no rows or a NULL sum gives DBNull, whose text is empty, so
                         // blank totals are reset to "0" before decimal parsing.
                         if (sCA1 == "")
                             sCA1 = "0";
                         dtr["ssje"] = sCA1;
                         if (sLF1 == "")
                             sLF1 = "0";
                         dtr["wyj"] = sLF1;
                         if (sCA2 == "")
                             sCA2 = "0";
                         dtr["ysje"] = sCA2;
                         if (sPerS == "")
                             sPerS = "0";
                         dtr["ltje"] = sPerS;
                         // With sCA1 "100", sLF1 "5", sCA2 "20" and sPerS "3", ssys is 120 and
                         // hjje is 128.
                         dtr["ssys"] = (AppGlobal.StrToDec(sCA1) + AppGlobal.StrToDec(sCA2)).ToString();
                         dtr["hjje"] = (AppGlobal.StrToDec(sCA1) + AppGlobal.StrToDec(sLF1) + AppGlobal.StrToDec(sCA2) + AppGlobal.StrToDec(sPerS)).ToString();
                         dtExamine.Rows.Add(dtr);
                     }

                     // Uses the server-side total from TotalSize, not the number of rows mapped,
                     // so paging shows the full result size.
                     sReturn = JSONHelper.DataTableToEasyUiJson(iCounts2, dtExamine);
                     #endregion
                     break;
                 // Same flow as FeesPaid1, but over the pre-cost receive view sorted by RoomSign
                 // only. The grand totals are fetched the same way.
                 case "FeesPaid2":
                     #region 费用预收款查询
                     if (strSQLType == "-1")
                     {
                         sOrder = "AND 1<0 ";
                         Bp.LoginExcelSQL = "";
                     }
                     else
                     {
                         AppGlobal.InsCostID(strCostIDs, strStanIDs, strOptUserCode, strOptCode, Bp.LoginSQLConnStr);
                         AppGlobal.InsRoomID(strRoomIDs, strOptUserCode, strOptCode, Bp.LoginSQLConnStr);
                         AppGlobal.InsParkID(strParkIDs, strOptUserCode, strOptCode, Bp.LoginSQLConnStr);
                         sOrder = GetSQL(sOrder, ref strFlag, false);
                         // Here the export SQL is set right after the condition is built, before
                         // the paged query.
                         Bp.LoginExcelSQL = sOrder;
                     }

                     if (strSQLType == "-1")
                     {
                         M_view_HSPR_PreCostsDetailRece_MultiSearchFilterABC m1 = new M_view_HSPR_PreCostsDetailRece_MultiSearchFilterABC();
                         GetEasyUiDs(m1, ref ds);
                         Bp.LoginExcelSQL = "";
                     }
                     else
                     {
                         string strView2 = "view_HSPR_PreCostsDetailRece_MultiSearchFilter" + strFlag;
                         // The page is keyed on RecdID, and the view name carries the flag suffix
                         // computed above.
                         ds = GetList(out pageCount, out recordCount, sOrder, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "RoomSign", 0, strView2, "RecdID");
                     }

                     string sCA21 = "0";
                     string sLF21 = "0";
                     string sCA22 = "0";
                     string sPerS2 = "0";
                     // Requires the TotalSize table at index 1, as in FeesPaid1.
                     int iCounts21 = AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString());

                     if (strIsCombRow != "1")
                         dtView = ds.Tables[0];
                     else
                         dtView = CombRow(ds.Tables[0]);

                     // Recomputed with IsRece=false for the first two sums, then switched to
                     // IsRece=true for the surplus sum, in the same order as FeesPaid1.
                     sOrder = GetSQL(sOrder, ref strFlag, false);
                     if (strSQLType != "-1")
                     {
                         LoadSumData1(sOrder, strFlag, ref sCA21, ref sLF21);
                         LoadSumData2(sOrder, strFlag, ref sCA22);
                         sOrder = GetSQL(sOrder, ref strFlag, true);
                         LoadSumData3(sOrder, strFlag, ref sPerS2);                        
                     }

                     // A fresh table with the same headers as FeesPaid1, so both branches return
                     // the same JSON shape.
                     dtExamine = new DataTable();                   
                     dtExamine.Columns.Add("客户名称", typeof(System.String));
                     dtExamine.Columns.Add("房屋编号", typeof(System.String));
                     dtExamine.Columns.Add("车位编号", typeof(System.String));
                     dtExamine.Columns.Add("车牌号码", typeof(System.String));
                     dtExamine.Columns.Add("建筑面积", typeof(System.String));
                     dtExamine.Columns.Add("收款时间", typeof(System.String));
                     dtExamine.Columns.Add("收据号码", typeof(System.String));
                     dtExamine.Columns.Add("费用日期", typeof(System.String));
                     dtExamine.Columns.Add("应收日期", typeof(System.String));
                     dtExamine.Columns.Add("开始日期", typeof(System.String));
                     dtExamine.Columns.Add("结束日期", typeof(System.String));
                     dtExamine.Columns.Add("费用名称", typeof(System.String));
                     dtExamine.Columns.Add("标准名称", typeof(System.String));
                     dtExamine.Columns.Add("数量1", typeof(System.String));
                     dtExamine.Columns.Add("数量2", typeof(System.String));
                     dtExamine.Columns.Add("收款金额", typeof(System.String));
                     dtExamine.Columns.Add("合同违约金", typeof(System.String));
                     dtExamine.Columns.Add("收款人", typeof(System.String));
                     dtExamine.Columns.Add("备注", typeof(System.String));
                     dtExamine.Columns.Add("ssje", typeof(System.String));
                     dtExamine.Columns.Add("wyj", typeof(System.String));
                     dtExamine.Columns.Add("ysje", typeof(System.String));
                     dtExamine.Columns.Add("ltje", typeof(System.String));
                     dtExamine.Columns.Add("ssys", typeof(System.String));
                     dtExamine.Columns.Add("hjje", typeof(System.String));

                     foreach (DataRow dro in dtView.Rows)
                     {
                         DataRow dtr = dtExamine.NewRow();
                         dtr["客户名称"] = dro["CustName"].ToString();
                         dtr["房屋编号"] = dro["RoomSign"].ToString();
                         dtr["车位编号"] = dro["ParkName"].ToString();
                         dtr["车牌号码"] = dro["CarSign"].ToString();
                         dtr["建筑面积"] = dro["BuildArea"].ToString();
                         dtr["收款时间"] = dro["ChargeDate"].ToString();
                         dtr["收据号码"] = dro["BillsSign"].ToString();
                         dtr["费用日期"] = dro["FeeDueYearMonth"].ToString();
                         dtr["应收日期"] = dro["AccountsDueDate"].ToString();
                         dtr["开始日期"] = dro["FeesStateDate"].ToString();
                         dtr["结束日期"] = dro["FeesEndDate"].ToString();
                         dtr["费用名称"] = dro["CostName"].ToString();
                         dtr["标准名称"] = dro["StanName"].ToString();
                         dtr["数量1"] = dro["CalcAmount"].ToString();
                         dtr["数量2"] = dro["CalcAmount2"].ToString();
                         dtr["收款金额"] = dro["ChargeAmount"].ToString();
                         dtr["合同违约金"] = dro["LateFeeAmount"].ToString();
                         dtr["收款人"] = dro["UserName"].ToString();
                         dtr["备注"] = dro["ReceMemo"].ToString();
                         if (sCA21 == "")
                             sCA21 = "0";
                         dtr["ssje"] = sCA21;
                         if (sLF21 == "")
                             sLF21 = "0";
                         dtr["wyj"] = sLF21;
                         if (sCA22 == "")
                             sCA22 = "0";
                         dtr["ysje"] = sCA22;
                         if (sPerS2 == "")
                             sPerS2 = "0";
                         dtr["ltje"] = sPerS2;
                         // ssys and hjje are summed the same way as in FeesPaid1.
                         dtr["ssys"] = (AppGlobal.StrToDec(sCA21) + AppGlobal.StrToDec(sCA22)).ToString();
                         dtr["hjje"] = (AppGlobal.StrToDec(sCA21) + AppGlobal.StrToDec(sLF21) + AppGlobal.StrToDec(sCA22) + AppGlobal.StrToDec(sPerS2)).ToString();
                         dtExamine.Rows.Add(dtr);
                     }

                     sReturn = JSONHelper.DataTableToEasyUiJson(iCounts21, dtExamine);
                     #endregion
                     break;
                 // Receipt search. The condition uses IsRece=true, so cost, park, stan, carpark,
                 // fees-due and IsProperty filters are left out, even though the ids were
                 // inserted.
                 case "FeesPaid3":
                     #region 费用收据查询
                     if (strSQLType == "-1")
                     {
                         sOrder = "AND 1<0 ";
                         Bp.LoginExcelSQL = "";
                     }
                     else
                     {
                         AppGlobal.InsCostID(strCostIDs, strStanIDs, strOptUserCode, strOptCode, Bp.LoginSQLConnStr);
                         AppGlobal.InsRoomID(strRoomIDs, strOptUserCode, strOptCode, Bp.LoginSQLConnStr);
                         AppGlobal.InsParkID(strParkIDs, strOptUserCode, strOptCode, Bp.LoginSQLConnStr);
                         sOrder = GetSQL(sOrder, ref strFlag, true);
                         Bp.LoginExcelSQL = sOrder;
                     }

                     if (strSQLType == "-1")
                     {
                         M_view_HSPR_FeesReceipts_MultiSearchFilterABC m1 = new M_view_HSPR_FeesReceipts_MultiSearchFilterABC();
                         GetEasyUiDs(m1, ref ds);
                     }
                     else
                     {
                         Bp.LoginExcelSQL = sOrder;
                         string strView3 = "view_HSPR_FeesReceipts_MultiSearchFilter" + strFlag;
                         // Keyed on ReceID, sorted by RoomSign.
                         ds = GetList(out pageCount, out recordCount, sOrder, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "RoomSign", 0, strView3, "ReceID");
                     }

                     // The dataset is turned into grid JSON directly, with no column mapping or
                     // totals.
                     sReturn = JSONHelper.ToEasyUiGrid(ds);
                     #endregion
                     break;
                 // No query. An empty string is returned.
                 case "FeesPaidSum":

                     sReturn = "";
                     break;
                 // No rows are ever fetched. Only the export SQL is set, and an empty table with
                 // count 0 is returned.
                 case "SurplusCre":
                     #region 余额生成管理
                     dtExamine = new DataTable();
                     if (strSQLType != "-1")
                     {
                         sOrder = GetSQL(sOrder, ref strFlag, true);
                         Bp.LoginExcelSQL = sOrder;

                     }
                     sReturn = JSONHelper.DataTableToEasyUiJson(dtExamine.Rows.Count, dtExamine);
                     #endregion
                     break;
                 // Pre-deposit ledger. GetPrecSQL does its own inserts and recomputes strFlag, so
                 // the view name must be built after it returns.
                 case "FeesPrec":
                     #region 预存款流水账查询
                     if (strSQLType != "-1")
                     {
                         // GetPrecSQL writes the strFlag field directly, which the view name below
                         // reads.
                         sOrder = GetPrecSQL(sOrder);
                         Bp.LoginExcelSQL = sOrder;
                         string strView2 = "view_HSPR_PreCostsDetail_MultiSearchFilter" + strFlag;
                         ds = GetList(out pageCount, out recordCount, sOrder, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "RoomSign,RecdID", 0, strView2, "RecdID");
                     }
                     else
                     {
                         M_view_HSPR_PreCostsDetail_MultiSearchFilterABC m1 = new M_view_HSPR_PreCostsDetail_MultiSearchFilterABC();
                         GetEasyUiDs(m1, ref ds);
                     }
                     sReturn = JSONHelper.ToEasyUiGrid(ds);
                     #endregion
                     break;
                 case "FeesPaidAdvance":
                     #region 预收款修改查询
                     if (strSQLType != "-1")
                     {
                         // strFlag is passed by ref. The parameter shadows the field name, and the
                         // ref makes the builder's recomputed flag land in the field.
                         sOrder = GetAdvancecSQL(sOrder, ref strFlag);
                         Bp.LoginExcelSQL = sOrder;
                         string strView2 = "view_HSPR_AdvanceFeesDetail_MultiSearchFilter" + strFlag;
                         ds = GetList(out pageCount, out recordCount, sOrder, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "RoomSign,RecdID", 0, strView2, "RecdID");
                     }
                     else
                     {
                         Bp.LoginExcelSQL = "";
                         M_view_HSPR_AdvanceFeesDetail_MultiSearchFilterABC m1 = new M_view_HSPR_AdvanceFeesDetail_MultiSearchFilterABC();
                         GetEasyUiDs(m1, ref ds);
                     }

                     sReturn = JSONHelper.ToEasyUiGrid(ds);
                     #endregion
                     break;
                 // Soft-deleted fee rows. The view name has no flag suffix, and the query goes
                 // through GetListPJ on the read connection.
                 case "FeesDetailDel":
                     #region 已销账软删记录
                     if (strSQLType != "-1")
                     {
                         // GetPaidDelSQL needs no temp rows, so no inserts run before it.
                         sOrder = GetPaidDelSQL(sOrder);
                         Bp.LoginExcelSQL = sOrder;
                         string strView2 = "view_HSPR_FeesDetail_Filter";
                         ds = GetListPJ(out pageCount, out recordCount, sOrder, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "RoomSign,RecdID", 0, strView2, "RecdID");
                     }
                     else
                     {
                         Bp.LoginExcelSQL = "";
                         M_view_HSPR_FeesDetail_Filter m1 = new M_view_HSPR_FeesDetail_Filter();
                         GetEasyUiDs(m1, ref ds);
                     }

                     sReturn = JSONHelper.ToEasyUiGrid(ds);
                     #endregion
                     break;
                 // Soft-deleted pre-cost rows, handled like FeesDetailDel with the pre-cost
                 // builder and view.
                 case "PrecFeesDetailDel":
                     #region 预存款已销账软删记录
                     if (strSQLType != "-1")
                     {
                         sOrder = GetPrecDelSQL(sOrder);
                         Bp.LoginExcelSQL = sOrder;
                         string strView2 = "view_HSPR_PreCostsDetail_ReceiveFilter";
                         ds = GetListPJ(out pageCount, out recordCount, sOrder, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "RoomSign,RecdID", 0, strView2, "RecdID");
                     }
                     else
                     {
                         Bp.LoginExcelSQL = "";
                         M_view_HSPR_PreCostsDetail_ReceiveFilter m1 = new M_view_HSPR_PreCostsDetail_ReceiveFilter();
                         GetEasyUiDs(m1, ref ds);
                     }

                     sReturn = JSONHelper.ToEasyUiGrid(ds);
                     #endregion
                     break;
                 // Balance receipt search. Flag "1" rebuilds the statistics for this user before
                 // reading. Other flags other than "-1" read what the last rebuild left.
                 case "FeesSurplusCut":
                     #region 余额收据查询

                     if (strSQLType == "1")
                     {
                         // The day range is widened to full days. The end timestamp is passed for
                         // both trailing arguments of each procedure.
                         string sDate1 = AppGlobal.StrDateToDate(strStartDate) + " 00:00:00";
                         string sDate2 = AppGlobal.StrDateToDate(strEndDate) + " 23:59:59";
                         // The four procedures run in this order, each on its own VelneRo
                         // instance. Their order is kept as written.
                         new VelneRo(Bp.LoginSQLConnStr).HSPR_FeesSurplusCutSearch_InsInit(iCommID, strUserCode, sDate1, sDate2, sDate2);
                         new VelneRo(Bp.LoginSQLConnStr).HSPR_FeesSurplusCutSearch_UpdateChange(iCommID, strUserCode, sDate1, sDate2, sDate2);
                         new VelneRo(Bp.LoginSQLConnStr).HSPR_FeesSurplusCutSearch_UpdateReceipts(iCommID, strUserCode, sDate1, sDate2, sDate2);
                         new VelneRo(Bp.LoginSQLConnStr).HSPR_FeesSurplusCutSearch_UpdateStatist(iCommID, strUserCode, sDate1, sDate2, sDate2);
                     }

                     if (strSQLType != "-1")
                     {
                         // Filters on community and the logged-in user, so each user reads their
                         // own generated statistics.
                         sOrder = " and CommID = " + iCommID.ToString() + " ";
                         sOrder = sOrder + " and UserCode = '" + AppGlobal.ChkStr(strUserCode) + "' ";
                         // A customer filter is added only when the id parses to a nonzero value.
                         Int64 ptrCust = AppGlobal.StrToLong(strCustID);
                         if (ptrCust != 0)
                         {
                             sOrder = sOrder + " and CustID = " + AppGlobal.ChkStr(ptrCust.ToString()) + " ";
                         }
                         if (dr.Table.Columns.Contains("IsDelete"))
                         {
                             int iIsDelete = AppGlobal.StrToInt(dr["IsDelete"].ToString());
                             // An int's text is never empty, so whenever the IsDelete column is
                             // present this condition is added with the parsed value.
                             if (iIsDelete.ToString() != "")
                             {
                                 sOrder = sOrder + " and IsDelete = " + AppGlobal.ChkStr(iIsDelete.ToString()) + " ";
                             }
                         }
                         if (dr.Table.Columns.Contains("LiveType"))
                         {
                             int iLiveType = AppGlobal.StrToInt(dr["LiveType"].ToString());
                             if (iLiveType != 0)
                             {
                                 // The value picks the column name. A LiveType of 2 produces " and
                                 // LiveType2 = 2 ". Zero adds nothing.
                                 sOrder = sOrder + " and LiveType" + iLiveType.ToString() + " = " + iLiveType.ToString() + " ";
                             }
                         }
                         if (AppGlobal.StrToLong(strCustTypeID) != 0)
                         {
                             sOrder = sOrder + " and CustTypeID = " + AppGlobal.ChkStr(strCustTypeID) + " ";
                         }
                         Bp.LoginExcelSQL = sOrder;
                         string strViewName36 = "view_HSPR_FeesSurplusCutSearch_Filter";
                         // Sorted by CustID, keyed on StatID. The view has no flag suffix.
                         ds = GetList(out pageCount, out recordCount, sOrder, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CustID", 0, strViewName36, "StatID");
                     }
                     else
                     {
                         // Unlike the other "-1" paths, the always-false condition is stored as
                         // the export SQL instead of clearing it.
                         sOrder = "and 1<0";
                         Bp.LoginExcelSQL = sOrder;
                         M_view_HSPR_FeesSurplusCutSearch_Filter m1 = new M_view_HSPR_FeesSurplusCutSearch_Filter();
                         GetEasyUiDs(m1, ref ds);
                     }

                     sReturn = JSONHelper.ToEasyUiGrid(ds);
                     #endregion
                     break;
             }

             return sReturn;
         }

         /// <summary>
         /// Collapses runs of consecutive billing periods into one row with summed amounts and a
         /// combined month label. Only key, amount, date, name and type columns are filled, and
         /// other columns stay DBNull.
         /// </summary>
         private DataTable CombRow(DataTable dTable)
         {
             // Clone copies the schema only, so merged rows are added to an empty table with the
             // same columns.
             DataTable dtView = dTable.Clone();
             // Sorted so that periods of one room and cost follow each other. The merge test also
             // compares CustID and HandID, which are not part of the sort.
             DataRow[] drs = dTable.Select("", "RoomID,CostID,FeeDueYearMonth,FeesStateDate,FeesEndDate");
             int iCommID = 0;
             Int64 lgCustID = 0;
             Int64 lgRoomID = 0;
             Int64 lgCostID = 0;
             string sFeesDueDate = "";
             string sFeesStateDate = "";
             string sFeesEndDate = "";
             string sChargeDate = "";              
             decimal lgChargeAmount;
             decimal lgLateFeeAmount;
             lgChargeAmount = 0;
             lgLateFeeAmount = 0;
             string sUserCode = "";
             string sBillsSign = "";
             string sCostName = "";
             string sChargeMode = "";
             Int64 lgHandID = 0;
             string sUserName = "";
             string sCustName = "";
             Int64 lgCustTypeID = 0;
             string sRoomSign = "";
             Int64 lgChargeTypeID = 0;                           
             string sParkName = "";
             Int64 ptrCustID2 = 0;
             Int64 ptrRoomID2 = 0;
             Int64 ptrCostID2 = 0;
             Int64 ptrHandID2 = 0;
             bool bFlag = false;
             string sFeeDueYearMonth = "";

             string sFeesStateDate2 = "";
             string sFeesEndDate2 = "";

             decimal dcSumChargeAmount = 0;
             decimal dcSumLateFeeAmount = 0;

             string sFeesStateDate3 = "";
             string sFeesEndDate3 = "";

             // k1 tracks the position in drs so the next row can be peeked at.
             int iCout1 = drs.Length;
             int k1 = 0;
             foreach (DataRow dr in drs)
             {
                 // Every column read here must exist in the source table, or the indexer throws.
                 iCommID = AppGlobal.StrToInt(dr["CommID"].ToString());
                 lgCustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                 lgRoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                 lgCostID = AppGlobal.StrToLong(dr["CostID"].ToString());
                 // Dates are normalised to text. An empty string marks a missing date in the
                 // checks below.
                 sFeesDueDate = AppGlobal.StrDateToDate(dr["FeesDueDate"].ToString());
                 sFeesStateDate = AppGlobal.StrDateToDate(dr["FeesStateDate"].ToString());
                 sFeesEndDate = AppGlobal.StrDateToDate(dr["FeesEndDate"].ToString());
                 sChargeDate = AppGlobal.StrDateToDate(dr["ChargeDate"].ToString());
                 lgChargeAmount = AppGlobal.StrToDec(dr["ChargeAmount"].ToString());   
                 lgLateFeeAmount = AppGlobal.StrToDec(dr["LateFeeAmount"].ToString());                       
                 sUserCode = dr["UserCode"].ToString().Trim();
                 sBillsSign = dr["BillsSign"].ToString().Trim();
                 sCostName = dr["CostName"].ToString().Trim();
                 sChargeMode = dr["ChargeMode"].ToString().Trim();
                 lgHandID = AppGlobal.StrToLong(dr["HandID"].ToString());
                 sUserName = dr["UserName"].ToString().Trim();
                 sCustName = dr["CustName"].ToString().Trim();
                 lgCustTypeID = AppGlobal.StrToLong(dr["CustTypeID"].ToString());
                 sRoomSign = dr["RoomSign"].ToString().Trim();
                 lgChargeTypeID = AppGlobal.StrToLong(dr["ChargeTypeID"].ToString());                            
                 sParkName = dr["ParkName"].ToString().Trim();

                 // The last row has no successor and always ends its run.
                 if (k1 < iCout1 - 1)
                 {
                     DataRow dy = drs[k1 + 1];
                     ptrCustID2 = AppGlobal.StrToLong(dy["CustID"].ToString());
                     ptrRoomID2 = AppGlobal.StrToLong(dy["RoomID"].ToString());
                     ptrCostID2 = AppGlobal.StrToLong(dy["CostID"].ToString());                 
                     ptrHandID2 = AppGlobal.StrToLong(dy["HandID"].ToString());
                     sFeesStateDate2 = AppGlobal.StrDateToDate(dy["FeesStateDate"].ToString());
                     sFeesEndDate2 = AppGlobal.StrDateToDate(dy["FeesEndDate"].ToString());
                     // A run continues only while the cost, customer, room and HandID all match
                     // the next row.
                     if (ptrCostID2 == lgCostID && ptrCustID2 == lgCustID && ptrRoomID2 == lgRoomID && ptrHandID2 == lgHandID)
                     {
                         if (sFeesStateDate2 != "" && sFeesEndDate != "")
                         {
                             // Contiguous means the next start is the day after this end. For
                             // example, an end on day 31 followed by a start on the 1st of the
                             // next month continues the run, but any gap or overlap breaks it.
                             if (AppGlobal.StrToDate(sFeesEndDate).AddDays(1) == AppGlobal.StrToDate(sFeesStateDate2))
                             {
                                 // The run's start is taken from its first row only. The end keeps
                                 // moving forward.
                                 if (sFeesStateDate3 == "")
                                 {
                                     sFeesStateDate3 = sFeesStateDate;
                                 }
                                 sFeesEndDate3 = sFeesEndDate;                          
                                 dcSumChargeAmount = dcSumChargeAmount + lgChargeAmount;
                                 dcSumLateFeeAmount = dcSumLateFeeAmount + lgLateFeeAmount;                                                                  
                                 // A continuing row adds its amounts and emits nothing.
                                 bFlag = false;
                             }
                             else
                             {
                                 bFlag = true;
                             }
                         }
                         else
                         {
                             bFlag = true;
                         }
                     }
                     else
                     {
                         bFlag = true;
                     }                 
                 }
                 else
                 {
                     bFlag = true;
                 }


                 // Closes the run: the current row's amounts and end date are folded in and one
                 // output row is written.
                 if (bFlag == true)
                 {
                     if (sFeesStateDate3 == "")
                     {
                         sFeesStateDate3 = sFeesStateDate;
                     }
                     sFeesEndDate3 = sFeesEndDate;                  
                     // Both branches give the running total plus the current amount, because
                     // adding to zero equals assigning. Rows charged 100 then 50 in one run give
                     // 150.
                     if (dcSumChargeAmount != 0)
                     {
                         dcSumChargeAmount = dcSumChargeAmount + lgChargeAmount;
                     }
                     else
                     {
                         dcSumChargeAmount = lgChargeAmount;
                     }
                     if (dcSumLateFeeAmount != 0)
                     {
                         dcSumLateFeeAmount = dcSumLateFeeAmount + lgLateFeeAmount;
                     }
                     else
                     {
                         dcSumLateFeeAmount = lgLateFeeAmount;
                     }
                     // Uses the run's full date range for the label when both ends are known, and
                     // otherwise falls back to FeesDueDate below.
                     if (sFeesStateDate3 != "" && sFeesEndDate3 != "")
                     {
                         DateTime dt1 = AppGlobal.StrToDate(sFeesStateDate3);
                         DateTime dt2 = AppGlobal.StrToDate(sFeesEndDate3);                    
                         // Year*100+month compares months directly. For example, year Y month 3
                         // gives Y03 on both ends when the range stays within one month.
                         if (dt1.Year * 100 + dt1.Month == dt2.Year * 100 + dt2.Month)
                         {
                             sFeeDueYearMonth = dt1.Year.ToString() + "年" + dt1.Month.ToString() + "月";
                         }
                         else
                         {
                             // A multi-month range uses two-digit years. Month 1 to month 2 of a
                             // year ending in yy gives "yy年1月-yy年2月".
                             sFeeDueYearMonth = dt1.Year.ToString().Substring(2,2) + "年" + dt1.Month.ToString() + "月-" + dt2.Year.ToString().Substring(2, 2) + "年" + dt2.Month.ToString() + "月";
                         }
                     }
                      else 
                     {
                         // With no usable range and no FeesDueDate, the label stays empty.
                         if (sFeesDueDate != "")
                         {
                             DateTime dt1 = AppGlobal.StrToDate(sFeesDueDate);
                             sFeeDueYearMonth = dt1.Year.ToString() + "年" + dt1.Month.ToString() + "月";                             
                         }
                     }

                     // Only the fields below are set. BillsSign, ChargeDate, UserName and similar
                     // columns stay DBNull in the merged row.
                     DataRow dr1 = dtView.NewRow();
                     dr1["CommID"] = iCommID;
                     dr1["CostID"] = lgCostID;
                     dr1["CustID"] = lgCustID;
                     dr1["RoomID"] = lgRoomID;
                     dr1["HandID"] = lgHandID;                  
                     dr1["ChargeAmount"] = dcSumChargeAmount;
                     dr1["LateFeeAmount"] = dcSumLateFeeAmount;
                     if (sFeesStateDate3 != "")
                     {
                         dr1["FeesStateDate"] = sFeesStateDate3;
                     }
                     if (sFeesEndDate3 != "")
                     {
                         dr1["FeesEndDate"] = sFeesEndDate3;
                     }
                     dr1["FeeDueYearMonth"] = sFeeDueYearMonth;
                     dr1["CostName"] = sCostName;
                     dr1["CustName"] = sCustName;
                     dr1["CustTypeID"] = lgCustTypeID;
                     dr1["RoomSign"] = sRoomSign;
                     dr1["ChargeTypeID"] = lgChargeTypeID;                  
                     dr1["ParkName"] = sParkName;
                     dtView.Rows.Add(dr1);
                     // Marks the new row unchanged. The table is only read afterwards.
                     dtView.AcceptChanges();                
                     // Resets the accumulators so the next run starts clean.
                     dcSumChargeAmount = 0;
                     dcSumLateFeeAmount = 0;
                     sFeeDueYearMonth = "";                 
                     sFeesStateDate3 = "";
                     sFeesEndDate3 = "";
                     bFlag = false;
                 }
                 k1 = k1 + 1;
             }

             return dtView;
         }

         /// <summary>
         /// Runs the paging procedure over SQLView filtered by StrCondition and returns its
         /// dataset, with page count and total count from output parameters.
         /// </summary>
         public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string SQLParaKey)
         {

             // This is a static property assignment, so it affects every later user of
             // BusinessRule.DbHelperSQL. The query itself runs on the helper created below.
             BusinessRule.DbHelperSQL.ConnectionString = Bp.ContionString_Burst_Charge_Read.ToString();

             SqlParameter[] parameters = { 
					new SqlParameter("@FldName",SqlDbType.VarChar,255),
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@PageIndex", SqlDbType.Int),					
					new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
					new SqlParameter("@Sort",SqlDbType.Int),
					new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
					new SqlParameter("@Id",SqlDbType.VarChar,50),					
                    new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
					new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)};

             parameters[0].Value = "*";
             parameters[1].Value = PageSize;
             parameters[2].Value = PageIndex;
             parameters[3].Value = SortField;
             parameters[4].Value = Sort;
             // Callers' conditions start with "and", so they follow "WHERE 1=1". For example,
             // view_X and " and CommID = 3 " give "SELECT * FROM view_X WHERE 1=1  and CommID = 3
             // ".
             parameters[5].Value = "SELECT * FROM " + SQLView + " WHERE 1=1 " + StrCondition;
             parameters[6].Value = SQLParaKey;

             // This helper is built on the main connection string, while GetListPJ uses the read
             // string for the same call.
             ELBELIA.DBUtility.DbHelperSQLP helper = new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Main);
             DataSet ds = helper.RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
             // The output parameters are only filled after the procedure returns, so they are read
             // after RunProcedure.
             PageCount = Convert.ToInt32(parameters[7].Value);
             Counts = Convert.ToInt32(parameters[8].Value);
             return ds;
         }

         /// <summary>
         /// Same as GetList, but both the static assignment and the helper use the read connection
         /// string.
         /// </summary>
         public DataSet GetListPJ(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string SQLParaKey)
         {
             BusinessRule.DbHelperSQL.ConnectionString = Bp.ContionString_Burst_Charge_Read;

             SqlParameter[] parameters = { 
					new SqlParameter("@FldName",SqlDbType.VarChar,255),
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@PageIndex", SqlDbType.Int),					
					new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
					new SqlParameter("@Sort",SqlDbType.Int),
					new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
					new SqlParameter("@Id",SqlDbType.VarChar,50),					
                    new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
					new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)};

             parameters[0].Value = "*";
             parameters[1].Value = PageSize;
             parameters[2].Value = PageIndex;
             parameters[3].Value = SortField;
             parameters[4].Value = Sort;
             parameters[5].Value = "SELECT * FROM " + SQLView + " WHERE 1=1 " + StrCondition;
             parameters[6].Value = SQLParaKey;

             ELBELIA.DBUtility.DbHelperSQLP helper = new ELBELIA.DBUtility.DbHelperSQLP(Bp.ContionString_Burst_Charge_Read);
             DataSet ds = helper.RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
             PageCount = Convert.ToInt32(parameters[7].Value);
             Counts = Convert.ToInt32(parameters[8].Value);
             return ds;
         }

         /// <summary>
         /// Fills the charge and late-fee totals from the first row of the fee sum query, and
         /// leaves "0" if no row comes back.
         /// </summary>
         private void LoadSumData1(string strSQL, string strFlag, ref string ChargeAmount1, ref string LateFeeAmount1)
         {
             DataTable dtSource = new VelneRo(Bp.LoginSQLConnStr).HSPR_FeesDetail_MultiSearchSumFilter(strSQL, strFlag);
             ChargeAmount1 = "0";
             LateFeeAmount1 = "0";

             if (dtSource.Rows.Count > 0)
             {
                 // A NULL column gives empty text here, which Operate turns back into "0".
                 ChargeAmount1 = dtSource.Rows[0]["ChargeAmount"].ToString();
                 LateFeeAmount1 = dtSource.Rows[0]["LateFeeAmount"].ToString();
             }
             dtSource.Dispose();
         }

         /// <summary>
         /// Pre-cost receive total, read from the ChargeAmount column of the first row, with "0" if
         /// the query returns nothing.
         /// </summary>
         private void LoadSumData2(string strSQL, string strFlag, ref string ChargeAmount2)
         {
             ChargeAmount2 = "0";
             DataTable dtSource = new VelneRo(Bp.LoginSQLConnStr).HSPR_PreCostsDetailRece_MultiSearchSumFilter(strSQL, strFlag);
             if (dtSource.Rows.Count > 0)
             {
                 ChargeAmount2 = dtSource.Rows[0]["ChargeAmount"].ToString();
             }
             dtSource.Dispose();
         }

         /// <summary>
         /// Receipt surplus total from the PerSurplus column of the first row, "0" when empty.
         /// </summary>
         private void LoadSumData3(string strSQL, string strFlag, ref string PerSurplus)
         {
             DataTable dtSource = new VelneRo(Bp.LoginSQLConnStr).HSPR_FeesReceipts_MultiSearchSumFilter(strSQL, strFlag);
             PerSurplus = "0";
             if (dtSource.Rows.Count > 0)
             {
                 PerSurplus = dtSource.Rows[0]["PerSurplus"].ToString();
             }
             dtSource.Dispose();

         }

         /// <summary>
         /// Builds the shared fee condition from the instance fields. The incoming strSQL is
         /// discarded. IsRece=true drops the filters that apply only to detail rows: stan, carpark,
         /// cost and park temp rows, fees-due date and IsProperty.
         /// </summary>
         private string GetSQL(string strSQL, ref string strFlag, bool IsRece)
         {
             // Every condition starts scoped to the current community and non-deleted rows.
             strSQL = "  and CommID = " + Bp.LoginCommID + " and IsDelete = 0 ";
             if (strRegionSNums != "")
             {
                 strSQL = strSQL + " and RegionSNum in (" + strRegionSNums + ") ";
             }

             // Numeric filters go through StrToLong and are added only when nonzero, so only the
             // parsed number is written into the SQL.
             if (AppGlobal.StrToLong(strCustTypeID) != 0)
             {
                 strSQL = strSQL + " and CustTypeID = " + AppGlobal.StrToLong(strCustTypeID).ToString() + " ";
             }

             if (AppGlobal.StrToLong(strChargeTypeID) != 0)
             {
                 strSQL = strSQL + " and ChargeTypeID = " + AppGlobal.StrToLong(strChargeTypeID).ToString() + " ";
             }

             int iRoomState;
             iRoomState = AppGlobal.StrToInt(strRoomState);
             if (iRoomState != 0)
             {
                 // For example, 1002 filters RoomState = 2, while 3 filters NowRoomState = 3. Zero
                 // adds no filter.
                 if (iRoomState >= 1000)
                 {
                     iRoomState = iRoomState % 1000;
                     strSQL = strSQL + " and RoomState = " + iRoomState.ToString() + " ";
                 }
                 else
                 {
                     strSQL = strSQL + " and NowRoomState = " + iRoomState.ToString() + " ";
                 }
             }

             if (strBuildType != "")
             {
                 // Text filters go through SqlText, which doubles single quotes inside the
                 // literal.
                 strSQL = strSQL + " and BuildType = '" + SqlText(strBuildType) + "'";
             }

             if (strRoomID != "")
             {
                 strSQL = strSQL + " And RoomID = " + AppGlobal.StrToLong(strRoomID).ToString() + " ";
             }

             if (strCustID != "")
             {
                 strSQL = strSQL + " And CustID = " + AppGlobal.StrToLong(strCustID).ToString() + " ";
             }

             if (strBankName != "")
             {
                 strSQL = strSQL + " And BankName = '" + SqlText(strBankName) + "' ";
             }

             // Stan, carpark and cost filters apply only to detail queries.
             if (IsRece == false)
             {
                 if (strStanIDs != "")
                 {
                     strSQL = strSQL + " And StanID in (" + strStanIDs + ") ";
                 }

                 if (strCarparkIDs != "")
                 {
                     strSQL = strSQL + " And CarparkID in (" + strCarparkIDs + ") ";
                 }

                 if (strCostIDs != "")
                 {
                     // Cost selection is enforced by matching the rows this call inserted through
                     // InsCostID, not by an IN list.
                     strSQL = strSQL + " and OptUserCode_ee = '" + strOptUserCode + "' and OptCode_ee = '" + strOptCode + "' ";
                 }
             }

             // The room temp-row match applies to both detail and receipt conditions.
             if (strRoomIDs != "")
             {
                 strSQL = strSQL + " and OptUserCode_mm = '" + strOptUserCode + "' and OptCode_mm = '" + strOptCode + "' ";
             }

             if (IsRece == false)
             {
                 if (strParkIDs != "")
                 {
                     strSQL = strSQL + " and OptUserCode_nn = '" + strOptUserCode + "' and OptCode_nn = '" + strOptCode + "' ";
                 }
             }

             // ChargeDate bounds are used as given, with no time appended, unlike the fees-due
             // bounds.
             if (strStartDate != "" && strEndDate != "")
             {
                 strSQL = strSQL + " And ChargeDate between '" + SqlText(strStartDate) + "' and '" + SqlText(strEndDate) + "' ";
             }

             if (IsRece == false)
             {
                 if (strFeesDueStartDate != "" && strFeesDueEndDate != "")
                 {
                     // FeesDateType 1 selects FeesDueDate, and any other value selects
                     // AccountsDueDate.
                     if (iFeesDateType.ToString() == "1")
                     {
                         strSQL = strSQL + " And FeesDueDate between '" + SqlText(strFeesDueStartDate) + "' and '" + SqlText(strFeesDueEndDate) + "' ";
                     }
                     else
                     {
                         strSQL = strSQL + " And AccountsDueDate between '" + SqlText(strFeesDueStartDate) + "' and '" + SqlText(strFeesDueEndDate) + "' ";
                     }
                 }
             }

             // AppGlobal.KeyAll and an empty value both mean no user filter.
             if (strChargeUserCode != AppGlobal.KeyAll && strChargeUserCode != "")
             {
                 strSQL = strSQL + " And UserCode = '" + SqlText(strChargeUserCode) + "' ";
             }

             if (strChargeMode != AppGlobal.KeyAll && strChargeMode != "")
             {
                 strSQL = strSQL + " And ChargeMode = '" + SqlText(strChargeMode) + "' ";
             }
             if (strStartBillsSign != "")
             {
                 // Bills-sign bounds are string comparisons, so "10" sorts before "9".
                 strSQL = strSQL + " And BillsSign >= '" + SqlText(strStartBillsSign) + "' ";
             }
             if (strEndBillsSign != "")
             {
                 strSQL = strSQL + " And BillsSign <= '" + SqlText(strEndBillsSign) + "' ";
             }

             if (IsRece == false)
             {
                 if (strIsProperty.ToString() != "")
                 {
                     int iIsProperty = AppGlobal.StrToInt(strIsProperty);
                     // A NULL IsProperty counts as 0.
                     strSQL = strSQL + " And isnull(IsProperty,0) = " + iIsProperty.ToString() + " ";
                 }
             }

             if (strRenderType.ToString() != "")
             {
                 int iRenderType = AppGlobal.StrToInt(strRenderType);
                 // A NULL RenderType counts as 1, so asking for 1 also returns rows with no render
                 // type.
                 strSQL = strSQL + " And isnull(RenderType,1) = " + iRenderType.ToString() + " ";
             }

             return strSQL;
         }

         /// <summary>
         /// Builds the pre-deposit ledger condition. It first runs the id inserts with the overload
         /// that takes no stan ids and recomputes the strFlag field, so callers must read strFlag
         /// after this returns.
         /// </summary>
         private string GetPrecSQL(string strSQL)
         {
             
             AppGlobal.InsCostID(strCostIDs, strOptUserCode, strOptCode, Bp.LoginSQLConnStr);
             AppGlobal.InsRoomID(strRoomIDs, strOptUserCode, strOptCode, Bp.LoginSQLConnStr);
             AppGlobal.InsParkID(strParkIDs, strOptUserCode, strOptCode, Bp.LoginSQLConnStr);
             strFlag = AppGlobal.GetViewSearchFlag(strCostIDs, strRoomIDs, strParkIDs);

             // A NULL SourceType counts as 0.
             strSQL = "  and CommID = " + Bp.LoginCommID + " and IsDelete = 0 and isnull(SourceType,0) = 0 ";
             // The parentheses keep the OR inside this clause so it cannot bypass the community
             // and delete conditions.
             strSQL = strSQL + " and (AccountWay = " + TypeRule.TWAccountWay.PreCosts.ToString() + " or AccountWay = " + TypeRule.TWAccountWay.PreRefund.ToString() + ")"; 
             if (strRegionSNums != "")
             {
                 strSQL = strSQL + " and RegionSNum in (" + strRegionSNums + ") ";
             }

             if (AppGlobal.StrToLong(strCustTypeID) != 0)
             {
                 strSQL = strSQL + " and CustTypeID = " + AppGlobal.StrToLong(strCustTypeID).ToString() + " ";
             }

             if (AppGlobal.StrToLong(strChargeTypeID) != 0)
             {
                 strSQL = strSQL + " and ChargeTypeID = " + AppGlobal.StrToLong(strChargeTypeID).ToString() + " ";
             }

             int iRoomState;
             iRoomState = AppGlobal.StrToInt(strRoomState);
             if (iRoomState != 0)
             {
                 if (iRoomState >= 1000)
                 {
                     iRoomState = iRoomState % 1000;
                     strSQL = strSQL + " and RoomState = " + iRoomState.ToString() + " ";
                 }
                 else
                 {
                     strSQL = strSQL + " and NowRoomState = " + iRoomState.ToString() + " ";
                 }
             }

             if (strBuildType != "")
             {
                 strSQL = strSQL + " and BuildType = '" + SqlText(strBuildType) + "'";
             }

             if (strRoomID != "")
             {
                 strSQL = strSQL + " And RoomID = " + AppGlobal.StrToLong(strRoomID).ToString() + " ";
             }

             if (strCustID != "")
             {
                 strSQL = strSQL + " And CustID = " + AppGlobal.StrToLong(strCustID).ToString() + " ";
             }
             
             // The carpark list is matched directly, while parks go through the temp-row match
             // below.
             if (strCarparkIDs != "")
             {
                 strSQL = strSQL + " And CarparkID in (" + strCarparkIDs + ") ";
             }

             if (strRoomIDs != "")
             {
                 strSQL = strSQL + " and OptUserCode_mm = '" + strOptUserCode + "' and OptCode_mm = '" + strOptCode + "' ";
             }

             if (strParkIDs != "")
             {
                 strSQL = strSQL + " and OptUserCode_nn = '" + strOptUserCode + "' and OptCode_nn = '" + strOptCode + "' ";
             }

             if (strCostIDs != "")
             {           
                 // Requires both dbo.funMultiCompare on the raw cost text (quotes doubled) against
                 // the row's CostIDs returning 1 and the temp-row match for this call.
                 strSQL = strSQL + " And ( (dbo.funMultiCompare('" + SqlText(strCostIDs) + "',CostIDs) = 1) and ( OptUserCode_ee = '" + strOptUserCode + "' and OptCode_ee = '" + strOptCode + "') ) ";
             }

             if (strStartDate != "" && strEndDate != "")
             {
                 // Dates filter PrecDate rather than ChargeDate.
                 strSQL = strSQL + " And PrecDate between '" + SqlText(strStartDate) + "' and '" + SqlText(strEndDate) + "' ";
             }

             if (strChargeUserCode != AppGlobal.KeyAll && strChargeUserCode != "")
             {
                 strSQL = strSQL + " And UserCode = '" + SqlText(strChargeUserCode) + "' ";
             }

             if (strChargeMode != AppGlobal.KeyAll && strChargeMode != "")
             {
                 strSQL = strSQL + " And ChargeMode = '" + SqlText(strChargeMode) + "' ";
             }

             if (strStartBillsSign != "")
             {
                 strSQL = strSQL + " And BillsSign >= '" + SqlText(strStartBillsSign) + "' ";
             }
             if (strEndBillsSign != "")
             {
                 strSQL = strSQL + " And BillsSign <= '" + SqlText(strEndBillsSign) + "' ";
             }


             return strSQL;
         }

         /// <summary>
         /// Advance-fee condition, close to GetSQL with IsRece=false but without BankName,
         /// fees-due, IsProperty and RenderType filters. It inserts ids itself and returns the new
         /// flag through the ref parameter.
         /// </summary>
         private string GetAdvancecSQL(string strSQL, ref string strFlag)
         {
             AppGlobal.InsCostID(strCostIDs, strOptUserCode, strOptCode, Bp.LoginSQLConnStr);
             AppGlobal.InsRoomID(strRoomIDs, strOptUserCode, strOptCode, Bp.LoginSQLConnStr);
             AppGlobal.InsParkID(strParkIDs, strOptUserCode, strOptCode, Bp.LoginSQLConnStr);
             // strFlag here is the ref parameter. The caller passes the field, so the field is
             // updated.
             strFlag = AppGlobal.GetViewSearchFlag(strCostIDs, strRoomIDs, strParkIDs);

             strSQL = "  and CommID = " + Bp.LoginCommID + " and IsDelete = 0 ";
             if (strRegionSNums != "")
             {
                 strSQL = strSQL + " and RegionSNum in (" + strRegionSNums + ") ";
             }

             if (AppGlobal.StrToLong(strCustTypeID) != 0)
             {
                 strSQL = strSQL + " and CustTypeID = " + AppGlobal.StrToLong(strCustTypeID).ToString() + " ";
             }

             if (AppGlobal.StrToLong(strChargeTypeID) != 0)
             {
                 strSQL = strSQL + " and ChargeTypeID = " + AppGlobal.StrToLong(strChargeTypeID).ToString() + " ";
             }

             int iRoomState;
             iRoomState = AppGlobal.StrToInt(strRoomState);
             if (iRoomState != 0)
             {
                 if (iRoomState >= 1000)
                 {
                     iRoomState = iRoomState % 1000;
                     strSQL = strSQL + " and RoomState = " + iRoomState.ToString() + " ";
                 }
                 else
                 {
                     strSQL = strSQL + " and NowRoomState = " + iRoomState.ToString() + " ";
                 }
             }

             if (strBuildType != "")
             {
                 strSQL = strSQL + " and BuildType = '" + SqlText(strBuildType) + "'";
             }

             if (strRoomID != "")
             {
                 strSQL = strSQL + " And RoomID = " + AppGlobal.StrToLong(strRoomID).ToString() + " ";
             }

             if (strCustID != "")
             {
                 strSQL = strSQL + " And CustID = " + AppGlobal.StrToLong(strCustID).ToString() + " ";
             }

             // The stan list is already normalised by SqlInList when read, so it is placed
             // directly in the IN list.
             if (strStanIDs != "")
             {
                 strSQL = strSQL + " And StanID in (" + strStanIDs + ") ";
             }

             if (strCarparkIDs != "")
             {
                 strSQL = strSQL + " And CarparkID in (" + strCarparkIDs + ") ";
             }

             if (strCostIDs != "")
             {
                 strSQL = strSQL + " and OptUserCode_ee = '" + strOptUserCode + "' and OptCode_ee = '" + strOptCode + "' ";
             }

             if (strRoomIDs != "")
             {
                 strSQL = strSQL + " and OptUserCode_mm = '" + strOptUserCode + "' and OptCode_mm = '" + strOptCode + "' ";
             }

             if (strParkIDs != "")
             {
                 strSQL = strSQL + " and OptUserCode_nn = '" + strOptUserCode + "' and OptCode_nn = '" + strOptCode + "' ";
             }

             if (strStartDate != "" && strEndDate != "")
             {
                 strSQL = strSQL + " And ChargeDate between '" + SqlText(strStartDate) + "' and '" + SqlText(strEndDate) + "' ";
             }

             if (strChargeUserCode != AppGlobal.KeyAll && strChargeUserCode != "")
             {
                 strSQL = strSQL + " And UserCode = '" + SqlText(strChargeUserCode) + "' ";
             }

             if (strChargeMode != AppGlobal.KeyAll && strChargeMode != "")
             {
                 strSQL = strSQL + " And ChargeMode = '" + SqlText(strChargeMode) + "' ";
             }

             if (strStartBillsSign != "")
             {
                 strSQL = strSQL + " And BillsSign >= '" + SqlText(strStartBillsSign) + "' ";
             }
             if (strEndBillsSign != "")
             {
                 strSQL = strSQL + " And BillsSign <= '" + SqlText(strEndBillsSign) + "' ";
             }


             return strSQL;
         }

         /// <summary>
         /// Soft-deleted fee rows (IsDelete = 1), filtered only by room, customer, cost list and
         /// one date range. No temp rows are used.
         /// </summary>
         private string GetPaidDelSQL(string strSQL)
         {
             strSQL = "  and CommID = " + Bp.LoginCommID + " and IsDelete = 1 ";

             if (strRoomID != "")
             {
                 strSQL = strSQL + " And RoomID = " + AppGlobal.StrToLong(strRoomID).ToString() + " ";
             }

             if (strCustID != "")
             {
                 strSQL = strSQL + " And CustID = " + AppGlobal.StrToLong(strCustID).ToString() + " ";
             }

             if (strCostIDs != "")
             {
                 // Cost ids are normalised here because strCostIDs is stored raw.
                 strSQL = strSQL + " And CostID in (" + SqlInList(strCostIDs) + ") ";
             }

             if (strStartDate != "" && strEndDate != "")
             {
                 // FeesDateType 1 filters AuditDate and other values filter ChargeDate, with the
                 // bounds as given.
                 if (iFeesDateType.ToString() == "1")
                 {
                     strSQL = strSQL + " And AuditDate between '" + SqlText(strStartDate) + "' and '" + SqlText(strEndDate) + "' ";
                 }
                 else
                 {
                     strSQL = strSQL + " And ChargeDate between '" + SqlText(strStartDate) + "' and '" + SqlText(strEndDate) + "' ";
                 }
             }

             return strSQL;
         }

         /// <summary>
         /// Soft-deleted pre-cost rows with SourceType = 1 and a pre-cost or pre-refund account
         /// way.
         /// </summary>
         private string GetPrecDelSQL(string strSQL)
         {
             strSQL = "  and CommID = " + Bp.LoginCommID + " and IsDelete = 1 and SourceType = 1 ";
             strSQL = strSQL + " and (AccountWay = " + TypeRule.TWAccountWay.PreCosts.ToString() + " or AccountWay = " + TypeRule.TWAccountWay.PreRefund.ToString() + ")"; 
             if (strRoomID != "")
             {
                 strSQL = strSQL + " And RoomID = " + AppGlobal.StrToLong(strRoomID).ToString() + " ";
             }

             if (strCustID != "")
             {
                 strSQL = strSQL + " And CustID = " + AppGlobal.StrToLong(strCustID).ToString() + " ";
             }

             if (strCostIDs != "")
             {
                 // Matches a cost either on the row itself or through Tb_HSPR_PreCostsCan. The
                 // PrecID bounds are the community id text followed by twelve digits, so CommID 12
                 // gives 12000000000000 to 12900000000000.
                 strSQL = strSQL + " And (CostID in (" + SqlInList(strCostIDs) + ") or PrecID in (select PrecID from Tb_HSPR_PreCostsCan where PrecID between " + Bp.LoginCommID.ToString() + "000000000000 and " + Bp.LoginCommID.ToString() + "900000000000 and CanCostID in (" + SqlInList(strCostIDs) + ")) ) ";
             }

             if (strStartDate != "" && strEndDate != "")
             {
                 strSQL = strSQL + " And PrecDate between '" + SqlText(strStartDate) + "' and '" + SqlText(strEndDate) + "' ";
             }

             return strSQL;
         }

         /// <summary>
         /// Normalises a comma list for an IN clause. Null gives "", so callers check for empty
         /// before adding "in (...)". For example, "12, 'A', b'c" becomes "12,'A','b''c'".
         /// </summary>
         private static string SqlInList(string value)
         {
             List<string> items = new List<string>();
             foreach (string part in (value ?? "").Split(','))
             {
                 string item = part.Trim();
                 if (item == "")
                 {
                     continue;
                 }
                 long number;
                 // Entries that parse as a long, including a leading sign, are written bare.
                 if (long.TryParse(item, out number))
                 {
                     items.Add(item);
                 }
                 else
                 {
                     // One pair of surrounding quotes is stripped first, so already-quoted entries
                     // are not quoted twice.
                     if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                     {
                         item = item.Substring(1, item.Length - 2);
                     }
                     items.Add("'" + SqlText(item) + "'");
                 }
             }
             return string.Join(",", items);
         }

         /// <summary>
         /// Doubles single quotes for use inside a SQL string literal. Null gives "", and "a'b"
         /// gives "a''b".
         /// </summary>
         private static string SqlText(string value)
         {
             if (value == null)
             {
                 return "";
             }
             return value.Replace("'", "''");
         }

         /// <summary>
         /// One-row table whose TotalSize is "0". It stands at index 1 of the empty grid so Operate
         /// can parse a count of 0.
         /// </summary>
         private DataTable DataTableTotalSize()
         {
             DataTable ds = new DataTable();
             ds.Columns.Add("TotalSize", typeof(System.String));
             DataRow drt5 = ds.NewRow();
             drt5["TotalSize"] = "0";
             ds.Rows.Add(drt5);
             return ds;
         }

         /// <summary>
         /// Replaces Ds with a dataset made from a one-item list of t, named RetDataSet, and
         /// appends the zero TotalSize table as its second table.
         /// </summary>
         private void GetEasyUiDs<T>(T t, ref DataSet Ds)
         {
             List<T> list = new List<T>();
             list.Add(t);
             Ds = Common.AppUitls.Current.ToDataSet1(list, "RetDataSet");
             Ds.Tables.Add(DataTableTotalSize());
         }
     }
}
