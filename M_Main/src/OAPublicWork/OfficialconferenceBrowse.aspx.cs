/*
 * Lists the logged-in user's conference records in a paged grid and lets the user filter, open or
 * delete them. Three radio buttons choose how the grid is filled. Bindata sends a condition
 * fragment to a paged query. WaitInfoBindata passes a few filter values without a page index and
 * hides the pager. OverInfoBindata builds a full query limited to records whose workflow instance
 * has a flow record for the user. Paging and the filter button rerun the binder of the checked
 * mode, and the mode travels to the manage page as SelValue so InitValue can restore it on return.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web.Security;
using BusinessRule;
namespace M_Main.OAPublicWork
{
    public class OfficialconferenceBrowse : Libraries.BasePage
    {
        /// <summary>
        /// Grid of records; the handlers read each row's record id from cell 0 and its completion
        /// status text from cell 7.
        /// </summary>
        protected System.Web.UI.WebControls.DataGrid DGrid;
        /// <summary>
        /// Pager whose CurrentPageIndex and PageSize go to the paged queries; it is hidden in the
        /// mode bound by WaitInfoBindata.
        /// </summary>
        protected Wuqi.Webdiyer.AspNetPager ANPCut;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnFilter;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnAdd;
        /// <summary>
        /// Mode buttons: rbSel1 selects Bindata, rbSel2 WaitInfoBindata and rbSel3 OverInfoBindata;
        /// GetSelValue maps them to "1", "2" and "3".
        /// </summary>
        protected System.Web.UI.WebControls.RadioButton rbSel1;
        protected System.Web.UI.WebControls.RadioButton rbSel2;
        protected System.Web.UI.WebControls.RadioButton rbSel3;
        protected System.Web.UI.HtmlControls.HtmlInputText ConferenceTitle;
        protected System.Web.UI.HtmlControls.HtmlInputText OrganName;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnSelDep;
        protected System.Web.UI.HtmlControls.HtmlInputText CheckStartDate;
        protected System.Web.UI.HtmlControls.HtmlInputText CheckEndDate;
        protected System.Web.UI.HtmlControls.HtmlInputText UserName;
        protected M_Main.UserControl.OperatTitle mOperatTitle;
        protected System.Web.UI.HtmlControls.HtmlInputText ConferencePlace;
        protected System.Web.UI.HtmlControls.HtmlInputText CStartDate;
        protected System.Web.UI.HtmlControls.HtmlInputText CEndDate;
        protected System.Web.UI.HtmlControls.HtmlInputText ConferenceResource;
        protected System.Web.UI.HtmlControls.HtmlInputText ConferenceDepart;
        protected System.Web.UI.HtmlControls.HtmlInputText Moderator;
        protected System.Web.UI.HtmlControls.HtmlInputText WorkDays;
        /// <summary>
        /// Hidden flow sort id; when set it is matched by equality against
        /// Tb_WorkFlow_FlowSort_InfoId rather than by LIKE.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden WorkFlowTypeId;
        /// <summary>
        /// Selected completion name, matched exactly against CompleteName when not empty.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlSelect CompleteName;
        /// <summary>
        /// Lower and upper work-day bounds, both inclusive, converted with AppGlobal.StrToInt
        /// before they enter the condition.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputText SWorkDays;
        protected System.Web.UI.HtmlControls.HtmlInputText EWorkDays;
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Runs only on the first request; on postbacks the grid keeps its view state until an
            // event handler rebinds it.
            if(!Page.IsPostBack)
            {
                mOperatTitle.FunName = "公共办公";
                mOperatTitle.OperName = "会议管理";
                // The grid is bound with Bindata first; InitValue may then rebind it for another
                // mode, and the last bind is the one shown.
                Bindata();
                InitValue();
            }
        }
        #region 初始化选择模式
        /// <summary>
        /// 初始化选择模式
        /// </summary>
        private void InitValue()
        {
           // With no SelValue in the query string the page starts in mode 1. Example: a first
           // visit with no query string checks rbSel1 and binds the grid with Bindata.
           if(Request["SelValue"] == null)
            {
                rbSel1.Checked = true;
                Bindata();
                return;
            }

            if(Request["SelValue"] != null)
            {
                // Any value other than "1", "2" or "3" leaves every radio button unchecked and
                // keeps the grid bound by Page_Load.
                if(Request["SelValue"].ToString() == "1")
                {
                    rbSel1.Checked = true;
                    Bindata();
                }
                else if(Request["SelValue"].ToString() == "2")
                {
                    rbSel2.Checked = true;
                    WaitInfoBindata();
                }
                else if(Request["SelValue"].ToString() == "3")
                {
                    rbSel3.Checked = true;
                    OverInfoBindata();
                }
            }
        }
        #endregion
        #region 返回选择模式的值
        /// <summary>
        /// 返回选择模式的值
        /// </summary>
        private string GetSelValue()
        {
            // The result is placed in the edit redirect and row-click URLs so the manage page can
            // send SelValue back and InitValue can restore the same mode.
            if(rbSel1.Checked)
            {
                return "1";
            }
            else if(rbSel2.Checked)
            {
                return "2";
            }
            else if(rbSel3.Checked)
            {
                return "3";
            }
            // With no button checked the fallback is mode "1".
            return "1";
        }
        #endregion

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            InitializeComponent();
            // InitializeComponent runs first so the handlers, including Page_Load, are attached
            // before the base class raises later events.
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
            this.ANPCut.PageChanged +=new Wuqi.Webdiyer.PageChangedEventHandler(ANPCut_PageChanged);
            this.btnFilter.ServerClick += new System.EventHandler(this.btnFilter_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion


        #region 方法

        protected void DGrid_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // Cell 0 of the clicked row holds the record id, used for the edit URL and for both
            // delete calls.
            string sInfoID = e.Item.Cells[0].Text.ToString();
            switch(e.CommandName.ToLower())
            {
                case "edit":
                    
                    //编辑
                    Response.Redirect("OfficiaConferenceManage.aspx?From=" + "OfficiaConferenceBrowse.aspx" + "&SelValue=" + GetSelValue().ToString() + "&InfoId=" + sInfoID);
                    break;
                case "delete":
                    // A row whose cell 7 reads 已完结 is rejected before any database call; the
                    // registered alert script runs when the returned page loads.
                    if (e.Item.Cells[7].Text.ToString() == "已完结")
                    {
                        String sScript = "<script language=\"javascript\" >window.alert('该项工作已完结,不能删除');</script>";
                        Page.ClientScript.RegisterStartupScript(GetType(), "onOk", sScript);
                
                        return;
                    }
                    // Asks the workflow layer for rows matching this record id and code "0003";
                    // any row returned blocks deletion with the second alert.
                    DataTable dt = new TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_IsCouldDeleteWorkFlow_Filter(AppGlobal.StrToInt(sInfoID), "0003");
                    if(dt.Rows.Count > 0)
                    {
                        String sScript = "<script language=\"javascript\" >window.alert('该项工作已在办理中,不能删除');</script>";
                        Page.ClientScript.RegisterStartupScript(GetType(), "onOk", sScript);
                
                        return;
                    }
                    // The conference record is deleted first, then its workflow with the same id
                    // and code; afterwards the grid is rebound with Bindata, whichever mode button
                    // is checked.
                    new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_OfficialConference_Delete(AppGlobal.StrToInt(sInfoID.ToString()));
                    new TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(sInfoID.ToString()), "0003");
                    Bindata();
                    break;
                default:
                    break;
            }
        }

        protected void DGrid_ItemDataBound(object source, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
            // Read for every item type but used only for data rows; other item types get no click
            // handler.
            string sInfoID = e.Item.Cells[0].Text.ToString();
			//如果是绑定数据行
			if(e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{
				// Makes the whole data row clickable, opening the same manage URL as the edit
				// command with the current mode and record id.
				e.Item.Style.Add("cursor","hand");
				e.Item.Attributes.Add("onclick", "window.location.href='OfficiaConferenceManage.aspx?From=" + "OfficiaConferenceBrowse.aspx" + "&SelValue=" + GetSelValue().ToString() + "&InfoId=" + sInfoID + "';");
			}
		}

        private void Bindata()
        {
            int RowsCount, PageCount;
            // Conditions begin with " AND" and build up one string passed to
            // OAPublicWork_OfficialConference_CutPage. The user code limits rows to the logged-in
            // user; with an empty title or user name, the LIKE '%%' pattern excludes only NULLs in
            // that column.
            string sWhere = " AND UserCode='" + LoginUserCode + "' AND ConferenceTitle LIKE '%" + AppGlobal.ChkStr(ConferenceTitle.Value.ToString()) + "%'"; ;
            sWhere += " AND LoginName LIKE '%" + AppGlobal.ChkStr(UserName.Value.ToString()) + "%'"; ;
            // Each optional filter is added only when its box is not empty; text values pass
            // through AppGlobal.ChkStr and dates are compared as quoted strings. Example: a start
            // date with an empty end date gives only a lower bound on WorkStartDate.
            if(CheckStartDate.Value.ToString() != "")
            {
                sWhere += " AND WorkStartDate >= '" + AppGlobal.ChkStr(CheckStartDate.Value.ToString()) + "'";
            }
            if(CheckEndDate.Value.ToString() != "")
            {
                sWhere += " AND WorkStartDate <= '" + AppGlobal.ChkStr(CheckEndDate.Value.ToString()) + "'";
            }
            if(ConferenceTitle.Value.ToString() != "")
            {
                sWhere += " AND ConferenceTitle LIKE '%" + AppGlobal.ChkStr(ConferenceTitle.Value.ToString()) + "%'";
            }
            if(ConferencePlace.Value.ToString() != "")
            {
                sWhere += " AND ConferencePlace LIKE '%" + AppGlobal.ChkStr(ConferencePlace.Value.ToString()) + "%'";
            }
            if (CStartDate.Value.ToString() != "")
            {
                sWhere += " AND StartDate >= '" + AppGlobal.ChkStr(CStartDate.Value.ToString()) + "'";
            }
            if (CEndDate.Value.ToString() != "")
            {
                sWhere += " AND StartDate <= '" + AppGlobal.ChkStr(CEndDate.Value.ToString()) + "'";
            }
            // In this mode the ConferenceResource box filters the ConferenceName column, while
            // OverInfoBindata filters ConferenceResource.
            if(ConferenceResource.Value.ToString() != "")
            {
                sWhere += " AND ConferenceName LIKE '%" + AppGlobal.ChkStr(ConferenceResource.Value.ToString()) + "%'";
            }
            if(ConferenceDepart.Value.ToString() != "")
            {
                sWhere += " AND ConferenceDepart LIKE '%" + AppGlobal.ChkStr(ConferenceDepart.Value.ToString()) + "%'";
            }
            if(Moderator.Value.ToString() != "")
            {
                sWhere += " AND Moderator LIKE '%" + AppGlobal.ChkStr(Moderator.Value.ToString()) + "%'";
            }
            if(WorkFlowTypeId.Value.ToString() != "")
            {
                sWhere += " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(WorkFlowTypeId.Value.ToString()) + "'";
            }
            // Work days are numeric, so the StrToInt result is appended without quotes.
            if (SWorkDays.Value.ToString() != "")
            {
                sWhere += " AND WorkDays >=" + AppGlobal.StrToInt(SWorkDays.Value.ToString()).ToString();
            }
            if (EWorkDays.Value.ToString() != "")
            {
                sWhere += " AND WorkDays <=" + AppGlobal.StrToInt(EWorkDays.Value.ToString()).ToString();
            }
            if (CompleteName.Value.ToString() != "")
            {
                sWhere += " AND CompleteName ='" + AppGlobal.ChkStr(CompleteName.Value.ToString()) + "'";
            }
            // Results are sorted by IsComplete ascending, then WorkDays; RowsCount and PageCount
            // come back as out values.
            DataTable dt = new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_OfficialConference_CutPage(out RowsCount,out PageCount,
                             sWhere,ANPCut.CurrentPageIndex,ANPCut.PageSize,"IsComplete ASC,WorkDays",0);
            DGrid.DataSource = dt.DefaultView;
            DGrid.DataBind();
            // The pager's record count is taken from the PageCount out value, and the info text
            // shows that count with the current page index.
            ANPCut.RecordCount = PageCount;
            ANPCut.CustomInfoText = "共查询到 <font color=red>" + ANPCut.RecordCount.ToString() + "</font> 条记录, 当前第 <font color=red>" + ANPCut.CurrentPageIndex.ToString() + "</font> 页";

            dt.Dispose();
            ANPCut.Visible = true;
        }
        private void WaitInfoBindata()
        {
            // Only the user code, user name, title and the two check dates are passed, plus an
            // empty last argument; the other filter boxes have no effect in this mode.
            DataTable dt = new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_OfficialConference_CutPageFilter(LoginUserCode.ToString(),UserName.Value.ToString(),ConferenceTitle.Value.ToString(),
                             CheckStartDate.Value.ToString(),CheckEndDate.Value.ToString(),"");


            DGrid.DataSource = dt.DefaultView;
            DGrid.DataBind();
            dt.Dispose();
            // No page index or size is passed, so the pager is hidden for this mode.
            ANPCut.Visible = false;
        }
        private void OverInfoBindata()
        {
            int RowsCount,PageCount;
            // Fixed code compared with Tb_Dictionary_InstanceType_DictionaryCode; the delete
            // checks pass the same "0003".
            string sLeaveGoCode="0003";
            // Unlike Bindata, this builds a complete SELECT on
            // view_OAPublicWork_OfficialConference_Filter rather than a condition fragment, and
            // puts no UserCode condition on the view's own rows.
            string sWhere="SELECT * FROM view_OAPublicWork_OfficialConference_Filter WHERE ConferenceTitle LIKE '%" + AppGlobal.ChkStr(ConferenceTitle.Value.ToString()) + "%'"; ;
            sWhere += " AND Tb_Dictionary_InstanceType_DictionaryCode='"+ sLeaveGoCode +"'";
            sWhere += " AND LoginName LIKE '%" + AppGlobal.ChkStr(UserName.Value.ToString()) + "%'"; ;
            if(CheckStartDate.Value.ToString() != "")
            {
                sWhere += " AND WorkStartDate >= '" + AppGlobal.ChkStr(CheckStartDate.Value.ToString()) + "'";
            }
            if(CheckEndDate.Value.ToString() != "")
            {
                sWhere += " AND WorkStartDate <= '" + AppGlobal.ChkStr(CheckEndDate.Value.ToString()) + "'";
            }
            if(ConferenceTitle.Value.ToString() != "")
            {
                sWhere += " AND ConferenceTitle LIKE '%" + AppGlobal.ChkStr(ConferenceTitle.Value.ToString()) + "%'";
            }
            if(ConferencePlace.Value.ToString() != "")
            {
                sWhere += " AND ConferencePlace LIKE '%" + AppGlobal.ChkStr(ConferencePlace.Value.ToString()) + "%'";
            }
            if (CStartDate.Value.ToString() != "")
            {
                sWhere += " AND StartDate >= '" + AppGlobal.ChkStr(CStartDate.Value.ToString()) + "'";
            }
            if (CEndDate.Value.ToString() != "")
            {
                sWhere += " AND StartDate <= '" + AppGlobal.ChkStr(CEndDate.Value.ToString()) + "'";
            }
            if(ConferenceResource.Value.ToString() != "")
            {
                sWhere += " AND ConferenceResource LIKE '%" + AppGlobal.ChkStr(ConferenceResource.Value.ToString()) + "%'";
            }
            if(ConferenceDepart.Value.ToString() != "")
            {
                sWhere += " AND ConferenceDepart LIKE '%" + AppGlobal.ChkStr(ConferenceDepart.Value.ToString()) + "%'";
            }
            if(Moderator.Value.ToString() != "")
            {
                sWhere += " AND Moderator LIKE '%" + AppGlobal.ChkStr(Moderator.Value.ToString()) + "%'";
            }
            if(WorkFlowTypeId.Value.ToString() != "")
            {
                sWhere += " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(WorkFlowTypeId.Value.ToString()) + "'";
            }
            if (SWorkDays.Value.ToString() != "")
            {
                sWhere += " AND WorkDays >=" + AppGlobal.StrToInt(SWorkDays.Value.ToString()).ToString();
            }
            if (EWorkDays.Value.ToString() != "")
            {
                sWhere += " AND WorkDays <=" + AppGlobal.StrToInt(EWorkDays.Value.ToString()).ToString();
            }
            if (CompleteName.Value.ToString() != "")
            {
                sWhere += " AND CompleteName ='" + AppGlobal.ChkStr(CompleteName.Value.ToString()) + "'";
            }
            // Keeps only rows whose workflow instance has a node with a flow record for the
            // logged-in user. Flow records are joined to nodes by node id, and nodes to the row by
            // InstanceInfoId.
            sWhere += " AND '" + LoginUserCode + "' IN (SELECT UserCode FROM Tb_WorkFlow_FlowRecord A INNER JOIN Tb_WorkFlow_FlowNode B ON A.Tb_WorkFlow_FlowNode_InfoId=B.InfoId AND B.Tb_WorkFlow_Instance_InfoId=view_OAPublicWork_OfficialConference_Filter.InstanceInfoId  WHERE A.UserCode='"+ LoginUserCode +"')";
            // The finished statement goes to OAPublicWork_OfficialConference_WaitWorkInfoCutPage
            // with the pager's page index and size.
            DataTable dt = new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_OfficialConference_WaitWorkInfoCutPage(out  RowsCount, out  PageCount, sWhere, ANPCut.CurrentPageIndex, ANPCut.PageSize);
            DGrid.DataSource = dt.DefaultView;
            DGrid.DataBind();
            ANPCut.RecordCount = PageCount;
            ANPCut.CustomInfoText = "共查询到 <font color=red>" + ANPCut.RecordCount.ToString() + "</font> 条记录, 当前第 <font color=red>" + ANPCut.CurrentPageIndex.ToString() + "</font> 页";
            dt.Dispose();
            ANPCut.Visible = true;
        }

        private void ANPCut_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
        {
            // The new index is stored before rebinding because each binder reads
            // ANPCut.CurrentPageIndex.
            ANPCut.CurrentPageIndex=e.NewPageIndex;
            // The checks are separate ifs, so each checked button runs its binder; with none
            // checked the grid is not rebound.
            if(rbSel1.Checked == true)
            {
                Bindata();
            }
            if(rbSel2.Checked == true)
            {
                WaitInfoBindata();
            }
            if(rbSel3.Checked == true)
            {
                OverInfoBindata();
            }
        }
        /// <summary>
        /// Reruns the checked mode's binder with the current filter boxes. The pager index is not
        /// reset, so the query uses the page already shown.
        /// </summary>
        private void btnFilter_ServerClick(object sender, System.EventArgs e)
        {
            if(rbSel1.Checked == true)
            {
                Bindata();
            }
            if(rbSel2.Checked == true)
            {
                WaitInfoBindata();
            }
            if(rbSel3.Checked == true)
            {
                OverInfoBindata();
            }
        }

        /// <summary>
        /// Rebinds as soon as this mode is selected, using the current filter values.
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
        #endregion
}
}
