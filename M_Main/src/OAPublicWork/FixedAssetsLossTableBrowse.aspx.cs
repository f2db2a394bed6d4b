/*
 * Lists fixed-asset loss records in a grid in one of three modes chosen by radio buttons: records
 * filed under the logged-in user's code, that user's pending work, and records whose workflow that
 * user has already handled. Page_Load and InitValue pick the mode from the SelValue query string,
 * and the filter button, radio buttons and pager rebind the grid later. The first and third modes
 * build a SQL filter string from the search boxes and fetch one page through TWOAWorkFlow using
 * the pager's index and size. The pending mode fetches an unpaged list. Grid rows carry the record
 * id in cell 0, which delete, edit and row clicks use.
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

namespace M_Main.OAPublicWork
{
	/// <summary>
	/// 功能：固定资产报损台帐浏览
	/// </summary>
	public class FixedAssetsLossTableBrowse : Libraries.BasePage
	{
		#region 控件定义
		/// <summary>
		/// Exactly one of these should be checked; the checked one decides which of Bindata,
		/// WaitInfoBindata or OverInfoBindata runs, and GetSelValue turns it into "1", "2" or "3".
		/// </summary>
		protected System.Web.UI.WebControls.RadioButton rbSel1;
		protected System.Web.UI.WebControls.RadioButton rbSel2;
		protected System.Web.UI.WebControls.RadioButton rbSel3;
		/// <summary>
		/// Column 0 of each row must hold the record id and column 5 the completion status text,
		/// because the command and data-bound handlers read those cells by index.
		/// </summary>
		protected System.Web.UI.WebControls.DataGrid DGrid;
		/// <summary>
		/// Supplies CurrentPageIndex and PageSize to the paged queries and shows the total from the
		/// count they return; it is hidden in pending mode.
		/// </summary>
		protected Wuqi.Webdiyer.AspNetPager ANPCut;
		protected System.Web.UI.HtmlControls.HtmlInputText StartDate;
		protected System.Web.UI.HtmlControls.HtmlInputText EndDate;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnFilter;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnAdd;
		protected System.Web.UI.HtmlControls.HtmlInputText LossUserName;
		protected M_Main.UserControl.OperatTitle mOperatTitle;
		protected System.Web.UI.HtmlControls.HtmlInputText CheckStartDate;
		protected System.Web.UI.HtmlControls.HtmlInputText CheckEndDate;
		protected System.Web.UI.HtmlControls.HtmlInputText UserName;
		protected System.Web.UI.HtmlControls.HtmlInputText WorkDays;
		/// <summary>
		/// Hidden field holding a workflow type id; when it is non-empty, both filter builders add
		/// an equality test on Tb_WorkFlow_FlowSort_InfoId.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden WorkFlowTypeId;
		protected System.Web.UI.HtmlControls.HtmlSelect CompleteName;
		protected System.Web.UI.HtmlControls.HtmlInputText LossAssets;
		protected System.Web.UI.HtmlControls.HtmlInputText LossDepart;
		protected System.Web.UI.HtmlControls.HtmlInputText SLossDate;
		protected System.Web.UI.HtmlControls.HtmlInputText ELossDate;
		protected System.Web.UI.HtmlControls.HtmlInputText SLossMoney;
		protected System.Web.UI.HtmlControls.HtmlInputText ELossMoney;
		protected System.Web.UI.HtmlControls.HtmlInputText SWorkDays;
		protected System.Web.UI.HtmlControls.HtmlInputText EWorkDays;
		#endregion

		#region 页面初始化
		/// <summary>
		/// 功能：代码初始化
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// On postbacks the title and initial binding are skipped, and the grid is refreshed
			// only by the event handlers wired in InitializeComponent.
			if (!Page.IsPostBack)
			{
				mOperatTitle.FunName="公共办公";
				mOperatTitle.OperName="固定资产报损审批";
                InitValue();
			}
		}

        /// <summary>
        /// 初始化参数
        /// </summary>
        private void InitValue()
        {
            // SelValue arrives on links back from the detail page, which carry GetSelValue's
            // result, so the same mode is restored. A missing value means mode 1; any value other
            // than "1", "2" or "3" checks no radio and binds nothing.
            if (Request["SelValue"] == null)
            {
                rbSel1.Checked = true;
                Bindata();
            }
            else if (Request["SelValue"] != null)
            {
                if (Request["SelValue"].ToString() == "1")
                {
                    rbSel1.Checked = true;
                    Bindata();
                }
                else if (Request["SelValue"].ToString() == "2")
                {
                    rbSel2.Checked = true;
                    WaitInfoBindata();
                }
                else if (Request["SelValue"].ToString() == "3")
                {
                    rbSel3.Checked = true;
                    OverInfoBindata();
                }
            }
        }

        /// <summary>
        /// 获取当前查询条件
        /// </summary>
        /// <returns></returns>
        private string GetSelValue()
        {

            // When no radio is checked this falls back to "1", the same default InitValue uses
            // when SelValue is absent.
            if (rbSel1.Checked)
            {
                return "1";
            }
            else if (rbSel2.Checked)
            {
                return "2";
            }
            else if (rbSel3.Checked)
            {
                return "3";
            }
            else
                return "1";
        }

		protected void DGrid_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Cell 0 text is the record id, converted with AppGlobal.StrToInt before it goes to
			// the workflow calls.
			String temp=e.Item.Cells[0].Text.ToString();

			switch(e.CommandName.ToLower())
			{
				// Deletion is refused in two cases: the row's status cell reads 已完结, or the
				// workflow check returns any rows. Otherwise the loss record is deleted first and
				// its workflow second, both under the same id and type code "0013".
				case "delete":
                    //不能删除已完结的单子
                    if (e.Item.Cells[5].Text.ToString() == "已完结")
                    {
                        string scriptconfig1 = "<script language=\"javascript\" >window.alert('该工作已完结,不能删除');</script>";
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onOk", scriptconfig1);
                        return;
                    }
                    //工作流程
                    DataTable dtWork = new TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_IsCouldDeleteWorkFlow_Filter(AppGlobal.StrToInt(temp), "0013");
                    // One or more returned rows means the workflow has started, so an alert script
                    // is registered and nothing is deleted.
                    if (dtWork.Rows.Count > 0)
                    {
                        string scriptconfig = "<script language=\"javascript\" >window.alert('该项工作已在办理中,不能删除');</script>";
                        this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onOk", scriptconfig);
                        return;
                    }
                      
                    //删除附属流程信息
                    new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_FixedAssetsLossTable_Delete(AppGlobal.StrToInt(temp.ToString()));
                    //删除工作流程
                    new TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(temp.ToString()), "0013");
					// After deleting, the grid is always rebound in mode 1, whichever radio is
					// currently checked.
					Bindata();
					break;
				// Edit and row clicks open the same detail URL, passing this page as From, the
				// current mode and the record id.
				case "edit":
					//跳转修改
                    this.Response.Redirect("FixedAssetsLossTableBrowseDetail.aspx?From=FixedAssetsLossTableBrowse.aspx&SelValue=" + GetSelValue().ToString() + "&InfoId=" + temp);
					break;
			}
		}

		protected void DGrid_ItemDataBound(object source, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			string strid=e.Item.Cells[0].Text.ToString();
			// Header and footer rows are skipped because their cell 0 holds no record id.
			if (e.Item.ItemType == ListItemType.AlternatingItem ||e.Item.ItemType == ListItemType.Item)
			{
                e.Item.Style.Add("cursor", "hand");
                // Clicking anywhere on a data row navigates to the detail page without a postback.
                e.Item.Attributes.Add("onclick", "window.location.href='FixedAssetsLossTableBrowseDetail.aspx?From=FixedAssetsLossTableBrowse.aspx&SelValue=" + GetSelValue().ToString() + "&InfoId=" + strid + "';");
			}
		}

		/// <summary>
		/// 绑定管理员浏览区
		/// </summary>
		private void Bindata()
		{
			int iResult,count;
			decimal number;
            //组合查询条件
            string strFilter = " AND UserCode='" + LoginUserCode + "'";

            //工作流程
            if (WorkFlowTypeId.Value.ToString() != "")
            {
                strFilter = strFilter + " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(WorkFlowTypeId.Value.ToString()) + "'";
            }
            //填报人
            strFilter = strFilter + " AND LoginName LIKE '%" + AppGlobal.ChkStr(UserName.Value.ToString()) + "%'";

			if (CheckStartDate.Value.ToString() !="")
			{
                strFilter = strFilter + " AND WorkStartDate >= '" + AppGlobal.ChkStr(CheckStartDate.Value.ToString()) + "'";
			}
			if (CheckEndDate.Value.ToString() !="")
			{
                strFilter = strFilter + " AND WorkStartDate <= '" + AppGlobal.ChkStr(CheckEndDate.Value.ToString()) + "'";
			}
			// Non-numeric or empty input fails TryParse and adds no bound. A parsed value is
			// written with the invariant culture, so 2.5 becomes " AND WorkDays >=2.5" whatever
			// the server culture.
			if (decimal.TryParse(SWorkDays.Value.ToString(), out number))
			{
				strFilter=strFilter+" AND WorkDays >="+number.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
            if (decimal.TryParse(EWorkDays.Value.ToString(), out number))
			{
				strFilter=strFilter+" AND WorkDays <="+number.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
            if (CompleteName.Value.ToString() != "")
			{
                strFilter=strFilter+" AND IsComplete ='"+AppGlobal.ChkStr(CompleteName.Value.ToString())+"'";
			}

			if (LossAssets.Value.ToString() !="")
			{
                strFilter=strFilter+" AND LossAssets LIKE  '%" + AppGlobal.ChkStr(LossAssets.Value.ToString()) + "%'";
			}
				

            if (LossDepart.Value.ToString() != "")
            {
                // A department matches either as a substring or exactly.
                strFilter = strFilter + " AND  (LossDepart LIKE  '%" + AppGlobal.ChkStr(LossDepart.Value.ToString()) + "%' OR LossDepart =  '" + AppGlobal.ChkStr(LossDepart.Value.ToString()) + "')";
            }

            if (SLossDate.Value.ToString() != "")
			{
                strFilter = strFilter + " AND LossDate >='" + AppGlobal.ChkStr(SLossDate.Value.ToString()) + "'";
			}
            if (ELossDate.Value.ToString() != "")
			{
                strFilter = strFilter + " AND LossDate <='" + AppGlobal.ChkStr(ELossDate.Value.ToString()) + "'";
			}
			if (LossUserName.Value.ToString() !="")
			{
                strFilter = strFilter + " AND LossUserName LIKE  '%" + AppGlobal.ChkStr(LossUserName.Value.ToString()) + "%'";
			}
            
            if (decimal.TryParse(SLossMoney.Value.ToString(), out number))
			{
                strFilter = strFilter + " AND LossMoney >=" + number.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
            if (decimal.TryParse(ELossMoney.Value.ToString(), out number))
			{
                strFilter = strFilter + " AND LossMoney <=" + number.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}

            // Returns only the current page's rows, sorted by IsComplete then WorkDays, and sets
            // count to the total number of matching rows for the pager.
            DataTable dt = new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_FixedAssetsLossTable_CutPage(out iResult, out count, strFilter, ANPCut.CurrentPageIndex, ANPCut.PageSize, "IsComplete ASC,WorkDays", 0);
			DGrid.DataSource = dt.DefaultView;
			DGrid.DataBind();
			//数据总条数
			ANPCut.RecordCount = count;
			ANPCut.CustomInfoText = "共查询到 <font color=red>" + ANPCut.RecordCount.ToString() + "</font> 条记录, 当前第 <font color=red>" + ANPCut.CurrentPageIndex.ToString() + "</font> 页";
			dt.Dispose();            
			ANPCut.Visible=true;
		}

		/// <summary>
		/// 待办工作绑定区
		/// </summary>
		private void WaitInfoBindata()
		{
            // Only the user code and the LossUserName box are passed, so the other search boxes
            // have no effect in this mode, and the result is not paged.
            DataTable dt = new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_FixedAssetsLossTable_CutPageFilter(LoginUserCode.ToString(), LossUserName.Value.ToString(), "", "");
			DGrid.DataSource=dt.DefaultView;
			DGrid.DataBind();
			dt.Dispose();
			// Hiding the pager marks that this list is not split into pages.
			ANPCut.Visible=false;
		}

		/// <summary>
		/// 已办事务
		/// </summary>
		private void OverInfoBindata()
		{
			// 获取固定资产报损基础资料类型编码
			string strInstance = "0013";
			decimal number;
			//组合查询条件
            String strFilter = "SELECT * FROM View_OAPublicWork_FixedAssetsLossTable_Filter WHERE LossUserName LIKE '%" + AppGlobal.ChkStr(LossUserName.Value.ToString()) + "%'";
			//工作流程
			if (WorkFlowTypeId.Value.ToString()!="")
			{
				strFilter=strFilter+" AND Tb_WorkFlow_FlowSort_InfoId = '"+ AppGlobal.ChkStr(WorkFlowTypeId.Value.ToString()) +"'";
			}
			//填报人
			strFilter=strFilter+" AND LoginName LIKE '%"+ AppGlobal.ChkStr(UserName.Value.ToString()) +"%'";

			if (CheckStartDate.Value.ToString()!="")
			{
				strFilter=strFilter+" AND WorkStartDate >= '"+AppGlobal.ChkStr(CheckStartDate.Value.ToString())+"'";
			}

            if (CheckEndDate.Value.ToString() != "")
			{
                strFilter = strFilter + " AND WorkStartDate <= '" + AppGlobal.ChkStr(CheckEndDate.Value.ToString()) + "'";
			}

            if (decimal.TryParse(SWorkDays.Value.ToString(), out number))
			{
                strFilter = strFilter + " AND WorkDays >=" + number.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
			if (decimal.TryParse(EWorkDays.Value.ToString(), out number))
			{
				strFilter=strFilter+" AND WorkDays <="+number.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
            if (CompleteName.Value.ToString() != "")
			{
                strFilter = strFilter + " AND IsComplete ='" + AppGlobal.ChkStr(CompleteName.Value.ToString()) + "'";
			}

			if (LossAssets.Value.ToString()!="")
			{
				strFilter=strFilter+" AND LossAssets LIKE  '%"+AppGlobal.ChkStr(LossAssets.Value.ToString())+"%'";
			}

			if (LossDepart.Value.ToString()!="")
			{
                strFilter = strFilter + " AND  (LossDepart LIKE  '%" + AppGlobal.ChkStr(LossDepart.Value.ToString()) + "%' OR LossDepart =  '" + AppGlobal.ChkStr(LossDepart.Value.ToString()) + "')";
			}

			if (SLossDate.Value.ToString()!="")
			{
				strFilter=strFilter+" AND LossDate >='"+AppGlobal.ChkStr(SLossDate.Value.ToString())+"'";
			}
            if (ELossDate.Value.ToString() != "")
			{
                strFilter = strFilter + " AND LossDate <='" + AppGlobal.ChkStr(ELossDate.Value.ToString()) + "'";
			}
			if (LossUserName.Value.ToString()!="")
			{
				strFilter=strFilter+" AND LossUserName LIKE  '%"+AppGlobal.ChkStr(LossUserName.Value.ToString())+"%'";
			}
            if (decimal.TryParse(SLossMoney.Value.ToString(), out number))
			{
                strFilter = strFilter + " AND LossMoney >=" + number.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
            if (decimal.TryParse(ELossMoney.Value.ToString(), out number))
			{
                strFilter = strFilter + " AND LossMoney <=" + number.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
			
			
			// Limits rows to instance type "0013", the same code the delete handler passes to the
			// workflow calls.
			strFilter=strFilter+" AND Tb_Dictionary_InstanceType_DictionaryCode='"+ strInstance +"'";
			// Keeps a row only if the logged-in user has a flow record on a node belonging to that
			// row's workflow instance, matched through InstanceInfoId. This is what makes the list
			// contain work the user has taken part in.
			strFilter=strFilter+" AND '"+ LoginUserCode.ToString() +"' IN (SELECT UserCode FROM Tb_WorkFlow_FlowRecord A INNER JOIN Tb_WorkFlow_FlowNode B ON A.Tb_WorkFlow_FlowNode_InfoId=B.InfoId AND B.Tb_WorkFlow_Instance_InfoId=View_OAPublicWork_FixedAssetsLossTable_Filter.InstanceInfoId  WHERE A.UserCode='"+LoginUserCode.ToString()+"')";

			int iResult,count;
            DataTable dt = new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_FixedAssetsLossTable_WaitWorkInfoCutPage(out iResult, out count, strFilter, ANPCut.CurrentPageIndex, ANPCut.PageSize);
			DGrid.DataSource=dt.DefaultView;
			DGrid.DataBind();
			//数据总条数
			ANPCut.RecordCount = count;
			ANPCut.CustomInfoText = "共查询到 <font color=red>" + ANPCut.RecordCount.ToString() + "</font> 条记录, 当前第 <font color=red>" + ANPCut.CurrentPageIndex.ToString() + "</font> 页";
			dt.Dispose();
			ANPCut.Visible=true;
		}

		/// <summary>
		/// 查询按钮
		/// </summary>
		private void btnFilter_ServerClick(object sender, System.EventArgs e)
		{
            // Rebinds with the current search boxes for whichever mode is checked; the page index
            // is left as it is.
            if(rbSel1.Checked)    Bindata();
            if (rbSel2.Checked)    WaitInfoBindata();
            if (rbSel3.Checked) OverInfoBindata();
		}

		/// <summary>
		/// These handlers rebind when a radio's checked state changes, so the list switches mode on
		/// the postback that follows.
		/// </summary>
		private void rbSel2_CheckedChanged(object sender, System.EventArgs e)
		{
			WaitInfoBindata();

		}

		private void rbSel3_CheckedChanged(object sender, System.EventArgs e)
		{
			OverInfoBindata();		
		}

		private void rbSel1_CheckedChanged(object sender, System.EventArgs e)
		{	
			Bindata();
		}

		private void ANPCut_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
		{
			// The new index is stored before rebinding so the query reads the requested page; the
			// checked radio picks which query runs.
			ANPCut.CurrentPageIndex = e.NewPageIndex;
            if (rbSel1.Checked) Bindata();
            if (rbSel2.Checked) WaitInfoBindata();
            if (rbSel3.Checked) OverInfoBindata();
		}

		#endregion

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Handlers are attached before base.OnInit, so the Load handler is already subscribed when
		/// the page raises Load.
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
			this.rbSel1.CheckedChanged += new System.EventHandler(this.rbSel1_CheckedChanged);
			this.rbSel2.CheckedChanged += new System.EventHandler(this.rbSel2_CheckedChanged);
			this.rbSel3.CheckedChanged += new System.EventHandler(this.rbSel3_CheckedChanged);
			this.ANPCut.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.ANPCut_PageChanged);
			this.btnFilter.ServerClick += new System.EventHandler(this.btnFilter_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}

		#endregion
	 }
}
