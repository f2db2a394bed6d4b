/*
 * Shows one lease contract read-only for review and records the current user's audit decision on
 * it. On the first request, Page_Load copies the query parameters into hidden fields and fills the
 * dropdowns. It then calls LoadContID for the contract fields and InitRecord for the customer,
 * loads the attachment grid, and loads the audit history. The approve, reject and cancel handlers
 * write an audit status and then move fees: approval turns pending fee detail rows into real fees,
 * while rejection and cancellation copy unpaid fees back into the pending table and delete them.
 * The hidden fields ContID, CustID, IsCharge, IsAuditCancal and IsAuditing carry the page's state
 * across postbacks, and every handler reads the contract key from ContID.
 */
namespace M_Main.RentalNew
{
    using Aspose.Cells;
    using BusinessRule;
    using DBComTables.Charges;
    using DBComTables.TELTEVIA;
    using DBComTables.House;
    using ELBELIA.DBUtility;
    using Libraries;
    using Newtonsoft.Json;
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using TypeRule;
    using Wuqi.Webdiyer;

    /// <summary>
    /// Page class whose controls are bound by field name to the matching server controls in the
    /// markup. The handlers are wired up in InitializeComponent rather than through markup
    /// attributes.
    /// </summary>
    public class NewLeaseRoomThdContractAuditManage : BasePage
    {
        protected HtmlInputText ApprovalEndDate;
        protected HtmlInputText ApprovalStartDate;
        /// <summary>
        /// Receives the EasyUI grid JSON of every audit record for this contract in the login
        /// community; LoadAuditData fills it.
        /// </summary>
        protected HtmlInputHidden AuditData;
        /// <summary>
        /// Shows the current user's own decision and its time when that decision is 1 or 2;
        /// LoadAuditing sets it.
        /// </summary>
        protected Label AuditContent;
        /// <summary>
        /// Audit reason text: LoadAuditing fills it from the user's own audit row, and btnOk, btnNo
        /// and btnCancel send it with the status they record.
        /// </summary>
        protected HtmlTextArea AuditReasons;

        protected DropDownList SignStatus;
        protected HtmlInputButton btnCancel;
        protected HtmlInputButton btnChargeNo;
        protected HtmlInputButton btnChargeOk;
        protected HtmlInputButton btnNo;
        protected HtmlInputButton btnOk;
        protected HtmlInputButton btnReturn;
        protected HtmlInputText CustName;
        protected HtmlInputText CustTypeName;
        protected HtmlInputText DealBrand;
        protected HtmlInputText DealLevel;
        protected HtmlInputText DealPromise;
        protected DataGrid DGrid;
        /// <summary>
        /// Deduct type code, taken from the DeductType query parameter by SelChecked; values "0" to
        /// "3" pick which of the four radio buttons below is checked.
        /// </summary>
        protected HtmlInputHidden DeductType;
        protected HtmlInputRadioButton DeductType0;
        protected HtmlInputRadioButton DeductType1;
        protected HtmlInputRadioButton DeductType2;
        protected HtmlInputRadioButton DeductType3;
        protected HtmlInputText EnterDate;
        protected HtmlInputText EnterMan;
        protected HtmlInputText FavBeginDate;
        protected HtmlInputText FavEndDate;
        protected HtmlInputText FaxTel;
        protected HtmlInputText FixedTel;
        protected HtmlInputText GarbageFeePrice;
        protected HtmlInputText GarbageFeeUnit;
        /// <summary>
        /// JSON for the deduct settings with DeductType = 1. The next two fields hold types 2 and
        /// 3; all three are filled at the end of LoadContID.
        /// </summary>
        protected HtmlInputHidden hiDGridDeduct;
        protected HtmlInputHidden hiDGridDeduct2;
        protected HtmlInputHidden hiDGridDeduct3;
        /// <summary>
        /// Operation type from the OPType query parameter, defaulting to "Insert". Any other value,
        /// compared case-insensitively, lets LoadContID lock the form once the contract is
        /// approved.
        /// </summary>
        protected HtmlInputHidden hiOPType;
        /// <summary>
        /// "1" when the page was opened to cancel an audit; Page_Load then shows only btnCancel
        /// instead of btnOk and btnNo.
        /// </summary>
        protected HtmlInputHidden IsAuditCancal;
        /// <summary>
        /// Contract audit state copied from the loaded row. LoadContID leaves it as either "1" or
        /// "0", and "1" disables the edit controls.
        /// </summary>
        protected HtmlInputHidden IsAuditing;
        /// <summary>
        /// Picks the data source in LoadContID: "0" reads the contract table, and any other value,
        /// including an empty one when the parameter is absent, queries the charge audit view.
        /// </summary>
        protected HtmlInputHidden IsCharge;
        protected HtmlSelect IsFinance;
        protected DropDownList ContTypeCode;
        protected HtmlInputText Leaser;
        protected Label IsEffect;
        protected HtmlInputText LeaseBeginDate;
        protected HtmlInputText LeaseContName;
        protected HtmlInputText LeaseEndDate;
        protected HtmlInputText LeasePrice;
        protected HtmlInputText LeaserCode;
        protected HtmlInputText LeaserCode2;
        protected HtmlSelect LeaserPaperName2;
        protected HtmlSelect LeaserPaperName;
        protected HtmlInputText PriceUnit;
        protected HtmlInputText Renter;
        protected HtmlInputText RentLinkMan;
        protected HtmlInputText RentLinkTel;
        protected HtmlInputText RentPaperCode;
        protected HtmlSelect RentPaperName;
        protected HtmlInputHidden RoomID;
        protected HtmlInputText SignAddress;
        protected HtmlInputText SignDate;
        protected HtmlInputText SignSchedule; 
        protected HtmlInputText StayTime;
        protected HtmlInputHidden PrintParms;
        /// <summary>
        /// Customer key written by LoadContID from the contract row and read by InitRecord, so
        /// InitRecord only finds the right customer after LoadContID has run.
        /// </summary>
        protected HtmlInputHidden CustID;
        protected HtmlInputText LeaseRegAddr;
        protected HtmlForm LeaseRoomThdContractAuditManage;
        protected HtmlInputText Leaser2;
        protected HtmlInputText LeaseRegAddr2;
        protected HtmlInputText PassSign;
        protected HtmlInputText PaperName;
        protected HtmlInputText PaperCode;
        protected HtmlInputText MobilePhone;
        protected HtmlInputText AddRess;
        protected HtmlInputText PostCode;
        protected HtmlInputText ContSource;
        protected HtmlInputText ContSign;
        protected HtmlInputText RenterRegAddr;
        protected HtmlInputText RentDoorPlace;
        protected HtmlInputText RentDwellPlace;
        protected HtmlInputText YearHold;
        protected HtmlSelect PreferentialPolicy;
        protected HtmlInputText PrefPolicyPaperName;
        protected HtmlInputText PostponeDate;
        protected HtmlInputText PostponeReason;
        protected HtmlInputText ContBuildArea;
        protected HtmlInputText ContNumUnit;
        protected HtmlInputText ContTotalAmount;
        protected HtmlInputText ContDepositAmount;
        protected HtmlSelect PayType;
        protected HtmlInputCheckBox IsContinueTime;
        protected HtmlInputText ContRoomObject;
        protected HtmlInputText ContRoomUnit;
        protected HtmlInputText DelinDelay;
        protected HtmlInputText DelinRates;
        protected HtmlTextArea OtherPromise;
        protected HtmlTextArea PaymentDetails;
        protected HtmlTextArea ContMemo;
        protected DropDownList ContSort;
        protected DropDownList ContModel;
        protected HtmlSelect PayPeriod;
        /// <summary>
        /// Contract key from the ContID query parameter. Every load method and every button handler
        /// parses it with AppGlobal.StrToLong to build its filters.
        /// </summary>
        protected HtmlInputHidden ContID;
        protected HtmlInputHidden ContBail;

        private void ANPCut_PageChanged(object src, PageChangedEventArgs e)
        {
        }

        /// <summary>
        /// Records status 2 through HSPR_LeaseContract_UpdateIsCAudit with an empty reason. It
        /// refreshes only the audit history JSON, then registers a script that shows a success
        /// message and closes the hosting dialog. Unlike btnNo it touches no fees and does not
        /// reload the contract fields.
        /// </summary>
        private void btnChargeNo_ServerClick(object sender, EventArgs e)
        {
            long curID = AppGlobal.StrToLong(ContID.Value);
            new VelneRo(LoginSQLConnStr).HSPR_LeaseContract_UpdateIsCAudit(curID, 2, LoginUserCode, "", LoginRoles);
            this.LoadAuditData();
            string script = "<script language=\"javascript\" >HDialog.Info(\"操作成功！\");HDialog.Close(1);</script>";
            base.ClientScript.RegisterStartupScript(base.ClientScript.GetType(), "onCheck", script);
        }

        /// <summary>
        /// Counterpart of btnChargeNo that records status 1 through the same update call. It then
        /// refreshes the audit history and closes the dialog with the same message.
        /// </summary>
        private void btnChargeOk_ServerClick(object sender, EventArgs e)
        {
            long curID = AppGlobal.StrToLong(ContID.Value);
            long CustID = AppGlobal.StrToLong(this.CustID.Value);
            new VelneRo(LoginSQLConnStr).HSPR_LeaseContract_UpdateIsCAudit(curID, 1, LoginUserCode, "", LoginRoles);
            this.LoadAuditData();
            string script = "<script language=\"javascript\" >HDialog.Info(\"操作成功！\");HDialog.Close(1);</script>";
            base.ClientScript.RegisterStartupScript(base.ClientScript.GetType(), "onCheck", script);
        }

        /// <summary>
        /// Rejects the contract: the user's audit is recorded as status 2 with the typed reasons.
        /// If the contract is then still unapproved, each untouched fee of the contract is copied
        /// back into the pending audit fee table and deleted from the fee table. Afterwards the
        /// form, customer, audit history and the user's own audit are reloaded before the dialog
        /// closes.
        /// </summary>
        private void btnNo_ServerClick(object sender, EventArgs e)
        {
            long curID = AppGlobal.StrToLong(ContID.Value);
            string strAuditReasons = AuditReasons.Value.ToString();
            new VelneRo(LoginSQLConnStr).HSPR_LeaseContract_UpdateIsMAudit(curID, 2, LoginUserCode, strAuditReasons, LoginRoles);
            // The filter is built after the status update, so it sees the contract as that update
            // left it. Fees are reset only when IsAuditing is null, 0 or 3 and the contract is not
            // deleted.
            string strWhere = " and ContID = " + curID.ToString() + " and (isnull(IsAuditing,0) = 0 or IsAuditing = 3) and isnull(IsDelete,0) = 0 ";
            TbHSPRLeaseContract tbHSPRLeaseContractInfo = new TbHSPRLeaseContract();
            tbHSPRLeaseContractInfo.SQLEx = strWhere;
            DataTable dtTbHSPRLeaseContract = new VelneRo(LoginSQLConnStr).HSPR_LeaseContract_Base_Filter(ref tbHSPRLeaseContractInfo);

            if (dtTbHSPRLeaseContract.Rows.Count > 0) //合同
            {

                TbHSPRFees tbHSPRFeesInfo = new TbHSPRFees();
                // Selects only fees of this community and contract that carry none of the charge,
                // freeze, property, prec or bank flags and whose DueAmount still equals
                // DebtsAmount. For example, a fee due 500 with 500 owing is reset, while one with
                // 300 still owing is skipped.
                string tbHSPRFeesInfo_strWhere = " and CommID = " + AppGlobal.StrToInt(LoginCommID).ToString() + " and LeaseContID = " + curID.ToString()
                    + " and isnull(IsCharge,0) = 0 and isnull(IsFreeze,0) = 0 and isnull(IsProperty,0) = 0 and isnull(IsPrec,0) = 0 and DueAmount = DebtsAmount and isnull(IsBank,0) = 0 ";
                tbHSPRFeesInfo.SQLEx = tbHSPRFeesInfo_strWhere;
                DataTable dtTbHSPRFees = new VelneRo(LoginSQLConnStr).HSPR_Fees_Base_Filter(ref tbHSPRFeesInfo);
                if (dtTbHSPRFees.Rows.Count > 0)
                {

                    for (int i = 0; i < dtTbHSPRFees.Rows.Count; i++)
                    {
                        //第一步.将费用状态设置=1
                        //第二步.审核日志 状态不通过，重新设置费用。删除费用数据
                        DataRow row = dtTbHSPRFees.Rows[i];
                        long IID = AppGlobal.StrToLong(row["FeesID"].ToString());
                        long CostID = AppGlobal.StrToLong(row["CostID"].ToString());
                        long CustID = AppGlobal.StrToLong(row["CustID"].ToString());
                        long RoomID = AppGlobal.StrToLong(row["RoomID"].ToString());
                        string FeesDueDate = row["FeesDueDate"].ToString();
                        string FeesStateDate = row["FeesStateDate"].ToString();
                        string FeesEndDate = row["FeesEndDate"].ToString();
                        decimal DueAmount = AppGlobal.StrToDec(row["DueAmount"].ToString());
                        string AccountsDueDate = row["AccountsDueDate"].ToString();
                        string FeesMemo = row["FeesMemo"].ToString();
                        string StanMemo = row["StanMemo"].ToString();
                        long ContSetID = AppGlobal.StrToLong(row["ContSetID"].ToString());
                        // The copy is written before the fee is deleted, so its dates, amount,
                        // memo and ContSetID survive in the pending table, marked with audit flag
                        // 0. btnOk can later turn it back into a fee.
                        new VelneRo(LoginSQLConnStr).HSPR_AuditingLeaseConFees_Insert(AppGlobal.StrToInt(LoginCommID), curID, CostID, CustID, RoomID, AppGlobal.StrToDate(FeesDueDate), AppGlobal.StrToDate(FeesStateDate), AppGlobal.StrToDate(FeesEndDate), DueAmount, AppGlobal.StrToDate(AccountsDueDate), FeesMemo, LoginUserCode, 0, LoginUserCode, System.DateTime.Now, StanMemo, ContSetID);
                        // Deletes the original fee with the reason text shown and flag 1, stamped
                        // with the current time after a round trip through a string.
                        new VelneRo(LoginSQLConnStr).HSPR_Fees_DeleteReasons(IID, AppGlobal.StrToDate(System.DateTime.Now.ToString()), LoginUserCode, "撤销合同审核", 1);
                    }

                }
            }
            // Reload order matters: LoadContID refreshes CustID before InitRecord reads it.
            // LoadAuditing runs last so it can hide the approve and reject buttons based on the
            // user's new audit row.
            dtTbHSPRLeaseContract.Dispose();
            LoadContID();
            InitRecord();
            LoadAuditData();
            LoadAuditing();
            string script = "<script language=\"javascript\" >HDialog.Info(\"合同审核不通过，重新设置费用！\");HDialog.Close(1);</script>";
            base.ClientScript.RegisterStartupScript(base.ClientScript.GetType(), "onCheck", script);
        }

        private void btnReturn_ServerClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Cancels the audit with status -1 and the typed reasons. It then runs the same fee reset
        /// as btnNo under the same contract filter and reloads the contract and customer fields. It
        /// does not refresh the audit history or the user's audit before closing the dialog.
        /// </summary>
        private void btnCancel_ServerClick(object sender, EventArgs e)
        {
            long curID = AppGlobal.StrToLong(ContID.Value);
            string strAuditReasons = AuditReasons.Value.ToString();
            // -1 is the status this handler passes for cancellation, distinct from 2 for rejection
            // and 1 for approval.
            new VelneRo(LoginSQLConnStr).HSPR_LeaseContract_UpdateIsMAudit(curID, -1, LoginUserCode, strAuditReasons, LoginRoles);
            string strWhere = " and ContID = " + curID.ToString() + " and (isnull(IsAuditing,0) = 0 or IsAuditing = 3) and isnull(IsDelete,0) = 0 ";
            TbHSPRLeaseContract tbHSPRLeaseContractInfo = new TbHSPRLeaseContract();
            tbHSPRLeaseContractInfo.SQLEx = strWhere;
            DataTable dtTbHSPRLeaseContract = new VelneRo(LoginSQLConnStr).HSPR_LeaseContract_Base_Filter(ref tbHSPRLeaseContractInfo);
            if (dtTbHSPRLeaseContract.Rows.Count > 0) //合同
            {
                TbHSPRFees tbHSPRFeesInfo = new TbHSPRFees();
                string tbHSPRFeesInfo_strWhere = " and CommID = " + AppGlobal.StrToInt(LoginCommID).ToString() + " and LeaseContID = " + curID.ToString()
                    + " and isnull(IsCharge,0) = 0 and isnull(IsFreeze,0) = 0 and isnull(IsProperty,0) = 0 and isnull(IsPrec,0) = 0 and DueAmount = DebtsAmount and isnull(IsBank,0) = 0 ";
                tbHSPRFeesInfo.SQLEx = tbHSPRFeesInfo_strWhere;
                DataTable dtTbHSPRFees = new VelneRo(LoginSQLConnStr).HSPR_Fees_Base_Filter(ref tbHSPRFeesInfo);
                if (dtTbHSPRFees.Rows.Count > 0)
                {
                    for (int i = 0; i < dtTbHSPRFees.Rows.Count; i++)
                    {
                        //第一步.将费用状态设置=1
                        //第二步.审核日志 状态不通过，重新设置费用。删除费用数据
                        DataRow row = dtTbHSPRFees.Rows[i];
                        long IID = AppGlobal.StrToLong(row["FeesID"].ToString());
                        long CostID = AppGlobal.StrToLong(row["CostID"].ToString());
                        long CustID = AppGlobal.StrToLong(row["CustID"].ToString());
                        long RoomID = AppGlobal.StrToLong(row["RoomID"].ToString());
                        string FeesDueDate = row["FeesDueDate"].ToString();
                        string FeesStateDate = row["FeesStateDate"].ToString();
                        string FeesEndDate = row["FeesEndDate"].ToString();
                        decimal DueAmount = AppGlobal.StrToDec(row["DueAmount"].ToString());
                        string AccountsDueDate = row["AccountsDueDate"].ToString();
                        string FeesMemo = row["FeesMemo"].ToString();
                        string StanMemo = row["StanMemo"].ToString();
                        long ContSetID = AppGlobal.StrToLong(row["ContSetID"].ToString());
                        new VelneRo(LoginSQLConnStr).HSPR_AuditingLeaseConFees_Insert(AppGlobal.StrToInt(LoginCommID), curID, CostID, CustID, RoomID, AppGlobal.StrToDate(FeesDueDate), AppGlobal.StrToDate(FeesStateDate), AppGlobal.StrToDate(FeesEndDate), DueAmount, AppGlobal.StrToDate(AccountsDueDate), FeesMemo, LoginUserCode, 0, LoginUserCode, System.DateTime.Now, StanMemo, ContSetID);
                        new VelneRo(LoginSQLConnStr).HSPR_Fees_DeleteReasons(IID, AppGlobal.StrToDate(System.DateTime.Now.ToString()), LoginUserCode, "撤销合同审核", 1);
                    }

                }
            }
            dtTbHSPRLeaseContract.Dispose();
            LoadContID();
            InitRecord();
            string url = "LeaseRoomThdContractAuditBrowse.aspx?IsAuditCancal=" + this.IsAuditCancal.Value;
            string script = "<script language=\"javascript\" >HDialog.Info(\"合同取消审核，重新设置费用！\");HDialog.Close(1);</script>";
            base.ClientScript.RegisterStartupScript(base.ClientScript.GetType(), "onCheck", script);
        }

        /// <summary>
        /// Approves the contract with status 1. If the contract now reads as approved, pending fee
        /// detail rows are turned into real fees, and any renewal and termination rows are applied
        /// to the contract's relet and stop dates. The page is then reloaded.
        /// </summary>
        private void btnOk_ServerClick(object sender, EventArgs e)
        {
            long curID = AppGlobal.StrToLong(ContID.Value);
            string strAuditReasons = AuditReasons.Value.ToString();
            new VelneRo(LoginSQLConnStr).HSPR_LeaseContract_UpdateIsMAudit(curID, 1, LoginUserCode, strAuditReasons, LoginRoles);
            //保存同意数据到费用表
            string strWhere = " and ContID = " + curID.ToString() + " and IsAuditing = 1 and isnull(IsDelete,0) = 0 ";
            TbHSPRLeaseContract tbHSPRLeaseContractInfo = new TbHSPRLeaseContract();
            tbHSPRLeaseContractInfo.SQLEx = strWhere;
            DataTable dtTbHSPRLeaseContract = new VelneRo(LoginSQLConnStr).HSPR_LeaseContract_Base_Filter(ref tbHSPRLeaseContractInfo);

            if (dtTbHSPRLeaseContract.Rows.Count > 0) //合同
            {
                int CommID = AppGlobal.StrToInt(LoginCommID);
                // Pending fee rows for this community and contract that are not marked deleted;
                // these are the rows btnNo and btnCancel produced, or rows created elsewhere.
                string tbHSPRLeaseAuditingConFeesDetailInfo_strWhere = " and CommID = " + CommID.ToString() + " and ContID = " + curID.ToString() + " and IsDelete = 0 ";
                DataTable dttbHSPRLeaseAuditingConFeesDetail = new VelneRo(LoginSQLConnStr).HSPR_LeaseAuditingConFeesDetail_Filter(tbHSPRLeaseAuditingConFeesDetailInfo_strWhere);

                if (dttbHSPRLeaseAuditingConFeesDetail.Rows.Count > 0)
                {
                    for (int i = 0; i < dttbHSPRLeaseAuditingConFeesDetail.Rows.Count; i++)
                    {
                        // IID identifies the pending detail row so it can be marked after its fee
                        // is inserted.
                        long IID = AppGlobal.StrToLong(dttbHSPRLeaseAuditingConFeesDetail.Rows[i]["IID"].ToString());
                        TbHSPRFees tbHSPRFeesInfo = new TbHSPRFees();
                        tbHSPRFeesInfo.CommID = AppGlobal.StrToInt(dttbHSPRLeaseAuditingConFeesDetail.Rows[i]["CommID"].ToString());
                        tbHSPRFeesInfo.CostID = AppGlobal.StrToLong(dttbHSPRLeaseAuditingConFeesDetail.Rows[i]["CostID"].ToString());
                        tbHSPRFeesInfo.CustID = AppGlobal.StrToLong(dttbHSPRLeaseAuditingConFeesDetail.Rows[i]["CustID"].ToString());
                        tbHSPRFeesInfo.RoomID = AppGlobal.StrToLong(dttbHSPRLeaseAuditingConFeesDetail.Rows[i]["RoomID"].ToString());
                        tbHSPRFeesInfo.FeesDueDate = dttbHSPRLeaseAuditingConFeesDetail.Rows[i]["FeesDueDate"].ToString();
                        tbHSPRFeesInfo.FeesStateDate = dttbHSPRLeaseAuditingConFeesDetail.Rows[i]["FeesStateDate"].ToString();
                        tbHSPRFeesInfo.FeesEndDate = dttbHSPRLeaseAuditingConFeesDetail.Rows[i]["FeesEndDate"].ToString();
                        tbHSPRFeesInfo.DueAmount = AppGlobal.StrToDec(dttbHSPRLeaseAuditingConFeesDetail.Rows[i]["DueAmount"].ToString());

                        // Every fee created here is flagged as a sporadic account entry, whatever
                        // the pending row held.
                        tbHSPRFeesInfo.AccountFlag = TWAccountType.Sporadic;
                        tbHSPRFeesInfo.FeesMemo = AppGlobal.StrToStr(dttbHSPRLeaseAuditingConFeesDetail.Rows[i]["FeesMemo"].ToString());

                        tbHSPRFeesInfo.AccountsDueDate = dttbHSPRLeaseAuditingConFeesDetail.Rows[i]["AccountsDueDate"].ToString();
                        tbHSPRFeesInfo.StanMemo = dttbHSPRLeaseAuditingConFeesDetail.Rows[i]["StanMemo"].ToString();

                        // The lease link is taken from the detail row's ContID column, which
                        // matches curID because of the filter above.
                        tbHSPRFeesInfo.LeaseContID = AppGlobal.StrToLong(dttbHSPRLeaseAuditingConFeesDetail.Rows[i]["ContID"].ToString());
                        tbHSPRFeesInfo.UserCode = LoginUserCode;

                        tbHSPRFeesInfo.ContSetID = AppGlobal.StrToLong(dttbHSPRLeaseAuditingConFeesDetail.Rows[i]["ContSetID"].ToString());

                        // The detail row is marked only after this insert returns. If the insert
                        // throws, that row and all later rows keep their pending state.
                        new VelneRo(LoginSQLConnStr).HSPR_Fees_Base_Insert(ref tbHSPRFeesInfo);

                        //费用设置表改为“1”
                        new VelneRo(LoginSQLConnStr).HSPR_HSPR_AuditingLeaseConFeesDetail_Audit(IID, 1, LoginUserCode, System.DateTime.Now);
                    }

                }

                // Renewal rows of this contract. Each one calls HSPR_LeaseContract_UpdateReletDate
                // with its ReletDate, in the order the filter returns them.
                TbHSPRLeaseContractRenewal tbHSPRLeaseContractRenewalInfo = new TbHSPRLeaseContractRenewal();
                tbHSPRLeaseContractRenewalInfo.SQLEx = " and ContID =" + curID.ToString() + " ";
                DataTable dtHSPRLeaseContractRenewal = new VelneRo(LoginSQLConnStr).HSRP_LeaseContractRenewal_Filter(ref tbHSPRLeaseContractRenewalInfo);
                if (dtHSPRLeaseContractRenewal.Rows.Count > 0)
                {
                    for (int i = 0; i < dtHSPRLeaseContractRenewal.Rows.Count; i++)
                    {
                        // The date string is parsed to a DateTime and turned back into a string in
                        // the default format before it is passed on.
                        new VelneRo(LoginSQLConnStr).HSPR_LeaseContract_UpdateReletDate(curID, AppGlobal.StrToDate(dtHSPRLeaseContractRenewal.Rows[i]["ReletDate"].ToString()).ToString());
                        //更新房源的 续租日期
                    }
                }
                dtHSPRLeaseContractRenewal.Dispose();

                // Termination rows of this contract, handled like the renewals. The date comes
                // from the column named EndData.
                TbHSPRLeaseContractEnd tbHSPRLeaseContractEndInfo = new TbHSPRLeaseContractEnd();
                tbHSPRLeaseContractEndInfo.SQLEx = " and ContID =" + curID.ToString() + " ";
                DataTable dtHSPRLeaseContractEnd = new VelneRo(LoginSQLConnStr).HSPR_LeaseContractEnd_Filter(ref tbHSPRLeaseContractEndInfo);
                if (dtHSPRLeaseContractEnd.Rows.Count > 0)
                {
                    for (int i = 0; i < dtHSPRLeaseContractEnd.Rows.Count; i++)
                    {

                        new VelneRo(LoginSQLConnStr).HSPR_LeaseContract_UpdateStopDate(curID, AppGlobal.StrToDate(dtHSPRLeaseContractEnd.Rows[i]["EndData"].ToString()).ToString());
                        //更新房源的 停租日期
                    }
                }
                dtHSPRLeaseContractEnd.Dispose();

            }
            // Same reload sequence as in btnNo, so the locked form and the hidden buttons reflect
            // the approval.
            dtTbHSPRLeaseContract.Dispose();
            LoadContID();
            InitRecord();
            LoadAuditData();
            LoadAuditing();
            string script = "<script language=\"javascript\" >HDialog.Info(\"合同已审核通过！\");HDialog.Close(1);</script>";
            base.ClientScript.RegisterStartupScript(base.ClientScript.GetType(), "onCheck", script);
        }

        /// <summary>
        /// Serves attachment downloads. It relies on the table LoadAdjunctData put in ViewState and
        /// uses the clicked item's index as the row index, so the grid must show rows in the same
        /// order as that table. If ViewState holds no table, nothing happens.
        /// </summary>
        private void DGrid_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            DataTable dt = (DataTable)this.ViewState["TbHSPRLeaseContractAdjunct"];
            string strfilPath = "";
            if (dt != null)
            {
                // The command name is lowercased first, so "Download" and "download" both match;
                // any other command is ignored.
                switch (e.CommandName.ToLower())
                {
                    case "download":

                        // The path joins three columns with no separator added, for example
                        // "files/" + "A01" + ".pdf" gives "files/A01.pdf".
                        strfilPath = dt.Rows[e.Item.ItemIndex]["FilPath"].ToString() + dt.Rows[e.Item.ItemIndex]["AdjunctCode"].ToString() + dt.Rows[e.Item.ItemIndex]["FileExName"].ToString();
                        Response.Redirect("AdjunctDownLoad.aspx?AdjunctFile=" + strfilPath);
                        break;
                    default:
                        break;
                }
            }
        }

        private void DGridDeduct_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
        }

        /// <summary>
        /// Fills the customer fields from the customer row whose CustID matches the hidden field.
        /// If no row matches, including when CustID is blank before LoadContID has run, the fields
        /// keep their current values.
        /// </summary>
        private void InitRecord()
        {
            string strWhere = " and CustID = " + AppGlobal.StrToLong(this.CustID.Value).ToString() + " ";
            TbHSPRCustomer tbHSPRCustomerInfo = new TbHSPRCustomer();
            tbHSPRCustomerInfo.SQLEx = strWhere;
            DataTable dt = new VelneRo(LoginSQLConnStr).HSPR_Customer_Base_Filter(ref tbHSPRCustomerInfo);
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                CustName.Value = row["CustName"].ToString();
                PassSign.Value = row["PassSign"].ToString();
                PaperName.Value = row["PaperName"].ToString();
                PaperCode.Value = row["PaperCode"].ToString();
                CustTypeName.Value = row["CustTypeName"].ToString();
                FixedTel.Value = row["FixedTel"].ToString();
                MobilePhone.Value = row["MobilePhone"].ToString();
                FaxTel.Value = row["FaxTel"].ToString();
                AddRess.Value = row["AddRess"].ToString();
                PostCode.Value = row["PostCode"].ToString();
            }
            dt.Dispose();
        }

        /// <summary>
        /// Binds the contract's attachments to DGrid and keeps the same DataTable in ViewState.
        /// DGrid_ItemCommand reads it back on the postback that follows a click.
        /// </summary>
        private void LoadAdjunctData(string strContID)
        {
            TbHSPRLeaseContractAdjunct tbHSPRLeaseContractAdjunctInfo = new TbHSPRLeaseContractAdjunct();
            tbHSPRLeaseContractAdjunctInfo.SQLEx = " and ContID = " + AppGlobal.StrToLong(strContID).ToString() + " ";
            DataTable dt = new VelneRo(LoginSQLConnStr).HSPR_LeaseContractAdjunct_Base_Filter(ref tbHSPRLeaseContractAdjunctInfo);
            this.DGrid.DataSource = dt;
            this.DGrid.DataBind();
            // Without this ViewState copy, the download handler would find no table on postback
            // and ignore the click.
            ViewState["TbHSPRLeaseContractAdjunct"] = dt;
        }

        /// <summary>
        /// Loads the current user's own audit record for this contract, taking the first row when
        /// several match. Decision 1 hides the approve and reject buttons. Decisions 1 and 2 show
        /// the decision name and time, and the stored reasons are copied into the reason box
        /// whatever the decision.
        /// </summary>
        private void LoadAuditing()
        {
            long strContID = AppGlobal.StrToLong(ContID.Value.ToString());
            int strCommID = AppGlobal.StrToInt(LoginCommID);
            string strWhere = " and CommID = " + strCommID.ToString() + " ";
            strWhere += " and SourceID = " + strContID.ToString() + " ";
            // Single quotes in the user code are doubled so the value stays inside the SQL string
            // literal; a null user code becomes an empty string.
            strWhere += " and AuditUserCode = '" + (LoginUserCode ?? "").Replace("'", "''") + "' ";
            DataTable dtAudit = new VelneRo(LoginSQLConnStr).HSPR_AuditCorpCostItemLeaseContAuditing_Filter(strWhere);
            if (dtAudit.Rows.Count > 0)
            {
                DataRow row = dtAudit.Rows[0];
                int iAuditType = AppGlobal.StrToInt(row["IsAudit"].ToString());
                if (iAuditType == 1 || iAuditType == 2)
                {
                    if (iAuditType == 1)
                    {
                        btnOk.Visible = false;
                        btnNo.Visible = false;
                    }
                    // "hh" is the 12-hour clock, so an audit at 14:05:09 is shown as 02:05:09 with
                    // no AM/PM marker.
                    AuditContent.Text = "审核：" + row["IsAuditName"].ToString() + " 时间：" + AppGlobal.StrToDate(row["AuditDate"].ToString()).ToString("yyyy-MM-dd hh:mm:ss");
                }
                AuditReasons.Value = row["AuditReasons"].ToString();
            }
            dtAudit.Dispose();
        }

        /// <summary>
        /// Serializes every audit record of this contract in the login community, from all users,
        /// to EasyUI grid JSON. The row count is passed as the total, so the client grid receives
        /// the whole set as one page.
        /// </summary>
        private void LoadAuditData()
        {
            long strContID = AppGlobal.StrToLong(ContID.Value.ToString());
            int strCommID = AppGlobal.StrToInt(LoginCommID);
            string strWhere = " and CommID = " + strCommID.ToString() + " ";
            strWhere += " and SourceID = " + strContID.ToString() + " ";
            DataTable dtAudit = new VelneRo(LoginSQLConnStr).HSPR_AuditCorpCostItemLeaseContAuditing_Filter(strWhere);

            AuditData.Value = JSONHelper.DataTableToEasyUiJson(dtAudit.Rows.Count, dtAudit);
        }

        /// <summary>
        /// Fills every contract field from one row, then locks the form when the contract is
        /// approved. It finally checks the deduct radio button and loads the three deduct setting
        /// lists. When no row is found, the fields and hidden values keep what they held, and the
        /// lock check uses the existing IsAuditing value.
        /// </summary>
        private void LoadContID()
        {
            long id = AppGlobal.StrToLong(ContID.Value.ToString());
            DataTable dt;

            // Only the exact value "0" reads the contract table through a ContID filter object.
            // Any other IsCharge value runs a direct query on the charge audit view over
            // PubConstant.PrivateConnectionString, not the login connection.
            if (IsCharge.Value == "0")//合同
            {
                TbHSPRLeaseContract tbHSPRLeaseContractInfo = new TbHSPRLeaseContract();
                tbHSPRLeaseContractInfo.ContID = id;
                dt = new VelneRo(LoginSQLConnStr).HSPR_LeaseContract_Base_Filter(ref tbHSPRLeaseContractInfo);
            }
            else
            {
                string strSQL = " SELECT * FROM view_HSPR_LeaseContractCharge_Audit_Filter WHERE  ContID =  " + id.ToString();
                dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSQL).Tables[0];
            }
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                this.CustID.Value = row["CustID"].ToString();
                this.RoomID.Value = row["RoomID"].ToString();
                this.ContSign.Value = row["ContSign"].ToString();
                this.SignDate.Value = AppGlobal.StrDateToDate(row["SignDate"].ToString());
                this.Leaser.Value = row["Leaser"].ToString();
                this.LeaseRegAddr.Value = row["LeaseRegAddr"].ToString();
                this.Renter.Value = row["Renter"].ToString();
                this.RenterRegAddr.Value = row["RenterRegAddr"].ToString();
                // Select boxes are matched by display text and set only when that text is present
                // in the list. This is why Page_Load must fill the lists before calling this
                // method, and an unknown text leaves the previous selection in place.
                if (this.RentPaperName.Items.FindByText(row["RentPaperName"].ToString()) != null)
                {
                    this.RentPaperName.Value = this.RentPaperName.Items.FindByText(row["RentPaperName"].ToString()).Value;
                }
                this.RentPaperCode.Value = row["RentPaperCode"].ToString();
                this.RentLinkMan.Value = row["RentLinkMan"].ToString();
                this.RentLinkTel.Value = row["RentLinkTel"].ToString();
                this.RentDoorPlace.Value = row["RentDoorPlace"].ToString();
                this.RentDwellPlace.Value = row["RentDwellPlace"].ToString();
                this.DealPromise.Value = row["DealPromise"].ToString();
                this.DealBrand.Value = row["DealBrand"].ToString();
                this.DealLevel.Value = row["DealLevel"].ToString();
                this.YearHold.Value = row["YearHold"].ToString();
                this.LeaseBeginDate.Value = AppGlobal.StrDateToDate(row["LeaseBeginDate"].ToString());
                this.LeaseEndDate.Value = AppGlobal.StrDateToDate(row["LeaseEndDate"].ToString());
                this.FavBeginDate.Value = AppGlobal.StrDateToDate(row["FavBeginDate"].ToString());
                this.FavEndDate.Value = AppGlobal.StrDateToDate(row["FavEndDate"].ToString());
                this.PostponeDate.Value = AppGlobal.StrDateToDate(row["PostponeDate"].ToString());
                this.PostponeReason.Value = row["PostponeReason"].ToString();
                this.StayTime.Value = AppGlobal.StrDateToDate(row["StayTime"].ToString());
                this.ContBail.Value = row["ContBail"].ToString();
                this.ContBuildArea.Value = row["ContBuildArea"].ToString();
                this.LeasePrice.Value = row["LeasePrice"].ToString();
                //合同金额
                this.ContTotalAmount.Value = AppGlobal.StrToDec(row["ContTotalAmount"].ToString()).ToString();
                this.ContDepositAmount.Value = AppGlobal.StrToDec(row["ContDepositAmount"].ToString()).ToString();
                this.OtherPromise.Value = row["OtherPromise"].ToString();
                this.ContMemo.Value = row["ContMemo"].ToString();
                this.IsEffect.Text = row["IsEffect"].ToString();
                this.PayPeriod.Value = row["PayPeriod"].ToString();
                this.PayType.Value = row["PayType"].ToString();
                this.DelinDelay.Value = row["DelinDelay"].ToString();
                this.DelinRates.Value = row["DelinRates"].ToString();
                this.IsAuditing.Value = row["IsAuditing"].ToString();
                this.LeaseContName.Value = row["LeaseContName"].ToString();
                this.SignAddress.Value = row["SignAddress"].ToString();
                if (this.LeaserPaperName.Items.FindByText(row["LeaserPaperName"].ToString()) != null)
                {
                    this.LeaserPaperName.Value = this.LeaserPaperName.Items.FindByText(row["LeaserPaperName"].ToString()).Value;
                }
                this.LeaserCode.Value = row["LeaserCode"].ToString();
                this.Leaser2.Value = row["Leaser2"].ToString();
                this.LeaseRegAddr2.Value = row["LeaseRegAddr2"].ToString();
                if (this.LeaserPaperName2.Items.FindByText(row["LeaserPaperName2"].ToString()) != null)
                {
                    this.LeaserPaperName2.Value = this.LeaserPaperName2.Items.FindByText(row["LeaserPaperName2"].ToString()).Value;
                }
                this.LeaserCode2.Value = row["LeaserCode2"].ToString();
                if (this.PreferentialPolicy.Items.FindByText(row["PreferentialPolicy"].ToString()) != null)
                {
                    this.PreferentialPolicy.Value = this.PreferentialPolicy.Items.FindByText(row["PreferentialPolicy"].ToString()).Value;
                }
                this.PrefPolicyPaperName.Value = row["PrefPolicyPaperName"].ToString();
                // Any audit state other than "1" is stored as "0", so a contract in state 3 is
                // treated here like an unaudited one.
                if (IsAuditing.Value != "1")
                {
                    this.IsAuditing.Value = "0";
                }
                // Overwrites the renter value set a few lines earlier with the customer name from
                // the same row.
                this.Renter.Value = row["CustName"].ToString();
                // Only the exact string "1" checks the box; null, "0" or "True" all leave it
                // unchecked.
                if (row["IsContinueTime"].ToString() == "1")
                {
                    this.IsContinueTime.Checked = true;
                }
                else
                {
                    this.IsContinueTime.Checked = false;
                }
                // ContSort is matched by value, not text. An empty stored value then forces the
                // selection to "1", which assumes the list contains an item with value "1".
                if (ContSort.Items.FindByValue(row["ContSort"].ToString()) != null)
                {
                    this.ContSort.SelectedValue = ContSort.Items.FindByValue(row["ContSort"].ToString()).Value;
                }
                if (row["ContSort"].ToString() == "")
                {
                    this.ContSort.SelectedValue = "1";
                }
                if (ContModel.Items.FindByText(row["ContModel"].ToString()) != null)
                {
                    this.ContModel.SelectedValue = ContModel.Items.FindByText(row["ContModel"].ToString()).Value;
                }
                // ContTypeCode is selected only when the stored code exists in the list, because
                // setting SelectedValue to a missing value would throw.
                string tempStr = row["ContTypeCode"].ToString();
                if (ContTypeCode.Items.FindByValue(tempStr) != null)
                {
                    this.ContTypeCode.SelectedValue = tempStr; 
                }
                this.ContSource.Value = row["ContSource"].ToString();
                this.ApprovalStartDate.Value = AppGlobal.StrDateToDate(row["ApprovalStartDate"].ToString());
                this.ApprovalEndDate.Value = AppGlobal.StrDateToDate(row["ApprovalEndDate"].ToString());
                if (SignStatus.Items.FindByText(row["SignStatus"].ToString()) != null)
                {
                    this.SignStatus.SelectedValue = SignStatus.Items.FindByText(row["SignStatus"].ToString()).Value;
                }
                this.SignSchedule.Value = row["SignSchedule"].ToString();
                this.EnterDate.Value = AppGlobal.StrDateToDate(row["EnterDate"].ToString());
                this.EnterMan.Value = row["EnterMan"].ToString();
                this.ContRoomObject.Value = row["ContRoomObject"].ToString();
                this.ContRoomUnit.Value = row["ContRoomUnit"].ToString();
                this.PriceUnit.Value = row["PriceUnit"].ToString();
                this.GarbageFeePrice.Value = row["GarbageFeePrice"].ToString();
                this.GarbageFeeUnit.Value = row["GarbageFeeUnit"].ToString();
                this.ContNumUnit.Value = row["ContNumUnit"].ToString();
                if (this.IsFinance.Items.FindByValue(row["IsFinance"].ToString()) != null)
                {
                    this.IsFinance.Value = this.IsFinance.Items.FindByValue(row["IsFinance"].ToString()).Value;
                }
                this.PaymentDetails.Value = row["PaymentDetails"].ToString();
            }
            // Locking happens only when OPType is not "insert" and the contract is approved. A
            // page opened without OPType defaults to "Insert" and stays editable even for an
            // approved contract.
            if (hiOPType.Value.ToLower() != "insert")
            {
                if (IsAuditing.Value == "1")
                {
                    this.ContSign.Disabled = true;
                    this.SignDate.Disabled = true;
                    this.Leaser.Disabled = true;
                    this.LeaseRegAddr.Disabled = true;
                    this.Renter.Disabled = true;
                    this.RenterRegAddr.Disabled  = true;
                    this.RentPaperName.Disabled = true;
                    this.RentPaperCode.Disabled = true;
                    this.RentLinkMan.Disabled = true;
                    this.RentLinkTel.Disabled = true;
                    this.RentDoorPlace.Disabled = true;
                    this.RentDwellPlace.Disabled = true;
                    this.DealPromise.Disabled = true;
                    this.DealBrand.Disabled = true;
                    this.DealLevel.Disabled = true;
                    this.YearHold.Disabled = true;
                    this.LeaseBeginDate.Disabled = true;
                    this.LeaseEndDate.Disabled = true;
                    this.FavBeginDate.Disabled = true;
                    this.FavEndDate.Disabled = true;
                    this.PostponeDate.Disabled = true;
                    this.PostponeReason.Disabled = true;
                    this.StayTime.Disabled = true;
                    this.ContBail.Disabled = true;
                    this.ContBuildArea.Disabled = true;
                    this.LeasePrice.Disabled = true;
                    this.ContTotalAmount.Disabled = true;
                    this.ContDepositAmount.Disabled = true;
                    this.OtherPromise.Disabled = true;
                    this.ContMemo.Disabled = true;
                    this.PayPeriod.Disabled = true;
                    this.PayType.Disabled = true;
                    this.DelinDelay.Disabled = true;
                    this.DelinRates.Disabled = true;
                    LeaseContName.Disabled = true;
                    SignAddress.Disabled = true;

                    this.LeaserPaperName.Disabled = true;
                    this.LeaserCode.Disabled = true;
                    this.Leaser2.Disabled = true;
                    this.LeaseRegAddr2.Disabled = true;
                    this.LeaserPaperName2.Disabled = true;
                    this.LeaserCode2.Disabled = true;
                    this.PreferentialPolicy.Disabled = true;
                    this.PrefPolicyPaperName.Disabled = true;
                    this.IsContinueTime.Disabled = true;
                    this.ContSort.Enabled = false;
                    this.ContModel.Enabled = false;
                    this.ContTypeCode.Enabled = false;
                    this.ContSource.Disabled = true;
                    this.SignStatus.Enabled = false;
                    this.SignSchedule.Disabled = true;
                    this.ApprovalStartDate.Disabled = true;
                    this.ApprovalEndDate.Disabled = true;

                    this.EnterDate.Disabled = true;
                    this.EnterMan.Disabled = true;
                    this.ContRoomObject.Disabled = true;
                    this.ContRoomUnit.Disabled = true;
                    this.PriceUnit.Disabled = true;
                    this.GarbageFeePrice.Disabled = true;
                    this.GarbageFeeUnit.Disabled = true;
                    this.ContNumUnit.Disabled = true;
                    this.IsFinance.Disabled = true;
                    this.PaymentDetails.Disabled = true;

                }
            }

            // Runs on every call, so the radio buttons are re-checked from the query parameter
            // after each reload triggered by a button.
            SelChecked();

            dt.Dispose();

            #region  //合同扣缴数据
            // Deduct settings of types 1, 2 and 3 go to hiDGridDeduct, hiDGridDeduct2 and
            // hiDGridDeduct3; each query excludes deleted rows.
            TbHSPRLeaseDeductSetting tbHSPRLeaseDeductSettingInfo = new TbHSPRLeaseDeductSetting();
            tbHSPRLeaseDeductSettingInfo.SQLEx = "  and ContID = " + AppGlobal.StrToLong(ContID.Value).ToString() + " and  DeductType = 1 and  IsDelete = 0 ";
            DataTable dtTbHSPRLeaseDeductSetting = new VelneRo(LoginSQLConnStr).HSPR_LeaseDeductSetting_Base_Filter(ref tbHSPRLeaseDeductSettingInfo);
            // The Replace removes the midnight time part from date values, so any value ending in
            // " 0:00:00" reaches the client with only its date.
            this.hiDGridDeduct.Value = JSONHelper.DataTableToEasyUiJson(dtTbHSPRLeaseDeductSetting).Replace(" 0:00:00", "");

            TbHSPRLeaseDeductSetting tbHSPRLeaseDeductSettingInfo2 = new TbHSPRLeaseDeductSetting();
            tbHSPRLeaseDeductSettingInfo2.SQLEx = "  and ContID = " + AppGlobal.StrToLong(ContID.Value).ToString() + " and  DeductType = 2 and  IsDelete = 0 ";
            DataTable dtTbHSPRLeaseDeductSetting2 = new VelneRo(LoginSQLConnStr).HSPR_LeaseDeductSetting_Base_Filter(ref tbHSPRLeaseDeductSettingInfo2);

            TbHSPRLeaseDeductSetting tbHSPRLeaseDeductSettingInfo3 = new TbHSPRLeaseDeductSetting();
            tbHSPRLeaseDeductSettingInfo3.SQLEx = "  and ContID = " + AppGlobal.StrToLong(ContID.Value).ToString() + " and  DeductType = 3 and  IsDelete = 0 ";
            DataTable dtTbHSPRLeaseDeductSetting3 = new VelneRo(LoginSQLConnStr).HSPR_LeaseDeductSetting_Base_Filter(ref tbHSPRLeaseDeductSettingInfo3);

            this.hiDGridDeduct.Value = JSONHelper.DataTableToEasyUiJson(dtTbHSPRLeaseDeductSetting).Replace(" 0:00:00", "");
            this.hiDGridDeduct2.Value = JSONHelper.DataTableToEasyUiJson(dtTbHSPRLeaseDeductSetting2).Replace(" 0:00:00", "");
            this.hiDGridDeduct3.Value = JSONHelper.DataTableToEasyUiJson(dtTbHSPRLeaseDeductSetting3).Replace(" 0:00:00", "");
            #endregion
        }

        private void LoadDataFee()
        {
        }

        private void LoadDataFeeAudit()
        {
        }

        private void Fee_PageChanged(object src, PageChangedEventArgs e)
        {
        }

        private void AuditFee_PageChanged(object src, PageChangedEventArgs e)
        {
        }

        private void LoadDataContChange()
        {
            int strCommID = AppGlobal.StrToInt(LoginCommID);
            long curID = AppGlobal.StrToLong(ContID.Value);
            if (curID == 0)
            {
                return;
            }
            string strWhere = " and CommID = " + strCommID.ToString() + " and ContID = " + curID.ToString() + " ";
            strWhere += " and IsDelete = 0 ";
        }

        private void ContChange_PageChanged(object src, PageChangedEventArgs e)
        {
        }

        private void LoadDataContEnd()
        {
        }

        private void ContEnd_PageChanged(object src, PageChangedEventArgs e)
        {
        }

        private void LoadDataContRenewal()
        {
            int strCommID = AppGlobal.StrToInt(LoginCommID);
            long curID = AppGlobal.StrToLong(ContID.Value);
            if (curID == 0)
            {
                return;
            }
        }

        private void ContRenewal_PageChanged(object src, PageChangedEventArgs e)
        {
        }

        private void LoadSetting()
        {
            int strCommID = AppGlobal.StrToInt(LoginCommID);
            long curID = AppGlobal.StrToLong(ContID.Value);
            if (curID == 0)
            {
                return;
            }
        }

        /// <summary>
        /// InitializeComponent runs before base.OnInit, so every handler, including Page_Load on
        /// the Load event, is attached before Load and the postback click events are raised.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            this.InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Attaches the grid command handler, the five button click handlers and Page_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.DGrid.ItemCommand += new DataGridCommandEventHandler(this.DGrid_ItemCommand);
            this.btnOk.ServerClick += new EventHandler(this.btnOk_ServerClick);
            this.btnNo.ServerClick += new EventHandler(this.btnNo_ServerClick);
            this.btnCancel.ServerClick += new EventHandler(this.btnCancel_ServerClick);
            base.Load += new EventHandler(this.Page_Load);
            this.btnChargeOk.ServerClick += new EventHandler(this.btnChargeOk_ServerClick);
            this.btnChargeNo.ServerClick += new EventHandler(this.btnChargeNo_ServerClick);
        }

        private void LoadRoomData()
        {

        }

        /// <summary>
        /// All loading happens on the first request only. On postbacks the controls keep their
        /// values through view state and posted data, and the button handlers reload only what they
        /// change.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            if (!base.Page.IsPostBack)
            {
                // "Insert" is the default so that, without an OPType parameter, LoadContID never
                // locks the form.
                this.hiOPType.Value = "Insert";
                if (Request["OPType"] != null)
                {
                    this.hiOPType.Value = Request["OPType"].ToString();
                }
                if (Request["ContID"] != null)
                {
                    this.ContID.Value = Request["ContID"].ToString();
                }

                if (Request["IsAuditCancal"] != null)
                {
                    this.IsAuditCancal.Value = Request["IsAuditCancal"].ToString();
                }
                if (Request["IsCharge"] != null)
                {
                    this.IsCharge.Value = Request["IsCharge"].ToString();
                }

                // The lists are filled before LoadContID because that method selects items by text
                // or value; on empty lists, none of those selections would take effect.
                AppGlobal.FillPayPeriod(ref PayPeriod, false);
                AppGlobal.FillPayType(ref PayType, false);
                AppGlobal.FillDictionary(ref LeaserPaperName, true, "PaperName", false, LoginSQLConnStr);
                AppGlobal.FillDictionary(ref LeaserPaperName2, true, "PaperName", false, LoginSQLConnStr);
                AppGlobal.FillDictionary(ref RentPaperName, true, "PaperName", false, LoginSQLConnStr);
                AppGlobal.FillDictionary(ref PreferentialPolicy, true, "PreferentialPolicy", false, LoginSQLConnStr);
                AppGlobal.FillSignStatus(ref SignStatus, false);
                // The sign status dropdown is always read-only here, even when LoadContID does not
                // lock the rest of the form.
                this.SignStatus.Enabled = false;
                this.LoadContID();
                this.InitRecord();

                // The value "1" switches the page to cancel mode with only btnCancel visible; any
                // other value, including an empty one, shows approve and reject.
                if (IsAuditCancal.Value == "1")
                {
                    btnOk.Visible = false;
                    btnNo.Visible = false;
                    btnCancel.Visible = true;
                }
                else
                {
                    btnOk.Visible = true;
                    btnNo.Visible = true;
                    btnCancel.Visible = false;
                }
                this.LoadAdjunctData(ContID.Value.ToString());
                // LoadAuditing runs after the button visibility is set so that a user who has
                // already approved sees the approve and reject buttons hidden again.
                LoadAuditData();
                LoadAuditing();


            }
        }

        /// <summary>
        /// Copies the DeductType query parameter, when present, into the hidden field on every
        /// call, including postbacks that keep the query string. It then checks exactly one radio
        /// button for values "0" to "3"; any other value leaves all four buttons as they were.
        /// </summary>
        private void SelChecked()
        {
            if (Request["DeductType"] != null)
            {
                this.DeductType.Value = Request["DeductType"].ToString();
            }
            if (this.DeductType.Value == "0")
            {
                DeductType3.Checked = false;
                DeductType1.Checked = false;
                DeductType2.Checked = false;
                DeductType0.Checked = true;

            }
            if (this.DeductType.Value == "1")
            {
                DeductType3.Checked = false;
                DeductType2.Checked = false;
                DeductType0.Checked = false;
                DeductType1.Checked = true;
            }
            if (this.DeductType.Value == "2")
            {
                DeductType3.Checked = false;
                DeductType1.Checked = false;
                DeductType0.Checked = false;
                DeductType2.Checked = true;
            }
            if (this.DeductType.Value == "3")
            {
                DeductType0.Checked = false;
                DeductType1.Checked = false;
                DeductType2.Checked = false;
                DeductType3.Checked = true;
            }
        }

        private void LoadDeductSetting()
        {
            int strCommID = AppGlobal.StrToInt(LoginCommID);
            long curID = AppGlobal.StrToLong(ContID.Value);
            if (curID == 0)
            {
                return;
            }
        }
    }
}
