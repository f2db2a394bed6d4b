/*
 * Builds a customer-level receipt voucher for one community and time range, shows its entry lines
 * in a paged grid, and passes it on for download, Excel export or sending. Page_Load fills the
 * filter selects on the first request and restores earlier choices from hidden fields.
 * btnCreFees_ServerClick writes one voucher head and then detail entries read from a chain of
 * business-rule queries (paid, advance, prepayment, offset, refund and payment mode), and finishes
 * the head with UpAll. The head id lands in the hidden VID field, which LoadData, the pager, the
 * download, Excel and send handlers and LoadSend all read, so a voucher must be generated before
 * any of them has one to act on.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;
using BusinRule = BusinessRule;

namespace M_Main.UFVoucherNew
{
    /// <summary>
    /// 收款明细输出
    /// </summary>
    public class VoucherFeesDailyCustBrowse : Libraries.BasePage
    {
        /// <summary>
        /// Title and menu controls; their caption, function type and selected menu entry are set
        /// only on the first request in Page_Load.
        /// </summary>
        protected M_Main.UserControl.OperatTitle mOperatTitle;
        protected M_Main.UserControl.OperatMenu mOperatMenu;
        protected System.Web.UI.WebControls.Label lab_state;
        protected System.Web.UI.WebControls.Label lab_jg;

        /// <summary>
        /// Grid of voucher entry lines and its pager; LoadData binds one page at a time using the
        /// pager's CurrentPageIndex and PageSize.
        /// </summary>
        protected System.Web.UI.WebControls.DataGrid DGrid;
        protected Wuqi.Webdiyer.AspNetPager ANPCut;

        /// <summary>
        /// Id of the voucher head built by btnCreFees_ServerClick, kept in the form so later
        /// postbacks (paging, download, Excel, send) act on the same head.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden VID;
        /// <summary>
        /// Mirrors the pager's current page, written in ANPCut_PageChanged each time the page
        /// changes.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden PageIndex;

        /// <summary>
        /// Community picker; CommID holds the numeric id that btnCreFees_ServerClick requires to be
        /// non-zero, and the name fields hold its display text.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputText CommName;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnSelComm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CommID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiCommName;

        /// <summary>
        /// Start of the time range as separate year, month, day, hour and minute selects,
        /// defaulting to 00:00 of the current day.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlSelect nYear1;
        protected System.Web.UI.HtmlControls.HtmlSelect nMonth1;
        protected System.Web.UI.HtmlControls.HtmlSelect nDay1;
        protected System.Web.UI.HtmlControls.HtmlSelect nHour1;
        protected System.Web.UI.HtmlControls.HtmlSelect nMinute1;
        /// <summary>
        /// End of the time range in the same parts, defaulting to 23:59 of the current day.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlSelect nYear2;
        protected System.Web.UI.HtmlControls.HtmlSelect nMonth2;
        protected System.Web.UI.HtmlControls.HtmlSelect nDay2;
        protected System.Web.UI.HtmlControls.HtmlSelect nHour2;
        protected System.Web.UI.HtmlControls.HtmlSelect nMinute2;
        /// <summary>
        /// Voucher header inputs (account set, voucher type, fiscal year, period, voucher number
        /// and entering person) passed unchanged into the head insert.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlSelect Company;
        protected System.Web.UI.HtmlControls.HtmlSelect Voucher_Type;
        protected System.Web.UI.HtmlControls.HtmlSelect Fiscal_Year;
        protected System.Web.UI.HtmlControls.HtmlSelect Accounting_Period;
        protected System.Web.UI.HtmlControls.HtmlInputText Voucher_ID;
        protected System.Web.UI.HtmlControls.HtmlInputText Enter;

        /// <summary>
        /// Action buttons; download, Excel and send are enabled only once LoadData has run or a
        /// non-zero head id was produced.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputButton btnCreFees;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnSearch;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnDown;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnExcel;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnSend;

        protected System.Web.UI.HtmlControls.HtmlGenericControl div_load;

        /// <summary>
        /// Voucher version selector; its upper-cased value picks the download target in
        /// btnDown_ServerClick and decides whether btnSend_ServerClick builds XML.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList VouVersionSec;

        /// <summary>
        /// Hidden copies of earlier filter choices; when one is non-empty on the first request,
        /// Page_Load puts it back into the matching select.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiStartDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiEndDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiVoucher_Type;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiCompany;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiFiscal_Year;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiAccounting_Period;
        /// <summary>
        /// Send status fields filled by LoadSend from the first send record of the current voucher.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden IsSend;
        protected System.Web.UI.WebControls.Label lbSendDate;
        protected System.Web.UI.WebControls.Label lbResultCode;
        protected System.Web.UI.WebControls.Label lbResultdescription;

        /// <summary>
        /// Holds the version chosen at generation time so Page_Load can reselect it if that value
        /// is still among the listed items.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiVouVersionSec;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // All defaults are set only on the first request; on postbacks the controls keep what
            // the user posted through view state.
            if (!IsPostBack)
            {
                mOperatTitle.FunType = GlobalNS.EFunctionType.财务接口;
                mOperatTitle.FunName = "财务接口";
                mOperatTitle.OperName = "收款明细输出";
                // Marks menu entry "3" as the selected one in the shared voucher-fees menu.
                mOperatMenu.SelChecked = "3";
                mOperatMenu.Menu = AppGlobal.MenuVoucherFeesPayment;

                string sqlFilter = "";
                // A login tied to a community (id above 0) sees only records of that community;
                // otherwise only records with CommID 0 and the login's organisation code.
                int nCommID = AppGlobal.StrToInt(LoginCommID);
                if (nCommID > 0)
                {
                    // isnull maps a null CommID to 0, so such rows never match a positive
                    // community id.
                    sqlFilter += " and isnull(CommID,0) = " + nCommID.ToString();
                }
                else
                {
                    sqlFilter += " and CommID = 0 and isnull(OrganCode,'') = '" + LoginOrganCorp + "' ";
                }
                // Both the voucher-type and account-set selects are filled with the same filter,
                // so they list entries for the same scope.
                AppGlobal.FillUFDsign(ref Voucher_Type, false, sqlFilter, LoginSQLConnStr);
                AppGlobal.FillUFAccount(ref Company, false, sqlFilter, LoginSQLConnStr);

                // One DateTime read feeds every default, so all selects agree on the same day.
                DateTime theDate = DateTime.Now;
                AppGlobal.FillYear(ref nYear1, false, theDate.Year);
                AppGlobal.FillMonth(ref nMonth1, false, theDate.Month);
                AppGlobal.FillDay(ref nDay1, false, theDate.Day);
                // Start hour and minute default to 0 and end hour and minute to 23 and 59, so the
                // default range covers the whole current day.
                AppGlobal.FillHour(ref nHour1, false, 0);
                AppGlobal.FillMinute(ref nMinute1, false, 0);
                AppGlobal.FillYear(ref nYear2, false, theDate.Year);
                AppGlobal.FillMonth(ref nMonth2, false, theDate.Month);
                AppGlobal.FillDay(ref nDay2, false, theDate.Day);
                AppGlobal.FillHour(ref nHour2, false, 23);
                AppGlobal.FillMinute(ref nMinute2, false, 59);

                // Fiscal year and accounting period are filled with the same year and month
                // helpers and default to the current year and month.
                AppGlobal.FillYear(ref Fiscal_Year, false, theDate.Year);
                AppGlobal.FillMonth(ref Accounting_Period, false, theDate.Month);

                // Only fills the community when none is posted; a community-bound login gets its
                // own community and loses the picker, so it cannot choose another.
                if (CommID.Value == "")
                {
                    if (nCommID != 0)
                    {
                        CommID.Value = nCommID.ToString();
                        CommName.Value = AppGlobal.GetCommName(nCommID, LoginSQLConnStr);
                        hiCommName.Value = CommName.Value;
                        btnSelComm.Visible = false;
                    }
                }

                // The version list is rebuilt here, then the hidden value is applied only when
                // FindByValue finds it, since setting SelectedValue to a value not in the list
                // throws.
                AppGlobal.FillVouVersionSec(ref VouVersionSec, false, true);
                string sVouVersionSec = hiVouVersionSec.Value;
                if (VouVersionSec.Items.FindByValue(sVouVersionSec) != null)
                {
                    VouVersionSec.SelectedValue = sVouVersionSec;
                }

                // Any conversion or assignment failure inside this block is swallowed, leaving the
                // later restores in the block skipped and those selects at their defaults.
                try
                {
                    if (hiStartDate.Value != "")
                    {
                        // A stored start date is split back into the five selects; for example a
                        // stored time of 08:30 sets hour "8" and minute "30".
                        DateTime theDate2 = AppGlobal.StrToDate(hiStartDate.Value);
                        nYear1.Value = theDate2.Year.ToString();
                        nMonth1.Value = theDate2.Month.ToString();
                        nDay1.Value = theDate2.Day.ToString();
                        nHour1.Value = theDate2.Hour.ToString();
                        nMinute1.Value = theDate2.Minute.ToString();
                    }
                    if (hiEndDate.Value != "")
                    {
                        DateTime theDate2 = AppGlobal.StrToDate(hiEndDate.Value);
                        nYear2.Value = theDate2.Year.ToString();
                        nMonth2.Value = theDate2.Month.ToString();
                        nDay2.Value = theDate2.Day.ToString();
                        nHour2.Value = theDate2.Hour.ToString();
                        nMinute2.Value = theDate2.Minute.ToString();
                    }

                    // Each stored header choice replaces its default only when non-empty, so an
                    // empty hidden field keeps the value chosen above.
                    if (hiVoucher_Type.Value != "")
                    {
                        Voucher_Type.Value = hiVoucher_Type.Value;
                    }
                    if (hiCompany.Value != "")
                    {
                        Company.Value = hiCompany.Value;
                    }
                    if (hiFiscal_Year.Value != "")
                    {
                        Fiscal_Year.Value = hiFiscal_Year.Value;
                    }
                    if (hiAccounting_Period.Value != "")
                    {
                        Accounting_Period.Value = hiAccounting_Period.Value;
                    }
                }
                catch { }

                // Voucher number starts at "1"; btnCreFees_ServerClick converts this same text
                // into the numeric voucher type it passes to the head insert.
                Voucher_ID.Value = "1";
                // The entering person defaults to the worker sign stored for the logged-in user.
                Enter.Value = AppGlobal.GetUserWorkerSign(LoginUserCode, LoginSQLConnStr);
            }
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// Event wiring runs before base.OnInit so the Load and click handlers are attached before
        /// the page raises those events.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            // Runs after the handlers are attached, keeping the normal page initialisation order.
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ANPCut.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.ANPCut_PageChanged);
            this.btnCreFees.ServerClick += new System.EventHandler(this.btnCreFees_ServerClick);
            this.btnDown.ServerClick += new System.EventHandler(this.btnDown_ServerClick);
            this.btnExcel.ServerClick += new System.EventHandler(this.btnExcel_ServerClick);
            this.btnSend.ServerClick += new System.EventHandler(this.btnSend_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        #region 按钮事件
        /// <summary>
        /// Redirects to the download page registered for the selected version, passing the current
        /// head id; nothing happens when no URL is found for that version.
        /// </summary>
        private void btnDown_ServerClick(object sender, System.EventArgs e)
        {
            // The version is upper-cased before the lookup, so mixed-case item values resolve to
            // the same URL.
            string sVouVersionSec = VouVersionSec.SelectedValue.ToString().ToUpper();
            string sOutURL = AppGlobal.GetVouVersionSecCustCreURL(sVouVersionSec);
            if (sOutURL != "")
            {
                // Response.Redirect with a single argument ends the current response, so no code
                // after it in this request runs.
                Response.Redirect(sOutURL + "?VID=" + VID.Value.ToString());
            }
        }

        private void btnExcel_ServerClick(object sender, System.EventArgs e)
        {
            // Hands the current head id to the Excel page; VID is passed as posted, even when no
            // voucher has been generated yet.
            Response.Redirect("VoucherFeesDailyCustExcelCre.aspx?VID=" + VID.Value.ToString());
        }              

        private void btnSend_ServerClick(object sender, System.EventArgs e)
        {
            // Reads the head id and finds that head limited to the login's organisation and user,
            // the same scope LoadData uses.
            long nVID = AppGlobal.StrToLong(VID.Value.ToString());

            string sVoucherID = "";
            string sXml = "";
            string sUFCorpCode = "";
            int nOrganSelf = 0;
            // nOrganSelf becomes 1 for community-bound logins and is passed on to the XML builder.
            if (AppGlobal.StrToInt(LoginCommID) > 0)
            {
                nOrganSelf = 1;
            }

            string sqlFilter = " and VID = " + nVID.ToString() + " ";
            sqlFilter += " and isnull(OrganCode,'') = '" + LoginOrganCorp + "' ";
            sqlFilter += " and UserCode = '" + LoginUserCode + "' ";

            // Only the first matching head row is used; its VoucherID and UFCorpCode identify the
            // record written to the send table.
            DataTable dataHead = new BusinRule.VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(sqlFilter, "");
            if (dataHead.Rows.Count > 0)
            {
                DataRow rowHead = dataHead.Rows[0];
                sVoucherID = rowHead["VoucherID"].ToString();
                sUFCorpCode = rowHead["UFCorpCode"].ToString();
            }
            else
            {
                // No matching head: returns without touching the send status shown on the page.
                dataHead.Dispose();
                return;
            }
            dataHead.Dispose();

            string sVouVersionSec = VouVersionSec.SelectedValue.ToString().ToUpper();
            // Only the "NC" version builds XML and inserts a send record; for any other version
            // nothing is inserted, but LoadSend still refreshes the status.
            if (sVouVersionSec == "NC")
            {
                // The XML builder gets the same filter string as the head lookup, so it works on
                // the same scoped head.
                XmlDocument xmlSend = AppVoucher.GetUFVoucherNC_Xml(LoginSQLConnStr, sqlFilter, sVoucherID, nOrganSelf);
                if (xmlSend != null)
                {
                    // When the builder returns null, sXml stays empty and the send record is still
                    // inserted with empty XML.
                    sXml = xmlSend.OuterXml;
                }

                new BusinRule.VelneRo(LoginSQLConnStr).UFVoucher_Send_Insert(sVoucherID, sVouVersionSec, sUFCorpCode, sXml);
            }

            // Reloads the status so the page shows the outcome stored for this voucher.
            LoadSend();
        }
        #endregion

        #region 加载数据
        /// <summary>
        /// Binds one page of entry lines for the head in VID and enables the download, Excel and
        /// send buttons, whether or not any rows come back.
        /// </summary>
        private void LoadData()
        {
            btnDown.Disabled = false;
            btnExcel.Disabled = false;
            btnSend.Disabled = false;

            // A non-numeric or empty VID becomes whatever StrToLong yields, and the query simply
            // uses that number.
            long nVoucher_Heard_ID = AppGlobal.StrToLong(VID.Value.ToString());
            
            // The filter starts with a space and each clause with " and", so it can be appended to
            // a WHERE clause; for head 25 it reads " and VID = 25 and isnull(OrganCode,'') = '…'
            // and UserCode = '…' ".
            string sqlFilter = " ";
            sqlFilter += " and VID = " + nVoucher_Heard_ID.ToString() + " ";
            sqlFilter += " and isnull(OrganCode,'') = '" + LoginOrganCorp + "' ";
            sqlFilter += " and UserCode = '" + LoginUserCode + "' ";

            // nOrganSelf is 1 for a community-bound login, the same flag used when the detail
            // lines were written.
            int nOrganSelf = 0;
            if (AppGlobal.StrToInt(LoginCommID) > 0)
            {
                nOrganSelf = 1;
            }

            int nPageCount;
            int nRecordCount;
            // Paging happens in the query itself: only the current page is returned, with total
            // pages and records passed back through the out parameters.
            DataTable data = new BusinRule.VelneRo(LoginSQLConnStr).UFVoucher_Entry_CutPage(out nPageCount, out nRecordCount,
                sqlFilter, ANPCut.CurrentPageIndex, ANPCut.PageSize, nOrganSelf);
            DataView View = data.DefaultView;
            DGrid.DataSource = View;
            DGrid.DataBind();
            // The record count goes to the pager after binding so its page links match the query
            // result.
            ANPCut.RecordCount = nRecordCount;
            // Shows the total record count and "current page / page count" in red, using the count
            // just set on the pager.
            ANPCut.CustomInfoText = "共查询到 <font color=red>" + ANPCut.RecordCount.ToString() + "</font> 条记录, 当前第 <font color=red>" + ANPCut.CurrentPageIndex.ToString() + " / " + nPageCount.ToString() + "</font> 页";
        }

        private void ANPCut_Load(object sender, System.EventArgs e)
        {
            if (Request["PageIndex"] != null)
            {
                try
                {
                    ANPCut.CurrentPageIndex = Int32.Parse(Request["PageIndex"].ToString());
                }
                catch { }
            }
        }

        /// <summary>
        /// The new index is applied before LoadData, because LoadData reads CurrentPageIndex to
        /// pick which page to query.
        /// </summary>
        private void ANPCut_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
        {
            ANPCut.CurrentPageIndex = e.NewPageIndex;
            // Keeps the page number in the hidden field so the form carries it on the next post.
            PageIndex.Value = e.NewPageIndex.ToString();
            LoadData();
        }
        #endregion

        #region 生成会计凭证
        /// <summary>
        /// Generates the voucher: reads the filters, creates one head, then writes detail entries
        /// section by section, finishes the head and shows its lines. Each section reuses the same
        /// locals, and every value passed in a call is assigned in the same iteration, so nothing
        /// leaks from one section into the next.
        /// </summary>
        private void btnCreFees_ServerClick(object sender, System.EventArgs e)
        {
            //取条件，VType(非空),年月日时分(非空),businessdate(年月日，非空)--------------------
            Int32 yr = AppGlobal.StrToInt(nYear1.Value.ToString());
            Int32 mth = AppGlobal.StrToInt(nMonth1.Value.ToString());
            Int32 d = AppGlobal.StrToInt(nDay1.Value.ToString());
            Int32 h = AppGlobal.StrToInt(nHour1.Value.ToString());
            Int32 m = AppGlobal.StrToInt(nMinute1.Value.ToString());
            // Each time part is converted to a number and back to text, then CheckDateTime joins
            // the five parts with seconds "0"; with the defaults the range runs from 00:00 to
            // 23:59 of the chosen day.
            string StartDate = AppGlobal.CheckDateTime(yr.ToString(), mth.ToString(), d.ToString(), h.ToString(), m.ToString(), "0");
            yr = AppGlobal.StrToInt(nYear2.Value.ToString());
            mth = AppGlobal.StrToInt(nMonth2.Value.ToString());
            d = AppGlobal.StrToInt(nDay2.Value.ToString());
            h = AppGlobal.StrToInt(nHour2.Value.ToString());
            m = AppGlobal.StrToInt(nMinute2.Value.ToString());
            string EndDate = AppGlobal.CheckDateTime(yr.ToString(), mth.ToString(), d.ToString(), h.ToString(), m.ToString(), "0");

            // Without a selected community nothing is generated, and the generate button stays
            // enabled.
            int nCommID = AppGlobal.StrToInt(CommID.Value.ToString());
            if (nCommID == 0)
            {
                return;
            }
            string sCommID = CommID.Value.ToString();
            string sCommName = CommName.Value.ToString();

            string sOrganCorp = LoginOrganCorp;
            string sCompany = Company.Value.ToString();
            string sVoucher_Type = Voucher_Type.Value.ToString();
            string sFiscal_Year = Fiscal_Year.Value.ToString();
            string sAccounting_Period = Accounting_Period.Value.ToString();
            string sEnter = Enter.Value.ToString();
            //----------------------------------------------------------------------

            string sVoucher_ID = Voucher_ID.Value.ToString();
            // The source document id stays empty and is passed unchanged to every filter query
            // below.
            string sSource_Document_ID = "";
            string sFilling_Man = LoginUserCode;

            // The generate button renders disabled after this request, and the chosen version is
            // copied to hiVouVersionSec for later reselection.
            btnCreFees.Disabled = true;
            hiVouVersionSec.Value = VouVersionSec.SelectedValue;
            string sSQLConnStr = LoginSQLConnStr;

            // nOrganSelf is 1 for a community-bound login and goes into every detail insert and
            // the final UpAll.
            int nOrganSelf = 0;
            if (AppGlobal.StrToInt(LoginCommID) > 0)
            {
                nOrganSelf = 1;
            }
            // An empty community kind falls back to House, which decides the summary types used in
            // the offset section.
            string sCommKind = AppGlobal.GetCommKind(nCommID, sSQLConnStr);
            if (sCommKind == "")
            {
                sCommKind = TypeRule.TWCommKind.House;
            }
            // The voucher number text (preset to "1") becomes the numeric voucher type sent to the
            // head insert.
            long nVoucher_Type = AppGlobal.StrToInt(sVoucher_ID);

            // Working variables shared by all sections; the summary type written with each detail
            // differs per section: 0, 4, 10, 14, 9 or 7.
            int nSummaryType = 0;
            int nIsProperty = 0;

            string sChargeMode = "";
            long nCustID = 0;
            long nRoomID = 0;
            string sFeesStartDate;
            string sFeesEndDate;
            long nCostID = 0;
            int nAccountWay = 0;

            long nCommissionCostID = 0;
            decimal lAmount = 0;
            decimal lAmountLF = 0;
            decimal lAmountTotal = 0;

            decimal lRateA = 0;
            decimal lRateLFA = 0;

            decimal lMainRate = 0;
            decimal lMainRateLF = 0;
            decimal lMainPrec = 0;
            decimal lMainPrecA = 0;

            decimal lRefund = 0;
            decimal lRefundLF = 0;

            decimal lMainRefund = 0;
            decimal lMainRefundLF = 0;
            decimal lMainRefundA = 0;
            decimal lMainRefundLFA = 0;

            //生成M_UFVoucher_Head--------------------------------------------------------
            long nCRID = new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdate(sOrganCorp, nCommID,
                sFilling_Man, StartDate, EndDate, sCompany, sVoucher_Type,
                sFiscal_Year, sAccounting_Period, nVoucher_Type, sEnter);

            //主业当期
            DataTable datafile = new BusinRule.VelneRo(sSQLConnStr).
                UFVoucher_Head_FeesCust_PaidFilter(nCommID, StartDate, EndDate, sSource_Document_ID);
            // Current-period paid rows; nCRID, returned by the head insert above, ties every
            // detail written here and below to that head.
            foreach (DataRow row in datafile.Rows)
            {
                // Only rows with IsProperty 0 get a detail entry with summary type 0; other rows
                // produce no detail call in this loop.
                nIsProperty = AppGlobal.StrToInt(row["IsProperty"].ToString());
                if (nIsProperty == 0)
                {
                    nSummaryType = 0;
                    sChargeMode = row["ChargeMode"].ToString();
                    nCustID = AppGlobal.StrToLong(row["CustID"].ToString());
                    nRoomID = AppGlobal.StrToLong(row["RoomID"].ToString());
                    sFeesStartDate = AppGlobal.StrDateToDate(row["FeesStartDate"].ToString());
                    sFeesEndDate = AppGlobal.StrDateToDate(row["FeesEndDate"].ToString());
                    nCostID = AppGlobal.StrToLong(row["CostID"].ToString());

                    // Only the paid amount goes into the detail call; the late-fee column is read
                    // but not passed.
                    lAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                    lAmountLF = AppGlobal.StrToDec(row["SumLateFeeAmount"].ToString());
                    lAmountTotal = lAmountTotal + lAmountLF;
                    new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                        sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);

                    // A non-zero commission cost adds a second entry on the same customer and
                    // room; e.g. CostID 12 with paid 100 and CommisionCostID 30 with 5 gives
                    // entries (12, 100) and (30, 5).
                    nCommissionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                    if (nCommissionCostID != 0)
                    {
                        lAmount = AppGlobal.StrToDec(row["SumCommissPaidAmount"].ToString());
                        lAmountLF = AppGlobal.StrToDec(row["SumCommissLateFeeAmount"].ToString());
                        lAmountTotal = lAmountTotal + lAmountLF;
                        new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                            sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCommissionCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);
                    }
                }
                else
                {
                    // Rows with IsProperty set only add their paid and commission amounts to local
                    // sums; no detail is written for them.
                    lAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                    lAmountLF = AppGlobal.StrToDec(row["SumLateFeeAmount"].ToString());
                    lMainRate = lMainRate + lAmount;
                    lMainRateLF = lMainRateLF + lAmountLF;
                    nCommissionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                    if (nCommissionCostID != 0)
                    {
                        lAmount = AppGlobal.StrToDec(row["SumCommissPaidAmount"].ToString());
                        lAmountLF = AppGlobal.StrToDec(row["SumCommissLateFeeAmount"].ToString());

                        lMainRate = lMainRate + lAmount;
                        lMainRateLF = lMainRateLF + lAmountLF;
                    }
                }
            }
            datafile.Dispose();

            //预收当期
            datafile = new BusinRule.VelneRo(sSQLConnStr).
                UFVoucher_Head_FeesCust_AdvancePaidFilter(nCommID, StartDate, EndDate, sSource_Document_ID);
            // Advance-paid rows have the same shape as paid rows but no IsProperty check, so every
            // row gets a type 0 entry plus a commission entry when present.
            foreach (DataRow row in datafile.Rows)
            {
                nSummaryType = 0;
                sChargeMode = row["ChargeMode"].ToString();
                nCustID = AppGlobal.StrToLong(row["CustID"].ToString());
                nRoomID = AppGlobal.StrToLong(row["RoomID"].ToString());
                sFeesStartDate = AppGlobal.StrDateToDate(row["FeesStartDate"].ToString());
                sFeesEndDate = AppGlobal.StrDateToDate(row["FeesEndDate"].ToString());
                nCostID = AppGlobal.StrToLong(row["CostID"].ToString());

                lAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                lAmountLF = AppGlobal.StrToDec(row["SumLateFeeAmount"].ToString());
                lAmountTotal = lAmountTotal + lAmountLF;
                new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                    sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);

                nCommissionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                if (nCommissionCostID != 0)
                {
                    lAmount = AppGlobal.StrToDec(row["SumCommissPaidAmount"].ToString());
                    lAmountLF = AppGlobal.StrToDec(row["SumCommissLateFeeAmount"].ToString());
                    lAmountTotal = lAmountTotal + lAmountLF;
                    new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                        sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCommissionCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);
                }
            }
            datafile.Dispose();

            //预存
            datafile = new BusinRule.VelneRo(sSQLConnStr).
                UFVoucher_Head_FeesCust_PrecFilter(nCommID, StartDate, EndDate, sSource_Document_ID);
            // Prepayment rows carry no fee dates and cost id 0; the account way decides which
            // amount bucket gets SumPrecAmount.
            foreach (DataRow row in datafile.Rows)
            {
                nAccountWay = AppGlobal.StrToInt(row["AccountWay"].ToString());
                nCustID = AppGlobal.StrToLong(row["CustID"].ToString());
                nRoomID = AppGlobal.StrToLong(row["RoomID"].ToString());
                sFeesStartDate = "";
                sFeesEndDate = "";

                // Example: PreCosts with -80 gives lRateA 80 and lRateLFA 0; PreRefund with 50
                // gives lRateA 0 and lRateLFA 50; any other way leaves both 0.
                if (nAccountWay == TypeRule.TWAccountWay.PreCosts)
                {
                    lRateA = System.Math.Abs(AppGlobal.StrToDec(row["SumPrecAmount"].ToString()));
                }
                else
                {
                    lRateA = 0;
                }
                if (nAccountWay == TypeRule.TWAccountWay.PreRefund)
                {
                    lRateLFA = System.Math.Abs(AppGlobal.StrToDec(row["SumPrecAmount"].ToString()));
                }
                else
                {
                    lRateLFA = 0;
                }

                nCostID = 0;
                sChargeMode = row["ChargeMode"].ToString();
                // The type 4 entry is written for every prepayment row, with amount 0 when the
                // account way is not PreCosts.
                nSummaryType = 4;
                lAmount = lRateA;
                new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                    sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);

                // The type 10 entry is written only when a PreRefund amount is non-zero.
                if (lRateLFA != 0)
                {
                    nSummaryType = 10;
                    lAmount = lRateLFA;
                    new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                        sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);
                }
            }
            datafile.Dispose();

            //冲存
            for (int i = 0; i <= 1; i++)
            {
                // Runs twice, passing i as 0 then 1 to both the offset and the offset-refund
                // query; each pass writes both sections before the next pass starts.
                DataTable datafilePrec = new BusinRule.VelneRo(sSQLConnStr).
                    UFVoucher_Head_FeesCust_PrecPaidFilter(nCommID, StartDate, EndDate, sSource_Document_ID, i);
                foreach (DataRow row in datafilePrec.Rows)
                {
                    nIsProperty = AppGlobal.StrToInt(row["IsProperty"].ToString());
                    if (nIsProperty == 0)
                    {
                        // House communities record offsets as type 14, all other kinds as type 0.
                        if (sCommKind == TypeRule.TWCommKind.House)
                        {
                            nSummaryType = 14;
                        }
                        else
                        {
                            nSummaryType = 0;
                        }
                        sChargeMode = row["ChargeMode"].ToString();
                        nCustID = AppGlobal.StrToLong(row["CustID"].ToString());
                        nRoomID = AppGlobal.StrToLong(row["RoomID"].ToString());
                        sFeesStartDate = AppGlobal.StrDateToDate(row["FeesStartDate"].ToString());
                        sFeesEndDate = AppGlobal.StrDateToDate(row["FeesEndDate"].ToString());
                        nCostID = AppGlobal.StrToLong(row["CostID"].ToString());

                        // Offset amounts are passed as read, without Abs, and no late fee is used.
                        lAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                        lAmountLF = 0;
                        new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                            sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);

                        nCommissionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                        if (nCommissionCostID != 0)
                        {
                            lAmount = AppGlobal.StrToDec(row["SumCommissPaidAmount"].ToString());
                            lAmountLF = 0;
                            new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                                sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCommissionCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);
                        }
                    }
                    else
                    {
                        // Rows with IsProperty set only add to a local sum here; no detail is
                        // written.
                        lAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                        lAmountLF = 0;
                        lMainPrec = lMainPrec + lAmount;
                        nCommissionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                        if (nCommissionCostID != 0)
                        {
                            lAmount = AppGlobal.StrToDec(row["SumCommissPaidAmount"].ToString());
                            lAmountLF = 0;
                            lMainPrec = lMainPrec + lAmount;
                        }
                    }
                }
                datafilePrec.Dispose();

                DataTable datafileRefund = new BusinRule.VelneRo(sSQLConnStr).
                    UFVoucher_Head_FeesCust_PrecRefundFilter(nCommID, StartDate, EndDate, sSource_Document_ID, i);
                foreach (DataRow row in datafileRefund.Rows)
                {
                    nIsProperty = AppGlobal.StrToInt(row["IsProperty"].ToString());
                    if (nIsProperty == 0)
                    {
                        // Offset refunds are type 10 for House communities and type 9 otherwise.
                        if (sCommKind == TypeRule.TWCommKind.House)
                        {
                            nSummaryType = 10;
                        }
                        else
                        {
                            nSummaryType = 9;
                        }
                        sChargeMode = row["ChargeMode"].ToString();
                        nCustID = AppGlobal.StrToLong(row["CustID"].ToString());
                        nRoomID = AppGlobal.StrToLong(row["RoomID"].ToString());
                        sFeesStartDate = AppGlobal.StrDateToDate(row["FeesStartDate"].ToString());
                        sFeesEndDate = AppGlobal.StrDateToDate(row["FeesEndDate"].ToString());
                        nCostID = AppGlobal.StrToLong(row["CostID"].ToString());

                        // Abs turns negative sums positive, e.g. -60 is written as 60; the
                        // commission amount is treated the same way.
                        lAmount = System.Math.Abs(AppGlobal.StrToDec(row["SumPaidAmount"].ToString()));
                        lAmountLF = 0;
                        new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                            sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);

                        nCommissionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                        if (nCommissionCostID != 0)
                        {
                            lAmount = System.Math.Abs(AppGlobal.StrToDec(row["SumCommissPaidAmount"].ToString()));
                            lAmountLF = 0;
                            new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                                sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCommissionCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);
                        }
                    }
                    else
                    {
                        // IsProperty rows add their raw, signed amounts to a local sum without a
                        // detail call.
                        lAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                        lAmountLF = 0;
                        lMainPrecA = lMainPrecA + lAmount;
                        nCommissionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                        if (nCommissionCostID != 0)
                        {
                            lAmount = AppGlobal.StrToDec(row["SumCommissPaidAmount"].ToString());
                            lAmountLF = 0;
                            lMainPrecA = lMainPrecA + lAmount;
                        }
                    }
                }
                datafileRefund.Dispose();
            }

            //退租
            datafile = new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_RefundFilter(nCommID, StartDate, EndDate, sSource_Document_ID);
            foreach (DataRow row in datafile.Rows)
            {
                nIsProperty = AppGlobal.StrToInt(row["IsProperty"].ToString());
                if (nIsProperty == 0)
                {
                    // Refunds use type 9 whatever the community kind, and amounts are passed
                    // signed as read, unlike the offset-refund section.
                    nSummaryType = 9;
                    sChargeMode = row["ChargeMode"].ToString();
                    nCustID = AppGlobal.StrToLong(row["CustID"].ToString());
                    nRoomID = AppGlobal.StrToLong(row["RoomID"].ToString());
                    sFeesStartDate = AppGlobal.StrDateToDate(row["FeesStartDate"].ToString());
                    sFeesEndDate = AppGlobal.StrDateToDate(row["FeesEndDate"].ToString());
                    nCostID = AppGlobal.StrToLong(row["CostID"].ToString());

                    // The refund amount is passed to the detail call; the refund late fee only
                    // goes into the local sums.
                    lRefund = AppGlobal.StrToDec(row["SumRefundAmount"].ToString());
                    lRefundLF = AppGlobal.StrToDec(row["SumRefundLateFeeAmount"].ToString());
                    lMainRefund = lMainRefund + lRefund;
                    lMainRefundLF = lMainRefundLF + lRefundLF;

                    lAmount = lRefund;
                    new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                        sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);

                    // A commission refund adds a second type 9 entry under the commission cost id
                    // with the commission refund amount.
                    nCommissionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                    if (nCommissionCostID != 0)
                    {
                        lRefund = AppGlobal.StrToDec(row["SumCommissRefundAmount"].ToString());
                        lRefundLF = AppGlobal.StrToDec(row["SumCommissRefundLateFeeAmount"].ToString());
                        lMainRefund = lMainRefund + lRefund;
                        lMainRefundLF = lMainRefundLF + lRefundLF;

                        lAmount = lRefund;
                        new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                            sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCommissionCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);
                    }
                }
                else
                {
                    lRefund = AppGlobal.StrToDec(row["SumRefundAmount"].ToString());
                    lRefundLF = AppGlobal.StrToDec(row["SumRefundLateFeeAmount"].ToString());
                    lMainRefundA = lMainRefundA + lRefund;
                    lMainRefundLFA = lMainRefundLFA + lRefundLF;

                    nCommissionCostID = AppGlobal.StrToLong(row["CommisionCostID"].ToString());
                    if (nCommissionCostID != 0)
                    {
                        lRefund = AppGlobal.StrToDec(row["SumCommissRefundAmount"].ToString());
                        lRefundLF = AppGlobal.StrToDec(row["SumCommissRefundLateFeeAmount"].ToString());
                        lMainRefundA = lMainRefundA + lRefund;
                        lMainRefundLFA = lMainRefundLFA + lRefundLF;
                    }
                }
            }
            datafile.Dispose();

            //支付方式
            datafile = new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_ModeFilter(nCRID);
            // Payment-mode totals are queried by the head id nCRID rather than by community and
            // date range; each row becomes a type 7 entry with no customer, room, cost or dates.
            foreach (DataRow row in datafile.Rows)
            {
                nSummaryType = 7;
                sChargeMode = row["ChargeMode"].ToString();
                nCustID = 0;
                nRoomID = 0;
                sFeesStartDate = "";
                sFeesEndDate = "";
                nCostID = 0;
                lAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                lAmountLF = 0;
                new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                    sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);
            }
            datafile.Dispose();

            // A second payment-mode query by community and date range also writes type 7 entries,
            // so one charge mode can receive entries from both queries.
            datafile = new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_PaidModeFilter(nCommID, StartDate, EndDate, sSource_Document_ID);
            foreach (DataRow row in datafile.Rows)
            {
                nSummaryType = 7;
                sChargeMode = row["ChargeMode"].ToString();
                nCustID = 0;
                nRoomID = 0;
                sFeesStartDate = "";
                sFeesEndDate = "";
                nCostID = 0;
                lAmount = AppGlobal.StrToDec(row["SumPaidAmount"].ToString());
                lAmountLF = 0;
                new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_InsUpdateOne(nCRID, sOrganCorp, nCommID, sFilling_Man,
                    sFeesStartDate, sFeesEndDate, nCustID, nRoomID, nCostID, sChargeMode, nSummaryType, lAmount, nOrganSelf);
            }
            datafile.Dispose();

            // UpAll runs once, after every detail insert, and only when a head id was returned.
            if (nCRID != 0)
            {
                new BusinRule.VelneRo(sSQLConnStr).UFVoucher_Head_FeesCust_UpAll(nCRID, nOrganSelf);
            }

            // VID is overwritten even with 0, so a failed head insert clears any earlier voucher
            // id held in the form.
            VID.Value = nCRID.ToString();
            if (nCRID != 0)
            {
                // LoadData already enables the three buttons; setting them here again keeps them
                // enabled for a non-zero head.
                LoadData();
                btnDown.Disabled = false;
                btnExcel.Disabled = false;
                btnSend.Disabled = false;
            }
        }
        #endregion

        #region 加载发送信息
        /// <summary>
        /// Looks up the voucher number of the head in VID and shows its first send record; IsSend
        /// is cleared first so an old value is not kept when no record exists.
        /// </summary>
        private void LoadSend()
        {
            IsSend.Value = "";

            long nVID = AppGlobal.StrToLong(VID.Value.ToString());
            string sVoucherID = "";

            // Unlike the send handler, this lookup filters only by VID, without organisation or
            // user.
            string sqlFilter = " and VID = " + nVID.ToString() + " ";
            DataTable dataHead = new BusinRule.VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(sqlFilter, "");
            if (dataHead.Rows.Count > 0)
            {
                DataRow rowHead = dataHead.Rows[0];
                sVoucherID = rowHead["VoucherID"].ToString();
            }
            dataHead.Dispose();

            // Without a voucher number the send table is not queried and the labels keep their
            // previous text.
            if (sVoucherID != "")
            {
                string sqlFilter2 = " and VoucherID = '" + sVoucherID + "' ";
                DataTable dataSend = new BusinRule.VelneRo(LoginSQLConnStr).UFVoucher_Send_Filter(sqlFilter2);
                // The labels are overwritten only when a send record exists; otherwise they keep
                // the text from the previous request.
                if (dataSend.Rows.Count > 0)
                {
                    DataRow rowSend = dataSend.Rows[0];
                    IsSend.Value = rowSend["IsSend"].ToString();
                    lbSendDate.Text = rowSend["SendDate"].ToString();
                    lbResultCode.Text = rowSend["ResultCode"].ToString();
                    lbResultdescription.Text = rowSend["Resultdescription"].ToString();
                }
                dataSend.Dispose();
            }
        }
        #endregion
    }
}
