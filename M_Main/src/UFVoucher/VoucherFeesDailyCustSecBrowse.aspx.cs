/*
 * Lets a user choose a community, a date/time range and ledger settings, then hands them to a
 * worker object kept in session and polls that worker's State on each load. While State is 1 the
 * page disables its action buttons and reloads itself every second, showing elapsed time and
 * percent done. On 2 or 3 it copies the worker's saved inputs into visible and hidden fields,
 * shows the result and removes the worker from session. On success with a nonzero VID it loads a
 * paged grid of voucher entries for that VID, organization and user. Download, Excel and send
 * actions then work from VID, and send stores an NC XML payload before LoadSend shows the send
 * status.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.IO;

using BusinessRule;
using Model;
namespace M_Main.UFVoucher
{
    /// <summary>
    /// Code-behind page; the grid, pager and buttons are bound to the handlers wired in
    /// InitializeComponent, and all run state lives in the session worker w.
    /// </summary>
    public class VoucherFeesDailyCustSecBrowse : Libraries.BasePage
    {
        protected M_Main.UserControl.OperatTitle mOperatTitle;
        protected M_Main.UserControl.OperatMenu mOperatMenu;
        protected System.Web.UI.WebControls.Label lab_state;
        protected System.Web.UI.WebControls.Label lab_jg;
        protected System.Web.UI.WebControls.DataGrid DGrid;
        protected Wuqi.Webdiyer.AspNetPager ANPCut;
        /// <summary>
        /// Voucher id from the last successful run; LoadData, paging, download, Excel, send and
        /// LoadSend all filter on it, and a failed run resets it to 0.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden VID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PageIndex;
        protected System.Web.UI.HtmlControls.HtmlInputText CommName;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnSelComm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CommID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiCommName;
        protected System.Web.UI.HtmlControls.HtmlSelect nYear1;
        protected System.Web.UI.HtmlControls.HtmlSelect nMonth1;
        protected System.Web.UI.HtmlControls.HtmlSelect nDay1;
        protected System.Web.UI.HtmlControls.HtmlSelect nHour1;
        protected System.Web.UI.HtmlControls.HtmlSelect nMinute1;
        protected System.Web.UI.HtmlControls.HtmlSelect nYear2;
        protected System.Web.UI.HtmlControls.HtmlSelect nMonth2;
        protected System.Web.UI.HtmlControls.HtmlSelect nDay2;
        protected System.Web.UI.HtmlControls.HtmlSelect nHour2;
        protected System.Web.UI.HtmlControls.HtmlSelect nMinute2;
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
        protected System.Web.UI.WebControls.DropDownList VouVersionSec;
        /// <summary>
        /// The hi* hidden fields carry a finished run's inputs from the State switch into the
        /// first-load block below, which copies them back into the selects.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiStartDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiEndDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiVoucher_Type;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiCompany;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiFiscal_Year;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiAccounting_Period;
        /// <summary>
        /// Filled by LoadSend from the send record's IsSend column; cleared at the start of each
        /// LoadSend call.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden IsSend;
        protected System.Web.UI.WebControls.Label lbSendDate;
        protected System.Web.UI.WebControls.Label lbResultCode;
        protected System.Web.UI.WebControls.Label lbResultdescription;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiVouVersionSec;

        /// <summary>
        /// Worker shared across requests under the session key workVoucherFeesDailyCustSec; its
        /// State drives the switch in Page_Load.
        /// </summary>
        protected workVoucherFeesDailyCustSec w;
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Reuse the worker already in session so a run started on one request can be polled on
            // later ones; a new worker is stored only when none exists.
            if (Session["workVoucherFeesDailyCustSec"] == null)
            {
                w = new workVoucherFeesDailyCustSec();
                Session["workVoucherFeesDailyCustSec"] = w;
            }
            else
            {
                w = (workVoucherFeesDailyCustSec)Session["workVoucherFeesDailyCustSec"];
            }


            // State 0 is idle, 1 is running, 2 is finished and 3 is failed; any other value leaves
            // the page untouched.
            switch (w.State)
            {
                case 0:
                    div_load.Visible = false;
                    break;
                case 1:
                    // Elapsed time is formatted to two decimals, so a run started 3.456 seconds
                    // ago shows 3.46 together with the worker's Percent.
                    lab_state.Text = (System.DateTime.Now - w.StartTime).TotalSeconds.ToString("0.00") + " 秒过去了，完成百分比：" + w.Percent.ToString() + " ％";

                    btnCreFees.Disabled = true;
                    btnDown.Disabled = true;
                    btnExcel.Disabled = true;
                    btnSend.Disabled = true;
                    div_load.Visible = true;
                    //设置1.0秒之后刷新状态
                    this.Page.ClientScript.RegisterStartupScript(
                    this.GetType(), "",
                    "<script>window.setTimeout('location.href=location.href',1000);</script>");
                    lab_jg.Text = "";
                    break;
                case 2://完成
                    lab_jg.Text = "生成结束,并且成功执行,用时 " + (w.FinishTime - w.StartTime).TotalSeconds.ToString("0.00") + " 秒";
                    btnCreFees.Disabled = false;
                    div_load.Visible = false;
                    // A VID of 0 means no voucher was produced, so the grid is not loaded and the
                    // download, Excel and send buttons stay as they were.
                    if (w.VID != 0)
                    {
                        VID.Value = w.VID.ToString();
                        LoadData();
                    }

                    // These copies must happen here, before the !IsPostBack block, because that
                    // block reads the hidden fields to reselect the dropdowns.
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

                    // The worker is reset and removed so the next request creates a fresh one; w
                    // is then null, which lets the !IsPostBack block below refill the form.
                    w.State = 0;
                    if (Session["workVoucherFeesDailyCustSec"] != null)
                    {
                        w = null;
                        Session["workVoucherFeesDailyCustSec"] = null;
                        Session.Remove("workVoucherFeesDailyCustSec");
                    }
                    break;
                case 3://失败
                    // The worker's ErrMsg is appended to the failure text; VID is set to 0 and the
                    // action buttons are disabled so nothing acts on a voucher from this run.
                    lab_jg.Text = "生成失败！" + w.ErrMsg;
                    btnCreFees.Disabled = false;
                    div_load.Visible = false;

                    VID.Value = "0";
                    btnDown.Disabled = true;
                    btnExcel.Disabled = true;
                    btnSend.Disabled = true;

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

                    // Same cleanup as the success case: after this request the session holds no
                    // worker.
                    w.State = 0;
                    if (Session["workVoucherFeesDailyCustSec"] != null)
                    {
                        w = null;
                        Session["workVoucherFeesDailyCustSec"] = null;
                        Session.Remove("workVoucherFeesDailyCustSec");
                    }
                    break;
            }
            // Runs on first load and on each polling GET, but the form is only filled when no run
            // is in progress.
            if (!Page.IsPostBack)
            {
                mOperatTitle.FunType = GlobalNS.EFunctionType.财务接口;
                mOperatTitle.FunName = "财务接口";
                mOperatTitle.OperName = "收款合计输出";
                mOperatMenu.SelChecked = "4";
                mOperatMenu.Menu = AppGlobal.MenuVoucherFeesPayment;

                // w is null right after a finished or failed run was cleared above, and State 0
                // means idle; during a run (State 1) the dropdowns are not refilled.
                if (w == null || (w != null && w.State == 0))
                {
                    string strWhere = "";
                    // Voucher types and ledger accounts are limited to the login organization with
                    // CommID 0; SqlQuote doubles quotes in the organization code.
                    strWhere = " and isnull(OrganCode,'') = '" + SqlQuote(LoginOrganCorp) + "' and CommID = 0 ";
                    AppGlobal.FillUFDsign(ref Voucher_Type, false, strWhere, LoginSQLConnStr);

                    strWhere = " and isnull(OrganCode,'') = '" + SqlQuote(LoginOrganCorp) + "' and CommID = 0 ";
                    AppGlobal.FillUFAccount(ref Company, false, strWhere, LoginSQLConnStr);

                    // Defaults span the whole current day: the start time is 00:00 and the end
                    // time is 23:59 on today's date.
                    DateTime dtNow = DateTime.Now;
                    AppGlobal.FillYear(ref nYear1, false, dtNow.Year);
                    AppGlobal.FillMonth(ref nMonth1, false, dtNow.Month);
                    AppGlobal.FillDay(ref nDay1, false, dtNow.Day);
                    AppGlobal.FillHour(ref nHour1, false, 0);
                    AppGlobal.FillMinute(ref nMinute1, false, 0);
                    AppGlobal.FillYear(ref nYear2, false, dtNow.Year);
                    AppGlobal.FillMonth(ref nMonth2, false, dtNow.Month);
                    AppGlobal.FillDay(ref nDay2, false, dtNow.Day);
                    AppGlobal.FillHour(ref nHour2, false, 23);
                    AppGlobal.FillMinute(ref nMinute2, false, 59);
                    AppGlobal.FillYear(ref Fiscal_Year, false, dtNow.Year);
                    AppGlobal.FillMonth(ref Accounting_Period, false, dtNow.Month);
                    // A saved version is selected only if it exists in the list, so an unknown
                    // value leaves the selection chosen by FillVouVersionSec.
                    AppGlobal.FillVouVersionSec(ref VouVersionSec, false,true);
                    string strVouVersionSecDefault = hiVouVersionSec.Value;
                    if (VouVersionSec.Items.FindByValue(strVouVersionSecDefault) != null)
                    {
                        VouVersionSec.SelectedValue = strVouVersionSecDefault;
                    }

                    // An exception from date parsing or from setting a select skips the remaining
                    // restores and leaves those controls at the defaults set above.
                    try
                    {
                        if (hiStartDate.Value != "")
                        {
                            // The stored start string is split back into the five selects; for
                            // example 2 + 30 minutes past midnight sets nHour1 to 2 and nMinute1
                            // to 30.
                            DateTime cDate = AppGlobal.StrToDate(hiStartDate.Value);
                            nYear1.Value = cDate.Year.ToString();
                            nMonth1.Value = cDate.Month.ToString();
                            nDay1.Value = cDate.Day.ToString();
                            nHour1.Value = cDate.Hour.ToString();
                            nMinute1.Value = cDate.Minute.ToString();
                        }
                        if (hiEndDate.Value != "")
                        {
                            DateTime cDate = AppGlobal.StrToDate(hiEndDate.Value);
                            nYear2.Value = cDate.Year.ToString();
                            nMonth2.Value = cDate.Month.ToString();
                            nDay2.Value = cDate.Day.ToString();
                            nHour2.Value = cDate.Hour.ToString();
                            nMinute2.Value = cDate.Minute.ToString();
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
                    { }

                    // This runs after the restore, so Voucher_ID starts at 1 and Enter is refilled
                    // from the logged-in user's sign on every first load, replacing the values
                    // copied from the worker.
                    Voucher_ID.Value = "1";
                    Enter.Value = AppGlobal.GetUserWorkerSign(LoginUserCode, LoginSQLConnStr);
                }
            }
        }
        #region Web 窗体设计器生成的代码

        /// <summary>
        /// InitializeComponent runs before base.OnInit so that Page_Load and the button and pager
        /// handlers are attached before the Load event fires.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //

            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
            this.ANPCut.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.ANPCut_PageChanged);
            this.btnCreFees.ServerClick += new System.EventHandler(this.btnCreFees_ServerClick);
            this.btnDown.ServerClick += new EventHandler(this.btnDown_ServerClick);
            this.btnExcel.ServerClick += new EventHandler(this.btnExcel_ServerClick);
            this.btnSend.ServerClick += new System.EventHandler(this.btnSend_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; null becomes an
        /// empty string, and a'b becomes a''b.
        /// </summary>
        private static string SqlQuote(string strValue)
        {
            return strValue == null ? "" : strValue.Replace("'", "''");
        }

        private void btnDown_ServerClick(object sender, System.EventArgs e)
        {
            // The selected version is upper-cased before lookup; an empty URL from
            // GetVouVersionSecCustCreURL means no redirect, and the postback simply returns the
            // page.
            string strStandard = VouVersionSec.SelectedValue.ToString().ToUpper();
            string strURL = AppGlobal.GetVouVersionSecCustCreURL(strStandard);
            if (strURL != "")
            {
                Response.Redirect(strURL + "?VID=" + VID.Value.ToString());
            }
        }

        private void btnExcel_ServerClick(object sender, System.EventArgs e)
        {
            // Passes the current VID to the Excel page; VID is 0 after a failed run or before any
            // run.
            Response.Redirect("VoucherFeesDailyCustExcelCre.aspx?VID=" + VID.Value.ToString());
        }

        private void btnSend_ServerClick(object sender, EventArgs e)
        {
            // StrToLong turns VID into a number, so only a numeric value reaches the SQL filter.
            long cVID = AppGlobal.StrToLong(VID.Value.ToString());
            string strVoucherID = "";

            string strContent = "";
            string strCorpCode = "";

            int nCommBillFlag = 0;
            // Any positive login community id sets the bill flag to 1 for the NC XML builder;
            // otherwise it stays 0.
            if (AppGlobal.StrToInt(LoginCommID) > 0)
            {
                nCommBillFlag = 1;
            }

            string strWhere = " and VID = " + cVID.ToString() + " ";

            // Ownership check: entries for this VID must also match the login organization and
            // user.
            string strOwnWhere = strWhere + " and isnull(OrganCode,'') = '" + SqlQuote(LoginOrganCorp) + "' and UserCode = '" + SqlQuote(LoginUserCode) + "' ";
            int nOwnPageCount; int nOwnRecordCount;
            // Only the record count is used; a request for page 1 with size 1 is enough to tell
            // whether any owned entry exists.
            DataTable dtOwn = (new VelneRo(LoginSQLConnStr)).UFVoucher_Entry_CutPage(out nOwnPageCount, out nOwnRecordCount, strOwnWhere, 1, 1, 0);
            dtOwn.Dispose();
            // With no owned entries the handler returns without building XML, inserting a send
            // record or refreshing the send labels.
            if (nOwnRecordCount == 0)
            {
                return;
            }

            // The first head row supplies the voucher id and corp code; with no rows both stay
            // empty and are still passed on.
            DataTable dt = (new VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strWhere, ""));
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];

                strVoucherID = dr["VoucherID"].ToString();
                strCorpCode = dr["UFCorpCode"].ToString();
            }
            dt.Dispose();

            string strVouVersionSec = VouVersionSec.SelectedValue.ToString().ToUpper();

            // Only the NC version builds content and inserts a send record; for any other version
            // the handler goes straight to LoadSend.
            if (strVouVersionSec == "NC")
            {
                // When the builder returns null the content stays empty, and the send record is
                // still inserted with that empty content.
                XmlDocument doc = AppVoucher.GetUFVoucherNC_Xml(LoginSQLConnStr, strWhere, strVoucherID, nCommBillFlag);
                if (doc != null)
                {
                    strContent = doc.OuterXml;
                }

                (new VelneRo(LoginSQLConnStr)).UFVoucher_Send_Insert(strVoucherID, strVouVersionSec, strCorpCode, strContent);

            }

            // Refreshes IsSend and the date and result labels from the stored send record for this
            // VID.
            LoadSend();
        }

        #region funDataGrid

        /// <summary>
        /// Enables the actions that need a voucher, then binds one pager page of entries restricted
        /// to this VID, organization and user.
        /// </summary>
        private void LoadData()
        {
            btnDown.Disabled = false;
            btnExcel.Disabled = false;
            btnSend.Disabled = false;
            long cVID = AppGlobal.StrToLong(VID.Value.ToString());
            string strWhere = " ";
            strWhere = strWhere + " and VID = " + cVID.ToString() + " ";
            strWhere = strWhere + " and isnull(OrganCode,'') = '" + SqlQuote(LoginOrganCorp) + "' ";
            strWhere = strWhere + " and UserCode = '" + SqlQuote(LoginUserCode) + "' ";

            int nPageCount; int nRecordCount;
            int nFlag = 0;
            // The pager's current index and page size are passed through, and the total record and
            // page counts come back as out values.
            DataTable dtbl = (new VelneRo(LoginSQLConnStr)).UFVoucher_Entry_CutPage(out nPageCount, out nRecordCount, strWhere, ANPCut.CurrentPageIndex, ANPCut.PageSize, nFlag);

            DataView dView = dtbl.DefaultView;
            DGrid.DataSource = dView;
            DGrid.DataBind();

            ANPCut.RecordCount = nRecordCount;
            // For 45 records at page 2 of 3, the info text shows 45 and 2 / 3; nPageCount comes
            // from the query, not from the pager.
            ANPCut.CustomInfoText = "共查询到 <font color=red>" + ANPCut.RecordCount.ToString() + "</font> 条记录, 当前第 <font color=red>" + ANPCut.CurrentPageIndex.ToString() + " / " + nPageCount.ToString() + "</font> 页";
        }

        /// <summary>
        /// Reads a PageIndex request value into the pager; a missing value is ignored, and a
        /// non-numeric one is caught and ignored, keeping the current index.
        /// </summary>
        private void ANPCut_Load(object sender, System.EventArgs e)
        {
            if ((Request["PageIndex"] != null))
            {
                try
                {
                    ANPCut.CurrentPageIndex = int.Parse(Request["PageIndex"].ToString());
                }
                catch
                { }
            }
        }

        /// <summary>
        /// The new index is also kept in the PageIndex hidden field before the grid is reloaded for
        /// that page.
        /// </summary>
        private void ANPCut_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
        {
            ANPCut.CurrentPageIndex = e.NewPageIndex;
            PageIndex.Value = e.NewPageIndex.ToString();
            LoadData();
        }
        #endregion
        private void btnCreFees_ServerClick(object sender, System.EventArgs e)
        {
            // While a run is in progress (State 1) a second click is ignored, so only one run per
            // session worker is active.
            if (w.State != 1)
            {
                int nLSYear; int nLSMonth; int nLSDay;
                int nLSHour; int nLSMinute;

                nLSYear = AppGlobal.StrToInt(nYear1.Value.ToString());
                nLSMonth = AppGlobal.StrToInt(nMonth1.Value.ToString());
                nLSDay = AppGlobal.StrToInt(nDay1.Value.ToString());
                nLSHour = AppGlobal.StrToInt(nHour1.Value.ToString());
                nLSMinute = AppGlobal.StrToInt(nMinute1.Value.ToString());
                // Seconds are fixed at "0"; the end date below is built from the second set of
                // selects in the same way.
                string dtLSDate = AppGlobal.CheckDateTime(nLSYear.ToString(), nLSMonth.ToString(), nLSDay.ToString(), nLSHour.ToString(), nLSMinute.ToString(), "0");

                nLSYear = AppGlobal.StrToInt(nYear2.Value.ToString());
                nLSMonth = AppGlobal.StrToInt(nMonth2.Value.ToString());
                nLSDay = AppGlobal.StrToInt(nDay2.Value.ToString());
                nLSHour = AppGlobal.StrToInt(nHour2.Value.ToString());
                nLSMinute = AppGlobal.StrToInt(nMinute2.Value.ToString());
                string dtLEDate = AppGlobal.CheckDateTime(nLSYear.ToString(), nLSMonth.ToString(), nLSDay.ToString(), nLSHour.ToString(), nLSMinute.ToString(), "0"); ;

                int nCommID = AppGlobal.StrToInt(CommID.Value.ToString());
                // A community must be picked: an empty or non-numeric CommID gives 0 and the click
                // returns with nothing started.
                if (nCommID == 0)
                {
                    return;
                }
                string strCommID = CommID.Value.ToString();
                string strCommName = CommName.Value.ToString();
                string strOrganCode = LoginOrganCorp;
                string strCompany = Company.Value.ToString();
                string strVoucher_Type = Voucher_Type.Value.ToString();
                string strFiscal_Year = Fiscal_Year.Value.ToString();
                string strAccounting_Period = Accounting_Period.Value.ToString();
                string strEnter = Enter.Value.ToString();
                string strVoucher_ID = Voucher_ID.Value.ToString();
                string strChargeMode = "";
                string strUserCode = LoginUserCode;

                // Every input is copied onto the worker before runwork, because later requests
                // rebuild the page from w's fields, not from the posted form.
                btnCreFees.Disabled = true;
                div_load.Visible = true;
                w.SQLConnStr = LoginSQLConnStr;
                w.strCommID = strCommID;
                w.strCommName = strCommName;
                w.strUserCode = strUserCode;
                w.strStartDate = dtLSDate;
                w.strEndDate = dtLEDate;
                w.strOrganCode = strOrganCode;
                w.strCompany = strCompany;
                w.strVoucher_Type = strVoucher_Type;
                w.strFiscal_Year = strFiscal_Year;
                w.strAccounting_Period = strAccounting_Period;
                w.strEnter = strEnter;
                w.strVoucher_ID = strVoucher_ID;
                w.strChargeMode = strChargeMode;
                w.strVouVersionSec = VouVersionSec.SelectedValue;
                w.ReqPath = Request.Path.ToString();
                w.runwork();

                // The script sends the browser to this page with a GET, which enters the State
                // switch and starts the one-second polling.
                Response.Write("<script language='JavaScript'>location.href='VoucherFeesDailyCustSecBrowse.aspx';</script>");
            }
        }


        /// <summary>
        /// Shows the send status for the voucher behind the current VID; the labels keep their
        /// previous text when no head or send row is found.
        /// </summary>
        private void LoadSend()
        {
            // Cleared first so an earlier send flag does not survive when no send row matches.
            IsSend.Value = "";
            long cVID = AppGlobal.StrToLong(VID.Value.ToString());
            string strVoucherID = "";
            string strWhere = " and VID = " + cVID.ToString() + " ";
            DataTable dt = (new VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strWhere, ""));
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];

                strVoucherID = dr["VoucherID"].ToString();
            }
            dt.Dispose();

            // An empty voucher id means no head row matched the VID, so no send lookup is made.
            if (strVoucherID != "")
            {
                string strWhere1 = " and VoucherID = '" + SqlQuote(strVoucherID) + "' ";
                DataTable dt1 = (new VelneRo(LoginSQLConnStr).UFVoucher_Send_Filter(strWhere1));
                if (dt1.Rows.Count > 0)
                {
                    DataRow dr1 = dt1.Rows[0];

                    IsSend.Value = dr1["IsSend"].ToString();
                    lbSendDate.Text = dr1["SendDate"].ToString();
                    lbResultCode.Text = dr1["ResultCode"].ToString();
                    lbResultdescription.Text = dr1["Resultdescription"].ToString();
                }
                dt1.Dispose();
            }
        }

    }
}
