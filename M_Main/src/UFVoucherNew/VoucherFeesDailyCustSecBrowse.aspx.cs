/*
 * Builds a daily fee summary voucher for one community over a chosen date and time range, then
 * lists its entry lines page by page and lets the user download it, export it to Excel or send it.
 * On the first request, Page_Load fills the filter lists and restores earlier choices from hidden
 * fields. btnCreFees_ServerClick creates or updates the voucher head. It then runs a fixed series
 * of queries: paid fees, advance payments, prepayments, two passes of prepayment use and refund,
 * refunds, and payment modes. For each amount it writes one line through
 * UFVoucher_Head_FeesCust_SecInsUpdateOne, then makes the closing update calls. The voucher key is
 * kept in the hidden VID field, which LoadData, LoadSend and the download, Excel and send handlers
 * all read, so those act on whatever voucher btnCreFees_ServerClick last stored there.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using TypeRule;
using BusinessRule;
using Wuqi.Webdiyer;

namespace M_Main.UFVoucherNew
{
    /// <summary>
    /// Page class whose controls are bound by the designer; all state between requests lives in
    /// these controls and hidden fields, not in instance fields.
    /// </summary>
    public class VoucherFeesDailyCustSecBrowse : Libraries.BasePage
    {
        /// <summary>
        /// Title control; Page_Load sets its function type and captions on the first request.
        /// </summary>
        protected M_Main.UserControl.OperatTitle mOperatTitle;
        /// <summary>
        /// Menu control; Page_Load selects item "4" of the fees payment menu.
        /// </summary>
        protected M_Main.UserControl.OperatMenu mOperatMenu;
        protected System.Web.UI.WebControls.Label lab_state;
        protected System.Web.UI.WebControls.Label lab_jg;
        protected System.Web.UI.WebControls.DataGrid DGrid;
        protected Wuqi.Webdiyer.AspNetPager ANPCut;
        /// <summary>
        /// Holds the key of the voucher head returned by the last generation; every later action
        /// parses it with StrToLong, so an empty value becomes 0.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden VID;
        /// <summary>
        /// Mirrors the pager's current page so it is posted back with the form.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden PageIndex;
		
		/// <summary>
		/// Community name shown to the user; filled on the first request when the login is tied to
		/// a community.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputText CommName;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnSelComm;
        /// <summary>
        /// Community key read by btnCreFees_ServerClick; a value of 0 or an empty value means no
        /// voucher is generated.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden CommID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiCommName;
        /// <summary>
        /// Start of the date range, split into year, month, day, hour and minute lists;
        /// btnCreFees_ServerClick joins them into one string.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlSelect nYear1;
        protected System.Web.UI.HtmlControls.HtmlSelect nMonth1;
        protected System.Web.UI.HtmlControls.HtmlSelect nDay1;
        protected System.Web.UI.HtmlControls.HtmlSelect nHour1;
        protected System.Web.UI.HtmlControls.HtmlSelect nMinute1;
        /// <summary>
        /// End of the date range, in the same split form as the start lists.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlSelect nYear2;
        protected System.Web.UI.HtmlControls.HtmlSelect nMonth2;
        protected System.Web.UI.HtmlControls.HtmlSelect nDay2;
        protected System.Web.UI.HtmlControls.HtmlSelect nHour2;
        protected System.Web.UI.HtmlControls.HtmlSelect nMinute2;
        /// <summary>
        /// Voucher header lists and inputs; their current values are passed unchanged to the head
        /// insert or update.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlSelect Company;
        protected System.Web.UI.HtmlControls.HtmlSelect Voucher_Type;
        protected System.Web.UI.HtmlControls.HtmlSelect Fiscal_Year;
        protected System.Web.UI.HtmlControls.HtmlSelect Accounting_Period;
        protected System.Web.UI.HtmlControls.HtmlInputText Voucher_ID;
        protected System.Web.UI.HtmlControls.HtmlInputText Enter;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnCreFees;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnSearch;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnDown;

        protected System.Web.UI.HtmlControls.HtmlInputButton btnExcel;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnSend;

        protected System.Web.UI.HtmlControls.HtmlGenericControl div_load;
        /// <summary>
        /// Voucher version list; btnDown_ServerClick and btnSend_ServerClick upper-case its value
        /// to choose a target.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList VouVersionSec;

        /// <summary>
        /// The hi* hidden fields carry earlier choices; Page_Load copies each non-empty one back
        /// into its control on the first request.
        /// </summary>
        protected HtmlInputHidden hiStartDate;

        protected HtmlInputHidden hiEndDate;

        protected HtmlInputHidden hiVoucher_Type;

        protected HtmlInputHidden hiCompany;

        protected HtmlInputHidden hiFiscal_Year;

        protected HtmlInputHidden hiAccounting_Period;
        /// <summary>
        /// Send flag of the current voucher, filled by LoadSend and cleared first on each call.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden IsSend;
        protected System.Web.UI.WebControls.Label lbSendDate;
        protected System.Web.UI.WebControls.Label lbResultCode;
        protected System.Web.UI.WebControls.Label lbResultdescription;
        /// <summary>
        /// Remembers the chosen voucher version; set by btnCreFees_ServerClick and read by
        /// Page_Load.
        /// </summary>
        protected HtmlInputHidden hiVouVersionSec;

        //该页面中所有控件的初始化

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Controls keep their posted values on post-back, so filling and defaulting only
            // happen on the first request.
            if (!this.Page.IsPostBack)
            {
                //菜单标记
                mOperatTitle.FunType = GlobalNS.EFunctionType.财务接口;
                // Title and menu captions are fixed Chinese strings that stay as they stand.
                mOperatTitle.FunName = "财务接口";
                mOperatTitle.OperName = "收款合计输出";
                mOperatMenu.SelChecked = "4";
                mOperatMenu.Menu = AppGlobal.MenuVoucherFeesPayment;

                // Filter appended to the account and voucher type lookups. It limits them to the
                // login community, or, when the login has no community, to rows with CommID 0 that
                // belong to the login organisation.
                string sFilter = "";
                // StrToInt turns the login community into a number; a value of 0 or less takes the
                // organisation branch.
                int iCommID = AppGlobal.StrToInt(LoginCommID);
                if (iCommID > 0)
                {
                    // Example: a login community of 12 gives " and isnull(CommID,0) = 12".
                    sFilter += " and isnull(CommID,0) = " + iCommID.ToString() + "";
                }
                else
                {
                    // The organisation code is passed through SqlText, so a quote in it is doubled
                    // before it goes into the SQL text.
                    sFilter += " and CommID = 0 and isnull(OrganCode,'') = '" + SqlText(LoginOrganCorp) + "' ";
                }
                
                //加载账套类型
                AppGlobal.FillUFDsign(ref Voucher_Type, false, sFilter, LoginSQLConnStr);
                //加载单位
                AppGlobal.FillUFAccount(ref Company, false, sFilter, LoginSQLConnStr);

                //当前日期
                DateTime dtNow = System.DateTime.Now;
                //加载年
                AppGlobal.FillYear(ref nYear1, false, dtNow.Year);
                //加载月
                AppGlobal.FillMonth(ref nMonth1, false, dtNow.Month);
                //加载天
                AppGlobal.FillDay(ref nDay1, false, dtNow.Day);
                //加载时
                AppGlobal.FillHour(ref nHour1, false, 0);
                //加载分
                AppGlobal.FillMinute(ref nMinute1, false, 0);
                //加载年
                AppGlobal.FillYear(ref nYear2, false, dtNow.Year);
                //加载月
                AppGlobal.FillMonth(ref nMonth2, false, dtNow.Month);
                //加载天
                AppGlobal.FillDay(ref nDay2, false, dtNow.Day);
                //加载时
                AppGlobal.FillHour(ref nHour2, false, 23);
                //加载分
                AppGlobal.FillMinute(ref nMinute2, false, 59);
                //加载会计年
                AppGlobal.FillYear(ref Fiscal_Year, false, dtNow.Year);
                //加载会计月
                AppGlobal.FillMonth(ref Accounting_Period, false, dtNow.Month);

                // Only prefills when no community has been chosen yet.
                if (CommID.Value == "")
                {
                    // A login tied to a community gets it filled in, and the selector button is
                    // hidden so the community cannot be changed from this page.
                    if (iCommID != 0)
                    {
                        CommID.Value = iCommID.ToString();
                        // The name is copied to both the visible and the hidden field so they stay
                        // equal.
                        CommName.Value = AppGlobal.GetCommName(iCommID,LoginSQLConnStr);
                        hiCommName.Value = CommName.Value;

                        btnSelComm.Visible = false;
                    }
                }

                // The list has to be filled before the saved value is looked up in it.
                AppGlobal.FillVouVersionSec(ref VouVersionSec, false, true);

                string sVouVersionSec = hiVouVersionSec.Value;
                // Setting SelectedValue to a value that is not in a DropDownList throws, so the
                // saved version is only applied when it is present.
                if (VouVersionSec.Items.FindByValue(sVouVersionSec) != null)
                {
                    VouVersionSec.SelectedValue = sVouVersionSec;
                }


                // Restores the saved choices in a fixed order. If any step throws, the empty catch
                // skips the rest of the steps, those controls keep the defaults set above, and the
                // page still loads.
                try
                {
                    // The start defaults are today at 00:00; a saved start date replaces all five
                    // parts.
                    if (hiStartDate.Value != "")
                    {
                        DateTime dtStart = AppGlobal.StrToDate(hiStartDate.Value);
                        nYear1.Value = dtStart.Year.ToString();
                        nMonth1.Value = dtStart.Month.ToString();
                        nDay1.Value = dtStart.Day.ToString();
                        nHour1.Value = dtStart.Hour.ToString();
                        nMinute1.Value = dtStart.Minute.ToString();
                    }

                    // The end defaults are today at 23:59; a saved end date replaces all five
                    // parts.
                    if (hiEndDate.Value != "")
                    {
                        DateTime dtEnd = AppGlobal.StrToDate(hiEndDate.Value);
                        nYear2.Value = dtEnd.Year.ToString();
                        nMonth2.Value = dtEnd.Month.ToString();
                        nDay2.Value = dtEnd.Day.ToString();
                        nHour2.Value = dtEnd.Hour.ToString();
                        nMinute2.Value = dtEnd.Minute.ToString();
                    }

                    // Each header choice is restored only when its hidden field is non-empty, so
                    // an empty field keeps the default.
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
                catch
                {
                }

                // Always reset to "1" on the first request; btnCreFees_ServerClick parses this
                // value and passes it to the head insert or update.
                Voucher_ID.Value = "1";
                // The enterer defaults to the login user's worker sign.
                Enter.Value = AppGlobal.GetUserWorkerSign(LoginUserCode, LoginSQLConnStr);

            }
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the Load and click handlers are attached
        /// before the page raises those events.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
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

        /// <summary>
        /// Redirects to the download page for the chosen voucher version, passing the current VID.
        /// </summary>
        private void btnDown_ServerClick(object sender, System.EventArgs e)
        {
            // Upper-cased so that, for example, "nc" and "NC" map to the same URL.
            string AppVouVersionSec = VouVersionSec.SelectedValue.ToString().ToUpper();
            string AppCusURL = AppGlobal.GetVouVersionSecCustCreURL(AppVouVersionSec);
            // When no URL is returned for the version, the click does nothing.
            if (AppCusURL != "")
            {
                Response.Redirect(AppCusURL + "?VID=" + VID.Value.ToString());
            }
        }

        private void btnExcel_ServerClick(object sender, System.EventArgs e)
        {
            // The Excel page gets the same VID query value as the download page; no version check
            // is made.
            Response.Redirect("VoucherFeesDailyCustExcelCre.aspx?VID=" + VID.Value.ToString());
        }


        /// <summary>
        /// Sends the current voucher. It reads the head, builds XML for the "NC" version only,
        /// records the send, then refreshes the send status shown on the page.
        /// </summary>
        private void btnSend_ServerClick(object sender, EventArgs e)
        {
            long AppVID = AppGlobal.StrToLong(VID.Value.ToString());
            string AppVoucherID = "";
            string AppVoucherXml = "";
            string AppUFCorpCode = "";

            // IsCIRM is 1 when the login is tied to a community and 0 otherwise; the same rule is
            // used in LoadData and btnCreFees_ServerClick.
            int IsCIRM = 0;
            if (AppGlobal.StrToInt(LoginCommID) > 0)
            {
                IsCIRM = 1;
            }

            // Filter on the voucher key; it is reused to build the XML.
            string sFilter2 = " and VID = " + AppVID.ToString() + " ";
            VelneRo TWRule = new VelneRo(LoginSQLConnStr);
            // The filter adds the login organisation and user, so a VID that belongs to someone
            // else returns no rows.
            DataTable dtUV = TWRule.UFVoucher_Head_Filter(sFilter2 + " and isnull(OrganCode,'') = '" + SqlText(LoginOrganCorp) + "' and UserCode = '" + SqlText(LoginUserCode) + "' ", "");
            // Only a voucher of the login organisation and user is sent.
            if (dtUV.Rows.Count > 0)
            {
                // Only the first row is used; it supplies the voucher id and the corp code for the
                // send record.
                DataRow dr = dtUV.Rows[0];
                AppVoucherID = dr["VoucherID"].ToString();
                AppUFCorpCode = dr["UFCorpCode"].ToString();
            }
            else
            {
                // No matching head: the table is released and the handler stops, so no send row is
                // written and the status is not refreshed.
                dtUV.Dispose();
                return;
            }
            dtUV.Dispose();

            //用友U8版本
            string AppVouVersionSec = VouVersionSec.SelectedValue.ToString().ToUpper();

            // Only "NC" builds XML and writes a send record; for any other version the handler
            // only refreshes the status.
            if (AppVouVersionSec == "NC")
            {
                System.Xml.XmlDocument xmlDoc = AppVoucher.GetUFVoucherNC_Xml(LoginSQLConnStr, sFilter2, AppVoucherID, IsCIRM);
                // If no document is returned, AppVoucherXml stays empty and the send record is
                // still inserted with empty XML.
                if (xmlDoc != null)
                {
                    AppVoucherXml = xmlDoc.OuterXml;
                }

                TWRule.UFVoucher_Send_Insert(AppVoucherID, AppVouVersionSec, AppUFCorpCode, AppVoucherXml);
            }

            // Reloads the send flag and result labels for the same VID.
            LoadSend();
        }


        /// <summary>
        /// Shows one page of the current voucher's entry lines and turns on the download, Excel and
        /// send buttons.
        /// </summary>
        private void LoadData()
        {
            btnDown.Disabled = false;
            btnExcel.Disabled = false;
            btnSend.Disabled = false;

            // An empty or non-numeric VID gives 0, which matches no head, so the grid comes back
            // empty.
            long VIDVal = AppGlobal.StrToLong(VID.Value.ToString());

            // Limits the rows to the current VID, the login organisation and the login user, the
            // same way btnSend_ServerClick does.
            string Filter = " ";
            Filter += " and VID = " + VIDVal.ToString() + " ";
            Filter += " and isnull(OrganCode,'') = '" + SqlText(LoginOrganCorp) + "' ";
            Filter += " and UserCode = '" + SqlText(LoginUserCode) + "' ";

            // Both counts are filled by UFVoucher_Entry_CutPage through out parameters.
            int PageCount = 0, RecordCount = 0;

            int IsCIRM = 0;
            if (AppGlobal.StrToInt(LoginCommID) > 0)
            {
                IsCIRM = 1;
            }

            VelneRo TWRule = new VelneRo(LoginSQLConnStr);
            // Fetches only the page at ANPCut.CurrentPageIndex with ANPCut.PageSize rows; IsCIRM
            // is passed through unchanged.
            DataTable dt = TWRule.UFVoucher_Entry_CutPage(out PageCount, out RecordCount, Filter, ANPCut.CurrentPageIndex, ANPCut.PageSize, IsCIRM);
            //Asp 分页---------------------------------------------------

            DataView dataView = dt.DefaultView;
            // The grid is bound to the table's default view.
            DGrid.DataSource = dataView;
            this.DGrid.DataBind();

            // The pager takes the total row count from the query so it can draw the right number
            // of page links.
            this.ANPCut.RecordCount = RecordCount;

            // Footer text shows the total records and "current / total" pages, with both numbers
            // in red.
            this.ANPCut.CustomInfoText = "共查询到 <font color=red>" + this.ANPCut.RecordCount.ToString() +
                "</font> 条记录, 当前第 <font color=red>" + this.ANPCut.CurrentPageIndex.ToString() + " / " + PageCount.ToString() + "</font> 页";


        }

        /*************************************************************
         *** 函数名称 : ANPCut_Load
         *** 函数功能 : 装载分页控件
         *************************************************************/
        private void ANPCut_Load(object sender, System.EventArgs e)
        {
            // Takes a page number from the request; a non-numeric value is caught and the pager
            // keeps its current index.
            if (Request["PageIndex"] != null)
            {
                try
                {
                    int cPage = int.Parse(Request["PageIndex"].ToString());
                    this.ANPCut.CurrentPageIndex = cPage;
                }
                catch
                {
                }
            }

        }

        private void ANPCut_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
        {
            // The new index has to be set before LoadData, because LoadData reads CurrentPageIndex
            // to choose which rows to fetch.
            this.ANPCut.CurrentPageIndex = e.NewPageIndex;

            // Stored in the hidden field so the page number goes back with the next post.
            this.PageIndex.Value = e.NewPageIndex.ToString();
            this.LoadData();

        }
        /*************************************************************
         *** 函数名称 : btnCreFees_ServerClick
         *** 函数功能 : 生成生成
         **************************************************************/
        private void btnCreFees_ServerClick(object sender, System.EventArgs e)
        {
            //日期条件
            int nowYear = AppGlobal.StrToInt(nYear1.Value.ToString());
            // Each part goes through StrToInt before it is turned back into text for
            // CheckDateTime.
            int nowMonth = AppGlobal.StrToInt(nMonth1.Value.ToString());
            int nowDay = AppGlobal.StrToInt(nDay1.Value.ToString());
            int nowHour = AppGlobal.StrToInt(nHour1.Value.ToString());
            int nowMinute = AppGlobal.StrToInt(nMinute1.Value.ToString());
            //生成起始时间
            string StartDate = AppGlobal.CheckDateTime(nowYear.ToString(), nowMonth.ToString(),
                    nowDay.ToString(), nowHour.ToString(), nowMinute.ToString(), "0");

            // The same variables are reused for the end of the range.
            nowYear = AppGlobal.StrToInt(nYear2.Value.ToString());
            nowMonth = AppGlobal.StrToInt(nMonth2.Value.ToString());
            nowDay = AppGlobal.StrToInt(nDay2.Value.ToString());
            nowHour = AppGlobal.StrToInt(nHour2.Value.ToString());
            nowMinute = AppGlobal.StrToInt(nMinute2.Value.ToString());
            //生成终止时间
            string EndDate = AppGlobal.CheckDateTime(nowYear.ToString(), nowMonth.ToString(),
                    nowDay.ToString(), nowHour.ToString(), nowMinute.ToString(), "0");


            // With no community chosen the value is 0, the branch below is empty, and nothing is
            // generated or reloaded.
            int AppCommID = AppGlobal.StrToInt(CommID.Value.ToString());

            if (AppCommID == 0)
            {
            }
            else
            {
                string AppCommName = CommName.Value.ToString();
                string AppOrganCode = LoginOrganCorp;

                string AppCompany = Company.Value.ToString();
                string AppVoucher_Type = Voucher_Type.Value.ToString();
                string AppFiscal_Year = Fiscal_Year.Value.ToString();
                string AppAccounting_Period = Accounting_Period.Value.ToString();
                string AppEnter = Enter.Value.ToString();
                string AppVoucher_ID = Voucher_ID.Value.ToString();

                string AppBuildWork = "";

                string AppUserCode = LoginUserCode;


                // Saves the chosen version in the hidden field that Page_Load reads to reselect
                // it.
                hiVouVersionSec.Value = VouVersionSec.SelectedValue;


                string UFConnStr = LoginSQLConnStr;

                // 1 when the login is tied to a community; passed to every line write and to the
                // closing UpAll call.
                int IsCIRM = 0;
                if (AppGlobal.StrToInt(LoginCommID) > 0)
                {
                    IsCIRM = 1;
                }

                // The community kind decides the AccWay of prepayment use lines (4 for House, else
                // 0) and of prepayment refund lines (10 for House, else 9). An empty kind counts
                // as House.
                string CommKind = AppGlobal.GetCommKind(AppCommID, UFConnStr);
                if (CommKind == "")
                {
                    CommKind = TWCommKind.House;
                }


                // The voucher number typed on the page becomes the VID passed to the head call; it
                // is "1" unless the user changed it.
                long AppVID = AppGlobal.StrToInt(AppVoucher_ID);
                int IsProperty = 0;//0 费用 1 专项
                int AccWay = 0;

                string ChargeMode = "";
                // These variables are shared by all sections below. Each section sets the values
                // it uses before every write, so a value from one section does not carry into the
                // next.
                long CustID = 0, RoomID = 0, CostID = 0, CommisionCostID = 0;
                string StartTime, EndTime;
                //费用
                decimal SumPaidAmounts = 0;
                decimal SumLateFeeAmounts = 0;
                //预存
                decimal SumPrecAmounts = 0;
                decimal SumRefundAmounts = 0;
                //退款
                decimal SumRefundAmounts_all = 0;
                decimal SumRefundDelayAmounts_all = 0;
                //专项
                decimal SumPaidAmounts_all = 0;
                decimal SumLateFeeAmounts_all_all = 0;
                decimal SumPaidAmounts_all_pre = 0;
                decimal SumPaidAmounts_all_pre_yf = 0;
                decimal SumRefundAmounts_all_yf = 0;
                decimal SumRefundDelayAmounts_all_yf = 0;



                decimal SumLateFeeAmounts_all = 0;

                // Creates or updates the voucher head for this organisation, community, user,
                // range and header. Every line written below is attached to the returned RetVID.
                long RetVID = new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_InsUpdate(AppOrganCode, AppCommID, AppUserCode, StartDate, EndDate,
                    AppCompany, AppVoucher_Type, AppFiscal_Year, AppAccounting_Period, AppVID, AppEnter);

                /*********************************************/
                //实收 start==================================
                /*********************************************/
                DataTable dtPaidFilter = new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_PaidFilter(AppCommID, StartDate, EndDate, AppBuildWork);
                // Paid fees. Rows with IsProperty 0 each write one AccWay 0 line for CostID, plus
                // a second line for CommisionCostID when it is non-zero. Other rows only add to
                // the special totals and write no line.
                foreach (DataRow dr in dtPaidFilter.Rows)
                {
                    IsProperty = AppGlobal.StrToInt(dr["IsProperty"].ToString());

                    if (IsProperty == 0)
                    {
                        AccWay = 0;

                        ChargeMode = dr["ChargeMode"].ToString();

                        CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                        RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                        StartTime = AppGlobal.StrDateToDate(dr["FeesStartDate"].ToString());
                        EndTime = AppGlobal.StrDateToDate(dr["FeesEndDate"].ToString());
                        CostID = AppGlobal.StrToLong(dr["CostID"].ToString());
                        SumPaidAmounts = AppGlobal.StrToDec(dr["SumPaidAmount"].ToString());
                        // Late fees are added to SumLateFeeAmounts_all; the line itself gets only
                        // the paid amount.
                        SumLateFeeAmounts = AppGlobal.StrToDec(dr["SumLateFeeAmount"].ToString());
                        //总应收滞纳金
                        SumLateFeeAmounts_all += SumLateFeeAmounts;

                        //实收
                        new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                            AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID,
                                CostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM);

                        CommisionCostID = AppGlobal.StrToLong(dr["CommisionCostID"].ToString());
                        // Example: SumPaidAmount 100, CommisionCostID 7 and SumCommissPaidAmount 5
                        // give two lines, 100 on CostID and 5 on cost 7. Both share the customer,
                        // room and dates.
                        if (CommisionCostID != 0)
                        {
                            SumPaidAmounts = AppGlobal.StrToDec(dr["SumCommissPaidAmount"].ToString());
                            SumLateFeeAmounts = AppGlobal.StrToDec(dr["SumCommissLateFeeAmount"].ToString());

                            //总应收滞纳金
                            SumLateFeeAmounts_all += SumLateFeeAmounts;

                            //实收
                            new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                                AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID,
                                    CommisionCostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM); 
                        }
                    }
                    else
                    {
                        // Special rows: paid and late amounts, including any commission part, are
                        // only added to the special totals.
                        SumPaidAmounts = AppGlobal.StrToDec(dr["SumPaidAmount"].ToString());
                        SumLateFeeAmounts = AppGlobal.StrToDec(dr["SumLateFeeAmount"].ToString());
                        SumPaidAmounts_all += SumPaidAmounts;
                        SumLateFeeAmounts_all_all += SumLateFeeAmounts;

                        CommisionCostID = AppGlobal.StrToLong(dr["CommisionCostID"].ToString());
                        if (CommisionCostID != 0)
                        {
                            SumPaidAmounts = AppGlobal.StrToDec(dr["SumCommissPaidAmount"].ToString());
                            SumLateFeeAmounts = AppGlobal.StrToDec(dr["SumCommissLateFeeAmount"].ToString());
                            SumPaidAmounts_all += SumPaidAmounts;
                            SumLateFeeAmounts_all_all += SumLateFeeAmounts;
                        }
                    }
                }
                dtPaidFilter.Dispose();

                //预收的也是实收
                DataTable dtPaidFilterRefund = new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_AdvancePaidFilter(AppCommID, StartDate, EndDate, AppBuildWork);
                // Advance payments count as paid. Every row writes AccWay 0 lines the same way as
                // fee rows, with no IsProperty check.
                foreach (DataRow dr in dtPaidFilterRefund.Rows)
                {
                    AccWay = 0;

                    ChargeMode = dr["ChargeMode"].ToString();

                    CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                    RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                    StartTime = AppGlobal.StrDateToDate(dr["FeesStartDate"].ToString());
                    EndTime = AppGlobal.StrDateToDate(dr["FeesEndDate"].ToString());
                    CostID = AppGlobal.StrToLong(dr["CostID"].ToString());
                    SumPaidAmounts = AppGlobal.StrToDec(dr["SumPaidAmount"].ToString());
                    SumLateFeeAmounts = AppGlobal.StrToDec(dr["SumLateFeeAmount"].ToString());
                    //总应收滞纳金
                    SumLateFeeAmounts_all += SumLateFeeAmounts;

                    //实收
                    new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                        AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID,
                            CostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM);

                    CommisionCostID = AppGlobal.StrToLong(dr["CommisionCostID"].ToString());
                    if (CommisionCostID != 0)
                    {
                        SumPaidAmounts = AppGlobal.StrToDec(dr["SumCommissPaidAmount"].ToString());
                        SumLateFeeAmounts = AppGlobal.StrToDec(dr["SumCommissLateFeeAmount"].ToString());

                        //总应收滞纳金
                        SumLateFeeAmounts_all += SumLateFeeAmounts;

                        //实收
                        new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                            AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID,
                                CommisionCostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM); 
                    }
                }
                dtPaidFilterRefund.Dispose();

                /*********************************************/
                //预存 start====================================
                /*********************************************/
                //预存
                DataTable dtPrecFilter = new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_PrecFilter(AppCommID, StartDate, EndDate, AppBuildWork);

                // Prepayment deposits. AccountWay decides whether the row's absolute amount counts
                // as a deposit or a refund. The lines carry no dates and cost 0.
                foreach (DataRow dr in dtPrecFilter.Rows)
                {
                    AccWay = AppGlobal.StrToInt(dr["AccountWay"].ToString());

                    CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                    RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                    StartTime = "";
                    EndTime = "";

                    // Only PreCosts rows give a deposit amount; every other AccountWay gives 0.
                    if (AccWay == TWAccountWay.PreCosts)
                    {
                        SumPrecAmounts = Math.Abs(AppGlobal.StrToDec(dr["SumPrecAmount"].ToString()));
                    }
                    else
                    {
                        SumPrecAmounts = 0;
                    }

                    // Only PreRefund rows give a refund amount; both values are taken as absolute,
                    // so -50 becomes 50.
                    if (AccWay == TWAccountWay.PreRefund)
                    {
                        SumRefundAmounts = Math.Abs(AppGlobal.StrToDec(dr["SumPrecAmount"].ToString()));
                    }
                    else
                    {
                        SumRefundAmounts = 0;
                    }

                    // Prepayment lines are not tied to a fee item, so the cost is 0.
                    CostID = 0;

                    AccWay = 3;
                    ChargeMode = dr["ChargeMode"].ToString();

                    AccWay = 4;
                    // The AccWay 4 line is written for every row, even with amount 0. Example: a
                    // PreRefund row of -50 writes 0 under AccWay 4 and then 50 under AccWay 10.
                    SumPaidAmounts = SumPrecAmounts;
                    //预存
                    new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                        AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID, CostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM);

                    // The AccWay 10 line is written only when the refund amount is non-zero.
                    if (SumRefundAmounts != 0)
                    {
                        AccWay = 10;
                        SumPaidAmounts = SumRefundAmounts;
                        //预存
                        new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                            AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID, CostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM);

                    }

                }
                dtPrecFilter.Dispose();



                // Two passes, with i = 0 and then i = 1, passed as the last argument to both
                // prepayment queries. Each pass handles prepayment use rows first and then
                // prepayment refund rows.
                for (int i = 0; i <= 1; i++)
                {
                    DataTable dtPrecPaidFilter = new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_PrecPaidFilter(AppCommID, StartDate, EndDate, AppBuildWork, i);

                    foreach (DataRow dr in dtPrecPaidFilter.Rows)
                    {

                        IsProperty = AppGlobal.StrToInt(dr["IsProperty"].ToString());

                        if (IsProperty == 0)
                        {
                            // The community kind chooses the AccWay for prepayment use lines.
                            if (CommKind == TWCommKind.House)
                            {
                                AccWay = 4;
                            }
                            else
                            {
                                AccWay = 0;
                            }

                            ChargeMode = dr["ChargeMode"].ToString();

                            CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                            RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                            StartTime = AppGlobal.StrDateToDate(dr["FeesStartDate"].ToString());
                            EndTime = AppGlobal.StrDateToDate(dr["FeesEndDate"].ToString());
                            CostID = AppGlobal.StrToLong(dr["CostID"].ToString());
                            SumPaidAmounts = AppGlobal.StrToDec(dr["SumPaidAmount"].ToString());
                            // The late fee is zeroed because prepayment use lines carry only a
                            // paid amount.
                            SumLateFeeAmounts = 0;
                            new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                                AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID,
                                    CostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM);


                            CommisionCostID = AppGlobal.StrToLong(dr["CommisionCostID"].ToString());
                            if (CommisionCostID != 0)
                            {

                                SumPaidAmounts = AppGlobal.StrToDec(dr["SumCommissPaidAmount"].ToString());
                                SumLateFeeAmounts = 0;
                                new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                                    AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID,
                                        CommisionCostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM);


                            }

                        }
                        else
                        {
                            // Special rows only add to SumPaidAmounts_all_pre, including any
                            // commission part, and write no line.
                            SumPaidAmounts = AppGlobal.StrToDec(dr["SumPaidAmount"].ToString());
                            SumLateFeeAmounts = 0;
                            SumPaidAmounts_all_pre += SumPaidAmounts;

                            CommisionCostID = AppGlobal.StrToLong(dr["CommisionCostID"].ToString());
                            if (CommisionCostID != 0)
                            {

                                SumPaidAmounts = AppGlobal.StrToDec(dr["SumCommissPaidAmount"].ToString());
                                SumLateFeeAmounts = 0;
                                SumPaidAmounts_all_pre += SumPaidAmounts;
                            }
                        }

                    }
                    dtPrecPaidFilter.Dispose();


                    //预存退存 1
                    DataTable dtPrecRefundFilter = new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_PrecRefundFilter(AppCommID, StartDate, EndDate, AppBuildWork, i);
                    // Prepayment refunds. Fee rows write lines whose AccWay depends on the
                    // community kind, using absolute amounts.
                    foreach (DataRow dr in dtPrecRefundFilter.Rows)
                    {

                        IsProperty = AppGlobal.StrToInt(dr["IsProperty"].ToString());

                        if (IsProperty == 0)
                        {
                            if (CommKind == TWCommKind.House)
                            {
                                AccWay = 10;
                            }
                            else
                            {
                                AccWay = 9;
                            }


                            ChargeMode = dr["ChargeMode"].ToString();

                            CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                            RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                            StartTime = AppGlobal.StrDateToDate(dr["FeesStartDate"].ToString());
                            EndTime = AppGlobal.StrDateToDate(dr["FeesEndDate"].ToString());
                            CostID = AppGlobal.StrToLong(dr["CostID"].ToString());

                            // Math.Abs makes a negative refund such as -30 into a line amount of
                            // 30.
                            SumPaidAmounts = Math.Abs(AppGlobal.StrToDec(dr["SumPaidAmount"].ToString()));
                            SumLateFeeAmounts = 0;
                            new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                                AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID,
                                    CostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM);

                            CommisionCostID = AppGlobal.StrToLong(dr["CommisionCostID"].ToString());
                            if (CommisionCostID != 0)
                            {
                                SumPaidAmounts = Math.Abs(AppGlobal.StrToDec(dr["SumCommissPaidAmount"].ToString()));
                                SumLateFeeAmounts = 0;
                                new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                                    AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID,
                                        CommisionCostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM);

                            }

                        }
                        else
                        {
                            // Special refund rows add to SumPaidAmounts_all_pre_yf without
                            // Math.Abs, so their sign is kept.
                            SumPaidAmounts = AppGlobal.StrToDec(dr["SumPaidAmount"].ToString());
                            SumLateFeeAmounts = 0;

                            SumPaidAmounts_all_pre_yf += SumPaidAmounts;

                            CommisionCostID = AppGlobal.StrToLong(dr["CommisionCostID"].ToString());
                            if (CommisionCostID != 0)
                            {
                                SumPaidAmounts = AppGlobal.StrToDec(dr["SumCommissPaidAmount"].ToString());
                                SumLateFeeAmounts = 0;
                                SumPaidAmounts_all_pre_yf += SumPaidAmounts;

                            }
                        }
                    }
                    dtPrecRefundFilter.Dispose();
                }


                //退款

                DataTable dtRefundFilter = new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_RefundFilter(AppCommID, StartDate, EndDate, AppBuildWork);
                // Refunds. Fee rows write AccWay 9 lines and add the refund and refund late-fee
                // amounts to the refund totals. Special rows only add to the _yf totals.
                foreach (DataRow dr in dtRefundFilter.Rows)
                {

                    IsProperty = AppGlobal.StrToInt(dr["IsProperty"].ToString());

                    if (IsProperty == 0)
                    {
                        AccWay = 9;

                        ChargeMode = dr["ChargeMode"].ToString();

                        CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                        RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                        StartTime = AppGlobal.StrDateToDate(dr["FeesStartDate"].ToString());
                        EndTime = AppGlobal.StrDateToDate(dr["FeesEndDate"].ToString());
                        CostID = AppGlobal.StrToLong(dr["CostID"].ToString());

                        // The refund amount goes on the line; the refund late fee only goes into
                        // SumRefundDelayAmounts_all.
                        SumPaidAmounts = AppGlobal.StrToDec(dr["SumRefundAmount"].ToString());
                        SumLateFeeAmounts = AppGlobal.StrToDec(dr["SumRefundLateFeeAmount"].ToString());
                        SumRefundAmounts_all += SumPaidAmounts;
                        SumRefundDelayAmounts_all += SumLateFeeAmounts;

                        new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                            AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID,
                                CostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM);

                        CommisionCostID = AppGlobal.StrToLong(dr["CommisionCostID"].ToString());
                        if (CommisionCostID != 0)
                        {

                            // The commission refund is written as its own line on CommisionCostID,
                            // with the same customer, room and dates.
                            SumPaidAmounts = AppGlobal.StrToDec(dr["SumCommissRefundAmount"].ToString());
                            SumLateFeeAmounts = AppGlobal.StrToDec(dr["SumCommissRefundLateFeeAmount"].ToString());
                            SumRefundAmounts_all += SumPaidAmounts;
                            SumRefundDelayAmounts_all += SumLateFeeAmounts;

                            new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                                AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID,
                                    CommisionCostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM);
                        }

                    }
                    else
                    {
                        SumPaidAmounts = AppGlobal.StrToDec(dr["SumRefundAmount"].ToString());
                        SumLateFeeAmounts = AppGlobal.StrToDec(dr["SumRefundLateFeeAmount"].ToString());

                        SumRefundAmounts_all_yf += SumPaidAmounts;
                        SumRefundDelayAmounts_all_yf += SumLateFeeAmounts;

                        CommisionCostID = AppGlobal.StrToLong(dr["CommisionCostID"].ToString());
                        if (CommisionCostID != 0)
                        {
                            SumPaidAmounts = AppGlobal.StrToDec(dr["SumCommissRefundAmount"].ToString());
                            SumLateFeeAmounts = AppGlobal.StrToDec(dr["SumCommissRefundLateFeeAmount"].ToString());
                            SumRefundAmounts_all_yf += SumPaidAmounts;
                            SumRefundDelayAmounts_all_yf += SumLateFeeAmounts;
                        }
                    }
                }
                dtRefundFilter.Dispose();


                //支付方式
                DataTable dtCollectFilter = new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_ModeFilter(RetVID);
                foreach (DataRow dr in dtCollectFilter.Rows)
                {
                    AccWay = 7;

                    ChargeMode = dr["ChargeMode"].ToString();

                    CustID = 0;
                    RoomID = 0;
                    StartTime = "";
                    EndTime = "";
                    CostID = 0;
                    SumPaidAmounts = AppGlobal.StrToDec(dr["SumPaidAmount"].ToString());
                    SumLateFeeAmounts = 0;
                    new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_SecInsUpdateOne(RetVID, AppOrganCode,
                        AppCommID, AppUserCode, StartTime, EndTime, CustID, RoomID,
                            CostID, ChargeMode, AccWay, SumPaidAmounts, IsCIRM);

                }
                dtCollectFilter.Dispose();



                // The closing updates run only when a head was returned: first UpLease, then UpAll
                // with IsCIRM.
                if (RetVID != 0)
                {
                    //更新租户信息
                    new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_UpLease(RetVID);

                    new VelneRo(UFConnStr).UFVoucher_Head_FeesCust_UpAll(RetVID, IsCIRM);
                }

                // VID is stored even when it is 0; the grid reload and button enabling are then
                // skipped.
                VID.Value = RetVID.ToString();
                if (RetVID != 0)
                {
                    LoadData();

                    btnDown.Disabled = false;
                    btnExcel.Disabled = false;
                    btnSend.Disabled = false;

                }
            }
        }


        /// <summary>
        /// Shows the send status of the current voucher. IsSend is cleared first; the date and
        /// result labels are only written when a send record exists.
        /// </summary>
        private void LoadSend()
        {
            IsSend.Value = "";

            long AppVID = AppGlobal.StrToLong(VID.Value.ToString());
            string AppVoucherID = "";

            string sFilter2 = " and VID = " + AppVID.ToString() + " ";
            VelneRo TWRule = new VelneRo(LoginSQLConnStr);
            // This lookup filters on VID alone, without the organisation and user limits used in
            // btnSend_ServerClick.
            DataTable dtUV = TWRule.UFVoucher_Head_Filter(sFilter2, "");
            if (dtUV.Rows.Count > 0)
            {
                DataRow dr = dtUV.Rows[0];
                AppVoucherID = dr["VoucherID"].ToString();
            }
            dtUV.Dispose();

            // An empty voucher id means no head was found, so no send record is looked up.
            if (AppVoucherID != "")
            {
                string sFilter3 = " and VoucherID = '" + SqlText(AppVoucherID) + "' ";
                DataTable dtUVS = TWRule.UFVoucher_Send_Filter(sFilter3);
                // Only the first send row is shown.
                if (dtUVS.Rows.Count > 0)
                {
                    DataRow dr = dtUVS.Rows[0];

                    IsSend.Value = dr["IsSend"].ToString();
                    lbSendDate.Text = dr["SendDate"].ToString();
                    lbResultCode.Text = dr["ResultCode"].ToString();
                    lbResultdescription.Text = dr["Resultdescription"].ToString();
                }
                dtUVS.Dispose();
            }
        }

        /// <summary>
        /// Turns null into an empty string and doubles each single quote, so "a'b" becomes "a''b"
        /// before it is placed between quotes in a filter.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }
    }
}
