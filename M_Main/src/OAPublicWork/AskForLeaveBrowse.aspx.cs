/*
 * Shows leave requests in a paged grid, in one of three modes picked by radio buttons. In mode 1
 * the rows are the signed-in user's own requests. In mode 2 a fixed filter call runs without
 * paging. In mode 3 the rows are instances of type code "0007" on whose flow nodes the user has a
 * record. Page_Load, the pager, the filter button and the radio buttons all call the binder for
 * the current mode, and each binder reads the same filter inputs on every call. Row clicks and
 * edits open AskForLeaveManage.aspx with a SelValue, so coming back to this page restores the
 * mode.
 */
namespace M_Main.OAPublicWork
{
    using DBComTables.Sys;
    using System;
    using System.Data;
    using System.Globalization;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Wuqi.Webdiyer;

    public class AskForLeaveBrowse : Libraries.BasePage
    {
        protected HtmlInputButton btnAdd;
        protected HtmlInputButton btnFilter;
        protected HtmlInputButton btnSelDep;
        /// <summary>
        /// Its value is matched against IsComplete as a string; an empty value adds no completion
        /// filter.
        /// </summary>
        protected HtmlSelect CompleteName;
        protected HtmlInputText AskForLeaveUser;
        protected HtmlInputText CheckEndDate;
        protected HtmlInputText CheckStartDate;
        protected DataGrid DGrid;
        protected HtmlInputText EDays;
        protected HtmlInputText EWorkDays;
        protected DropDownList NatureList;
        protected M_Main.UserControl.OperatTitle mOperatTitle;
        protected HtmlInputText OrganName;
        /// <summary>
        /// The three mode buttons; GetSelValue and the event handlers test them in the order 1, 2,
        /// 3.
        /// </summary>
        protected RadioButton rbSel1;
        protected RadioButton rbSel2;
        protected RadioButton rbSel3;
        protected HtmlInputText SDays;
        protected HtmlInputText SWorkDays;
        protected HtmlInputText UserName;
        protected HtmlInputText UseDepart;
        protected HtmlInputText WhatThing;
        protected HtmlInputText WorkDays;
        /// <summary>
        /// Hidden flow-sort id; when it is non-empty, modes 1 and 3 limit rows to that
        /// Tb_WorkFlow_FlowSort_InfoId.
        /// </summary>
        protected HtmlInputHidden WorkFlowTypeId;
        /// <summary>
        /// Pager used by modes 1 and 3; mode 2 hides it because its query is not paged.
        /// </summary>
        protected Wuqi.Webdiyer.AspNetPager ANPCut;
        protected HtmlInputText Writer;
        protected HtmlInputText WorkDepart;

        protected override void OnInit(EventArgs e)
        {
            // The handlers are attached before base.OnInit, so Page_Load is already wired when the
            // Load event fires.
            this.InitializeComponent();
            base.OnInit(e);
        }

        private void ANPCut_PageChanged(object src, PageChangedEventArgs e)
        {
            // The new index is stored before rebinding, because the binders read CurrentPageIndex
            // to choose which page to fetch.
            this.ANPCut.CurrentPageIndex = e.NewPageIndex;
            if (this.rbSel1.Checked)
            {
                this.Bindata();
            }
            if (this.rbSel2.Checked)
            {
                this.WaitInfoBindata();
            }
            if (this.rbSel3.Checked)
            {
                this.OverInfoBindata();
            }
        }

        /// <summary>
        /// Fills NatureList from the "AskForLeaveNature" dictionary sort, using DictionaryName as
        /// the text and DictionaryCode as the value. The empty value passed last matches the empty
        /// SelectedValue that the binders treat as "no nature filter".
        /// </summary>
        private void BindDictionary()
        {
            DataTable table;
            string sqlEx = "";
            TbDictionarySort sort = new TbDictionarySort();
            sort.SQLEx = sqlEx;
            sort.DictionarySort = "AskForLeaveNature";
            table = new BusinessRule.VelneRo(LoginSQLConnStr).Dictionary_Sort_Base_Filter(ref sort);
            this.BindDrpList(this.NatureList, table, "DictionaryName", "DictionaryCode", "请选择", "");

        }

        /// <summary>
        /// Turns a user-entered number into a SQL literal using the invariant culture. Example:
        /// "2.5" gives "2.5", and "1,000" gives "1000" because NumberStyles.Number allows thousands
        /// separators. Text such as "abc" gives NULL, and a comparison against NULL is never true,
        /// so that filter then matches no rows.
        /// </summary>
        private static string SqlNumber(string value)
        {
            decimal number;
            if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
            {
                return number.ToString(CultureInfo.InvariantCulture);
            }
            return "NULL";
        }

        /// <summary>
        /// Mode 1 binder: builds a WHERE fragment that starts with the login user's code and adds
        /// one AND clause for each non-empty input. The business layer then returns only the
        /// current page.
        /// </summary>
        private void Bindata()
        {
            int pageCount;
            int recordCount;

            string strSqlEx = " AND UserCode='" + base.LoginUserCode + "'";
            if (this.WorkFlowTypeId.Value.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(this.WorkFlowTypeId.Value.ToString()) + "'";
            }
            // This clause is added even when the name box is empty; LIKE '%%' then matches every
            // non-null LoginName.
            strSqlEx = strSqlEx + " AND LoginName LIKE '%" + AppGlobal.ChkStr(this.UserName.Value.ToString()) + "%'";
            if (this.CheckStartDate.Value.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND WorkStartDate >= '" + AppGlobal.ChkStr(this.CheckStartDate.Value.ToString()) + "'";
            }
            if (this.CheckEndDate.Value.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND WorkStartDate <= '" + AppGlobal.ChkStr(this.CheckEndDate.Value.ToString()) + "'";
            }
            // Day-count bounds go through SqlNumber rather than quotes, so they compare as
            // numbers. For example, SWorkDays "3" and EWorkDays "5" add "WorkDays >=3 AND WorkDays
            // <=5".
            if (this.SWorkDays.Value.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND WorkDays >=" + SqlNumber(this.SWorkDays.Value.ToString());
            }
            if (this.EWorkDays.Value.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND WorkDays <=" + SqlNumber(this.EWorkDays.Value.ToString());
            }
            if (this.CompleteName.Value.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND IsComplete ='" + AppGlobal.ChkStr(this.CompleteName.Value.ToString()) + "'";
            }
            if (this.WhatThing.Value.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND WhatThing LIKE  '%" + AppGlobal.ChkStr(this.WhatThing.Value.ToString()) + "%'";
            }
            if (this.UseDepart.Value.ToString() != "")
            {
                // A department matches when it contains the typed text or equals it exactly.
                strSqlEx = strSqlEx + " AND (UseDepart LIKE  '%" + AppGlobal.ChkStr(this.UseDepart.Value.ToString()) + "%' OR UseDepart =  '" + AppGlobal.ChkStr(this.UseDepart.Value.ToString()) + "')";
            }
            if (this.AskForLeaveUser.Value.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND AskForLeaveUser LIKE  '%" + AppGlobal.ChkStr(this.AskForLeaveUser.Value.ToString()) + "%'";
            }
            if (this.NatureList.SelectedValue.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND Nature LIKE  '%" + AppGlobal.ChkStr(this.NatureList.SelectedValue.ToString()) + "%'";
            }
            if (this.SDays.Value.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND Days >=" + SqlNumber(this.SDays.Value.ToString());
            }
            if (this.EDays.Value.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND Days <=" + SqlNumber(this.EDays.Value.ToString());
            }
            // Rows are sorted by IsComplete and then WorkDays. recordCount is the total row count used by
            // the pager.
            DataTable table = new BusinessRule.TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_AskForLeave_CutPage(out pageCount, out recordCount, strSqlEx, this.ANPCut.CurrentPageIndex, this.ANPCut.PageSize, "IsComplete ASC,WorkDays", 0);

            this.DGrid.DataSource = table.DefaultView;
            this.DGrid.DataBind();
            // RecordCount is the total across all pages; the pager uses it together with PageSize
            // to work out the page count.
            this.ANPCut.RecordCount = recordCount;
            this.ANPCut.CustomInfoText = "共查询到 <font color=red>" + this.ANPCut.RecordCount.ToString() + "</font> 条记录, 当前第 <font color=red>" + this.ANPCut.CurrentPageIndex.ToString() + "</font> 页";
            // The grid was bound from DefaultView before this point, so disposing the table here
            // does not affect the rendered rows.
            table.Dispose();
            this.ANPCut.Visible = true;
        }

        /// <summary>
        /// Reruns the query for whichever mode is checked; because the filter inputs keep their
        /// values across postbacks, the new filters take effect straight away.
        /// </summary>
        private void btnFilter_ServerClick(object sender, EventArgs e)
        {
            if (this.rbSel1.Checked)
            {
                this.Bindata();
            }
            if (this.rbSel2.Checked)
            {
                this.WaitInfoBindata();
            }
            if (this.rbSel3.Checked)
            {
                this.OverInfoBindata();
            }
        }

        /// <summary>
        /// Handles the delete and edit commands. Cells[0] holds the record id, and Cells[7] holds
        /// the status text compared below. Any other command does nothing.
        /// </summary>
        protected void DGrid_ItemCommand(object source, DataGridCommandEventArgs e)
        {
            string id = e.Item.Cells[0].Text.ToString();
            DataTable table = null;
            switch (e.CommandName.ToLower())
            {
                case "delete":
                    // A row whose status is not "已完结" breaks out of the switch to the deletion
                    // check after it. A row with that status gets an alert instead and returns.
                    if (e.Item.Cells[7].Text.ToString() != "已完结")
                    {
                        break;
                    }
                    this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onOk", "<script language=\"javascript\" >window.alert('该工作已完结,不能删除');</script>");
                    return;

                case "edit":
                    this.Response.Redirect("AskForLeaveManage.aspx?From=AskForLeaveBrowse.aspx&SelValue=" + this.GetSelValue().ToString() + "&InfoId=" + id);
                    return;

                default:
                    return;
            }
            // Only the delete path reaches this point. Any row returned for this id and type code
            // "0007" blocks the deletion with an alert.
            table = new BusinessRule.TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_IsCouldDeleteWorkFlow_Filter(AppGlobal.StrToInt(id), "0007");
            if (table.Rows.Count > 0)
            {
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onOk", "<script language=\"javascript\" >window.alert('该项工作已在办理中,不能删除');</script>");
            }
            else
            {
                // The leave record is deleted first and then its workflow with the same id and
                // code. The grid is then rebound with Bindata, the mode 1 list, whatever radio
                // button is checked.
                new BusinessRule.TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_AskForLeave_Delete(AppGlobal.StrToInt(id.ToString()));
                new BusinessRule.TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_OAWorkFlow_DeleteWorkFlow(AppGlobal.StrToInt(id.ToString()), "0007");
                this.Bindata();
            }
        }

        /// <summary>
        /// Makes every data row, both plain and alternating, act as a link to the manage page for
        /// its id. Header and footer rows are skipped by the type check.
        /// </summary>
        protected void DGrid_ItemDataBound(object source, DataGridItemEventArgs e)
        {
            string id = e.Item.Cells[0].Text.ToString();
            if (e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
            {
                e.Item.Style.Add("cursor", "hand");
                e.Item.Attributes.Add("onclick", "window.location.href='AskForLeaveManage.aspx?From=AskForLeaveBrowse.aspx&SelValue=" + this.GetSelValue().ToString() + "&InfoId=" + id + "';");
            }
        }

        /// <summary>
        /// Maps the checked button to "1", "2" or "3"; if none is checked it falls back to "1",
        /// matching the default in InitValue.
        /// </summary>
        private string GetSelValue()
        {
            if (this.rbSel1.Checked)
            {
                return "1";
            }
            if (this.rbSel2.Checked)
            {
                return "2";
            }
            if (this.rbSel3.Checked)
            {
                return "3";
            }
            return "1";
        }

        private void InitializeComponent()
        {
            this.rbSel1.CheckedChanged += new EventHandler(this.rbSel1_CheckedChanged);
            this.rbSel2.CheckedChanged += new EventHandler(this.rbSel2_CheckedChanged);
            this.rbSel3.CheckedChanged += new EventHandler(this.rbSel3_CheckedChanged);
            this.ANPCut.PageChanged += new PageChangedEventHandler(this.ANPCut_PageChanged);
            this.btnFilter.ServerClick += new EventHandler(this.btnFilter_ServerClick);
            base.Load += new EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Picks the mode from the SelValue query value: a missing value means mode 1, and "1", "2"
        /// and "3" select their modes. Any other value checks no button and binds nothing.
        /// </summary>
        private void InitValue()
        {
            if (base.Request["SelValue"] == null)
            {
                this.rbSel1.Checked = true;
                this.Bindata();
            }
            else if (base.Request["SelValue"] != null)
            {
                if (base.Request["SelValue"].ToString() == "1")
                {
                    this.rbSel1.Checked = true;
                    this.Bindata();
                }
                else if (base.Request["SelValue"].ToString() == "2")
                {
                    this.rbSel2.Checked = true;
                    this.WaitInfoBindata();
                }
                else if (base.Request["SelValue"].ToString() == "3")
                {
                    this.rbSel3.Checked = true;
                    this.OverInfoBindata();
                }
            }
        }

        /// <summary>
        /// Mode 3 binder: builds a complete SELECT over view_OAPublicWork_AskForLeave_Filter rather
        /// than a bare WHERE fragment, and passes it to a different paging call than mode 1.
        /// </summary>
        private void OverInfoBindata()
        {
            string str = "0007";

            int pageCount;
            int recordCount;

            // WhatThing and Nature are always included here; when they are empty, LIKE '%%'
            // matches every non-null value.
            string strSqlEx = "SELECT * FROM view_OAPublicWork_AskForLeave_Filter WHERE WhatThing LIKE '%" + AppGlobal.ChkStr(this.WhatThing.Value.ToString()) + "%' AND Nature LIKE '%" + AppGlobal.ChkStr(this.NatureList.SelectedValue.ToString()) + "%'";
            strSqlEx = strSqlEx + " AND Tb_Dictionary_InstanceType_DictionaryCode='" + str + "'";
            if (this.WorkFlowTypeId.Value.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND Tb_WorkFlow_FlowSort_InfoId = '" + AppGlobal.ChkStr(this.WorkFlowTypeId.Value.ToString()) + "'";
            }
            strSqlEx = strSqlEx + " AND LoginName LIKE '%" + AppGlobal.ChkStr(this.UserName.Value.ToString()) + "%'";
            if (this.CheckStartDate.Value.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND WorkStartDate >= '" + AppGlobal.ChkStr(this.CheckStartDate.Value.ToString()) + "'";
            }
            if (this.CheckEndDate.Value.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND WorkStartDate <= '" + AppGlobal.ChkStr(this.CheckEndDate.Value.ToString()) + "'";
            }
            if (this.SWorkDays.Value.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND WorkDays >=" + SqlNumber(this.SWorkDays.Value.ToString());
            }
            if (this.EWorkDays.Value.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND WorkDays <=" + SqlNumber(this.EWorkDays.Value.ToString());
            }
            if (this.CompleteName.Value.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND IsComplete ='" + AppGlobal.ChkStr(this.CompleteName.Value.ToString()) + "'";
            }
            if (this.WhatThing.Value.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND WhatThing LIKE  '%" + AppGlobal.ChkStr(this.WhatThing.Value.ToString()) + "%'";
            }
            if (this.UseDepart.Value.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND (UseDepart LIKE  '%" + AppGlobal.ChkStr(this.UseDepart.Value.ToString()) + "%' OR UseDepart =  '" + AppGlobal.ChkStr(this.UseDepart.Value.ToString()) + "')";
            }
            if (this.AskForLeaveUser.Value.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND AskForLeaveUser LIKE  '%" + AppGlobal.ChkStr(this.AskForLeaveUser.Value.ToString()) + "%'";
            }
            if (this.NatureList.SelectedValue.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND Nature LIKE  '%" + AppGlobal.ChkStr(this.NatureList.SelectedValue.ToString()) + "%'";
            }
            if (this.SDays.Value.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND Days >=" + SqlNumber(this.SDays.Value.ToString());
            }
            if (this.EDays.Value.ToString() != "")
            {
                strSqlEx = strSqlEx + " AND Days <=" + SqlNumber(this.EDays.Value.ToString());
            }
            // Keeps a row only if the login user has a Tb_WorkFlow_FlowRecord on some flow node
            // that belongs to that row's InstanceInfoId.
            strSqlEx = strSqlEx + " AND '" + base.LoginUserCode + "' IN (SELECT UserCode FROM Tb_WorkFlow_FlowRecord A INNER JOIN Tb_WorkFlow_FlowNode B ON A.Tb_WorkFlow_FlowNode_InfoId=B.InfoId AND B.Tb_WorkFlow_Instance_InfoId=view_OAPublicWork_AskForLeave_Filter.InstanceInfoId WHERE A.UserCode='" + base.LoginUserCode + "')";

            DataTable table = new BusinessRule.TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_AskForLeave_WaitWorkInfoCutPage(out pageCount, out recordCount, strSqlEx, this.ANPCut.CurrentPageIndex, this.ANPCut.PageSize);


            this.DGrid.DataSource = table.DefaultView;
            this.DGrid.DataBind();
            this.ANPCut.RecordCount = recordCount;
            this.ANPCut.CustomInfoText = "共查询到 <font color=red>" + this.ANPCut.RecordCount.ToString() + "</font> 条记录, 当前第 <font color=red>" + this.ANPCut.CurrentPageIndex.ToString() + "</font> 页";
            table.Dispose();
            this.ANPCut.Visible = true;
        }

        private void Page_Load(object sender, EventArgs e)
        {
            // Runs only on the first request; later postbacks rely on view state and on the event
            // handlers to rebind.
            if (!base.Page.IsPostBack)
            {
                this.mOperatTitle.FunName = "公共办公";
                this.mOperatTitle.OperName = "请假审批";
                // InitValue binds before BindDictionary fills NatureList, so on the first load
                // SelectedValue is empty and no nature filter is applied.
                this.InitValue();
                this.BindDictionary();
            }
        }

        /// <summary>
        /// CheckedChanged fires for the button that changed state, so switching modes rebinds the
        /// grid with that mode's query.
        /// </summary>
        private void rbSel1_CheckedChanged(object sender, EventArgs e)
        {
            this.Bindata();
        }

        private void rbSel2_CheckedChanged(object sender, EventArgs e)
        {
            this.WaitInfoBindata();
        }

        private void rbSel3_CheckedChanged(object sender, EventArgs e)
        {
            this.OverInfoBindata();
        }

        /// <summary>
        /// Mode 2 binder: passes the login code and five raw input values (user name, WhatThing,
        /// nature, and both dates) to a single filter call, then shows every row it returns at
        /// once; the other inputs are not used in this mode.
        /// </summary>
        private void WaitInfoBindata()
        {
            DataTable table = new BusinessRule.TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_AskForLeave_CutPageFilter(base.LoginUserCode.ToString(), this.UserName.Value.ToString(), this.WhatThing.Value.ToString(), this.NatureList.SelectedValue.ToString(), this.CheckStartDate.Value.ToString(), this.CheckEndDate.Value.ToString(), "");


            this.DGrid.DataSource = table.DefaultView;
            this.DGrid.DataBind();
            table.Dispose();
            // Hidden because this call returns every matching row at once, so a pager left over
            // from another mode would show stale counts.
            this.ANPCut.Visible = false;
        }
    }
}
