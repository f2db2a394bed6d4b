/*
 * Room search page. On first load it decides which community the search is scoped to, fills the
 * filter lists for that community and shows the first page of rooms. GetSQL turns each non-empty
 * filter control into an " and ..." SQL fragment. LoadData sends that fragment, with the pager's
 * page index and size, to VelneRo.HSPR_Room_CutPage, then binds the returned page to DGrid and
 * updates the pager. The sort column and direction are kept in DGrid.Attributes, which Page_Load,
 * DGrid_SortCommand and LoadData all use. The pager, filter, sort and community-picker handlers
 * each change this state and call LoadData again; the Excel button passes the same fragment to
 * another page through LoginExcelSQL.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using Wuqi.Webdiyer;
using System.Data;
using BusinessRule;


namespace M_Main.House
{
    /// <summary>
    /// RoomSeach2 的摘要说明。
    /// </summary>
    public class RoomSeach2 : Libraries.BasePage
    {
        protected Wuqi.Webdiyer.AspNetPager ANPCut;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnFilter;
        protected System.Web.UI.HtmlControls.HtmlInputHidden TableSign;
        protected System.Web.UI.HtmlControls.HtmlSelect BuildType;
        protected System.Web.UI.HtmlControls.HtmlSelect RegionSNum;
        protected System.Web.UI.HtmlControls.HtmlSelect PropertyRights;
        protected System.Web.UI.HtmlControls.HtmlSelect PropertyUses;
        protected System.Web.UI.HtmlControls.HtmlSelect UsesState;
        protected System.Web.UI.WebControls.DropDownList RoomState;
        protected System.Web.UI.WebControls.DropDownList BuildSNum;
        protected System.Web.UI.WebControls.DataGrid DGrid;
        protected M_Main.UserControl.OperatTitle mOperatTitle;
        protected M_Main.UserControl.OperatMenu mOperatMenu;
        protected M_Main.UserControl.OperatSecMenu mOperatSecMenu;
        protected System.Web.UI.HtmlControls.HtmlInputText PropertyStartArea;
        protected System.Web.UI.HtmlControls.HtmlInputText PropertyEndArea;
        protected System.Web.UI.HtmlControls.HtmlInputText BuildStartArea;
        protected System.Web.UI.HtmlControls.HtmlInputText BuildEndArea;
        protected System.Web.UI.HtmlControls.HtmlInputText RoomSign;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnSelRoom;
        protected System.Web.UI.HtmlControls.HtmlInputHidden RoomID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiRoomSign;
        protected System.Web.UI.HtmlControls.HtmlInputText InteriorStartArea;
        protected System.Web.UI.HtmlControls.HtmlInputText InteriorEndArea;
        protected System.Web.UI.HtmlControls.HtmlInputText CommonStartArea;
        protected System.Web.UI.HtmlControls.HtmlInputText CommonEndArea;
        protected System.Web.UI.HtmlControls.HtmlInputText GardenStartArea;
        protected System.Web.UI.HtmlControls.HtmlInputText GardenEndArea;
        /// <summary>
        /// Hidden copy of the current page number, written by ANPCut_PageChanged so the index is
        /// posted back with the form.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden PageIndex;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnExcel;
        protected System.Web.UI.HtmlControls.HtmlInputButton BtnHis;
        protected System.Web.UI.HtmlControls.HtmlSelect RoomType;
        protected System.Web.UI.HtmlControls.HtmlSelect PayState;
        protected System.Web.UI.HtmlControls.HtmlInputText CommName;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnSelComm;
        /// <summary>
        /// Hidden community ID that scopes the filter lists. It also scopes the query unless GetSQL
        /// lets the login community override it; empty means no community has been chosen.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden CommID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiCommName;
        /// <summary>
        /// Page mode taken from the SType request value. "1" lets the user pick the community, and
        /// the value is passed on in every redirect.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden SType;
        protected System.Web.UI.HtmlControls.HtmlInputText ContSubStartDate;
        protected System.Web.UI.HtmlControls.HtmlInputText ContSubEndDate;
        protected System.Web.UI.HtmlControls.HtmlInputText TakeOverStartDate;
        protected System.Web.UI.HtmlControls.HtmlInputText TakeOverEndDate;
        protected System.Web.UI.HtmlControls.HtmlInputText GetHouseStartDate;
        protected System.Web.UI.HtmlControls.HtmlInputText GetHouseEndDate;
        protected System.Web.UI.HtmlControls.HtmlInputText ActualSubStartDate;
        protected System.Web.UI.HtmlControls.HtmlInputText ActualSubEndDate;
        protected System.Web.UI.HtmlControls.HtmlInputText FittingStartTime;
        protected System.Web.UI.HtmlControls.HtmlInputText FittingEndTime;
        protected System.Web.UI.HtmlControls.HtmlInputText StayStartTime;
        protected System.Web.UI.HtmlControls.HtmlInputText StayEndTime;

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                mOperatTitle.FunType = 4;
                mOperatTitle.FunName = "房产管理";
                mOperatTitle.OperName = "房屋查询";

                // SType comes from the request and is copied into a hidden field, so later
                // postbacks and redirects still know the mode.
                if (Request["SType"] != null)
                {
                    SType.Value = Request["SType"].ToString();
                }
                else
                {
                    SType.Value = "";
                }

                // Mode "1": the user picks the community with btnSelComm, so the community starts
                // empty and the main menu is hidden.
                if (SType.Value == "1")
                {
                    btnSelComm.Visible = true;
                    CommID.Value = "";
                    CommName.Value = "";
                    hiCommName.Value = CommName.Value;
                    mOperatMenu.Visible = false;
                }
                else
                {
                    // Other modes: a nonzero login community fixes the scope and hides the picker.
                    // With no login community, the picker is shown so the user can choose one.
                    int iCommID = AppGlobal.StrToInt(LoginCommID);
                    if (iCommID != 0)
                    {
                        btnSelComm.Visible = false;
                        CommID.Value = iCommID.ToString();
                        CommName.Value = AppGlobal.GetCommName(iCommID, LoginSQLConnStr);
                        hiCommName.Value = CommName.Value;
                    }
                    else
                    {
                        btnSelComm.Visible = true;
                        CommID.Value = "";
                        CommName.Value = "";
                        hiCommName.Value = CommName.Value;
                    }
                    mOperatMenu.Visible = true;
                }

                mOperatMenu.SelChecked = "1";
                mOperatMenu.Menu = AppGlobal.MenuCustomer;
                mOperatSecMenu.SelChecked = "2";
                mOperatSecMenu.Menu = AppGlobal.SecCustomerMenuRoom;

                // The building, room-state and region lists are limited to the community now in
                // CommID. btnSelComm_ServerClick refills the same three lists after a new pick.
                string strWhere = "  and IsDelete = 0 and CommID = " + AppGlobal.StrToInt(CommID.Value).ToString() + " ";
                AppGlobal.FillBuilding(ref BuildSNum, true, false, strWhere, LoginSQLConnStr);

                AppGlobal.FillDictionary(ref PropertyRights, true, "PropertyRights", LoginSQLConnStr);
                AppGlobal.FillDictionary(ref PropertyUses, true, "PropertyUses", LoginSQLConnStr);
                AppGlobal.FillUsesState(ref UsesState, true);
                AppGlobal.FillRoomState(ref RoomState, true, AppGlobal.StrToInt(CommID.Value), LoginSQLConnStr);
                string strCondition = " and CommID = " + AppGlobal.StrToInt(CommID.Value).ToString() + " ";
                AppGlobal.FillRegionSNum(ref RegionSNum, true, strCondition, LoginSQLConnStr);
                AppGlobal.FillDictionary(ref BuildType, true, "BuildType", LoginSQLConnStr);
                AppGlobal.FillPayState(ref PayState, true);
                AppGlobal.FillRoomType(ref RoomType, true);

                // The default sort is RoomSign ascending, set only when no sort is stored yet;
                // LoadData builds its sort from these two attributes.
                if (DGrid.Attributes["SortExpression"] == null)
                {
                    DGrid.Attributes["SortExpression"] = "RoomSign";
                    DGrid.Attributes["SortDirection"] = "asc";
                }

                LoadData();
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
            this.DGrid.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DGrid_ItemCommand);
            this.DGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.DGrid_SortCommand);
            this.ANPCut.Load += new System.EventHandler(this.ANPCut_Load);
            this.ANPCut.PageChanged += new PageChangedEventHandler(ANPCut_PageChanged);
            this.btnFilter.ServerClick += new System.EventHandler(this.btnFilter_ServerClick);
            this.BtnHis.ServerClick += new System.EventHandler(this.BtnHis_ServerClick);
            this.btnExcel.ServerClick += new System.EventHandler(this.btnExcel_ServerClick);
            this.btnSelComm.ServerClick += new System.EventHandler(this.btnSelComm_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        /// <summary>
        /// Prepares a value to sit inside a single-quoted SQL literal by doubling each quote, so
        /// O'Neil becomes O''Neil; null becomes an empty string.
        /// </summary>
        private static string ToSqlString(string value)
        {
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Produces a number for an unquoted SQL comparison. Parsing uses the invariant culture, so
        /// "12.5" stays 12.5, "1,200" becomes 1200, and text that does not parse, such as "abc",
        /// becomes 0.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            decimal number;
            if (decimal.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out number))
                return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return "0";
        }

        /// <summary>
        /// Builds the WHERE fragment for the room query. It starts with " and ", so it must follow
        /// an existing condition. Empty controls add nothing, so with every box blank only the
        /// delete, split and community conditions remain.
        /// </summary>
        private string GetSQL()
        {
            // Rooms that are deleted, or whose IsSplitUnite is 1 or 3, are never listed.
            string strSQL = " and Isdelete = 0  and IsSplitUnite <> 1 and IsSplitUnite <> 3";

            // Outside mode "1", a nonzero login community takes priority over the hidden CommID.
            // If the result is 0, mode "1" filters on CommID = 0, and any other mode adds no
            // community condition at all.
            int iCommID = AppGlobal.StrToInt(CommID.Value.ToString());
            if (SType.Value != "1" && AppGlobal.StrToInt(LoginCommID) != 0)
                iCommID = AppGlobal.StrToInt(LoginCommID);
            if (iCommID != 0)
                strSQL += " and CommID = " + iCommID.ToString() + " ";
            else
            {
                if (SType.Value == "1")
                {
                    strSQL += " and CommID = 0 ";// 说明是客服标准版
                }
            }

            if (BuildType.Value != "")
            {
                strSQL += " and BuildType = '" + ToSqlString(BuildType.Value) + "'";
            }
            if (RegionSNum.Value != "")
            {
                strSQL += " and RegionSNum = '" + ToSqlString(RegionSNum.Value) + "'";
            }
            // The property rights and property uses filters compare the selected option's text,
            // not its value.
            if (PropertyRights.Value != "")
            {
                strSQL += " and PropertyRights = '" + ToSqlString(PropertyRights.Items[PropertyRights.SelectedIndex].Text) + "'";
            }
            if (PropertyUses.Value != "")
            {
                strSQL += " and PropertyUses = '" + ToSqlString(PropertyUses.Items[PropertyUses.SelectedIndex].Text) + "'";
            }
            if (UsesState.Value != "")
            {
                strSQL += " and UsesState = '" + ToSqlString(UsesState.Value) + "'";
            }
            // For these two server dropdowns the emptiness test looks at the option text, but the
            // filter itself uses the selected value.
            if (RoomState.SelectedItem.Text != "")
            {
                strSQL += " and RoomState = '" + ToSqlString(RoomState.SelectedValue) + "'";
            }
            if (BuildSNum.SelectedItem.Text != "")
            {
                strSQL += " and BuildSNum = '" + ToSqlString(BuildSNum.SelectedValue) + "'";
            }
            if (RoomSign.Value != "")
            {
                // Room number is a substring match; the input passes through AppGlobal.ToWildcard
                // before it is placed in the LIKE pattern.
                strSQL += " and RoomSign like '%" + AppGlobal.ToWildcard(RoomSign.Value) + "%' ";
            }
            // Area bounds are inclusive and each end is optional, so entering only a start gives
            // an open upper range. Input that does not parse becomes 0 through ToSqlNumber.
            if (PropertyStartArea.Value != "")
            {
                strSQL += " and PropertyArea > = " + ToSqlNumber(PropertyStartArea.Value) + " ";
            }
            if (PropertyEndArea.Value != "")
            {
                strSQL += " and  PropertyArea < = " + ToSqlNumber(PropertyEndArea.Value) + " ";
            }
            if (BuildStartArea.Value != "")
            {
                strSQL += " and BuildArea >= " + ToSqlNumber(BuildStartArea.Value) + " ";
            }
            if (BuildEndArea.Value != "")
            {
                strSQL += " and BuildArea <= " + ToSqlNumber(BuildEndArea.Value) + " ";
            }
            if (InteriorStartArea.Value != "")
            {
                strSQL += " and InteriorArea >= " + ToSqlNumber(InteriorStartArea.Value) + " ";
            }
            if (InteriorEndArea.Value != "")
            {
                strSQL += " and InteriorArea <= " + ToSqlNumber(InteriorEndArea.Value) + " ";
            }
            if (PayState.Value != "")
            {
                strSQL += " and PayState = '" + ToSqlString(PayState.Value) + "'";
            }
            if (RoomType.Value != "")
            {
                strSQL += " and RoomType = '" + ToSqlString(RoomType.Value) + "'";
            }
            // Date bounds go through AppGlobal.StrDateToDate and are quoted. Each bound is
            // inclusive and applied independently of the other.
            if (ContSubStartDate.Value != "")
            {
                strSQL += " and ContSubDate >= '" + AppGlobal.StrDateToDate(ContSubStartDate.Value) + "' ";
            }
            if (ContSubEndDate.Value != "")
            {
                strSQL += " and ContSubDate <= '" + AppGlobal.StrDateToDate(ContSubEndDate.Value) + "' ";
            }
            if (TakeOverStartDate.Value != "")
            {
                strSQL += " and TakeOverDate >= '" + AppGlobal.StrDateToDate(TakeOverStartDate.Value) + "' ";
            }
            if (TakeOverEndDate.Value != "")
            {
                strSQL += " and TakeOverDate <= '" + AppGlobal.StrDateToDate(TakeOverEndDate.Value) + "' ";
            }
            // A room matches the handover bound when either its start date or its end date meets
            // it. For example, a room whose window starts before the lower bound but ends after it
            // still passes.
            if (GetHouseStartDate.Value != "")
            {
                strSQL += " and (getHouseStartDate >= '" + AppGlobal.StrDateToDate(GetHouseStartDate.Value) + "' or getHouseEndDate >= '" + AppGlobal.StrDateToDate(GetHouseStartDate.Value) + "') ";
            }
            if (GetHouseEndDate.Value != "")
            {
                strSQL += " and (getHouseStartDate <= '" + AppGlobal.StrDateToDate(GetHouseEndDate.Value) + "' or getHouseEndDate <= '" + AppGlobal.StrDateToDate(GetHouseEndDate.Value) + "') ";
            }
            if (ActualSubStartDate.Value != "")
            {
                strSQL += " and ActualSubDate >= '" + AppGlobal.StrDateToDate(ActualSubStartDate.Value) + "' ";
            }
            if (ActualSubEndDate.Value != "")
            {
                strSQL += " and ActualSubDate <= '" + AppGlobal.StrDateToDate(ActualSubEndDate.Value) + "' ";
            }
            if (FittingStartTime.Value != "")
            {
                strSQL += " and FittingTime >= '" + AppGlobal.StrDateToDate(FittingStartTime.Value) + "' ";
            }
            if (FittingEndTime.Value != "")
            {
                strSQL += " and FittingTime <= '" + AppGlobal.StrDateToDate(FittingEndTime.Value) + "' ";
            }
            if (StayStartTime.Value != "")
            {
                strSQL += " and StayTime >= '" + AppGlobal.StrDateToDate(StayStartTime.Value) + "' ";
            }
            if (StayEndTime.Value != "")
            {
                strSQL += " and StayTime <= '" + AppGlobal.StrDateToDate(StayEndTime.Value) + "' ";
            }

            return strSQL;
        }

        /// <summary>
        /// Runs the paged query for the current filter and sort, and refreshes the grid and pager.
        /// </summary>
        private void LoadData()
        {
            string strWhere = GetSQL();

            int iPageCount; int iCountRow;
            // Paging happens in the data layer: only the rows for ANPCut.CurrentPageIndex at
            // ANPCut.PageSize come back, together with the total page count and row count.
            DataTable dataDetail = new VelneRo(LoginSQLConnStr).HSPR_Room_CutPage(out iPageCount, out iCountRow,
                strWhere, ANPCut.CurrentPageIndex, ANPCut.PageSize);
            DataView dataView = dataDetail.DefaultView;
            string strSortExpression = DGrid.Attributes["SortExpression"];
            string strSortDirection = DGrid.Attributes["SortDirection"];
            // The stored sort, such as "RoomSign asc", is applied to the DataView of the returned
            // page, so it only reorders the rows of this page.
            dataView.Sort = strSortExpression + " " + strSortDirection;
            DGrid.DataSource = dataView;
            DGrid.DataBind();

            // RecordCount drives the pager's page links. The info text shows the total row count
            // and the current page out of iPageCount.
            ANPCut.RecordCount = iCountRow;
            ANPCut.CustomInfoText = "共查询到 <font color=red>" + ANPCut.RecordCount.ToString() + "</font> 条记录, 当前第 <font color=red>" + ANPCut.CurrentPageIndex.ToString()
                + " / " + iPageCount.ToString() + "</font> 页";
        }

        /// <summary>
        /// Moves to the page the pager asks for, copies it into the hidden PageIndex field, and
        /// reloads.
        /// </summary>
        private void ANPCut_PageChanged(object src, PageChangedEventArgs e)
        {
            ANPCut.CurrentPageIndex = e.NewPageIndex;
            PageIndex.Value = e.NewPageIndex.ToString();

            LoadData();
        }

        /// <summary>
        /// Takes the page index from the request when it is present and parses as an integer.
        /// Anything else, such as "abc", is ignored and the pager keeps its current index.
        /// </summary>
        private void ANPCut_Load(object sender, System.EventArgs e)
        {
            if (Request["PageIndex"] != null)
            {
                try
                {
                    ANPCut.CurrentPageIndex = int.Parse(Request["PageIndex"].ToString());
                }
                catch { }
            }
        }

        private void btnFilter_ServerClick(object sender, System.EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Clicking the sorted column again flips its direction; clicking a different column starts
        /// ascending. For example, clicking RoomSign while it is asc gives DESC, and then clicking
        /// BuildArea gives ASC.
        /// </summary>
        private void DGrid_SortCommand(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
        {
            string strSortExpression = e.SortExpression.ToString();
            string strSortDirection = "ASC";
            if (strSortExpression == DGrid.Attributes["SortExpression"])
            {
                // Compared in upper case because Page_Load stores lower-case "asc" while this
                // handler stores "ASC" or "DESC".
                strSortDirection = (DGrid.Attributes["SortDirection"].ToString().ToUpper() == strSortDirection) ? "DESC" : "ASC";
            }
            DGrid.Attributes["SortExpression"] = strSortExpression;
            DGrid.Attributes["SortDirection"] = strSortDirection;
            LoadData();
        }

        /// <summary>
        /// Handles row commands, matched case-insensitively through ToLower; any other command name
        /// does nothing.
        /// </summary>
        private void DGrid_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            // The room ID is read from the text of the row's first cell, so that column must keep
            // holding it.
            string sRoomId = e.Item.Cells[0].Text.ToString();

            switch (e.CommandName.ToLower())
            {
                case "edit":
                    {
                        // Opens the room for editing, passing back=4 and the current SType to
                        // RoomManage.aspx.
                        Response.Redirect("RoomManage.aspx?back=4&OPType=Edit&RoomID=" + sRoomId + "&SType=" + SType.Value);
                    }
                    break;

                // The four area columns all lead to the same area-history page for the room.
                case "buildarea":
                    {
                        Response.Redirect("RoomAreaHisBrowse.aspx?RoomID=" + sRoomId + "&SType=" + SType.Value);
                    }
                    break;

                case "interiorarea":
                    {
                        Response.Redirect("RoomAreaHisBrowse.aspx?RoomID=" + sRoomId + "&SType=" + SType.Value);
                    }
                    break;

                case "commonarea":
                    {
                        Response.Redirect("RoomAreaHisBrowse.aspx?RoomID=" + sRoomId + "&SType=" + SType.Value);
                    }
                    break;

                case "gardenarea":
                    {
                        Response.Redirect("RoomAreaHisBrowse.aspx?RoomID=" + sRoomId + "&SType=" + SType.Value);
                    }
                    break;
            }

        }

        /// <summary>
        /// Passes the current filter to RoomSeachCreExcel.aspx through LoginExcelSQL rather than
        /// the URL, so the value must be stored before the redirect.
        /// </summary>
        private void btnExcel_ServerClick(object sender, EventArgs e)
        {
            string strWhere = GetSQL();

            this.LoginExcelSQL = strWhere;
            Response.Redirect("RoomSeachCreExcel.aspx");
        }

        /// <summary>
        /// Goes to RoomDelSeach.aspx, keeping the current mode.
        /// </summary>
        private void BtnHis_ServerClick(object sender, System.EventArgs e)
        {
            Response.Redirect("RoomDelSeach.aspx?SType=" + SType.Value);
        }

        /// <summary>
        /// Runs after a community is picked. It refills the lists scoped to CommID, puts the name
        /// kept in hiCommName into the CommName box, and reruns the search.
        /// </summary>
        private void btnSelComm_ServerClick(object sender, EventArgs e)
        {
            string strWhere = "  and IsDelete = 0 and CommID = " + AppGlobal.StrToInt(CommID.Value).ToString() + " ";
            AppGlobal.FillBuilding(ref BuildSNum, true, false, strWhere, LoginSQLConnStr);
            AppGlobal.FillRoomState(ref RoomState, true, AppGlobal.StrToInt(CommID.Value), LoginSQLConnStr);

            string strCondition = " and CommID = " + AppGlobal.StrToInt(CommID.Value).ToString() + " ";
            AppGlobal.FillRegionSNum(ref RegionSNum, true, strCondition, LoginSQLConnStr);

            CommName.Value = hiCommName.Value;

            LoadData();
        }
    }
}
