/*
 * Builds an accounting voucher for a single payment record and lets the user page through its
 * entries or export them. On the first request, Page_Load fills the voucher type, account set and
 * version lists for the login organization and reads PayID from the query string. InitRecord then
 * loads that payment row into read-only date pickers, the fiscal year and period lists, the labels
 * and the community fields. The generate button reads those controls back, saves the voucher head
 * and stores the returned value in VID. When that value is non-zero, the entries are loaded and
 * the download and Excel buttons are enabled; both buttons redirect with that VID. Hidden fields
 * (PayID, VID, PayUserCode, CommID) carry the state between postbacks.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessRule;

namespace M_Main.UFVoucherComm
{
    public class VoucherFeesPaymentManage : Libraries.BasePage
    {
        /// <summary>
        /// Start date-time pickers (suffix 1) and end pickers (suffix 2); InitRecord fills and
        /// disables them, and btnCreFees_ServerClick reads them back to build the voucher date
        /// range.
        /// </summary>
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
        protected System.Web.UI.HtmlControls.HtmlInputButton btnCreFees;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnDown;
        protected System.Web.UI.HtmlControls.HtmlSelect Company;
        /// <summary>
        /// Holds the value returned by the voucher head insert/update; LoadData filters on it and
        /// the download and Excel redirects append it to their URLs.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden VID;
        protected System.Web.UI.HtmlControls.HtmlSelect Voucher_Type;
        protected System.Web.UI.HtmlControls.HtmlSelect Fiscal_Year;
        protected System.Web.UI.HtmlControls.HtmlSelect Accounting_Period;
        protected System.Web.UI.HtmlControls.HtmlInputText CommName;
        /// <summary>
        /// Filled from the payment row by InitRecord; a CommID that converts to 0 makes the
        /// generate handler stop without saving.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden CommID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiCommName;
        protected System.Web.UI.WebControls.DataGrid DGrid;
        protected Wuqi.Webdiyer.AspNetPager ANPCut;
        /// <summary>
        /// Mirrors the pager's current index; ANPCut_Load reads a request value of the same name to
        /// restore the page.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden PageIndex;
        protected System.Web.UI.HtmlControls.HtmlInputText Voucher_ID;
        protected System.Web.UI.HtmlControls.HtmlInputText Enter;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnExcel;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnReturn;
        /// <summary>
        /// Payment id taken from the query string, or "0" when absent; InitRecord uses it to look
        /// up the payment row.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden PayID;
        protected System.Web.UI.WebControls.Label lbPayAmount;
        protected System.Web.UI.WebControls.Label lbPayDate;
        protected System.Web.UI.WebControls.Label lbPayUserName;
        protected System.Web.UI.WebControls.Label lbGatherDate;
        protected System.Web.UI.WebControls.Label lbAccountDate;
        protected System.Web.UI.WebControls.Label lbPaymentMethods;
        protected System.Web.UI.WebControls.Label lbPayMemo;
        /// <summary>
        /// Payer code from the payment row; it is passed as the clerk when generating and used as
        /// the UserCode filter in LoadData.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden PayUserCode;
        protected System.Web.UI.WebControls.DropDownList VouVersionSec;
        protected M_Main.UserControl.OperatTitle mOperatTitle;

        //------ 页面初始化 ------
        private void Page_Load(object sender, EventArgs e)
        {
            // Setup runs only on the first request, so postbacks do not reset the lists, the
            // pickers or the user's choices.
            if (!this.Page.IsPostBack)
            {
                //------ 操作员的所有功能列表 ------
                this.mOperatTitle.FunType = GlobalNS.EFunctionType.财务接口;
                this.mOperatTitle.FunName = "财务接口";
                this.mOperatTitle.OperName = "交款凭证输出";

                string where = "";

                //------ 凭证类型 ------
                where = " and isnull(OrganCode,'') = '" + this.LoginOrganCorp + "' ";
                // The filter fragment limits the voucher types to the login organization; isnull
                // makes a null OrganCode compare as an empty string.
                AppGlobal.FillUFDsign(ref this.Voucher_Type, false, where, LoginSQLConnStr);

                //------ 帐套号 ------
                where = " and isnull(OrganCode,'') = '" + this.LoginOrganCorp + "' ";
                AppGlobal.FillUFAccount(ref this.Company, false, where, LoginSQLConnStr);

                //------ 版本选择 ------
                AppGlobal.FillVouVersionSec(ref this.VouVersionSec, false);


                // Both exports need a VID, so they stay disabled until a generate call returns a
                // non-zero value.
                this.btnDown.Disabled = true;
                this.btnExcel.Disabled = true;


                //------ 版本 ------
                if (this.Request["Version"] != null)
                {
                    string VouVersion = this.Request["Version"].ToString();
                    // A version is selected only if it exists in the list; any other value leaves
                    // the list's default selection.
                    if (this.VouVersionSec.Items.FindByValue(VouVersion) != null)
                    {
                        this.VouVersionSec.SelectedValue = VouVersion;
                    }
                }
                

                //------ 交款单[PayID] ------
                if (this.Request["PayID"] != null)
                {
                    // The query value passes through ChkNum before it is stored; InitRecord later
                    // converts it with StrToLong before using it in a filter.
                    this.PayID.Value = AppGlobal.ChkNum(this.Request["PayID"].ToString());
                }
                else
                {
                    // With no PayID, InitRecord looks up PayID 0.
                    this.PayID.Value = "0";
                }

                //------ 自动输出凭证 ------
                InitRecord();

                //------ 凭证号(临时)1 ------
                this.Voucher_ID.Value = "1";

                //------ 自动赋值 - 制单人 ------
                this.Enter.Value = AppGlobal.GetUserWorkerSign(LoginUserCode, LoginSQLConnStr); 
                
            }
        }
        //------ 页面初始化 ------

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Attaches the pager, button and page Load handlers; OnInit calls this before base.OnInit.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.Web.UI.Control)this.ANPCut).Load += new System.EventHandler(this.ANPCut_Load);
            this.ANPCut.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.ANPCut_PageChanged);
            this.btnCreFees.ServerClick += new System.EventHandler(this.btnCreFees_ServerClick);
            this.btnDown.ServerClick += new System.EventHandler(this.btnDown_ServerClick);
            this.btnExcel.ServerClick += new System.EventHandler(this.btnExcel_ServerClick);
            this.btnReturn.ServerClick += new System.EventHandler(this.btnReturn_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);
        }


        //------ 自动输出凭证 ------
        private void InitRecord()
        {
            // Converting to long and formatting back means only a number is written into the
            // filter text.
            long PayID = AppGlobal.StrToLong(this.PayID.Value);

            string where = "";

            where = " and PayID = " + PayID.ToString() + " ";

            VelneRo busi = new VelneRo(LoginSQLConnStr);
            DataTable dtblTemp = busi.HSPR_FeesPayment_Filter(where);

            // Only the first matching row is used; with no match, the pickers, the fiscal year and
            // period lists and the labels stay unfilled.
            if (dtblTemp.Rows.Count > 0)
            {
                DataRow dr = dtblTemp.Rows[0];

                // Both bounds feed the pickers. For example, a BeginDate of 2015-03-10 08:30
                // selects year 2015, month 3, day 10, hour 8 and minute 30.
                DateTime BeginDate = AppGlobal.StrToDate(dr["BeginDate"].ToString());
                DateTime EndDate = AppGlobal.StrToDate(dr["EndDate"].ToString());

                this.lbPayAmount.Text = dr["PayAmount"].ToString();
                this.lbPayDate.Text = dr["PayDate"].ToString();
                this.PayUserCode.Value = dr["PayUserCode"].ToString();
                this.lbPayUserName.Text = dr["PayUserName"].ToString();
                this.lbGatherDate.Text = dr["GatherDate"].ToString();
                this.lbAccountDate.Text = dr["AccountDate"].ToString();
                this.lbPaymentMethods.Text = dr["PaymentMethods"].ToString();
                this.lbPayMemo.Text = dr["PayMemo"].ToString();

                AppGlobal.FillYear(ref this.nYear1, false, BeginDate.Year);
                AppGlobal.FillMonth(ref this.nMonth1, false, BeginDate.Month);
                AppGlobal.FillDay(ref this.nDay1, false, BeginDate.Day);
                AppGlobal.FillHour(ref this.nHour1, false, BeginDate.Hour);
                AppGlobal.FillMinute(ref this.nMinute1, false, BeginDate.Minute);

                AppGlobal.FillYear(ref this.nYear2, false, EndDate.Year);
                AppGlobal.FillMonth(ref this.nMonth2, false, EndDate.Month);
                AppGlobal.FillDay(ref this.nDay2, false, EndDate.Day);
                AppGlobal.FillHour(ref this.nHour2, false, EndDate.Hour);
                AppGlobal.FillMinute(ref this.nMinute2, false, EndDate.Minute);

                // Fiscal year and accounting period both come from the start of the range, so a
                // range starting in March selects period 3.
                AppGlobal.FillYear(ref this.Fiscal_Year, false, BeginDate.Year);
                AppGlobal.FillMonth(ref this.Accounting_Period, false, BeginDate.Month);

                // Disabled pickers show the payment's range without letting the user edit it.
                this.nYear1.Disabled = true;
                this.nMonth1.Disabled = true;
                this.nDay1.Disabled = true;
                this.nHour1.Disabled = true;
                this.nMinute1.Disabled = true;

                this.nYear2.Disabled = true;
                this.nMonth2.Disabled = true;
                this.nDay2.Disabled = true;
                this.nHour2.Disabled = true;
                this.nMinute2.Disabled = true;

                this.CommID.Value = dr["CommID"].ToString();
                this.CommName.Value = dr["CommName"].ToString();
                this.hiCommName.Value = this.CommName.Value;
            }

            // The table is disposed once its values have been copied into the controls.
            dtblTemp.Dispose();
        }
        //------ 自动输出凭证 ------



        private void btnDown_ServerClick(object sender, EventArgs e)
        {            
            // The version is upper-cased before the URL lookup; an empty URL means no redirect,
            // and the page simply re-renders.
            string version = this.VouVersionSec.SelectedValue.ToString().ToUpper();

            string strURL = AppGlobal.GetVouVersionSecCreURL(version);
            if (strURL != "")
            {
                this.Response.Redirect(strURL + "?VID=" + this.VID.Value.ToString());
            }
        }

        //------ EXCEL ------
        private void btnExcel_ServerClick(object sender, EventArgs e)
        {
            // Same lookup as the download button, but it uses the Excel URL for the selected
            // version.
            string version = this.VouVersionSec.SelectedValue.ToString().ToUpper();

            string strURL = AppGlobal.GetVouVersionSecExcelURL(version);
            if (strURL != "")
            {
                this.Response.Redirect(strURL + "?VID=" + this.VID.Value.ToString());
            }
        }

        //------ 读取数据 ------
        private void LoadData()
        {

            // Entries are filtered by VID, by the login organization and by the payer code, with
            // any single quotes in the code doubled.
            string UserCode = this.PayUserCode.Value;
           
            //------ 去掉标识 ------
            long sVID = AppGlobal.StrToLong(this.VID.Value.ToString());
            
            //------ 过虑 ------
            string where = " ";
            where = where + " and VID = " + sVID.ToString() + " ";

            //------ 机构号 ------
            where = where + " and isnull(OrganCode,'') = '" + this.LoginOrganCorp + "' ";

            //------ 操作员号 ------
            where = where + " and UserCode = '" + (UserCode ?? "").Replace("'", "''") + "' ";


            int RowCount, PageCount;
            int CheckerID = 1;  //------ 1 : 统一调阶 [非 2 : 逐项调阶] ------

            VelneRo busi = new VelneRo(LoginSQLConnStr);
            // Returns the rows for the pager's current page and size, and sets the total page and
            // row counts through out parameters.
            DataTable dtblTemp = busi.UFVoucher_Entry_CutPage(out PageCount, out RowCount, 
                where, this.ANPCut.CurrentPageIndex, this.ANPCut.PageSize, CheckerID);

            DataView dv_dtbl = dtblTemp.DefaultView;

            DGrid.DataSource = dv_dtbl;
            DGrid.DataBind();

            // The count is applied after binding. For example, with 45 rows on page 2 of 3, the
            // info text reads 45 records, page 2 / 3.
            ANPCut.RecordCount = RowCount;
            ANPCut.CustomInfoText = "共查询到 <font color=red>" + ANPCut.RecordCount.ToString() +
                                   "</font> 条记录, 当前第 <font color=red>" + ANPCut.CurrentPageIndex.ToString() +
                                   " / " + PageCount.ToString() + "</font> 页";
        }
        //------ 读取数据 ------


        //------ 页面再加载 ------
        private void ANPCut_Load(object sender, System.EventArgs e)
        {
            // Restores the page index from the request before pager events run; a value that fails
            // int.Parse is ignored and the index is left unchanged.
            if (this.Request["PageIndex"] != null)
            {
                try
                {
                    ANPCut.CurrentPageIndex = int.Parse(this.Request["PageIndex"].ToString());
                }
                catch
                {
                }
            }
        }
        //------ 页面再加载 ------

        //------ 翻页初始化 ------
        private void ANPCut_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
        {
            // The new index goes into both the pager and the hidden field, so the next postback
            // restores it, and then the grid is reloaded.
            ANPCut.CurrentPageIndex = e.NewPageIndex;
            this.PageIndex.Value = e.NewPageIndex.ToString();

            //------ 列出记录 ------
            LoadData();
        }
        //------ 翻页初始化 ------




        //------ 生成凭证 ------
        private void btnCreFees_ServerClick(object sender, EventArgs e)
        {            
            //------ 日期 ------
            int nYear = AppGlobal.StrToInt(this.nYear1.Value.ToString());
            // Each picker is parsed to an int and turned back into a string for CheckDateTime,
            // with seconds fixed at "0".
            int nMonth = AppGlobal.StrToInt(this.nMonth1.Value.ToString());
            int nDay = AppGlobal.StrToInt(this.nDay1.Value.ToString());
            int nHour = AppGlobal.StrToInt(this.nHour1.Value.ToString());
            int nMinute = AppGlobal.StrToInt(this.nMinute1.Value.ToString());

            // BeginDate and EndDate are passed to the save call as the strings CheckDateTime
            // returns.
            string BeginDate = AppGlobal.CheckDateTime(
                nYear.ToString(), nMonth.ToString(), nDay.ToString(),
                nHour.ToString(), nMinute.ToString(), "0");

            nYear = AppGlobal.StrToInt(this.nYear2.Value.ToString());
            nMonth = AppGlobal.StrToInt(this.nMonth2.Value.ToString());
            nDay = AppGlobal.StrToInt(this.nDay2.Value.ToString());
            nHour = AppGlobal.StrToInt(this.nHour2.Value.ToString());
            nMinute = AppGlobal.StrToInt(this.nMinute2.Value.ToString());

            string EndDate = AppGlobal.CheckDateTime(
                nYear.ToString(), nMonth.ToString(), nDay.ToString(),
                nHour.ToString(), nMinute.ToString(), "0");


            // CommID is converted to an int; the check below uses it to decide whether to save.
            int sCommID = AppGlobal.StrToInt(this.CommID.Value.ToString());


            //------ 业务员号 ------
            string Clerk = this.PayUserCode.Value;

            //------ 职员 ------
            string Personnel = AppGlobal.KeyAll;

            string level_2 = AppGlobal.KeyAll;


            //------ 验证 ------
            if (sCommID == 0)
            {
                // Returning here leaves VID, the grid and the buttons unchanged, and the user sees
                // no message.
                return;
            }


            //------ 新增 / 更新数据表 - 凭证头表: UFVoucher_Head ------

            //------ 帐套 ------
            string OrganID = this.LoginOrganCorp;
            // Account set, voucher type, fiscal year and period are taken from the selected list
            // values.
            string set_of_books = this.Company.Value.ToString();

            //------ 凭证类型 ------
            string voucher_class = this.Voucher_Type.Value.ToString();

            //------ 会计年度 及 期间 ------
            string fiscal_year = this.Fiscal_Year.Value.ToString();
            string accounting_period = this.Accounting_Period.Value.ToString();

            //------ 制单人 ------
            string preparer = this.Enter.Value.ToString();

            //------ 凭证号 ------
            long voucher_num = AppGlobal.StrToInt(this.Voucher_ID.Value.ToString());


            //------ 目前都不使用 ------
            int AskRule = 1;

            VelneRo busi = new VelneRo(this.LoginSQLConnStr);

            //------ 新增 / 更新数据表 - 凭证头表: UFVoucher_Head ------
            long lRecCount = busi.UFVoucher_Head_FeesPayment_InsUpdate(OrganID, sCommID, Clerk, 
                BeginDate, EndDate, set_of_books,
                voucher_class, fiscal_year, accounting_period, voucher_num, preparer, AskRule);


            // VID is stored even when the value is 0. In that case the grid is not loaded and the
            // export buttons keep their previous state.
            this.VID.Value = lRecCount.ToString();
            if (lRecCount != 0)
            {
                //------ 读取数据 ------
                this.LoadData();

                this.btnDown.Disabled = false;
                this.btnExcel.Disabled = false;
            }
        }
        //------ 生成凭证 ------


        //------ 返回 ------
        private void btnReturn_ServerClick(object sender, EventArgs e)
        {
            // Returns to the browse page and passes the selected version along.
            this.Response.Redirect("VoucherFeesPaymentBrowse.aspx?Version=" + this.VouVersionSec.SelectedValue);            
        }

        public VoucherFeesPaymentManage()
        {
        }
    }
}
