/*
 * Runs the combined fee refund searches for the logged-in community. Operate copies the filter
 * columns of the first request row into instance fields. It then branches on OpType and builds a
 * WHERE fragment with one of four builder methods, which all read those fields. It fetches rows
 * through BaseGetData or VelneRo and returns EasyUI grid JSON, or a pipe-separated string of
 * totals for "RefundAllAmount". Operate must fill the fields before any builder runs. The latest
 * clause is stored in Bp.LoginExcelSQL or Bp.LoginExcelTKSQL for other code to use.
 */
using BusinessRule;
using Common;
using ELBELIA.DBUtility;
using KernelDev;
using ELBELIA.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TypeRule;

namespace Libraries
{
    /// <summary>
    /// 收费退费综合查询类
    /// </summary>
    public class NewFeesRefundSearch : PubInfo
    {
        #region 私有成员
        /// <summary>
        /// Each filter field is assigned only when its column exists in the request, so an instance
        /// that is reused keeps the values of an earlier call for any column that is missing.
        /// </summary>
        private string strCostIDs = "";                                   //费用项目ID串
        private string strStanIDs = "";                                   //标准ID串
        private string strRoomIDs = "";                                   //房间ID串
        private string strParkIDs = "";                                   //车位ID串
        private string strRegionSNums = "";                               //区域编号串
        private string strCustTypeID = "";
        private string strChargeTypeID = "";
        /// <summary>
        /// The builders parse this as an int. 1000 or more filters RoomState by the value modulo
        /// 1000, so 1003 gives RoomState = 3. A smaller nonzero value filters NowRoomState, so 3
        /// gives NowRoomState = 3.
        /// </summary>
        private string strRoomState = "";
        private string strBuildType = "";
        private string strRoomID = "";
        private string strCustID = "";
        private string strBankName = "";
        private string strCarparkIDs = "";
        /// <summary>
        /// Defaults to 1 when the request has no FeesDateType column. It is passed to the stored
        /// procedures of the due-refund rebuild and is not used in any WHERE clause built here.
        /// </summary>
        private int iFeesDateType = 1;                                   //付费时间段类型
        private string strChargeMode = "";
        private string strStartBillsSign = "";                       //起始发票号
        private string strEndBillsSign = "";                       //截止发票号
        private string strIsProperty = "";                       //是否物业人员
        private string strRenderType = "";                       //呈现方式
        /// <summary>
        /// Filled from the request column "UserCode" and used as an operator filter in the refund
        /// clauses. It is separate from strUserCode, which always comes from the login.
        /// </summary>
        private string strChargeUserCode = "";

        /// <summary>
        /// The refund builders use these two only when both are non-empty. They are compared with
        /// RefundDate or PrecDate through an inclusive BETWEEN.
        /// </summary>
        private string strStartDate = "";
        private string strEndDate = "";
        /// <summary>
        /// Operate gives both dates a time of day, so a date D covers D 00:00:00 through D
        /// 23:59:59, the whole of both end days.
        /// </summary>
        private string strFeesDueStartDate = "";                    //费用应收开始日期
        private string strFeesDueEndDate = "";                   //费用应收截止日期

        private string strFlag = "";                                  //房间台帐查询标记
        /// <summary>
        /// Set from the login, not from the request. It scopes the per-user rows that DueRefundFees
        /// rebuilds, and GetDueRefundSQL uses it to filter them.
        /// </summary>
        private string strUserCode = "";
        private string strIsCombRow = "";
        private string strBuildSNums = "";                      //楼宇编号串
        private string strBusinessType = "";      //业务类型
        /// <summary>
        /// Receives a 23:59:59 suffix in Operate and is passed only to the stored procedures of the
        /// due-refund rebuild.
        /// </summary>
        private string strFeesStopEndDate = "";
        /// <summary>
        /// Defaults to 3 when the request has no CostType column. It is read with Convert.ToInt32,
        /// which throws FormatException on empty or non-numeric text.
        /// </summary>
        private int iCostType = 3;
        /// <summary>
        /// Used only by GetDueRefundSQL, as a substring match.
        /// </summary>
        private string strBillsSign = "";      //发票号
        #endregion
        /// <summary>
        /// Operate reads Data.Rows[0] without checking, so Data needs at least one row and a
        /// hiIsSQLData column. An OpType that matches no case returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strJsonList = "";
            DataRow Row = Data.Rows[0];
            EasyUiTree tree = new EasyUiTree();
            DataTable dt;
            DataSet ds = new DataSet();
            string strSQL = "";
            int pageCount, recordCount;
            // A value of "1" makes DueRefundFees rebuild its per-user rows before querying. "-1"
            // makes most cases return an empty result without querying. Any other value queries
            // the existing data.
            string strTemp = Row["hiIsSQLData"].ToString();
            
            //综合退费参数
            if (Data.Columns.Contains("IsCombRow"))
            {
                strIsCombRow = Row["IsCombRow"].ToString();
            }

            string strClassName;
            // The int form is passed to the VelneRo calls. The builder methods concatenate the
            // Bp.LoginCommID string directly.
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string newGuid = System.Guid.NewGuid().ToString();
            string strUserName = Bp.LoginUserCode;
            if (newGuid == "") { newGuid = System.Guid.NewGuid().ToString(); };

            // The column names map to fields one to one, except "UserCode", which goes to
            // strChargeUserCode, and "CarparkID", which goes to strCarparkIDs.
            if (Data.Columns.Contains("CostIDs")) strCostIDs = Row["CostIDs"].ToString();
            if (Data.Columns.Contains("StanIDs")) strStanIDs = Row["StanIDs"].ToString();
            if (Data.Columns.Contains("RoomIDs")) strRoomIDs = Row["RoomIDs"].ToString();
            if (Data.Columns.Contains("ParkIDs")) strParkIDs = Row["ParkIDs"].ToString();
            if (Data.Columns.Contains("RegionSNums")) strRegionSNums = Row["RegionSNums"].ToString();
            if (Data.Columns.Contains("CustTypeID")) strCustTypeID = Row["CustTypeID"].ToString();
            if (Data.Columns.Contains("ChargeTypeID")) strChargeTypeID = Row["ChargeTypeID"].ToString();
            if (Data.Columns.Contains("RoomState")) strRoomState = Row["RoomState"].ToString();
            if (Data.Columns.Contains("BuildType")) strBuildType = Row["BuildType"].ToString();
            if (Data.Columns.Contains("RoomID")) strRoomID = Row["RoomID"].ToString();
            if (Data.Columns.Contains("CustID")) strCustID = Row["CustID"].ToString();
            if (Data.Columns.Contains("BankName")) strBankName = Row["BankName"].ToString();
            if (Data.Columns.Contains("CarparkID")) strCarparkIDs = Row["CarparkID"].ToString();
            // Uses AppGlobal.StrToInt here, while CostType below uses Convert.ToInt32, which
            // throws on bad input.
            if (Data.Columns.Contains("FeesDateType")) iFeesDateType = AppGlobal.StrToInt(Row["FeesDateType"].ToString());
            if (Data.Columns.Contains("ChargeMode")) strChargeMode = Row["ChargeMode"].ToString();
            if (Data.Columns.Contains("StartBillsSign")) strStartBillsSign = Row["StartBillsSign"].ToString();
            if (Data.Columns.Contains("EndBillsSign")) strEndBillsSign = Row["EndBillsSign"].ToString();
            if (Data.Columns.Contains("IsProperty")) strIsProperty = Row["IsProperty"].ToString();
            if (Data.Columns.Contains("RenderType")) strRenderType = Row["RenderType"].ToString();
            if (Data.Columns.Contains("UserCode")) strChargeUserCode = Row["UserCode"].ToString();

            strFlag = AppGlobal.GetViewSearchFlag(strCostIDs, strRoomIDs, strParkIDs);

            if (Data.Columns.Contains("SetBeginDate")) strStartDate = Row["SetBeginDate"].ToString();
            if (Data.Columns.Contains("SetEndDate")) strEndDate = Row["SetEndDate"].ToString();
            // EditBeginDate gets " 00:00:00" and EditEndDate gets " 23:59:59", so the due-date
            // range takes in both end days in full.
            if (Data.Columns.Contains("EditBeginDate")) strFeesDueStartDate = Row["EditBeginDate"].ToString() + " 00:00:00";
            if (Data.Columns.Contains("BuildSNums")) strBuildSNums = Row["BuildSNums"].ToString();
            if (Data.Columns.Contains("EditEndDate")) strFeesDueEndDate = Row["EditEndDate"].ToString() + " 23:59:59";
            if (Data.Columns.Contains("BusinessType")) strBusinessType = Row["BusinessType"].ToString();
            if (Data.Columns.Contains("FeesStopEndDate")) strFeesStopEndDate = Row["FeesStopEndDate"].ToString() + " 23:59:59";
            if (Data.Columns.Contains("CostType")) iCostType = Convert.ToInt32(Row["CostType"].ToString());
            if (Data.Columns.Contains("BillsSign")) strBillsSign = Row["BillsSign"].ToString();


            // Assigned after all request columns are read, so the request can't override the login
            // user for the per-user working rows.
            strUserCode = Bp.LoginUserCode;
            switch (OpType)
            {
                case "DueRefundFees":
                    //查询费用应退补帐信息
                    if (strTemp == "1")//是否进行
                    {
                        // Runs the rebuild chain in this order: the create call, both per-user
                        // deletes, cost-item insert, initial fees insert, and then per-cost
                        // updates. The loop below reads the cost items through the _Filter call,
                        // so the insert has to come before it.
                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDueRefundSeach_Cre(iCommID, AppGlobal.StrToDate(strFeesDueStartDate), AppGlobal.StrToDate(strFeesDueEndDate),
                            AppGlobal.StrToDate(strFeesStopEndDate),iFeesDateType,iCostType);
                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDueRefundDepartmentSeach_DeleteMain(iCommID, strUserCode);
                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDueRefundDepartmentSeach_CostItem_DeleteMain(iCommID, strUserCode);
                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDueRefundDepartmentSeach_CostItem_Ins(iCommID, strUserCode,iCostType);

                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDueRefundDepartmentSeach_InsInitFees(iCommID, strUserCode, AppGlobal.StrToDate(strFeesDueStartDate), AppGlobal.StrToDate(strFeesDueEndDate),
                            AppGlobal.StrToDate(strFeesStopEndDate), iFeesDateType);
                        // This clause only selects this user's cost items for the loop.
                        // GetDueRefundSQL later discards it and builds its own.
                        strSQL = "  and CommID = " + Bp.LoginCommID + " and UserCode = '" + SqlText(strUserCode) + "' ";
                        dt = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDueRefundDepartmentSeach_CostItem_Filter(strSQL);

                        // i always stays one ahead of j, which gives a 1-based sequence number for
                        // each call in the loop. For example, the third cost item (j = 2) passes
                        // 3.
                        for (int i = 1, j = 0; j < dt.Rows.Count; i++, j++)
                        {
                            // Each cost item runs six update procedures in a fixed order, and the
                            // combined due-refund update comes last for that item.
                            long lCostID = AppGlobal.StrToLong(dt.Rows[j]["CostID"].ToString());
                            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDueRefundDepartmentSeach_UpdateDueFees(iCommID, strUserCode, AppGlobal.StrToDate(strFeesDueStartDate), AppGlobal.StrToDate(strFeesDueEndDate),lCostID, iFeesDateType, i);
                            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDueRefundDepartmentSeach_UpdateChargeFees(iCommID, strUserCode, AppGlobal.StrToDate(strFeesDueStartDate), AppGlobal.StrToDate(strFeesDueEndDate),AppGlobal.StrToDate(strFeesStopEndDate), lCostID, iFeesDateType, i);
                            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDueRefundDepartmentSeach_UpdatePrecFees(iCommID, strUserCode, AppGlobal.StrToDate(strFeesDueStartDate), AppGlobal.StrToDate(strFeesDueEndDate), AppGlobal.StrToDate(strFeesStopEndDate), lCostID, iFeesDateType, i);
                            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDueRefundDepartmentSeach_UpdateExpenseFees(iCommID, strUserCode, AppGlobal.StrToDate(strFeesDueStartDate), AppGlobal.StrToDate(strFeesDueEndDate), AppGlobal.StrToDate(strFeesStopEndDate), lCostID, iFeesDateType, i);
                            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDueRefundDepartmentSeach_UpdateRefundFees(iCommID, strUserCode, AppGlobal.StrToDate(strFeesDueStartDate), AppGlobal.StrToDate(strFeesDueEndDate), AppGlobal.StrToDate(strFeesStopEndDate), lCostID, iFeesDateType, i);
                            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDueRefundDepartmentSeach_UpdateDueRefundFees(iCommID, strUserCode, AppGlobal.StrToDate(strFeesDueStartDate), AppGlobal.StrToDate(strFeesDueEndDate),i);
                        }
                        dt.Dispose();
                    }
                    // Both "1" and ordinary values query here. Only "-1" skips the query and
                    // builds an empty grid.
                    if (strTemp != "-1")//是否取得下层数据
                    {
                        //应退补帐单据
                        strSQL = GetDueRefundSQL(strSQL) + " and StatType = 0 ";
                        Bp.LoginExcelSQL = strSQL;
                        strClassName = "view_HSPR_FeesDueRefundSeach_filter";
                        // Server-side paging uses the request's page and rows values, sorted by
                        // building, room, cost item and RecdID.
                        ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSQL, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "BuildSNum,RoomSign,CostSNum,RecdID", 0, strClassName, "RecdID");
                    }
                    else
                    {
                        strSQL = " and 1<0 ";
                        Bp.LoginExcelSQL = "";
                        // Builds an empty grid from one default model instance. GetEasyUiDs pairs
                        // it with a TotalSize of "0".
                        M_view_HSPR_FeesDueRefundSeach_filter m = new M_view_HSPR_FeesDueRefundSeach_filter();
                        GetEasyUiDs(m, ref ds);

                    }
                    strJsonList = JSONHelper.ToEasyUiGrid(ds);

                    break;

                // Queries on every call, whatever hiIsSQLData holds, and uses a fixed first page
                // of 10 rows.
                case "DueRefundFeesSum":
                    //查询费用应退补帐信息合计
                    //应退补帐单据
                    strSQL = GetDueRefundSQL(strSQL) + " and StatType = 1 ";
                    ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSQL, 1, 10, "BuildSNum,RoomSign,CostSNum,RecdID", 0, "view_HSPR_FeesDueRefundSeach_filter", "RecdID");

                    strJsonList = JSONHelper.ToEasyUiGrid(ds);
                    break;

                // Merges refund receipts with prepaid refund rows that are tied to a fee. It sorts
                // the merged set and pages it in memory.
                case "RefundFees":
                    if (strTemp != "-1")//是否取得下层数据
                    {
                        // The page values are read here because both queries below fetch page 1
                        // with up to 1,000,000 rows. Paging happens only after the merge.
                        int PageIndex = Convert.ToInt32(Row["page"]);
                        int PageSize = Convert.ToInt32(Row["rows"].ToString());

                        //费用退费单据
                        strSQL = GetRefundSQL(strSQL);
                        Bp.LoginExcelSQL = strSQL;
                        strClassName = "view_HSPR_RefundFeesReceipts_Filter";
                        ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSQL, 1, 1000000, "BuildSNum,RoomSign,RefundID", 0, strClassName, "RefundID");

                        // Replaces the receipt clause with the prepaid clause. This clause is
                        // stored separately in Bp.LoginExcelTKSQL, so both clauses stay available.
                        strSQL = GetPrecRefundSQL(strSQL);
                        Bp.LoginExcelTKSQL = strSQL;
                        strClassName = "view_HSPR_PreCostsDetail_Filter";
                        DataSet dsTK = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSQL, 1, 1000000, "BuildSNum,RoomSign,RecdID", 0, strClassName, "RecdID");

                        //综合
                        DataTable DTCombine = new DataTable();
                        DTCombine.Columns.Add("BusinessTypeName", typeof(string));
                        DTCombine.Columns.Add("CustName", typeof(string));
                        DTCombine.Columns.Add("RoomSign", typeof(string));
                        DTCombine.Columns.Add("RoomName", typeof(string));
                        DTCombine.Columns.Add("BuildArea", typeof(string));
                        DTCombine.Columns.Add("FeesDueDate", typeof(string));
                        DTCombine.Columns.Add("CostName", typeof(string));
                        DTCombine.Columns.Add("ChargeAmount", typeof(string));
                        DTCombine.Columns.Add("LateFeeAmount", typeof(string));
                        DTCombine.Columns.Add("RefundDate", typeof(string));
                        DTCombine.Columns.Add("UserName", typeof(string));
                        DTCombine.Columns.Add("RefundAllAmount", typeof(string));
                        DTCombine.Columns.Add("RefundBillSNum", typeof(string));
                        DTCombine.Columns.Add("RefundMode", typeof(string));
                        DTCombine.Columns.Add("RefundMemo", typeof(string));
                        // Receipt rows keep their own BusinessTypeName and RefundAllAmount.
                        foreach (DataRow DR in ds.Tables[0].Rows)
                        {
                            DataRow DRNew = DTCombine.NewRow();
                            DRNew["BusinessTypeName"] = DR["BusinessTypeName"].ToString();
                            DRNew["CustName"] = DR["CustName"].ToString();
                            DRNew["RoomSign"] = DR["RoomSign"].ToString();
                            DRNew["RoomName"] = DR["RoomName"].ToString();
                            DRNew["BuildArea"] = DR["BuildArea"].ToString();
                            DRNew["FeesDueDate"] = DR["FeesDueDate"].ToString();
                            DRNew["CostName"] = DR["CostName"].ToString();
                            DRNew["ChargeAmount"] = DR["ChargeAmount"].ToString();
                            DRNew["LateFeeAmount"] = DR["LateFeeAmount"].ToString();
                            DRNew["RefundDate"] = DR["RefundDate"].ToString();
                            DRNew["UserName"] = DR["UserName"].ToString();
                            DRNew["RefundAllAmount"] = DR["RefundAllAmount"].ToString();
                            DRNew["RefundBillSNum"] = DR["RefundBillSNum"].ToString();
                            DRNew["RefundMode"] = DR["RefundMode"].ToString();
                            DRNew["RefundMemo"] = DR["RefundMemo"].ToString();
                            DTCombine.Rows.Add(DRNew);
                        }
                        foreach (DataRow DR in dsTK.Tables[0].Rows)
                        {
                            DataRow DRNew = DTCombine.NewRow();
                            // Prepaid rows have no business type column of their own here. They
                            // are labelled with this fixed text, and their RefundPrecAmount fills
                            // the shared RefundAllAmount column.
                            DRNew["BusinessTypeName"] = "预收";
                            DRNew["CustName"] = DR["CustName"].ToString();
                            DRNew["RoomSign"] = DR["RoomSign"].ToString();
                            DRNew["RoomName"] = DR["RoomName"].ToString();
                            DRNew["BuildArea"] = DR["BuildArea"].ToString();
                            DRNew["FeesDueDate"] = DR["FeesDueDate"].ToString();
                            DRNew["CostName"] = DR["CostName"].ToString();
                            DRNew["ChargeAmount"] = DR["ChargeAmount"].ToString();
                            DRNew["LateFeeAmount"] = DR["LateFeeAmount"].ToString();
                            DRNew["RefundDate"] = DR["RefundDate"].ToString();
                            DRNew["UserName"] = DR["UserName"].ToString();
                            DRNew["RefundAllAmount"] = DR["RefundPrecAmount"].ToString();
                            DRNew["RefundBillSNum"] = DR["RefundBillSNum"].ToString();
                            DRNew["RefundMode"] = DR["RefundMode"].ToString();
                            DRNew["RefundMemo"] = DR["RefundMemo"].ToString();
                            DTCombine.Rows.Add(DRNew);
                        }
                        DataView dv = DTCombine.DefaultView;
                        // Newest refund first, then rooms in ascending order, applied to both
                        // sources together.
                        dv.Sort = "RefundDate desc,RoomSign asc";
                        DataTable NewDT = BaseGetData.GetPagedTable(dv.ToTable(), PageIndex, PageSize);
                        // The total is the merged row count, not the page size. For example, 30
                        // receipts plus 12 prepaid rows report 42 whatever page GetPagedTable
                        // returns.
                        strJsonList = JSONHelper.DataTableToEasyUiJson(DTCombine.Rows.Count, NewDT);
                    }
                    else
                    {
                        strSQL = " and 1<0 ";
                        Bp.LoginExcelSQL = "";
                        // Both stored clauses are cleared, because this case normally sets both of
                        // them.
                        Bp.LoginExcelTKSQL = "";
                        M_view_HSPR_RefundFeesReceipts_Filter m = new M_view_HSPR_RefundFeesReceipts_Filter();
                        GetEasyUiDs(m, ref ds);
                        strJsonList = JSONHelper.ToEasyUiGrid(ds);

                    }

                    break;
                // Sums receipts only, and always calls the procedure. The "-1" case passes the
                // always-false clause " and 1<0 ", so the sum covers no rows.
                case "RefundFeesSum":
                    //费用退费
                    if (strTemp != "-1")//是否取得下层数据
                    {
                        strSQL = GetRefundSQL(strSQL);
                    }
                    else
                    {
                        strSQL = " and 1<0 ";
                        Bp.LoginExcelSQL = "";
                    }
                    dt = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFeesReceipts_SumFilter(strSQL);
                    DataTable tem = new DataTable();
                    tem.Columns.Add("hjje", typeof(string));
                    // If the procedure returns no row, tem stays empty but the reported total is
                    // still 1.
                    if (dt.Rows.Count > 0)
                    {
                        DataRow temRow = tem.NewRow();
                        temRow["hjje"] = dt.Rows[0]["RefundAllAmount"].ToString();
                        tem.Rows.Add(temRow);
                    }

                    dt.Dispose();
                    strJsonList = JSONHelper.DataTableToEasyUiJson(1, tem);
                    break;
                // Returns "A|B|C" instead of JSON. A is receipt refunds plus fee-linked prepaid
                // refunds, B is prepaid refunds with no FeesID, and C = A + B. For example, 100
                // and 20 give A = 120; with B = 30 the result is "120|30|150".
                case "RefundAllAmount":
                    //费用退费
                    if (strTemp != "-1")
                    {
                        strSQL = GetRefundSQL(strSQL);
                        Bp.LoginExcelSQL = strSQL;
                        // "where 1>0" gives the clause's leading "and" a condition to join,
                        // because every builder starts its fragment with "and".
                        strSQL = "select sum(RefundAllAmount) as RefundAllAmount from  view_HSPR_RefundFeesReceipts_Filter where 1>0" + strSQL;

                        ds = BaseGetData.GetDefinitionList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, 1, 1000000, "RefundAllAmount", 0, strSQL, "RefundAllAmount");
                        // The aggregate query returns a single row, which is read directly.
                        String strRefundAllAmount = ds.Tables[0].Rows[0]["RefundAllAmount"].ToString();
                        // GetPrecRefundSQL ignores its argument, so the SELECT text just built is
                        // simply replaced.
                        strSQL = GetPrecRefundSQL(strSQL);
                        Bp.LoginExcelTKSQL = strSQL;
                        strSQL = "select sum(RefundPrecAmount) as RefundPrecAmount  from view_HSPR_PreCostsDetail_Filter  where 1>0" + strSQL;
                        DataSet dsTK = BaseGetData.GetDefinitionList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, 1, 1000000, "RefundPrecAmount", 0, strSQL, "RefundPrecAmount");

                        String strRefundPrecAmount = dsTK.Tables[0].Rows[0]["RefundPrecAmount"].ToString();
                        String strCombineAmount = (AppGlobal.StrToDec(strRefundAllAmount) + AppGlobal.StrToDec(strRefundPrecAmount)).ToString();
                        // GetRefundPrecSQL selects rows whose FeesID is null or 0.
                        // GetPrecRefundSQL requires a nonzero FeesID, so the two sums cover
                        // separate rows.
                        strSQL = GetRefundPrecSQL(strSQL);
                        dt = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsDetail_SumFilter(strSQL);
                        String strTKQSRefundPrecAmount = dt.Rows[0]["RefundPrecAmount"].ToString();
                        String strQSTKAmount = (AppGlobal.StrToDec(strCombineAmount) + AppGlobal.StrToDec(strTKQSRefundPrecAmount)).ToString();
                        strJsonList = strCombineAmount + "|" + strTKQSRefundPrecAmount + "|" + strQSTKAmount;
                    }
                    else
                    {
                        // This branch runs no query and leaves Bp.LoginExcelSQL as it was.
                        strJsonList = "0|0|0";

                    }
                    break;
                // Lists prepaid refunds that have no FeesID, with server-side paging from the
                // request and a RecdID sort. The fifth argument is 1 here, where other list calls
                // pass 0.
                case "RefundPrecFees":
                    //退预收
                    if (strTemp != "-1")//是否取得下层数据
                    {
                        strSQL = GetRefundPrecSQL(strSQL);
                        Bp.LoginExcelSQL = strSQL;
                        strClassName = "view_HSPR_PreCostsDetail_Filter";
                        int PageIndex = Convert.ToInt32(Row["page"]);
                        int PageSize = Convert.ToInt32(Row["rows"].ToString());
                        ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSQL, PageIndex, PageSize, "RecdID", 1, strClassName, "RecdID");
                    }
                    else
                    {
                        strSQL = " and 1<0 ";
                        Bp.LoginExcelSQL = "";
                        M_view_HSPR_PreCostsDetail_Filter m = new M_view_HSPR_PreCostsDetail_Filter();
                        GetEasyUiDs(m, ref ds);
                    }
                    strJsonList = JSONHelper.ToEasyUiGrid(ds);

                    break;
                // Follows RefundFeesSum, but over the FeesID-free prepaid rows, and returns the
                // one-column hjje table.
                case "RefundPrecFeesSum":
                    //退预收合计
                    if (strTemp != "-1")//是否取得下层数据
                    {
                        strSQL = GetRefundPrecSQL(strSQL);
                    }
                    else
                    {
                        strSQL = " and 1<0 ";
                        Bp.LoginExcelSQL = "";
                    }
                    dt = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsDetail_SumFilter(strSQL);
                    DataTable tem2 = new DataTable();
                    tem2.Columns.Add("hjje", typeof(string));
                    if (dt.Rows.Count > 0)
                    {
                        DataRow temRow = tem2.NewRow();
                        temRow["hjje"] = dt.Rows[0]["RefundPrecAmount"].ToString();
                        tem2.Rows.Add(temRow);
                    }


                    dt.Dispose();
                    strJsonList = JSONHelper.DataTableToEasyUiJson(1, tem2);

                    break;
                // Falls through and returns the initial empty string.
                default:
                    break;
            }


            return strJsonList;
        }
        #region SQL取值处理
        /// <summary>
        /// Doubles each single quote so the value stays inside a T-SQL string literal, for example
        /// ab'c becomes ab''c. A null value becomes an empty string.
        /// </summary>
        private static string SqlText(string strValue)
        {
            return (strValue ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Rewrites a comma-separated list item by item, after trimming each one. Already-quoted
        /// items stay quoted with their inner quotes doubled. Integers are written back as numbers,
        /// and anything else is quoted. For example, "12, 'A1',B'2" becomes "12,'A1','B''2'", and
        /// "007" becomes 7. Null or empty input is returned unchanged.
        /// </summary>
        private static string SqlList(string strValues)
        {
            if (string.IsNullOrEmpty(strValues)) return strValues;
            List<string> items = new List<string>();
            foreach (string strItem in strValues.Split(','))
            {
                string s = strItem.Trim();
                long l;
                // An item needs at least two characters to count as quoted, so a lone "'" goes to
                // the final branch and becomes a quoted, escaped quote.
                if (s.Length >= 2 && s.StartsWith("'") && s.EndsWith("'"))
                    items.Add("'" + SqlText(s.Substring(1, s.Length - 2)) + "'");
                else if (long.TryParse(s, out l))
                    items.Add(l.ToString());
                else
                    items.Add("'" + SqlText(s) + "'");
            }
            return string.Join(",", items);
        }
        #endregion
        #region 取得费用退费SQL

        /// <summary>
        /// Ignores its argument and builds a fresh clause over refund receipts that are not deleted
        /// and are marked IsRefund = 1. Each filter field that is set adds one more AND condition.
        /// </summary>
        private String GetRefundSQL(String strSQL)
        {
            strSQL = "  and CommID = " + Bp.LoginCommID + " and IsDelete = 0 and IsRefund = 1 ";
            if (strRegionSNums != "")
            {
                strSQL += " and RegionSNum in (" + SqlList(strRegionSNums) + ") ";
            }
            // ID filters apply only when the value parses to a nonzero long. SqlList then writes
            // the value into an equality test.
            if (AppGlobal.StrToLong(strCustTypeID.ToString()) != 0)
            {
                strSQL += " and CustTypeID = " + SqlList(strCustTypeID) + " ";
            }
            if (AppGlobal.StrToLong(strChargeTypeID) != 0)
            {
                strSQL += " and ChargeTypeID = " + SqlList(strChargeTypeID) + " ";
            }
            int iState = AppGlobal.StrToInt(strRoomState);
            if (iState != 0)
            {
                // Values of 1000 or more filter RoomState, the modulo removing the 1000. Smaller
                // nonzero values filter NowRoomState.
                if (iState >= 1000)
                {
                    iState = iState % 1000;
                    strSQL += " and RoomState = " + iState.ToString() + " ";
                }
                else
                {
                    strSQL += " and NowRoomState = " + iState.ToString() + " ";
                }
            }
            if (strBuildType != "")
            {
                strSQL += " and BuildType = '" + SqlText(strBuildType) + "'";
            }
            if (strRoomID.ToString() != "")
            {
                strSQL += " And RoomID = " + SqlList(strRoomID) + " ";
            }
            if (strCustID != "")
            {
                strSQL += " And CustID = " + SqlList(strCustID) + " ";
            }
            if (strBuildSNums.ToString() != "")
            {
                strSQL += " And BuildSNum in (" + SqlList(strBuildSNums) + ") ";
            }
            if (strCostIDs != "")
            {
                strSQL += " And CostID in (" + SqlList(strCostIDs) + ") ";
            }
            if (strStanIDs.ToString() != "")
            {
                strSQL += " And StanID in (" + SqlList(strStanIDs) + ") ";
            }
            if (strStartDate != "" && strEndDate != "")
            {
                strSQL += " And RefundDate between '" + SqlText(strStartDate) + "' and '" + SqlText(strEndDate) + "' ";
            }
            // AppGlobal.KeyAll and the empty string both mean that no operator filter is applied.
            if (strChargeUserCode != AppGlobal.KeyAll && strChargeUserCode != "")
            {
                strSQL += " And UserCode = '" + SqlText(strChargeUserCode) + "' ";
            }
            if (strChargeMode != AppGlobal.KeyAll && strChargeMode != "")
            {
                strSQL += " And ChargeMode = '" + SqlText(strChargeMode) + "' ";
            }
            // The value must parse to a nonzero int, but it is compared as a quoted string.
            if(AppGlobal.StrToInt(strBusinessType) != 0)
            {
                strSQL += " And BusinessType = '" + SqlText(strBusinessType) + "' ";
            }
            // The two bill-number bounds are independent, so either one alone gives an open range.
            // The comparison is on text, so "100" sorts before "99".
            if (strStartBillsSign != "")
            {
                strSQL += " And RefundBillSNum >= '" + SqlText(strStartBillsSign) + "' ";
            }
            if (strEndBillsSign != "")
            {
                strSQL += " And RefundBillSNum <= '" + SqlText(strEndBillsSign) + "' ";
            }
            return strSQL;
        }
        #endregion
        #region 取得预存退费SQL
        /// <summary>
        /// Builds the clause for prepaid refunds tied to a fee, with Accountway PreRefund and a
        /// nonzero FeesID. It has the same filters as GetRefundSQL, but dates match PrecDate and
        /// bill numbers match BillsSign.
        /// </summary>
        private String GetPrecRefundSQL(String strSQL)
        {
            strSQL = "  and CommID = " + Bp.LoginCommID + " and Accountway = " + TypeRule.TWAccountWay.PreRefund.ToString()+" and IsDelete = 0 and isnull(FeesID,0) <> 0 ";
            if (strRegionSNums != "")
            {
                strSQL += " and RegionSNum in (" + SqlList(strRegionSNums) + ") ";
            }
            if (AppGlobal.StrToLong(strCustTypeID.ToString()) != 0)
            {
                strSQL += " and CustTypeID = " + SqlList(strCustTypeID) + " ";
            }
            if (AppGlobal.StrToLong(strChargeTypeID) != 0)
            {
                strSQL += " and ChargeTypeID = " + SqlList(strChargeTypeID) + " ";
            }
            int iState = AppGlobal.StrToInt(strRoomState);
            if (iState != 0)
            {
                if (iState >= 1000)
                {
                    iState = iState % 1000;
                    strSQL += " and RoomState = " + iState.ToString() + " ";
                }
                else
                {
                    strSQL += " and NowRoomState = " + iState.ToString() + " ";
                }
            }
            if (strBuildType != "")
            {
                strSQL += " and BuildType = '" + SqlText(strBuildType) + "'";
            }
            if (strRoomID.ToString() != "")
            {
                strSQL += " And RoomID = " + SqlList(strRoomID) + " ";
            }
            if (strCustID != "")
            {
                strSQL += " And CustID = " + SqlList(strCustID) + " ";
            }
            if (strBuildSNums.ToString() != "")
            {
                strSQL += " And BuildSNum in (" + SqlList(strBuildSNums) + ") ";
            }
            if (strCostIDs != "")
            {
                strSQL += " And CostID in (" + SqlList(strCostIDs) + ") ";
            }
            if (strStanIDs.ToString() != "")
            {
                strSQL += " And StanID in (" + SqlList(strStanIDs) + ") ";
            }
            if (strStartDate != "" && strEndDate != "")
            {
                strSQL += " And PrecDate between '" + SqlText(strStartDate) + "' and '" + SqlText(strEndDate) + "' ";
            }
            if (strChargeUserCode != AppGlobal.KeyAll && strChargeUserCode != "")
            {
                strSQL += " And UserCode = '" + SqlText(strChargeUserCode) + "' ";
            }
            if (strChargeMode != AppGlobal.KeyAll && strChargeMode != "")
            {
                strSQL += " And ChargeMode = '" + SqlText(strChargeMode) + "' ";
            }
            if (AppGlobal.StrToInt(strBusinessType) != 0)
            {
                strSQL += " And BusinessType = '" + SqlText(strBusinessType) + "' ";
            }
            if (strStartBillsSign != "")
            {
                strSQL += " And BillsSign >= '" + SqlText(strStartBillsSign) + "' ";
            }
            if (strEndBillsSign != "")
            {
                strSQL += " And BillsSign <= '" + SqlText(strEndBillsSign) + "' ";
            }
            return strSQL;
        }
        #endregion
        #region 取得预存+费用退费SQL

        /// <summary>
        /// Builds the clause for prepaid refunds with a null or 0 FeesID. It has fewer filters than
        /// GetPrecRefundSQL: region, customer type, building, cost item, standard and business type
        /// are not applied. Bill bounds use RefundBillSNum.
        /// </summary>
        private String GetRefundPrecSQL(String strSQL)
        {
            strSQL = "  and CommID = " + Bp.LoginCommID + " and Accountway = " + TypeRule.TWAccountWay.PreRefund.ToString() + " and isnull(FeesID,0) = 0 and Isdelete = 0 ";
            if (AppGlobal.StrToLong(strChargeTypeID) != 0)
            {
                strSQL += " and ChargeTypeID = " + SqlList(strChargeTypeID) + " ";
            }
            int iState = AppGlobal.StrToInt(strRoomState.ToString());
            if (iState != 0)
            {
                if (iState >= 1000)
                {
                    iState = iState % 1000;
                    strSQL += " and RoomState = " + iState.ToString() + " ";
                }
                else
                {
                    strSQL += " and NowRoomState = " + iState.ToString() + " ";
                }
            }
            if (strBuildType != "")
            {
                strSQL += " and BuildType = '" + SqlText(strBuildType) + "'";
            }
            if (strRoomID != "")
            {
                strSQL += " And RoomID = " + SqlList(strRoomID) + " ";
            }
            if (strCustID != "")
            {
                strSQL += " And CustID = " + SqlList(strCustID) + " ";
            }
            if (strStartDate != "" && strEndDate != "")
            {
                strSQL += " And PrecDate between '" + SqlText(strStartDate) + "' and '" + SqlText(strEndDate) + "' ";
            }
            if (strChargeUserCode != AppGlobal.KeyAll && strChargeUserCode != "")
            {
                strSQL += " And UserCode = '" + SqlText(strChargeUserCode) + "' ";
            }
            if (strChargeMode != AppGlobal.KeyAll && strChargeMode != "")
            {
                strSQL += " And ChargeMode = '" + SqlText(strChargeMode) + "' ";
            }
            if (strStartBillsSign != "")
            {
                strSQL += " And RefundBillSNum >= '" + SqlText(strStartBillsSign) + "' ";
            }
            if (strEndBillsSign != "")
            {
                strSQL += " And RefundBillSNum <= '" + SqlText(strEndBillsSign) + "' ";
            }
            return strSQL;
        }
        #endregion
        #region 取得应退补帐SQL

        /// <summary>
        /// Filters the per-user rows that the DueRefundFees rebuild produces, by community and
        /// login user. It applies no date condition, because the rebuild already received the
        /// due-date and stop-date values.
        /// </summary>
        private String GetDueRefundSQL(String strSQL)
        {
            strSQL = "  and CommID = " + Bp.LoginCommID + " and UserCode = '" + SqlText(strUserCode) + "' ";
            if (strBuildSNums != "")
            {
                strSQL += " And BuildSNum in (" + SqlList(strBuildSNums) + ") ";
            }
            if (strRegionSNums != "")
            {
                strSQL += " and RegionSNum in (" + SqlList(strRegionSNums) + ") ";
            }
            if (AppGlobal.StrToLong(strCustTypeID) != 0)
            {
                strSQL += " and CustTypeID = " + SqlList(strCustTypeID) + " ";
            }
            if (AppGlobal.StrToLong(strChargeTypeID) != 0)
            {
                strSQL += " and ChargeTypeID = " + SqlList(strChargeTypeID) + " ";
            }
            int iState = AppGlobal.StrToInt(strRoomState.ToString());
            if (iState != 0)
            {
                if (iState >= 1000)
                {
                    iState = iState % 1000;
                    strSQL += " and RoomState = " + iState.ToString() + " ";
                }
                else
                {
                    strSQL += " and NowRoomState = " + iState.ToString() + " ";
                }
            }
            if (strBuildType != "")
            {
                strSQL += " and BuildType = '" + SqlText(strBuildType) + "'";
            }
            if (strCostIDs != "")
            {
                strSQL += " and CostID in (" + SqlList(strCostIDs) + ") ";
            }
            if (strRoomID.ToString() != "")
            {
                strSQL += " And RoomID = " + SqlList(strRoomID) + " ";
            }
            if (strCustID.ToString() != "")
            {
                strSQL += " And CustID = " + SqlList(strCustID) + " ";
            }
            if (strBillsSign != "")
            {
                // The value passes through AppGlobal.ToWildcard and is then escaped. The
                // surrounding % signs let it match anywhere in BillsSign.
                strSQL = strSQL + " and BillsSign like '%" + SqlText(AppGlobal.ToWildcard(strBillsSign)) + "%' ";
            }
            return strSQL;
        }
        #endregion
        #region 对象转EasyUi数据集
        /// <summary>
        /// Builds a one-row table whose TotalSize is "0". GetEasyUiDs appends it to an empty
        /// result.
        /// </summary>
        private DataTable DataTableTotalSize()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("TotalSize", typeof(string));
            DataRow dr = dt.NewRow();
            dr["TotalSize"] = "0";
            dt.Rows.Add(dr);
            return dt;
        }

        /// <summary>
        /// 对象转EasyUi数据集
        /// </summary>
        private void GetEasyUiDs<T>(T t, ref DataSet Ds)
        {
            List<T> list = new List<T>();
            list.Add(t);
            Ds =Common.AppUitls.Current.ToDataSet1(list, "RetDataSet");
            Ds.Tables.Add(DataTableTotalSize());
        }
        #endregion
    }
}
