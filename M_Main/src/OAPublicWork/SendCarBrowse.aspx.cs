/*
 * Lists the current user's car-dispatch requests in a paged grid, with three views chosen by radio
 * buttons: all of the user's requests, a list from a filter query, and requests whose workflow the
 * user has handled. Page_Load reads the SelValue query value through InitValue, and later
 * postbacks (filter button, radio change, page change) rebind through the same three bind methods.
 * GetSelValue turns the checked radio back into SelValue, so links from the grid and the edit
 * redirect carry the current view to SendCarManage.aspx. Row commands either delete a request
 * after two checks or open it for editing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BusinessRule;

namespace M_Main.OAPublicWork
{
	/// <summary>
	/// Page behind the car-dispatch browse view; filter inputs are HTML controls whose Value
	/// strings feed the query conditions.
	/// </summary>
	public class SendCarBrowse : Libraries.BasePage
	{
		protected System.Web.UI.WebControls.RadioButton rbSel1;
		protected System.Web.UI.WebControls.RadioButton rbSel2;
		protected System.Web.UI.WebControls.RadioButton rbSel3;
		protected System.Web.UI.WebControls.DataGrid DGrid;
		/// <summary>
		/// Pager whose CurrentPageIndex and PageSize are read by Bindata and OverInfoBindata;
		/// WaitInfoBindata hides it.
		/// </summary>
		protected Wuqi.Webdiyer.AspNetPager ANPCut;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnFilter;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnAdd;
		protected System.Web.UI.HtmlControls.HtmlInputText UseMark;
		protected System.Web.UI.HtmlControls.HtmlInputText UserName;
		protected System.Web.UI.HtmlControls.HtmlInputText OrganName;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnSelDep;
		protected System.Web.UI.HtmlControls.HtmlInputText CheckStartDate;
		protected System.Web.UI.HtmlControls.HtmlInputText CheckEndDate;
		protected M_Main.UserControl.OperatTitle mOperatTitle;
		/// <summary>
		/// Hidden field holding a workflow type id; when non-empty it adds a
		/// Tb_WorkFlow_FlowSort_InfoId condition.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden WorkFlowTypeId;
		/// <summary>
		/// A non-empty selection is matched exactly against CompleteName.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlSelect CompleteName;
		protected System.Web.UI.HtmlControls.HtmlInputText WorkDays;
		protected System.Web.UI.HtmlControls.HtmlInputText UseDepart;
		protected System.Web.UI.HtmlControls.HtmlInputText UseCarMan;
		protected System.Web.UI.HtmlControls.HtmlInputText Place;
		protected System.Web.UI.HtmlControls.HtmlInputText StartDate;
		protected System.Web.UI.HtmlControls.HtmlInputText EndDate;
		protected System.Web.UI.HtmlControls.HtmlInputText OprUser;
		protected System.Web.UI.HtmlControls.HtmlInputText CarNum;
		/// <summary>
		/// With EWorkDays, forms an inclusive WorkDays range; either end may be left empty.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputText SWorkDays;
		protected System.Web.UI.HtmlControls.HtmlInputText EWorkDays;

		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!Page.IsPostBack)
			{
				mOperatTitle.FunName = "公共办公";
				mOperatTitle.OperName = "派车审批";

				InitValue();
				// Covers a SelValue present but not 1, 2 or 3, which leaves no radio checked. The
				// all-records listing is then shown.
				if (!rbSel2.Checked && !rbSel3.Checked) Bindata();
			}
		}

		private void InitValue()
		{
            // A missing SelValue and "1" both select the all-records view. "2" and "3" pick the
            // other two views, each bound by its own method.
            if (Request["SelValue"] == null)
            {
                // 选中所有记录
                this.rbSel1.Checked = true;
                Bindata();
            }
            else if (Request["SelValue"] != null)
            {
                if (Request["SelValue"].ToString() == "1")
                {
                    // 选中所有记录
                    this.rbSel1.Checked = true;
                    Bindata();
                }
                else if (Request["SelValue"].ToString() == "2")
                {
                    // 选中运行记录
                    this.rbSel2.Checked = true;
                    WaitInfoBindata();
                }
                else if (Request["SelValue"].ToString() == "3")
                {
                    // 选中未运行记录
                    this.rbSel3.Checked = true;
                    OverInfoBindata();
                }
            }
        }

        /// <summary>
        /// Maps the checked radio to "1", "2" or "3", falling back to "1", so the value round-trips
        /// through InitValue when the user comes back from SendCarManage.aspx.
        /// </summary>
        private String GetSelValue()
        {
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
            {
                return "1";
            }

        }

        protected void DGrid_ItemCommand(object source, DataGridCommandEventArgs e)
		{
            // Column 0 of each grid row holds the request's InfoId. Both the delete and edit paths
            // use it.
            String InfoId = e.Item.Cells[0].Text.ToString();
            // Only "delete" and "edit" go on. Any other command returns, and "edit" breaks out of
            // the switch to reach the redirect below.
            switch (e.CommandName.ToLower())
            {
                case "delete":
                    // Column 5 holds the status text. A row reading "已完结" (finished) can't be
                    // deleted, and an alert is shown instead.
                    if (e.Item.Cells[5].Text.ToString() == "已完结")
                    {
                        string js1 = "<script language=\"javascript\" >window.alert('该工作已完结,不能删除');</script>";
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "onOk", js1);
                        return;
                    }
                    //验证是否有在办理中的工作任务 有则不能删除
                    DataTable mWaitW;
                    TWOAWorkFlow mWorkFlow = new BusinessRule.TWOAWorkFlow(this.LoginSQLConnStr);

                    // Uses the same dictionary code "0008" that OverInfoBindata filters on. Any
                    // returned row means a workflow is still in progress for this request, and
                    // deletion stops.
                    mWaitW = mWorkFlow.OAWorkFlow_IsCouldDeleteWorkFlow_Filter(AppGlobal.StrToInt(InfoId), "0008");
                    if (mWaitW.Rows.Count > 0)
                    {
                        string js2 = "<script language=\"javascript\" >window.alert('该项工作已在办理中,不能删除');</script>";
                        Page.ClientScript.RegisterStartupScript(this.GetType(), "onOk", js2);

                        return;
                    }
                    // 执行派车删除操作
                    TWOAWorkFlow mSendCar = new BusinessRule.TWOAWorkFlow(this.LoginSQLConnStr);
                    // The dispatch record is deleted before its workflow entries for the same
                    // InfoId and code. The grid is then rebound with the all-records query,
                    // whichever view was active.
                    mSendCar.OAPublicWork_SendCar_Delete(AppGlobal.StrToInt(InfoId.ToString()));
                    mWorkFlow.OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(InfoId.ToString()), "0008");  //删除工作流根据 工作类型编码 以及主题表信息
                    Bindata();

                    return;
                case "edit":
                    break;
                default:
                    return;
            }
            //编辑任务
            Response.Redirect("SendCarManage.aspx?From=SendCarBrowse.aspx&SelValue=" + GetSelValue().ToString() + "&InfoId=" + InfoId);

        }

		/// <summary>
		/// Makes each data row (normal and alternating) clickable, opening the request in
		/// SendCarManage.aspx with the current SelValue. Header and footer rows get no handler.
		/// </summary>
		protected void DGrid_ItemDataBound(object source, DataGridItemEventArgs e)
		{
			String InfoId = e.Item.Cells[0].Text.ToString();
			if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType==ListItemType.Item)
			{
				e.Item.Style.Add("cursor", "hand");
                e.Item.Attributes.Add("onclick", "window.location.href='SendCarManage.aspx?From=SendCarBrowse.aspx&SelValue=" + GetSelValue().ToString()  + "&InfoId=" + InfoId + "';");				
			}
		}

		/// <summary>
		/// All-records view. Every filter is AND-ed onto a condition that limits rows to the
		/// logged-in user's UserCode. Text inputs pass through AppGlobal.ChkStr before being
		/// quoted.
		/// </summary>
		private void Bindata()
		{
			int TotalCount ,PageCount;
			String strCond=" AND UserCode='"+ LoginUserCode+"'"; 
			if(WorkFlowTypeId.Value.ToString()!="" )
			{ strCond=strCond+" AND Tb_WorkFlow_FlowSort_InfoId = '"+ AppGlobal.ChkStr(WorkFlowTypeId.Value.ToString()) +"'";}
		    // Added even when UserName is empty. The pattern is then '%%', so any non-null
		    // LoginName passes.
		    strCond=strCond+ " AND LoginName LIKE '%"+AppGlobal.ChkStr(UserName.Value.ToString())+"%'";
			if(CompleteName.Value.ToString()!="")
			{ strCond=strCond+" AND CompleteName ='"+ AppGlobal.ChkStr(CompleteName.Value.ToString()) +"'";}
			// WorkDays bounds are written as quoted literals, so the database decides how they
			// compare against the column.
			if(SWorkDays.Value.ToString()!="")
			{ strCond=strCond+" AND WorkDays >='" + AppGlobal.ChkStr(SWorkDays.Value.ToString()) + "'" ; }
			if(EWorkDays.Value.ToString()!="")
			{ strCond=strCond+" AND WorkDays <='" + AppGlobal.ChkStr(EWorkDays.Value.ToString()) + "'" ; }
			if(StartDate.Value.ToString()!="")
			{ strCond=strCond+" AND StartDate >= '" + AppGlobal.ChkStr(StartDate.Value.ToString())  + "'" ; }
			if(EndDate.Value.ToString()!="")
			{ strCond=strCond+" AND EndDate <= '" + AppGlobal.ChkStr(EndDate.Value.ToString())  + "'" ; }
            if (UseMark.Value.ToString() != "")
            { strCond = strCond + " AND UseMark LIKE  '%" + AppGlobal.ChkStr(UseMark.Value.ToString()) + "%'"; }
            // Example: UseDepart "Ops" appends " AND (UseDepart LIKE '%Ops%' OR UseDepart='Ops'
            // )".
            if (UseDepart.Value.ToString() != "")
            { strCond = strCond + " AND (UseDepart LIKE  '%" + AppGlobal.ChkStr(UseDepart.Value.ToString()) + "%' OR UseDepart='" + AppGlobal.ChkStr(UseDepart.Value.ToString()) + "' )"; }
			if(UseCarMan.Value.ToString()!="")
			{ strCond=strCond+" AND UseCarMan LIKE  '%"+AppGlobal.ChkStr(UseCarMan.Value.ToString())+"%'"; }
			if(Place.Value.ToString()!="")
			{ strCond=strCond+" AND Place LIKE  '%"+AppGlobal.ChkStr(Place.Value.ToString())+"%'"; }
			if(OprUser.Value.ToString()!="")
			{ strCond=strCond+" AND OprUser LIKE  '%"+AppGlobal.ChkStr(OprUser.Value.ToString())+"%'"; }
			if(CarNum.Value.ToString()!="")
			{ strCond=strCond+" AND CarNum LIKE  '%"+AppGlobal.ChkStr(CarNum.Value.ToString())+"%'"; }
									
			TWOAWorkFlow mSendCar = new BusinessRule.TWOAWorkFlow (this.LoginSQLConnStr);
            // Asks for one page, using the pager's current index and size, sorted by IsComplete
            // descending, then WorkDays. The two counts come back through out parameters.
            DataTable mSelSendCar = mSendCar.OAPublicWork_SendCar_CutPage(out TotalCount , out PageCount,strCond,ANPCut.CurrentPageIndex, ANPCut.PageSize,"IsComplete DESC,WorkDays",0);
			DGrid.DataSource = mSelSendCar.DefaultView ;
			DGrid.DataBind();
			// The pager's record count, and so the "共查询到 N 条记录" text, is taken from the second out
			// value.
			ANPCut.RecordCount=PageCount ;
			ANPCut.CustomInfoText = "共查询到 <font color=red>" + ANPCut.RecordCount.ToString() + "</font> 条记录, 当前第 <font color=red>" + ANPCut.CurrentPageIndex.ToString() + "</font> 页";
			mSelSendCar.Dispose();
			ANPCut.Visible = true;
		}

        /// <summary>
        /// Filter-query view. It passes the user code, the UserName and UseMark values and three
        /// empty strings. The result is bound whole, so the pager is hidden.
        /// </summary>
        private void WaitInfoBindata()
        {
            TWOAWorkFlow mSendCar = new BusinessRule.TWOAWorkFlow(this.LoginSQLConnStr);
            DataTable mSelSendCar = mSendCar.OAPublicWork_SendCar_CutPageFilter(this.LoginUserCode.ToString(), this.UserName.Value.ToString(), this.UseMark.Value.ToString(), "", "", "");

            DGrid.DataSource = mSelSendCar.DefaultView;
            DGrid.DataBind();
            mSelSendCar.Dispose();
            ANPCut.Visible = false;
        }

        /// <summary>
        /// 我经办完成的催办工作
        /// </summary>
        private void OverInfoBindata()
        {
            // Dictionary code for dispatch requests, also used by the delete check and workflow
            // delete in DGrid_ItemCommand.
            String configDictionaryCode = "0008";   //派车管理编码  
            int Total, TotalCount;
            // Unlike Bindata, this builds a full SELECT over view_OAPublicWork_SendCar_Filter
            // rather than a condition fragment. There's no UserCode filter; user scoping comes
            // from the subquery added at the end.
            String strCond = "SELECT * FROM view_OAPublicWork_SendCar_Filter WHERE UseMark LIKE '%" + AppGlobal.ChkStr(UseMark.Value.ToString()) + "%'";
            strCond = strCond + " AND Tb_Dictionary_InstanceType_DictionaryCode='" + configDictionaryCode + "'";
            if (WorkFlowTypeId.Value.ToString() != "")
            { strCond = strCond + " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(WorkFlowTypeId.Value.ToString()) + "'"; }
            strCond = strCond + " AND LoginName LIKE '%" + AppGlobal.ChkStr(UserName.Value.ToString()) + "%'";
            if (CompleteName.Value.ToString() != "")
            { strCond = strCond + " AND CompleteName ='" + AppGlobal.ChkStr(CompleteName.Value.ToString()) + "'"; }
            if (SWorkDays.Value.ToString() != "")
            { strCond = strCond + " AND WorkDays >='" + AppGlobal.ChkStr(SWorkDays.Value.ToString()) + "'"; }
            if (SWorkDays.Value.ToString() != "")
            { strCond = strCond + " AND WorkDays >='" + AppGlobal.ChkStr(SWorkDays.Value.ToString()) + "'"; }
            if (EWorkDays.Value.ToString() != "")
            { strCond = strCond + " AND WorkDays <='" + AppGlobal.ChkStr(EWorkDays.Value.ToString()) + "'"; }
            if (StartDate.Value.ToString() != "")
            { strCond = strCond + " AND StartDate >= '" + AppGlobal.ChkStr(StartDate.Value.ToString()) + "'"; }
            if (EndDate.Value.ToString() != "")
            { strCond = strCond + " AND EndDate <= '" + AppGlobal.ChkStr(EndDate.Value.ToString()) + "'"; }
            if (UseMark.Value.ToString() != "")
            { strCond = strCond + " AND UseMark LIKE  '%" + AppGlobal.ChkStr(UseMark.Value.ToString()) + "%'"; }
            if (UseDepart.Value.ToString() != "")
            { strCond = strCond + " AND (UseDepart LIKE  '%" + AppGlobal.ChkStr(UseDepart.Value.ToString()) + "%' OR UseDepart='" + AppGlobal.ChkStr(UseDepart.Value.ToString()) + "' )"; }
            if (UseCarMan.Value.ToString() != "")
            { strCond = strCond + " AND UseCarMan LIKE  '%" + AppGlobal.ChkStr(UseCarMan.Value.ToString()) + "%'"; }
            if (Place.Value.ToString() != "")
            { strCond = strCond + " AND Place LIKE  '%" + AppGlobal.ChkStr(Place.Value.ToString()) + "%'"; }
            if (OprUser.Value.ToString() != "")
            { strCond = strCond + " AND OprUser LIKE  '%" + AppGlobal.ChkStr(OprUser.Value.ToString()) + "%'"; }
            if (CarNum.Value.ToString() != "")
            { strCond = strCond + " AND CarNum LIKE  '%" + AppGlobal.ChkStr(CarNum.Value.ToString()) + "%'"; }
            //查询经过本人办理结束的工作任务
            strCond = strCond + " AND '" + LoginUserCode + "' IN (SELECT UserCode FROM Tb_WorkFlow_FlowRecord A INNER JOIN Tb_WorkFlow_FlowNode B ON A.Tb_WorkFlow_FlowNode_InfoId=B.InfoId AND B.Tb_WorkFlow_Instance_InfoId=view_OAPublicWork_SendCar_Filter.InstanceInfoId  WHERE A.UserCode='" + LoginUserCode + "')";
            TWOAWorkFlow mSendCar = new BusinessRule.TWOAWorkFlow(this.LoginSQLConnStr);
            // Paged like Bindata, but here the pager count is taken from the second out value,
            // TotalCount.
            DataTable mSelSendCar = mSendCar.OAPublicWork_SendCar_WaitWorkInfoCutPage(out Total, out TotalCount, strCond,ANPCut.CurrentPageIndex, ANPCut.PageSize);
            this.DGrid.DataSource = mSelSendCar.DefaultView;
            this.DGrid.DataBind();
            ANPCut.RecordCount = TotalCount;
            ANPCut.CustomInfoText = "共查询到 <font color=red>" + ANPCut.RecordCount.ToString() + "</font> 条记录, 当前第 <font color=red>" + ANPCut.CurrentPageIndex.ToString() + "</font> 页";
            mSelSendCar.Dispose();
            ANPCut.Visible = true;
        }

        /// <summary>
        /// Rebinds the view of the checked radio with the current filter inputs and the pager's
        /// current page.
        /// </summary>
        private void btnFilter_ServerClick(object sender, System.EventArgs e)
        {
            if (rbSel1.Checked) Bindata();
            if (rbSel2.Checked) WaitInfoBindata();
            if (rbSel3.Checked) OverInfoBindata();
		}

        /// <summary>
        /// Radio changes rebind right away. InitializeComponent wires these handlers.
        /// </summary>
        private void rbSel2_CheckedChanged(object sender, EventArgs e)
        {
            // 用户浏览工作流
            WaitInfoBindata();
        }

        private void rbSel3_CheckedChanged(object sender, EventArgs e)
        {
            //催办工作
            OverInfoBindata();
        }

        private void rbSel1_CheckedChanged(object sender, EventArgs e)
        {
            Bindata();
        }

        #region Web 翻页程序

        /// <summary>
        /// The new index must be stored first, because the bind methods read
        /// ANPCut.CurrentPageIndex when they query.
        /// </summary>
        private void ANPCut_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
        {
            ANPCut.CurrentPageIndex = e.NewPageIndex;

            if (rbSel1.Checked) Bindata();
            if (rbSel2.Checked) WaitInfoBindata();
            if (rbSel3.Checked) OverInfoBindata();
        }
        #endregion

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// Event wiring runs before base.OnInit, so the Load handler is attached before the Load
        /// event fires.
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

			this.rbSel1.CheckedChanged+= new System.EventHandler(this.rbSel1_CheckedChanged);
			this.rbSel2.CheckedChanged+= new System.EventHandler(this.rbSel2_CheckedChanged);
			this.rbSel3.CheckedChanged+= new System.EventHandler(this.rbSel3_CheckedChanged);

			this.ANPCut.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.ANPCut_PageChanged);  
			this.btnFilter.ServerClick += new System.EventHandler(this.btnFilter_ServerClick);

			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
