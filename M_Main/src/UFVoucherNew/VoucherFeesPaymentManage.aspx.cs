/*
 * Shows one fees payment record, picked by the PayID query value, and turns it into an accounting
 * voucher that can be downloaded, exported to Excel or sent as a data packet. On first load the
 * page fills the voucher type, account and output version lists. InitRecord then copies the
 * payment's dates, payer, community and VID into controls, and LoadSend looks up the voucher head,
 * trying CreFees when none exists, along with the last send status. The hidden fields VID,
 * VoucherID, CommID and PayUserCode carry this state across postbacks for the button handlers. A
 * successful CreFees enables the download, Excel and send buttons and pages the voucher entries
 * through ANPCut and LoadData.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.Xml.Schema;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using BusinessRule;

namespace M_Main.UFVoucherNew
{
	/// <summary>
	/// Page behind the fees payment voucher output screen; its state between postbacks lives only
	/// in the hidden inputs declared below.
	/// </summary>
	public class VoucherFeesPaymentManage : Libraries.BasePage
	{
		protected System.Web.UI.HtmlControls.HtmlInputButton btnCreFees;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnDown;
	
		protected System.Web.UI.HtmlControls.HtmlSelect Company;

		protected System.Web.UI.HtmlControls.HtmlInputHidden VID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden VoucherID;
		
		protected System.Web.UI.HtmlControls.HtmlSelect	Voucher_Type;

		protected System.Web.UI.HtmlControls.HtmlSelect Fiscal_Year;
		protected System.Web.UI.HtmlControls.HtmlSelect Accounting_Period;	

		protected System.Web.UI.HtmlControls.HtmlInputText CommName;
		protected System.Web.UI.HtmlControls.HtmlInputHidden CommID;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hiCommName;

		protected System.Web.UI.WebControls.DataGrid DGrid;

		protected Wuqi.Webdiyer.AspNetPager ANPCut;
		
		protected System.Web.UI.HtmlControls.HtmlInputHidden PageIndex;		
		protected System.Web.UI.HtmlControls.HtmlInputText Voucher_ID;
		protected System.Web.UI.HtmlControls.HtmlInputText Enter;
		
		protected System.Web.UI.HtmlControls.HtmlInputButton btnExcel;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnSend;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnReturn;
		
		protected System.Web.UI.HtmlControls.HtmlInputHidden PayID;
		
		protected System.Web.UI.WebControls.Label lbPayAmount;
		protected System.Web.UI.WebControls.Label lbPayDate;
		protected System.Web.UI.WebControls.Label lbPayUserName;
		protected System.Web.UI.WebControls.Label lbGatherDate;
		protected System.Web.UI.WebControls.Label lbAccountDate;
		protected System.Web.UI.WebControls.Label lbPaymentMethods;
		protected System.Web.UI.WebControls.Label lbPayMemo;

		protected System.Web.UI.HtmlControls.HtmlInputHidden PayUserCode;
		
		protected System.Web.UI.WebControls.DropDownList VouVersionSec;
		
		protected System.Web.UI.HtmlControls.HtmlInputHidden IsSend;
		protected System.Web.UI.WebControls.Label lbSendDate;
		protected System.Web.UI.WebControls.Label lbResultCode;
		protected System.Web.UI.WebControls.Label lbResultdescription;
		
		protected System.Web.UI.HtmlControls.HtmlInputText EditBeginDate;
		protected System.Web.UI.HtmlControls.HtmlInputText EditEndDate;
		
		protected System.Web.UI.HtmlControls.HtmlInputHidden hiVouVersionSec;
		
		protected M_Main.UserControl.OperatTitle mOperatTitle;
		
		/// <summary>
		/// Runs its setup only on the first request; postbacks keep the values restored from the
		/// posted form.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				//--页面标题
				mOperatTitle.FunType = GlobalNS.EFunctionType.财务接口; //(2)帐务；(3)预算；(4)财务接口
				mOperatTitle.FunName = "财务接口";
				mOperatTitle.OperName = "交款凭证输出";
				
				//--如果修改 相应的 AppGlobal.GetTableOrganCorpCond 方法也要修改
				string VCondExtra1 = "";
				// Limits the voucher type and account lists to the login organisation and
				// community; the community id is forced through StrToInt before it is added to the
				// condition.
				VCondExtra1 = " and isnull(OrganCode,'') = '"+LoginOrganCorp+"'  and CommID = "+AppGlobal.StrToInt(LoginCommID).ToString()+" ";
				AppGlobal.FillUFDsign(ref Voucher_Type, false, VCondExtra1, LoginSQLConnStr);
				
				VCondExtra1 = " and isnull(OrganCode,'') = '"+LoginOrganCorp+"' and CommID = "+AppGlobal.StrToInt(LoginCommID).ToString()+" ";
				AppGlobal.FillUFAccount(ref Company, false, VCondExtra1, LoginSQLConnStr);
				
				//---财务凭证输出版本
				AppGlobal.FillVouVersionSec(ref VouVersionSec, false);
				
				// The hidden version is applied first and the Version query value afterwards, so
				// the query value wins when both match an item.
				string VouVersion = hiVouVersionSec.Value;
				if (VouVersionSec.Items.FindByValue(VouVersion) != null)
				{
					VouVersionSec.SelectedValue = VouVersion;
				}
				
				// These stay disabled until CreFees gets a nonzero voucher id back.
				btnDown.Disabled = true;
				btnExcel.Disabled = true;
				btnSend.Disabled = true;
				
				if (Request["Version"] != null)
				{
					string V = Request["Version"].ToString();
					if (VouVersionSec.Items.FindByValue(V) != null)
					{
						VouVersionSec.SelectedValue = V;
					}
				}				

				// PayID is passed through ChkNum, and a missing value becomes "0".
				if (Request["PayID"] != null)
				{
					PayID.Value = AppGlobal.ChkNum(Request["PayID"].ToString());					
				}
				else
				{
					PayID.Value = "0";
				}				
				
				if (Enter.Value == "")
				{
					Enter.Value = AppGlobal.GetUserWorkerSign(LoginUserCode, LoginSQLConnStr);
				}
				
				// InitRecord must run before LoadSend, because LoadSend, and the CreFees it may
				// call, read the VID, CommID, dates and payer that InitRecord fills in.
				InitRecord();

				LoadSend();
				
				Voucher_ID.Value = "1";
			}
		}

		#region Web 窗体设计器生成的代码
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
			this.ANPCut.Load += new System.EventHandler(this.ANPCut_Load);
			this.ANPCut.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.ANPCut_PageChanged);
			this.btnCreFees.ServerClick += new System.EventHandler(this.btnCreFees_ServerClick);
			this.btnDown.ServerClick += new System.EventHandler(this.btnDown_ServerClick);
			this.btnExcel.ServerClick += new System.EventHandler(this.btnExcel_ServerClick);
			this.btnSend.ServerClick += new System.EventHandler(this.btnSend_ServerClick);
			this.btnReturn.ServerClick += new System.EventHandler(this.btnReturn_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		
		/// <summary>
		/// Loads the payment row for PayID into the form. If no row matches, every control keeps
		/// its earlier value.
		/// </summary>
		private void InitRecord()
		{
			long PayIDNum = AppGlobal.StrToLong(PayID.Value);
			
			string VCond1 = " and PayID = " + PayIDNum.ToString()+" ";
			DataTable dt = new VelneRo(LoginSQLConnStr).HSPR_FeesPayment_Filter(VCond1);
			
			if (dt.Rows.Count > 0)
			{
				DataRow Da = dt.Rows[0];
				
				DateTime BDate = AppGlobal.StrToDate(Da["BeginDate"].ToString());
				DateTime EDate = AppGlobal.StrToDate(Da["EndDate"].ToString());
				
				// The dates are shown with seconds and locked, so the voucher period always comes
				// from the payment record.
				EditBeginDate.Value = BDate.ToString("yyyy-MM-dd HH:mm:ss");
				EditEndDate.Value = EDate.ToString("yyyy-MM-dd HH:mm:ss");
				
				EditBeginDate.Disabled = true;
				EditEndDate.Disabled = true;
			
				lbPayAmount.Text = Da["PayAmount"].ToString();
				lbPayDate.Text = Da["PayDate"].ToString();
				PayUserCode.Value = Da["PayUserCode"].ToString();
				lbPayUserName.Text = Da["PayUserName"].ToString();
				lbGatherDate.Text = Da["GatherDate"].ToString();
				lbAccountDate.Text = Da["AccountDate"].ToString();
				lbPaymentMethods.Text = Da["PaymentMethods"].ToString();
				lbPayMemo.Text = Da["PayMemo"].ToString();
				
				VID.Value = Da["VID"].ToString();
				VoucherID.Value = Da["VoucherID"].ToString();
				
				// Uses the worker sign when there is one, and otherwise falls back to the account
				// user name.
				string EnterVal = Da["WorkerSign"].ToString();
				if (EnterVal == "")
				{
					EnterVal = Da["AccountUserName"].ToString();
				}
				Enter.Value = EnterVal;
				
				// The year and period lists are preselected from BeginDate; a BeginDate in month 3
				// selects period 3 of that year.
				AppGlobal.FillYear(ref Fiscal_Year, false, BDate.Year);
				AppGlobal.FillMonth(ref Accounting_Period, false, BDate.Month);
				
				CommID.Value = Da["CommID"].ToString();
				CommName.Value = Da["CommName"].ToString();
				hiCommName.Value = CommName.Value;
			}
			
			dt.Dispose();
		}


		/// <summary>
		/// Redirects to the create page for the selected output version, passing VID. An empty URL
		/// leaves the user on this page.
		/// </summary>
		private void btnDown_ServerClick(object sender, System.EventArgs e)
		{
			string VSec = VouVersionSec.SelectedValue.ToString().ToUpper();
			string UrlAddress = AppGlobal.GetVouVersionSecCreURL(VSec);
			
			if (UrlAddress != "")
			{
				Response.Redirect(UrlAddress+"?VID="+VID.Value.ToString());
			}
		}

		private void btnExcel_ServerClick(object sender, System.EventArgs e)
		{
			string VSec = VouVersionSec.SelectedValue.ToString().ToUpper();
			string UrlAddress = AppGlobal.GetVouVersionSecExcelURL(VSec);
			
			if (UrlAddress != "")
			{
				Response.Redirect(UrlAddress+"?VID="+VID.Value.ToString());
			}
		}

		/// <summary>
		/// Builds the send packet for the current voucher, logs it with the voucher code, version
		/// and corp code, then refreshes the send status.
		/// </summary>
		private void btnSend_ServerClick(object sender, System.EventArgs e)
		{
			long VIDNum = AppGlobal.StrToLong(VID.Value.ToString());
			string VCode = "";

			string SendData = "";
			string PubUFCorpCode = "";
			
			// Ctown is a 0/1 flag: 1 when the login has a positive community id, otherwise 0.
			int Ctown = 0;
			if (AppGlobal.StrToInt(LoginCommID) > 0)
			{
				Ctown = 1;
			}
			
			string VCond = " and VID = " + VIDNum.ToString()+" ";
			DataTable dt = new VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(VCond, "");
			
			if (dt.Rows.Count > 0)
			{
				DataRow dr = dt.Rows[0];

				VCode = dr["VoucherID"].ToString();
				
				PubUFCorpCode = dr["UFCorpCode"].ToString();
			}
			dt.Dispose();

			string VSec = VouVersionSec.SelectedValue.ToString().ToUpper();
		
			// Exact "NC" builds XML. Because "NC" does not contain "JD", at most one of the two
			// branches runs, and any other version logs nothing.
			if (VSec == "NC")
			{
                XmlDocument XDoc = AppVoucher.GetUFVoucherNC_Xml(LoginSQLConnStr, VCond, VCode, Ctown);

                if (XDoc != null)
                {
                    // When no XML document comes back, an empty SendData is still logged.
                    SendData = XDoc.OuterXml;
                }

				//--保存发送数据日志
				new VelneRo(LoginSQLConnStr).UFVoucher_Send_Insert(VCode, VSec, PubUFCorpCode, SendData);
			}

			if (VSec.IndexOf("JD") >= 0)
			{
				string mXmlDoc = AppVoucher.GetUFVoucherJD_JSON(LoginSQLConnStr, VCond, VCode, Ctown);
				if (mXmlDoc != "")
				{
					SendData = mXmlDoc;
				}
			
				//--保存发送数据日志
				new VelneRo(LoginSQLConnStr).UFVoucher_Send_Insert(VCode, VSec, PubUFCorpCode, SendData);
			}
			
			LoadSend();
		}
		
		/// <summary>
		/// Binds one page of voucher entries for VID, limited to the login organisation and the
		/// payer's user code.
		/// </summary>
		private void LoadData()
		{
			// Single quotes are doubled because the code is placed inside a quoted SQL literal.
			string PayUserName = PayUserCode.Value.Replace("'", "''");
			
			long VIDNum = AppGlobal.StrToLong(VID.Value.ToString());
			string VCond1 = " ";
			VCond1 = VCond1 + " and VID = "+VIDNum.ToString()+" ";				
			VCond1 = VCond1 + " and isnull(OrganCode,'') = '" + LoginOrganCorp + "' ";
			VCond1 = VCond1 + " and UserCode = '"+PayUserName+"' ";
			
			int VPage = 0;
			int VCount = 0;
			int Ctown = 0;
			if (AppGlobal.StrToInt(LoginCommID) > 0)
			{
				Ctown = 1;
			}
			
			// The call returns the page count and record count through the out parameters. Both
			// feed the pager caption below.
			DataTable dt = new VelneRo(LoginSQLConnStr).UFVoucher_Entry_CutPage(out VPage, out VCount, VCond1, ANPCut.CurrentPageIndex, ANPCut.PageSize, Ctown);

			DataView VDataView = dt.DefaultView;
			DGrid.DataSource = VDataView;
			DGrid.DataBind();
			
			ANPCut.RecordCount = VCount;
			ANPCut.CustomInfoText = "共查询到 <font color=red>" + ANPCut.RecordCount.ToString() + "</font> 条记录, 当前第 <font color=red>" + ANPCut.CurrentPageIndex.ToString() + " / " + VPage.ToString() + "</font> 页";
		}
		
		/// <summary>
		/// Takes the page index from the request when it parses. A bad value is ignored and the
		/// pager keeps its own index.
		/// </summary>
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
		/// Stores the new index in the hidden PageIndex and rebinds the grid.
		/// </summary>
		private void ANPCut_PageChanged(Object src, Wuqi.Webdiyer.PageChangedEventArgs e)
		{
			ANPCut.CurrentPageIndex = e.NewPageIndex;
			PageIndex.Value = e.NewPageIndex.ToString();
			
			LoadData();
		}
		
		/// <summary>
		/// Generates or updates the voucher head for the payment's period. Nothing happens when the
		/// record's community id is 0.
		/// </summary>
		private void CreFees()
		{
			string B = EditBeginDate.Value;
			string E = EditEndDate.Value;
			
			int Ctown = AppGlobal.StrToInt(CommID.Value.ToString());
			string PayUserName = PayUserCode.Value;
				
			string VSec = AppGlobal.KeyAll;
			string IsNew = AppGlobal.KeyAll;
			
			if (Ctown == 0)
			{
			} else {
				string VUFOrganCode = LoginOrganCorp;
				string Account_Code = Company.Value.ToString();
				string Voucher_TypeS = Voucher_Type.Value.ToString();
				
				string Fiscal_YearS = Fiscal_Year.Value.ToString();
				string Accounting_PeriodS = Accounting_Period.Value.ToString();
				
				string EnterS = Enter.Value.ToString();
				if (EnterS == "")
				{
					EnterS = AppGlobal.GetUserWorkerSign(LoginUserCode, LoginSQLConnStr);
				}
			
				// Voucher_ID is parsed with StrToInt and then widened to long for the insert call.
				long VoucherNum = AppGlobal.StrToInt(Voucher_ID.Value.ToString() );
				
				int Ctown2 = 0;
				if (AppGlobal.StrToInt(LoginCommID) > 0)
				{
					Ctown2 = 1;
				}
				
				// Ctown carries the record's community id, while Ctown2 is the same 0/1 login flag
				// that the send handler uses.
				long Newid = new VelneRo(LoginSQLConnStr).UFVoucher_Head_FeesPayment_InsUpdate(VUFOrganCode, Ctown, PayUserName,
						B, E, Account_Code, Voucher_TypeS, Fiscal_YearS, Accounting_PeriodS, VoucherNum, EnterS, Ctown2);
				// VID takes the returned id even when it is 0. The grid and buttons are refreshed
				// only for a nonzero id.
				VID.Value = Newid.ToString();
				
				//--生成成功并刷新显示
				if (Newid != 0)
				{
					//--刷新列表
					LoadData();
					
					btnDown.Disabled = false;
					btnExcel.Disabled = false;
					btnSend.Disabled = false;
				}
			}
		}
		
		private void btnCreFees_ServerClick(object sender, System.EventArgs e)
		{
			CreFees();
		}

		/// <summary>
		/// Goes back to the browse page and keeps the selected output version.
		/// </summary>
		private void btnReturn_ServerClick(object sender, System.EventArgs e)
		{
			Response.Redirect("VoucherFeesPaymentBrowse.aspx?Version="+VouVersionSec.SelectedValue);
		}
		
		//--凭证编码
		private void LoadUFVoucher_Head()
		{
			// Fills VoucherID from the head row for VID. When that row is missing, it calls
			// CreFees and looks again.
			long VIDNum = AppGlobal.StrToLong(VID.Value.ToString());
			
			string VCond1 = " and VID = " + VIDNum.ToString()+" ";
			DataTable dt = new VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(VCond1, "");
			
			if (dt.Rows.Count > 0)
			{
				DataRow dr = dt.Rows[0];

				VoucherID.Value = dr["VoucherID"].ToString();
			}
			else
			{
				CreFees();
				
				// VCond1 still holds the VID read at the top of this method, not any new id
				// CreFees wrote into VID.
				DataTable dt2 = new VelneRo(LoginSQLConnStr).UFVoucher_Head_Filter(VCond1, "");
				if (dt2.Rows.Count > 0)
				{
					DataRow dr2 = dt2.Rows[0];

					VoucherID.Value = dr2["VoucherID"].ToString();
				}
				dt2.Dispose();
			}
			dt.Dispose();
		}

		//--数据包发送状态
		private void LoadSend()
		{
			// Clears the send flag so that a voucher without a send row shows as unsent.
			IsSend.Value = "";
			
			// The code is captured before LoadUFVoucher_Head runs, so the send lookup uses the
			// VoucherID from before that refresh.
			string VoucherCode = VoucherID.Value.ToString();
			
			LoadUFVoucher_Head();
			
			if (VoucherCode != "")
			{
				// An empty voucher code skips the send lookup, and the status labels keep their
				// earlier text.
				string VCond = " and VoucherID = '" + VoucherCode.Replace("'", "''") + "' ";
				DataTable dt = new VelneRo(LoginSQLConnStr).UFVoucher_Send_Filter(VCond);
				
				if (dt.Rows.Count > 0)
				{
					DataRow dr = dt.Rows[0];

					IsSend.Value = dr["IsSend"].ToString();

					lbSendDate.Text = dr["SendDate"].ToString();
					lbResultCode.Text = dr["ResultCode"].ToString();
					lbResultdescription.Text = dr["Resultdescription"].ToString();
				}
				dt.Dispose();
			}
		}


	}
}
