/*
 * Lists the rooms of the logged-in community in a paged, sortable DataGrid, filtered by building,
 * room sign, room state, split/merge status and extra condition text from a hidden field, and lets
 * the user add, edit, delete or print them. The first load sets up the header and menus, fills the
 * dropdowns, stores a default sort and calls LoadData. After that, every filter change, page
 * change, sort click, delete and print ends in LoadData, which rebuilds its condition string from
 * the current control values and fetches one page. Sort column and direction are kept in the
 * grid's attributes, which LoadData and the print handler both read.
 */
using DBComTables.House;
using System;
using System.Linq;
using System.Web.UI.WebControls;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using BusinessRule;
using System.Drawing;

namespace M_Main.sys
{
    public partial class RoomBrowse : Libraries.BasePage
    {
        #region 自动产生的代码
        protected System.Web.UI.HtmlControls.HtmlInputButton btnFilter;
        protected System.Web.UI.WebControls.DataGrid DGrid;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnAdd;
        protected System.Web.UI.WebControls.DropDownList BuildSNum;
        protected Wuqi.Webdiyer.AspNetPager ANPCut;
        protected HtmlInputHidden PageIndex;
        protected System.Web.UI.HtmlControls.HtmlInputText RoomSign;
        /// <summary>
        /// Extra condition text that LoadData and the print handler append, after passing it
        /// through ChkSqlTerms, when it is not empty.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiSearchSql;
        protected M_Main.UserControl.OperatTitle mOperatTitle;
        protected HtmlInputHidden hiSearchData;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnPrint;
        /// <summary>
        /// Receives the string returned by the report printer, so the page sent back to the browser
        /// carries it.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden PrintParms;
        protected DropDownList DrIsSplitUnite;
        protected DropDownList RoomState;
        /// <summary>
        /// Set to the room table's name on first load.
        /// </summary>
        protected HtmlInputHidden TableSign;
        protected UserControl.OperatSecMenu mOperatSecMenu;
        protected CheckBox IsTree;
        protected UserControl.OperatMenu mOperatMenu;
        #endregion

        /// <summary>
        /// Everything here runs only on the first GET; postbacks rely on control state and on the
        /// event handlers wired in InitializeComponent.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                #region 初始化

                mOperatTitle.FunType = 4;
                mOperatTitle.FunName = "房产管理";
                mOperatTitle.OperName = "房屋登记";
                mOperatMenu.SelChecked = "2";
                mOperatMenu.Menu = AppGlobal.MenuRoom;
                mOperatSecMenu.SelChecked = "3";
                mOperatSecMenu.Menu = AppGlobal.SecMenuRoom1;

                this.TableSign.Value = "Tb_HSPR_Room";

                string bsWhere;
                // Each condition fragment starts with " and" so it can be appended to a where
                // clause; this one keeps only undeleted rows of the login community.
                bsWhere = "  and IsDelete = 0 and CommID = " + LoginCommID + " ";
                AppGlobal.FillBuilding(ref this.BuildSNum, false, true, bsWhere, LoginSQLConnStr);

                // A building in the query string is preselected only if it is non-empty, is not
                // the all key, and exists in the filled list; for example BuildSNum=12 with no
                // item "12" leaves the default selection in place.
                if (Request["BuildSNum"] != null)
                {
                    if (Request["BuildSNum"] != "")
                    {
                        if (Request["BuildSNum"].ToString() != AppGlobal.KeyAll)
                        {
                            if (this.BuildSNum.Items.FindByValue(Request["BuildSNum"].ToString()) != null)
                            {
                                this.BuildSNum.SelectedValue = Request["BuildSNum"].ToString();
                            }
                        }
                    }
                }

                // Runs on every first load, before the room state list is filled and before the
                // first LoadData.
                new VelneRo(this.LoginSQLConnStr).HSPR_RoomState_Transfer(AppGlobal.StrToInt(this.LoginCommID));
                AppGlobal.FillRoomState(ref this.RoomState, true, AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr);

                // Gives LoadData a sort column and direction before its first call, since it joins
                // them into DataView.Sort.
                if (DGrid.Attributes["SortExpression"] == null)
                {
                    DGrid.Attributes["SortExpression"] = "RoomSign";
                    DGrid.Attributes["SortDirection"] = "asc";
                }

                LoadData();
                #endregion
            }
        }

        #region Web Form 设计器生成的代码
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so Page_Load is attached to Load before
        /// that event fires.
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
            this.BuildSNum.SelectedIndexChanged += new System.EventHandler(this.BuildSNum_SelectedIndexChanged);
            this.DrIsSplitUnite.SelectedIndexChanged += new System.EventHandler(this.DrIsSplitUnite_SelectedIndexChanged);
            this.DGrid.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DGrid_ItemCommand);
            this.DGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.DGrid_SortCommand);
            this.DGrid.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.DGrid_ItemDataBound);
            this.ANPCut.PageChanged += new Wuqi.Webdiyer.PageChangedEventHandler(this.ANPCut_PageChanged);
            this.btnFilter.ServerClick += new System.EventHandler(this.btnFilter_ServerClick);
            this.btnAdd.ServerClick += new System.EventHandler(this.btnAdd_ServerClick);
            this.btnPrint.ServerClick += new System.EventHandler(this.btnPrint_ServerClick);
            this.IsTree.CheckedChanged += new System.EventHandler(this.IsTree_CheckedChanged);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void btnFilter_ServerClick(object sender, System.EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Builds the condition string in a fixed order: community and deletion, split/merge,
        /// building, room sign, room state, then the hidden extra terms. It then fetches only the
        /// current pager page, sorts those rows and updates the pager text.
        /// </summary>
        private void LoadData()
        {
            string SQLEx;
            int Rows, PageTotal;
           
            SQLEx = "  and IsDelete =0 and CommID = " + LoginCommID + "  ";
            #region 拆分合并
            if (DrIsSplitUnite != null)
            {
                // The first entry adds no condition; of the other entries only "有效" adds one,
                // which excludes rooms with IsSplitUnite 1 or 3.
                if (DrIsSplitUnite.SelectedIndex > 0)
                {
                    if (DrIsSplitUnite.SelectedValue == "有效")
                    {
                        SQLEx += " and IsSplitUnite <> 1 and IsSplitUnite <> 3 ";
                    }
                }
            }
            #endregion

            if (BuildSNum != null)
            {
                // A selection that StrToInt turns into 0 adds no building condition and leaves the
                // Add button as it was.
                if (AppGlobal.StrToInt( this.BuildSNum.SelectedValue.ToString() )!=0)
                {
                    // Add is enabled only once a specific building is chosen, because
                    // btnAdd_ServerClick passes that building to the insert page.
                    btnAdd.Disabled = false;
                    SQLEx += " and BuildSNum = " + AppGlobal.ChkStr(this.BuildSNum.SelectedValue.ToString()) + " ";
                }
            }
            if (RoomSign.Value.ToString().Trim() != "")
            {
                // The trimmed room sign is matched as a substring, with % on both sides.
                SQLEx += " And RoomSign like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(RoomSign.Value.ToString().Trim()))  + "%'";
            }
            if (RoomState != null)
            {
                if (RoomState.SelectedIndex > 0)
                {
                    if (RoomState.SelectedValue != "")
                    {
                        SQLEx += " And RoomState = " + AppGlobal.ChkStr(RoomState.SelectedValue) + " ";
                    }
                }
            }

            if (this.hiSearchSql.Value.ToString() != "")
            {
                SQLEx += AppGlobal.ChkSqlTerms(this.hiSearchSql.Value.ToString());
            }

            // Returns the rows of the current page only; Rows receives the total match count and
            // PageTotal the page count.
            DataTable listTable = new VelneRo(this.LoginSQLConnStr).HSPR_Room_CutPage(out PageTotal, out Rows, SQLEx, this.ANPCut.CurrentPageIndex, ANPCut.PageSize);
            DataView listView = listTable.DefaultView;

            string SortExpression = DGrid.Attributes["SortExpression"];
            string SortDirection = DGrid.Attributes["SortDirection"];
            // The sort is applied to the DataView of the returned page.
            listView.Sort = SortExpression + " " + SortDirection;
            this.DGrid.DataSource = listView;
            this.DGrid.DataBind();

            // With 45 matches and page 2 of 3, the text reads 45 records and 2 / 3.
            this.ANPCut.RecordCount = Rows;
            this.ANPCut.CustomInfoText = "共查询到 <font color=red>" + this.ANPCut.RecordCount.ToString() + "</font> 条记录, " +
                                 "当前第 <font color=red>" + this.ANPCut.CurrentPageIndex.ToString() + " / " + PageTotal.ToString() + "</font> 页";
            
        }
        private void ANPCut_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
        {
            ANPCut.CurrentPageIndex = e.NewPageIndex;
            // The new index is also written to the PageIndex hidden field.
            this.PageIndex.Value = e.NewPageIndex.ToString();
            LoadData();
        }


        private void ANPCut_Load(object sender, System.EventArgs e)
        {
            if (Request["PageIndex"] != null)
            {
                try
                {
                    // A PageIndex that does not parse is ignored and the pager keeps its current
                    // index.
                    ANPCut.CurrentPageIndex = Int32.Parse(Request["PageIndex"].ToString());
                }
                catch
                {
                }
            }
        }
		
        private void btnAdd_ServerClick(object sender, System.EventArgs e)
        {           
            Response.Redirect("RoomManage.aspx?OPType=Insert&BuildSNum=" + this.BuildSNum.SelectedValue.ToString());
        }

        private void DGrid_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {          
            // The room ID is read from the first cell's text; the second cell's text is used in
            // the log entry.
            string RoomID = e.Item.Cells[0].Text.ToString();

            switch (e.CommandName.ToLower())
            {
                #region Delete
                case "delete":
                    
                    // A room is deleted only when both the customer check and the fees check
                    // return true; a false customer check shows the owner alert and a false fees
                    // check shows the arrears alert.
                    bool bHadCust=new VelneRo(this.LoginSQLConnStr).HSPR_Room_CheckDel_Customer(AppGlobal.StrToLong( RoomID));
                    if (bHadCust==true)
                    { 
                        //验证有无欠费
                        bool bYes = new VelneRo(this.LoginSQLConnStr).HSPR_Room_CheckDel_Fees(AppGlobal.StrToLong(RoomID));
                        if (bYes == true)
                        {
                            TbHSPRRoom m = new TbHSPRRoom();
                            m.RoomID = AppGlobal.StrToLong(RoomID);
                            // The delete date is stored as the current date's long date string,
                            // together with the logged-in user's code.
                            m.DelDate = System.DateTime.Now.ToLongDateString();
                            m.DelUser = LoginUserCode;
                            new VelneRo(this.LoginSQLConnStr).HSPR_Room_Base_Delete(ref m);
                            WriteLog("房屋登记", "删除　" + e.Item.Cells[1].Text + "　房屋信息", "");
                            // Reloads the grid so the deleted room drops out of the list.
                            LoadData();
                        }
                        else
                        {
                            string script = "<script language=\"javascript\" >alert(\"房屋有欠费，不能删除！\");</script>";
                            // Both alerts share the key onNotDel; only one branch runs per
                            // postback.
                            ClientScript.RegisterStartupScript(ClientScript.GetType(), "onNotDel", script);                  
                        }
                    }
                    else
                    {
                        string script = "<script language=\"javascript\" >alert(\"房屋有业主，不能删除！\");</script>";
                        ClientScript.RegisterStartupScript(ClientScript.GetType(), "onNotDel", script);                  
                    }

                    break;
                #endregion
                #region Edit
                case "edit":                    
                    Response.Redirect("RoomManage.aspx?OPType=Edit&RoomID=" + RoomID);
                    break;
                #endregion
                #region 产权状态变动履历
                case "statehis":
                    Response.Redirect("RoomStateHisBrowse.aspx?RoomID=" + RoomID);
                    break;
                #endregion
                #region 建筑面积
                // The four area commands all open the same area history page, passing only the
                // room ID.
                case "buildarea":
                    Response.Redirect("RoomAreaHisBrowse.aspx?RoomID=" + RoomID);
                    break;
                #endregion
                #region 套内面积
                case "interiorarea":
                    Response.Redirect("RoomAreaHisBrowse.aspx?RoomID=" + RoomID);
                    break;
                #endregion
                #region 公摊面积
                case "commonarea":
                    Response.Redirect("RoomAreaHisBrowse.aspx?RoomID=" + RoomID);
                    break;
                #endregion
                #region 花园面积
                case "gardenarea":
                    Response.Redirect("RoomAreaHisBrowse.aspx?RoomID=" + RoomID);
                    break;
                #endregion
            }
        }

        private void BuildSNum_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Clicking the current sort column flips its direction; clicking any other column starts
        /// at ASC. For example, with BuildArea ASC, clicking BuildArea gives DESC, then ASC again,
        /// and clicking RoomState gives ASC.
        /// </summary>
        private void DGrid_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            string SortExpression = e.SortExpression.ToString();
            string SortDirection = "ASC";
            if (SortExpression == DGrid.Attributes["SortExpression"])
            {
                SortDirection = DGrid.Attributes["SortDirection"].ToString() == SortDirection ? "DESC" : "ASC";
            }                
            DGrid.Attributes["SortExpression"] = SortExpression;
            DGrid.Attributes["SortDirection"] = SortDirection;
            LoadData();
        }

        /// <summary>
        /// Fetches the whole filtered set rather than one page, sorts it the way the grid is sorted
        /// and sends it to the report. The conditions cover community, building, room sign and
        /// extra terms; room state and split/merge are not included.
        /// </summary>
        private void btnPrint_ServerClick(object sender, System.EventArgs e)
        {

            string SQLEx="  and IsDelete = 0 and CommID = " + LoginCommID + " ";

            if (AppGlobal.StrToInt( this.BuildSNum.SelectedValue.ToString() )!=0)
            {
                btnAdd.Disabled = false;
                SQLEx += " and BuildSNum = " + AppGlobal.ChkStr(this.BuildSNum.SelectedValue.ToString()) + " ";
            }
            if (RoomSign.Value.ToString().Trim() != "")
            {
                SQLEx += " And RoomSign like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(RoomSign.Value)) + "%' ";
            }
            if (this.hiSearchSql.Value.ToString() != "")
            {
                SQLEx += AppGlobal.ChkSqlTerms(this.hiSearchSql.Value.ToString());
            }

            TbHSPRRoom m = new TbHSPRRoom();
            m.SQLEx = SQLEx;
            DataTable listTable = new VelneRo(this.LoginSQLConnStr).HSPR_Room_Base_Filter(ref m);

            string SortExpression = DGrid.Attributes["SortExpression"];
            string SortDirection = DGrid.Attributes["SortDirection"];


            if (SortExpression != null && SortExpression != "")
            {
                // Select runs on a copy because Clear empties the original table; the sorted copy
                // rows are then added back as value arrays, and AcceptChanges marks the rebuilt
                // rows as unchanged.
                DataRow[] drs = listTable.Copy().Select("", SortExpression + " " + SortDirection);
                listTable.Clear();
                foreach (DataRow dr in drs)
                {
                    listTable.Rows.Add(dr.ItemArray);
                }
                listTable.AcceptChanges();
            }

      
            ReportSuper.AppPrint appPrint = new ReportSuper.AppPrint();
            appPrint.IsFormatDate = true;//两个时间格式需要这样设置
            appPrint.UserName = LoginUserName;
            appPrint.UserCode = LoginUserCode;
            appPrint.Rnd=AppGlobal.ReportRnd();
            appPrint.ApplicationPath = Server.MapPath(Request.ApplicationPath);
            // The report is built for the login community under the title "房屋列表", and its result
            // string is kept in PrintParms.
            PrintParms.Value = appPrint.Print(ref listTable,AppGlobal.StrToInt(LoginCommID), "房屋列表");

            // Rebinds the grid, because this postback would otherwise not call LoadData.
            LoadData();
        }

        private void btnFilterMore_ServerClick(object sender, System.EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Runs for data rows only, skipping headers, footers and the pager. A room with
        /// IsSplitUnite 1 or 3 gets a red or blue status label in place of its edit and delete
        /// links; any other value shows the links and hides the label.
        /// </summary>
        private void DGrid_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                int IsSplitUnite = AppGlobal.StrToInt(DataBinder.Eval(e.Item.DataItem, "IsSplitUnite").ToString());//0=正常 1=已拆分 3=已合并
                LinkButton lbEdit = (LinkButton)e.Item.FindControl("LB_Edit");
                LinkButton lbDel = (LinkButton)e.Item.FindControl("LB_Delete");
                Label lbl = (Label)e.Item.FindControl("lbl");
                if (IsSplitUnite == 1)
                {
                    lbl.Text = "已拆分";
                    lbl.ForeColor = Color.Red;
                    lbEdit.Enabled = false;
                    lbEdit.Visible = false;
                    lbDel.Enabled = false;
                    lbDel.Visible = false;
                    lbl.Enabled = true;
                    lbl.Visible = true;
                }
                else if (IsSplitUnite == 3)
                {
                    lbl.Text = "已合并";
                    lbl.ForeColor = Color.Blue;
                    lbEdit.Enabled = false;
                    lbEdit.Visible = false;
                    lbDel.Enabled = false;
                    lbDel.Visible = false;
                    lbl.Enabled = true;
                    lbl.Visible = true;
                }
                else
                {
                    lbEdit.Enabled = true;
                    lbEdit.Visible = true;
                    lbDel.Enabled = true;
                    lbDel.Visible = true;
                    lbl.Enabled = false;
                    lbl.Visible = false;
                }
                if (lbDel != null)
                {
                    // The delete link's onclick returns the result of IsDel_OnClick, so a false
                    // result from that script stops the postback.
                    lbDel.Attributes.Add("onclick", "return IsDel_OnClick();");
                }
            }
        }

        private void DrIsSplitUnite_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Switches views by redirecting, which starts a new first load; RoomBrowse.aspx is opened
        /// with no query string, so every filter returns to its default.
        /// </summary>
        private void IsTree_CheckedChanged(object sender, System.EventArgs e)
        {
            if (this.IsTree.Checked)
            {
                Response.Redirect("RoomNewBrowse.aspx");
            }
            else
            {
                Response.Redirect("RoomBrowse.aspx");
            }
        }
    }
}
