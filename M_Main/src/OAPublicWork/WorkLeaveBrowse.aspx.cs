/*
 * Lists the logged-in user's out-of-office records in a paged grid, with optional filters on date
 * range, matter text and return state. Bindata builds the SQL filter from the form fields, asks
 * the business layer for one page and refreshes the pager text. Filtering resets to page one; page
 * changes and deletes rebind; edit, row click and add all redirect to WorkLeaveManage.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using BusinessRule;
using Libraries;


namespace M_Main.OAPublicWork
{
	/// <summary>
	/// WorkLeaveBrowse 的摘要说明。
	/// </summary>
	public class WorkLeaveBrowse : BasePage
	{
		protected System.Web.UI.WebControls.DataGrid DGrid;
		protected Wuqi.Webdiyer.AspNetPager ANPCut;
		protected System.Web.UI.HtmlControls.HtmlInputHidden StoreroomCode;
		protected System.Web.UI.HtmlControls.HtmlInputText FeesStateDate;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnFilter;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnAdd;
		protected System.Web.UI.HtmlControls.HtmlInputText OutDate;
		protected System.Web.UI.HtmlControls.HtmlInputText OutStartDate;
		protected System.Web.UI.HtmlControls.HtmlInputText OutEndDate;
		protected System.Web.UI.HtmlControls.HtmlInputText OutThing;
		protected System.Web.UI.HtmlControls.HtmlSelect IsReturn;

		protected M_Main.UserControl.OperatTitle mOperatTitle;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!this.IsPostBack)
			{
				//用户控制面板赋值
				mOperatTitle.FunName="个人办公";
				mOperatTitle.OperName="工作去向";

				//加载数据
				Bindata();

			}

		}

		protected void DGrid_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{

			// The first grid cell is expected to hold the record's InfoId.
			string InfoId = e.Item.Cells[0].Text.ToString();


			switch(e.CommandName.ToLower())
			{
				case "delete":
				{
					TWOAWorkFlow twWorkFlow = new TWOAWorkFlow(LoginSQLConnStr);
					twWorkFlow.OAPublicWork_PeopleOutWork_Delete(AppGlobal.StrToInt(InfoId.ToString()));
				
					// Rebinds so the deleted row disappears and the total is recounted.
					Bindata();
					break;
				}
				case "edit" :
				{

					Response.Redirect("WorkLeaveManage.aspx?OPType=edit&InfoId=" + InfoId);
					break;
				}
					
			}
		}

		protected void DGrid_ItemDataBound(object source, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			string InfoId ="";

			InfoId = e.Item.Cells[0].Text.ToString(); 

			// Only data rows get the hand cursor and click-to-edit navigation; header, footer and
			// pager rows are skipped even though their first cell was read above.
			if (((e.Item.ItemType == ListItemType.AlternatingItem) || (e.Item.ItemType == ListItemType.Item)))
			{

				e.Item.Style.Add("cursor", "hand");
				e.Item.Attributes.Add("onclick", "window.location.href='WorkLeaveManage.aspx?OPType=edit&InfoId=" + InfoId + "';"); 

			}


		}


		private void Bindata()
		{
			// The user condition is always present, so every query returns only the logged-in
			// user's records.
			string StrSqlFilter = " AND UserCode='" + AppGlobal.ChkStr(LoginUserCode.ToString()) + "'";

			// Each optional condition is added only when its field is non-empty; both date bounds
			// are inclusive and OutThing matches anywhere in the text.
			if(OutStartDate.Value.ToString() != "")
			{
				StrSqlFilter = StrSqlFilter + " AND OutDate>='" + AppGlobal.ChkStr(OutStartDate.Value.ToString())  + "'" ;
			}

            if (OutEndDate.Value.ToString() != "")
			{
				StrSqlFilter = StrSqlFilter + " AND OutDate<='" + AppGlobal.ChkStr(OutEndDate.Value.ToString())   + "'" ;
			}

			
			if(OutThing.Value.ToString()!="")
			{
				StrSqlFilter = StrSqlFilter + " AND OutThing LIKE '%" + AppGlobal.ChkStr(OutThing.Value.ToString()) + "%'";
			}

			if(IsReturn.Value.ToString()!="")
			{
				StrSqlFilter = StrSqlFilter + " AND IsReturn = '" + AppGlobal.ChkStr(IsReturn.Value.ToString()) +"'";
			}

			
			
			int Max_Page;
			int Total;
			TWOAWorkFlow twWorkFlow = new TWOAWorkFlow(LoginSQLConnStr);
			// Max_Page and Total come back as out values, and only Total is used, as the pager's
			// record count.
			DataTable dt = twWorkFlow.OAPublicWork_PeopleOutWork_CutPage(out Max_Page,out Total,StrSqlFilter,ANPCut.CurrentPageIndex,ANPCut.PageSize);

			DGrid.DataSource = dt.DefaultView;
			DGrid.DataBind();

	
			ANPCut.RecordCount = Total;

			ANPCut.CustomInfoText =  "共查询到 <font color=red>" + ANPCut.RecordCount.ToString()  + "</font> 条记录, 当前第 <font color=red>" + 	ANPCut.CurrentPageIndex.ToString()+ "</font> 页";

			dt.Dispose();
		}

		private void btnFilter_ServerClick(object sender, System.EventArgs e)
		{
			// A new filter always starts from page one.
			ANPCut.CurrentPageIndex=1;
			Bindata();
		}

		private void ANPCut_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
		{
			ANPCut.CurrentPageIndex=e.NewPageIndex;
			Bindata();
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

			this.DGrid.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DGrid_ItemCommand);
			this.DGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DGrid_ItemDataBound);
			this.ANPCut.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.ANPCut_PageChanged);
			this.btnFilter.ServerClick += new System.EventHandler(this.btnFilter_ServerClick);
			this.btnAdd.ServerClick += new System.EventHandler(this.btnAdd_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnAdd_ServerClick(object sender, System.EventArgs e)
		{
			Response.Redirect("WorkLeaveManage.aspx?OPType=insert");
		}
	}
}
