/*
 * Runs and monitors a fee-voucher generation job for the logged-in community and shows its result.
 * The job object lives in Session under one key, so every request reads the same instance; its
 * State (0 ready, 1 running, 2 done, 3 failed) decides what Page_Load shows. While State is 1 the
 * page shows elapsed time and percent and reloads itself every second. The create button copies
 * the form filters into the object, calls runwork and navigates back to this page. On done or
 * failed, the filters are copied back to the form and the session entry is dropped; on success the
 * generated VID's entries are paged into the grid, and the download and Excel buttons pass that
 * VID on.
 */
using System;
using System.Data;
using System.Web;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using BusinessRule;
using Model;
using Aspose.Cells;

namespace M_Main.UFVoucherCommNew
{
    public class VoucherFeesDailyCustSecBrowse : Libraries.BasePage
    {
        protected M_Main.UserControl.OperatMenu mOperatMenu;
        protected M_Main.UserControl.OperatTitle mOperatTitle;
        protected System.Web.UI.WebControls.Label lab_state;
        protected System.Web.UI.WebControls.Label lab_jg;

        protected System.Web.UI.WebControls.DataGrid DGrid;
        protected Wuqi.Webdiyer.AspNetPager ANPCut;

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

        protected System.Web.UI.HtmlControls.HtmlGenericControl div_load;

        protected System.Web.UI.WebControls.DropDownList VouVersionSec;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiStartDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiEndDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiVoucher_Type;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiCompany;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiFiscal_Year;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiAccounting_Period;

        protected System.Web.UI.HtmlControls.HtmlSelect ChargeMode;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiVouVersionSec;
        /// <summary>
        /// Job object shared across requests through Session; Page_Load sets it on every request
        /// and sets it to null after a done or failed result has been shown.
        /// </summary>
        protected workVoucherCommFeesDailyCustSec w;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // A new object is stored only when the key is empty, so later requests see the same
            // instance and whatever State, Percent and times it holds.
            if (Session["workVoucherCommFeesDailyCustSec"] == null)
            {
                w = new workVoucherCommFeesDailyCustSec();
                Session["workVoucherCommFeesDailyCustSec"] = w;
            }
            else
            {
                w = (workVoucherCommFeesDailyCustSec)Session["workVoucherCommFeesDailyCustSec"];
            }

            switch (w.State)
            {
                //准备 就绪
                case 0:
                    div_load.Visible = false;
                    break;
                //进行中
                case 1:
                    // Elapsed time is measured from the job's StartTime, not from this request;
                    // for example 12.345 seconds and Percent 40 render as "12.35 秒过去了，完成百分比：40 ％".
                    lab_state.Text = (System.DateTime.Now - w.StartTime).TotalSeconds.ToString("0.00") + " 秒过去了，完成百分比：" + w.Percent.ToString() + " ％";
                    btnCreFees.Disabled = true;
                    btnDown.Disabled = true;
                    btnExcel.Disabled = true;
                    div_load.Visible = true;
                    // The script reloads the page by GET after 1000 ms, so Page_Load runs again as
                    // a non-postback and re-reads State; this repeats until State is no longer 1.
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>window.setTimeout('location.href=location.href',1000);</script>");
                    lab_jg.Text = "";

                    break;
                //完成
                case 2:
                    // Duration is FinishTime minus StartTime, formatted to two decimals.
                    lab_jg.Text = "生成结束,并且成功执行,用时 " + (w.FinishTime - w.StartTime).TotalSeconds.ToString("0.00") + " 秒";
                    btnCreFees.Disabled = false;
                    div_load.Visible = false;

                    // A VID of 0 means there is no voucher id to show, so LoadData, which also
                    // enables the download and Excel buttons, is not called.
                    if (w.VID != 0)
                    {
                        VID.Value = w.VID.ToString();
                        LoadData();
                    }
                    //任务栏参数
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

                    //w处理完毕 转为未准备
                    w.State = 0;
                    if (Session["workVoucherCommFeesDailyCustSec"] != null)
                    {
                        w = null;
                        Session["workVoucherCommFeesDailyCustSec"] = null;
                        Session.Remove("workVoucherCommFeesDailyCustSec");
                    }
                    break;
                //失败
                case 3:
                    lab_jg.Text = "生成失败！" + w.ErrMsg;
                    btnCreFees.Disabled = false;
                    div_load.Visible = false;

                    // With VID set to "0" and both buttons disabled, neither download nor Excel
                    // can be started for a failed run.
                    VID.Value = "0";
                    btnDown.Disabled = true;
                    btnExcel.Disabled = true;

                    //任务栏参数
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

                    //w处理完毕 转为未准备
                    w.State = 0;
                    if (Session["workVoucherCommFeesDailyCustSec"] != null)
                    {
                        w = null;
                        Session["workVoucherCommFeesDailyCustSec"] = null;
                        Session.Remove("workVoucherCommFeesDailyCustSec");
                    }
                    break;
            }

            if (!this.Page.IsPostBack)
            {
                mOperatTitle.FunType = GlobalNS.EFunctionType.财务接口;
                mOperatTitle.FunName = "财务接口";
                mOperatTitle.OperName = "收款合计输出";
                mOperatMenu.SelChecked = "4";
                mOperatMenu.Menu = AppGlobal.MenuVoucherFeesPayment;

                // The lists are filled only when no job is active: w is null after a result was
                // shown, or in state 0 when fresh; during state 1 this block is skipped.
                if (w == null || (w != null && w.State == 0))
                {
                    string Select = "";
                    int CommID = AppGlobal.StrToInt(LoginCommID);
                    // The organ code has single quotes doubled before it is placed in the filter
                    // text, e.g. A'B becomes A''B; CommID is converted to an int first, so only
                    // digits reach the SQL text.
                    Select = " and isnull(OrganCode,'') = '" + (LoginOrganCorp ?? "").Replace("'", "''") + "' and CommID = " + CommID.ToString() + " ";
                    AppGlobal.FillUFDsign(ref Voucher_Type, false, Select, LoginSQLConnStr);
                    Select = " and isnull(OrganCode,'') = '" + (LoginOrganCorp ?? "").Replace("'", "''") + "' and CommID = " + CommID.ToString() + " ";
                    AppGlobal.FillUFAccount(ref Company, false, Select, LoginSQLConnStr);

                    // The default range is today from 00:00 to 23:59, and the fiscal year and
                    // period default to the current year and month.
                    DateTime sj = System.DateTime.Now;

                    AppGlobal.FillYear(ref nYear1, false, sj.Year);
                    AppGlobal.FillMonth(ref nMonth1, false, sj.Month);
                    AppGlobal.FillDay(ref nDay1, false, sj.Day);
                    AppGlobal.FillHour(ref nHour1, false, 0);
                    AppGlobal.FillMinute(ref nMinute1, false, 0);

                    AppGlobal.FillYear(ref nYear2, false, sj.Year);
                    AppGlobal.FillMonth(ref nMonth2, false, sj.Month);
                    AppGlobal.FillDay(ref nDay2, false, sj.Day);
                    AppGlobal.FillHour(ref nHour2, false, 23);
                    AppGlobal.FillMinute(ref nMinute2, false, 59);

                    AppGlobal.FillYear(ref Fiscal_Year, false, sj.Year);
                    AppGlobal.FillMonth(ref Accounting_Period, false, sj.Month);

                    AppGlobal.FillVouVersionSec(ref VouVersionSec, false, true);
                    // hiVouVersionSec is set only by a finished or failed job; the saved version
                    // is selected only when the list contains that value.
                    string Sec_Version = hiVouVersionSec.Value;
                    if (VouVersionSec.Items.FindByValue(Sec_Version) != null)
                    {
                        VouVersionSec.SelectedValue = Sec_Version;
                    }

                    AppGlobal.FillDictionary(ref ChargeMode, true, "ChargeMode", false, LoginSQLConnStr);

                    // Any exception from parsing or assigning a restored value is swallowed, which
                    // also skips the remaining restores after it, leaving their defaults in place.
                    try
                    {
                        if (hiStartDate.Value != "")
                        {
                            DateTime t = AppGlobal.StrToDate(hiStartDate.Value);
                            nYear1.Value = t.Year.ToString();
                            nMonth1.Value = t.Month.ToString();
                            nDay1.Value = t.Day.ToString();
                            nHour1.Value = t.Hour.ToString();
                            nMinute1.Value = t.Minute.ToString();
                        }
                        if (hiEndDate.Value != "")
                        {
                            DateTime t = AppGlobal.StrToDate(hiEndDate.Value);
                            nYear2.Value = t.Year.ToString();
                            nMonth2.Value = t.Month.ToString();
                            nDay2.Value = t.Day.ToString();
                            nHour2.Value = t.Hour.ToString();
                            nMinute2.Value = t.Minute.ToString();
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
                    catch { }
                    // Voucher_ID and Enter are reset here on every fresh load, replacing the
                    // values copied from the job above.
                    Voucher_ID.Value = "1";
                    Enter.Value = AppGlobal.GetUserWorkerSign(LoginUserCode, LoginSQLConnStr);

                    // "this." is needed because the local int CommID declared above hides the
                    // hidden field of the same name inside this block.
                    this.CommID.Value = AppGlobal.StrToInt(LoginCommID).ToString();
                    CommName.Value = AppGlobal.GetCommName(AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr);
                    hiCommName.Value = CommName.Value;
                }
                // Community selection is hidden, so the job always uses the login community.
                btnSelComm.Visible = false;
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // Handlers, including Page_Load itself, are wired before base.OnInit so they exist
            // before the page raises Load and control events.
            InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent()
        {
            this.ANPCut.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.ANPCut_PageChanged);
            this.btnCreFees.ServerClick += new System.EventHandler(this.btnCreFees_ServerClick);
            this.btnDown.ServerClick += new System.EventHandler(this.btnDown_ServerClick);
            this.btnExcel.ServerClick += new System.EventHandler(this.btnExcel_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        private void btnDown_ServerClick(object sender, System.EventArgs e)
        {
            // The target URL depends on the selected voucher version, uppercased; when the lookup
            // returns an empty string no redirect happens and the page simply re-renders.
            string mvouVersionSec = VouVersionSec.SelectedValue.ToString().ToUpper();
            string myurl = AppGlobal.GetVouVersionSecCustCreURL(mvouVersionSec);
            if (myurl != "")
            {
                Response.Redirect(myurl + "?VID=" + VID.Value.ToString());
            }

        }

        private void btnExcel_ServerClick(object sender, System.EventArgs e)
        {
            // VID comes from the hidden field, which LoadData's caller sets after a successful
            // run.
            Response.Redirect("VoucherFeesDailyCustExcelCre.aspx?VID=" + VID.Value.ToString());
        }

        private void LoadData()
        {
            // Enabling these here ties the download and Excel buttons to there being loaded
            // entries for a VID.
            btnDown.Disabled = false;
            btnExcel.Disabled = false;

            long mVID = AppGlobal.StrToLong(VID.Value.ToString());

            // Entries are limited to this VID, the login organ code and the login user, with
            // quotes doubled in the string parts.
            string Select = " ";
            Select = Select + " and VID = " + mVID.ToString() + " ";
            Select = Select + " and isnull(OrganCode,'') = '" + (LoginOrganCorp ?? "").Replace("'", "''") + "' ";
            Select = Select + " and UserCode = '" + (LoginUserCode ?? "").Replace("'", "''") + "' ";

            int PageCount; int RecordCount;
            int Kind = 1;
            VelneRo rule = new VelneRo(LoginSQLConnStr);
            // Only the page at CurrentPageIndex with PageSize rows is fetched; PageCount and
            // RecordCount come back through out parameters for the pager text.
            DataTable myData = rule.UFVoucher_Entry_CutPage(out PageCount, out RecordCount, Select, ANPCut.CurrentPageIndex, ANPCut.PageSize, Kind);
            DataView myDataView = myData.DefaultView;

            DGrid.DataSource = myDataView;
            DGrid.DataBind();

            ANPCut.RecordCount = RecordCount;
            // For example 45 records on page 2 of 3 shows "共查询到 45 条记录, 当前第 2 / 3 页" with the
            // numbers in red.
            ANPCut.CustomInfoText = "共查询到 <font color=red>" + ANPCut.RecordCount.ToString() + "</font> 条记录" + ", 当前第 <font color=red>" + ANPCut.CurrentPageIndex.ToString() + " / " + PageCount.ToString() + "</font> 页";
        }

        private void ANPCut_Load(object sender, System.EventArgs e)
        {
            if (Request["PageIndex"] != null)
            {
                try
                {
                    ANPCut.CurrentPageIndex = int.Parse(Request["PageIndex"].ToString());
                }
                catch { }
            }
        }

        private void ANPCut_PageChanged(Object src, Wuqi.Webdiyer.PageChangedEventArgs e)
        {
            // This is a postback, so VID is read back from its hidden field, which keeps the same
            // voucher's entries across page changes.
            ANPCut.CurrentPageIndex = e.NewPageIndex;
            PageIndex.Value = e.NewPageIndex.ToString();
            this.LoadData();
        }

        private void btnCreFees_ServerClick(object sender, System.EventArgs e)
        {
            // A second click while a job is running does nothing, so the running job's parameters
            // in the shared object are not overwritten.
            if (w.State == 1)
            {
                return;
            }

            int iYear1 = AppGlobal.StrToInt(nYear1.Value.ToString());
            int iMonth1 = AppGlobal.StrToInt(nMonth1.Value.ToString());
            int iDay1 = AppGlobal.StrToInt(nDay1.Value.ToString());
            int iHour1 = AppGlobal.StrToInt(nHour1.Value.ToString());
            int iMinute1 = AppGlobal.StrToInt(nMinute1.Value.ToString());
            // Seconds are always "0", so the start is the selected minute exactly, e.g. 2024, 3,
            // 5, 0, 0 gives the start of that day.
            string strStartDate = AppGlobal.CheckDateTime(iYear1.ToString(), iMonth1.ToString(), iDay1.ToString(), iHour1.ToString(), iMinute1.ToString(), "0");

            int iYear2 = AppGlobal.StrToInt(nYear2.Value.ToString());
            int iMonth2 = AppGlobal.StrToInt(nMonth2.Value.ToString());
            int iDay2 = AppGlobal.StrToInt(nDay2.Value.ToString());
            int iHour2 = AppGlobal.StrToInt(nHour2.Value.ToString());
            int iMinute2 = AppGlobal.StrToInt(nMinute2.Value.ToString());
            // With the default 23:59 end the last minute of the day is included only to its first
            // second.
            string strEndDate = AppGlobal.CheckDateTime(iYear2.ToString(), iMonth2.ToString(), iDay2.ToString(), iHour2.ToString(), iMinute2.ToString(), "0");

            int iCommID = AppGlobal.StrToInt(LoginCommID);
            // Without a login community no job is started and no message is shown.
            if (iCommID == 0)
            {
                return;
            }
            string strCommID = iCommID.ToString();
            string strCommName = AppGlobal.GetCommName(iCommID, LoginSQLConnStr);
            string strOrganCode = LoginOrganCorp;
            string strCompany = Company.Value.ToString();
            string strVoucher_Type = Voucher_Type.Value.ToString();
            string strFiscal_Year = Fiscal_Year.Value.ToString();
            string strAccounting_Period = Accounting_Period.Value.ToString();
            string strEnter = Enter.Value.ToString();
            string strVoucher_ID = Voucher_ID.Value.ToString();
            // The displayed text of the charge mode, not its value, is passed to the job.
            string strChargeMode = ChargeMode.Items[ChargeMode.SelectedIndex].Text;
            string strUserCode = LoginUserCode;
            

            btnCreFees.Disabled = true;
            div_load.Visible = true;
            
            // Every parameter the job needs is stored on the shared session object before runwork
            // is called, since the job reads them from there.
            w.SQLConnStr = LoginSQLConnStr;
            w.strCommID = strCommID;
            w.strCommName = strCommName;
            w.strUserCode = strUserCode;
            w.strStartDate = strStartDate;
            w.strEndDate = strEndDate;
            w.strOrganCode = strOrganCode;
            w.strCompany = strCompany;
            w.strVoucher_Type = strVoucher_Type;
            w.strFiscal_Year = strFiscal_Year;
            w.strAccounting_Period = strAccounting_Period;
            w.strEnter = strEnter;
            w.strVoucher_ID = strVoucher_ID;
            w.strChargeMode = strChargeMode;
            // Saved so a finished or failed run can restore the version selection via
            // hiVouVersionSec.
            w.strVouVersionSec = VouVersionSec.SelectedValue.ToString();
            //回调
            w.ReqPath = Request.Path.ToString();
            w.runwork();
            // The script navigates to this page by GET, so the next load goes through the State
            // switch instead of re-posting the form.
            Response.Write("<script language='JavaScript'>location.href='VoucherFeesDailyCustSecBrowse.aspx';</script>");
        }
    }
}
