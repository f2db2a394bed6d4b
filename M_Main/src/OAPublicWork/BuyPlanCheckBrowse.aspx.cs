/*
 * Lists the logged-in user's purchase-plan approval records in a grid and lets the user filter,
 * open or delete them. Three radio buttons choose the query. Bindata pages through the user's own
 * records, WaitInfoBindata fetches pending work without paging, and OverInfoBindata pages through
 * overtime work the user has a flow record in. The first request takes the mode from the SelValue
 * query string, and later postbacks rebind from the radio, filter-button and pager events, which
 * all read the same filter inputs. Grid rows and the edit command carry the chosen mode and the
 * record id on to BuyPlanCheckManage.aspx.
 */
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

namespace M_Main.OAPublicWork
{
public class BuyPlanCheckBrowse : Libraries.BasePage
{
    /// <summary>
    /// The three radio buttons decide which query fills DGrid: 1 for handled work, 2 for pending
    /// work and 3 for overtime work. GetSelValue turns the checked one back into that code.
    /// </summary>
    protected System.Web.UI.WebControls.RadioButton rbSel1;
    protected System.Web.UI.WebControls.RadioButton rbSel2;
    protected System.Web.UI.WebControls.RadioButton rbSel3;
    protected System.Web.UI.WebControls.DataGrid DGrid;
    /// <summary>
    /// The pager's CurrentPageIndex and PageSize feed the paged queries in Bindata and
    /// OverInfoBindata. WaitInfoBindata hides the pager because its query is not paged.
    /// </summary>
    protected Wuqi.Webdiyer.AspNetPager ANPCut;
    protected System.Web.UI.HtmlControls.HtmlInputText Title;
    protected System.Web.UI.HtmlControls.HtmlInputText StartDate;
    protected System.Web.UI.HtmlControls.HtmlInputText EndDate;
    protected System.Web.UI.HtmlControls.HtmlInputButton btnFilter;
    protected System.Web.UI.HtmlControls.HtmlInputButton btnAdd;
    protected System.Web.UI.HtmlControls.HtmlInputText OrganName;
    protected System.Web.UI.HtmlControls.HtmlInputButton btnSelDep;
    protected System.Web.UI.HtmlControls.HtmlInputText CheckStartDate;
    protected System.Web.UI.HtmlControls.HtmlInputText CheckEndDate;
    protected System.Web.UI.HtmlControls.HtmlInputText UserName;
    protected M_Main.UserControl.OperatTitle mOperatTitle;
    protected System.Web.UI.HtmlControls.HtmlInputText WorkDays;
    /// <summary>
    /// When this hidden field is non-empty, the paged queries are limited to rows whose
    /// Tb_WorkFlow_FlowSort_InfoId equals its value.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputHidden WorkFlowTypeId;
    /// <summary>
    /// The selected value is matched exactly against IsComplete. An empty value adds no completion
    /// filter.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlSelect CompleteName;
    protected System.Web.UI.HtmlControls.HtmlInputText DepName;
    protected System.Web.UI.HtmlControls.HtmlInputText SBuyPlanDate;
    protected System.Web.UI.HtmlControls.HtmlInputText EBuyPlanDate;
    protected System.Web.UI.HtmlControls.HtmlInputText UseUser;
    protected System.Web.UI.HtmlControls.HtmlInputText SBuyPlanMoney;
    protected System.Web.UI.HtmlControls.HtmlInputText EBuyPlanMoney;
    protected System.Web.UI.HtmlControls.HtmlInputText SWorkDays;
    protected System.Web.UI.HtmlControls.HtmlInputText EWorkDays;

    private void Page_Load(Object sender, EventArgs e)
    {
        // Only the first request sets the title and binds from the query string. On postbacks the
        // grid is refilled only by the radio, filter and pager handlers.
        if (!Page.IsPostBack)
        {
            mOperatTitle.FunName = "公共办公"; 
            mOperatTitle.OperName="采购计划";
            InitValue();
        }
    }

    private void InitValue()
    {
        #region 绑定数据
        // A missing SelValue falls back to mode 1. An unrecognised value such as "4" checks no
        // radio and binds nothing, and GetSelValue then reports "1".
        if (Request["SelValue"] == null)
        {
            rbSel1.Checked = true;
            Bindata();
        }
        else if (Request["SelValue"] != null)
        {
            //已经办理的工作信息
            if (Request["SelValue"].ToString() == "1")
            {
                rbSel1.Checked = true;
                Bindata();
            }
            //待办的工作信息
            else if (Request["SelValue"].ToString() == "2")
            {
                rbSel2.Checked = true;
                WaitInfoBindata();
            }
            //超时的工作信息
            else if (Request["SelValue"].ToString() == "3")
            {
                rbSel3.Checked = true;
                OverInfoBindata();
            }
            else { }
        }
        #endregion
    }

    /// <summary>
    /// 获得Radio选择的值
    /// </summary>
    /// <returns></returns>
    private string GetSelValue()
    {
        // If no radio is checked, this falls back to "1", so the URLs built from it always carry a
        // valid mode.
        if (rbSel1.Checked)
            return "1";
        else if (rbSel2.Checked)
            return "2";
        else if (rbSel3.Checked)
            return "3";
        else
            return "1";
    }

    #region Web 窗体设计器生成的代码
    override protected void OnInit(EventArgs e)
    {
        //
        // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
        //
        InitializeComponent();
        // InitializeComponent runs first so that Page_Load and the control handlers are attached
        // before the Load and postback events are raised. Without it none of the binding code
        // would run.
        base.OnInit(e);
    }
        
	/// <summary>
	///		设计器支持所需的方法 - 不要使用代码编辑器修改
	///		此方法的内容。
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
        
    protected void DGrid_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
    {
        // Both grid handlers depend on the first grid column holding the record's InfoId as text.
        string InfoId = e.Item.Cells[0].Text.ToString();

        switch (e.CommandName.ToLower())
        {
            case "delete":
                // Column 6 holds the status text. A row showing the completed status is refused
                // with an alert before any database call is made.
                if (e.Item.Cells[6].Text.ToString()=="已完结")
                {
                    string s = "<script language=\"javascript\" >window.alert('该项工作已完结,不能删除');</script>";
                    Page.ClientScript.RegisterStartupScript(GetType(), "onOk", s);
                    return;
                }

                //检查当前文件的工作有没有在办理流程中，如果没有办理过，那么是允许删除，反之不允许删除
                DataTable dt = new BusinessRule.TWOAWorkFlow(this.LoginSQLConnStr).OAWorkFlow_IsCouldDeleteWorkFlow_Filter(AppGlobal.StrToInt(InfoId), "0005");
                // A non-empty result means the workflow for this record has already been acted on,
                // so deletion stops here. Each refusal returns right after registering its script,
                // so the shared "onOk" key is used only once per request.
                if (dt.Rows.Count > 0)
                {
                    string s = "<script language=\"javascript\" >window.alert('该项工作已在办理中,不能删除');</script>";
                    Page.ClientScript.RegisterStartupScript(GetType(), "onOk", s);
                    return;
                }
                //删除工作信息
                new BusinessRule.TWOAWorkFlow(this.LoginSQLConnStr).OAPublicWork_BuyPlanCheck_Delete(AppGlobal.StrToInt(InfoId.ToString()));
                // The record row is deleted first, and then its workflow under the same "0005"
                // code that the earlier check used.
                new BusinessRule.TWOAWorkFlow(this.LoginSQLConnStr).OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(InfoId.ToString()), "0005");


                Bindata();
                break;
            case "edit":
                // The current mode is passed along with From so the target page gets both the
                // return page and the mode that InitValue understands.
                Response.Redirect("BuyPlanCheckManage.aspx?From=BuyPlanCheckBrowse.aspx&SelValue=" + GetSelValue().ToString() + "&InfoId=" + InfoId);
                break;
            default:
                break;
        }
    }

    protected void DGrid_ItemDataBound(object source, System.Web.UI.WebControls.DataGridItemEventArgs e)
    {
        string InfoId = e.Item.Cells[0].Text.ToString();
        
        // Header and footer rows are skipped. Only data rows get the hand cursor and a click
        // handler that opens the same URL as the edit command.
        if (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem || e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item)
        {
            e.Item.Style.Add("cursor", "hand");
            e.Item.Attributes.Add("onclick", "window.location.href='BuyPlanCheckManage.aspx?From=BuyPlanCheckBrowse.aspx&SelValue=" + GetSelValue().ToString() + "&InfoId=" + InfoId + "';");
        }
    }

    //翻阅所有数据
    private void Bindata()
    {
        int recordCount, pageCount;
        int workDays;
        decimal money;

        // Every condition starts with " AND " so that the business method can append the whole
        // string to its own WHERE clause. The first condition limits results to the current user's
        // records.
        string strWhere = " AND UserCode='" + LoginUserCode + "'";

        if (WorkFlowTypeId.Value.ToString() != "")
        {
            strWhere = strWhere + " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(WorkFlowTypeId.Value.ToString()) + "'";
        }

        // This condition is added even when the box is empty. LIKE '%%' then matches every
        // non-null LoginName.
        strWhere = strWhere + " AND LoginName LIKE '%" + AppGlobal.ChkStr(UserName.Value.ToString()) + "%'";

        if (CheckStartDate.Value.ToString() != "")
        {
            strWhere = strWhere + " AND WorkStartDate >= '" + AppGlobal.ChkStr(CheckStartDate.Value.ToString()) + "'";

        }

        if (CheckEndDate.Value.ToString() != "")
        {
            strWhere = strWhere + " AND WorkStartDate <= '" + AppGlobal.ChkStr(CheckEndDate.Value.ToString()) + "'";
        }


        // Numeric bounds are added only when the text parses, so bad input is dropped silently.
        // For example, "3" and "abc" produce only " AND WorkDays >=3". The invariant culture keeps
        // the SQL literal free of local separators.
        if (int.TryParse(SWorkDays.Value.ToString(), out workDays))
        {
            strWhere = strWhere + " AND WorkDays >=" + workDays.ToString(CultureInfo.InvariantCulture);

        }

        if (int.TryParse(EWorkDays.Value.ToString(), out workDays))
        {
            strWhere = strWhere + " AND WorkDays <=" + workDays.ToString(CultureInfo.InvariantCulture);
        }

        if (CompleteName.Value.ToString() != "")
        {
            
            
            strWhere = strWhere + " AND IsComplete ='" + AppGlobal.ChkStr(CompleteName.Value.ToString()) + "'";

            
        }

        if (Title.Value.ToString() != "")
        {
            strWhere = strWhere + " AND Title LIKE  '%" + AppGlobal.ChkStr(Title.Value.ToString()) + "%'";
        }

        if (DepName.Value.ToString() != "")
        {
            strWhere = strWhere + " AND (PurchaseDepName LIKE  '%" + AppGlobal.ChkStr(DepName.Value.ToString()) + "%' OR PurchaseDepName =  '" + AppGlobal.ChkStr(DepName.Value.ToString()) + "')";
        }

        if (SBuyPlanDate.Value.ToString() != "")
        {
            strWhere = strWhere + " AND BuyPlanDate >='" + AppGlobal.ChkStr(SBuyPlanDate.Value.ToString()) + "'";
        }

        if (EBuyPlanDate.Value.ToString() != "")
        {
            strWhere = strWhere + " AND BuyPlanDate <='" + AppGlobal.ChkStr(EBuyPlanDate.Value.ToString()) + "'";
        }

        if (UseUser.Value.ToString() != "")
        {
            strWhere = strWhere + " AND UseUser LIKE  '%" + AppGlobal.ChkStr(UseUser.Value.ToString()) + "%'";
        }
        // NumberStyles.Number with the invariant culture accepts group commas and a dot decimal,
        // so "1,200.5" becomes " AND BuyPlanMoney >=1200.5".
        if (decimal.TryParse(SBuyPlanMoney.Value.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out money))
        {
            strWhere = strWhere + " AND BuyPlanMoney >=" + money.ToString(CultureInfo.InvariantCulture);
        }

        if (decimal.TryParse(EBuyPlanMoney.Value.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out money))
        {
            strWhere = strWhere + " AND BuyPlanMoney <=" + money.ToString(CultureInfo.InvariantCulture);
        }

        // The results are sorted by IsComplete ascending and then by WorkDays, and the pager's
        // current page and size pick the slice.
        DataTable rsData = new BusinessRule.TWOAWorkFlow(this.LoginSQLConnStr).OAPublicWork_BuyPlanCheck_CutPage(out recordCount, out pageCount, strWhere, ANPCut.CurrentPageIndex, ANPCut.PageSize, "IsComplete ASC,WorkDays", 0);
        DGrid.DataSource = rsData.DefaultView;
        DGrid.DataBind();

        ANPCut.RecordCount = pageCount;
        // The summary text is built from the pager's RecordCount and CurrentPageIndex after they
        // have been set.
        ANPCut.CustomInfoText = "共查询到 <font color=red>" + ANPCut.RecordCount.ToString() + "</font> 条记录, 当前第 <font color=red>" + ANPCut.CurrentPageIndex.ToString() + "</font> 页";
        rsData.Dispose();
        ANPCut.Visible = true;
    }

    private void WaitInfoBindata()
    {
        // Only the user name, title, purchase-plan dates and check dates are passed here. The
        // department, user, money, work-days, completion and flow-type inputs have no effect in
        // this mode.
        DataTable rsData = new BusinessRule.TWOAWorkFlow(this.LoginSQLConnStr).OAPublicWork_BuyPlanCheck_CutPageFilter(LoginUserCode.ToString(), UserName.Value.ToString(), Title.Value.ToString(), SBuyPlanDate.Value.ToString(), EBuyPlanDate.Value.ToString(), CheckStartDate.Value.ToString(), CheckEndDate.Value.ToString(),"");
        DGrid.DataSource = rsData.DefaultView;
        DGrid.DataBind();

        rsData.Dispose();
        ANPCut.Visible = false;
    }

    private void OverInfoBindata()
    {
        string SubTypeCode = "0011";//超时工作

        int recordCount, pageCount;
        int workDays;
        decimal money;
        // Unlike Bindata, this builds a complete SELECT against the filter view rather than a
        // WHERE fragment. It starts with the name and title LIKE conditions and then appends the
        // same optional filters.
        string sqlWhere = "SELECT * FROM view_OAPublicWork_BuyPlanCheck_Filter WHERE LoginName LIKE '%" + AppGlobal.ChkStr(UserName.Value.ToString()) + "%' AND Title LIKE '%" + AppGlobal.ChkStr(Title.Value.ToString()) + "%'";

        if (WorkFlowTypeId.Value.ToString() != "")
        {
            sqlWhere = sqlWhere + " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(WorkFlowTypeId.Value.ToString()) + "'";
        }

        sqlWhere = sqlWhere + " AND LoginName LIKE '%" + AppGlobal.ChkStr(UserName.Value.ToString()) + "%'";

        if (CheckStartDate.Value.ToString() != "")
        {
            sqlWhere = sqlWhere + " AND WorkStartDate >= '" + AppGlobal.ChkStr(CheckStartDate.Value.ToString()) + "'";

        }

        if (CheckEndDate.Value.ToString() != "")
        {
            sqlWhere = sqlWhere + " AND WorkStartDate <= '" + AppGlobal.ChkStr(CheckEndDate.Value.ToString()) + "'";
        }


        if (int.TryParse(SWorkDays.Value.ToString(), out workDays))
        {
            sqlWhere = sqlWhere + " AND WorkDays >=" + workDays.ToString(CultureInfo.InvariantCulture);

        }

        if (int.TryParse(EWorkDays.Value.ToString(), out workDays))
        {
            sqlWhere = sqlWhere + " AND WorkDays <=" + workDays.ToString(CultureInfo.InvariantCulture);
        }

        if (CompleteName.Value.ToString() != "")
        {
            
            
            sqlWhere = sqlWhere + " AND IsComplete ='" + AppGlobal.ChkStr(CompleteName.Value.ToString()) + "'";

            
        }

        if (Title.Value.ToString() != "")
        {
            sqlWhere = sqlWhere + " AND Title LIKE  '%" + AppGlobal.ChkStr(Title.Value.ToString()) + "%'";
        }

        if (DepName.Value.ToString() != "")
        {
            sqlWhere = sqlWhere + " AND (PurchaseDepName LIKE  '%" + AppGlobal.ChkStr(DepName.Value.ToString()) + "%' OR PurchaseDepName =  '" + AppGlobal.ChkStr(DepName.Value.ToString()) + "')";
        }

        if (SBuyPlanDate.Value.ToString() != "")
        {
            sqlWhere = sqlWhere + " AND BuyPlanDate >='" + AppGlobal.ChkStr(SBuyPlanDate.Value.ToString()) + "'";
        }

        if (EBuyPlanDate.Value.ToString() != "")
        {
            sqlWhere = sqlWhere + " AND BuyPlanDate <='" + AppGlobal.ChkStr(EBuyPlanDate.Value.ToString()) + "'";
        }

        if (UseUser.Value.ToString() != "")
        {
            sqlWhere = sqlWhere + " AND UseUser LIKE  '%" + AppGlobal.ChkStr(UseUser.Value.ToString()) + "%'";
        }
        if (decimal.TryParse(SBuyPlanMoney.Value.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out money))
        {
            sqlWhere = sqlWhere + " AND BuyPlanMoney >=" + money.ToString(CultureInfo.InvariantCulture);
        }

        if (decimal.TryParse(EBuyPlanMoney.Value.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out money))
        {
            sqlWhere = sqlWhere + " AND BuyPlanMoney <=" + money.ToString(CultureInfo.InvariantCulture);
        }

        
        // The instance-type dictionary code limits rows to the overtime work kind.
        sqlWhere = sqlWhere + " AND Tb_Dictionary_InstanceType_DictionaryCode='" + SubTypeCode + "'";
        // The correlated subquery keeps a row only if the current user has a flow record on some
        // node of that row's workflow instance. It replaces Bindata's direct UserCode match.
        sqlWhere = sqlWhere + " AND '" + LoginUserCode + "' IN (SELECT UserCode FROM Tb_WorkFlow_FlowRecord A INNER JOIN Tb_WorkFlow_FlowNode B ON A.Tb_WorkFlow_FlowNode_InfoId=B.InfoId AND B.Tb_WorkFlow_Instance_InfoId=view_OAPublicWork_BuyPlanCheck_Filter.InstanceInfoId  WHERE A.UserCode='" + LoginUserCode + "')";


        DataTable rsData = new BusinessRule.TWOAWorkFlow(this.LoginSQLConnStr).OAPublicWork_BuyPlanCheck_WaitWorkInfoCutPage(out recordCount, out pageCount, sqlWhere, ANPCut.CurrentPageIndex, ANPCut.PageSize);
        DGrid.DataSource = rsData.DefaultView;
        DGrid.DataBind();

        ANPCut.RecordCount = pageCount;
        ANPCut.CustomInfoText = "共查询到 <font color=red>" + ANPCut.RecordCount.ToString() + "</font> 条记录, 当前第 <font color=red>" + ANPCut.CurrentPageIndex.ToString() + "</font> 页";
        rsData.Dispose();
        ANPCut.Visible = true;
    }

    /// <summary>
    /// Each mode re-runs its own query with the current filter inputs. Exactly one of these
    /// branches runs when one radio is checked.
    /// </summary>
    private void btnFilter_ServerClick(object sender, System.EventArgs e)
    {
        if(rbSel1.Checked)
        Bindata();
        if (rbSel2.Checked)
            WaitInfoBindata();
        if (rbSel3.Checked)
            OverInfoBindata();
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

    private void ANPCut_PageChanged(Object src, Wuqi.Webdiyer.PageChangedEventArgs e)
    {
        // The new index must be stored before rebinding, because the paged queries read
        // CurrentPageIndex from the pager.
        ANPCut.CurrentPageIndex = e.NewPageIndex;
        if (rbSel1.Checked)
            Bindata();
        if (rbSel2.Checked)
            WaitInfoBindata();
        if (rbSel3.Checked)
            OverInfoBindata();
    }
}
}
