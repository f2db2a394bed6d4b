/*
 * Backs a page that records a change to a lease contract. The query string's OpType chooses the
 * mode: Insert fills the form for a new change, Edit loads a stored change record, and See loads
 * the same data for viewing. Each mode shows the original contract's figures and then calls
 * LoadSetting to build the fee-setting rows. Those rows live in one DataTable kept in the session
 * under TbHSPRLeaseContractSetting. The same rows are mirrored to the browser as EasyUI JSON in
 * hiDGridCont, and the add, update and delete handlers each read or replace that table and write
 * the JSON again. Saving passes the hidden fields, including the grid JSON, to
 * ContractChangeSave.Save with an audit flag.
 */
using BusinessRule;
using Common;
using DBComTables;
using DBComTables.TELTEVIA;
using ELBELIA.DBUtility;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Profile;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace M_Main.RentalNew
{
    public partial class ContractChangeManageNew : Libraries.BasePage
    {
        protected HtmlForm ContractChangeManage;
        protected HtmlInputHidden hiID;
        /// <summary>
        /// Carries the fee grid as JSON between server and browser. It is rewritten after every
        /// change to the session table and read back by BtnUpdate_ServerClick and the save call.
        /// </summary>
        protected HtmlInputHidden hiDGridCont;
        /// <summary>
        /// IID of the grid row picked for deletion, matched against the per-row GUIDs assigned in
        /// LoadSetting or btnOK_ServerClick.
        /// </summary>
        protected HtmlInputHidden DGridContIID;
        protected HtmlInputHidden hiOriginalContID;
        protected HtmlInputHidden ChangeManCode;
        protected HtmlInputHidden NowCustID;
        protected HtmlInputHidden OriginalCustID;
        /// <summary>
        /// Set only in Edit and See modes. When it is non-empty, btnDridContUpdate_ServerClick uses
        /// it instead of hiOriginalContID.
        /// </summary>
        protected HtmlInputHidden hiNowContID;
        protected HtmlInputHidden OpType;
        protected HtmlInputText OriginalCustName;
        protected HtmlInputText NowLeaser;
        protected HtmlInputText OriginalLeaseBeginDate;
        protected HtmlInputText NowLeaseBeginDate;
        protected HtmlInputText OriginalLeaseEndDate;
        protected HtmlInputText NowLeaseEndDate;
        protected HtmlInputText OriginalLeasePrice;
        protected HtmlInputText NowLeasePrice;
        protected HtmlInputText OriginalContBuildArea;
        protected HtmlInputText NowContBuildArea;
        protected HtmlInputText OriginalContTotalAmount;
        protected HtmlInputText NowContTotalAmount;
        protected HtmlInputText ChangeDate;
        protected HtmlInputText ChangeMan;
        protected HtmlInputRadioButton DeductType0;
        protected HtmlInputRadioButton DeductType1;
        protected HtmlInputRadioButton DeductType2;
        protected HtmlInputRadioButton DeductType3;
        protected HtmlInputHidden DeductType;
        protected HtmlInputText NewCustName;
        protected HtmlInputHidden NewCustID;
        protected HtmlInputHidden hiNewCustName;
        protected HtmlSelect SelRoomID;
        protected HtmlInputText BeginDate;
        protected HtmlInputText EndDate;
        protected HtmlInputText DueDate;
        protected HtmlInputText CostName;
        protected HtmlInputHidden hiCostName;
        protected HtmlInputHidden CostID;
        protected HtmlInputRadioButton CalcType1;
        protected HtmlInputRadioButton CalcType2;
        protected HtmlInputText ContPeriod;
        protected HtmlInputText ContPrice;
        protected HtmlInputText ContNum;
        protected HtmlInputRadioButton IncreType1;
        protected HtmlInputRadioButton IncreType2;
        protected HtmlInputText IncreRate;
        protected HtmlInputText IncrePeriod;
        /// <summary>
        /// Set to 1 or 0 by btnOK_ServerClick, depending on whether both waiver dates were entered.
        /// </summary>
        protected HtmlInputHidden IsWaiv;
        protected HtmlInputText WaivBeginDate;
        protected HtmlInputText WaivEndDate;
        protected HtmlInputText SetDelinDelay;
        protected HtmlInputText SetDelinRates;
        protected HtmlInputButton btnOK;
        protected HtmlInputButton btnUpdate;
        protected HtmlInputButton btnDridContUpdate;
        protected HtmlInputButton btnDridContDel;
        protected HtmlGenericControl Deductdegrid;
        protected HtmlInputButton btnSaveManage;
        protected HtmlInputButton btnUpdateManage;
        protected HtmlInputButton btnSubmiteManage;
        protected HtmlInputButton btnReturn;

        #region 页面加载、初始化

        /// <summary>
        /// The initialisation runs only on the first request. On postbacks the form values and
        /// hiDGridCont come back from the browser, and the session table stays as last stored. An
        /// OpType other than Edit, Insert or See leaves the form empty and does not call
        /// LoadSetting.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string originalContID = string.Empty;
            string nowcontID = string.Empty;
            string rcID = string.Empty;
            if (!IsPostBack)
            {
                // These ids come straight from the query string and may be null. The init methods
                // pass a null id to SQL as DBNull.Value.
                originalContID = Request["OriginalContID"];
                nowcontID = Request["NowContID"];
                rcID = Request["ID"];
                // Kept in hidden fields so the save handlers, which run on postback, still know
                // which change record and original contract they work on.
                this.hiID.Value = rcID;
                this.hiOriginalContID.Value = originalContID;
                string type = Request["OpType"];
                this.OpType.Value = type;
                if (type == "Edit")
                {
                    InitDataChargingManage(originalContID, nowcontID, rcID);
                }
                else if (type == "Insert")
                {
                    InitDataChargingSet(originalContID);
                }
                else if (type == "See")
                {
                    InitDataChargingManageSee(originalContID, nowcontID, rcID);
                }
            }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            // Wires the server-side button handlers on every request; without this the buttons'
            // clicks would reach no code.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.btnOK.ServerClick += new System.EventHandler(this.btnOK_ServerClick);
            this.btnUpdate.ServerClick += new System.EventHandler(this.BtnUpdate_ServerClick);
            this.btnDridContDel.ServerClick += new System.EventHandler(this.btnDridContDel_ServerClick);
            this.btnDridContUpdate.ServerClick += new System.EventHandler(this.btnDridContUpdate_ServerClick);
            this.btnSaveManage.ServerClick += new System.EventHandler(this.btnSaveManage_ServerClick);
            this.btnSubmiteManage.ServerClick += new System.EventHandler(this.btnSubmiteManage_ServerClick);
            this.btnUpdateManage.ServerClick += new System.EventHandler(this.btnUpdateManage_ServerClick);
        }

        /// <summary>
        /// 初始化数据--录入计费时
        /// </summary>
        private void InitDataChargingSet(string OriginalContID)
        {
            // Insert mode fills the original-contract side from the contract view and stamps
            // today's date and the logged-in user as the change author. It then loads the fee
            // settings of the original contract itself.
            string str = " SELECT * FROM view_HSPR_Contract_Filter WHERE ContID = @ContID";
            DataTable dtTemp = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(str, new SqlParameter("@ContID", (object)OriginalContID ?? DBNull.Value)).Tables[0];
            if (dtTemp.Rows.Count > 0)
            {
                DataRow dr = dtTemp.Rows[0];
                this.OriginalCustName.Value = dr["CustName"].ToString();
                this.OriginalCustID.Value = dr["CustID"].ToString();
                this.OriginalLeaseBeginDate.Value = AppGlobal.StrDateToDate(dr["ContStartDate"].ToString());
                this.OriginalLeaseEndDate.Value = AppGlobal.StrDateToDate(dr["ContEndDate"].ToString());
                // The price field and the total both show ContAmount. The total goes through
                // StrToDec and so is shown as a decimal, and building area is always shown as 0.00
                // for the original contract.
                this.OriginalLeasePrice.Value = dr["ContAmount"].ToString();
                this.OriginalContBuildArea.Value = "0.00";
                this.OriginalContTotalAmount.Value = AppGlobal.StrToDec(dr["ContAmount"].ToString()).ToString();
                // Uses the server's current date in its short date format.
                this.ChangeDate.Value = DateTime.Now.ToShortDateString();
                this.ChangeMan.Value = LoginUserName;
                // The save call receives ChangeManCode; ChangeMan only displays the name.
                this.ChangeManCode.Value = LoginUserCode;
            }
            // Runs even when no contract row was found, so the grid and the session table are
            // reset for this id on every Insert load.
            LoadSetting(OriginalContID);
        }
        /// <summary>
        /// 初始化数据--调整计费时
        /// </summary>
        private void InitDataChargingManage(string OriginalContID, string NowContID, string ChargeRecordID)
        {
            // In Edit mode the change record supplies the new-side values plus the saved author
            // and date, and the contract view supplies the original side. The fee grid is loaded
            // from NowContID rather than from the original contract.
            this.hiNowContID.Value = NowContID;
            string sql = " SELECT * FROM view_HSPR_ContractChange_Filter WHERE recordID = @RecordID";
            DataTable ChargeTable = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sql, new SqlParameter("@RecordID", (object)ChargeRecordID ?? DBNull.Value)).Tables[0];
            if (ChargeTable.Rows.Count > 0)
            {
                DataRow dr = ChargeTable.Rows[0];
                this.NowLeaser.Value = dr["Leaser"].ToString();
                this.NowCustID.Value = dr["CustID"].ToString();
                // Unlike the original side, these new-side values are shown as the stored values'
                // ToString text, without StrDateToDate or StrToDec.
                this.NowLeaseBeginDate.Value = dr["LeaseBeginDate"].ToString();
                this.NowLeaseEndDate.Value = dr["LeaseEndDate"].ToString();
                this.NowLeasePrice.Value = dr["LeasePrice"].ToString();
                this.NowContBuildArea.Value = dr["ContBuildArea"].ToString();
                this.NowContTotalAmount.Value = dr["ContTotalAmount"].ToString();
                this.ChangeMan.Value = dr["UserName"].ToString();
                this.ChangeDate.Value = dr["ChangeDate"].ToString();
            }
            sql = " SELECT * FROM view_HSPR_Contract_Filter WHERE ContID = @ContID";
            DataTable OriginalTable = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sql, new SqlParameter("@ContID", (object)OriginalContID ?? DBNull.Value)).Tables[0];
            if (OriginalTable.Rows.Count > 0)
            {
                DataRow dr = OriginalTable.Rows[0];
                this.OriginalCustName.Value = dr["CustName"].ToString();
                this.OriginalCustID.Value = dr["CustID"].ToString();
                this.OriginalLeaseBeginDate.Value = AppGlobal.StrDateToDate(dr["ContStartDate"].ToString());
                this.OriginalLeaseEndDate.Value = AppGlobal.StrDateToDate(dr["ContEndDate"].ToString());
                this.OriginalLeasePrice.Value = dr["ContAmount"].ToString();
                this.OriginalContBuildArea.Value = "0.00";
                this.OriginalContTotalAmount.Value = AppGlobal.StrToDec(dr["ContAmount"].ToString()).ToString();
            }
            LoadSetting(NowContID);
        }

        /// <summary>
        /// Loads the same data as InitDataChargingManage; the See mode differs only by the OpType
        /// value stored for the page.
        /// </summary>
        private void InitDataChargingManageSee(string OriginalContID, string NowContID, string ChargeRecordID)
        {
            this.hiNowContID.Value = NowContID;
            string sql = " SELECT * FROM view_HSPR_ContractChange_Filter WHERE recordID = @RecordID";
            DataTable ChargeTable = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sql, new SqlParameter("@RecordID", (object)ChargeRecordID ?? DBNull.Value)).Tables[0];
            if (ChargeTable.Rows.Count > 0)
            {
                DataRow dr = ChargeTable.Rows[0];
                this.NowLeaser.Value = dr["Leaser"].ToString();
                this.NowCustID.Value = dr["CustID"].ToString();
                this.NowLeaseBeginDate.Value = dr["LeaseBeginDate"].ToString();
                this.NowLeaseEndDate.Value = dr["LeaseEndDate"].ToString();
                this.NowLeasePrice.Value = dr["LeasePrice"].ToString();
                this.NowContBuildArea.Value = dr["ContBuildArea"].ToString();
                this.NowContTotalAmount.Value = dr["ContTotalAmount"].ToString();
                this.ChangeMan.Value = dr["UserName"].ToString();
                this.ChangeDate.Value = dr["ChangeDate"].ToString();
            }
            sql = " SELECT * FROM view_HSPR_Contract_Filter WHERE ContID = @ContID";
            DataTable OriginalTable = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sql, new SqlParameter("@ContID", (object)OriginalContID ?? DBNull.Value)).Tables[0];
            if (OriginalTable.Rows.Count > 0)
            {
                DataRow dr = OriginalTable.Rows[0];
                this.OriginalCustName.Value = dr["CustName"].ToString();
                this.OriginalCustID.Value = dr["CustID"].ToString();
                this.OriginalLeaseBeginDate.Value = AppGlobal.StrDateToDate(dr["ContStartDate"].ToString());
                this.OriginalLeaseEndDate.Value = AppGlobal.StrDateToDate(dr["ContEndDate"].ToString());
                this.OriginalLeasePrice.Value = dr["ContAmount"].ToString();
                this.OriginalContBuildArea.Value = "0.00";
                this.OriginalContTotalAmount.Value = AppGlobal.StrToDec(dr["ContAmount"].ToString()).ToString();
            }
            LoadSetting(NowContID);
        }
        #endregion

        #region 费用业务 
        /// <summary>
        ///  合同费用明细列表
        /// </summary>
        private void LoadSetting(string strContID)
        {
            // Builds the fee-setting table for one contract and makes it the working copy. Each
            // row gets a fresh GUID in IID, which the delete handler uses to find rows, and a
            // SerialNum by position. Every call replaces the session table, so rows added on the
            // page but not saved are dropped.
            TbHSPRLeaseContractSetting objInfo = new TbHSPRLeaseContractSetting();
            // SQLEx adds a raw text condition to the filter query, limiting rows to this contract
            // id after StrToLong conversion.
            objInfo.SQLEx = " and ContID = " + AppGlobal.StrToLong(strContID) + " ";
            VelneRo ht = new VelneRo(base.LoginSQLConnStr);
            DataTable TempTable = ht.HSPR_LeaseContractSetting_Base_Filter(ref objInfo);
            DataColumn column = new DataColumn("SerialNum", System.Type.GetType("System.Int32"));
            TempTable.Columns.Add(column);
            TempTable.Columns.Add("IID", typeof(string));
            foreach (DataRow dr in TempTable.Rows)
            {
                // IIDs are generated again on every load, so they identify rows only within the
                // current session copy, not across loads.
                dr["IID"] = Guid.NewGuid().ToString();
            }
            SetSerialNum(ref TempTable);
            DataView dv = new DataView(TempTable);
            // The session keeps every row whatever its IsDelete value, but the grid gets only rows
            // with IsDelete 0 or 2, ordered by SetID.
            dv.RowFilter = " (IsDelete = 0 or  IsDelete = 2) ";
            dv.Sort = "SetID";
            // Removing " 0:00:00" strips the midnight time from date values so the grid shows bare
            // dates. A date with any other time keeps it.
            this.hiDGridCont.Value = Libraries.JSONHelper.DataTableToEasyUiJson(dv.ToTable()).Replace(" 0:00:00", "");
            System.Web.HttpContext.Current.Session["TbHSPRLeaseContractSetting"] = TempTable;
        }
        /// <summary>
        /// 序号设置
        /// </summary>
        private void SetSerialNum(ref DataTable dTable)
        {
            // Numbers rows from 0 in table order, which can differ from the SetID order shown in
            // the grid. For example, three rows get 0, 1 and 2.
            int serial = 0;
            foreach (DataRow dr in dTable.Rows)
            {
                dr["SerialNum"] = serial;
                serial++;
            }
        }
        /// <summary>
        /// 添加合同费用事件
        /// </summary>
        private void btnOK_ServerClick(object sender, System.EventArgs e)
        {
            // Adds one fee-setting row built from the form to the session table. If the session
            // holds no table, it first creates one with the columns the grid expects. It then
            // sends the filtered grid JSON again and asks the browser to rebuild the grid.
            DataTable dTable = (DataTable)(System.Web.HttpContext.Current.Session["TbHSPRLeaseContractSetting"]);
            if (dTable == null)
            {
                dTable = new DataTable();

                dTable.Columns.Add("IID", typeof(string));
                dTable.Columns.Add("ContID", typeof(long));
                dTable.Columns.Add("CommID", typeof(int));
                dTable.Columns.Add("CustID", typeof(long));
                dTable.Columns.Add("RoomID", typeof(long));
                dTable.Columns.Add("CostID", typeof(long));
                dTable.Columns.Add("CostName", typeof(string));
                dTable.Columns.Add("RoomSign", typeof(string));
                dTable.Columns.Add("CustName", typeof(string));
                dTable.Columns.Add("CalcType", typeof(int)); //计算方式
                dTable.Columns.Add("CalcTypeName", typeof(string));
                dTable.Columns.Add("ContPrice", typeof(decimal)); //单价
                dTable.Columns.Add("ContNum", typeof(decimal));  // 数量
                dTable.Columns.Add("DueDate", typeof(DateTime));  //计费日
                dTable.Columns.Add("BeginDate", typeof(DateTime));  //开始时间
                dTable.Columns.Add("EndDate", typeof(DateTime));  //结束时间
                dTable.Columns.Add("IncreType", typeof(int));    //递增方式
                dTable.Columns.Add("IncreTypeName", typeof(string));
                dTable.Columns.Add("IncreRate", typeof(decimal));  //递增率
                dTable.Columns.Add("IncrePeriod", typeof(int));   // 递增周期
                dTable.Columns.Add("IsDelete", typeof(int));   //是否删除
                dTable.Columns.Add("IsWaiv", typeof(int));   //是否免租
                dTable.Columns.Add("WaivBeginDate", typeof(DateTime));  //免租开始日期
                dTable.Columns.Add("WaivEndDate", typeof(DateTime));  //免租结束日期
                dTable.Columns.Add("DelinRates", typeof(decimal));  //滞纳率
                dTable.Columns.Add("DelinDelay", typeof(int));  //滞纳延迟
                dTable.Columns.Add("ContPeriod", typeof(int));  //缴费周期天数
                dTable.Columns.Add("SetID", typeof(long));
                dTable.Columns.Add("SerialNum", typeof(int));

            }
            // Always true here, since a missing table was created just above.
            if (dTable != null)
            {
                DataRow dr = dTable.NewRow();

                long CustID = AppGlobal.StrToLong(this.NewCustID.Value.ToString());
                string CustName = this.NewCustName.Value;
                // SelRoomID.Value gives the room id; the selected item's text is stored separately
                // as RoomSign for display.
                long RoomID = AppGlobal.StrToLong(this.SelRoomID.Value.ToString());

                dr["IID"] = System.Guid.NewGuid().ToString();
                // The row is tied to the original contract id in every mode, including Edit, where
                // the grid was loaded from hiNowContID.
                dr["ContID"] = AppGlobal.StrToLong(this.hiOriginalContID.Value.ToString());
                dr["CommID"] = AppGlobal.StrToInt(base.LoginCommID);
                dr["CustID"] = CustID;
                dr["RoomID"] = RoomID;
                dr["CostID"] = AppGlobal.StrToLong(this.CostID.Value.ToString());
                dr["CostName"] = this.CostName.Value.ToString();
                dr["RoomSign"] = this.SelRoomID.Items[this.SelRoomID.SelectedIndex].Text;
                dr["CustName"] = CustName;

                // If neither radio button is checked, the row gets type 0 with an empty name.
                int CalcType = 0;
                string CalcTypeName = "";
                if (this.CalcType1.Checked)
                {
                    CalcType = 0;
                    CalcTypeName = "按每月单价";
                }
                else if (this.CalcType2.Checked)
                {
                    CalcType = 1;
                    CalcTypeName = "按缴费周期总额";
                }
                dr["CalcType"] = CalcType;
                dr["CalcTypeName"] = CalcTypeName;

                dr["ContPrice"] = AppGlobal.StrToDec(this.ContPrice.Value.ToString());
                dr["ContNum"] = AppGlobal.StrToDec(this.ContNum.Value.ToString());
                dr["DueDate"] = AppGlobal.StrDateToDate(this.DueDate.Value.ToString());

                dr["BeginDate"] = AppGlobal.StrDateToDate(this.BeginDate.Value.ToString());
                dr["EndDate"] = AppGlobal.StrDateToDate(this.EndDate.Value.ToString());

                // As with CalcType, if neither radio button is checked the row gets type 0 with an
                // empty name.
                int IncreType = 0;
                string IncreTypeName = "";
                if (this.IncreType1.Checked)
                {
                    IncreType = 0;
                    IncreTypeName = "按总额递增";
                }
                else if (this.IncreType2.Checked)
                {
                    IncreType = 1;
                    IncreTypeName = "按单价递增";
                }
                dr["IncreType"] = IncreType;
                dr["IncreTypeName"] = IncreTypeName;

                dr["IncreRate"] = AppGlobal.StrToDec(this.IncreRate.Value.ToString());
                dr["IncrePeriod"] = AppGlobal.StrToInt(this.IncrePeriod.Value.ToString());

                // A waiver counts only when both dates are filled in. If either is blank, both
                // inputs are cleared and IsWaiv becomes 0, so a half-entered waiver is discarded.
                if (this.WaivBeginDate.Value.ToString() != "" && this.WaivEndDate.Value.ToString() != "")
                {
                    IsWaiv.Value = "1";
                }
                else
                {
                    IsWaiv.Value = "0";
                    this.WaivBeginDate.Value = "";
                    this.WaivEndDate.Value = "";
                }
                dr["IsWaiv"] = AppGlobal.StrToInt(this.IsWaiv.Value.ToString());

                string WaivBeginDate = AppGlobal.StrDateToDate(this.WaivBeginDate.Value.ToString());
                string WaivEndDate = AppGlobal.StrDateToDate(this.WaivEndDate.Value.ToString());
                // A blank converted date leaves the column as DBNull instead of putting an empty
                // string into a DateTime column.
                if (WaivBeginDate != "")
                {
                    dr["WaivBeginDate"] = WaivBeginDate;
                }
                if (WaivEndDate != "")
                {
                    dr["WaivEndDate"] = WaivEndDate;

                }
                dr["DelinRates"] = AppGlobal.StrToDec(this.SetDelinRates.Value.ToString());
                dr["DelinDelay"] = AppGlobal.StrToInt(this.SetDelinDelay.Value.ToString());
                // The payment period in days is capped at 100, and a negative value becomes 1.
                int ContPeriod = AppGlobal.StrToInt(this.ContPeriod.Value.ToString());
                if (ContPeriod < 0) { ContPeriod = 1; }
                if (ContPeriod > 100) { ContPeriod = 100; }
                dr["ContPeriod"] = ContPeriod;

                dr["IsDelete"] = 2;//合同费用设置输入时IsDelete 为 2 
                dTable.Rows.Add(dr);
                // AcceptChanges marks the new row as unchanged, so the table carries no pending
                // row states into later handlers.
                dTable.AcceptChanges();

                // Renumbers every row, so the new one gets the next SerialNum. For example, it
                // gets 4 after rows 0 to 3.
                SetSerialNum(ref dTable);
                DataView dv = new DataView(dTable);
                dv.RowFilter = " (IsDelete = 0 or IsDelete = 2) ";
                dv.Sort = "SetID";

                this.hiDGridCont.Value = Libraries.JSONHelper.DataTableToEasyUiJson(dv.ToTable()).Replace(" 0:00:00", "");

                // The startup script makes the browser call LoadDGridCont on load, which redraws
                // the grid from hiDGridCont.
                ClientScript.RegisterStartupScript(ClientScript.GetType(), "BindDataGrid", "<script>LoadDGridCont();</script>");
                System.Web.HttpContext.Current.Session["TbHSPRLeaseContractSetting"] = dTable;
            }
            // Clears quantity, price, rate and waiver dates for the next entry. Customer, room,
            // fee item and the other dates keep their values.
            this.ContNum.Value = "";
            this.ContPrice.Value = "";
            this.IncreRate.Value = "";
            this.WaivBeginDate.Value = "";
            this.WaivEndDate.Value = "";
        }

        /// <summary>
        /// 更新 合同费用明细列表
        /// </summary>
        private void BtnUpdate_ServerClick(object sender, EventArgs e)
        {
            //将前端GRID费用数据传入后台
            if (hiDGridCont.Value != "")
            {
                // Takes the grid as edited in the browser and makes it the session table,
                // replacing whatever was stored. An empty field or a table with no rows leaves
                // both the session and the field unchanged.
                DataTable dTable = Libraries.JSONHelper.JsonToDataTable(hiDGridCont.Value);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        DataView dv = new DataView(dTable);
                        // The session gets the full parsed table, while the field gets only rows
                        // with IsDelete 0 or 2. If the JSON lacks an IsDelete or SetID column,
                        // setting the filter or the sort throws.
                        dv.RowFilter = " (IsDelete = 0 or  IsDelete = 2) ";
                        dv.Sort = "SetID";
                        this.hiDGridCont.Value = Libraries.JSONHelper.DataTableToEasyUiJson(dv.ToTable()).Replace("0:00:00", "");
                        System.Web.HttpContext.Current.Session["TbHSPRLeaseContractSetting"] = dTable;
                        ClientScript.RegisterStartupScript(ClientScript.GetType(), "BindDataGrid2", "<script></script>");
                    }
                }
            }

        }
        /// <summary>
        /// 计费日更新
        /// </summary>
        private void btnDridContUpdate_ServerClick(object sender, EventArgs e)
        {
            // Calls HSPR_LeaseContractSetting_UpdateDueDate for the current contract and then
            // reloads the grid from the database. The current contract is hiNowContID when set,
            // otherwise hiOriginalContID. Because of the reload, unsaved rows in the session table
            // are discarded.
            VelneRo ht = new VelneRo(base.LoginSQLConnStr);

            string settingContID = this.hiNowContID.Value.ToString() != "" ? this.hiNowContID.Value.ToString() : this.hiOriginalContID.Value.ToString();
            ht.HSPR_LeaseContractSetting_UpdateDueDate(AppGlobal.StrToLong(settingContID));
            LoadSetting(settingContID);

            ClientScript.RegisterStartupScript(ClientScript.GetType(), "BindDataGrid3", "<script></script>");
        }
        /// <summary>
        /// 删除 合同费用明细列表
        /// </summary>
        private void btnDridContDel_ServerClick(object sender, EventArgs e)
        {
            // Removes the row whose IID matches DGridContIID from the session table only; the
            // database is not touched here. If the session holds no table, nothing happens and the
            // grid is not refreshed.
            DataTable dTable = (DataTable)(System.Web.HttpContext.Current.Session["TbHSPRLeaseContractSetting"]);
            if (dTable != null)
            {
                for (int i = 0; i < dTable.Rows.Count; i++)
                {
                    if (dTable.Rows[i]["IID"].ToString() == this.DGridContIID.Value)
                    {
                        dTable.Rows.RemoveAt(i);
                    }
                }
                dTable.AcceptChanges();
                DataView dv = new DataView(dTable);
                dv.RowFilter = " (IsDelete = 0 or  IsDelete = 2) ";
                dv.Sort = "SetID";
                this.hiDGridCont.Value = Libraries.JSONHelper.DataTableToEasyUiJson(dv.ToTable()).Replace("0:00:00", "");
                System.Web.HttpContext.Current.Session["TbHSPRLeaseContractSetting"] = dTable;
                ClientScript.RegisterStartupScript(ClientScript.GetType(), "BindDataGrid2", "<script></script>");
            }
        }
        #endregion

        #region 保存、修改、提交
        /// <summary>
        /// Every save path goes through ContractChangeSave.Save with the page, connection, ids,
        /// author code and the grid JSON from hiDGridCont. IsAudit is 0 for save and update and 1
        /// for submit for audit.
        /// </summary>
        private void SaveChange(int IsAudit)
        {
            ContractChangeSave.Save(this, LoginSQLConnStr, LoginCommID, hiID, hiOriginalContID, OriginalCustID, NewCustID,
                ChangeDate, ChangeManCode, hiDGridCont, IsAudit);
        }

        //保存
        protected void btnSaveManage_ServerClick(object sender, EventArgs e)
        {
            // Clearing hiID sends this save without a change record id. Update and submit keep the
            // id loaded from the query string.
            hiID.Value = "";
            SaveChange(0);
        }

        //修改
        protected void btnUpdateManage_ServerClick(object sender, EventArgs e)
        {
            SaveChange(0);
        }

        //提交审核
        protected void btnSubmiteManage_ServerClick(object sender, EventArgs e)
        {
            SaveChange(1);
        }
        #endregion
    }

}
