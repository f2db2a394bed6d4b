/*
 * Shows a paged or filtered grid of insurance check records in one of three modes, chosen by the
 * radio buttons rbSel1 to rbSel3. Each mode has its own binding method, and each applies the
 * filter inputs to its query. On the first request, InitValue reads the SelValue query value to
 * pick the mode. After that, postback events rebind the selected mode: the radio changes, the
 * filter button and the pager. Grid rows link to InsuranceCheckManage.aspx and pass the current
 * mode back through SelValue, and the delete command first checks the record's status and its
 * workflow.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

using BusinessRule;

using Common;
using Model;

namespace M_Main.OAPublicWork
{
    public class InsuranceCheckBrowse : Libraries.BasePage
    {
        /// <summary>
        /// The three radio buttons select the list mode: 1 binds with Bindata, 2 with
        /// WaitInfoBindata and 3 with OverInfoBindata. GetSelValue turns the checked one back into
        /// that digit.
        /// </summary>
        protected System.Web.UI.WebControls.RadioButton rbSel1;
        protected System.Web.UI.WebControls.RadioButton rbSel2;
        protected System.Web.UI.WebControls.RadioButton rbSel3;
        protected System.Web.UI.WebControls.DataGrid DGrid;
        /// <summary>
        /// The pager's CurrentPageIndex and PageSize feed the paged queries in modes 1 and 3.
        /// WaitInfoBindata does not page, so it hides the pager.
        /// </summary>
        protected Wuqi.Webdiyer.AspNetPager ANPCut;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnFilter;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnAdd;
        protected System.Web.UI.HtmlControls.HtmlInputText UserName;
        protected System.Web.UI.HtmlControls.HtmlInputText OrganName;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnSelDep;
        protected M_Main.UserControl.OperatTitle mOperatTitle;
        protected System.Web.UI.HtmlControls.HtmlInputText WorkDays;
        /// <summary>
        /// When this hidden field is non-empty, modes 1 and 3 keep only rows whose
        /// Tb_WorkFlow_FlowSort_InfoId equals its value.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden WorkFlowTypeId;
        protected System.Web.UI.HtmlControls.HtmlSelect CompleteName;
        protected System.Web.UI.HtmlControls.HtmlInputText CheckStartDate;
        protected System.Web.UI.HtmlControls.HtmlInputText CheckEndDate;
        protected System.Web.UI.HtmlControls.HtmlInputText Title;
        protected System.Web.UI.HtmlControls.HtmlInputText UseDepart;
        protected System.Web.UI.HtmlControls.HtmlInputText AgentUserCode;
        protected System.Web.UI.HtmlControls.HtmlInputText SHandleDate;
        protected System.Web.UI.HtmlControls.HtmlInputText EHandleDate;
        protected System.Web.UI.HtmlControls.HtmlSelect HandleType;
        /// <summary>
        /// Lower and upper bounds on WorkDays. Each one is checked by WorkDaysFilter, and it is
        /// dropped when it does not parse as a number.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputText SWorkDays;
        protected System.Web.UI.HtmlControls.HtmlInputText EWorkDays;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Sets the title and mode only on the first request. On postbacks the event handlers
            // rebind the grid instead, so it is not loaded twice.
            if (!this.Page.IsPostBack)
            {
               this.mOperatTitle.FunName = "公共办公";
               this.mOperatTitle.OperName = "人事审批";
               InitValue();
            }
        }

        private void InitValue()
        {
             // SelValue arrives from the manage page, which receives it from the edit links built
             // with GetSelValue. A missing value, or one other than 1, 2 or 3, falls back to the
             // mode 1 list.
             if (Request["SelValue"] == null) 
             { 
                 this.rbSel1.Checked=true;
                 Bindata();
             }
             else if (Request["SelValue"] != null)
             {
                 if (Request["SelValue"].ToString() == "1")
                 {
                     this.rbSel1.Checked = true;
                     Bindata();
                 }
                 else if (Request["SelValue"].ToString() == "2")
                 {
                     this.rbSel2.Checked = true;
                     WaitInfoBindata();
                 }
                 else if (Request["SelValue"].ToString() == "3")
                 {
                     this.rbSel3.Checked = true;
                     OverInfoBindata();
                 }
                 else
                 {
                     Bindata();
                 }
             }
        }

        /// <summary>
        /// Returns the digit of the checked mode, or "1" when none is checked. This matches the
        /// default in InitValue, so a round trip through the manage page lands back in a valid
        /// mode.
        /// </summary>
        private string GetSelValue()
        {
            if (this.rbSel1.Checked == true) { return "1"; }
            else if (this.rbSel2.Checked == true) { return "2"; }
            else if (this.rbSel3.Checked == true) { return "3"; }
            else return "1";
        }

        /// <summary>
        /// Builds a numeric WorkDays clause only when the text parses under invariant culture, and
        /// otherwise returns an empty string so that bound is ignored. For example, "&gt;=" with
        /// "1,000" becomes " AND WorkDays &gt;=1000", and "abc" adds nothing. The parsed value is
        /// written back out with invariant culture, so the clause never carries the raw input text.
        /// </summary>
        private static string WorkDaysFilter(string strOperator, string strValue)
        {
            decimal decValue;
            if (strValue != "" && decimal.TryParse(strValue, NumberStyles.Number, CultureInfo.InvariantCulture, out decValue))
            {
                return " AND WorkDays " + strOperator + decValue.ToString(CultureInfo.InvariantCulture);
            }
            return "";
        }

        protected void DGrid_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // The first grid column holds the record's InfoId, and that id drives both the delete
            // and the edit commands.
            string strInfoId = e.Item.Cells[0].Text.ToString();
            switch (e.CommandName.ToLower())
            {
                case "delete" :
                       // The sixth column holds the status text. A row showing "已完结" is refused
                       // before any database call, and an alert is registered instead.
                       if (e.Item.Cells[5].Text.ToString() == "已完结")
                       {
                           string jvsc1 = "<script language=\"javascript\" >window.alert('该工作已完结,不能删除');</script>";
                           this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onOk", jvsc1);
                           return;
                       }
                       // Asks the workflow layer whether the instance with code "0012" can still
                       // be deleted. Any returned row blocks the delete and shows the alert.
                       // "0012" is the same code OverInfoBindata uses as
                       // strInstanceTypeDictionaryCode.
                       DataTable dt = (new TWOAWorkFlow(base.LoginSQLConnStr)).OAWorkFlow_IsCouldDeleteWorkFlow_Filter(AppGlobal.StrToInt(strInfoId), "0012");
                       if( dt.Rows.Count > 0) 
                       {
                            string jvsc = "<script language=\"javascript\" >window.alert('该项工作已在办理中,不能删除');</script>";
                            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onOk", jvsc);
                            return;
                       }
                       (new TWOAWorkFlow(base.LoginSQLConnStr)).OAPublicWork_InsuranceCheck_Delete(AppGlobal.StrToInt(strInfoId.ToString())); 
                       (new TWOAWorkFlow(base.LoginSQLConnStr)).OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(strInfoId.ToString()), "0012");
                       // After the record and its workflow are removed, the grid is rebuilt
                       // through Bindata.
                       Bindata();  
                       break;
                 case "edit"  :
                        // From and SelValue let the manage page return here in the same mode.
                        Response.Redirect("InsuranceCheckManage.aspx?From=InsuranceCheckBrowse.aspx&SelValue=" + GetSelValue().ToString() + "&InfoId=" + strInfoId);
                        break;
            }
        }

        protected void DGrid_ItemDataBound(object source, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            // Cells[0] is read for every item type, but the value is used only for data rows
            // below.
            string strInfoId = e.Item.Cells[0].Text.ToString();
            // Only Item and AlternatingItem rows become clickable, so header and footer rows get
            // no link. A click opens the same manage URL as the edit command.
            if(e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem || e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item)
            {
                e.Item.Style.Add("cursor","hand");
                e.Item.Attributes.Add("onclick","window.location.href='InsuranceCheckManage.aspx?From=InsuranceCheckBrowse.aspx&SelValue=" + GetSelValue().ToString() + "&InfoId=" + strInfoId + "';");
            }  
        }
    
        /// <summary>
        /// Builds a WHERE fragment in which every clause starts with " AND ". It is always limited
        /// to the login user's UserCode, and each filter input that is non-empty adds one more
        /// condition.
        /// </summary>
        private void Bindata()
        {
            int intPageOUt;
            int intRowCount;

            string strWhere = " AND UserCode='" + LoginUserCode+"'";
            if (this.WorkFlowTypeId.Value.ToString() != "")
            {
                strWhere += " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(this.WorkFlowTypeId.Value.ToString()) + "'";
            }
            // This clause is always added, even with an empty name, in which case LIKE '%%'
            // matches every LoginName.
            strWhere += " AND LoginName LIKE '%" + AppGlobal.ChkStr(this.UserName.Value.ToString()) + "%'";
            if (this.CheckStartDate.Value.ToString() != "")
            {
                strWhere += " AND WorkStartDate >= '" + AppGlobal.ChkStr(this.CheckStartDate.Value.ToString()) + "'";
            }
            if (this.CheckEndDate.Value.ToString() != "")
            {
                strWhere += " AND WorkStartDate <= '" + AppGlobal.ChkStr(this.CheckEndDate.Value.ToString()) + "'";
            }
            strWhere += WorkDaysFilter(">=", this.SWorkDays.Value.ToString());
            strWhere += WorkDaysFilter("<=", this.EWorkDays.Value.ToString());
            if (this.CompleteName.Value.ToString() != "")
            {
                strWhere += " AND IsComplete ='" + AppGlobal.ChkStr(this.CompleteName.Value.ToString()) + "'";
            }
            if (this.Title.Value.ToString() != "")
            {
                strWhere += " AND Title LIKE  '%" + AppGlobal.ChkStr(this.Title.Value.ToString()) + "%'";
            }
            if (this.UseDepart.Value.ToString() != "")
            {
                // A department matches either as a substring or exactly.
                strWhere += " AND (UseDepart LIKE  '%" + AppGlobal.ChkStr(this.UseDepart.Value.ToString()) + "%' OR UseDepart =  '" + AppGlobal.ChkStr(this.UseDepart.Value.ToString()) + "')";
            }
            if (this.SHandleDate.Value.ToString() != "")
            {
                strWhere += " AND HandleDate >='" + AppGlobal.ChkStr(this.SHandleDate.Value.ToString()) + "'";
            }
            if (this.EHandleDate.Value.ToString() != "")
            {
                strWhere += " AND HandleDate <='" + AppGlobal.ChkStr(this.EHandleDate.Value.ToString()) + "'";
            }
            if (this.HandleType.Value.ToString() != "")
            {
                strWhere += " AND HandleType LIKE  '%" + AppGlobal.ChkStr(this.HandleType.Value.ToString()) + "%'";
            }
#region 
            // Fetches one page ordered by IsComplete, then WorkDays. intRowCount returns the total
            // number of matching rows across all pages.
            DataTable dt = (new TWOAWorkFlow(base.LoginSQLConnStr)).OAPublicWork_InsuranceCheck_CutPage(out intPageOUt, out intRowCount, strWhere,ANPCut.CurrentPageIndex,ANPCut.PageSize, "IsComplete ASC,WorkDays", 0);
            DGrid.DataSource = dt.DefaultView;
            DGrid.DataBind();
            // The total row count lets the pager compute its page count, and the custom text shows
            // that total and the current page index.
            ANPCut.RecordCount = intRowCount;
            ANPCut.CustomInfoText = "共查询到 <font color=red>" + ANPCut.RecordCount.ToString() + "</font> 条记录, 当前第 <font color=red>" + ANPCut.CurrentPageIndex.ToString() + "</font> 页";
            dt.Dispose();
            ANPCut.Visible = true;
#endregion
        }

        /// <summary>
        /// Passes only the user code, name, title and the two start dates, plus an empty final
        /// argument. The department, work-day, handle and completion filters do not reach this
        /// query. The result is bound whole, and the pager is hidden.
        /// </summary>
        private void WaitInfoBindata()
        {
            DataTable dt = (new TWOAWorkFlow(base.LoginSQLConnStr)).OAPublicWork_InsuranceCheck_CutPageFilter(LoginUserCode.ToString(),this.UserName.Value.ToString(), this.Title.Value.ToString(), this.CheckStartDate.Value.ToString(),this.CheckEndDate.Value.ToString(), "");
            DGrid.DataSource = dt.DefaultView;
            DGrid.DataBind();
            dt.Dispose();
            ANPCut.Visible = false;
        }

        /// <summary>
        /// Unlike Bindata, this builds a full SELECT against
        /// view_OAPublicWork_InsuranceCheck_Filter. Its first condition, Title LIKE, is always
        /// present, and rows are limited to instance type "0012".
        /// </summary>
        private void OverInfoBindata()
        {
            string strInstanceTypeDictionaryCode = "0012";
            int intPageOut;
            int intRowCount;

            string strWhere = "SELECT * FROM view_OAPublicWork_InsuranceCheck_Filter WHERE Title LIKE '%" + AppGlobal.ChkStr(this.Title.Value.ToString()) + "%'";
            strWhere += " AND Tb_Dictionary_InstanceType_DictionaryCode='" + strInstanceTypeDictionaryCode + "'";
            if (this.WorkFlowTypeId.Value.ToString() != "")
            {
                strWhere += " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(this.WorkFlowTypeId.Value.ToString()) + "'";
            }
            strWhere += " AND LoginName LIKE '%" + AppGlobal.ChkStr(this.UserName.Value.ToString()) + "%'";
            if (this.CheckStartDate.Value.ToString() != "")
            {
                strWhere += " AND WorkStartDate >= '" + AppGlobal.ChkStr(this.CheckStartDate.Value.ToString()) + "'";
            }
            if (this.CheckEndDate.Value.ToString() != "")
            {
                strWhere += " AND WorkStartDate <= '" + AppGlobal.ChkStr(this.CheckEndDate.Value.ToString()) + "'";
            }
            strWhere += WorkDaysFilter(">=", this.SWorkDays.Value.ToString());
            strWhere += WorkDaysFilter("<=", this.EWorkDays.Value.ToString());
            if (this.CompleteName.Value.ToString() != "")
            {
                strWhere += " AND IsComplete ='" + AppGlobal.ChkStr(this.CompleteName.Value.ToString()) + "'";
            }
            if (this.Title.Value.ToString() != "")
            {
                strWhere += " AND Title LIKE  '%" + AppGlobal.ChkStr(this.Title.Value.ToString()) + "%'";
            }
            if (this.UseDepart.Value.ToString() != "")
            {
                strWhere += " AND (UseDepart LIKE  '%" + AppGlobal.ChkStr(this.UseDepart.Value.ToString()) + "%' OR UseDepart =  '" + AppGlobal.ChkStr(this.UseDepart.Value.ToString()) + "')";
            }
            if (this.SHandleDate.Value.ToString() != "")
            {
                strWhere += " AND HandleDate >='" + AppGlobal.ChkStr(this.SHandleDate.Value.ToString()) + "'";
            }
            if (this.EHandleDate.Value.ToString() != "")
            {
                strWhere += " AND HandleDate <='" + AppGlobal.ChkStr(this.EHandleDate.Value.ToString()) + "'";
            }
            if (this.HandleType.Value.ToString() != "")
            {
                strWhere += " AND HandleType LIKE  '%" + AppGlobal.ChkStr(this.HandleType.Value.ToString()) + "%'";
            }
            
            // A correlated subquery keeps only rows where the login user has a flow record on a
            // node belonging to the row's own workflow instance, matched through InstanceInfoId.
            strWhere += " AND '" + LoginUserCode + "' IN (SELECT UserCode FROM Tb_WorkFlow_FlowRecord A INNER JOIN Tb_WorkFlow_FlowNode B ON A.Tb_WorkFlow_FlowNode_InfoId=B.InfoId AND B.Tb_WorkFlow_Instance_InfoId=view_OAPublicWork_InsuranceCheck_Filter.InstanceInfoId  WHERE A.UserCode='" + LoginUserCode + "')";

            // Pages the full statement with the pager's index and size. The total row count comes
            // back in intRowCount.
            DataTable dt = (new TWOAWorkFlow(base.LoginSQLConnStr)).OAPublicWork_InsuranceCheck_WaitWorkInfoCutPage(out intPageOut, out intRowCount, strWhere,ANPCut.CurrentPageIndex,ANPCut.PageSize);
            DGrid.DataSource = dt.DefaultView;
            DGrid.DataBind();
            ANPCut.RecordCount = intRowCount;
            ANPCut.CustomInfoText = "共查询到 <font color=red>" + ANPCut.RecordCount.ToString() + "</font> 条记录, 当前第 <font color=red>" + ANPCut.CurrentPageIndex.ToString() + "</font> 页";
            dt.Dispose();
            ANPCut.Visible = true;
        }

        /// <summary>
        /// Reruns the query of whichever mode is checked, so changed filter inputs apply without
        /// switching mode.
        /// </summary>
        private void btnFilter_ServerClick(object sender, System.EventArgs e)
        {
            if( this.rbSel1.Checked ==  true ) Bindata();
            if( this.rbSel2.Checked == true ) WaitInfoBindata();
            if( this.rbSel3.Checked == true ) OverInfoBindata();
        }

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
            // The new index must be stored before rebinding, because Bindata and OverInfoBindata
            // read CurrentPageIndex when they build the page query.
            ANPCut.CurrentPageIndex = e.NewPageIndex;
            if( this.rbSel1.Checked ==  true ) Bindata();
            if( this.rbSel2.Checked == true ) WaitInfoBindata();
            if( this.rbSel3.Checked == true ) OverInfoBindata();
        }
        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent attaches the Load, radio, pager and button handlers before
        /// base.OnInit runs, so they are in place before the page raises those events.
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
        /// 设计器支持所需的方法 - 不要使用代码
        /// 编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.rbSel1.CheckedChanged += new System.EventHandler(rbSel1_CheckedChanged);
            this.rbSel2.CheckedChanged += new System.EventHandler(rbSel2_CheckedChanged);
            this.rbSel3.CheckedChanged += new System.EventHandler(rbSel3_CheckedChanged);
            ANPCut.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(ANPCut_PageChanged);
            this.btnFilter.ServerClick += new System.EventHandler(this.btnFilter_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
