/*
 * Serves a fee-payment search and its background statistics job. Operate copies filter values from
 * the first row of the request table into instance fields, then dispatches on the operation name.
 * The load operations turn those fields into a SQL filter fragment: GetSQL for the list reads, and
 * GetSQL2 for the receipt and prepaid-detail sums. They query views whose names include
 * Bp.LoginUserCode and return EasyUI grid JSON or a comma-separated list of totals, with CombRow
 * optionally merging back-to-back periods. The start operations create or reset a Tb_Task row for
 * the user and hand an exec statement for a statistics procedure to Proc_Job_Begin. The progress
 * operations read that Tb_Task row back and call Proc_Job_End once Curr reaches 100. Every private
 * method reads fields that only Operate fills, so they depend on Operate having run first on the
 * same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Common;
using Dapper;
using DapperExtensions;
using System.Linq.Expressions;
using BusinessRule;
using DBComTables;
using DBComTables.House;
using ELBELIA.DBUtility;
using ELBELIA.Model.Task;
using ELBELIA.Model;

namespace Libraries
{
    /// <summary>
    /// Implements PubInfo.Operate for the paid-fee and write-off searches; all filter state for a
    /// request lives in the private fields at the end of the class and is set by Operate before any
    /// query is built.
    /// </summary>
    public class FeesPaidNewSearch : PubInfo
    {
        /// <summary>
        /// 根据操作类型执行查询
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            // The request is a one-row DataTable and only Data.Rows[0] is read, so an empty table
            // throws when dr is taken. Each filter field is overwritten only when its column is
            // present; otherwise it keeps its field initializer value. The result stays an empty
            // string for an OpType that matches none of the cases.
            string strRet = "";
            EasyUiTree easyUiTree = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder strSQLExcel = new StringBuilder();
            // A value of "1" later makes LoadData merge back-to-back periods through CombRow.
            if (Data.Columns.Contains("IsCombRow"))
            {
                strIsCombRow = dr["IsCombRow"].ToString();
            }
            //事物性质
            if (Data.Columns.Contains("hPropertyUses"))
            {
                // These three property values become equality filters on RoomPropertyUses,
                // RoomPropertyRights and ParkingPropertyRights, in both GetSQL and GetSQL2.
                propertyUses = dr["hPropertyUses"].ToString();
            }
            if (Data.Columns.Contains("hPropertyRights"))
            {
                propertyRights = dr["hPropertyRights"].ToString();
            }
            if (Data.Columns.Contains("ParkingPropertyRights"))
            {
                ParkingPropertyRights = dr["ParkingPropertyRights"].ToString();
            }
            if (Data.Columns.Contains("CostIDs"))
            {
                strCostIDs = dr["CostIDs"].ToString();
            }
            if (Data.Columns.Contains("StanIDs"))
            {
                strStanIDs = dr["StanIDs"].ToString();
            }
            if (Data.Columns.Contains("ParkIDs"))
            {
                strParkIDs = dr["ParkIDs"].ToString();
            }
            if (Data.Columns.Contains("RegionSNums"))
            {
                strRegionSNums = dr["RegionSNums"].ToString();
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
            if (Data.Columns.Contains("FeesTypeName"))
            {
                FeesTypeName = dr["FeesTypeName"].ToString();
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
                strCarparkIDs = dr["CarparkID"].ToString();
            }
            if (Data.Columns.Contains("FeesDateType"))
            {
                // Parsed with AppGlobal.StrToInt; GetSQL2 filters FeesDueDate when the value is 1
                // and AccountsDueDate for any other value.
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
                // The UserCode column fills strChargeUserCode, the filter on the collecting user;
                // strUserCode is set from the login further down instead.
                strChargeUserCode = dr["UserCode"].ToString();
            }
            if (Data.Columns.Contains("SetBeginDate"))
            {
                // SetBeginDate and SetEndDate become the ChargeDate range in GetSQL2 and the
                // @ChargeDate1/@ChargeDate2 arguments in ExecuteStat and ExecuteStatWriteOff.
                strStartDate = dr["SetBeginDate"].ToString();
            }
            if (Data.Columns.Contains("SetEndDate"))
            {
                strEndDate = dr["SetEndDate"].ToString();
            }

            if (Data.Columns.Contains("EditBeginDate"))
            {
                // The time suffixes widen the due-date range to whole days: the start is at
                // midnight and the end at 23:59:59, so a BETWEEN on the pair includes every time
                // on the last day. An empty value leaves the field unchanged.
                if (dr["EditBeginDate"].ToString() != "")
                {
                    strFeesDueStartDate = dr["EditBeginDate"].ToString() + " 00:00:00";
                }

            }
            if (Data.Columns.Contains("BuildSNums"))
            {
                // BuildSNums is read before the room lookup below, which depends on it.
                this.strBuildSNums1 = dr["BuildSNums"].ToString();
            }
            if (Data.Columns.Contains("EditEndDate"))
            {
                if (dr["EditEndDate"].ToString() != "")
                {
                    strFeesDueEndDate = dr["EditEndDate"].ToString() + " 23:59:59";
                }

            }
            // strUserCode records the login user; the per-user view names and job names are built
            // from Bp.LoginUserCode directly.
            strUserCode = Bp.LoginUserCode;
            // A building filter is expanded into an explicit RoomID list. Rooms in those buildings
            // and in the login community are fetched through VelneRo.HSPR_Room_Base_Filter, and
            // their RoomIDs are appended comma-separated to strRoomIDs; for example, rooms 7 and 9
            // give "7,9".
            if (this.strBuildSNums1 != "")
            {
                TbHSPRRoom room = new TbHSPRRoom();
                room.SQLEx = " and BuildSNum in (" + SqlList(this.strBuildSNums1) + ") and CommID = " + Bp.LoginCommID + " ";
                DataTable dtroom = new VelneRo(Bp.LoginSQLConnStr).HSPR_Room_Base_Filter(ref room);
                if (dtroom.Rows.Count > 0)
                {
                    foreach (DataRow rowitem in dtroom.Rows)
                    {
                        // The ternary puts no comma before the first ID.
                        this.strRoomIDs = this.strRoomIDs == "" ? rowitem["RoomID"].ToString() : this.strRoomIDs + "," + rowitem["RoomID"].ToString();
                    }

                }

            }
            // A non-empty RoomIDs column replaces the list built from buildings rather than adding
            // to it. Pipes become commas and one leading comma is removed, so "|12|15" becomes
            // ",12,15" and then "12,15".
            if (Data.Columns.Contains("RoomIDs") && dr["RoomIDs"].ToString() != "")
            {
                strRoomIDs = dr["RoomIDs"].ToString();
                if (strRoomIDs.Contains("|"))
                {
                    strRoomIDs = strRoomIDs.Replace('|', ',');
                }
                // ToArray()[0] reads the first character; the empty test comes first, so an empty
                // string is never indexed.
                if (strRoomIDs != "" && strRoomIDs.ToArray()[0] == ',')
                {
                    strRoomIDs = strRoomIDs.Substring(1);
                }
            }
            if (Data.Columns.Contains("UserCodes"))
            {
                strUserCodes = dr["UserCodes"].ToString();
            }
            // strFlag is computed only after all three ID lists are final, because
            // AppGlobal.GetViewSearchFlag takes the cost, room and parking lists; LoadDataSum
            // passes it on to the receipt and prepaid sums.
            strFlag = AppGlobal.GetViewSearchFlag(strCostIDs, strRoomIDs, strParkIDs);
            // The Start cases create the task row and queue the job, the TakeProgress cases poll
            // that row, and the Load cases read the filtered results.
            switch (OpType)
            {
                case "LoadData":
                    strRet = LoadData(Data);
                    break;
                case "LoadDataWriteOff":
                    strRet = LoadDataWriteOff(Data);
                    break;
                case "LoadDataSum":
                    strRet = LoadDataSum(Data);
                    break;
                case "StartTask":
                    strRet = StartTask(Data);
                    break;
                case "TakeProgress":
                    strRet = TakeProgress(Data);
                    break;
                case "StartTaskWriteOff":
                    strRet = StartTaskWriteOff(Data);
                    break;

                case "TakeProgressWriteOff":
                    strRet = TakeProgressWriteOff(Data);
                    break;
            }
            return strRet;
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            
            #region 初始化参数和变量
             // page and rows come from the same first request row and are read with
             // Convert.ToInt32, so non-numeric text throws.
             DataRow dr = Data.Rows[0];
            string strSQL = "";
            string strRet = "";
            DataSet ds = new DataSet(); //返回结果集
            Int32 PageCount;
            Int32 RowCount;
            string strConnectionStringsAccount = Bp.LoginSQLConnStr;
            string hiIsSQLData = dr["hiIsSQLData"].ToString();//是否网页查询
            string strTableNameStat = "";
            #endregion

            // The fragment is built from the fields set in Operate; every piece starts with "and",
            // so it can follow "where 1>0" directly.
            strSQL = GetSQL(strSQL);
                // hiIsSQLData "-1" marks a request without a query: the filter becomes an
                // always-false condition, Bp.LoginExcelSQL is cleared and only a placeholder
                // DataSet is built, so no database read happens.
                if (hiIsSQLData == "-1")
                {
                    strSQL = " and  1<0 ";
                    Bp.LoginExcelSQL = "";
                    ELBELIA.Model.view_HSPR_FeesPaidSearch_Filter t = new view_HSPR_FeesPaidSearch_Filter();
                    this.GetEasyUiDs(t, ref ds);
                }
                else
                {
                    // The same filter fragment is stored in Bp.LoginExcelSQL before the query
                    // runs.
                    Bp.LoginExcelSQL = strSQL;
                    // Results come from a view whose name contains the login user code, so each
                    // user reads their own view.
                    strTableNameStat = "view_HSPR_FeesPaidSearch_" + Bp.LoginUserCode + "_Filter";
                    string strsql1 = "select * from view_HSPR_FeesPaidSearch_" + Bp.LoginUserCode + "_Filter where 1>0 ";
                    strsql1 += strSQL;
                    // The whole filtered set is read once, so total counts every matching row
                    // rather than only the current page.
                    ds = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query(strsql1);
                    Int32 total = ds.Tables[0].Rows.Count;
                    Int32 pageCount = ds.Tables[0].Rows.Count / Convert.ToInt32(dr["rows"].ToString()) + 1;
                    if (strIsCombRow != "1")
                    {
                        // Without merging, BaseGetData.GetList fetches the requested page ordered
                        // by StatID, and total stays the unmerged row count.
                        ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out PageCount, out RowCount, strSQL, Convert.ToInt32(dr["page"].ToString()), Convert.ToInt32(dr["rows"].ToString()), "StatID", 0, strTableNameStat, "StatID");
                        DataTable newDt = ds.Tables[0];
                        strRet = JSONHelper.DataTableToEasyUiJson(total, newDt);
                    }
                    else
                    {
                        // With merging, the reported total is the number of merged rows. If the
                        // whole result fits in one page (for example 8 rows with rows=20), that
                        // page is fetched and merged. Otherwise all rows are merged first and then
                        // cut with GetPagedTable, so a run of back-to-back periods is not split
                        // across two pages before it is merged.
                        int page = Convert.ToInt32(dr["page"].ToString());
                        int rows = Convert.ToInt32(dr["rows"].ToString());
                        if (ds.Tables[0].Rows.Count <= Convert.ToInt32(dr["rows"].ToString()))
                        {
                            ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out PageCount, out RowCount, strSQL, Convert.ToInt32(dr["page"].ToString()), Convert.ToInt32(dr["rows"].ToString()), "StatID", 0, strTableNameStat, "StatID");
                            DataTable newDt1 = CombRow(ds.Tables[0]);
                            total = newDt1.Rows.Count;
                            strRet = JSONHelper.DataTableToEasyUiJson(total, newDt1);
                        }
                        else
                        {
                            DataTable newDt2 = new DataTable();
                            DataTable newDt1 = CombRow(ds.Tables[0]);
                            newDt2 = BaseGetData.GetPagedTable(newDt1, page, rows);
                            total = newDt1.Rows.Count;
                            strRet = JSONHelper.DataTableToEasyUiJson(total, newDt2);
                        }
                    }
                    
                }
            return strRet;
        }

        /// <summary>
        /// Merges fee rows whose periods follow on without a gap. Each row is compared with the
        /// next one in sort order. If the next row has the same CostID, CustID and RoomID and its
        /// 开始日期 is exactly one day after this row's 结束日期, the current amounts go into running sums
        /// and nothing is emitted yet. Otherwise the group ends and one combined row is written. An
        /// empty input gives an empty table with the same columns.
        /// </summary>
        private DataTable CombRow(DataTable dTable)
        {
            // Clone copies only the column schema, so the output starts with no rows and the
            // source column types.
            DataTable newDt = dTable.Clone();
            DataRow[] dr1;
            // Sorting puts rows of the same room and cost next to each other in date order;
            // without it, back-to-back periods would not be neighbours and would never merge.
            dr1 = dTable.Select("","RoomID,CostID,费用日期,开始日期,结束日期");
            Int32 CommID=0;
            Int64 CustID = 0;
            Int64 RoomID = 0;
            Int64 CostID=0;
            string FeesDueDate = "";
            string StartDate = "";
            string EndDate = "";
            string ChargeDate1 = "";
            string ChargeDate2 = "";
            decimal 税率;
            税率 =0;
            decimal ChargeAMTY ;
            ChargeAMTY =0;
            decimal ChargeAMTY税费 ;
            ChargeAMTY税费=0;
            decimal ChargeAMTY不含税金额 ;
            ChargeAMTY不含税金额 =0;
            decimal LateFeeAmount;
            LateFeeAmount =0;
            decimal LateFeeAmount税费 ;
            LateFeeAmount税费=0;
            decimal LateFeeAmount不含税金额 ;
            LateFeeAmount不含税金额 =0;
            string UserCode = "";
            string BillsSign = "";
            string 费用名称 = "";
            string ChargeMode = "";
            string UserName = "";
            string 客户名称 = "";
            Int64 CustTypeID=0;
            string 房屋编号 = "";
            string 房屋名称 = "";
            Int64 ChargeTypeID=0;
            string 车位编号 = "";
            string RoomPropertyRights = "";
            string RoomPropertyUses = "";
            string 车位产权性质 = "";
            string 收费标准 = "";
            bool IsAddRow = false;
            // The variables ending in d hold the keys and dates of the look-ahead row.
            Int64 CostIDd = 0;
            Int64 CustIDd = 0;
            Int64 RoomIDd = 0;
            string StartDated = "";
            string EndDated = "";
            // Running totals for the current group; they are reset after each emitted row.
            decimal SumChargeAMTY;
            SumChargeAMTY = 0;
            decimal SumChargeAMTY税费;
            SumChargeAMTY税费 = 0;
            decimal SumChargeAMTY不含税金额;
            SumChargeAMTY不含税金额 = 0;
            decimal SumLateFeeAmount;
            SumLateFeeAmount = 0;
            decimal SumLateFeeAmount税费;
            SumLateFeeAmount税费 = 0;
            decimal SumLateFeeAmount不含税金额;
            SumLateFeeAmount不含税金额 = 0;
            // 费用日期 and the Comb range describe the group being built, not a single row.
            string 费用日期 = "";
            string CombStartDate = "";
            string CombEndDate = "";
            // j is the row count and i the index of the current row, used to look one row ahead.
            Int32 j = dr1.Length;
            Int32 i = 0;
            foreach (DataRow dr in dr1)
            {
                // Every descriptive value is overwritten on each row, so an emitted row carries
                // the names, codes, 税率 and 收费标准 of the last row in its group.
                CommID = AppGlobal.StrToInt(dr["CommID"].ToString());
                CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                CostID = AppGlobal.StrToLong(dr["CostID"].ToString());
                FeesDueDate = AppGlobal.StrDateToDate(dr["FeesDueDate"].ToString());
                StartDate = AppGlobal.StrDateToDate(dr["开始日期"].ToString());
                EndDate = AppGlobal.StrDateToDate(dr["结束日期"].ToString());
                ChargeDate1 = AppGlobal.StrDateToDate(dr["ChargeDate"].ToString());
                ChargeDate2 = AppGlobal.StrDateToDate(dr["ChargeDate"].ToString());
                税率 = AppGlobal.StrToDec(dr["税率"].ToString());
                ChargeAMTY = AppGlobal.StrToDec(dr["收款金额"].ToString());
                ChargeAMTY税费 = AppGlobal.StrToDec(dr["收款金额税费"].ToString());
                ChargeAMTY不含税金额 = AppGlobal.StrToDec(dr["收款金额不含税金额"].ToString());
                LateFeeAmount = AppGlobal.StrToDec(dr["合同违约金"].ToString());
                LateFeeAmount税费 = AppGlobal.StrToDec(dr["合同违约金税费"].ToString());
                LateFeeAmount不含税金额 = AppGlobal.StrToDec(dr["合同违约金不含税金额"].ToString());
                UserCode = dr["UserCode"].ToString().Trim();
                BillsSign = dr["BillsSign"].ToString().Trim();
                费用名称 = dr["费用名称"].ToString().Trim();
                ChargeMode = dr["ChargeMode"].ToString().Trim();
                UserName = dr["UserName"].ToString().Trim();
                客户名称= dr["客户名称"].ToString().Trim();
                CustTypeID = AppGlobal.StrToLong(dr["CustTypeID"].ToString());
                房屋编号 = dr["房屋编号"].ToString().Trim();
                房屋名称 = dr["房屋名称"].ToString().Trim();
                ChargeTypeID = AppGlobal.StrToLong(dr["ChargeTypeID"].ToString());
                车位编号 = dr["车位编号"].ToString().Trim();
                RoomPropertyRights = dr["RoomPropertyRights"].ToString().Trim();
                RoomPropertyUses = dr["RoomPropertyUses"].ToString().Trim();
                车位产权性质 = dr["车位产权性质"].ToString().Trim();
                收费标准 = dr["收费标准"].ToString().Trim();

                // The last row has no successor and always ends its group.
                if (i < j-1)
                {
                    DataRow drd = dr1[i+1];
                    CustIDd = AppGlobal.StrToLong(drd["CustID"].ToString());
                    RoomIDd = AppGlobal.StrToLong(drd["RoomID"].ToString());
                    CostIDd = AppGlobal.StrToLong(drd["CostID"].ToString());
                    StartDated = AppGlobal.StrDateToDate(drd["开始日期"].ToString());
                    EndDated = AppGlobal.StrDateToDate(drd["结束日期"].ToString());
                    // CustID is compared even though it is not part of the sort, so rows for the
                    // same room and cost but a different customer break the group.
                    if (CostIDd == CostID && CustIDd == CustID && RoomIDd == RoomID)
                    {
                        if (StartDated != "" && EndDate != "")
                        {
                            // Continuity test after AppGlobal.StrToDate: a row ending on the last
                            // day of a month followed by one starting on the first of the next
                            // month passes, while any gap or overlap ends the group. Both dates
                            // must be non-empty; otherwise the row stands alone.
                            if (AppGlobal.StrToDate(EndDate).AddDays(1) == AppGlobal.StrToDate(StartDated))
                            {
                                // CombStartDate is kept from the first row of the group; later
                                // rows only move CombEndDate.
                                if (CombStartDate == "")
                                {
                                    CombStartDate = StartDate;
                                }
                                CombEndDate = EndDate;
                                SumChargeAMTY = SumChargeAMTY + ChargeAMTY;
                                SumChargeAMTY税费 = SumChargeAMTY税费 + ChargeAMTY税费;
                                SumChargeAMTY不含税金额 = SumChargeAMTY不含税金额 + ChargeAMTY不含税金额;
                                SumLateFeeAmount = SumLateFeeAmount + LateFeeAmount;
                                SumLateFeeAmount税费 = SumLateFeeAmount税费 + LateFeeAmount税费;
                                SumLateFeeAmount不含税金额 = SumLateFeeAmount不含税金额 + LateFeeAmount不含税金额;
                                IsAddRow = false;
                            }
                            else
                            {
                                IsAddRow = true;
                            }
                        }
                        else
                        {
                            IsAddRow = true;
                        }
                    }
                    else
                    {
                        IsAddRow = true;
                    }
                }
                else
                {
                    IsAddRow = true;
                }

                // When a group ends, the current row's amounts are added once more. Replacing a
                // zero sum with the row value is the same as adding it, so the result is the group
                // total either way; for example, group amounts 100 and 120 give 100 after the
                // first row and 220 here.
                if (IsAddRow)
                {
                    if (CombStartDate == "")
                    {
                        CombStartDate = StartDate;
                    }
                    CombEndDate = EndDate;
                    if (SumChargeAMTY != 0)
                    {
                        SumChargeAMTY = SumChargeAMTY + ChargeAMTY;
                    }
                    else
                    {
                        SumChargeAMTY = ChargeAMTY;
                    }
                    if (SumChargeAMTY税费 != 0)
                    {
                        SumChargeAMTY税费 = SumChargeAMTY税费 + ChargeAMTY税费;
                    }
                    else
                    {
                        SumChargeAMTY税费 = ChargeAMTY税费;
                    }
                    if (SumChargeAMTY不含税金额 != 0)
                    {
                        SumChargeAMTY不含税金额 = SumChargeAMTY不含税金额 + ChargeAMTY不含税金额;
                    }
                    else
                    {
                        SumChargeAMTY不含税金额 = ChargeAMTY不含税金额;
                    }
                    if (SumLateFeeAmount != 0)
                    {
                        SumLateFeeAmount = SumLateFeeAmount + LateFeeAmount;
                    }
                    else
                    {
                        SumLateFeeAmount = LateFeeAmount;
                    }
                    if (SumLateFeeAmount税费 != 0)
                    {
                        SumLateFeeAmount税费 = SumLateFeeAmount税费 + LateFeeAmount税费;
                    }
                    else
                    {
                        SumLateFeeAmount税费 = LateFeeAmount税费;
                    }
                    if (SumLateFeeAmount不含税金额 != 0)
                    {
                        SumLateFeeAmount不含税金额 = SumLateFeeAmount不含税金额 + LateFeeAmount不含税金额;
                    }
                    else
                    {
                        SumLateFeeAmount不含税金额 = LateFeeAmount不含税金额;
                    }

                    // 费用日期 is rebuilt from the merged range. If start and end fall in the same
                    // year and month, the label is the four-digit year plus the month. Otherwise
                    // both ends use two-digit years taken with Substring(2, 2), joined by "-". A
                    // group with no period dates falls back to the year and month of FeesDueDate,
                    // and the label stays empty if that is empty too.
                    if (CombStartDate != "" && CombEndDate != "")
                    {
                        DateTime dtStart = AppGlobal.StrToDate(CombStartDate);
                        DateTime dtEnd = AppGlobal.StrToDate(CombEndDate);
                        // Year * 100 + Month turns a date into one comparable number, e.g. month 3
                        // of year Y gives Y*100+3, so equal values mean the same calendar month.
                        if (dtStart.Year * 100 + dtStart.Month == dtEnd.Year * 100 + dtEnd.Month)
                        {
                            费用日期 = dtStart.Year.ToString() + "年" + dtStart.Month.ToString() + "月";
                        }
                        else
                        {
                            费用日期 = dtStart.Year.ToString().Substring(2, 2) + "年" + dtStart.Month.ToString() + "月-" + dtEnd.Year.ToString().Substring(2, 2) + "年" + dtEnd.Month.ToString() + "月";
                        }
                    }
                    else
                    {
                        if (FeesDueDate != "")
                        {
                            DateTime dtFeesDue = AppGlobal.StrToDate(FeesDueDate);
                            费用日期 = dtFeesDue.Year.ToString() + "年" + dtFeesDue.Month.ToString() + "月";
                        }
                    }

                    // Only the listed columns are set; every other cloned column is left unset in
                    // the new row.
                    DataRow drNew = newDt.NewRow();
                    drNew["CommID"] = CommID;
                    drNew["CostID"] = CostID;
                    drNew["CustID"] = CustID;
                    drNew["RoomID"] = RoomID;
                    drNew["税率"] = 税率;
                    drNew["收款金额"] = SumChargeAMTY;
                    drNew["收款金额税费"] = SumChargeAMTY税费;
                    drNew["收款金额不含税金额"] = SumChargeAMTY不含税金额;
                    drNew["合同违约金"] = SumLateFeeAmount;
                    drNew["合同违约金税费"] = SumLateFeeAmount税费;
                    drNew["合同违约金不含税金额"] = SumLateFeeAmount不含税金额;
                    if (CombStartDate != "")
                    {
                        drNew["开始日期"] = CombStartDate;
                    }
                    if (CombEndDate != "")
                    {
                        drNew["结束日期"] = CombEndDate;
                    }
                    drNew["费用日期"] = 费用日期;
                    drNew["费用名称"] = 费用名称;
                    drNew["ChargeMode"] = ChargeMode;
                    drNew["客户名称"] = 客户名称;
                    drNew["BillsSign"] = BillsSign;
                    drNew["CustTypeID"] = CustTypeID;
                    drNew["房屋编号"] = 房屋编号;
                    drNew["房屋名称"] = 房屋名称;
                    drNew["ChargeTypeID"] = ChargeTypeID;
                    drNew["车位编号"] = 车位编号;
                    drNew["RoomPropertyRights"] = RoomPropertyRights;
                    drNew["RoomPropertyUses"] = RoomPropertyUses;
                    drNew["车位产权性质"] = 车位产权性质;
                    drNew["收费标准"] = 收费标准;
                    newDt.Rows.Add(drNew);
                    // AcceptChanges marks the added row as unchanged in the output table.
                    newDt.AcceptChanges();

                    // All sums and the combined range are cleared so the next group starts from
                    // zero.
                    SumChargeAMTY = 0;
                    SumChargeAMTY税费 = 0;
                    SumChargeAMTY不含税金额 = 0;
                    SumLateFeeAmount = 0;
                    SumLateFeeAmount税费 = 0;
                    SumLateFeeAmount不含税金额 = 0;
                    费用日期 = "";
                    CombStartDate = "";
                    CombEndDate = "";
                    IsAddRow = false;
                }
                i = i + 1;
            }  
            return newDt;
        }

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadDataWriteOff(DataTable Data)
        {

            #region 初始化参数和变量
            // Same request handling as LoadData, but against the per-user write-off view and
            // without row merging: GetList fetches the page ordered by StatID, and
            // JSONHelper.ToEasyUiGrid converts the whole DataSet.
            DataRow dr = Data.Rows[0];
            string strSQL = "";
            string strRet = "";
            DataSet ds = new DataSet(); //返回结果集
            Int32 PageCount;
            Int32 RowCount;
            string strConnectionStringsAccount = Bp.LoginSQLConnStr;
            string hiIsSQLData = dr["hiIsSQLData"].ToString();//是否网页查询
            string strTableNameStat = "";
            #endregion
            strSQL = GetSQL(strSQL);
            if (hiIsSQLData == "-1")
            {
                // hiIsSQLData "-1" swaps in an always-false filter, clears Bp.LoginExcelSQL and
                // only builds a placeholder DataSet.
                strSQL = "AND 1<0 ";
                Bp.LoginExcelSQL = "";
                ELBELIA.Model.view_HSPR_FeesPaidSearch_Filter t = new view_HSPR_FeesPaidSearch_Filter();
                this.GetEasyUiDs(t, ref ds);
            }
            else
            {
            Bp.LoginExcelSQL = strSQL;
            strTableNameStat = "view_HSPR_Fees_WriteOffSearch_" + Bp.LoginUserCode + "_Filter";
            // Convert.ToInt32 is applied to the page cell object directly; a non-numeric value
            // throws.
            ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out PageCount, out RowCount, strSQL, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "StatID", 0, strTableNameStat, "StatID");
            strRet = JSONHelper.ToEasyUiGrid(ds);
           
            }


            
            return strRet;
        }        
       
        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadDataSum(DataTable Data)
        {

            #region 初始化参数和变量
             // Produces nine comma-separated totals in a fixed order: paid charge, paid late fee,
             // prepaid charge, PrecAmount, PerSurplus, the grand Amount, and then paid plus
             // prepaid for the charge, its tax and its amount without tax. The second separator
             // contains a space.
             DataRow dr = Data.Rows[0];
            string strSQL = "";
            string strRet = "";
            DataSet ds = new DataSet(); //返回结果集
            string strConnectionStringsAccount = Bp.LoginSQLConnStr;
            string hiIsSQLData = dr["hiIsSQLData"].ToString();//是否网页查询
            #endregion

            strSQL = GetSQL(strSQL);
            // Every total starts as the string "0", which is what the "-1" branch passes on to the
            // result.
            string ChargeAmount1 = "0";
            string LateFeeAmountPer = "0";
            string LateFeeAmountPrec = "0";
            string ChargeAmountPrec = "0";
            string PrecAmount = "0";
            string PerSurplus = "0";
            string ChargeAmount2 = "0";
            string ChargeAmount3 = "0";
            string ChargeAmountPrec2 = "0";
            string ChargeAmountPrec3 = "0";
            string Amount = "0";
            if (hiIsSQLData == "-1")
            {
                ChargeAmount1 = "0";
                LateFeeAmountPer = "0";
                ChargeAmountPrec = "0";
                ChargeAmount2 = "0";
                ChargeAmount3 = "0";
                ChargeAmountPrec2 = "0";
                ChargeAmountPrec3 = "0";
                PrecAmount = "0";
                PerSurplus = "0";
                Amount = "0";
            }
            else
            {
            // The same filter runs twice against the per-user paid view, once for ssys '实收' and
            // once for '预收'.
            LoadSumDatassys(ref ChargeAmount1, ref LateFeeAmountPer, ref ChargeAmount2, ref ChargeAmount3, "实收", strSQL);
            LoadSumDatassys(ref ChargeAmountPrec, ref LateFeeAmountPrec, ref ChargeAmountPrec2, ref ChargeAmountPrec3, "预收", strSQL);
            string strSQL1 = "";
            // Receipts and prepaid details use GetSQL2 with IsRece true, which leaves out the
            // StanID, CarparkID, cost, parking, due-date and IsProperty conditions.
            strSQL1 =GetSQL2(strSQL1, ref strFlag, true);
            LoadSumData3(strSQL1, strFlag, ref PerSurplus);
            LoadSumData4(strSQL1, strFlag, ref PrecAmount);
            // Worked example: paid 100, late fee 5, prepaid 50, PerSurplus 10 and PrecAmount 20
            // give an Amount of 185, and the seventh value in the result is 100 + 50 = 150.
            Amount = (AppGlobal.StrToDec(ChargeAmount1) + AppGlobal.StrToDec(LateFeeAmountPer) + AppGlobal.StrToDec(ChargeAmountPrec) + AppGlobal.StrToDec(PerSurplus) + AppGlobal.StrToDec(PrecAmount)).ToString();        
            }
            strRet = AppGlobal.StrToDec(ChargeAmount1).ToString() + "," + AppGlobal.StrToDec(LateFeeAmountPer).ToString() + ", " + AppGlobal.StrToDec(ChargeAmountPrec).ToString() + "," + AppGlobal.StrToDec(PrecAmount).ToString() + "," + AppGlobal.StrToDec(PerSurplus).ToString() + "," + AppGlobal.StrToDec(Amount).ToString() + "," + (AppGlobal.StrToDec(ChargeAmount1) + AppGlobal.StrToDec(ChargeAmountPrec)).ToString() + "," + (AppGlobal.StrToDec(ChargeAmount2) + AppGlobal.StrToDec(ChargeAmountPrec2)).ToString() + "," + (AppGlobal.StrToDec(ChargeAmount3) + AppGlobal.StrToDec(ChargeAmountPrec3)).ToString();
            return strRet;
        }

        /// <summary>
        /// Sums charge, late fee, charge tax and charge without tax over the per-user paid view for
        /// one ssys value plus the filter. An aggregate without GROUP BY returns one row even when
        /// nothing matches; the sums are then NULL and read back as empty strings. The first two
        /// outputs are reset to "0" before the read, while the other two keep the caller's value
        /// until a row is read.
        /// </summary>
        private void LoadSumDatassys(ref string ChargeAmount1, ref string LateFeeAmount1, ref string ChargeAmount2, ref string ChargeAmount3, string ssys, string strSQL)
        {
            string strTableNameStat = "view_HSPR_FeesPaidSearch_" + Bp.LoginUserCode + "_Filter";
            DataTable dt = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("SELECT  sum(isnull([收款金额],0)) as ChargeAmount ,sum(isnull([合同违约金],0)) as LateFeeAmount,sum(isnull([收款金额税费],0)) as 收款金额税费,sum(isnull([收款金额不含税金额],0)) as 收款金额不含税金额 FROM " + strTableNameStat + " where ssys = '" + ssys + "'  " + strSQL).Tables[0];
            ChargeAmount1 = "0";
            LateFeeAmount1 = "0";
            if (dt.Rows.Count > 0)
            {
                ChargeAmount1 = dt.Rows[0]["ChargeAmount"].ToString();
                LateFeeAmount1 = dt.Rows[0]["LateFeeAmount"].ToString();
                ChargeAmount2 = dt.Rows[0]["收款金额税费"].ToString();
                ChargeAmount3 = dt.Rows[0]["收款金额不含税金额"].ToString();
            }
            dt.Dispose();
        }

        /// <summary>
        /// Two-value form of the same sum, returning only charge and late fee.
        /// </summary>
        private void LoadSumDatassys(ref string ChargeAmount1, ref string LateFeeAmount1, string ssys, string strSQL)
        {
            string strTableNameStat = "view_HSPR_FeesPaidSearch_" + Bp.LoginUserCode + "_Filter";
            DataTable dt = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("SELECT  sum(isnull([收款金额],0)) as ChargeAmount ,sum(isnull([合同违约金],0)) as LateFeeAmount FROM " + strTableNameStat + " where ssys = '" + ssys + "'  " + strSQL).Tables[0];
            ChargeAmount1 = "0";
            LateFeeAmount1 = "0";
            if (dt.Rows.Count > 0)
            {
                ChargeAmount1 = dt.Rows[0]["ChargeAmount"].ToString();
                LateFeeAmount1 = dt.Rows[0]["LateFeeAmount"].ToString();
            }
            dt.Dispose();
        }

        /// <summary>
        /// Builds the filter for the receipt and prepaid-detail sums. Unlike GetSQL, it always
        /// restricts to the login community and IsDelete = 0 and matches BuildType rather than
        /// [楼宇类型]. It expresses the cost, room and parking lists as matches of the OptUserCode and
        /// OptCode columns with suffixes _ee, _mm and _nn against strOptUserCode and strOptCode,
        /// not as IN lists. strFlag is passed by reference but not changed here.
        /// </summary>
        private string GetSQL2(string strSQL, ref string strFlag, bool IsRece)
        {
            strSQL = "  and CommID = " + Bp.LoginCommID + " and IsDelete = 0 ";
            if (strRegionSNums != "")
            {
                strSQL = strSQL + " and RegionSNum in (" + SqlList(strRegionSNums) + ") ";
            }
            if (AppGlobal.StrToLong(strCustTypeID) != 0)
            {
                strSQL = strSQL + " and CustTypeID = " + SqlList(strCustTypeID) + " ";
            }
            if (AppGlobal.StrToLong(strChargeTypeID) != 0)
            {
                strSQL = strSQL + " and ChargeTypeID = " + SqlList(strChargeTypeID) + " ";
            }
            // RoomState values of 1000 and above filter the RoomState column by the remainder, so
            // 1003 gives RoomState = 3; smaller non-zero values filter NowRoomState; zero adds no
            // condition.
            Int32 iRoomState = AppGlobal.StrToInt(strRoomState);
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
                strSQL = strSQL + " And RoomID = " + SqlList(strRoomID) + " ";
            }
            if (strCustID != "")
            {
                strSQL = strSQL + " And CustID = " + SqlList(strCustID) + " ";
            }
            if (strBankName != "")
            {
                strSQL = strSQL + " And BankName = '" + SqlText(strBankName) + "' ";
            }
            // With IsRece true this block and the other IsRece checks below are skipped.
            if (IsRece == false)
            {
                if (strStanIDs != "")
                {
                    strSQL = strSQL + " And StanID in (" + SqlList(strStanIDs) + ") ";
                }
                if (strCarparkIDs != "")
                {
                    strSQL = strSQL + " And CarparkID in (" + SqlList(strCarparkIDs) + ") ";
                }
                if (strCostIDs != "")
                {
                    strSQL = strSQL + " and OptUserCode_ee = '" + strOptUserCode + "' and OptCode_ee = '" + strOptCode + "' ";
                }
            }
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
            // The ChargeDate range applies only when both ends are set; one end alone adds no
            // condition.
            if (strStartDate != "" && strEndDate != "")
            {
                strSQL = strSQL + " And ChargeDate between '" + SqlText(strStartDate) + "' and '" + SqlText(strEndDate) + "' ";
            }
            if (IsRece == false)
            {
                // The due-date range likewise needs both ends; an iFeesDateType of 1 targets
                // FeesDueDate and anything else targets AccountsDueDate.
                if (strFeesDueStartDate != "" && strFeesDueEndDate != "")
                {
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
            // AppGlobal.KeyAll and an empty string both mean no restriction, for the collecting
            // user here and for the charge mode below.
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
                // The BillsSign bounds are string comparisons, and each one applies on its own.
                strSQL = strSQL + " And BillsSign >= '" + SqlText(strStartBillsSign) + "' ";
            }
            if (strEndBillsSign != "")
            {
                strSQL = strSQL + " And BillsSign <= '" + SqlText(strEndBillsSign) + "' ";
            }
            if (IsRece == false)
            {
                // IsProperty treats NULL as 0, and RenderType below treats NULL as 1, before
                // comparing.
                if (strIsProperty.ToString() != "")
                {
                    Int32 iIsProperty = AppGlobal.StrToInt(strIsProperty);
                    strSQL = strSQL + " And isnull(IsProperty,0) = " + iIsProperty.ToString() + " ";
                }
            }
            if (strRenderType.ToString() != "")
            {
                Int32 iRenderType = AppGlobal.StrToInt(strRenderType);
                strSQL = strSQL + " And isnull(RenderType,1) = " + iRenderType.ToString() + " ";
            }
            if (FeesTypeName.ToString() != "")
            {
                strSQL = strSQL + " And FeesTypeName = '" + SqlText(FeesTypeName.ToString()) + "' ";
            }

            if (propertyUses != "")
            {
                // The space before the closing quote does not change an = match in SQL Server,
                // which ignores trailing blanks when comparing strings.
                strSQL = strSQL + " and RoomPropertyUses ='" + SqlText(propertyUses) + " '";
            }
            if (propertyRights != "")
            {
                strSQL = strSQL + " and RoomPropertyRights ='" + SqlText(propertyRights) + " '";
            }
            if (ParkingPropertyRights != "")
            {
                strSQL = strSQL + " and ParkingPropertyRights ='" + SqlText(ParkingPropertyRights) + " '";
            }
            return strSQL;
        }

        /// <summary>
        /// Takes PerSurplus from the first row of VelneRo.HSPR_FeesReceipts_MultiSearchSumFilter
        /// for the given filter and flag; the result is "0" when no row comes back.
        /// </summary>
        private void LoadSumData3(string strSQL, string strFlag, ref string PerSurplus)
        {
            VelneRo rule = new VelneRo(Bp.ContionString_Burst_Charge_Main);
            DataTable dt = rule.HSPR_FeesReceipts_MultiSearchSumFilter(strSQL, strFlag);
            PerSurplus = "0";
            if (dt.Rows.Count > 0)
            {
                PerSurplus = dt.Rows[0]["PerSurplus"].ToString();
            }
            dt.Dispose();
        }

        /// <summary>
        /// Takes PrecAmount the same way from HSPR_PreCostsDetail_MultiSearchSumFilter. With
        /// strFlag "A", the filter is first narrowed to OptUserCode_ee equal to the login user.
        /// </summary>
        private void LoadSumData4(string strSQL, string strFlag, ref string PrecAmount)
        {
            if (strFlag == "A")
            {
                strSQL = strSQL + " and OptUserCode_ee='" + Bp.LoginUserCode + "'";
            }
            VelneRo rule = new VelneRo(Bp.ContionString_Burst_Charge_Main);
            DataTable dt = rule.HSPR_PreCostsDetail_MultiSearchSumFilter(strSQL, strFlag);
            PrecAmount = "0";
            if (dt.Rows.Count > 0)
            {
                PrecAmount = dt.Rows[0]["PrecAmount"].ToString();
            }
            dt.Dispose();
        }

        /// <summary>
        /// 取
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            #region 初始化参数和变量
            // The Tb_Task object only carries the user code and the task name '实收查询' used to find
            // the row StartTask wrote; it is never saved here.
            DataRow dr = Data.Rows[0];
            Tb_Task task = new Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = Bp.LoginUserCode.ToString();
            task.StartDate = DateTime.Now;
            task.TaskName = "实收查询";
            #endregion

            // The lookup can match several rows for this user and name, but only the first row's
            // Curr is checked.
            DataTable taskdt = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode.ToString() + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];
            if (taskdt.Rows.Count > 0)
            {
                // When Curr reaches 100, the Amount that StartTask gives the task, Proc_Job_End is
                // called with a job name made of the login user code and '_实收查询'. The task table
                // is returned as JSON in every case, and it is empty if StartTask has never run
                // for this user.
                if (AppGlobal.StrToInt(taskdt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
                    {
                        string jobname = Bp.LoginUserCode + "_实收查询";
                        conn.Execute("Proc_Job_End", new { UserCode = Bp.LoginUserCode, JobName = jobname }, commandType: CommandType.StoredProcedure, commandTimeout: 120);
                    }
                }
            }
            return JSONHelper.FromDataTable(taskdt);
        }

        /// <summary>
        /// Registers or resets the user's '实收查询' task and then queues the statistics job. The login
        /// user and connection string come from a new BasePage rather than from Bp. The first call
        /// inserts a row with Curr 0 out of an Amount of 100. Later calls reset Curr, IsComplete
        /// and MessageInfo on the existing row, so polling starts again from zero. Returns "true"
        /// whenever it completes.
        /// </summary>
        private string StartTask(DataTable Data)
        {
            BasePage po = new BasePage();
            DataRow dr1 = Data.Rows[0];
            Tb_Task task = new Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = po.LoginUserCode.ToString();
            task.StartDate = DateTime.Now;
            task.TaskName = "实收查询";
            task.MessageInfo = "初始化报表";
            task.SqlEx = "";
            task.Amount = 100;
            task.Curr = 0;
            IDbConnection conn = new SqlConnection(po.ContionString_Burst_Charge_Main);
            string strSuccess = "true";
            DataTable taskdt = new DbHelperSQLP(po.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode.ToString() + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];
            if (taskdt.Rows.Count <= 0)
            {
                // Insert from DapperExtensions writes the new Tb_Task with its freshly generated
                // Guid Id.
                conn.Insert<Tb_Task>(task);
                strSuccess = "true";
            }
            else
            {
                string strT = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // The existing row is reloaded by Id, and Update then writes the entity back with
                // only the progress fields changed.
                Tb_Task task1 = (conn.Query<Tb_Task>(strT, new { Id = taskdt.Rows[0]["Id"].ToString() })).SingleOrDefault();
                task1.Curr = 0;
                task1.IsComplete = 0;
                task1.MessageInfo = "初始化报表";
                conn.Update(task1);

            }

            // The job is queued only after the task row exists, so TakeProgress has a row to
            // report on.
            ExecuteStat(Data);
            return strSuccess;
        }

        /// <summary>
        /// Write-off counterpart of StartTask: the same task handling under the name '冲销查询',
        /// followed by ExecuteStatWriteOff.
        /// </summary>
        private string StartTaskWriteOff(DataTable Data)
        {
            BasePage po = new BasePage();
            DataRow dr1 = Data.Rows[0];
            Tb_Task task = new Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = po.LoginUserCode.ToString();
            task.StartDate = DateTime.Now;
            task.TaskName = "冲销查询";
            task.MessageInfo = "初始化报表";
            task.SqlEx = "";
            task.Amount = 100;
            task.Curr = 0;
            IDbConnection conn = new SqlConnection(po.ContionString_Burst_Charge_Main);
            string strSuccess = "true";
            DataTable taskdt = new DbHelperSQLP(po.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode.ToString() + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];
            if (taskdt.Rows.Count <= 0)
            {
                conn.Insert<Tb_Task>(task);
                strSuccess = "true";
            }
            else
            {
                string strT = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task task1 = (conn.Query<Tb_Task>(strT, new { Id = taskdt.Rows[0]["Id"].ToString() })).SingleOrDefault();
                task1.Curr = 0;
                task1.IsComplete = 0;
                task1.MessageInfo = "初始化报表";
                conn.Update(task1);

            }

            ExecuteStatWriteOff(Data);
            return strSuccess;
           
        }

        /// <summary>
        ///取
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgressWriteOff(DataTable Data)
        {
            #region 初始化参数和变量
             // Same polling as TakeProgress, for the '冲销查询' task; Proc_Job_End receives the job
             // name ending in '_冲销查询'.
             DataRow dr = Data.Rows[0];
            Tb_Task task = new Tb_Task();
            task.Id = Guid.NewGuid().ToString();
            task.UserCode = Bp.LoginUserCode.ToString();
            task.StartDate = DateTime.Now;
            task.TaskName = "冲销查询";
            #endregion

            DataTable taskdt = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode.ToString() + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];
            if (taskdt.Rows.Count > 0)
            {
                if (AppGlobal.StrToInt(taskdt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
                    {
                        string jobname = Bp.LoginUserCode + "_冲销查询";
                        conn.Execute("Proc_Job_End", new { UserCode = Bp.LoginUserCode, JobName = jobname }, commandType: CommandType.StoredProcedure, commandTimeout: 120);
                    }
                }
            }
            return JSONHelper.FromDataTable(taskdt);
        }

        /// <summary>
        /// Re-reads the charge and due-date ranges from the request and queues the write-off
        /// statistics job.
        /// </summary>
        private void ExecuteStatWriteOff(DataTable Data)
        {
            DataRow dr1 = Data.Rows[0];

            string strCommIDUserCode = Bp.LoginUserCode;
            if (Data.Columns.Contains("SetBeginDate"))
            {
                strStartDate = dr1["SetBeginDate"].ToString();
            }
            if (Data.Columns.Contains("SetEndDate"))
            {
                strEndDate = dr1["SetEndDate"].ToString();
            }

            // Unlike Operate, an absent or empty due date falls back to fixed far-past and
            // far-future bounds, so the procedure always receives both limits.
            if (Data.Columns.Contains("EditBeginDate"))
            {
                if (dr1["EditBeginDate"].ToString() != "")
                {
                    strFeesDueStartDate = dr1["EditBeginDate"].ToString() + " 00:00:00";
                }
                else
                {
                    strFeesDueStartDate = "1900-1-1";
                }
            }
            else
            {
                strFeesDueStartDate = "1900-1-1";
            }
            if (Data.Columns.Contains("EditEndDate"))
            {
                if (dr1["EditEndDate"].ToString() != "")
                {
                    strFeesDueEndDate = dr1["EditEndDate"].ToString() + " 23:59:59";
                }
                else
                {
                    strFeesDueEndDate = "2049-12-31";
                }
            }
            else
            {
                strFeesDueEndDate = "2049-12-31";
            }
            // The exec statement for Proc_HSPR_FeesPaidSearch_Static_WriteOff is built as text
            // from SqlText-escaped values and is not run here. Proc_Job_Begin receives it as
            // @ExecuteSQL, together with the user code and the report name '冲销查询'.
            using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
            {

                DynamicParameters Params;//输入参数
                string strSQL = "exec Proc_HSPR_FeesPaidSearch_Static_WriteOff";
                strSQL = strSQL + " @CommID='" + Bp.LoginCommID.ToString() + "'";
                strSQL = strSQL + ",@UserCode='" + SqlText(strCommIDUserCode) + "'";
                strSQL = strSQL + ",@FeeDueDate1='" + SqlText(strFeesDueStartDate) + "'";
                strSQL = strSQL + ",@FeeDueDate2='" + SqlText(strFeesDueEndDate) + "'";
                strSQL = strSQL + ",@ChargeDate1='" + SqlText(strStartDate) + "' ";
                strSQL = strSQL + ",@ChargeDate2 ='" + SqlText(strEndDate) + "' ";

                Params = new DynamicParameters();
                Params.Add("@UserCode", Bp.LoginUserCode);
                Params.Add("@ReportName", "冲销查询");
                Params.Add("@ExecuteSQL", strSQL);
                conn.Execute("Proc_Job_Begin", Params, commandType: CommandType.StoredProcedure, commandTimeout: 120);
            }
        }

        /// <summary>
        /// Builds the filter fragment for the paid and write-off views from the Operate fields.
        /// Each condition is added only when its field is non-empty, or non-zero for CustTypeID,
        /// ChargeTypeID and RoomState. Every condition begins with "and", so an empty result means
        /// no extra condition.
        /// </summary>
        private string GetSQL(string strSQL)
        {
            if (strRegionSNums != "")
            {
                strSQL = strSQL + " and RegionSNum in (" + SqlList(strRegionSNums) + ") ";
            }
            if (this.strBuildSNums1 != "")
            {
                strSQL = strSQL + " and BuildSNum in (" + SqlList(this.strBuildSNums1) + ") ";
            }
            if (AppGlobal.StrToLong(strCustTypeID) != 0)
            {
                strSQL = strSQL + " and CustTypeID = " + SqlList(strCustTypeID) + " ";
            }
            if (AppGlobal.StrToLong(strChargeTypeID) != 0)
            {
                strSQL = strSQL + " and ChargeTypeID = " + SqlList(strChargeTypeID) + " ";
            }
            // Same RoomState rule as in GetSQL2: 1000 and above filters RoomState by the
            // remainder, and smaller non-zero values filter NowRoomState.
            Int32 iRoomState = AppGlobal.StrToInt(strRoomState);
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
                // Here the building type is matched against the [楼宇类型] column of the view.
                strSQL = strSQL + " and [楼宇类型] = '" + SqlText(strBuildType) + "'";
            } if (strRoomID != "")
            {
                strSQL = strSQL + " And RoomID = " + SqlList(strRoomID) + " ";
            }
            if (strCustID != "")
            {
                strSQL = strSQL + " And CustID = " + SqlList(strCustID) + " ";
            }
            if (strBankName != "")
            {
                strSQL = strSQL + " And BankName = '" + SqlText(strBankName) + "' ";
            }
            if (strStanIDs != "")
            {
                strSQL = strSQL + " And StanID in (" + SqlList(strStanIDs) + ") ";
            }
            if (strCarparkIDs != "")
            {
                strSQL = strSQL + " And CarparkID in (" + SqlList(strCarparkIDs) + ") ";
            }
            // The cost, room and parking lists are plain IN lists here, each passed through
            // SqlList.
            if (strCostIDs != "")
            {
                strSQL = strSQL + " and CostID in (" + SqlList(strCostIDs) + ")  ";
            }

            if (strRoomIDs != "")
            {
                strSQL = strSQL + " and RoomID  in (" + SqlList(strRoomIDs) + ")  ";
            }
            if (strParkIDs != "")
            {
                strSQL = strSQL + " and ParkID in (" + SqlList(strParkIDs) + ")  ";
            }
            if (strChargeUserCode != AppGlobal.KeyAll && strChargeUserCode != "")
            {
                strSQL = strSQL + " And UserCode = '" + SqlText(strChargeUserCode) + "' ";
            }
            if (strChargeMode != AppGlobal.KeyAll && strChargeMode != "")
            {
                strSQL = strSQL + " And  ChargeMode = '" + SqlText(strChargeMode) + "' ";
            }
            if (strStartBillsSign != "")
            {
                strSQL = strSQL + " And BillsSign >= '" + SqlText(strStartBillsSign) + "' ";
            }
            if (strEndBillsSign != "")
            {
                strSQL = strSQL + " And BillsSign <= '" + SqlText(strEndBillsSign) + "' ";
            }
            if (strIsProperty.ToString() != "")
            {
                Int32 iIsProperty = AppGlobal.StrToInt(strIsProperty);
                strSQL = strSQL + " And isnull(IsProperty,0) = " + iIsProperty.ToString() + " ";
            }
            if (strRenderType.ToString() != "")
            {
                Int32 iRenderType = AppGlobal.StrToInt(strRenderType);
                strSQL = strSQL + " And isnull(RenderType,1) = " + iRenderType.ToString() + " ";
            }
            if (FeesTypeName.ToString() != "")
            {
                strSQL = strSQL + " And FeesTypeName = '" + SqlText(FeesTypeName.ToString()) + "' ";
            }
            if (propertyUses != "")
            {
                strSQL = strSQL + " and RoomPropertyUses ='" + SqlText(propertyUses) + " '";
            }
            if (propertyRights != "")
            {
                strSQL = strSQL + " and RoomPropertyRights ='" + SqlText(propertyRights) + " '";
            }
            if (ParkingPropertyRights != "")
            {
                strSQL = strSQL + " and ParkingPropertyRights ='" + SqlText(ParkingPropertyRights) + " '";
            }
            // charindex keeps rows whose UserCode occurs anywhere in the UserCodes text. With
            // "A01,A02", a UserCode of A02 matches, and so would any other substring of that text.
            if (strUserCodes != "")
            {
                strSQL = strSQL + " And charindex(UserCode,'" + SqlText(strUserCodes) + "') >0";
            }
            return strSQL;
        }

        /// <summary>
        /// Paid-search counterpart of ExecuteStatWriteOff: the same date handling, then
        /// Proc_HSPR_FeesPaidSearch_Static is queued through Proc_Job_Begin under report name
        /// '实收查询'. Only the community, the user and the two date ranges go to the procedure; the
        /// remaining filters are applied by GetSQL when the Load operations read the per-user
        /// views.
        /// </summary>
        private void ExecuteStat(DataTable Data)
        {
            
            DataRow dr1 = Data.Rows[0];

            string strCommIDUserCode = Bp.LoginUserCode;
            if (Data.Columns.Contains("SetBeginDate"))
            {
                strStartDate = dr1["SetBeginDate"].ToString();
            }
            if (Data.Columns.Contains("SetEndDate"))
            {
                strEndDate = dr1["SetEndDate"].ToString();
            }

            // An absent or empty due date falls back to fixed far-past and far-future bounds here,
            // overriding what Operate left in the fields.
            if (Data.Columns.Contains("EditBeginDate"))
            {
                if (dr1["EditBeginDate"].ToString() != "")
                {
                    strFeesDueStartDate = dr1["EditBeginDate"].ToString() + " 00:00:00";
                }
                else
                {
                    strFeesDueStartDate = "1900-1-1";
                }
            }
            else
            {
                strFeesDueStartDate = "1900-1-1";
            }
            if (Data.Columns.Contains("EditEndDate"))
            {
                if (dr1["EditEndDate"].ToString() != "")
                {
                    strFeesDueEndDate = dr1["EditEndDate"].ToString() + " 23:59:59";
                }
                else
                {
                    strFeesDueEndDate = "2049-12-31";
                }
            }
            else
            {
                strFeesDueEndDate = "2049-12-31";
            }

            // The exec text is not run directly; Proc_Job_Begin receives it as @ExecuteSQL along
            // with the user code and report name, with a 120-second command timeout on the call.
            using (IDbConnection conn = new SqlConnection(Bp.ContionString_Burst_Charge_Main))
            {
                DynamicParameters Params;//输入参数
                string strSQL = "exec Proc_HSPR_FeesPaidSearch_Static";
                strSQL = strSQL + " @CommID='" + Bp.LoginCommID.ToString() + "'";
                strSQL = strSQL + ",@UserCode='" + SqlText(strCommIDUserCode) + "'";

               
                strSQL = strSQL + ",@FeeDueDate1='" + SqlText(strFeesDueStartDate) + "'";
               
                strSQL = strSQL + ",@FeeDueDate2='" + SqlText(strFeesDueEndDate) + "'";
                strSQL = strSQL + ",@ChargeDate1='" + SqlText(strStartDate) + "' ";
                strSQL = strSQL + " ,@ChargeDate2 ='" + SqlText(strEndDate) + "' ";

                Params = new DynamicParameters();
                Params.Add("@UserCode", Bp.LoginUserCode);
                Params.Add("@ReportName", "实收查询");
                Params.Add("@ExecuteSQL", strSQL);
                conn.Execute("Proc_Job_Begin", Params, commandType: CommandType.StoredProcedure, commandTimeout: 120);
            }
        }

        /// <summary>
        /// Builds a one-row table whose TotalSize column holds "0".
        /// </summary>
        private DataTable DataTableTotalSize()
        {
            DataTable dt = new System.Data.DataTable(); ;
            dt.Columns.Add("TotalSize", typeof(string));
            DataRow dr = dt.NewRow();
            dr["TotalSize"] = "0";
            dt.Rows.Add(dr);
            return dt;
        }
        /// <summary>
        /// Turns a single object into a DataSet named "RetDataSet" through
        /// AppUitls.Current.ToDataSet1 and appends the TotalSize table; this is the placeholder
        /// built when hiIsSQLData is "-1".
        /// </summary>
        private void GetEasyUiDs<T>(T t, ref DataSet Ds)
        {
            List<T> lsttmp = new List<T>();
            lsttmp.Add(t);
            Ds = AppUitls.Current.ToDataSet1(lsttmp, "RetDataSet");
            Ds.Tables.Add(DataTableTotalSize());
        }

        /// <summary>
        /// Doubles every single quote for use inside a quoted SQL literal, so a'b becomes a''b;
        /// null gives an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Normalises a comma-separated list for an IN clause or an = comparison. Items are
        /// trimmed; empty items and whole 64-bit integers stay bare. Anything else loses one pair
        /// of surrounding quotes and is then wrapped in single quotes with inner quotes doubled.
        /// Example: "12, abc,'x'y'" becomes "12,'abc','x''y'". Null or empty input yields an empty
        /// string.
        /// </summary>
        private static string SqlList(string value)
        {
            string[] items = (value ?? "").Split(',');
            for (int k = 0; k < items.Length; k++)
            {
                string item = items[k].Trim();
                long number;
                if (item.Length == 0 || long.TryParse(item, out number))
                {
                    items[k] = item;
                    continue;
                }
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                {
                    item = item.Substring(1, item.Length - 2);
                }
                items[k] = "'" + SqlText(item) + "'";
            }
            return string.Join(",", items);
        }
        #region 变量

        #region NCS_Burst_Plan
        /// <summary>
        /// Compared with the OptUserCode and OptCode columns in GetSQL2 in place of the cost, room
        /// and parking lists.
        /// </summary>
        private string strOptCode = "";
        private string strOptUserCode = "";
        #endregion

        #region NCS_Burst_Charge
        /// <summary>
        /// Comma-separated ID lists. GetSQL turns them into IN filters, and GetViewSearchFlag reads
        /// the cost, room and parking lists.
        /// </summary>
        private string strCostIDs = ""; //限制费用查询范围
        private string strStanIDs = ""; //限制费用查询范围
        /// <summary>
        /// Filled from the building lookup or the RoomIDs column in Operate.
        /// </summary>
        private string strRoomIDs = ""; //限制计费查询范围
        private string strParkIDs = ""; // 限制车位查询范围
        private string strRegionSNums = "";
        private string strCustTypeID = "";
        private string strChargeTypeID = "";
        /// <summary>
        /// Numeric text; values of 1000 and above select the RoomState column instead of
        /// NowRoomState.
        /// </summary>
        private string strRoomState = "";
        private string strBuildType = "";
        private string strRoomID = "";
        private string strCustID = "";
        private string strBankName = "";
        private string strCarparkIDs = "";
        /// <summary>
        /// Defaults to 1, so FeesDueDate is filtered unless the request sends another value.
        /// </summary>
        private Int32 iFeesDateType = 1;
        private string strChargeMode = "";
        private string strStartBillsSign = "";
        private string strEndBillsSign = "";
        private string strIsProperty = "";
        private string strRenderType = "";
        private string strChargeUserCode = "";
        /// <summary>
        /// Charge date range, taken as sent from SetBeginDate and SetEndDate.
        /// </summary>
        private string strStartDate = "";
        private string strEndDate = "";
        /// <summary>
        /// Set with time suffixes in Operate, or to fixed bounds in ExecuteStat and
        /// ExecuteStatWriteOff.
        /// </summary>
        private string strFeesDueStartDate = "";
        private string strFeesDueEndDate = "";
        #endregion

        #region...HM.DCS.Prepaid.WS...
        /// <summary>
        /// Computed in Operate and passed to the receipt and prepaid sums; "A" also narrows
        /// PrecAmount to the login user.
        /// </summary>
        private string strFlag = "";
        /// <summary>
        /// 单个用户
        /// </summary>
        private string strUserCode = "";

        /// <summary>
        /// "1" turns on CombRow merging in LoadData.
        /// </summary>
        private string strIsCombRow = "";
        private string FeesTypeName = "";
        #endregion 
        string propertyUses="";
        string propertyRights="";
        string ParkingPropertyRights = "";
        /// <summary>
        /// Comma-separated building numbers; they drive both the room lookup in Operate and the
        /// BuildSNum filter in GetSQL.
        /// </summary>
        private string strBuildSNums1 = "";
        /// <summary>
        /// Free text searched with charindex in GetSQL.
        /// </summary>
        private string strUserCodes = "";
        #endregion
    }
}
