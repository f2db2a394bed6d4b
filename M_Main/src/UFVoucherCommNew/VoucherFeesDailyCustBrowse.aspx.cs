/*
 * Runs a background-style generation job for daily receipt vouchers and pages through its results,
 * driven by a worker object kept in session state between requests. A click on the generate button
 * copies the form's dates, company, voucher type, period and other choices into the worker and
 * calls runwork. The page then navigates back to itself, and Page_Load reads the worker's State on
 * each request. While State is 1 the page shows progress and reloads itself every second. State 2
 * or 3 shows the outcome, puts the run's inputs back on the form, and removes the worker from
 * session.
 */
namespace M_Main.UFVoucherCommNew
{
    using M_Main;
    using Model;
    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Wuqi.Webdiyer;

    /// <summary>
    /// Page code-behind; the controls below are bound to markup elements of the same id, and all
    /// event wiring happens in InitializeComponent, called from OnInit.
    /// </summary>
    public class VoucherFeesDailyCustBrowse : Libraries.BasePage
    {
        protected Label lab_state;
        protected Label lab_jg;
        protected DataGrid DGrid;
        protected AspNetPager ANPCut;
        /// <summary>
        /// Id of the generated result set. LoadData filters on it, and the download and Excel
        /// redirects pass it on as the VID query parameter.
        /// </summary>
        protected HtmlInputHidden VID;
        protected HtmlInputHidden PageIndex;
        protected HtmlInputText CommName;
        protected HtmlInputButton btnSelComm;
        protected HtmlInputHidden CommID;
        protected HtmlInputHidden hiCommName;
        protected HtmlSelect nYear1;
        protected HtmlSelect nMonth1;
        protected HtmlSelect nDay1;
        protected HtmlSelect nHour1;
        protected HtmlSelect nMinute1;
        protected HtmlSelect nYear2;
        protected HtmlSelect nMonth2;
        protected HtmlSelect nDay2;
        protected HtmlSelect nHour2;
        protected HtmlSelect nMinute2;
        protected HtmlSelect Company;
        protected HtmlSelect Voucher_Type;
        protected HtmlSelect Fiscal_Year;
        protected HtmlSelect Accounting_Period;
        protected HtmlInputText Voucher_ID;
        protected HtmlInputText Enter;
        protected HtmlInputButton btnCreFees;
        protected HtmlInputButton btnSearch;
        protected HtmlInputButton btnDown;
        protected HtmlInputButton btnExcel;
        protected HtmlGenericControl div_load;
        protected DropDownList VouVersionSec;
        /// <summary>
        /// These hidden fields carry the last run's inputs into the first-load block of Page_Load,
        /// which copies them back into the selects after filling them.
        /// </summary>
        protected HtmlInputHidden hiStartDate;
        protected HtmlInputHidden hiEndDate;
        protected HtmlInputHidden hiVoucher_Type;
        protected HtmlInputHidden hiCompany;
        protected HtmlInputHidden hiFiscal_Year;
        protected HtmlInputHidden hiAccounting_Period;
        protected HtmlSelect ChargeMode;
        protected HtmlInputHidden hiVouVersionSec;
        /// <summary>
        /// Worker shared across requests of one session under the key workVoucherCommFeesDailyCust.
        /// It holds the run inputs, State, timing, Percent, ErrMsg and the resulting VID.
        /// </summary>
        protected workVoucherCommFeesDailyCust w;
        protected M_Main.UserControl.OperatMenu mOperatMenu;
        protected M_Main.UserControl.OperatTitle mOperatTitle;

        private void ANPCut_Load(object sender, EventArgs e)
        {
            if (base.Request["PageIndex"] != null)
            {
                try
                {
                    // A PageIndex value that fails to parse is ignored, and the pager keeps its
                    // current index.
                    this.ANPCut.CurrentPageIndex = int.Parse(base.Request["PageIndex"].ToString());
                }
                catch
                {
                }
            }
        }

        private void ANPCut_PageChanged(object src, PageChangedEventArgs e)
        {
            // The new index is also saved to the hidden PageIndex field before the grid reloads,
            // so the chosen page is carried with the form.
            this.ANPCut.CurrentPageIndex = e.NewPageIndex;
            this.PageIndex.Value = e.NewPageIndex.ToString();
            this.LoadData();
        }

        private void btnCreFees_ServerClick(object sender, EventArgs e)
        {
            // A click while State is 1 does nothing, so a second run cannot start while the
            // current one is recorded as running.
            if (this.w.State != 1)
            {
                string strStartDate = "";
                string strEndDate = "";
                int nYear = AppGlobal.StrToInt(this.nYear1.Value.ToString());
                int nMonth = AppGlobal.StrToInt(this.nMonth1.Value.ToString());
                int nDay = AppGlobal.StrToInt(this.nDay1.Value.ToString());
                int nHour = AppGlobal.StrToInt(this.nHour1.Value.ToString());
                int nMinute = AppGlobal.StrToInt(this.nMinute1.Value.ToString());
                // Start and end are each built from the five selects with seconds fixed at "0". On
                // first load these selects default to today 00:00 for the start and today 23:59
                // for the end.
                strStartDate = AppGlobal.CheckDateTime(nYear.ToString(), nMonth.ToString(), nDay.ToString(), nHour.ToString(), nMinute.ToString(), "0");
                nYear = AppGlobal.StrToInt(this.nYear2.Value.ToString());
                nMonth = AppGlobal.StrToInt(this.nMonth2.Value.ToString());
                nDay = AppGlobal.StrToInt(this.nDay2.Value.ToString());
                nHour = AppGlobal.StrToInt(this.nHour2.Value.ToString());
                nMinute = AppGlobal.StrToInt(this.nMinute2.Value.ToString());
                strEndDate = AppGlobal.CheckDateTime(nYear.ToString(), nMonth.ToString(), nDay.ToString(), nHour.ToString(), nMinute.ToString(), "0");
                int cid = AppGlobal.StrToInt(this.CommID.Value.ToString());
                // No run starts when the community id parses to 0.
                if (cid == 0)
                {
                    return;
                }
                string strCommID = this.CommID.Value.ToString();
                string strCommName = this.CommName.Value.ToString();
                string strOrganCode = LoginOrganCorp;
                string strCompany = this.Company.Value.ToString();
                string strVoucher_Type = this.Voucher_Type.Value.ToString();
                string strFiscal_Year = this.Fiscal_Year.Value.ToString();
                string strAccounting_Period = this.Accounting_Period.Value.ToString();
                string strEnter = this.Enter.Value.ToString();
                string strVoucher_ID = this.Voucher_ID.Value.ToString();
                // The charge mode is passed as the selected item's display text, not its value.
                string strChargeMode = this.ChargeMode.Items[this.ChargeMode.SelectedIndex].Text;
                string strUserCode = LoginUserCode;
                // Page_Load runs before this handler, so w is already the session instance, and
                // the inputs set here persist on it for later requests.
                this.btnCreFees.Disabled = true;
                this.div_load.Visible = true;
                this.w.SQLConnStr = LoginSQLConnStr;
                this.w.strCommID = strCommID;
                this.w.strCommName = strCommName;
                this.w.strUserCode = strUserCode;
                this.w.strStartDate = strStartDate;
                this.w.strEndDate = strEndDate;
                this.w.strOrganCode = strOrganCode;
                this.w.strCompany = strCompany;
                this.w.strVoucher_Type = strVoucher_Type;
                this.w.strFiscal_Year = strFiscal_Year;
                this.w.strAccounting_Period = strAccounting_Period;
                this.w.strEnter = strEnter;
                this.w.strVoucher_ID = strVoucher_ID;
                this.w.strChargeMode = strChargeMode;
                this.w.strVouVersionSec = this.VouVersionSec.SelectedValue;
                this.w.ReqPath = base.Request.Path.ToString();
                this.w.runwork();
                // Written before the page renders, this script makes the browser request the page
                // again without a postback. Page_Load then shows whatever State runwork left, and
                // the one-second refresh loop of State 1 takes over from there.
                base.Response.Write("<script language='JavaScript'>location.href='VoucherFeesDailyCustBrowse.aspx';</script>");
            }
        }

        private void btnDown_ServerClick(object sender, EventArgs e)
        {
            string showVouVersionSec = this.VouVersionSec.SelectedValue.ToString();
            showVouVersionSec = showVouVersionSec.ToUpper();
            // The version code is upper-cased before lookup. An empty URL means no redirect, and
            // the page simply renders again.
            string aspx = AppGlobal.GetVouVersionSecCustCreURL(showVouVersionSec);
            if (aspx != "")
            {
                base.Response.Redirect(aspx + "?VID=" + this.VID.Value.ToString());
            }
        }

        private void btnExcel_ServerClick(object sender, EventArgs e)
        {
            base.Response.Redirect("VoucherFeesDailyCustExcelCre.aspx?VID=" + this.VID.Value.ToString());
        }

        /// <summary>
        /// Page_Load is attached here, so this method has to run before the Load event fires.
        /// </summary>
        private void InitializeComponent()
        {
            this.ANPCut.PageChanged += new PageChangedEventHandler(this.ANPCut_PageChanged);
            this.btnCreFees.ServerClick += new EventHandler(this.btnCreFees_ServerClick);
            this.btnDown.ServerClick += new EventHandler(this.btnDown_ServerClick);
            this.btnExcel.ServerClick += new EventHandler(this.btnExcel_ServerClick);
            base.Load += new EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null is returned as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value == null) ? value : value.Replace("'", "''");
        }

        private void LoadData()
        {
            // Both export buttons are re-enabled whenever a result page is shown.
            this.btnDown.Disabled = false;
            this.btnExcel.Disabled = false;
            long lVID = AppGlobal.StrToLong(this.VID.Value.ToString());
            string strWhere = " ";
            // The filter is a run of " and ..." clauses for the callee to append. With VID 123 and
            // organ code A'B it reads " and VID = 123 and isnull(OrganCode,'') = 'A''B' and
            // UserCode = '...'", which limits rows to this run, organisation and user.
            strWhere = ((strWhere + " and VID = " + lVID.ToString() + " ") + " and isnull(OrganCode,'') = '" + SqlText(LoginOrganCorp) + "' ") + " and UserCode = '" + SqlText(LoginUserCode) + "' ";
            int isComm = 1;
            // The callee returns one page of rows for the pager's current index and page size, and
            // reports the total page and record counts through the out parameters.
            DataTable table = new BusinessRule.VelneRo(LoginSQLConnStr).UFVoucher_Entry_CutPage(out int pageCount, out int recordCount, strWhere, this.ANPCut.CurrentPageIndex, this.ANPCut.PageSize, isComm);
            DataView view = table.DefaultView;
            this.DGrid.DataSource = view;
            this.DGrid.DataBind();
            this.ANPCut.RecordCount = recordCount;
            // The pager text shows the record count and "current / total" pages in red. For
            // example, 45 records on index 2 of 3 pages renders 45, 2 and 3.
            this.ANPCut.CustomInfoText = string.Concat(new object[] { "共查询到 <font color=red>", this.ANPCut.RecordCount, "</font> 条记录, 当前第 <font color=red>", this.ANPCut.CurrentPageIndex, " / ", pageCount.ToString(), "</font> 页" });
        }

        private void Page_Load(object sender, EventArgs e)
        {
            // The first request of a session creates the worker, and later requests reuse the same
            // instance.
            if (Session["workVoucherCommFeesDailyCust"] == null)
            {
                this.w = new workVoucherCommFeesDailyCust();
                Session["workVoucherCommFeesDailyCust"] = this.w;
            }
            else
            {
                this.w = (workVoucherCommFeesDailyCust)Session["workVoucherCommFeesDailyCust"];
            }
            switch (this.w.State)
            {
                case 0:
                    this.div_load.Visible = false;
                    break;

                case 1:
                    // Elapsed time is measured from the worker's StartTime to now with two
                    // decimals, followed by the worker's Percent value.
                    this.lab_state.Text = DateTime.Now.Subtract(this.w.StartTime).TotalSeconds.ToString("0.00") + " 秒过去了，完成百分比：" + this.w.Percent.ToString() + " ％";
                    this.btnCreFees.Disabled = true;
                    this.btnDown.Disabled = true;
                    this.btnExcel.Disabled = true;
                    this.div_load.Visible = true;
                    // This startup script reloads the same URL after 1000 ms, so the page keeps
                    // polling the worker until State leaves 1.
                    base.Page.ClientScript.RegisterStartupScript(base.GetType(), "", "<script>window.setTimeout('location.href=location.href',1000);</script>");
                    this.lab_jg.Text = "";
                    break;

                case 2:
                    this.lab_jg.Text = "生成结束,并且成功执行,用时 " + this.w.FinishTime.Subtract(this.w.StartTime).TotalSeconds.ToString("0.00") + " 秒";
                    this.btnCreFees.Disabled = false;
                    this.div_load.Visible = false;
                    // A VID of 0 means there is no result set, so the grid is not loaded.
                    if (this.w.VID != 0L)
                    {
                        this.VID.Value = this.w.VID.ToString();
                        this.LoadData();
                    }
                    // The run's inputs are copied back to the form and hidden fields. After w is
                    // cleared below, the first-load block sees a null worker and restores the
                    // selects from these values.
                    this.CommID.Value = this.w.strCommID;
                    this.CommName.Value = this.w.strCommName;
                    this.hiCommName.Value = this.CommName.Value;
                    this.hiStartDate.Value = this.w.strStartDate;
                    this.hiEndDate.Value = this.w.strEndDate;
                    this.hiVoucher_Type.Value = this.w.strVoucher_Type;
                    this.hiCompany.Value = this.w.strCompany;
                    this.hiFiscal_Year.Value = this.w.strFiscal_Year;
                    this.hiAccounting_Period.Value = this.w.strAccounting_Period;
                    this.Voucher_ID.Value = this.w.strVoucher_ID;
                    this.Enter.Value = this.w.strEnter;
                    this.hiVouVersionSec.Value = this.w.strVouVersionSec;
                    // State is reset before the worker leaves session, so the next request starts
                    // with a fresh worker.
                    this.w.State = 0;
                    if (Session["workVoucherCommFeesDailyCust"] != null)
                    {
                        this.w = null;
                        Session["workVoucherCommFeesDailyCust"] = null;
                        Session.Remove("workVoucherCommFeesDailyCust");
                        break;
                    }
                    break;

                case 3:
                    this.lab_jg.Text = "生成失败！" + this.w.ErrMsg;
                    this.btnCreFees.Disabled = false;
                    this.div_load.Visible = false;
                    // A failed run clears VID and disables both exports, since there is no result
                    // set to download.
                    this.VID.Value = "0";
                    this.btnDown.Disabled = true;
                    this.btnExcel.Disabled = true;
                    this.CommID.Value = this.w.strCommID;
                    this.CommName.Value = this.w.strCommName;
                    this.hiCommName.Value = this.CommName.Value;
                    this.hiStartDate.Value = this.w.strStartDate;
                    this.hiEndDate.Value = this.w.strEndDate;
                    this.hiVoucher_Type.Value = this.w.strVoucher_Type;
                    this.hiCompany.Value = this.w.strCompany;
                    this.hiFiscal_Year.Value = this.w.strFiscal_Year;
                    this.hiAccounting_Period.Value = this.w.strAccounting_Period;
                    this.Voucher_ID.Value = this.w.strVoucher_ID;
                    this.Enter.Value = this.w.strEnter;
                    this.hiVouVersionSec.Value = this.w.strVouVersionSec;
                    this.w.State = 0;
                    if (Session["workVoucherCommFeesDailyCust"] != null)
                    {
                        this.w = null;
                        Session["workVoucherCommFeesDailyCust"] = null;
                        Session.Remove("workVoucherCommFeesDailyCust");
                    }
                    break;
            }
            // Lists are filled only on a non-postback request. Postbacks rely on view state to
            // keep the selections.
            if (!base.IsPostBack)
            {
                this.mOperatTitle.FunType = GlobalNS.EFunctionType.财务接口;
                this.mOperatTitle.FunName = "财务接口";
                this.mOperatTitle.OperName = "收款明细输出";
                this.mOperatMenu.SelChecked = "3";
                this.mOperatMenu.Menu = AppGlobal.MenuVoucherFeesPayment;
                // This block is skipped while a run is in progress (State 1), so the polling
                // reloads do not refill the lists.
                if ((this.w == null) || ((this.w != null) && (this.w.State == 0)))
                {
                    string names = "";
                    int limit = AppGlobal.StrToInt(LoginCommID);
                    // Voucher types and companies are both limited to the login organisation and
                    // the login community id.
                    names = " and isnull(OrganCode,'') = '" + SqlText(LoginOrganCorp) + "' and CommID = " + limit.ToString() + " ";
                    AppGlobal.FillUFDsign(ref this.Voucher_Type, false, names, LoginSQLConnStr);
                    names = " and isnull(OrganCode,'') = '" + SqlText(LoginOrganCorp) + "' and CommID = " + limit.ToString() + " ";
                    AppGlobal.FillUFAccount(ref this.Company, false, names, LoginSQLConnStr);
                    DateTime now = DateTime.Now;
                    AppGlobal.FillYear(ref this.nYear1, false, now.Year);
                    AppGlobal.FillMonth(ref this.nMonth1, false, now.Month);
                    AppGlobal.FillDay(ref this.nDay1, false, now.Day);
                    AppGlobal.FillHour(ref this.nHour1, false, 0);
                    AppGlobal.FillMinute(ref this.nMinute1, false, 0);
                    AppGlobal.FillYear(ref this.nYear2, false, now.Year);
                    AppGlobal.FillMonth(ref this.nMonth2, false, now.Month);
                    AppGlobal.FillDay(ref this.nDay2, false, now.Day);
                    // The end selects default to hour 23 and minute 59, making the default range
                    // cover the whole of today.
                    AppGlobal.FillHour(ref this.nHour2, false, 0x17);
                    AppGlobal.FillMinute(ref this.nMinute2, false, 0x3b);
                    AppGlobal.FillYear(ref this.Fiscal_Year, false, now.Year);
                    AppGlobal.FillMonth(ref this.Accounting_Period, false, now.Month);
                    AppGlobal.FillVouVersionSec(ref this.VouVersionSec, false, true);
                    string val = this.hiVouVersionSec.Value;
                    // The saved version is applied only if it matches an existing item, because
                    // setting a DropDownList SelectedValue that is not in the list throws.
                    if (this.VouVersionSec.Items.FindByValue(val) != null)
                    {
                        this.VouVersionSec.SelectedValue = val;
                    }
                    AppGlobal.FillDictionary(ref this.ChargeMode, true, "ChargeMode", false, LoginSQLConnStr);
                    // If any restore step throws, the remaining fields keep the defaults filled
                    // above.
                    try
                    {
                        DateTime time2;
                        if (this.hiStartDate.Value != "")
                        {
                            time2 = AppGlobal.StrToDate(this.hiStartDate.Value);
                            this.nYear1.Value = time2.Year.ToString();
                            this.nMonth1.Value = time2.Month.ToString();
                            this.nDay1.Value = time2.Day.ToString();
                            this.nHour1.Value = time2.Hour.ToString();
                            this.nMinute1.Value = time2.Minute.ToString();
                        }
                        if (this.hiEndDate.Value != "")
                        {
                            time2 = AppGlobal.StrToDate(this.hiEndDate.Value);
                            this.nYear2.Value = time2.Year.ToString();
                            this.nMonth2.Value = time2.Month.ToString();
                            this.nDay2.Value = time2.Day.ToString();
                            this.nHour2.Value = time2.Hour.ToString();
                            this.nMinute2.Value = time2.Minute.ToString();
                        }
                        if (this.hiVoucher_Type.Value != "")
                        {
                            this.Voucher_Type.Value = this.hiVoucher_Type.Value;
                        }
                        if (this.hiCompany.Value != "")
                        {
                            this.Company.Value = this.hiCompany.Value;
                        }
                        if (this.hiFiscal_Year.Value != "")
                        {
                            this.Fiscal_Year.Value = this.hiFiscal_Year.Value;
                        }
                        if (this.hiAccounting_Period.Value != "")
                        {
                            this.Accounting_Period.Value = this.hiAccounting_Period.Value;
                        }
                    }
                    catch
                    {
                    }
                    // On every such load, the voucher number is reset to "1" and the enterer is
                    // refilled from the login user's sign, replacing any values set in Page_Load's
                    // switch.
                    this.Voucher_ID.Value = "1";
                    this.Enter.Value = AppGlobal.GetUserWorkerSign(LoginUserCode, LoginSQLConnStr);
                    this.CommID.Value = AppGlobal.StrToInt(LoginCommID).ToString();
                    this.CommName.Value = AppGlobal.GetCommName(AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr);
                    this.hiCommName.Value = this.CommName.Value;
                }
                // The community picker is hidden, so runs always use the community id filled from
                // the login.
                this.btnSelComm.Visible = false;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // The handlers must be attached before base.OnInit so that the Load and click events
            // reach this page's methods.
            this.InitializeComponent();
            base.OnInit(e);
        }
    }
}
