/*
 * This page runs a voucher-generation job for the fees of one selected community and shows its
 * progress, result, entry rows and send status. The job is a workVoucherFeesDailyCust object kept
 * in Session, so separate requests share its State, Percent, timestamps and parameters. Page_Load
 * checks State first. While the job runs (State 1), the page reloads itself every second. On
 * success (2) or failure (3), it copies the job's parameters back into the form and drops the job
 * from Session. The generate button fills the job from the form, calls runwork and reloads the
 * page. LoadData pages the entry rows of the current VID, and the send button builds NC XML for
 * that VID and records the send, which LoadSend then shows.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml;

namespace M_Main.UFVoucher
{
	/// <summary>
	/// 收费明细查询
	/// </summary>
	public class VoucherFeesDailyCustBrowse : Libraries.BasePage
	{
		//****页面功能需要2个变量配合使用(VID pageindex)
		/*
				  页面加载处理过程：
				  1：基本数据初始化(新建viewstate变量、数据库、根据不同情况显示控件)
				  2：处理过程(如果是提交，append, update, 执行处理程序)
				  3：读取数据
				 */

        protected M_Main.UserControl.OperatTitle mOperatTitle;
        protected M_Main.UserControl.OperatMenu mOperatMenu;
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
        protected System.Web.UI.HtmlControls.HtmlInputButton btnSend;
        protected System.Web.UI.HtmlControls.HtmlGenericControl div_load;
        protected System.Web.UI.WebControls.DropDownList VouVersionSec;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiStartDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiEndDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiVoucher_Type;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiCompany;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiFiscal_Year;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiAccounting_Period;
        protected System.Web.UI.HtmlControls.HtmlInputHidden IsSend;
        protected System.Web.UI.WebControls.Label lbSendDate;
        protected System.Web.UI.WebControls.Label lbResultCode;
        protected System.Web.UI.WebControls.Label lbResultdescription;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiVouVersionSec;

        /// <summary>
        /// The job shared across requests through Session; Page_Load sets it to null once a
        /// finished or failed job has been reported.
        /// </summary>
        protected workVoucherFeesDailyCust w;

        #region 页面加载判断
        private void Page_Load(object sender, System.EventArgs e)
        {
            //初始化
            if (Session["workVoucherFeesDailyCust"] == null)
            {
                // Created on the first visit and stored at once, so later requests, including the
                // one-second reloads, read the same State, Percent and times from it.
                w = new workVoucherFeesDailyCust();
                Session["workVoucherFeesDailyCust"] = w;
            }
            else
            {
                w = (workVoucherFeesDailyCust)Session["workVoucherFeesDailyCust"];
            }

            //判断页面状况:0页面没做任何事情 1页面在作业中 2作业正常完成 3作业异常终止
            switch (w.State)
            {
                // Idle: no job is running, so the loading panel is hidden.
                case 0:
                    div_load.Visible = false;
                    break;
                // Running: the label shows elapsed seconds to two decimals (a job started 12.345 s
                // ago shows "12.35") and Percent. All action buttons are disabled so neither a
                // second job nor a download can start against partial data.
                case 1:
                    //正在生成中
                    lab_state.Text = (DateTime.Now - w.StartTime).TotalSeconds.ToString("0.00")
                        + " 秒过去了，完成百分比：" + w.Percent.ToString() + " ％";
                    btnCreFees.Disabled = true;
                    btnDown.Disabled = true;
                    btnExcel.Disabled = true;
                    btnSend.Disabled = true;
                    div_load.Visible = true;
                    //生成后刷新
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>window.setTimeout('location.href=location.href',1000);</script>");
                    // The startup script above sets location.href to itself after 1000 ms. That is
                    // a GET, so Page_Load runs again with IsPostBack false and refreshes the
                    // progress until State leaves 1.
                    lab_jg.Text = "";
                    break;
                // Success: the elapsed time is FinishTime minus StartTime, to two decimals.
                case 2:
                    //生成结束,并且成功执行
                    lab_jg.Text = "生成结束,并且成功执行,用时 " + (w.FinishTime - w.StartTime).TotalSeconds.ToString("0.00") + " 秒";
                    btnCreFees.Disabled = false;
                    div_load.Visible = false;
                    //换VID后重新显示
                    if (w.VID != 0)
                    {
                        // A VID of 0 means there is no generated voucher to show, so LoadData,
                        // which also enables Down, Excel and Send, is skipped.
                        VID.Value = w.VID.ToString();
                        LoadData();
                    }
                    //还原参数
                    CommID.Value = w.strCommID;
                    // Restoring into the hidden fields matters because the !IsPostBack block below
                    // runs later in this same request and copies them into the date, type, company
                    // and period selects.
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

                    //恢复初始状态
                    w.State = 0;
                    // 清缓存
                    if (Session["workVoucherFeesDailyCust"] != null)
                    {
                        // Setting w to null lets the `w == null` test below pass, so the lists are
                        // refilled and the restored values are applied in this same request.
                        w = null;
                        Session["workVoucherFeesDailyCust"] = null;
                        Session.Remove("workVoucherFeesDailyCust");
                    }
                    break;
                // Failure: ErrMsg is shown, VID is reset to "0", and download, Excel and send stay
                // disabled because no usable voucher exists. The parameters are restored as in the
                // success case.
                case 3:
                    //作业异常终止
                    lab_jg.Text = "生成失败！" + w.ErrMsg;
                    btnCreFees.Disabled = false;
                    div_load.Visible = false;
                    VID.Value = "0";
                    btnDown.Disabled = true;
                    btnExcel.Disabled = true;
                    btnSend.Disabled = true;
                    //还原参数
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
                    //恢复初始状态
                    w.State = 0;
                    // 清缓存
                    if (Session["workVoucherFeesDailyCust"] != null)
                    {
                        w = null;
                        Session["workVoucherFeesDailyCust"] = null;
                        Session.Remove("workVoucherFeesDailyCust");
                    }
                    break;
            }

            // The generate button and the progress reloads both navigate by GET, so this block
            // also runs on every poll and after a job ends, not just on the first visit.
            if (!this.Page.IsPostBack)
            {
                mOperatTitle.FunType = GlobalNS.EFunctionType.财务接口;
                mOperatTitle.FunName = "财务接口";
                mOperatTitle.OperName = "收款明细输出";

                mOperatMenu.SelChecked = "3";
                mOperatMenu.Menu = AppGlobal.MenuVoucherFeesPayment;

                //判断状态
                if (w == null || (w != null && w.State == 0))
                {
                    string strWhere = "";
                    // Voucher types and accounting sets are limited to the login organisation's
                    // rows with CommID 0; the organisation code is placed straight into the SQL
                    // fragment.
                    strWhere = " and isnull(OrganCode,'') = '" + this.LoginOrganCorp + "' and CommID = 0 ";
                    AppGlobal.FillUFDsign(ref Voucher_Type, false, strWhere, LoginSQLConnStr);

                    strWhere = " and isnull(OrganCode,'') = '" + this.LoginOrganCorp + "' and CommID = 0 ";
                    AppGlobal.FillUFAccount(ref Company, false, strWhere, LoginSQLConnStr);

                    // Defaults run from today 00:00 to today 23:59, with fiscal year and period
                    // set to the current year and month.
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

                    AppGlobal.FillVouVersionSec(ref VouVersionSec, false, true);
                    // The version is restored only when the stored value is one of the filled
                    // items; otherwise the default selection stays.
                    string Value = hiVouVersionSec.Value;
                    if (VouVersionSec.Items.FindByValue(Value) != null)
                    {
                        VouVersionSec.SelectedValue = Value;
                    }

                    // If a date fails to parse, or a select rejects a value, the empty catch
                    // abandons the remaining restores and leaves those fields at their defaults.
                    try
                    {
                        if (hiStartDate.Value != "")
                        {
                            DateTime dt1 = AppGlobal.StrToDate(hiStartDate.Value);
                            nYear1.Value = dt1.Year.ToString();
                            nMonth1.Value = dt1.Month.ToString();
                            nDay1.Value = dt1.Day.ToString();
                            nHour1.Value = dt1.Hour.ToString();
                            nMinute1.Value = dt1.Minute.ToString();
                        }
                        if (hiEndDate.Value != "")
                        {
                            DateTime dt2 = AppGlobal.StrToDate(hiEndDate.Value);
                            nYear2.Value = dt2.Year.ToString();
                            nMonth2.Value = dt2.Month.ToString();
                            nDay2.Value = dt2.Day.ToString();
                            nHour2.Value = dt2.Hour.ToString();
                            nMinute2.Value = dt2.Minute.ToString();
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
                    // These two assignments overwrite the voucher number and enterer that case 2
                    // or 3 copied from the job, setting them to "1" and the login user's worker
                    // sign.
                    Voucher_ID.Value = "1";
                    Enter.Value = AppGlobal.GetUserWorkerSign(this.LoginUserCode, LoginSQLConnStr);
                }
            }
        }
        #endregion

        #region 页面加载初始化
        /// <summary>
        /// InitializeComponent attaches the handlers, including Load → Page_Load, before
        /// base.OnInit, so they are in place before the page raises those events.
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
            this.ANPCut.PageChanged+=new Wuqi.Webdiyer.PageChangedEventHandler(this.ANPCut_PageChanged);
            this.btnCreFees.ServerClick += new System.EventHandler(this.btnCreFees_ServerClick);
            this.btnDown.ServerClick+=new System.EventHandler(this.btnDown_ServerClick);
            this.btnExcel.ServerClick+=new System.EventHandler(this.btnExcel_ServerClick);
            this.btnSend.ServerClick+=new System.EventHandler(this.btnSend_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        #region 页面内按钮事件
        private void btnDown_ServerClick(object sender, System.EventArgs e)
        {
            // The upper-cased version code is mapped to a download page. An empty URL means that
            // version has no page, and the click does nothing.
            string UFV = VouVersionSec.SelectedValue.ToString().ToUpper();
            string URL = AppGlobal.GetVouVersionSecCustCreURL(UFV);
            if (URL != "")
            {
                Response.Redirect(URL + "?VID=" + VID.Value.ToString());
            }
        }
        private void btnExcel_ServerClick(object sender, System.EventArgs e)
        {
            // The Excel page receives the current VID as its only parameter.
            Response.Redirect("VoucherFeesDailyCustExcelCre.aspx?VID=" + VID.Value.ToString());
        }
        private void btnSend_ServerClick(object sender, System.EventArgs e)
        {
            // The VID comes from the hidden field that case 2 and paging keep set.
            long VID = AppGlobal.StrToLong(this.VID.Value.ToString());
            string mVoucherID = "";
            string SendXml = "";
            string UFCorpCode = "";
            int DayProccess = 0;
            // DayProccess becomes 1 only when the login CommID parses to a number above 0; it is
            // passed to the NC XML builder.
            if (AppGlobal.StrToInt(this.LoginCommID) > 0)
            {
                DayProccess = 1;
            }
            string strWhere = " and VID = " + VID.ToString() + " ";
            // The head row is looked up by VID and limited to the login organisation and user,
            // with single quotes doubled. If there is no row, the method returns before sending or
            // refreshing the send labels.
            DataTable Head_DT = new BusinessRule.VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strWhere + " and isnull(OrganCode,'') = '" + (LoginOrganCorp ?? "").Replace("'", "''") + "' and UserCode = '" + (LoginUserCode ?? "").Replace("'", "''") + "' ", "");
            if (Head_DT.Rows.Count > 0)
            {
                DataRow Head_Row = Head_DT.Rows[0];
                mVoucherID = Head_Row["VoucherID"].ToString();
                UFCorpCode = Head_Row["UFCorpCode"].ToString();
            }
            else
            {
                Head_DT.Dispose();
                return;
            }
            Head_DT.Dispose();
            string UFV = VouVersionSec.SelectedValue.ToString().ToUpper();
            // Only the NC version builds XML and inserts a send record. Any other version goes
            // straight to LoadSend. If the builder returns null, an empty string is stored as the
            // XML.
            if (UFV == "NC")
            {
                XmlDocument VoucherXml = AppVoucher.GetUFVoucherNC_Xml(LoginSQLConnStr, strWhere, mVoucherID, DayProccess);
                if (VoucherXml != null)
                {
                    SendXml = VoucherXml.OuterXml;
                }
                new BusinessRule.VelneRo(LoginSQLConnStr).UFVoucher_Send_Insert(mVoucherID, UFV, UFCorpCode, SendXml);
            }
            // Rereads the send record so the labels show the state after this send.
            LoadSend();
        }
        #endregion

        #region 页面数据加载
        private void LoadData()
        {
            // Enabled here because LoadData is reached only when a voucher VID exists.
            btnDown.Disabled = false;
            btnExcel.Disabled = false;
            btnSend.Disabled = false;

            //当前VID
            long VID = AppGlobal.StrToLong(this.VID.Value.ToString());
            string strWhere = " ";
            strWhere += " and VID = " + VID.ToString() + " ";
            strWhere += " and isnull(OrganCode,'') = '" + LoginOrganCorp + "' ";
            strWhere += " and UserCode = '" + this.LoginUserCode + "' ";
            //ANPCut
            int PageCount;
            int RowCount;
            int SumRowCount = 0;
            // SumRowCount is passed as 0. PageCount and RowCount come back as out values for the
            // current page index and page size of the pager.
            DataTable dt = new BusinessRule.VelneRo(LoginSQLConnStr).UFVoucher_Entry_CutPage(out PageCount, out RowCount, strWhere, ANPCut.CurrentPageIndex, ANPCut.PageSize, SumRowCount);
            DataView dv = dt.DefaultView;
            this.DGrid.DataSource = dv;
            this.DGrid.DataBind();

            ANPCut.RecordCount = RowCount;
            // The pager text shows the total record count and "current / PageCount", both taken
            // from the values returned above.
            ANPCut.CustomInfoText = "共查询到 <font color=red>" + ANPCut.RecordCount + "</font> 条记录, 当前第 <font color=red>" +
                ANPCut.CurrentPageIndex + " / " + PageCount.ToString() + "</font> 页";
        }
        #endregion

        #region 翻页事件处理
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
        //页面索引改变的时候
        private void ANPCut_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
        {
            // The new index is also kept in the hidden PageIndex field, and the grid is reloaded
            // for the same VID.
            ANPCut.CurrentPageIndex = e.NewPageIndex;
            this.PageIndex.Value = e.NewPageIndex.ToString();
            LoadData();
        }
        #endregion

        #region 业务逻辑
        private void btnCreFees_ServerClick(object sender, System.EventArgs e)
        {
            // A job already in State 1 is never restarted by a second click.
            if (w.State != 1)
            {
                //开始日期
                int nYear = AppGlobal.StrToInt(nYear1.Value.ToString());
                int nMonth = AppGlobal.StrToInt(nMonth1.Value.ToString());
                int nDay = AppGlobal.StrToInt(nDay1.Value.ToString());
                int nHour = AppGlobal.StrToInt(nHour1.Value.ToString());
                int nMinute = AppGlobal.StrToInt(nMinute1.Value.ToString());
                // CheckDateTime receives the start parts with seconds fixed at "0". StrToInt
                // converts each select value before it is turned back into a string.
                string strStartDate = AppGlobal.CheckDateTime(nYear.ToString(), nMonth.ToString(), nDay.ToString(), nHour.ToString(), nMinute.ToString(), "0");
                //结束日期
                nYear = AppGlobal.StrToInt(nYear2.Value.ToString());
                nMonth = AppGlobal.StrToInt(nMonth2.Value.ToString());
                nDay = AppGlobal.StrToInt(nDay2.Value.ToString());
                nHour = AppGlobal.StrToInt(nHour2.Value.ToString());
                nMinute = AppGlobal.StrToInt(nMinute2.Value.ToString());
                string strEndDate = AppGlobal.CheckDateTime(nYear.ToString(), nMonth.ToString(), nDay.ToString(), nHour.ToString(), nMinute.ToString(), "0");
                //参数
                int CommID = AppGlobal.StrToInt(this.CommID.Value.ToString());
                // A community is required: a CommID of 0 (none chosen or not numeric) returns
                // before the job is touched, and nothing starts.
                if (CommID == 0) { return; }
                string strCommID = this.CommID.Value.ToString();
                string strCommName = this.CommName.Value.ToString();
                string strOrganCode = this.LoginOrganCorp;
                string strCompany = this.Company.Value.ToString();
                string strVoucher_Type = this.Voucher_Type.Value.ToString();
                string strFiscal_Year = this.Fiscal_Year.Value.ToString();
                string strAccounting_Period = this.Accounting_Period.Value.ToString();
                string strEnter = this.Enter.Value.ToString();
                string strVoucher_ID = this.Voucher_ID.Value.ToString();
                string strChargeMode = "";
                string strUserCode = this.LoginUserCode;
                btnCreFees.Disabled = true;
                div_load.Visible = true;
                //执行
                w.SQLConnStr = this.LoginSQLConnStr;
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
                //明细输出版本
                w.strVouVersionSec = VouVersionSec.SelectedValue;
                //路径
                w.ReqPath = this.Request.Path.ToString ();
                //开工
                w.runwork();
                // The script navigates to this page by GET, so the next Page_Load sees State and
                // takes over the progress display.
                Response.Write("<script language='JavaScript'>location.href='VoucherFeesDailyCustBrowse.aspx';</script>");
            }
        }

        private void LoadSend()
        {
            // Cleared first so that no stale value remains when the voucher has no send record.
            IsSend.Value = "";
            long VID = AppGlobal.StrToLong(this.VID.Value.ToString());
            string mVoucherID = "";
            string strWhere = " and VID = " + VID.ToString() + " ";
            // Unlike the send button, this lookup filters only by VID, not by organisation or
            // user.
            DataTable Head_DT = new BusinessRule.VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(strWhere, "");
            if (Head_DT.Rows.Count > 0)
            {
                DataRow Head_Row = Head_DT.Rows[0];
                mVoucherID = Head_Row["VoucherID"].ToString();
            }
            Head_DT.Dispose();
            // Send details are read only when a head row supplied a VoucherID; otherwise the
            // labels keep their previous text.
            if (mVoucherID != "")
            {
                string Send_Where = " and VoucherID = '" + mVoucherID + "' ";
                DataTable Send_DT = new BusinessRule.VelneRo(LoginSQLConnStr).UFVoucher_Send_Filter(Send_Where);
                if (Send_DT.Rows.Count > 0)
                {
                    DataRow Send_Row = Send_DT.Rows[0];
                    // Only the first send row for the voucher is shown.
                    IsSend.Value = Send_Row["IsSend"].ToString();
                    lbSendDate.Text = Send_Row["SendDate"].ToString();
                    lbResultCode.Text = Send_Row["ResultCode"].ToString();
                    lbResultdescription.Text = Send_Row["Resultdescription"].ToString();
                }
                Send_DT.Dispose();
            }
        }
        #endregion

    }
}
