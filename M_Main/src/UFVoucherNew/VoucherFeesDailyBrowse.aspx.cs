/*
 * Builds a fees-daily voucher for a chosen community and time window, then lists its entries and
 * offers download, Excel export and send actions. On the first request Page_Load fills the selects
 * and disables the three output buttons. btnCreFees_ServerClick runs the daily-report statistics
 * and the voucher head insert or update, stores the returned id in the hidden VID field, and only
 * then enables those buttons. LoadData, btnDown, btnExcel, btnSend and LoadSend all read VID, so
 * each acts on the voucher last created. btnSend records a send request and then refreshes the
 * send status through LoadSend.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using M_Main.UserControl;
using Wuqi.Webdiyer;

namespace M_Main.UFVoucherNew
{
	/// <summary>
	/// VoucherFeesDailyBrowse 的摘要说明。
	/// </summary>
	public class VoucherFeesDailyBrowse : Libraries.BasePage
	{
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// First of five selects (year, month, day, hour, minute) for the window start. Page_Load
		/// defaults them to today at 00:00, and btnCreFees_ServerClick joins them through
		/// CheckDateTime into sStartDate.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlSelect nYear1;
		protected System.Web.UI.HtmlControls.HtmlSelect nMonth1;
		protected System.Web.UI.HtmlControls.HtmlSelect nDay1;
		protected System.Web.UI.HtmlControls.HtmlSelect nHour1;
		protected System.Web.UI.HtmlControls.HtmlSelect nMinute1;
		/// <summary>
		/// The matching five selects for the window end, defaulted to today at 23:59, so an
		/// untouched form covers the whole current day.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlSelect nYear2;
		protected System.Web.UI.HtmlControls.HtmlSelect nMonth2;
		protected System.Web.UI.HtmlControls.HtmlSelect nDay2;
		protected System.Web.UI.HtmlControls.HtmlSelect nHour2;
		protected System.Web.UI.HtmlControls.HtmlSelect nMinute2;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnCreFees;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnDown;
		protected System.Web.UI.HtmlControls.HtmlSelect Company;
		/// <summary>
		/// Holds the voucher head id returned by UFVoucher_Head_InsUpdateFeesDaily. It survives
		/// postbacks, so paging, download, Excel, send and LoadSend all target the same voucher.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden VID;
		protected System.Web.UI.HtmlControls.HtmlSelect Voucher_Type;
		protected System.Web.UI.HtmlControls.HtmlSelect Fiscal_Year;
		protected System.Web.UI.HtmlControls.HtmlSelect Accounting_Period;
		protected System.Web.UI.HtmlControls.HtmlInputText CommName;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnSelComm;
		/// <summary>
		/// Community id. Page_Load presets it when the login belongs to a community, and a value of
		/// 0 makes btnCreFees_ServerClick return before any database work.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden CommID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hiCommName;
		protected System.Web.UI.WebControls.DataGrid DGrid;
		protected Wuqi.Webdiyer.AspNetPager ANPCut;
		/// <summary>
		/// Mirrors the pager's current page. ANPCut_Load reads the posted value of the same name to
		/// restore the index on the next request.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden PageIndex;
		/// <summary>
		/// Voucher number, set to "1" on first load and sent to the head insert as lVID.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputText Voucher_ID;
		protected System.Web.UI.HtmlControls.HtmlInputText Enter;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnExcel;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnSend;
		protected System.Web.UI.WebControls.DropDownList VouVersionSec;
		/// <summary>
		/// Send flag of the current voucher. LoadSend empties it first and refills it only when a
		/// send record exists.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden IsSend;
		protected System.Web.UI.WebControls.Label lbSendDate;
		protected System.Web.UI.WebControls.Label lbResultCode;
		protected System.Web.UI.WebControls.Label lbResultdescription;
		protected System.Web.UI.HtmlControls.HtmlSelect VouKind;
		/// <summary>
		/// When its value matches one of the VouVersionSec options, Page_Load preselects that
		/// option.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden hiVouVersionSec;
		protected M_Main.UserControl.OperatTitle mOperatTitle;
		protected M_Main.UserControl.OperatMenu mOperatMenu;

		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// Wires the pager's Load and PageChanged events, the four button clicks and the page Load.
		/// Pager Load runs before PageChanged in the same request, so the restored index is already
		/// in place when the page changes.
		/// </summary>
		private void InitializeComponent()
		{    
			this.ANPCut.Load+=new System.EventHandler(this.ANPCut_Load);
			this.ANPCut.PageChanged+=new Wuqi.Webdiyer.PageChangedEventHandler(this.ANPCut_PageChanged);
			this.btnCreFees.ServerClick += new System.EventHandler(this.btnCreFees_ServerClick);
			this.btnDown.ServerClick += new System.EventHandler(this.btnDown_ServerClick);
			this.btnExcel.ServerClick += new System.EventHandler(this.btnExcel_ServerClick);
			this.btnSend.ServerClick += new System.EventHandler(this.btnSend_ServerClick);

			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{  
			// Setup runs only on the first request, so posted selections and hidden values are
			// kept on postbacks.
			if(!Page.IsPostBack)
			{
				mOperatTitle.FunType	  	 = GlobalNS.EFunctionType.财务接口;
				mOperatTitle.FunName      	 = "财务接口";
				mOperatTitle.OperName     	 = "缴款报表输出";
				mOperatMenu.SelChecked    	 = "2";
				mOperatMenu.Menu          	 = AppGlobal.MenuVoucherFeesPayment;

				// Scope filter for the sign and account lists. A community login (id > 0) matches
				// its own CommID, for example LoginCommID "12" gives " and isnull(CommID,0) = 12".
				// Other logins match CommID 0 rows of their organisation code, with single quotes
				// doubled so the value stays inside the SQL literal.
				string sWhere = "";
				int nCommID = AppGlobal.StrToInt(LoginCommID);
				if(nCommID>0)
				{
					sWhere = sWhere + " and isnull(CommID,0) = " + nCommID.ToString();
				}
				else
				{
					sWhere = sWhere + " and CommID = 0 and isnull(OrganCode,'') = '" + (LoginOrganCorp ?? "").Replace("'", "''") + "' ";
				}

				if(CommID.Value=="")
				{
                    // When the login has a community, it is fixed into the form and the selector
                    // button is hidden. For a login with id 0 the user must pick a community
                    // before creating.
                    if(nCommID!=0)
                    {
                        CommID.Value   = nCommID.ToString();
						CommName.Value = AppGlobal.GetCommName(nCommID,LoginSQLConnStr);
						hiCommName.Value = CommName.Value;
                        btnSelComm.Visible = false;
                    }
				}

				// Both selects are filled with the same scope filter built above.
				AppGlobal.FillUFDsign(ref Voucher_Type  ,false,sWhere,LoginSQLConnStr);
				AppGlobal.FillUFAccount(ref Company ,false,sWhere,LoginSQLConnStr);

				DateTime dt = System.DateTime.Now;

				AppGlobal.FillYear(ref nYear1      , false , dt.Year);
				AppGlobal.FillMonth(ref nMonth1    , false , dt.Month);
				AppGlobal.FillDay(ref nDay1        , false , dt.Day);
				AppGlobal.FillHour(ref nHour1      , false , 0);
				AppGlobal.FillMinute(ref nMinute1  , false , 0);

				AppGlobal.FillYear(ref nYear2      , false , dt.Year);
				AppGlobal.FillMonth(ref nMonth2    , false , dt.Month);
				AppGlobal.FillDay(ref nDay2        , false , dt.Day);
				AppGlobal.FillHour(ref nHour2      , false , 23);
				AppGlobal.FillMinute(ref nMinute2  , false , 59);

				// Fiscal year and accounting period default to the current year and month.
				AppGlobal.FillYear(ref Fiscal_Year , false , dt.Year);
				AppGlobal.FillMonth(ref Accounting_Period , false , dt.Month);

				AppGlobal.FillVouVersionSec(ref VouVersionSec,false); 

				string sVersion = hiVouVersionSec.Value;
				if(VouVersionSec.Items.FindByValue(sVersion)!=null)
				{
					VouVersionSec.SelectedValue = sVersion;
				}

				// The output actions need a VID, so they stay disabled until
				// btnCreFees_ServerClick gets a non-zero id back.
				btnDown.Disabled     = true;
				btnExcel.Disabled    = true;
				btnSend.Disabled     = true;

				Voucher_ID.Value     = "1";

				// Default preparer sign comes from the login user's worker record.
				Enter.Value    = AppGlobal.GetUserWorkerSign(LoginUserCode,LoginSQLConnStr);
			}
		}

		private void btnDown_ServerClick(object sender, System.EventArgs e)
		{
			// Upper-cases the selected version and asks GetVouVersionSecCreURL for a target page.
			// An empty URL leaves the user on this page; otherwise the browser is redirected with
			// VID in the query string.
			string sVouVersion = VouVersionSec.SelectedValue.ToString().ToUpper();

            string sUrlSec = AppGlobal.GetVouVersionSecCreURL(sVouVersion);
            if (sUrlSec != "")
            {
                Response.Redirect(sUrlSec + "?VID=" + VID.Value.ToString());
            }
		}

		private void btnExcel_ServerClick(object sender, System.EventArgs e)
		{
			// Same flow as btnDown_ServerClick, but the target comes from
			// GetVouVersionSecExcelURL.
			string sVouVersion = VouVersionSec.SelectedValue.ToString().ToUpper();

            string sUrlSec = AppGlobal.GetVouVersionSecExcelURL(sVouVersion);
            if (sUrlSec != "")
            {
                Response.Redirect(sUrlSec + "?VID=" + VID.Value.ToString());
            }
		}

		/// <summary>
		/// Sends only a head row that belongs to the current organisation and user; if none
		/// matches, it returns without writing anything. LoadSend then refreshes the status shown
		/// on the page.
		/// </summary>
		private void btnSend_ServerClick(object sender, System.EventArgs e)
		{
			long lVID = AppGlobal.StrToLong(VID.Value.ToString());

			string sVoucherID = "";
			string sParamJson = "";
			string sUFCorpCode = "";

			// 1 for a community login (LoginCommID > 0), else 0, passed on to the JSON builder.
			int nCommType = 0;
			if (AppGlobal.StrToInt(LoginCommID) > 0)
			{
				nCommType = 1;
			}

			string sWhere     = " and VID = " + lVID.ToString() + " ";
			// The ownership check uses organisation and user, while the JSON builder below
			// receives only the plain VID filter in sWhere.
			string sOwnWhere  = sWhere + " and isnull(OrganCode,'') = '" + (LoginOrganCorp ?? "").Replace("'", "''") + "' "
				+ " and UserCode = '" + (LoginUserCode ?? "").Replace("'", "''") + "' ";

			DataTable dt = new BusinessRule.VelneRo(this.LoginSQLConnStr).UFVoucher_Head_Filter(sOwnWhere,"");
			if(dt.Rows.Count > 0)
			{
				DataRow dr    = dt.Rows[0];

				sVoucherID    = dr["VoucherID"].ToString();
				sUFCorpCode   = dr["UFCorpCode"].ToString();
			}
			else
			{
				// The table is disposed before the early return as well as on the normal path.
				dt.Dispose();
				return;
			}
			dt.Dispose();

			string sVouVersion = VouVersionSec.SelectedValue.ToString().ToUpper();

			//用友版本
			if(sVouVersion == "NC")
			{
				// An exact "NC" match inserts the send record with sParamJson still empty. "NC"
				// cannot contain "JD", so at most one branch inserts per click, and a version
				// matching neither inserts nothing.
				new BusinessRule.VelneRo(this.LoginSQLConnStr).UFVoucher_Send_Insert(sVoucherID,sVouVersion,sUFCorpCode,sParamJson);
			}

			if(sVouVersion.IndexOf("JD") >= 0)
			{
				//精锐版本
				string sResult = AppVoucher.GetUFVoucherJD_LSH_JSON(LoginSQLConnStr,sWhere,sVoucherID,nCommType);
				// An empty result keeps sParamJson empty, and the send record is still inserted.
				if(sResult != "")
				{
					sParamJson = sResult;
				}
				new BusinessRule.VelneRo(this.LoginSQLConnStr).UFVoucher_Send_Insert(sVoucherID,sVouVersion,sUFCorpCode,sParamJson);
			}

			LoadSend();
		}

		/// <summary>
		/// Loads one page of entries for VID, limited to the login's organisation and user, using
		/// the pager's current index and size. The business call also returns the page and record
		/// totals through out parameters, and these drive the pager text.
		/// </summary>
		private void LoadData()
		{
			long lVID = AppGlobal.StrToLong(VID.Value.ToString());

			string sWhere = " ";
			sWhere = sWhere + " and VID = " + lVID.ToString() + " ";
			sWhere = sWhere + " and isnull(OrganCode,'') = '" + (LoginOrganCorp ?? "").Replace("'", "''") + "' ";
			sWhere = sWhere + " and UserCode = '" + (LoginUserCode ?? "").Replace("'", "''") + "' ";

			int PageCount;
			int RecordCount;

			int nCommType = 0;
			if (AppGlobal.StrToInt(LoginCommID) > 0)
			{
				nCommType = 1;
			}

			DataTable dt = new BusinessRule.VelneRo(this.LoginSQLConnStr).UFVoucher_Entry_CutPage(out PageCount,out RecordCount,
							sWhere,ANPCut.CurrentPageIndex,ANPCut.PageSize,nCommType);

			DataView mSource		= dt.DefaultView;   
			DGrid.DataSource	    = mSource;   
			DGrid.DataBind();	

			//ANP设置
			ANPCut.RecordCount = RecordCount;
			ANPCut.CustomInfoText = "共查询到 <font color=red>"+ ANPCut.RecordCount.ToString() +"</font> 条记录, 当前第 <font color=red>" + ANPCut.CurrentPageIndex.ToString() + " / " + PageCount.ToString() + "</font> 页";
		}

		/// <summary>
		/// Restores the page index from the posted PageIndex value. A non-numeric value is
		/// swallowed by the empty catch, and the pager keeps its own index.
		/// </summary>
		private void ANPCut_Load(object sender, System.EventArgs e)
		{
			if(Request["PageIndex"] != null)
			{
				try
				{
					ANPCut.CurrentPageIndex = int.Parse(Request["PageIndex"].ToString());
				}
				catch{}
			}
		}
		
		/// <summary>
		/// The new index is set on the pager before LoadData, because LoadData reads
		/// CurrentPageIndex to pick the page.
		/// </summary>
		private void ANPCut_PageChanged(object src,Wuqi.Webdiyer.PageChangedEventArgs e)
		{
			ANPCut.CurrentPageIndex = e.NewPageIndex;
			PageIndex.Value = e.NewPageIndex.ToString();
			LoadData();
		}

		/// <summary>
		/// Joins the two select groups into start and end strings with seconds "0". It then runs
		/// the daily-report statistics for the community and window, and inserts or updates the
		/// voucher head from the header selects.
		/// </summary>
		private void btnCreFees_ServerClick(object sender, System.EventArgs e)
		{
			int nYear	 = AppGlobal.StrToInt(nYear1.Value.ToString());
			int nMonth	 = AppGlobal.StrToInt(nMonth1.Value.ToString());
			int nDay	 = AppGlobal.StrToInt(nDay1.Value.ToString());
			int nHour	 = AppGlobal.StrToInt(nHour1.Value.ToString());
			int nMinute	 = AppGlobal.StrToInt(nMinute1.Value.ToString());

			string sStartDate	 = AppGlobal.CheckDateTime(nYear.ToString(),nMonth.ToString(),nDay.ToString(),nHour.ToString(),nMinute.ToString(),"0");

			nYear	 = AppGlobal.StrToInt(nYear2.Value.ToString());
			nMonth	 = AppGlobal.StrToInt(nMonth2.Value.ToString());
			nDay	 = AppGlobal.StrToInt(nDay2.Value.ToString());
			nHour	 = AppGlobal.StrToInt(nHour2.Value.ToString());
			nMinute	 = AppGlobal.StrToInt(nMinute2.Value.ToString());

			string sEndDate	 = AppGlobal.CheckDateTime(nYear.ToString(),nMonth.ToString(),nDay.ToString(),nHour.ToString(),nMinute.ToString(),"0");

			// The locals CommID, Company and VouKind hide the same-named fields, so the controls
			// are reached through this.
			int CommID      = AppGlobal.StrToInt(this.CommID.Value.ToString());
			string PersonCode  = this.LoginUserCode;
			string Dept_UID = AppGlobal.KeyAll;
			string Pers_UID = AppGlobal.KeyAll;
			string VouKind    = this.VouKind.Value;

			// With no community the click ends here, and the buttons stay disabled.
			if (CommID == 0)
			{
				return;
			}

			//读取统计表记录
			new BusinessRule.VelneRo(this.LoginSQLConnStr).HSPR_FeesDailyReport_Static(PersonCode,CommID,sStartDate,sEndDate,"",0,0,"","","","");
        
			//系统变量
			string sOrganCode = this.LoginOrganCorp;

			string Company  = this.Company.Value.ToString();
			string vType = this.Voucher_Type.Value.ToString();
			string Year  = this.Fiscal_Year.Value.ToString();
			string Month = this.Accounting_Period.Value.ToString();
			string Person = this.Enter.Value.ToString();
			long lVID = AppGlobal.StrToInt(this.Voucher_ID.Value.ToString());

			int nCommType = 0;
			if (AppGlobal.StrToInt(LoginCommID) > 0)
			{
				nCommType = 1;
			}

			long lngVID = new BusinessRule.VelneRo(this.LoginSQLConnStr).UFVoucher_Head_InsUpdateFeesDaily(
				sOrganCode,
				CommID,
				LoginUserCode,
				sStartDate,sEndDate,Company,vType,Year,Month,lVID,Person,
				VouKind,
				nCommType);

			// VID is written even when the result is 0, which replaces any earlier voucher id.
			// Only a non-zero id loads the grid and enables the buttons.
			this.VID.Value = lngVID.ToString();
			if (lngVID != 0)
			{
				LoadData();
				this.btnDown.Disabled     = false;
				this.btnExcel.Disabled    = false;
				this.btnSend.Disabled     = false;
			}
		}
		/// <summary>
		/// Finds the head by VID alone, with no organisation or user filter, to get its VoucherID.
		/// It then copies the first send record's flag, date, result code and description onto the
		/// page. Without a send row, the labels keep their earlier text.
		/// </summary>
		private void LoadSend()
		{
			IsSend.Value = "";

			long lVID = AppGlobal.StrToLong(VID.Value.ToString());
			string sVoucherID = "";

			string sWhere     = " and VID = " + lVID.ToString() + " ";

			DataTable dt = new BusinessRule.VelneRo(this.LoginSQLConnStr).UFVoucher_Head_Filter(sWhere,"");
			if(dt.Rows.Count > 0)
			{
				DataRow dr    = dt.Rows[0];
				sVoucherID    = dr["VoucherID"].ToString();
			}
			dt.Dispose();

			if (sVoucherID != "")
			{
				// The VoucherID is quoted with any single quotes doubled.
				string sWhere1     = " and VoucherID = '" + sVoucherID.Replace("'", "''") + "' ";

				DataTable dt1 = new BusinessRule.VelneRo(this.LoginSQLConnStr).UFVoucher_Send_Filter(sWhere1);
				if(dt1.Rows.Count > 0)
				{
					DataRow dr1    = dt1.Rows[0];

					IsSend.Value   = dr1["IsSend"].ToString();

					lbSendDate.Text   = dr1["SendDate"].ToString();
					lbResultCode.Text   = dr1["ResultCode"].ToString();
					lbResultdescription.Text   = dr1["Resultdescription"].ToString();
				}
				dt1.Dispose();
			}
		}

	}
}
