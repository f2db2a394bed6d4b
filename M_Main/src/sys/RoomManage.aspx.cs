/*
 * Edits one room record. On first load it copies query-string options into hidden fields and fills
 * the dropdowns for the login community. It then either proposes numbering and a room sign for a
 * new room or loads an existing room into the form. Attachments live in a DataTable kept in
 * ViewState under "TbHSPRRoomAdjunct": uploads and grid deletes change only that table, and Save
 * writes the room and then inserts every row of it against the room ID. On edit, a changed room
 * state is recorded and the room's customers refreshed; hiback, HidChange and hiIsTree pick where
 * Return and Save go.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BusinessRule;
using DBComTables.House;

namespace M_Main.sys
{
    /// <summary>
    /// 房屋管理类
    /// </summary>
    public class RoomManage : Libraries.BasePage
    {
        /// <summary>
        /// Operation mode, compared case-insensitively as "insert" or "edit"; it survives postbacks
        /// so Save knows whether to insert or update. Any other value makes InitData load only
        /// attachments and makes Save skip both database branches.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiOPType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden GroupSort;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnSave;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnReturn;
        protected System.Web.UI.HtmlControls.HtmlInputText RoomSign;
        protected System.Web.UI.HtmlControls.HtmlInputText RoomName;
        protected System.Web.UI.HtmlControls.HtmlInputText UnitSNum;
        protected System.Web.UI.HtmlControls.HtmlInputText FloorSNum;
        /// <summary>
        /// Holds "0" when no RoomID is passed. After an insert, Save writes the new ID here so the
        /// attachment rows and later requests use it.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden RoomID;
        /// <summary>
        /// These hold the unit and floor numbers as loaded by InitRecord, kept beside the editable
        /// UnitSNum and FloorSNum fields.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiUnitSNum;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiFloorSNum;
        protected System.Web.UI.WebControls.DropDownList BuildSNum;
        protected System.Web.UI.HtmlControls.HtmlInputText CommonArea;
        protected System.Web.UI.HtmlControls.HtmlInputText InteriorArea;
        protected System.Web.UI.HtmlControls.HtmlInputText BuildArea;
        protected System.Web.UI.HtmlControls.HtmlSelect RegionSNum;
        protected System.Web.UI.HtmlControls.HtmlSelect PropertyRights;
        protected System.Web.UI.HtmlControls.HtmlSelect PropertyUses;
        protected System.Web.UI.HtmlControls.HtmlSelect UsesState;
        protected System.Web.UI.HtmlControls.HtmlSelect RoomModel;
        /// <summary>
        /// Twelve checkboxes. Save finds them by ID in a 1 to 12 loop and joins the Text of each
        /// checked one with "|". InitRecord ticks them by matching each "|"-separated part against
        /// fixed captions, so the IDs, the count and each box's Text must stay in step with those
        /// captions.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox Configuration1;
        protected System.Web.UI.WebControls.CheckBox Configuration2;
        protected System.Web.UI.WebControls.CheckBox Configuration3;
        protected System.Web.UI.WebControls.CheckBox Configuration4;
        protected System.Web.UI.WebControls.CheckBox Configuration5;
        protected System.Web.UI.WebControls.CheckBox Configuration6;
        protected System.Web.UI.WebControls.CheckBox Configuration7;
        protected System.Web.UI.WebControls.CheckBox Configuration8;
        protected System.Web.UI.WebControls.CheckBox Configuration9;
        protected System.Web.UI.WebControls.CheckBox Configuration10;
        protected System.Web.UI.WebControls.CheckBox Configuration11;
        protected System.Web.UI.WebControls.CheckBox Configuration12;
        protected System.Web.UI.HtmlControls.HtmlInputText RoomSNum;
        protected System.Web.UI.WebControls.DataGrid DGrid;
        protected System.Web.UI.HtmlControls.HtmlInputText AdjunctName;
        protected System.Web.UI.HtmlControls.HtmlInputFile btnFile;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnFileUp;
        protected System.Web.UI.HtmlControls.HtmlInputText FloorHeight;
        protected System.Web.UI.HtmlControls.HtmlInputText BuildStructure;
        protected System.Web.UI.HtmlControls.HtmlInputText BearParameters;
        protected System.Web.UI.HtmlControls.HtmlInputText PoolRatio;
        protected System.Web.UI.HtmlControls.HtmlInputText Renovation;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Advertising;
        /// <summary>
        /// The room state as loaded, or "0" for a new room. Save compares the selected RoomState
        /// with it to decide whether a state change must be recorded.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden HidRoomState;
        protected System.Web.UI.WebControls.DropDownList RoomState;
        /// <summary>
        /// Comes from the Change parameter: "1" sends Return and Save to RoomSplitBrowse.aspx and
        /// "2" to RoomMergerBrowse.aspx, ahead of every other target.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden HidChange;
        protected System.Web.UI.HtmlControls.HtmlInputText GardenArea;
        /// <summary>
        /// Comes from the back parameter. When non-empty, InitRecord locks most fields, and the
        /// value ("3", "4" or other) chooses the Return target; empty means ordinary browse-page
        /// use.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiback;
        protected System.Web.UI.WebControls.DropDownList AreaType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HiAreaType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiBuildArea;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiCommonArea;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiInteriorArea;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiGardenArea;
        protected System.Web.UI.HtmlControls.HtmlInputText ChageMemo;
        protected System.Web.UI.WebControls.Panel changepal;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiYardArea;
        protected System.Web.UI.HtmlControls.HtmlInputText YardArea;
        /// <summary>
        /// When non-empty, Return and Save go to RoomNewBrowse.aspx instead of RoomBrowse.aspx.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiIsTree;
        protected System.Web.UI.HtmlControls.HtmlInputText getHouseStartDate;
        protected System.Web.UI.HtmlControls.HtmlInputText getHouseEndDate;
        protected System.Web.UI.HtmlControls.HtmlInputText SaleState;
        protected System.Web.UI.HtmlControls.HtmlSelect PayState;
        protected System.Web.UI.HtmlControls.HtmlInputText ContSubDate;
        protected System.Web.UI.HtmlControls.HtmlInputText TakeOverDate;
        protected System.Web.UI.HtmlControls.HtmlInputText ActualSubDate;
        protected System.Web.UI.HtmlControls.HtmlSelect RoomType;
        protected System.Web.UI.HtmlControls.HtmlInputText FittingTime;
        protected System.Web.UI.HtmlControls.HtmlInputText StayTime;
        protected System.Web.UI.HtmlControls.HtmlInputText ContractSign;
        protected System.Web.UI.HtmlControls.HtmlInputText RightsSign;
        /// <summary>
        /// Passed back unchanged to RoomSeach.aspx or RoomSeach2.aspx when Return is used with
        /// hiback "3" or "4".
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden SType;
        protected System.Web.UI.HtmlControls.HtmlInputText PayBeginDate;
        protected System.Web.UI.HtmlControls.HtmlInputText ChangeDate;
        protected M_Main.UserControl.OperatTitle mOperatTitle;

        /// <summary>
        /// Runs its setup only on the first request; postbacks rely on control state and ViewState.
        /// The dropdowns must be filled before InitData, because InitDataInsert reads the selected
        /// building and InitRecord selects items that must already be in the lists.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // The default comes before OPType is read, so a request without OPType opens in
                // insert mode.
                hiOPType.Value="Insert";
                mOperatTitle.FunType= 4;		
                mOperatTitle.FunName="房产管理";
                //判断添加类型
                if(Request["SType"] != null){
                    SType.Value=Request["SType"].ToString();
                }
                else {
                    SType.Value="";
                }
                if(Request["OPType"] != null){
                    hiOPType.Value=Request["OPType"].ToString();
                }
                if(Request["RoomID"] != null){
                    RoomID.Value=Request["RoomID"].ToString();
                }
                else
                {
                    // "0" makes LoadAdjunctData filter on RoomID = 0 for a new room.
                    RoomID.Value="0";
                }
                if(Request["Change"] != null){
                    HidChange.Value=Request["Change"].ToString();
                }
                if(Request["back"] != null){
                    hiback.Value=Request["back"].ToString();
                }
                else {
                    hiback.Value="";
                }
                //树型栏目
                if (Request["IsTree"]!=null)
                {
                    hiIsTree.Value = Request["IsTree"].ToString();
                }
                else { hiIsTree.Value=""; }
                //栏目信息
                string strFilter = "  and IsDelete = 0 and CommID = " + this.LoginCommID + " ";
                // The filter is extra SQL text starting with " and"; it limits the list to
                // non-deleted buildings of the login community.
                AppGlobal.FillBuilding(ref this.BuildSNum, false, false, strFilter, LoginSQLConnStr);
                if (Request["BuildSNum"] != null)
                {
                    // The AppGlobal.KeyAll value leaves the selection the fill produced; any other
                    // value preselects that building.
                    if (Request["BuildSNum"].ToString() != AppGlobal.KeyAll)
                    {
                        this.BuildSNum.SelectedValue = Request["BuildSNum"].ToString();
                    }
                }
                AppGlobal.FillDictionary(ref this.PropertyRights, true, "PropertyRights", LoginSQLConnStr);
                AppGlobal.FillDictionary(ref this.PropertyUses, true, "PropertyUses", LoginSQLConnStr);
                AppGlobal.FillDictionary(ref this.RoomModel, true, "RoomModel", LoginSQLConnStr);
                AppGlobal.FillUsesState(ref this.UsesState, false);
                //加载房屋状态
                AppGlobal.FillRoomState(ref this.RoomState, true, AppGlobal.StrToInt(LoginCommID),LoginSQLConnStr);
                string strTempFilter = " and CommID = " + this.LoginCommID + " ";
                AppGlobal.FillRegionSNum(ref this.RegionSNum, true, strTempFilter, LoginSQLConnStr);
                // Default date for a state change; Save parses it with StrToDate when it records a
                // new RoomState.
                ChangeDate.Value = DateTime.Now.ToString();
                AppGlobal.FillPayState(ref this.PayState, false);
                AppGlobal.FillRoomType(ref this.RoomType, true);//属性
                // Must run after all the Fill calls above, since it reads and sets selections in
                // those lists.
                this.InitData(this.RoomID.Value, this.hiOPType.Value.ToString());					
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
			this.btnFileUp.ServerClick += new System.EventHandler(this.btnFileUp_ServerClick);
			this.btnSave.ServerClick += new System.EventHandler(this.btnSave_ServerClick);
			this.btnReturn.ServerClick += new System.EventHandler(this.btnReturn_ServerClick);
			this.DGrid.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.DGrid_ItemCommand);
			this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        //初始化信息
        private void InitData(string strRoomID,string strOPType)
        {
            // Lower-casing lets "Insert" and "insert" both match; other values fall through to the
            // attachment load only.
            switch (strOPType.ToLower())
            {
                case "insert":
                    //新增 
                    InitDataInsert();
                    mOperatTitle.OperName = "新增房屋";
                    break;
                case "edit":
                    //修改
                    InitRecord(strRoomID);
                    mOperatTitle.OperName = "修改房屋";
                    // A room whose RoomType is "1" keeps its sign and every area field read-only
                    // when edited.
                    if(this.RoomType.Value=="1") { 
                        this.RoomSign.Disabled = true;
                        this.BuildArea.Disabled = true;
                        this.InteriorArea.Disabled = true;
                        this.CommonArea.Disabled = true;
                        this.GardenArea.Disabled = true;
                        this.YardArea.Disabled = true;
                    }
                    break;
            }
            // Runs in both modes; for a new room the ID is "0".
            this.LoadAdjunctData(strRoomID);
        }
        //加载附件
        private void LoadAdjunctData(string strRoomID)
        {
            TbHSPRRoomAdjunct tbHSPRRoomAdjunct = new TbHSPRRoomAdjunct();
            // StrToLong turns the ID into a number before it is put into the filter text.
            tbHSPRRoomAdjunct.SQLEx = " and RoomID = " + AppGlobal.StrToLong(strRoomID).ToString() + " ";
            DataTable dtValue = new VelneRo(this.LoginSQLConnStr).HSPR_RoomAdjunct_Base_Filter(ref tbHSPRRoomAdjunct);
            this.DGrid.DataSource = dtValue;
            this.DGrid.DataBind();
            // This table is the working copy of the attachments. Upload and delete change it and
            // write it back, and Save turns its rows into attachment records.
            this.ViewState["TbHSPRRoomAdjunct"] = dtValue;
        }
        //新增
        private void InitDataInsert()
        {
            // Proposes numbering for a new room in the selected building with the unit fixed at 1.
            // The floor number comes first, then the room number on that floor (starting from 0),
            // then the room sign from the building's pattern and those three numbers. It also
            // copies region, uses and rights from the building.
            int iBuildSNum = AppGlobal.StrToInt(this.BuildSNum.SelectedValue.ToString());
            int iUnitSNum = 1;
            int iFloorSNum = 0;
            int iRoomSNum = 0;
            //获取房屋楼层编号
            iFloorSNum = AppGlobal.StrToInt(new VelneRo(this.LoginSQLConnStr).HSPR_Room_GetFloorSNum(AppGlobal.StrToInt(this.LoginCommID), iBuildSNum , iUnitSNum.ToString()));
            //获取房屋编号
            iRoomSNum = AppGlobal.StrToInt(new VelneRo(this.LoginSQLConnStr).HSPR_Room_GetSNum(AppGlobal.StrToInt(this.LoginCommID), iBuildSNum , iUnitSNum.ToString() , iFloorSNum.ToString() , iRoomSNum));
            // The sign depends on the three numbers above, so it must be fetched after them.
            string strRoomSign = new VelneRo(this.LoginSQLConnStr).HSPR_Building_GetPattern(AppGlobal.StrToInt(this.LoginCommID), iBuildSNum, iUnitSNum.ToString() , iFloorSNum.ToString() , iRoomSNum.ToString());
            this.UnitSNum.Value = iUnitSNum.ToString();
            this.FloorSNum.Value = iFloorSNum.ToString();
            this.RoomSNum.Value = iRoomSNum.ToString();
            this.RoomSign.Value = strRoomSign;
            // Baseline state for a new room; Save never runs its state-change branch in insert
            // mode.
            this.HidRoomState.Value = "0";
            // With no building selected, the building defaults are skipped and the region, uses
            // and rights lists keep their first-fill selection.
            if(this.BuildSNum.SelectedValue.ToString() != "") { 
                string strSQLEx=" and IsDelete = 0 and CommID = " + this.LoginCommID + " and BuildSNum = " + this.BuildSNum.SelectedValue.ToString() + " ";
                TbHSPRBuilding tbHSPRBuilding=new TbHSPRBuilding();
                tbHSPRBuilding.SQLEx=strSQLEx;
                DataTable dtValue=new VelneRo(this.LoginSQLConnStr).HSPR_Building_Base_Filter(ref tbHSPRBuilding);
                if (dtValue.Rows.Count > 0)
                {
                    DataRow dr = dtValue.Rows[0];
                    // The building's columns are assigned to Value directly. The room record
                    // instead stores the item text for uses and rights, which is why InitRecord
                    // matches those by text.
                    this.RegionSNum.Value = dr["RegionSNum"].ToString();
                    this.PropertyUses.Value = dr["PropertyUses"].ToString();
                    this.PropertyRights.Value = dr["PropertyRights"].ToString();
                }
                dtValue.Dispose();
            }
            // A new room cannot change state here, and the change panel stays hidden.
            this.RoomState.Enabled = false;
            this.changepal.Visible = false;
        }
        //修改信息
        private void InitRecord(string strRoomID)
        {
            // Loads one room by ID into the form. Each list selection goes through FindByValue or
            // FindByText, so a stored value missing from a list leaves the default selection in
            // place. If no row is found, the form keeps its filled defaults. Then, when hiback is
            // set, most fields are locked.
            TbHSPRRoom tbHSPRRoom=new TbHSPRRoom();
            tbHSPRRoom.RoomID=AppGlobal.StrToLong(strRoomID);
            DataTable dtValue=new VelneRo(this.LoginSQLConnStr).HSPR_Room_Base_Filter(ref tbHSPRRoom);
            if (dtValue.Rows.Count > 0)
            {
                DataRow dr = dtValue.Rows[0];
                this.RoomSign.Value = dr["RoomSign"].ToString();
                this.RoomName.Value = dr["RoomName"].ToString();
                int iBuildSNum = AppGlobal.StrToInt(dr["BuildSNum"].ToString());
                if (this.BuildSNum.Items.FindByValue(iBuildSNum.ToString()) != null)
                {
                    this.BuildSNum.SelectedValue = iBuildSNum.ToString();
                }
                this.UnitSNum.Value = dr["UnitSNum"].ToString();
                this.FloorSNum.Value = dr["FloorSNum"].ToString();
                this.RoomSNum.Value = dr["RoomSNum"].ToString();
                this.RegionSNum.Value = dr["RegionSNum"].ToString();
                this.BuildArea.Value = dr["BuildArea"].ToString();
                this.InteriorArea.Value = dr["InteriorArea"].ToString();
                this.GardenArea.Value = dr["GardenArea"].ToString();
                this.CommonArea.Value = dr["CommonArea"].ToString();
                this.UsesState.Value = dr["UsesState"].ToString();
                this.YardArea.Value = dr["YardArea"].ToString();
                // The hidden copies keep the areas as loaded, next to the editable area fields.
                this.hiBuildArea.Value = dr["BuildArea"].ToString();
                this.hiInteriorArea.Value = dr["InteriorArea"].ToString();
                this.hiGardenArea.Value = dr["GardenArea"].ToString();
                this.hiCommonArea.Value = dr["CommonArea"].ToString();
                this.getHouseStartDate.Value= dr["getHouseStartDate"].ToString();
                this.getHouseEndDate.Value= dr["getHouseEndDate"].ToString();
                string strRoomState = dr["RoomState"].ToString();
                if (RoomState.Items.FindByValue(strRoomState) != null)
                {
                    this.RoomState.SelectedValue = strRoomState;
                }
                string strAreaType = dr["AreaType"].ToString();
                if (this.AreaType.Items.FindByValue(strAreaType) != null)
                {
                    this.AreaType.SelectedValue = strAreaType;
                }                
                // Keeps the raw stored AreaType even when the dropdown has no matching item.
                this.HiAreaType.Value = dr["AreaType"].ToString();
                this.HidRoomState.Value = dr["RoomState"].ToString();
                this.hiUnitSNum.Value = dr["UnitSNum"].ToString();
                this.hiFloorSNum.Value = dr["FloorSNum"].ToString();
                // RoomModel, PropertyRights and PropertyUses are stored as display text, because
                // Save writes Items[SelectedIndex].Text. So they are found by text and then
                // selected through the matching item's value.
                if(this.RoomModel.Items.FindByText(dr["RoomModel"].ToString()) !=null ){
                    this.RoomModel.Value = this.RoomModel.Items.FindByText(dr["RoomModel"].ToString()).Value;
                }
                if (this.PropertyRights.Items.FindByText(dr["PropertyRights"].ToString()) != null)
                {
                    this.PropertyRights.Value = this.PropertyRights.Items.FindByText(dr["PropertyRights"].ToString()).Value;
                }
                if (this.PropertyUses.Items.FindByText(dr["PropertyUses"].ToString()) != null)
                {
                    this.PropertyUses.Value = this.PropertyUses.Items.FindByText(dr["PropertyUses"].ToString()).Value;
                }
                this.FloorHeight.Value = dr["FloorHeight"].ToString();
                this.BuildStructure.Value = dr["BuildStructure"].ToString();
                this.PoolRatio.Value = dr["PoolRatio"].ToString();
                this.BearParameters.Value = dr["BearParameters"].ToString();
                this.Renovation.Value = dr["Renovation"].ToString();
                this.Advertising.Value = dr["Advertising"].ToString();


                this.SaleState.Value= dr["SaleState"].ToString();
                string strPayState = dr["PayState"].ToString();
                if (this.PayState.Items.FindByValue(strPayState) != null)
                {
                    this.PayState.Value = strPayState;
                }
                // The date columns go through StrDateToDate before they are shown.
                this.ContSubDate.Value = AppGlobal.StrDateToDate(dr["ContSubDate"].ToString());
                this.TakeOverDate.Value = AppGlobal.StrDateToDate(dr["TakeOverDate"].ToString());
                this.ActualSubDate.Value = AppGlobal.StrDateToDate(dr["ActualSubDate"].ToString());
                string strRoomType = dr["RoomType"].ToString();
                if (this.RoomType.Items.FindByValue(strRoomType) != null)
                {
                    this.RoomType.Value = strRoomType;
                }
                this.FittingTime.Value = AppGlobal.StrDateToDate(dr["FittingTime"].ToString());
                this.StayTime.Value = AppGlobal.StrDateToDate(dr["StayTime"].ToString());
                this.PayBeginDate.Value = AppGlobal.StrDateToDate(dr["PayBeginDate"].ToString());
                this.ContractSign.Value= dr["ContractSign"].ToString();
                this.RightsSign.Value= dr["RightsSign"].ToString();
                //配套设施
                string strConfiguration = dr["Configuration"].ToString();
                // For example, "空调系统|网络系统|" splits into three parts, the last one empty; it ticks
                // Configuration1 and Configuration3. Empty or unknown parts match no caption and
                // are ignored.
                string[] strTemp = strConfiguration.Split('|');
                for (int i = 0; i < strTemp.Length; i++)
                {
                    if (strTemp[i].ToString() == "空调系统")
                    {
                        this.Configuration1.Checked = true;
                    }
                    else if (strTemp[i].ToString() == "通讯系统")
                    {
                        this.Configuration2.Checked = true;
                    }
                    else if (strTemp[i].ToString() == "网络系统")
                    {
                        this.Configuration3.Checked = true;
                    }
                    else if (strTemp[i].ToString() == "电视系统")
                    {
                        this.Configuration4.Checked = true;
                    }
                    else if (strTemp[i].ToString() == "消防系统")
                    {
                        this.Configuration5.Checked = true;
                    }
                    else if (strTemp[i].ToString() == "供水系统")
                    {
                        this.Configuration6.Checked = true;
                    }
                    else if (strTemp[i].ToString() == "供电系统")
                    {
                        this.Configuration7.Checked = true;
                    }
                    else if (strTemp[i].ToString() == "供气系统")
                    {
                        this.Configuration8.Checked = true;
                    }
                    else if (strTemp[i].ToString() == "排烟系统")
                    {
                        this.Configuration9.Checked = true;
                    }
                    else if (strTemp[i].ToString() == "隔油系统")
                    {
                        this.Configuration10.Checked = true;
                    }
                    else if (strTemp[i].ToString() == "应急电源")
                    {
                        this.Configuration11.Checked = true;
                    }
                    else if (strTemp[i].ToString() == "其它配置")
                    {
                        this.Configuration12.Checked = true;
                    }
                }
            }
            // Disposed whether or not a row was found.
            dtValue.Dispose();
            //判断是否只可查看
            if (this.hiback.Value != "")
            {
                // Reached when the page was opened from a status or search page. Numbering, area,
                // physical and configuration fields and the attachment controls are locked. Sale,
                // payment, contract and date fields stay enabled and Save stays visible, so only
                // those can be changed. Later assignments win: Advertising ends disabled and
                // Renovation enabled.
                this.RoomSign.Disabled = true;
                this.RoomName.Disabled = true;
                this.BuildSNum.Enabled = false;
                this.UnitSNum.Disabled = true;
                this.FloorSNum.Disabled = true;
                this.FloorHeight.Disabled = true;//楼层高度
                this.RoomSNum.Disabled = true;
                this.RoomModel.Disabled = true;
                this.BuildStructure.Disabled = true;//房屋结构
                this.BuildArea.Disabled = true;
                this.InteriorArea.Disabled = true;
                this.CommonArea.Disabled = true;
                this.GardenArea.Disabled = true;
                this.PoolRatio.Disabled = true;
                this.BearParameters.Disabled = true;
                this.RegionSNum.Disabled = true;
                this.PropertyRights.Disabled = true;
                this.PropertyUses.Disabled = true;
                this.UsesState.Disabled = true;
                this.YardArea.Disabled = true;
                this.AreaType.Enabled = true;
                this.SaleState.Disabled = false;
                this.PayState.Disabled = false;
                this.ContSubDate.Disabled=false;
                this.TakeOverDate.Disabled=false;
                this.ActualSubDate.Disabled=false;
                this.RoomType.Disabled=false;
                this.FittingTime.Disabled=false;
                this.StayTime.Disabled=false;
                this.PayBeginDate.Disabled=false;
                this.ContractSign.Disabled=false;
                this.RightsSign.Disabled = false;
                this.Configuration1.Enabled = false;
                this.Configuration2.Enabled = false;
                this.Configuration3.Enabled = false;
                this.Configuration4.Enabled = false;
                this.Configuration5.Enabled = false;
                this.Configuration6.Enabled = false;
                this.Configuration7.Enabled = false;
                this.Configuration8.Enabled = false;
                this.Configuration9.Enabled = false;
                this.Configuration10.Enabled = false;
                this.Configuration11.Enabled = false;
                this.Configuration12.Enabled = false;
                this.Renovation.Disabled=false;
                this.Advertising.Disabled=false;
                this.AdjunctName.Disabled = true;
                this.btnFileUp.Disabled = true;
                this.DGrid.Enabled = false;
                this.btnFile.Disabled = true;
                this.Renovation.Disabled = false;
                this.Advertising.Disabled = true;
                // When hiback is "3" the state cannot be changed. Any other non-empty hiback
                // leaves RoomState enabled and the change panel visible, the only path on which a
                // state change can be made here.
                if (this.hiback.Value == "3")
                {
                    this.RoomState.Enabled = false;
                    this.changepal.Visible = false;
                }
                this.btnSave.Visible = true;
            }
            else
            {
                //判断房屋是否可更改
                this.RoomState.Enabled = false;
                // Ordinary editing keeps the state fixed, so Save records a state change only when
                // hiback allowed RoomState to be edited.
                this.changepal.Visible = false;
            }
        }

        //返回
        private void btnReturn_ServerClick(object sender, System.EventArgs e)
        {
            // Order of precedence: the split or merge origin in HidChange first, then hiback, then
            // hiIsTree, and otherwise the room list filtered by the selected building.
            if (this.HidChange.Value == "1")
            {
                Response.Redirect("RoomSplitBrowse.aspx");
            }
            else if (this.HidChange.Value == "2")
            {
                Response.Redirect("RoomMergerBrowse.aspx");
            }
            else
            {
                if (this.hiback.Value != "")
                {
                    if (this.hiback.Value == "3")
                    {
                        // SType is carried back so the search page reopens in the same mode.
                        Response.Redirect("RoomSeach.aspx?SType=" + this.SType.Value);
                    }
                    else if (this.hiback.Value == "4") {
                        Response.Redirect("RoomSeach2.aspx?SType=" + this.SType.Value);
                    }
                    else
                    {
                        // Any other non-empty hiback returns to the housing status page for the
                        // selected building.
                        Response.Redirect("HousingStatusBrowse.aspx?BuildSNum=" + this.BuildSNum.SelectedValue.ToString());
                    }

                }
                else
                {
                    if (hiIsTree.Value != "")
                    {
                        Response.Redirect("RoomNewBrowse.aspx");
                        return;
                    }
                    Response.Redirect("RoomBrowse.aspx?BuildSNum=" + this.BuildSNum.SelectedValue.ToString());
                }
            }     
        }

        //保存
        private void btnSave_ServerClick(object sender, System.EventArgs e)
        {
            //整理保存的对象
            TbHSPRRoom tbHSPRRoom=new TbHSPRRoom();
            // "0" in insert mode; the insert branch below replaces it with the new ID.
            tbHSPRRoom.RoomID=AppGlobal.StrToLong(this.RoomID.Value.ToString());
            tbHSPRRoom.CommID=AppGlobal.StrToInt(this.LoginCommID);
            tbHSPRRoom.RoomSign=this.RoomSign.Value.ToString();
            tbHSPRRoom.RoomName=this.RoomName.Value.ToString();
            tbHSPRRoom.BuildSNum=AppGlobal.StrToInt(this.BuildSNum.SelectedValue.ToString());
            // Unit, floor and room numbers are stored as strings but pass through StrToInt first,
            // so they hold integer text.
            tbHSPRRoom.UnitSNum=AppGlobal.StrToInt(this.UnitSNum.Value.ToString()).ToString();
            tbHSPRRoom.FloorSNum=AppGlobal.StrToInt(this.FloorSNum.Value.ToString()).ToString();
            tbHSPRRoom.RoomSNum=AppGlobal.StrToInt(this.RoomSNum.Value.ToString()).ToString();
            tbHSPRRoom.RegionSNum=AppGlobal.StrToInt(this.RegionSNum.Value.ToString());
            tbHSPRRoom.BuildArea=AppGlobal.StrToDec(this.BuildArea.Value.ToString());
            tbHSPRRoom.InteriorArea=AppGlobal.StrToDec(this.InteriorArea.Value.ToString());
            tbHSPRRoom.CommonArea=AppGlobal.StrToDec(this.CommonArea.Value.ToString());
            tbHSPRRoom.GardenArea=AppGlobal.StrToDec(this.GardenArea.Value.ToString());
            tbHSPRRoom.AreaType=AppGlobal.StrToInt(this.AreaType.SelectedValue);
            // Stores the selected item's text rather than its value; InitRecord relies on this
            // when it matches by text.
            tbHSPRRoom.RoomModel = this.RoomModel.Items[this.RoomModel.SelectedIndex].Text;
            tbHSPRRoom.PropertyRights = this.PropertyRights.Items[this.PropertyRights.SelectedIndex].Text;
            tbHSPRRoom.PropertyUses = this.PropertyUses.Items[this.PropertyUses.SelectedIndex].Text;
            tbHSPRRoom.UsesState = AppGlobal.StrToInt(this.UsesState.Value.ToString());
            tbHSPRRoom.RoomState=AppGlobal.StrToInt(this.RoomState.SelectedValue.ToString());
            tbHSPRRoom.FloorHeight=this.FloorHeight.Value.ToString();
            tbHSPRRoom.BuildStructure=this.BuildStructure.Value.ToString();
            tbHSPRRoom.PoolRatio=AppGlobal.StrToDec(this.PoolRatio.Value.ToString());
            tbHSPRRoom.BearParameters=this.BearParameters.Value.ToString();
            tbHSPRRoom.Renovation=this.Renovation.Value.ToString();
            tbHSPRRoom.Advertising=this.Advertising.Value.ToString();
            tbHSPRRoom.SaleState=this.SaleState.Value.ToString();
            tbHSPRRoom.PayState=AppGlobal.StrToInt(this.PayState.Value.ToString());
            tbHSPRRoom.ContSubDate=this.ContSubDate.Value.ToString();
            tbHSPRRoom.TakeOverDate=this.TakeOverDate.Value.ToString();
            tbHSPRRoom.ActualSubDate=this.ActualSubDate.Value.ToString();
            tbHSPRRoom.RoomType=this.RoomType.Value.ToString();
            tbHSPRRoom.FittingTime=this.FittingTime.Value.ToString();
            tbHSPRRoom.StayTime=this.StayTime.Value.ToString();
            tbHSPRRoom.PayBeginDate=this.PayBeginDate.Value.ToString();
            tbHSPRRoom.ContractSign=this.ContractSign.Value.ToString();
            tbHSPRRoom.RightsSign=this.RightsSign.Value.ToString();
            // Every save made through this page carries the same TypeRule.TWRoomSplitUnite.Deal
            // flag.
            tbHSPRRoom.IsSplitUnite=TypeRule.TWRoomSplitUnite.Deal;//是否分拆合并处理
            tbHSPRRoom.getHouseStartDate = getHouseStartDate.Value;//领房限定日期
            tbHSPRRoom.getHouseEndDate = getHouseEndDate.Value;
            //配套设施
            System.Text.StringBuilder strBuild = new System.Text.StringBuilder();
            // Appends the Text of each checked box plus "|", so two checked boxes give "A|B|" with
            // a trailing separator, which InitRecord's split tolerates.
            for(int i=1;i<=12;i++){ 
                string strControlID="Configuration" + i.ToString();
                // The cast needs a CheckBox with each ID Configuration1 through Configuration12 to
                // be present on the page.
                CheckBox ctrlTemp=(CheckBox)FindControl(strControlID);
                if(ctrlTemp.Checked == true){
                    strBuild.Append(ctrlTemp.Text + "|");
                }
            }
            tbHSPRRoom.Configuration=strBuild.ToString();
            tbHSPRRoom.UserCode=LoginUserCode;
            tbHSPRRoom.YardArea=AppGlobal.StrToDec(this.YardArea.Value);
            //遍历附件
            DBComTables.House.TbHSPRRoomAdjunct[] tbHSPRRoomAdjunct=null;
            // Rebuilds the attachment records from the ViewState working table, including rows
            // uploaded since the page opened and excluding rows deleted in the grid.
            DataTable dtTemp=(DataTable)this.ViewState["TbHSPRRoomAdjunct"];
            if (dtTemp != null)
            {
                if (dtTemp.Rows.Count > 0)
                {
                    // The array is created only when rows exist; an empty table leaves it null, so
                    // no attachments are inserted.
                    tbHSPRRoomAdjunct=new DBComTables.House.TbHSPRRoomAdjunct[dtTemp.Rows.Count];
                }
                int iIndex=0;
                foreach (DataRow dr in dtTemp.Rows)
                {
                    DBComTables.House.TbHSPRRoomAdjunct tbTemp=new DBComTables.House.TbHSPRRoomAdjunct();
                    tbTemp.AdjunctCode=dr["AdjunctCode"].ToString();
                    tbTemp.RoomID=AppGlobal.StrToLong(this.RoomID.Value.ToString());
                    tbTemp.AdjunctName=dr["AdjunctName"].ToString();
                    tbTemp.FilPath=dr["FilPath"].ToString();
                    tbTemp.FileExName=dr["FileExName"].ToString();
                    // FileSize is in kilobytes, as btnFileUp_ServerClick stores it.
                    tbTemp.FileSize=Convert.ToDouble(dr["FileSize"].ToString());
                    tbHSPRRoomAdjunct[iIndex]=tbTemp;
                    iIndex++;
                }
            }
            //进行保存
            switch (this.hiOPType.Value.ToString().ToLower())
            {
                case "insert":
                    //新增
                    long iValue=new VelneRo(this.LoginSQLConnStr).HSPR_Room_Base_Insert(ref tbHSPRRoom);
                    // Storing the new ID lets the attachment loop and the state check below use
                    // the real room ID.
                    this.RoomID.Value = iValue.ToString();
                    WriteLog("房屋登记","添加　" + this.RoomSign.Value.ToString() + "　房屋信息" ,"");
                    break;
                // Edit deletes all stored attachments of the room and then updates the room; the
                // loop below re-inserts the working table. A grid deletion therefore takes effect
                // by being left out of the re-insert.
                case "edit":
                    //先删除附件
                    new VelneRo(this.LoginSQLConnStr).HSPR_RoomAdjunct_Base_DeleteMain(AppGlobal.StrToLong(this.RoomID.Value.ToString()));
                    //修改
                    new VelneRo(this.LoginSQLConnStr).HSPR_Room_Base_Update(ref tbHSPRRoom);
                    WriteLog("房屋登记","修改　" + this.RoomSign.Value.ToString() + "　房屋信息" ,"");
                    break;
            }
            //保存附件
            if (tbHSPRRoomAdjunct != null)
            {
                foreach (DBComTables.House.TbHSPRRoomAdjunct tbTemp in tbHSPRRoomAdjunct)
                {
                    // The ID is set again because in insert mode it only exists after the insert
                    // above.
                    tbTemp.RoomID = AppGlobal.StrToLong(this.RoomID.Value.ToString());
                    //执行保存
                    new VelneRo(this.LoginSQLConnStr).HSPR_RoomAdjunct_Base_Insert(tbTemp);
                }
            }
            // Runs only on edit when the selected state differs from the loaded one. For example,
            // HidRoomState "0" with "2" selected records the change using the memo and ChangeDate.
            if (this.hiOPType.Value.ToString().ToLower() != "insert" && AppGlobal.StrToInt(this.RoomState.SelectedValue) != AppGlobal.StrToInt(this.HidRoomState.Value))
            {
                int iCountValue=0;
                // The returned count is added to iCountValue and decides the extra line in the
                // message below.
                int iResultChang=new VelneRo(this.LoginSQLConnStr).HSPR_RoomState_InsUpdate(AppGlobal.StrToInt(this.LoginCommID),AppGlobal.StrToLong(RoomID.Value.ToString()),AppGlobal.StrToInt(this.RoomState.SelectedValue),this.LoginUserCode,this.ChageMemo.Value,AppGlobal.StrToDate(ChangeDate.Value));
                iCountValue=iCountValue+iResultChang;

                //房屋状态变更后把客户的标识改变
                //查找房屋下的客户
                TbHSPRCustomerLive tbHSPRCustomerLive = new TbHSPRCustomerLive();
                // Each customer row linked to this room gets its room-sign data refreshed after
                // the state change.
                tbHSPRCustomerLive.SQLEx = "and RoomID =" + AppGlobal.StrToLong(RoomID.Value.ToString()) + " ";
                DataTable objDT = new VelneRo(this.LoginSQLConnStr).HSPR_CustomerLive_Base_Filter(ref tbHSPRCustomerLive);
                if (objDT.Rows.Count > 0)
                {
                    long lngCustID = 0;
                    for (int i = 0; i < objDT.Rows.Count; i++)
                    {
                        lngCustID = AppGlobal.StrToLong(objDT.Rows[i]["CustID"].ToString());
                        //更新客户信息标识
                        AppGlobal.UpdateCust_RoomSign(AppGlobal.StrToInt(this.LoginCommID), lngCustID, this.LoginSQLConnStr);
                    }
                }
                objDT.Dispose();

                string strValue="设置成功！";
                // A positive count adds a note that this many items must be approved in "房屋审核"
                // before they take effect.
                if (iCountValue > 0)
                {
                    strValue = strValue + "交房状态的收费比例由高的改为低的，共有" + iCountValue.ToString() + "条需要在“房屋审核”中审核生效！";
                }
                // This branch does not redirect on the server. The script shows the message and
                // then loads the housing status page into the parent frame named main.
                string strScript="<script>alert(\"" + strValue + "\");parent.main.location.href=\"HousingStatusBrowse.aspx?BuildSNum=" + this.BuildSNum.SelectedValue.ToString() + "\"</script>";
                this.Page.ClientScript.RegisterStartupScript(this.GetType(),"strJS",strScript);
            }else if (this.HidChange.Value == "1")
            {
                // The other branches follow the same order as Return, except that any non-empty
                // hiback goes to the housing status page without the "3" and "4" cases.
                Response.Redirect("RoomSplitBrowse.aspx");
            }
            else if (this.HidChange.Value == "2")
            {
                Response.Redirect("RoomMergerBrowse.aspx");
            }
            else
            {
                if (hiback.Value != "") { 
                    Response.Redirect("HousingStatusBrowse.aspx?BuildSNum=" + this.BuildSNum.SelectedValue.ToString());
                }
                else
                {
                    if (hiIsTree.Value != "")
                    {
                        Response.Redirect("RoomNewBrowse.aspx");
                        return;
                    }
                    Response.Redirect("RoomBrowse.aspx?BuildSNum=" + this.BuildSNum.SelectedValue.ToString());
                }                
            }
        }

        //更换建筑物
        private void BuildSNum_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Recomputes the proposed unit, floor, room number and sign and the building defaults
            // for the newly selected building, replacing what the fields held.
            InitDataInsert();
        }

        /// <summary>
        /// Saves the posted file under RoomFilePath plus year and zero-padded month, for example
        /// "\03\" for March. The file name is a generated code plus the upper-cased extension. It
        /// then adds a row to the ViewState table; nothing reaches the database until Save.
        /// </summary>
        private void btnFileUp_ServerClick(object sender, System.EventArgs e)
        {
            string strFileCode="";
            string strFilePath="";
            string strFileExName="";
            string strUploadFilePath="";
            double dblFileSize=0;
            //生成文件编码 
            strFileCode=new VelneRo().BulidAutoDateCode(TypeRule.AutoDateCodeType.ArchiveFile);
            // For example, "plan.pdf" gives ".PDF"; the same string is checked below and stored as
            // FileExName.
            strFileExName=System.IO.Path.GetExtension(this.btnFile.PostedFile.FileName).ToUpper();
            // The check happens before any directory or file is written, so a blocked type leaves
            // no trace.
            if (IsServerPageExtension(strFileExName))
            {
                this.Page.ClientScript.RegisterStartupScript(this.GetType(),"strFileJS","<script>alert(\"不允许上传该类型的文件！\");</script>");
                return;
            }
            strFilePath=AppGlobal.RoomFilePath + System.DateTime.Now.Year.ToString() + "\\" + System.DateTime.Now.Month.ToString().PadLeft(2,'0') + "\\";
            //获取附件大小
            dblFileSize=this.btnFile.PostedFile.ContentLength/1024d;
            //保存附加文件
            strUploadFilePath=Server.UrlDecode(Server.MapPath(Request.ApplicationPath) + strFilePath);
            //if file path is not exists,Create it
            if (!System.IO.Directory.Exists(strUploadFilePath))
            {
                System.IO.Directory.CreateDirectory(strUploadFilePath);
            }
            // The full path is the application root plus the relative folder, code and extension.
            // The FilPath column keeps only the relative folder, and the download path is rebuilt
            // from FilPath, AdjunctCode and FileExName.
            strUploadFilePath=Server.UrlDecode(Server.MapPath(Request.ApplicationPath) + strFilePath + strFileCode + strFileExName);
            this.btnFile.PostedFile.SaveAs(strUploadFilePath);
            //添加一条文件到记录上
            DataTable dtTemp=(DataTable)this.ViewState["TbHSPRRoomAdjunct"];
            // Without the working table the file is saved to disk but not listed.
            if (dtTemp != null)
            {
                DataRow drNew=dtTemp.NewRow();
                drNew["AdjunctCode"]=strFileCode;
                drNew["AdjunctName"]=AdjunctName.Value.ToString();
                drNew["FilPath"]=strFilePath;
                drNew["FileExName"]=strFileExName;
                drNew["FileSize"]=dblFileSize;
                dtTemp.Rows.Add(drNew);
                // AcceptChanges keeps the new row as unchanged, so later deletes remove it
                // outright.
                dtTemp.AcceptChanges();
                this.DGrid.DataSource=dtTemp;
                this.DGrid.DataBind();
                this.ViewState["TbHSPRRoomAdjunct"]=dtTemp;
            }
            // Cleared so the next upload needs a fresh name.
            this.AdjunctName.Value="";
        }

        /// <summary>
        /// Strips leading dots, keeps only the leading run of letters and digits, upper-cases it
        /// and looks it up in the blocked list. ".aspx;.jpg" becomes "ASPX" and is blocked, ".PDF"
        /// becomes "PDF" and passes, and an empty extension gives "", which is not in the list.
        /// </summary>
        private static bool IsServerPageExtension(string strExName)
        {
            string strTemp = strExName.TrimStart('.');
            int iEnd = 0;
            while (iEnd < strTemp.Length && char.IsLetterOrDigit(strTemp[iEnd])) { iEnd++; }
            strTemp = strTemp.Substring(0, iEnd).ToUpper();
            string[] strBlocked = new string[] { "ASPX", "ASP", "ASA", "ASAX", "ASCX", "ASHX", "ASMX", "AXD", "CER", "CDX", "CONFIG", "CSHTML", "VBHTML", "MASTER", "SVC", "SOAP", "REM", "RESX", "SHTML", "SHTM", "STM", "IDC", "PHP", "JSP", "EXE", "DLL" };
            return Array.IndexOf(strBlocked, strTemp) >= 0;
        }

        /// <summary>
        /// Assumes the grid's item index equals the row index in the working table, as when the
        /// grid is bound straight to it. Delete removes the row only from the table; the stored
        /// records change when Save runs.
        /// </summary>
        private void DGrid_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            DataTable dtTemp=(DataTable)this.ViewState["TbHSPRRoomAdjunct"];
            if (dtTemp != null)
            {
                switch(e.CommandName.ToLower())
                {
                    case "delete":
                        dtTemp.Rows.RemoveAt(e.Item.ItemIndex);
                        dtTemp.AcceptChanges();
                        this.DGrid.DataSource=dtTemp;
                        this.DGrid.DataBind();
                        this.ViewState["TbHSPRRoomAdjunct"]=dtTemp;
                        break;
                    case "download":
                        // Rebuilds the relative path exactly as upload split it: folder, generated
                        // code, extension.
                        string strFileFull=dtTemp.Rows[e.Item.ItemIndex]["FilPath"].ToString() + dtTemp.Rows[e.Item.ItemIndex]["AdjunctCode"].ToString() + dtTemp.Rows[e.Item.ItemIndex]["FileExName"].ToString();
                        Response.Redirect("AdjunctDownLoad.aspx?AdjunctFile=" + strFileFull);
                        break;
                }
            }
        }
    }
}
