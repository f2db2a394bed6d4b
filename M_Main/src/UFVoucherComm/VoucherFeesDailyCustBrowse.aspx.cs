/*
 * Runs a per-user background job that generates payment-detail voucher entries and then pages
 * through its results. A job object is stored in session under "workVoucherCommFeesDailyCust", and
 * each Page_Load branches on its State. State 1 shows progress and reloads the page every second.
 * State 2 shows the finished timing, loads the result grid by VID and copies the job's parameters
 * back into hidden fields. State 3 shows the error the same way without loading results. After
 * state 2 or 3 the session entry is removed, so the next request starts from a fresh object, and
 * on a non-postback request the hidden fields are used to restore the form selections. Generating
 * fills the job from the form and calls runwork. Download, Excel and paging all work from the VID
 * held in a hidden field.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
using Aspose.Cells;
using System.Collections.Generic;
using BusinessRule;

namespace M_Main.UFVoucherComm
{
    /// <summary>
    /// VoucherFeesDailyCustBrowse 的摘要说明。
    /// </summary>
    public class VoucherFeesDailyCustBrowse : Libraries.BasePage
    {
        protected M_Main.UserControl.OperatTitle mOperatTitle;
        protected M_Main.UserControl.OperatMenu mOperatMenu;
        protected System.Web.UI.WebControls.Label lab_state;
        protected System.Web.UI.WebControls.Label lab_jg;
        protected System.Web.UI.WebControls.DataGrid DGrid;
        protected Wuqi.Webdiyer.AspNetPager ANPCut;
        /// <summary>
        /// Hidden field holding the job's result VID, so that paging and the download buttons can
        /// reach the same result set across postbacks.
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
        protected System.Web.UI.HtmlControls.HtmlGenericControl div_load;
        protected System.Web.UI.WebControls.DropDownList VouVersionSec;


        /// <summary>
        /// These hidden fields carry the finished job's parameters from the state switch to the
        /// first-load block below, which re-selects the matching dropdown values.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiStartDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiEndDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiVoucher_Type;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiCompany;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiFiscal_Year;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiAccounting_Period;
        protected System.Web.UI.HtmlControls.HtmlSelect ChargeMode;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiVouVersionSec;



        /// <summary>
        /// Job object taken from session on every request; its State, progress, timing and
        /// parameter fields are the only state shared between this page's requests.
        /// </summary>
        protected workVoucherCommFeesDailyCust w;



        private void Page_Load(object sender, System.EventArgs e)
        {
            // The session slot is created lazily, so a missing or removed entry yields a new job
            // object whose State the switch below reads.
            if (Session["workVoucherCommFeesDailyCust"] == null) 
            {
                w = new workVoucherCommFeesDailyCust();
                Session["workVoucherCommFeesDailyCust"] = w;
            }
            else
            {
                w = (workVoucherCommFeesDailyCust)Session["workVoucherCommFeesDailyCust"];
            }                
            switch (w.State) 
            {
                case 0:   
                    div_load.Visible = false;         
                    break;
                case 1:
                    // Elapsed time is formatted to two decimals; for example 12.345 seconds with
                    // Percent 40 displays "12.35 秒过去了，完成百分比：40 ％".
                    lab_state.Text = (System.DateTime.Now - w.StartTime).TotalSeconds.ToString("0.00") + " 秒过去了，完成百分比：" + w.Percent.ToString() + " ％";
                    btnCreFees.Disabled = true;
                    btnDown.Disabled = true;
                    btnExcel.Disabled = true;
                    div_load.Visible = true;
                    // The startup script reassigns location.href after 1000 ms, which issues a GET
                    // rather than a postback, so polling keeps re-entering this switch until State
                    // leaves 1.
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "",
                        "<script>window.setTimeout('location.href=location.href',1000);</script>");
                    lab_jg.Text = "";
                    break;
                case 2:
                    lab_jg.Text = "生成结束,并且成功执行,用时 " + (w.FinishTime - w.StartTime).TotalSeconds.ToString("0.00") + " 秒";
                    btnCreFees.Disabled = false;
                    div_load.Visible = false;

                    // LoadData runs only for a nonzero VID; LoadData also re-enables the download
                    // and Excel buttons.
                    if (w.VID != 0)
                    {
                        VID.Value = w.VID.ToString();
                        LoadData();
                    }

                    CommID.Value = w.strCommID;
                    CommName.Value = w.strCommName;
                    hiCommName.Value = CommName.Value;
                    hiStartDate.Value = w.strStartDate;//开始时间
                    hiEndDate.Value = w.strEndDate;//结束时间
                    hiVoucher_Type.Value = w.strVoucher_Type;//凭证类别
                      
                    hiCompany.Value = w.strCompany;//账套代码
                    hiFiscal_Year.Value = w.strFiscal_Year;
                    hiAccounting_Period.Value = w.strAccounting_Period;
                    Voucher_ID.Value = w.strVoucher_ID;//凭证编号
                    Enter.Value = w.strEnter;
                    hiVouVersionSec.Value = w.strVouVersionSec;//表头版本号
                    // The job is reset and dropped from session, and w is set to null. As a result
                    // the first-load block below runs full initialization on this same request,
                    // and the next request gets a new job object.
                    w.State = 0;  
                    if (Session["workVoucherCommFeesDailyCust"] != null) 
                    {
                        w = null;
                        Session["workVoucherCommFeesDailyCust"] = null;
                        Session.Remove("workVoucherCommFeesDailyCust");
                    }             
                    break;
                case 3:
                    lab_jg.Text = "生成失败！" + w.ErrMsg;
                    btnCreFees.Disabled = false;
                    div_load.Visible = false;
                    // VID is set to "0" here so that later download, Excel or paging requests do
                    // not use an earlier result set.
                    VID.Value = "0";
                    btnDown.Disabled = true;
                    btnExcel.Disabled = true;
                    CommID.Value = w.strCommID;
                    CommName.Value = w.strCommName;
                    hiCommName.Value = CommName.Value;
                    hiStartDate.Value = w.strStartDate;//开始时间
                    hiEndDate.Value = w.strEndDate;//结束时间
                    hiVoucher_Type.Value = w.strVoucher_Type;//凭证类别
                      
                    hiCompany.Value = w.strCompany;//账套代码
                    hiFiscal_Year.Value = w.strFiscal_Year;
                    hiAccounting_Period.Value = w.strAccounting_Period;
                    Voucher_ID.Value = w.strVoucher_ID;//凭证编号
                    Enter.Value = w.strEnter;
                    hiVouVersionSec.Value = w.strVouVersionSec;//表头版本号
                    w.State = 0;
                    if (Session["workVoucherCommFeesDailyCust"] != null) 
                    {
                        w = null;
                        Session["workVoucherCommFeesDailyCust"] = null;
                        Session.Remove("workVoucherCommFeesDailyCust"); 
                    }
                    break;
            }

            // The job-state switch above has already run, so on a first load the hidden fields it
            // filled are available to the restore logic below.
            if (!Page.IsPostBack)	//回调出发  false
            {
                mOperatTitle.FunType = GlobalNS.EFunctionType.财务接口;
                mOperatTitle.FunName = "财务接口";
                mOperatTitle.OperName = "收款明细输出";
                mOperatMenu.SelChecked = "3";
                mOperatMenu.Menu = AppGlobal.MenuVoucherFeesPayment;
                // This block is skipped while a job is running (State 1), so each one-second
                // polling reload does not rebuild the dropdowns.
                if (w == null || (w != null && w.State == 0))
                {
                    //账套代码加载
                    string p_Condition = "";
                    int CommID_ = AppGlobal.StrToInt(LoginCommID);

                    // The organ code is quote-escaped and the community ID is forced through an
                    // integer conversion before either is concatenated into this filter fragment.
                    p_Condition = " and isnull(OrganCode,'') = '" + SqlEsc(LoginOrganCorp) + "' and CommID = " + CommID_.ToString() + " ";
                    AppGlobal.FillUFDsign(ref Voucher_Type, false, p_Condition, LoginSQLConnStr);//凭证类别代码

                    p_Condition = " and isnull(OrganCode,'') = '" + SqlEsc(LoginOrganCorp) + "' and CommID = " + CommID_.ToString() + " ";
                    AppGlobal.FillUFAccount(ref Company, false, p_Condition, LoginSQLConnStr);//账套代码
                    DateTime t_now = System.DateTime.Now;
                    // The default range runs from today at 00:00 to today at 23:59, as set by the
                    // hour and minute defaults passed below.
                    AppGlobal.FillYear(ref nYear1, false, t_now.Year);
                    AppGlobal.FillMonth(ref nMonth1, false, t_now.Month);
                    AppGlobal.FillDay(ref nDay1, false, t_now.Day);
                    AppGlobal.FillHour(ref nHour1, false, 0);
                    AppGlobal.FillMinute(ref nMinute1, false, 0);

                    AppGlobal.FillYear(ref nYear2, false, t_now.Year);
                    AppGlobal.FillMonth(ref nMonth2, false, t_now.Month);
                    AppGlobal.FillDay(ref nDay2, false, t_now.Day);
                    AppGlobal.FillHour(ref nHour2, false, 23);
                    AppGlobal.FillMinute(ref nMinute2, false, 59);

                    AppGlobal.FillYear(ref Fiscal_Year, false, t_now.Year);
                    AppGlobal.FillMonth(ref Accounting_Period, false, t_now.Month);

                    AppGlobal.FillVouVersionSec(ref VouVersionSec, false, true);
                    // FindByValue guards the assignment, because setting SelectedValue to a value
                    // not in the list would throw.
                    string s = hiVouVersionSec.Value;
                    if (VouVersionSec.Items.FindByValue(s) != null)
                    {
                        VouVersionSec.SelectedValue = s;
                    }

                    AppGlobal.FillDictionary(ref ChargeMode, true, "ChargeMode", false, LoginSQLConnStr);

                    // The empty catch swallows any parse or assignment error. Restores after the
                    // failing one are skipped, and those controls keep the defaults filled above.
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
                    catch
                    {
                    }

                    // This runs after the switch, so these assignments replace the Voucher_ID,
                    // Enter, CommID and CommName values that the switch copied from the job.
                    Voucher_ID.Value = "1";
                    Enter.Value = AppGlobal.GetUserWorkerSign(LoginUserCode, LoginSQLConnStr);

                    CommID.Value = AppGlobal.StrToInt(LoginCommID).ToString();
                    CommName.Value = AppGlobal.GetCommName(AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr);
                    hiCommName.Value = CommName.Value;
                }

                btnSelComm.Visible = false;
            }
        }
        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so the Load and click handlers are attached
        /// before the framework raises those events.
        /// </summary>
        override protected void OnInit(EventArgs e)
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
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        private static string SqlEsc(string value)
        {
            // Doubles each single quote for use inside SQL string literals; for example O'Neil
            // becomes O''Neil. A null input returns null.
            return value == null ? null : value.Replace("'", "''");
        }

        //生成Excel文件，点下载链接即可获得文件
        private void btnDown_ServerClick(object sender, System.EventArgs e)
        {
            // The selected version is upper-cased before the URL lookup. If the lookup returns an
            // empty string, the click does nothing.
            string s = VouVersionSec.SelectedValue.ToString().ToUpper();
            string ReDownURL = AppGlobal.GetVouVersionSecCustCreURL(s);
            if (ReDownURL != "")
            {
                Response.Redirect(ReDownURL + "?VID=" + VID.Value.ToString());
            }
        }

        //生成打印格式，导出EXCEL
        private void btnExcel_ServerClick(object sender, System.EventArgs e)
        {
            // The VID is passed in the query string, so the Excel page works on the same result
            // set the grid shows.
            Response.Redirect("VoucherFeesDailyCustExcelCre.aspx?VID=" + VID.Value.ToString());
        }


        //加载数据
        private void LoadData()
        {
            // The buttons are enabled whenever results are loaded, which ties their availability
            // to a VID having been shown.
            btnDown.Disabled = false;
            btnExcel.Disabled = false;

            // The VID comes from the posted hidden field, so paging postbacks reload the same
            // result set without touching the session job.
            long VID_ = AppGlobal.StrToLong(VID.Value.ToString());

            // The filter limits rows to this VID, the login's organ code and the login user. With
            // VID 42 it reads " and VID = 42 and isnull(OrganCode,'') = '…' and UserCode = '…' ".
            string p_Condition = " ";
            p_Condition = p_Condition + " and VID = " + VID_.ToString() + " ";
            p_Condition = p_Condition + " and isnull(OrganCode,'') = '" + SqlEsc(LoginOrganCorp) + "' ";
            p_Condition = p_Condition + " and UserCode = '" + SqlEsc(LoginUserCode) + "' ";

            int count;//总记录数
            int pageCount;//总页数

            // The fixed sort selector is passed to the paging query unchanged.
            int OrderNo = 1;

            VelneRo TWB = new VelneRo(LoginSQLConnStr);

            // The query returns only the rows for the pager's current page and size, and reports
            // the total record count and page count through its out parameters.
            DataTable IDT = TWB.UFVoucher_Entry_CutPage(out pageCount, out count, p_Condition,
                                                        ANPCut.CurrentPageIndex, ANPCut.PageSize, OrderNo);


            DataView IDV = IDT.DefaultView;

            DGrid.DataSource = IDV;
            DGrid.DataBind();

            // Setting RecordCount lets the pager compute its page links. The info text shows, for
            // example, 57 records and page 2 / 3.
            ANPCut.RecordCount = count;
            ANPCut.CustomInfoText = "共查询到 <font color=red>" + ANPCut.RecordCount.ToString()
                + "</font> 条记录, 当前第 <font color=red>"
                + ANPCut.CurrentPageIndex.ToString() + " / "
                + pageCount.ToString() + "</font> 页";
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
        //cut 换页
        private void ANPCut_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
        {
            // The new index is applied before LoadData, so the query fetches that page. It is also
            // stored in the hidden PageIndex field.
            ANPCut.CurrentPageIndex = e.NewPageIndex;
            PageIndex.Value = e.NewPageIndex.ToString();
            LoadData();
        }

        private void btnCreFees_ServerClick(object sender, System.EventArgs e)
        {
            // A click while a job is already running is ignored, so a second job is not started on
            // the same session object.
            if (w.State == 1) return;
            int Year1 = AppGlobal.StrToInt(nYear1.Value.ToString());
            int Month1 = AppGlobal.StrToInt(nMonth1.Value.ToString());
            int Day1 = AppGlobal.StrToInt(nDay1.Value.ToString());
            int Hour1 = AppGlobal.StrToInt(nHour1.Value.ToString());
            int Minute1 = AppGlobal.StrToInt(nMinute1.Value.ToString());
            // Each date is rebuilt from its five selects with seconds "0"; the default end time of
            // 23:59 therefore becomes 23:59:00.
            string StartDate = AppGlobal.CheckDateTime(Year1.ToString(), Month1.ToString(), Day1.ToString(), Hour1.ToString(), Minute1.ToString(), "0");

            int Year2 = AppGlobal.StrToInt(nYear2.Value.ToString());
            int Month2 = AppGlobal.StrToInt(nMonth2.Value.ToString());
            int Day2 = AppGlobal.StrToInt(nDay2.Value.ToString());
            int Hour2 = AppGlobal.StrToInt(nHour2.Value.ToString());
            int Minute2 = AppGlobal.StrToInt(nMinute2.Value.ToString());
            string EndDate = AppGlobal.CheckDateTime(Year2.ToString(), Month2.ToString(), Day2.ToString(), Hour2.ToString(), Minute2.ToString(), "0");

            int CommID_;
            string CommID__;
            string CommName__;
            string OrganCode__;
            string Company__;
            string Voucher_Type__;
            string Fiscal_Year__;
            string Accounting_Period__;
            string Enter__;
            string Voucher_ID__;
            string ChargeMode__;
            string UserCode__;

            //单位代码
            CommID_ = AppGlobal.StrToInt(CommID.Value.ToString());
            // An unparsable or zero community ID ends the click silently, with no job started and
            // no message shown.
            if (CommID_ == 0)
                return;
            CommID__ = CommID.Value.ToString();
            CommName__ = CommName.Value.ToString();

            //机构代码
            OrganCode__ = LoginOrganCorp;

            //账套代码
            Company__ = Company.Value.ToString();

            //凭证类别代码
            Voucher_Type__ = Voucher_Type.Value.ToString();

            //会计年
            Fiscal_Year__ = Fiscal_Year.Value.ToString();
            //会计月
            Accounting_Period__ = Accounting_Period.Value.ToString();

            Enter__ = Enter.Value.ToString();
            Voucher_ID__ = Voucher_ID.Value.ToString();

            // The charge mode is passed as the selected item's display text, not its value.
            ChargeMode__ = ChargeMode.Items[ChargeMode.SelectedIndex].Text;

            UserCode__ = LoginUserCode;

            btnCreFees.Disabled = true;
            div_load.Visible = true;

            w.SQLConnStr = LoginSQLConnStr;
            w.strCommID = CommID__;
            w.strCommName = CommName__;
            w.strUserCode = UserCode__;

            w.strStartDate = StartDate;
            w.strEndDate = EndDate;

            w.strOrganCode = OrganCode__;
            w.strCompany = Company__;
            w.strVoucher_Type = Voucher_Type__;

            w.strFiscal_Year = Fiscal_Year__;
            w.strAccounting_Period = Accounting_Period__;

            w.strEnter = Enter__;
            w.strVoucher_ID = Voucher_ID__;
            w.strChargeMode = ChargeMode__;

            // The voucher version, start date, end date and other parameters are stored on the
            // job, so the state switch can restore them after the job finishes or fails.
            w.strVouVersionSec = VouVersionSec.SelectedValue;

            // The request path is handed to the job before runwork is called.
            w.ReqPath = Request.Path.ToString();
            w.runwork();

            // After runwork returns, the script navigates back to this page with a GET, so the
            // next Page_Load reads the job's State and starts the polling display.
            Response.Write("<script language='JavaScript'>location.href='VoucherFeesDailyCustBrowse.aspx';</script>");
        }

    }
}
