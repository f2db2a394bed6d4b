/*
 * Builds a payment (交款) voucher for one fee payment record and passes it to a version-specific
 * export page. On the first request, Page_Load fills the voucher type, company and version lists
 * and reads PayID. InitRecord then loads that payment, fills the labels and locks the begin/end
 * date selects to its period. btnCreFees sends the period, community, payer and header fields to
 * UFVoucher_Head_FeesPayment_InsUpdate and keeps the returned id in the hidden VID. LoadData and
 * the paging events use that id to list the voucher entries, and the download and Excel buttons
 * redirect with it once it is non-zero.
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

namespace M_Main.UFVoucherCommNew
{
    public class VoucherFeesPaymentManage : Libraries.BasePage
    {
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
        protected HtmlInputButton btnCreFees;
        protected HtmlInputButton btnDown;
        protected HtmlSelect Company;
        /// <summary>
        /// Id of the voucher header returned by btnCreFees. It is kept in a hidden input so later
        /// postbacks (paging, download, Excel) refer to the same voucher.
        /// </summary>
        protected HtmlInputHidden VID;
        protected HtmlSelect Voucher_Type;
        protected HtmlSelect Fiscal_Year;
        protected HtmlSelect Accounting_Period;
        protected HtmlInputText CommName;
        /// <summary>
        /// Community of the loaded payment; a value of 0 makes btnCreFees do nothing.
        /// </summary>
        protected HtmlInputHidden CommID;
        protected HtmlInputHidden hiCommName;
        protected DataGrid DGrid;
        protected Wuqi.Webdiyer.AspNetPager ANPCut;
        protected HtmlInputHidden PageIndex;
        protected HtmlInputText Voucher_ID;
        protected HtmlInputText Enter;
        protected HtmlInputButton btnExcel;
        protected HtmlInputButton btnReturn;
        /// <summary>
        /// Payment record id taken from the request, or "0" when none was given.
        /// </summary>
        protected HtmlInputHidden PayID;
        protected Label lbPayAmount;
        protected Label lbPayDate;
        protected Label lbPayUserName;
        protected Label lbGatherDate;
        protected Label lbAccountDate;
        protected Label lbPaymentMethods;
        protected Label lbPayMemo;
        /// <summary>
        /// Payer code of the loaded payment, used both when creating the voucher and when filtering
        /// its entries.
        /// </summary>
        protected HtmlInputHidden PayUserCode;
        protected DropDownList VouVersionSec;
        protected M_Main.UserControl.OperatTitle mOperatTitle;

        /// <summary>
        /// InitializeComponent runs before base.OnInit so the Load, paging and button handlers are
        /// attached before those events fire. The private Page_Load is wired there explicitly.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();

            base.OnInit(e);
        }

        /// <summary>

        /// 设计器支持所需的方法 - 不要使用代码编辑器修改

        /// 此方法的内容。

        /// </summary>

        private void InitializeComponent()
        {
            this.ANPCut.Load += new System.EventHandler(this.ANPCut_Load);
            this.ANPCut.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.ANPCut_PageChanged);
            this.btnCreFees.ServerClick += new System.EventHandler(this.btnCreFees_ServerClick);
            this.btnDown.ServerClick += new System.EventHandler(this.btnDown_ServerClick);
            this.btnExcel.ServerClick += new System.EventHandler(this.btnExcel_ServerClick);
            this.btnReturn.ServerClick += new System.EventHandler(this.btnReturn_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);

        }

        #region 页面初始加载
        private void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Sets the title shown by the shared OperatTitle user control.
                mOperatTitle.FunType = GlobalNS.EFunctionType.财务接口;
                mOperatTitle.FunName = "财务接口";
                mOperatTitle.OperName = "交款凭证输出";

                string strWhere = "";

                // Voucher types and accounts are limited to rows whose OrganCode equals the login
                // organisation, with NULL treated as empty through isnull.
                strWhere = " and isnull(OrganCode,'') = '" + LoginOrganCorp + "' ";
                AppGlobal.FillUFDsign(ref Voucher_Type, false, strWhere, LoginSQLConnStr);

                strWhere = " and isnull(OrganCode,'') = '" + LoginOrganCorp + "' ";
                AppGlobal.FillUFAccount(ref Company, false, strWhere, LoginSQLConnStr);

                //账套版本
                AppGlobal.FillVouVersionSec(ref VouVersionSec, false);

                // Both export buttons stay disabled until btnCreFees has created a voucher.
                btnDown.Disabled = true; 
                btnExcel.Disabled = true;

                // A Version value from the request preselects the account-set version only when
                // that option exists, so an unknown value keeps the default.
                if (Request["Version"] != null)
                {
                    string strVou = Request["Version"].ToString();

                    if (VouVersionSec.Items.FindByValue(strVou) != null)
                    {
                        VouVersionSec.SelectedValue = strVou;
                    }
                }

                //首先检查是否有参数传入
                if (Request["PayID"] != null)
                {
                    // Without PayID the field becomes "0", and InitRecord fills nothing if no
                    // payment row has that id.
                    PayID.Value = AppGlobal.ChkNum(Request["PayID"].ToString()); 
                }
                else
                {
                    PayID.Value = "0"; 
                }

                InitRecord();

                // Default voucher number 1 and the enterer, which is looked up from the login
                // user's worker sign.
                Voucher_ID.Value = "1";
                Enter.Value = AppGlobal.GetUserWorkerSign(LoginUserCode, LoginSQLConnStr); 
            }
        }
        #endregion

        #region 初始化参数
        /// <summary>
        /// Loads the payment row for PayID and copies it into the labels, hidden fields and date
        /// selects. When no row matches, every control keeps its initial state.
        /// </summary>
        private void InitRecord()
        {
            // PayID goes into the filter as a number from StrToLong, not as a quoted string.
            long PayID2 = AppGlobal.StrToLong(PayID.Value); 
            string strWhere = " and PayID = " + PayID2.ToString() + " ";
            VelneRo mVelneRo = new VelneRo(LoginSQLConnStr);
            DataTable dtResult = mVelneRo.HSPR_FeesPayment_Filter(strWhere);
            if (dtResult.Rows.Count > 0)
            {
                DataRow dr = dtResult.Rows[0];
                // BeginDate and EndDate bound the voucher period. Fiscal year and accounting
                // period below both default to BeginDate's year and month.
                DateTime magTime1 = AppGlobal.StrToDate(dr["BeginDate"].ToString()); 
                DateTime magTime2 = AppGlobal.StrToDate(dr["EndDate"].ToString()); 

                lbPayAmount.Text = dr["PayAmount"].ToString();


                lbPayDate.Text = dr["PayDate"].ToString();
                PayUserCode.Value = dr["PayUserCode"].ToString();
                lbPayUserName.Text = dr["PayUserName"].ToString();
                lbGatherDate.Text = dr["GatherDate"].ToString();
                lbAccountDate.Text = dr["AccountDate"].ToString();
                lbPaymentMethods.Text = dr["PaymentMethods"].ToString();
                lbPayMemo.Text = dr["PayMemo"].ToString();


                // Each Fill call receives the value to preselect, so the selects open on the
                // stored begin and end times.
                AppGlobal.FillYear(ref nYear1, false, magTime1.Year); 
                AppGlobal.FillMonth(ref nMonth1, false, magTime1.Month); 
                AppGlobal.FillDay(ref nDay1, false, magTime1.Day); 
                AppGlobal.FillHour(ref nHour1, false, magTime1.Hour); 
                AppGlobal.FillMinute(ref nMinute1, false, magTime1.Minute); 

                AppGlobal.FillYear(ref nYear2, false, magTime2.Year); 
                AppGlobal.FillMonth(ref nMonth2, false, magTime2.Month); 
                AppGlobal.FillDay(ref nDay2, false, magTime2.Day); 
                AppGlobal.FillHour(ref nHour2, false, magTime2.Hour); 
                AppGlobal.FillMinute(ref nMinute2, false, magTime2.Minute); 

                AppGlobal.FillYear(ref Fiscal_Year, false, magTime1.Year); 
                AppGlobal.FillMonth(ref Accounting_Period, false, magTime1.Month); 

                // The date selects are locked so the period matches the payment record; btnCreFees
                // reads them back.
                nYear1.Disabled = true;
                nMonth1.Disabled = true;
                nDay1.Disabled = true;
                nHour1.Disabled = true;
                nMinute1.Disabled = true;

                nYear2.Disabled = true;
                nMonth2.Disabled = true;
                nDay2.Disabled = true;
                nHour2.Disabled = true;
                nMinute2.Disabled = true;


                // hiCommName holds a hidden copy of the community name next to the visible
                // CommName box.
                CommID.Value = dr["CommID"].ToString();
                CommName.Value = dr["CommName"].ToString(); 
                hiCommName.Value = CommName.Value;
            }
            dtResult.Dispose();
        }
        #endregion

        #region 凭证创建路径
        /// <summary>
        /// Redirects to the creation page for the selected version, passing the current VID. The
        /// version is upper-cased before the lookup, and an empty URL for an unknown version means
        /// no redirect.
        /// </summary>
        private void btnDown_ServerClick(object sender, EventArgs e)
        {
            string strVouVersionSec = VouVersionSec.SelectedValue.ToString().ToUpper();

            string strURL = AppGlobal.GetVouVersionSecCreURL(strVouVersionSec);

            if (strURL != "")
            {
                Response.Redirect(strURL + "?VID=" + VID.Value.ToString());
            }
        }
        #endregion

        #region Excel转化凭证
        /// <summary>
        /// Same as btnDown, but targets the Excel conversion page of the selected version.
        /// </summary>
        private void btnExcel_ServerClick(object sender, EventArgs e)
        {
            string strVouVersionSec = VouVersionSec.SelectedValue.ToString().ToUpper();

            string strURL = AppGlobal.GetVouVersionSecExcelURL(strVouVersionSec);

            if (strURL != "")
            {
                Response.Redirect(strURL + "?VID=" + VID.Value.ToString());
            }
        }
        #endregion

        #region 加载数据
        /// <summary>
        /// Shows one page of entries for the current voucher. The filter combines VID, the login
        /// organisation and the payer code, with single quotes in the code doubled (a'b becomes
        /// a''b). UFVoucher_Entry_CutPage returns the page rows and, through out parameters, the
        /// page and record counts used for the pager text.
        /// </summary>
        private void LoadData()
        {

            string userCode = PayUserCode.Value;
            long VID2 = AppGlobal.StrToLong(VID.Value.ToString()); 



            string strWhere = " ";
            strWhere = strWhere + " and VID = " + VID2.ToString() + " ";
            strWhere = strWhere + " and isnull(OrganCode,'') = '" + LoginOrganCorp + "' ";
           
            strWhere = strWhere + " and UserCode = '"+userCode.Replace("'", "''")+"' ";

            int intPageCount;
            int intRecordCount;

            int isShowErr = 1;

            VelneRo mVelneRo = new VelneRo(LoginSQLConnStr);
            DataTable dtResult = mVelneRo.UFVoucher_Entry_CutPage(out intPageCount, out intRecordCount, strWhere, this.ANPCut.CurrentPageIndex, this.ANPCut.PageSize, isShowErr);

            DataView dvResult = dtResult.DefaultView;

            DGrid.DataSource = dvResult;
            DGrid.DataBind();

            this.ANPCut.RecordCount = intRecordCount;
            // For example, 25 records viewed on page 2 of 3 read 共查询到 25 条记录, 当前第 2 / 3 页, with
            // the numbers in red.
            this.ANPCut.CustomInfoText = "共查询到 <font color=red>" + this.ANPCut.RecordCount.ToString() + "</font> 条记录, 当前第 <font color=red>" + this.ANPCut.CurrentPageIndex.ToString() + " / " + intPageCount.ToString() + "</font> 页";
        }
        #endregion

        #region 有关分页
        /// <summary>
        /// Restores the pager index from a PageIndex request value; a value that int.Parse rejects
        /// is ignored and the current index stays.
        /// </summary>
        private void ANPCut_Load(object sender, EventArgs e)
        {
            if (Request["PageIndex"] != null)
            {
                try
                {
                    this.ANPCut.CurrentPageIndex = int.Parse(Request["PageIndex"].ToString());
                }
                catch { }
            }
        }

        /// <summary>
        /// The new index is also stored in the hidden PageIndex field before the grid is reloaded
        /// for that page.
        /// </summary>
        private void ANPCut_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
        {
            this.ANPCut.CurrentPageIndex = e.NewPageIndex;

            this.PageIndex.Value = e.NewPageIndex.ToString();

            LoadData();
        }
        #endregion

        #region 生成费用交款凭证
        /// <summary>
        /// Creates or updates the voucher header for the payment. Each time is rebuilt from its
        /// five selects with seconds fixed at "0" and passed with the community, payer code,
        /// company, voucher type, fiscal year, period, voucher number and enterer.
        /// </summary>
        private void btnCreFees_ServerClick(object sender, EventArgs e)
        {
            int nYear = AppGlobal.StrToInt(nYear1.Value.ToString());
            int nMonth = AppGlobal.StrToInt(nMonth1.Value.ToString());
            int nDay = AppGlobal.StrToInt(nDay1.Value.ToString());
            int nHour = AppGlobal.StrToInt(nHour1.Value.ToString());
            int nMinute = AppGlobal.StrToInt(nMinute1.Value.ToString());

            string strTime1 = AppGlobal.CheckDateTime(nYear.ToString(), nMonth.ToString(), nDay.ToString(), nHour.ToString(), nMinute.ToString(), "0");


            nYear = AppGlobal.StrToInt(nYear2.Value.ToString());
            nMonth = AppGlobal.StrToInt(nMonth2.Value.ToString());
            nDay = AppGlobal.StrToInt(nDay2.Value.ToString());
            nHour = AppGlobal.StrToInt(nHour2.Value.ToString());
            nMinute = AppGlobal.StrToInt(nMinute2.Value.ToString());

            string strTime2 = AppGlobal.CheckDateTime(nYear.ToString(), nMonth.ToString(), nDay.ToString(), nHour.ToString(), nMinute.ToString(), "0");



            int CommID2 = AppGlobal.StrToInt(CommID.Value.ToString());

            string memUserCode = PayUserCode.Value;

            string strDeptCode = AppGlobal.KeyAll;
            string strEmpCode = AppGlobal.KeyAll;

            // With CommID 0, for example when no payment row was loaded, the click does nothing:
            // no voucher, no message, and the buttons stay disabled.
            if (CommID2 == 0)
            {
            }
            else
            {
                string strOrganCode = LoginOrganCorp;
                string strCompany = Company.Value.ToString();
                
                string strVoucher_Type = Voucher_Type.Value.ToString();
                string strFiscal_Year = Fiscal_Year.Value.ToString();
                string strAccounting_Period = Accounting_Period.Value.ToString(); 
                string strEnter = Enter.Value.ToString();
                // Voucher_ID is read with StrToInt and widened to long for the call.
                long intVoucher_ID = AppGlobal.StrToInt(Voucher_ID.Value.ToString());

                // This page passes platform code 1 on every call.
                int intVouPlatformCode = 1;

                
                long res = 0;
                VelneRo mVelneRo = new VelneRo(LoginSQLConnStr);
                res = mVelneRo.UFVoucher_Head_FeesPayment_InsUpdate(strOrganCode, CommID2,
                                                                                     memUserCode, strTime1, 
                                                                                     strTime2, strCompany,
                                                                                     strVoucher_Type, strFiscal_Year,
                                                                                     strAccounting_Period, intVoucher_ID, strEnter, intVouPlatformCode);
                // The returned id is stored even when it is 0, replacing any earlier VID.
                VID.Value = res.ToString();

                // Only a non-zero id loads the entry grid and enables the download and Excel
                // buttons.
                if (res != 0)
                {
                    LoadData();

                    btnDown.Disabled = false;
                    btnExcel.Disabled = false;
                }
            }
        }
        #endregion

        #region 返回到交款日志
        /// <summary>
        /// Returns to the payment log page, carrying the selected version in the query string.
        /// </summary>
        private void btnReturn_ServerClick(object sender, EventArgs e)
        {
            Response.Redirect("VoucherFeesPaymentBrowse.aspx?Version="+this.VouVersionSec.SelectedValue);
        }
        #endregion
    }
}
