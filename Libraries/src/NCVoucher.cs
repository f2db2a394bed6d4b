/*
 * Generates voucher entries from customer fee activity and lists them. Operate routes
 * DailyCustSecList, which, unless hiIsSQLData is -1, first calls DailyCustSecCre for the requested
 * community and date range. It then pages that voucher's entries from view_UFVoucher_Entry_Filter
 * as EasyUI grid JSON. DailyCustSecCre creates or updates one head record and walks several
 * VelneRo result sets in a fixed order, writing lines against the head's ID. It then finishes the
 * head with two update calls. The head ID is the only value passed from generation to listing.
 */
using BusinessRule;
using Model;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;

namespace Libraries
{
    /// <summary>
    /// NC 调取凭证信息
    /// </summary>
    public class NCVoucher : PubInfo
    {
        /// <summary>
        /// Shared by both methods: it provides the connection string, login organ value and user
        /// code, and receives the list filter in LoginExcelSQL.
        /// </summary>
        BasePage Bp = new BasePage();

        /// <summary>
        /// Returns the grid JSON for DailyCustSecList, or an empty string for any other OpType.
        /// Data needs at least one row, because row 0 is read before the switch.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string ReturnValue = "";
            EasyUiTree ClassJson = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder Strsql = new StringBuilder();

            switch (OpType)
            {
                case "DailyCustSecList"://子系统卡片凭证查询
                    ReturnValue = DailyCustSecList(Data);
                    break;
                default:
                    break;
            }

            return ReturnValue;
        }

        /// <summary>
        /// 子系统卡片凭证查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string DailyCustSecList(DataTable Data)
        {
            int pageCount; int recordCount;
            DataRow dr = Data.Rows[0];

            // hiIsSQLData decides where the voucher ID comes from. A value of -1 reuses the VID
            // sent by the caller; any other value, including a missing column, regenerates the
            // voucher.
            string Where_IsSQLData = "";
            if (Data.Columns.Contains("hiIsSQLData"))
            {
                Where_IsSQLData = dr["hiIsSQLData"].ToString();
            }
            string Where_VID = "";
            if (Data.Columns.Contains("VID"))
            {
                Where_VID = dr["VID"].ToString();
            }//判断是哪个页面取值

            if (Where_IsSQLData != "-1")
            {
                // Generation replaces any VID the caller sent with the head ID just written. For
                // example, hiIsSQLData 0 with VID 12 lists the new head. hiIsSQLData -1 with VID
                // 12 lists head 12 without writing anything.
                Where_VID = DailyCustSecCre(Data);
            }
            long Where_VID_long = AppGlobal.StrToLong(Where_VID);

            string filter = " ";
            // VID is inserted as the number from StrToLong, so it is not quoted. Entries are
            // further limited to the login organ value and to rows carrying the current user's
            // code.
            filter += " and VID = " + Where_VID_long.ToString() + " ";
            filter += " and isnull(OrganCode,'') = '" + Bp.LoginOrganComm + "' ";
            filter += " and UserCode = '" + Bp.LoginUserCode + "' ";

            // The same filter text is stored on Bp.LoginExcelSQL before the query runs.
            Bp.LoginExcelSQL = filter;
            string SqlTable = "view_UFVoucher_Entry_Filter";
            // Entries are ordered by Entry_ID with IID as the key; page and rows must be numeric.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, filter, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "Entry_ID", 0, SqlTable, "IID");//传递页数和行数，获得返回值
            string modelList = JSONHelper.ToEasyUiGrid(ds);
            return modelList;
        }

        /// <summary>
        /// 子系统卡片凭证生成
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string DailyCustSecCre(DataTable Data)
        {
            // Builds the voucher in one pass and returns its head ID as a string. Request values
            // come from row 0 when their columns exist, but organ and user always come from the
            // login values.
            DataRow dr = Data.Rows[0];

            string strTWSystemDBString = Bp.LoginSQLConnStr;
            #region 变量赋值
            string Where_CommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                Where_CommID = dr["CommID"].ToString();
            }
            string Where_CommName = "";
            if (Data.Columns.Contains("CommName"))
            {
                Where_CommName = dr["CommName"].ToString();
            }
            string Where_UserCode = Bp.LoginUserCode;
            string Where_StartDate = "";
            if (Data.Columns.Contains("StartDate"))
            {
                Where_StartDate = dr["StartDate"].ToString();
            }
            string Where_EndDate = "";
            if (Data.Columns.Contains("EndDate"))
            {
                Where_EndDate = dr["EndDate"].ToString();
            }
            string Where_OrganCode = Bp.LoginOrganComm;
            string Where_Company = "";
            if (Data.Columns.Contains("Company"))
            {
                Where_Company = dr["Company"].ToString();
            }
            string Where_Voucher_Type = "";
            if (Data.Columns.Contains("Voucher_Type"))
            {
                Where_Voucher_Type = dr["Voucher_Type"].ToString();
            }
            string Where_Fiscal_Year = "";
            if (Data.Columns.Contains("Fiscal_Year"))
            {
                Where_Fiscal_Year = dr["Fiscal_Year"].ToString();
            }
            string Where_Accounting_Period = "";
            if (Data.Columns.Contains("Accounting_Period"))
            {
                Where_Accounting_Period = dr["Accounting_Period"].ToString();
            }
            string Where_Enter = "";
            if (Data.Columns.Contains("Enter"))
            {
                Where_Enter = dr["Enter"].ToString();
            }
            string Where_Kind = "";
            string Where_VouVersionSec;
            if (Data.Columns.Contains("VouVersionSec"))
            {
                Where_VouVersionSec = dr["VouVersionSec"].ToString();
            }
            string Where_Voucher_ID = "";
            if (Data.Columns.Contains("Voucher_ID"))
            {
                Where_Voucher_ID = dr["Voucher_ID"].ToString();
            }
            // An empty result from GetCommKind falls back to House. The community kind chosen here
            // decides the line codes in the advance receipt and advance refund steps below.
            int Where_CommID_int = AppGlobal.StrToInt(Where_CommID);
            int Where_VouVersionSec_int = 0;
            string Where_CommKind = AppGlobal.GetCommKind(Where_CommID_int, strTWSystemDBString);
            if (Where_CommKind == "")
            {
                Where_CommKind = TypeRule.TWCommKind.House;
            }
            // Voucher_ID is parsed with StrToInt and then widened to long for the head call.
            long Where_Voucher_ID_int = AppGlobal.StrToInt(Where_Voucher_ID);
            #region 参数变量
            // These locals are reused by every section below. Each section sets every value it
            // sends for a row before calling the line insert, so no value from an earlier row or
            // section is sent unchanged. The totals only accumulate across rows and sections.
            int IsCollectiveAgreement = 0;//是否合同期内
            int IsProperty = 0;//是否物业费费用科目
            string ChargeMode = "";
            int AccountWay = 0;
            long CustID = 0;
            long RoomID = 0;
            string FeesStartDate = "";
            string FeesEndDate = "";
            long CostID = 0;
            long CommisionCostID = 0;
            decimal SumPaidAmount = 0;
            decimal LateFeeAmount = 0;
            decimal SumLateFeeAmount = 0;
            decimal RefundAmount = 0;
            decimal SumRefundAmount = 0;
            decimal RefundLateFeeAmount = 0;
            decimal SumRefundLateFeeAmount = 0;
            decimal ExPaidAmount = 0;//收预收款
            decimal ExRefundAmount = 0;
            decimal ExPrecRefundAmount = 0;
            decimal ExRefundLateFeeAmount = 0;
            decimal PrecGeneral = 0;
            decimal PrecRefund = 0;
            decimal LateFeeAmount1 = 0;
            decimal PaidAmount1 = 0;
            #endregion
            #endregion
            #region 生成首表
            // The head must exist first, because every line insert below and the package transfer
            // query take HeadID. The ID returned here is also what the method finally returns.
            long HeadID = new VelneRo(strTWSystemDBString)
                .UFVoucher_Head_FeesCust_InsUpdate(Where_OrganCode, Where_CommID_int, Where_UserCode, Where_StartDate, Where_EndDate, Where_Company,
                Where_Voucher_Type, Where_Fiscal_Year, Where_Accounting_Period, Where_Voucher_ID_int, Where_Enter);
            #endregion
            #region 生成缴纳费用凭证
            // Where_Kind keeps its empty initial value, so every filter call in this method
            // receives an empty string for it.
            DataTable dtPost = new VelneRo(strTWSystemDBString).UFVoucher_Head_FeesCust_PaidFilter
                (Where_CommID_int, Where_StartDate, Where_EndDate, Where_Kind);
            foreach (DataRow drow in dtPost.Rows)
            {
                IsProperty = AppGlobal.StrToInt(drow["IsProperty"].ToString());
                // Rows with IsProperty 0 become lines with code 0. Rows with any other IsProperty
                // value write no line and only add to PaidAmount1 and LateFeeAmount1.
                if (IsProperty == 0)
                {
                    IsCollectiveAgreement = 0;
                    ChargeMode = drow["ChargeMode"].ToString();
                    CustID = AppGlobal.StrToLong(drow["CustID"].ToString());
                    RoomID = AppGlobal.StrToLong(drow["RoomID"].ToString());
                    FeesStartDate = AppGlobal.StrDateToDate(drow["FeesStartDate"].ToString());
                    FeesEndDate = AppGlobal.StrDateToDate(drow["FeesEndDate"].ToString());
                    CostID = AppGlobal.StrToLong(drow["CostID"].ToString());
                    //赋值
                    SumPaidAmount = AppGlobal.StrToDec(drow["SumPaidAmount"].ToString());
                    SumLateFeeAmount = AppGlobal.StrToDec(drow["SumLateFeeAmount"].ToString());
                    // The late fee is added to LateFeeAmount, while the line written next carries
                    // only SumPaidAmount.
                    LateFeeAmount += SumLateFeeAmount;
                    //插入U8数据
                    new VelneRo(strTWSystemDBString).UFVoucher_Head_FeesCust_NCInsUpdateOne(HeadID, Where_OrganCode, Where_CommID_int, Where_UserCode,
                        FeesStartDate, FeesEndDate, CustID, RoomID, CostID, ChargeMode, IsCollectiveAgreement, SumPaidAmount);
                    //佣金
                    CommisionCostID = AppGlobal.StrToLong(drow["CommisionCostID"].ToString());
                    // A non-zero CommisionCostID adds a second line for the same customer, room
                    // and dates, charged to the commission cost with the commission amounts.
                    // SumPaidAmount is overwritten here, so this must stay after the main insert.
                    // Example: SumPaidAmount 500 and SumCommissPaidAmount 50 give a 500 line under
                    // CostID and a 50 line under CommisionCostID.
                    if (CommisionCostID != 0)
                    {
                        SumPaidAmount = AppGlobal.StrToDec(drow["SumCommissPaidAmount"].ToString());
                        SumLateFeeAmount = AppGlobal.StrToDec(drow["SumCommissLateFeeAmount"].ToString());
                        LateFeeAmount += SumLateFeeAmount;
                        //插入U8数据
                        new VelneRo(strTWSystemDBString).UFVoucher_Head_FeesCust_NCInsUpdateOne(HeadID, Where_OrganCode, Where_CommID_int, Where_UserCode,
                        FeesStartDate, FeesEndDate, CustID, RoomID, CommisionCostID, ChargeMode, IsCollectiveAgreement, SumPaidAmount);
                    }
                }
                else
                {
                    //赋值
                    SumPaidAmount = AppGlobal.StrToDec(drow["SumPaidAmount"].ToString());
                    SumLateFeeAmount = AppGlobal.StrToDec(drow["SumLateFeeAmount"].ToString());
                    // Both the row's own amounts and, when CommisionCostID is non-zero, its
                    // commission amounts go into these totals.
                    PaidAmount1 += SumPaidAmount;
                    LateFeeAmount1 += SumLateFeeAmount;
                    //佣金
                    CommisionCostID = AppGlobal.StrToLong(drow["CommisionCostID"].ToString());
                    if (CommisionCostID != 0)
                    {
                        SumPaidAmount = AppGlobal.StrToDec(drow["SumCommissPaidAmount"].ToString());
                        SumLateFeeAmount = AppGlobal.StrToDec(drow["SumCommissLateFeeAmount"].ToString());
                        PaidAmount1 += SumPaidAmount;
                        LateFeeAmount1 += SumLateFeeAmount;
                    }
                }
            }
            // Each result table is disposed before dtPost is reassigned to the next query.
            dtPost.Dispose();
            #region 收预收款
            dtPost = new VelneRo(strTWSystemDBString).UFVoucher_Head_FeesCust_AdvancePaidFilter
                (Where_CommID_int, Where_StartDate, Where_EndDate, Where_Kind);
            // Every advance paid row is written with code 0, with no IsProperty split. The
            // commission rule is the same as above.
            foreach (DataRow drow in dtPost.Rows)
            {
                IsCollectiveAgreement = 0;
                ChargeMode = drow["ChargeMode"].ToString();
                CustID = AppGlobal.StrToLong(drow["CustID"].ToString());
                RoomID = AppGlobal.StrToLong(drow["RoomID"].ToString());
                FeesStartDate = AppGlobal.StrDateToDate(drow["FeesStartDate"].ToString());
                FeesEndDate = AppGlobal.StrDateToDate(drow["FeesEndDate"].ToString());
                CostID = AppGlobal.StrToLong(drow["CostID"].ToString());
                //赋值
                SumPaidAmount = AppGlobal.StrToDec(drow["SumPaidAmount"].ToString());
                SumLateFeeAmount = AppGlobal.StrToDec(drow["SumLateFeeAmount"].ToString());
                LateFeeAmount += SumLateFeeAmount;
                //插入U8数据
                new VelneRo(strTWSystemDBString).UFVoucher_Head_FeesCust_NCInsUpdateOne(HeadID, Where_OrganCode, Where_CommID_int, Where_UserCode,
                    FeesStartDate, FeesEndDate, CustID, RoomID, CostID, ChargeMode, IsCollectiveAgreement, SumPaidAmount);
                //佣金
                CommisionCostID = AppGlobal.StrToLong(drow["CommisionCostID"].ToString());
                if (CommisionCostID != 0)
                {
                    SumPaidAmount = AppGlobal.StrToDec(drow["SumCommissPaidAmount"].ToString());
                    SumLateFeeAmount = AppGlobal.StrToDec(drow["SumCommissLateFeeAmount"].ToString());
                    LateFeeAmount += SumLateFeeAmount;
                    //插入U8数据
                    new VelneRo(strTWSystemDBString).UFVoucher_Head_FeesCust_NCInsUpdateOne(HeadID, Where_OrganCode, Where_CommID_int, Where_UserCode,
                        FeesStartDate, FeesEndDate, CustID, RoomID, CommisionCostID, ChargeMode, IsCollectiveAgreement, SumPaidAmount);
                }
            }
            dtPost.Dispose();
            #endregion
            #region 预收款费用
            dtPost = new VelneRo(strTWSystemDBString).UFVoucher_Head_FeesCust_PrecFilter
                    (Where_CommID_int, Where_StartDate, Where_EndDate, Where_Kind);
            foreach (DataRow drow in dtPost.Rows)
            {
                // The fee dates are cleared, so these lines carry no fee period.
                AccountWay = AppGlobal.StrToInt(drow["AccountWay"].ToString());
                CustID = AppGlobal.StrToLong(drow["CustID"].ToString());
                RoomID = AppGlobal.StrToLong(drow["RoomID"].ToString());
                FeesStartDate = "";
                FeesEndDate = "";
                // AccountWay decides which amount the row's SumPrecAmount feeds, taken as an
                // absolute value. The other amount is set to 0 so nothing carries over from the
                // previous row. Example: PreRefund with SumPrecAmount -150 gives PrecGeneral 0 and
                // PrecRefund 150.
                if (AccountWay == TypeRule.TWAccountWay.PreCosts)
                {
                    PrecGeneral = Math.Abs(AppGlobal.StrToDec(drow["SumPrecAmount"].ToString()));
                }
                else
                {
                    PrecGeneral = 0;
                }
                if (AccountWay == TypeRule.TWAccountWay.PreRefund)
                {
                    PrecRefund = Math.Abs(AppGlobal.StrToDec(drow["SumPrecAmount"].ToString()));
                }
                else
                {
                    PrecRefund = 0;
                }
                // These lines are not tied to a cost: CostID is 0.
                CostID = 0;
                ChargeMode = drow["ChargeMode"].ToString();
                //预收
                IsCollectiveAgreement = 4;
                // The code 4 line is written for every row, even when PrecGeneral is 0.
                SumPaidAmount = PrecGeneral;
                new VelneRo(strTWSystemDBString).UFVoucher_Head_FeesCust_NCInsUpdateOne(HeadID, Where_OrganCode, Where_CommID_int, Where_UserCode,
                        FeesStartDate, FeesEndDate, CustID, RoomID, CostID, ChargeMode, IsCollectiveAgreement, SumPaidAmount);
                // The code 10 line is written only when PrecRefund is non-zero. For the example
                // above, the row yields a 0 line with code 4 and a 150 line with code 10.
                if (PrecRefund != 0)
                {
                    //退差额
                    IsCollectiveAgreement = 10;
                    SumPaidAmount = PrecRefund;
                    new VelneRo(strTWSystemDBString).UFVoucher_Head_FeesCust_NCInsUpdateOne(HeadID, Where_OrganCode, Where_CommID_int, Where_UserCode,
                        FeesStartDate, FeesEndDate, CustID, RoomID, CostID, ChargeMode, IsCollectiveAgreement, SumPaidAmount);
                }


            }
            dtPost.Dispose();
            #region 预收款收取
            // The advance receipt and advance refund filters each run twice, with 0 and then 1 as
            // the last argument. Both passes write lines the same way.
            for (int i = 0; i <= 1; i++)
            {
                dtPost = new VelneRo(strTWSystemDBString).UFVoucher_Head_FeesCust_PrecPaidFilter
                    (Where_CommID_int, Where_StartDate, Where_EndDate, Where_Kind, i);
                foreach (DataRow drow in dtPost.Rows)
                {
                    IsProperty = AppGlobal.StrToInt(drow["IsProperty"].ToString());
                    if (IsProperty == 0)
                    {
                        // For IsProperty 0 the line code depends on community kind: 4 for House, 0
                        // otherwise. Late fees are set to 0 and not taken from the row.
                        if (Where_CommKind == TypeRule.TWCommKind.House)
                        {
                            IsCollectiveAgreement = 4;
                        }
                        else
                        {
                            IsCollectiveAgreement = 0;
                        }
                        ChargeMode = drow["ChargeMode"].ToString();
                        CustID = AppGlobal.StrToLong(drow["CustID"].ToString());
                        RoomID = AppGlobal.StrToLong(drow["RoomID"].ToString());
                        FeesStartDate = AppGlobal.StrDateToDate(drow["FeesStartDate"].ToString());
                        FeesEndDate = AppGlobal.StrDateToDate(drow["FeesEndDate"].ToString());
                        CostID = AppGlobal.StrToLong(drow["CostID"].ToString());
                        //赋值
                        SumPaidAmount = AppGlobal.StrToDec(drow["SumPaidAmount"].ToString());
                        SumLateFeeAmount = 0;

                        new VelneRo(strTWSystemDBString).UFVoucher_Head_FeesCust_NCInsUpdateOne(HeadID, Where_OrganCode, Where_CommID_int, Where_UserCode,
                            FeesStartDate, FeesEndDate, CustID, RoomID, CostID, ChargeMode, IsCollectiveAgreement, SumPaidAmount);
                        //佣金
                        CommisionCostID = AppGlobal.StrToLong(drow["CommisionCostID"].ToString());
                        if (CommisionCostID != 0)
                        {
                            SumPaidAmount = AppGlobal.StrToDec(drow["SumCommissPaidAmount"].ToString());
                            SumLateFeeAmount = 0;

                            new VelneRo(strTWSystemDBString).UFVoucher_Head_FeesCust_NCInsUpdateOne(HeadID, Where_OrganCode, Where_CommID_int, Where_UserCode,
                            FeesStartDate, FeesEndDate, CustID, RoomID, CommisionCostID, ChargeMode, IsCollectiveAgreement, SumPaidAmount);
                        }
                    }
                    else
                    {
                        //赋值
                        SumPaidAmount = AppGlobal.StrToDec(drow["SumPaidAmount"].ToString());
                        SumLateFeeAmount = 0;

                        // Rows with a non-zero IsProperty add their paid amount, and any
                        // commission amount, to ExPaidAmount instead of producing lines.
                        ExPaidAmount += SumPaidAmount;

                        CommisionCostID = AppGlobal.StrToLong(drow["CommisionCostID"].ToString());
                        if (CommisionCostID != 0)
                        {
                            SumPaidAmount = AppGlobal.StrToDec(drow["SumCommissPaidAmount"].ToString());
                            SumLateFeeAmount = 0;

                            ExPaidAmount += SumPaidAmount;
                        }
                    }
                }
                dtPost.Dispose();
                #region 退预收款
                dtPost = new VelneRo(strTWSystemDBString).UFVoucher_Head_FeesCust_PrecRefundFilter
                    (Where_CommID_int, Where_StartDate, Where_EndDate, Where_Kind, i);
                foreach (DataRow drow in dtPost.Rows)
                {
                    IsProperty = AppGlobal.StrToInt(drow["IsProperty"].ToString());
                    if (IsProperty == 0)
                    {
                        // Refund lines use code 10 for House and 9 otherwise.
                        if (Where_CommKind == TypeRule.TWCommKind.House)
                        {
                            IsCollectiveAgreement = 10;
                        }
                        else
                        {
                            IsCollectiveAgreement = 9;
                        }
                        ChargeMode = drow["ChargeMode"].ToString();
                        CustID = AppGlobal.StrToLong(drow["CustID"].ToString());
                        RoomID = AppGlobal.StrToLong(drow["RoomID"].ToString());
                        FeesStartDate = AppGlobal.StrDateToDate(drow["FeesStartDate"].ToString());
                        FeesEndDate = AppGlobal.StrDateToDate(drow["FeesEndDate"].ToString());
                        CostID = AppGlobal.StrToLong(drow["CostID"].ToString());
                        // Amounts are made positive with Math.Abs, so a refund stored as -80 is
                        // written as 80. The commission line below is treated the same way.
                        SumPaidAmount = Math.Abs(AppGlobal.StrToDec(drow["SumPaidAmount"].ToString()));
                        SumLateFeeAmount = 0;
                        new VelneRo(strTWSystemDBString).UFVoucher_Head_FeesCust_NCInsUpdateOne(HeadID, Where_OrganCode, Where_CommID_int, Where_UserCode,
                            FeesStartDate, FeesEndDate, CustID, RoomID, CostID, ChargeMode, IsCollectiveAgreement, SumPaidAmount);
                        //佣金
                        CommisionCostID = AppGlobal.StrToLong(drow["CommisionCostID"].ToString());
                        if (CommisionCostID != 0)
                        {
                            SumPaidAmount = Math.Abs(AppGlobal.StrToDec(drow["SumCommissPaidAmount"].ToString()));
                            SumLateFeeAmount = 0;
                            new VelneRo(strTWSystemDBString).UFVoucher_Head_FeesCust_NCInsUpdateOne(HeadID, Where_OrganCode, Where_CommID_int, Where_UserCode,
                            FeesStartDate, FeesEndDate, CustID, RoomID, CommisionCostID, ChargeMode, IsCollectiveAgreement, SumPaidAmount);
                        }
                    }
                    else
                    {
                        SumPaidAmount = AppGlobal.StrToDec(drow["SumPaidAmount"].ToString());
                        SumLateFeeAmount = 0;

                        // Here the amounts are added to ExPrecRefundAmount as stored, without
                        // Math.Abs.
                        ExPrecRefundAmount += SumPaidAmount;
                        CommisionCostID = AppGlobal.StrToLong(drow["CommisionCostID"].ToString());
                        if (CommisionCostID != 0)
                        {
                            SumPaidAmount = AppGlobal.StrToDec(drow["SumCommissPaidAmount"].ToString());
                            SumLateFeeAmount = 0;

                            ExPrecRefundAmount += SumPaidAmount;
                        }
                    }
                }
                dtPost.Dispose();
                #endregion
            }
            #endregion
            #endregion
            #region 商户客户退费
            dtPost = new VelneRo(strTWSystemDBString).UFVoucher_Head_FeesCust_RefundFilter
                (Where_CommID_int, Where_StartDate, Where_EndDate, Where_Kind);
            foreach (DataRow drow in dtPost.Rows)
            {
                IsProperty = AppGlobal.StrToInt(drow["IsProperty"].ToString());
                if (IsProperty == 0)
                {
                    // Refunds use code 9 whatever the community kind.
                    IsCollectiveAgreement = 9;
                    ChargeMode = drow["ChargeMode"].ToString();
                    CustID = AppGlobal.StrToLong(drow["CustID"].ToString());
                    RoomID = AppGlobal.StrToLong(drow["RoomID"].ToString());
                    FeesStartDate = AppGlobal.StrDateToDate(drow["FeesStartDate"].ToString());
                    FeesEndDate = AppGlobal.StrDateToDate(drow["FeesEndDate"].ToString());
                    CostID = AppGlobal.StrToLong(drow["CostID"].ToString());
                    //赋值
                    RefundAmount = AppGlobal.StrToDec(drow["SumRefundAmount"].ToString());
                    RefundLateFeeAmount = AppGlobal.StrToDec(drow["SumRefundLateFeeAmount"].ToString());
                    // Running refund and refund late fee totals grow by each row's amounts,
                    // commission amounts included.
                    SumRefundAmount += RefundAmount;
                    SumRefundLateFeeAmount += RefundLateFeeAmount;
                    // The refund amount is sent in the SumPaidAmount slot without Math.Abs, so its
                    // sign is passed through as stored.
                    SumPaidAmount = RefundAmount;
                    //插入U8数据
                    new VelneRo(strTWSystemDBString).UFVoucher_Head_FeesCust_NCInsUpdateOne(HeadID, Where_OrganCode, Where_CommID_int, Where_UserCode,
                        FeesStartDate, FeesEndDate, CustID, RoomID, CostID, ChargeMode, IsCollectiveAgreement, SumPaidAmount);
                    //佣金
                    CommisionCostID = AppGlobal.StrToLong(drow["CommisionCostID"].ToString());
                    if (CommisionCostID != 0)
                    {
                        RefundAmount = AppGlobal.StrToDec(drow["SumCommissRefundAmount"].ToString());
                        RefundLateFeeAmount = AppGlobal.StrToDec(drow["SumCommissRefundLateFeeAmount"].ToString());
                        SumRefundAmount += RefundAmount;
                        SumRefundLateFeeAmount += RefundLateFeeAmount;
                        SumPaidAmount = RefundAmount;
                        //插入U8数据
                        new VelneRo(strTWSystemDBString).UFVoucher_Head_FeesCust_NCInsUpdateOne(HeadID, Where_OrganCode, Where_CommID_int, Where_UserCode,
                        FeesStartDate, FeesEndDate, CustID, RoomID, CommisionCostID, ChargeMode, IsCollectiveAgreement, SumPaidAmount);
                    }
                }
                else
                {
                    // Rows with a non-zero IsProperty write no line; their refund and late fee
                    // amounts, commission included, go to the Ex totals.
                    RefundAmount = AppGlobal.StrToDec(drow["SumRefundAmount"].ToString());
                    RefundLateFeeAmount = AppGlobal.StrToDec(drow["SumRefundLateFeeAmount"].ToString());
                    ExRefundAmount += RefundAmount;
                    ExRefundLateFeeAmount += RefundLateFeeAmount;

                    CommisionCostID = AppGlobal.StrToLong(drow["CommisionCostID"].ToString());
                    if (CommisionCostID != 0)
                    {
                        RefundAmount = AppGlobal.StrToDec(drow["SumCommissRefundAmount"].ToString());
                        RefundLateFeeAmount = AppGlobal.StrToDec(drow["SumCommissRefundLateFeeAmount"].ToString());
                        ExRefundAmount += RefundAmount;
                        ExRefundLateFeeAmount += RefundLateFeeAmount;
                    }
                }
            }
            dtPost.Dispose();
            #endregion
            #region 套餐转账
            // This query takes only HeadID, not community or dates, so it must run after the head
            // is created. Each row becomes a code 7 line with no cost and no fee period.
            dtPost = new VelneRo(strTWSystemDBString).UFVoucher_Head_FeesCust_NCModeFilter
                (HeadID);
            foreach (DataRow drow in dtPost.Rows)
            {
                IsCollectiveAgreement = 7;
                ChargeMode = drow["ChargeMode"].ToString();
                CustID = AppGlobal.StrToLong(drow["CustID"].ToString());
                RoomID = AppGlobal.StrToLong(drow["RoomID"].ToString());
                FeesStartDate = "";
                FeesEndDate = "";
                CostID = 0;
                SumPaidAmount = AppGlobal.StrToDec(drow["SumPaidAmount"].ToString());
                SumLateFeeAmount = 0;
                //插入U8数据
                new VelneRo(strTWSystemDBString).UFVoucher_Head_FeesCust_NCInsUpdateOne(HeadID, Where_OrganCode, Where_CommID_int, Where_UserCode,
                    FeesStartDate, FeesEndDate, CustID, RoomID, CostID, ChargeMode, IsCollectiveAgreement, SumPaidAmount);
            }
            dtPost.Dispose();

            #endregion
            #endregion
            // UpLease and then UpAll finish the head, in that order. When HeadID is 0 both are
            // skipped and the method returns "0", which DailyCustSecList then uses as VID 0.
            if (HeadID != 0)
            {
                new VelneRo(strTWSystemDBString).UFVoucher_Head_FeesCust_UpLease(HeadID);
                new VelneRo(strTWSystemDBString).UFVoucher_Head_FeesCust_UpAll(HeadID, Where_VouVersionSec_int);
            }
            return HeadID.ToString();
        }
    }
}
