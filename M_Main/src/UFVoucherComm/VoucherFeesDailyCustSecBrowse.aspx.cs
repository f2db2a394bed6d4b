/*
 * Collects a date-time range, accounting company, voucher type, fiscal year and period, voucher
 * number, enterer, charge mode and voucher version, then runs the voucher generation as a work
 * object kept in session and polls it until it ends. Page_Load reads the work object's State on
 * each request: 0 is idle, 1 shows progress and reloads the page every second, 2 shows the
 * generated entries for the returned VID, and 3 shows the error. In cases 2 and 3 the work object
 * is removed from session. btnCreFees fills the work object, calls runwork and sends the browser
 * back to this page so polling starts. The download and Excel buttons redirect to other pages with
 * the current VID.
 */
namespace M_Main.UFVoucherComm
{
    using BusinessRule;
    using M_Main;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    /// <summary>
    /// The session work object is the only state shared between the button handler and later
    /// polling requests; the controls only carry values between postbacks.
    /// </summary>
    public class VoucherFeesDailyCustSecBrowse : Libraries.BasePage
    {
        #region 声明网页控件
        protected M_Main.UserControl.OperatTitle mOperatTitle;
        protected M_Main.UserControl.OperatMenu mOperatMenu;
        protected Label lab_state;
        protected Label lab_jg;
        protected System.Web.UI.WebControls.DataGrid DGrid;
        protected Wuqi.Webdiyer.AspNetPager ANPCut;
        protected HtmlInputHidden VID, PageIndex;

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
        protected HtmlInputHidden hiStartDate, hiEndDate, hiVoucher_Type, hiCompany, hiFiscal_Year;
        protected HtmlInputHidden hiAccounting_Period;
        protected HtmlSelect ChargeMode;
        protected HtmlInputHidden hiVouVersionSec;
        #endregion

        #region 内存工作
        /// <summary>
        /// Holds the work object taken from session under the key
        /// "workVoucherCommFeesDailyCustSec". Because the same instance is read on every request,
        /// progress written by runwork can be seen by later page loads.
        /// </summary>
        protected workVoucherCommFeesDailyCustSec w;
        #endregion

        private void Page_Load(object sender, System.EventArgs e)
        {
            #region 初始化内存工作变量
            // A fresh work object is created and stored only when the session has none, so a run
            // already in progress is never replaced by a page load.
            if (Session["workVoucherCommFeesDailyCustSec"] == null)
            {
                w = new workVoucherCommFeesDailyCustSec();
                Session["workVoucherCommFeesDailyCustSec"] = w;
            }
            else
            {
                w = (workVoucherCommFeesDailyCustSec)Session["workVoucherCommFeesDailyCustSec"];
            }
            #endregion
            #region 任务状态
            // A State value outside 0 to 3 matches no case, so the page is left unchanged.
            switch (w.State)
            {
                case 0: //未启动
                    div_load.Visible = false;
                    break;

                case 1: //正在执行
                    // Elapsed time is measured from StartTime; for example, 12.5 seconds in with
                    // Percent 40 shows "12.50 秒过去了，完成百分比：40 ％". The create, download and Excel
                    // buttons are disabled so no second run or stale download starts while this
                    // one runs.
                    lab_state.Text = (DateTime.Now - w.StartTime).TotalSeconds.ToString("0.00") + " 秒过去了，完成百分比：" + w.Percent.ToString() + " ％";
                    btnCreFees.Disabled = true;
                    btnDown.Disabled = true;
                    btnExcel.Disabled = true;
                    div_load.Visible = true;
                    // Reloading the same URL after 1000 ms makes Page_Load run again and re-read
                    // State, which is how the progress display advances.
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "",
                        "<script>window.setTimeout('location.href=location.href',1000);</script>");
                    lab_jg.Text = "";
                    break;

                case 2: //正常完成
                    lab_jg.Text = "生成结束,并且成功执行,用时 " + (w.FinishTime - w.StartTime).TotalSeconds.ToString("0.00") + " 秒";
                    btnCreFees.Disabled = false;
                    div_load.Visible = false;
                    // The grid is loaded only when the work returned a non-zero VID; LoadData also
                    // enables the download and Excel buttons.
                    if (w.VID != 0)
                    {
                        VID.Value = w.VID.ToString();
                        LoadData();
                    }

                    // The inputs used for the run are copied back into hidden fields. The
                    // first-load block below then copies the hidden values into the date, company,
                    // type, year and period selectors, so the form shows the same choices after
                    // the redirect.
                    CommID.Value = w.strCommID;
                    CommName.Value = w.strCommName;
                    hiCommName.Value = CommName.Value;

                    hiStartDate.Value = w.strStartDate;
                    hiEndDate.Value = w.strEndDate;
                    hiVoucher_Type.Value = w.strVoucher_Type;
                    hiCompany.Value = w.strCompany;
                    hiFiscal_Year.Value = w.strFiscal_Year;
                    hiAccounting_Period.Value = w.strAccounting_Period;
                    Voucher_ID.Value = w.strVoucher_ID;
                    Enter.Value = w.strEnter;
                    hiVouVersionSec.Value = w.strVouVersionSec;

                    // Resetting State and removing the object from session means the result is
                    // shown once. The next request creates a new work object, and w is null for
                    // the check in the first-load block.
                    w.State = 0;
                    if (Session["workVoucherCommFeesDailyCustSec"] != null)
                    {
                        w = null;
                        Session["workVoucherCommFeesDailyCustSec"] = null;
                        Session.Remove("workVoucherCommFeesDailyCustSec");
                    }
                    break;

                case 3: //异常完成
                    lab_jg.Text = "生成失败！" + w.ErrMsg;
                    btnCreFees.Disabled = false;
                    div_load.Visible = false;
                    // VID is set to "0" and both export buttons are disabled, so nothing is
                    // downloaded after a failed run.
                    VID.Value = "0";
                    btnDown.Disabled = true;
                    btnExcel.Disabled = true;

                    CommID.Value = w.strCommID;
                    CommName.Value = w.strCommName;
                    hiCommName.Value = CommName.Value;

                    hiStartDate.Value = w.strStartDate;
                    hiEndDate.Value = w.strEndDate;
                    hiVoucher_Type.Value = w.strVoucher_Type;
                    hiCompany.Value = w.strCompany;
                    hiFiscal_Year.Value = w.strFiscal_Year;
                    hiAccounting_Period.Value = w.strAccounting_Period;
                    Voucher_ID.Value = w.strVoucher_ID;
                    Enter.Value = w.strEnter;
                    hiVouVersionSec.Value = w.strVouVersionSec;

                    w.State = 0;
                    if (Session["workVoucherCommFeesDailyCustSec"] != null)
                    {
                        w = null;
                        Session["workVoucherCommFeesDailyCustSec"] = null;
                        Session.Remove("workVoucherCommFeesDailyCustSec");
                    }
                    break;
            }
            #endregion

            // Menus and selector lists are filled only on the first GET, which includes the
            // redirect issued after a run is started.
            if (!this.Page.IsPostBack)
            {
                mOperatTitle.FunType = GlobalNS.EFunctionType.财务接口;
                mOperatTitle.FunName = "财务接口";
                mOperatTitle.OperName = "收款合计输出";
                mOperatMenu.SelChecked = "4";
                mOperatMenu.Menu = AppGlobal.MenuVoucherFeesPayment;

                #region 打开界面初始化
                // The lists are filled only when no run is active; w is null right after case 2 or
                // 3.
                if (w == null || (w != null && w.State == 0))
                {
                    string condi = "";
                    int I_CommID = AppGlobal.StrToInt(LoginCommID);
                    // Single quotes in the login organisation code are doubled so it can sit
                    // inside a SQL string literal. The community id is passed as an integer.
                    string S_OrganCorp = (LoginOrganCorp ?? "").Replace("'", "''");
                    condi = " and isnull(OrganCode,'') = '" + S_OrganCorp + "' and CommID = " + I_CommID.ToString() + " ";
                    AppGlobal.FillUFDsign(ref Voucher_Type, false, condi, LoginSQLConnStr);
                    condi = " and isnull(OrganCode,'') = '" + S_OrganCorp + "' and CommID = " + I_CommID.ToString() + " ";
                    AppGlobal.FillUFAccount(ref Company, false, condi, LoginSQLConnStr);

                    // The default range covers today, from 00:00 on the start selectors to 23:59
                    // on the end selectors, and the fiscal year and period default to the current
                    // year and month.
                    DateTime dt = DateTime.Now;
                    AppGlobal.FillYear(ref nYear1, false, dt.Year);
                    AppGlobal.FillMonth(ref nMonth1, false, dt.Month);
                    AppGlobal.FillDay(ref nDay1, false, dt.Day);
                    AppGlobal.FillHour(ref nHour1, false, 0);
                    AppGlobal.FillMinute(ref nMinute1, false, 0);

                    AppGlobal.FillYear(ref nYear2, false, dt.Year);
                    AppGlobal.FillMonth(ref nMonth2, false, dt.Month);
                    AppGlobal.FillDay(ref nDay2, false, dt.Day);
                    AppGlobal.FillHour(ref nHour2, false, 23);
                    AppGlobal.FillMinute(ref nMinute2, false, 59);

                    AppGlobal.FillYear(ref Fiscal_Year, false, dt.Year);
                    AppGlobal.FillMonth(ref Accounting_Period, false, dt.Month);

                    AppGlobal.FillVouVersionSec(ref VouVersionSec, false, true);
                    // The version saved after a run is reselected only if it still exists in the
                    // list, because assigning a missing value to SelectedValue throws.
                    string selVersion = this.hiVouVersionSec.Value;
                    if (this.VouVersionSec.Items.FindByValue(selVersion) != null)
                    {
                        this.VouVersionSec.SelectedValue = selVersion;
                    }
                    AppGlobal.FillDictionary(ref ChargeMode, true, "ChargeMode", false, LoginSQLConnStr);

                    // Any failure while parsing a saved date or setting a selector is swallowed.
                    // Fields not yet restored keep their defaults.
                    try
                    {
                        if (hiStartDate.Value != "")
                        {
                            DateTime R_hiStartDate = AppGlobal.StrToDate(hiStartDate.Value);
                            nYear1.Value = R_hiStartDate.Year.ToString();
                            nMonth1.Value = R_hiStartDate.Month.ToString();
                            nDay1.Value = R_hiStartDate.Day.ToString();
                            nHour1.Value = R_hiStartDate.Hour.ToString();
                            nMinute1.Value = R_hiStartDate.Minute.ToString();
                        }
                        if (hiEndDate.Value != "")
                        {
                            DateTime R_hiEndDate = AppGlobal.StrToDate(hiEndDate.Value);
                            nYear2.Value = R_hiEndDate.Year.ToString();
                            nMonth2.Value = R_hiEndDate.Month.ToString();
                            nDay2.Value = R_hiEndDate.Day.ToString();
                            nHour2.Value = R_hiEndDate.Hour.ToString();
                            nMinute2.Value = R_hiEndDate.Minute.ToString();
                        }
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
                    // These assignments run after the restore, so on first load the voucher number
                    // always shows "1" and the enterer shows the login user's sign. The community
                    // is always the login community.
                    Voucher_ID.Value = "1";
                    Enter.Value = AppGlobal.GetUserWorkerSign(LoginUserCode, LoginSQLConnStr);
                    CommID.Value = AppGlobal.StrToInt(LoginCommID).ToString();
                    CommName.Value = AppGlobal.GetCommName(AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr);
                    hiCommName.Value = CommName.Value;
                }
                #endregion
                // The community picker is hidden, so generation is limited to the login community.
                btnSelComm.Visible = false;
            }
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the Load and button handlers are
        /// attached before those events are raised.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }
        #endregion

        #region 初始化控件
        private void InitializeComponent()
        {
            this.ANPCut.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.ANPCut_PageChanged);
            this.btnCreFees.ServerClick += new System.EventHandler(this.btnCreFees_ServerClick);
            this.btnDown.ServerClick += new System.EventHandler(this.btnDown_ServerClick);
            this.btnExcel.ServerClick += new System.EventHandler(this.btnExcel_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        private void btnDown_ServerClick(object sender, System.EventArgs e)
        {
            // The selected version code is upper-cased before the generator URL is looked up. When
            // no URL is returned, the click does nothing.
            string S_Version = this.VouVersionSec.SelectedValue.ToString().ToUpper();
            string S_CreURL = AppGlobal.GetVouVersionSecCustCreURL(S_Version);
            if (S_CreURL != "")
            {
                Response.Redirect(S_CreURL + "?VID=" + VID.Value.ToString());
            }
        }

        private void btnExcel_ServerClick(object sender, System.EventArgs e)
        {
            // The current VID is passed as it is, including "0" after a failed run.
            Response.Redirect("VoucherFeesDailyCustExcelCre.aspx?VID=" + VID.Value.ToString());
        }

        #region 从数据库读取记录
        /// <summary>
        /// Enables both export buttons and binds one page of entries for the current VID. The
        /// filter also requires the login organisation code and user code, so only rows for this
        /// user and organisation are listed. The total and page counts come back as out parameters
        /// for the pager.
        /// </summary>
        private void LoadData()
        {
            btnDown.Disabled = false;
            btnExcel.Disabled = false;

            // A VID that does not parse yields whatever StrToLong returns, and that value goes
            // straight into the filter.
            long VID = AppGlobal.StrToLong(this.VID.Value.ToString());

            string condi = " ";
            condi = condi + " and VID = " + VID.ToString() + " ";
            condi = condi + " and isnull(OrganCode,'') = '" + (LoginOrganCorp ?? "").Replace("'", "''") + "' ";
            condi = condi + " and UserCode = '" + (LoginUserCode ?? "").Replace("'", "''") + "' ";

            int counts = 0;
            int pagecounts = 0;
            int orderType = 1;
            DataTable dt = new BusinessRule.VelneRo(LoginSQLConnStr).UFVoucher_Entry_CutPage(out pagecounts, out counts, condi, ANPCut.CurrentPageIndex, ANPCut.PageSize, orderType);
            DataView dv = dt.DefaultView;
            DGrid.DataSource = dv;
            DGrid.DataBind();
            ANPCut.RecordCount = counts;
            // For example, 45 records on page 2 of 3 reads "共查询到 45 条记录, 当前第 2 / 3 页" with the
            // numbers in red.
            ANPCut.CustomInfoText = "共查询到 <font color=red>" + ANPCut.RecordCount.ToString()
                + "</font> 条记录, 当前第 <font color=red>"
                + ANPCut.CurrentPageIndex.ToString() + " / " + pagecounts.ToString()
                + "</font> 页";

        }
        #endregion

        #region 点页,自定义事件ANPCut_PageChanged
        private void ANPCut_Load(object sender, System.EventArgs e)
        {
            if (Request["PageIndex"] != null)
            {
                try
                {
                    ANPCut.CurrentPageIndex = int.Parse(Request["PageIndex"].ToString());
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// The new index is set on the pager before LoadData, because LoadData reads
        /// CurrentPageIndex to choose the page. The PageIndex hidden field records it for the
        /// client.
        /// </summary>
        private void ANPCut_PageChanged(Object src, Wuqi.Webdiyer.PageChangedEventArgs e)
        {
            ANPCut.CurrentPageIndex = e.NewPageIndex;
            this.PageIndex.Value = e.NewPageIndex.ToString();
            LoadData();
        }
        #endregion

        /// <summary>
        /// Starting a second run while one is active is ignored.
        /// </summary>
        private void btnCreFees_ServerClick(object sender, System.EventArgs e)
        {
            if (w.State == 1)
            {
                return;
            }

            int nYear1, nMonth1, nDay1, nHour1, nMinute1;
            nYear1 = AppGlobal.StrToInt(this.nYear1.Value.ToString());
            nMonth1 = AppGlobal.StrToInt(this.nMonth1.Value.ToString());
            nDay1 = AppGlobal.StrToInt(this.nDay1.Value.ToString());
            nHour1 = AppGlobal.StrToInt(this.nHour1.Value.ToString());
            nMinute1 = AppGlobal.StrToInt(this.nMinute1.Value.ToString());
            // Each range end is built from its five selectors, with seconds fixed at "0". The
            // CheckDateTime result is stored in the work object as the start and end dates.
            string sDate1 = AppGlobal.CheckDateTime(
                nYear1.ToString(),
                nMonth1.ToString(),
                nDay1.ToString(),
                nHour1.ToString(),
                nMinute1.ToString(),
                "0");

            int nYear2, nMonth2, nDay2, nHour2, nMinute2;
            nYear2 = AppGlobal.StrToInt(this.nYear2.Value.ToString());
            nMonth2 = AppGlobal.StrToInt(this.nMonth2.Value.ToString());
            nDay2 = AppGlobal.StrToInt(this.nDay2.Value.ToString());
            nHour2 = AppGlobal.StrToInt(this.nHour2.Value.ToString());
            nMinute2 = AppGlobal.StrToInt(this.nMinute2.Value.ToString());
            string sDate2 = AppGlobal.CheckDateTime(
                nYear2.ToString(),
                nMonth2.ToString(),
                nDay2.ToString(),
                nHour2.ToString(),
                nMinute2.ToString(),
                "0");

            // If the community id converts to 0, the handler returns without starting a run and
            // shows no message.
            int I_CommID = AppGlobal.StrToInt(CommID.Value.ToString());
            if (I_CommID == 0)
            {
                return;
            }

            string S_CommID = CommID.Value.ToString();
            string CommName = this.CommName.Value.ToString();

            string OrganCode = LoginOrganCorp;
            string Company = this.Company.Value.ToString();
            string Voucher_Type = this.Voucher_Type.Value.ToString();
            string Fiscal_Year = this.Fiscal_Year.Value.ToString();
            string Accounting_Period = this.Accounting_Period.Value.ToString();

            string Enter = this.Enter.Value.ToString();
            string Voucher_ID = this.Voucher_ID.Value.ToString();

            // The charge mode is passed as the selected item's display text, not its value.
            string ChargeMode = this.ChargeMode.Items[this.ChargeMode.SelectedIndex].Text;
            string UserCode = LoginUserCode;

            btnCreFees.Disabled = true;
            div_load.Visible = true;

            #region 建立工作
            // Every input must be set on the work object before runwork, because the run and the
            // later restore in Page_Load read them from the object.
            w.SQLConnStr = LoginSQLConnStr;
            w.strCommID = S_CommID;
            w.strCommName = CommName;
            w.strUserCode = UserCode;
            w.strStartDate = sDate1;
            w.strEndDate = sDate2;
            w.strOrganCode = OrganCode;
            w.strCompany = Company;
            w.strVoucher_Type = Voucher_Type;
            w.strFiscal_Year = Fiscal_Year;
            w.strAccounting_Period = Accounting_Period;
            w.strEnter = Enter;
            w.strVoucher_ID = Voucher_ID;
            w.strChargeMode = ChargeMode;
            w.strVouVersionSec = this.VouVersionSec.SelectedValue;

            w.ReqPath = Request.Path.ToString();
            w.runwork();
            #endregion

            // A client-side redirect to this page makes the next request a GET. Page_Load then
            // finds State 1 and starts the one-second polling.
            Response.Write("<script language='JavaScript'>location.href='VoucherFeesDailyCustSecBrowse.aspx';</script>");
        }
    }
}
