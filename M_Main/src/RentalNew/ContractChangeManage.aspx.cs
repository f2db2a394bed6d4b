/*
 * Edits a lease contract change and its fee setting rows. On the first request, the OpType query
 * value picks one of three loaders. Each loader fills the original-contract fields, and Edit and
 * See also fill the changed-contract fields from the change record. All three finish in
 * LoadSetting, which stores the full setting table in Session and puts the visible rows into
 * hiDGridCont as grid JSON. Later postbacks add, delete or rebuild rows and then write both stores
 * again, so the two must be kept in step. The save buttons pass the hidden fields to
 * ContractChangeSave.Save with an audit flag.
 */
using Common;
using DBComTables.TELTEVIA;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BusinessRule;
using ELBELIA.DBUtility;
namespace M_Main.RentalNew
{
    public partial class ContractChangeManage : Libraries.BasePage
    {
        /// <summary>
        /// Holds the change record ID from the "ID" query value; btnSaveManage clears it before
        /// saving.
        /// </summary>
        protected HtmlInputHidden hiID;
        protected HtmlInputHidden RoomSign;
        protected HtmlInputHidden RoomID;
        /// <summary>
        /// JSON of the setting rows shown in the client grid. BtnUpdate reads it back, and
        /// SaveChange passes it to the save routine.
        /// </summary>
        protected HtmlInputHidden hiDGridCont;
        /// <summary>
        /// IID of the grid row to delete; it is matched against the GUID each setting row gets when
        /// it is loaded or added.
        /// </summary>
        protected HtmlInputHidden DGridContIID;
        /// <summary>
        /// Original contract ID from the query string. btnOK writes it into the ContID of every row
        /// it adds.
        /// </summary>
        protected HtmlInputHidden hiOriginalContID;
        protected HtmlInputHidden ChangeManCode;
        protected HtmlInputHidden NowCustID;
        protected HtmlInputHidden OriginalCustID;
        /// <summary>
        /// Set only by the Edit and See loaders. btnDridContUpdate falls back to hiOriginalContID
        /// when it is empty.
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
        protected HtmlInputRadioButton CalcType3;
        protected HtmlInputText ContPeriod;
        protected HtmlInputText ContPrice;
        protected HtmlInputText ContNum;
        protected HtmlInputRadioButton IncreType1;
        protected HtmlInputRadioButton IncreType2;
        protected HtmlInputText IncreRate;
        protected HtmlInputText IncrePeriod;
        /// <summary>
        /// Set by btnOK to "1" only when both waiver dates are filled in, otherwise to "0".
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

        /// <summary>
        /// Reads the query string only on the first request, because postbacks keep the hidden
        /// fields filled here. An OpType other than Edit, Insert or See leaves every field empty
        /// and runs no loader, so Session is not refreshed either.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string strOriginalContID = string.Empty;
            string strNowContID = string.Empty;
            string strChargeRecordID = string.Empty;
            if (!IsPostBack)
            {
                strOriginalContID = Request["OriginalContID"];
                strNowContID = Request["NowContID"];
                strChargeRecordID = Request["ID"];
                hiID.Value = strChargeRecordID;
                hiOriginalContID.Value = strOriginalContID;
                // This local variable hides the OpType field, so the hidden control is reached
                // through this.OpType.
                string OpType = Request["OpType"];
                this.OpType.Value = OpType;
                if (OpType == "Edit")
                {
                    InitDataChargingManage(strOriginalContID, strNowContID, strChargeRecordID);
                }
                else if (OpType == "Insert")
                {
                    InitDataChargingSet(strOriginalContID);
                }
                else if(OpType=="See")
                {
                    InitDataChargingManageSee(strOriginalContID, strNowContID, strChargeRecordID);
                }
            }
        }
        //绑定初始化数据-新增
        private void InitDataChargingSet(string OriginalContID)
        {
            // Loads the original contract and stamps the change with the current date and the
            // logged-in user. LoadSetting still runs when no contract row is found, so the grid
            // can show settings while the header fields stay empty.
            string recordID = string.Empty;
            TbHSPRLeaseContract LeaseContract = new TbHSPRLeaseContract();
            LeaseContract.ContID = AppGlobal.StrToLong(OriginalContID);
            VelneRo twBr = new VelneRo(LoginSQLConnStr);
            DataTable ContractDataTable = twBr.HSPR_LeaseContract_Base_Filter(ref LeaseContract);
            if (ContractDataTable.Rows.Count > 0)
            {
                DataRow Row = ContractDataTable.Rows[0];
                OriginalCustName.Value = Row["Leaser"].ToString();
                OriginalCustID.Value = Row["CustID"].ToString();
                OriginalLeaseBeginDate.Value = AppGlobal.StrDateToDate(Row["LeaseBeginDate"].ToString());
                OriginalLeaseEndDate.Value = AppGlobal.StrDateToDate(Row["LeaseEndDate"].ToString());
                OriginalLeasePrice.Value = Row["LeasePrice"].ToString();
                OriginalContBuildArea.Value = Row["ContBuildArea"].ToString();
                // Passing the amount through StrToDec and back to text normalises its format
                // before it is shown.
                OriginalContTotalAmount.Value = AppGlobal.StrToDec(Row["ContTotalAmount"].ToString()).ToString();
                ChangeDate.Value = System.DateTime.Now.ToShortDateString();
                ChangeMan.Value = LoginUserName;
                ChangeManCode.Value = LoginUserCode;
            }
            LoadSetting(OriginalContID);
        }
        //绑定数据 -审核
        private void InitDataChargingManage(string OriginalContID, string NowContID,string ChargeRecordID)
        {
            hiNowContID.Value = NowContID;
            // Single quotes in the record ID are doubled so the value stays inside the string
            // literal, and a null ID becomes an empty string.
            string sqlText = " SELECT * FROM view_HSPR_ContractChange_Filter WHERE recordID = '" + (ChargeRecordID ?? "").Replace("'", "''") + "'";
            DataTable ContractDataTable = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sqlText).Tables[0];
            if(ContractDataTable.Rows.Count>0)
            {
                DataRow Row = ContractDataTable.Rows[0];
                NowLeaser.Value = Row["Leaser"].ToString();
                NowCustID.Value = Row["CustID"].ToString();
                // The changed-contract dates are shown as the raw column text, while the original
                // dates below go through StrDateToDate.
                NowLeaseBeginDate.Value = Row["LeaseBeginDate"].ToString();
                NowLeaseEndDate.Value = Row["LeaseEndDate"].ToString();
                NowLeasePrice.Value = Row["LeasePrice"].ToString();
                NowContBuildArea.Value = Row["ContBuildArea"].ToString();
                NowContTotalAmount.Value = Row["ContTotalAmount"].ToString();
                // The change maker and date come from the stored record, not from the current
                // login as in the Insert path.
                ChangeMan.Value = Row["UserName"].ToString();
                ChangeDate.Value = Row["ChangeDate"].ToString();
            }

            TbHSPRLeaseContract LeaseContract = new TbHSPRLeaseContract();
            LeaseContract.ContID = AppGlobal.StrToLong(OriginalContID);
            VelneRo twBr = new VelneRo(LoginSQLConnStr);
            DataTable ContractDataTable1 = twBr.HSPR_LeaseContract_Base_Filter(ref LeaseContract);
            if (ContractDataTable1.Rows.Count > 0)
            {
                DataRow Row1 = ContractDataTable1.Rows[0];
                OriginalCustName.Value = Row1["Leaser"].ToString();
                OriginalCustID.Value = Row1["CustID"].ToString();
                OriginalLeaseBeginDate.Value = AppGlobal.StrDateToDate(Row1["LeaseBeginDate"].ToString());
                OriginalLeaseEndDate.Value = AppGlobal.StrDateToDate(Row1["LeaseEndDate"].ToString());
                OriginalLeasePrice.Value = Row1["LeasePrice"].ToString();
                OriginalContBuildArea.Value = Row1["ContBuildArea"].ToString();
                OriginalContTotalAmount.Value = AppGlobal.StrToDec(Row1["ContTotalAmount"].ToString()).ToString();
            }

            // Settings are loaded for NowContID, so the grid shows the changed contract's rows
            // rather than the original's.
            LoadSetting(NowContID);
        }

        //绑定数据 -查看
        private void InitDataChargingManageSee(string OriginalContID, string NowContID, string ChargeRecordID)
        {
            // Runs the same queries and fills the same fields as InitDataChargingManage, in the
            // same order, for the See mode.
            hiNowContID.Value = NowContID;
            string sqlText = " SELECT * FROM view_HSPR_ContractChange_Filter WHERE recordID = '" + (ChargeRecordID ?? "").Replace("'", "''") + "'";
            DataTable ContractDataTable = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sqlText).Tables[0];
            if (ContractDataTable.Rows.Count > 0)
            {
                DataRow Row = ContractDataTable.Rows[0];
                NowLeaser.Value = Row["Leaser"].ToString();
                NowCustID.Value = Row["CustID"].ToString();
                NowLeaseBeginDate.Value = Row["LeaseBeginDate"].ToString();
                NowLeaseEndDate.Value = Row["LeaseEndDate"].ToString();
                NowLeasePrice.Value = Row["LeasePrice"].ToString();
                NowContBuildArea.Value = Row["ContBuildArea"].ToString();
                NowContTotalAmount.Value = Row["ContTotalAmount"].ToString();
                ChangeMan.Value = Row["UserName"].ToString();
                ChangeDate.Value = Row["ChangeDate"].ToString();
            }

            TbHSPRLeaseContract LeaseContract = new TbHSPRLeaseContract();
            LeaseContract.ContID = AppGlobal.StrToLong(OriginalContID);
            VelneRo twBr = new VelneRo(LoginSQLConnStr);
            DataTable ContractDataTable1 = twBr.HSPR_LeaseContract_Base_Filter(ref LeaseContract);
            if (ContractDataTable1.Rows.Count > 0)
            {
                DataRow Row1 = ContractDataTable1.Rows[0];
                OriginalCustName.Value = Row1["Leaser"].ToString();
                OriginalCustID.Value = Row1["CustID"].ToString();
               
                OriginalLeaseBeginDate.Value = AppGlobal.StrDateToDate(Row1["LeaseBeginDate"].ToString());
                OriginalLeaseEndDate.Value = AppGlobal.StrDateToDate(Row1["LeaseEndDate"].ToString());
               
                OriginalLeasePrice.Value = Row1["LeasePrice"].ToString();
                OriginalContBuildArea.Value = Row1["ContBuildArea"].ToString();
                OriginalContTotalAmount.Value = AppGlobal.StrToDec(Row1["ContTotalAmount"].ToString()).ToString();
            }


            // As in the Edit path, the grid is loaded from the changed contract's settings.
            LoadSetting(NowContID);
        }
        #region  装载收费分项
        //装载规费分项
        private void LoadSetting(string strContID)
        {
            // Loads every setting row of one contract, adds the local SerialNum and IID columns,
            // publishes the filtered rows to the grid and keeps the whole table in Session.
            TbHSPRLeaseContractSetting ContractSetting = new TbHSPRLeaseContractSetting();
            // The ID is converted to a number and back to text before it is appended to the filter
            // clause, so only its numeric form reaches SQLEx.
            ContractSetting.SQLEx = " and ContID = " + AppGlobal.StrToLong(strContID).ToString() + " ";
            VelneRo twBr = new VelneRo(LoginSQLConnStr);
            DataTable dTable = twBr.HSPR_LeaseContractSetting_Base_Filter(ref ContractSetting);

            // SerialNum and IID exist only in memory. Each load gives every row a new GUID, so an
            // IID from an earlier render no longer matches after a reload.
            DataColumn dColumn = new System.Data.DataColumn("SerialNum", typeof(int));
            dTable.Columns.Add(dColumn);
            dTable.Columns.Add("IID", typeof(string));
            foreach (DataRow Row in dTable.Rows)
            {
                Row["IID"] = System.Guid.NewGuid().ToString();
            }

            SetSerialNum(ref dTable);
            DataView dView = new DataView(dTable);
            // Only rows whose IsDelete is 0 or 2 reach the grid. Rows with other values stay in
            // the Session table but are not shown.
            dView.RowFilter = " (IsDelete = 0 or  IsDelete = 2) ";
            dView.Sort = "SetID";
            // Removing " 0:00:00" turns midnight DateTime text into a date-only string for the
            // grid.
            hiDGridCont.Value = Libraries.JSONHelper.DataTableToEasyUiJson(dView.ToTable()).Replace(" 0:00:00", "");
            // The unfiltered table is stored, and btnOK and btnDridContDel read it back on later
            // postbacks.
            Session["TbHSPRLeaseContractSetting"] = dTable;
        }
        //设置序号
        private void SetSerialNum(ref DataTable dTable)
        {
            // Numbers rows in table order, not in the SetID order the grid uses. Three rows get 0,
            // 1 and 2.
            int iNum = 0;
            foreach (DataRow Row in dTable.Rows)
            {
                Row["SerialNum"] = iNum;
                ++iNum;
            }
        }
        #endregion

        #region  增加/更新/删除收费分项


        //增加
        protected void btnOK_ServerClick(object sender, EventArgs e)
        {
            //取得Session存在的合同单价信息
            DataTable dTable = (DataTable)Session["TbHSPRLeaseContractSetting"];
            //不存在时 初始化表头信息
            if (dTable == null)
            {
                // Builds an empty table with the setting schema when Session has none, for example
                // when no loader ran or the session ended. The columns must match the ones the
                // loaders supply, because every handler serialises the same column set.
                dTable = new DataTable();
                dTable.Columns.Add("IID", typeof(string));
                dTable.Columns.Add("SetID", typeof(Int64));
                dTable.Columns.Add("SerialNum", typeof(int));
                dTable.Columns.Add("ContID", typeof(Int64));
                dTable.Columns.Add("CommID", typeof(int));
                dTable.Columns.Add("CustID", typeof(Int64));
                dTable.Columns.Add("RoomID", typeof(Int64));
                dTable.Columns.Add("CostID", typeof(Int64));
                dTable.Columns.Add("CostName", typeof(string));
                dTable.Columns.Add("RoomSign", typeof(string));
                dTable.Columns.Add("CustName", typeof(string));
                dTable.Columns.Add("CalcType", typeof(int));
                dTable.Columns.Add("CalcTypeName", typeof(string));
                dTable.Columns.Add("ContPrice", typeof(decimal));
                dTable.Columns.Add("ContNum", typeof(decimal));
                dTable.Columns.Add("DueDate", typeof(DateTime));
                dTable.Columns.Add("BeginDate", typeof(DateTime));
                dTable.Columns.Add("EndDate", typeof(DateTime));
                dTable.Columns.Add("IncreType", typeof(int));
                dTable.Columns.Add("IncreTypeName", typeof(string));
                dTable.Columns.Add("IncreRate", typeof(decimal));
                dTable.Columns.Add("IncrePeriod", typeof(int));
                dTable.Columns.Add("IsDelete", typeof(int));
                dTable.Columns.Add("IsWaiv", typeof(int));
                dTable.Columns.Add("WaivBeginDate", typeof(DateTime));
                dTable.Columns.Add("WaivEndDate", typeof(DateTime));
                dTable.Columns.Add("DelinRates", typeof(decimal));
                dTable.Columns.Add("DelinDelay", typeof(int));
                dTable.Columns.Add("ContPeriod", typeof(int));
            }

            // dTable is never null at this point, since the branch above creates it.
            if (dTable != null)
            {
               
                DataRow Row = dTable.NewRow();
                // This local variable hides the NewCustID field; the row takes the customer picked
                // in the form.
                Int64 NewCustID = AppGlobal.StrToLong(this.NewCustID.Value.ToString());
                string CustName = this.NewCustName.Value;
                Int64 RoomID = AppGlobal.StrToLong(this.RoomID.Value.ToString());
                Row["IID"] = System.Guid.NewGuid().ToString();
                Row["ContID"] = AppGlobal.StrToLong(hiOriginalContID.Value.ToString());
                Row["CommID"] = AppGlobal.StrToInt(LoginCommID);
                Row["CustID"] = NewCustID;
                Row["RoomID"] = RoomID;
                Row["CostID"] = AppGlobal.StrToLong(CostID.Value.ToString());
                Row["CostName"] = this.CostName.Value.ToString();
                Row["RoomSign"] = this.RoomSign.Value.ToString();
                Row["CustName"] = CustName;
                int CalcType = 0;
                string CalcTypeName = "";
                // The first radio gives type 0, the second gives type 1, and any other state gives
                // type 2, including no radio checked. The Chinese name is stored next to the code
                // for display.
                if (CalcType1.Checked)
                {
                    CalcType = 0;
                    CalcTypeName = "按每月单价";
                }
                else
                {
                    if (CalcType2.Checked)
                    {
                        CalcType = 1;
                        CalcTypeName = "按缴费周期总额";
                    }
                    else
                    {
                        CalcType = 2;
                        CalcTypeName = "按缴费总额";
                    }
                }
                Row["CalcType"] = CalcType;
                Row["CalcTypeName"] = CalcTypeName;
                Row["ContPrice"] = AppGlobal.StrToDec(this.ContPrice.Value.ToString());
                Row["ContNum"] = AppGlobal.StrToDec(this.ContNum.Value.ToString());
                Row["DueDate"] = AppGlobal.StrDateToDate(this.DueDate.Value.ToString());
                Row["BeginDate"] = AppGlobal.StrDateToDate(this.BeginDate.Value.ToString());
                Row["EndDate"] = AppGlobal.StrDateToDate(this.EndDate.Value.ToString());
                int IncreType = 0;
                string IncreTypeName = "";
                // Type stays 0 with an empty name when neither radio is checked. The first radio
                // gives 0 with a name, and the second gives 1.
                if (IncreType1.Checked)
                {
                    IncreType = 0;
                    IncreTypeName = "按总额递增";
                }
                else
                {
                    if (IncreType2.Checked)
                    {
                        IncreType = 1;
                        IncreTypeName = "按单价递增";
                    }
                }
                Row["IncreType"] = IncreType;
                Row["IncreTypeName"] = IncreTypeName;
                Row["IncreRate"] = AppGlobal.StrToDec(this.IncreRate.Value.ToString());
                Row["IncrePeriod"] = AppGlobal.StrToInt(this.IncrePeriod.Value.ToString());
                // A waiver needs both dates. If only the start is filled in, IsWaiv becomes "0"
                // and both inputs are cleared, so no half range is stored.
                if (this.WaivBeginDate.Value.ToString() != "" && this.WaivEndDate.Value.ToString() != "")
                {
                    IsWaiv.Value = "1";
                }
                else
                {
                    IsWaiv.Value = "0"; ;
                    this.WaivBeginDate.Value = "";
                    this.WaivEndDate.Value = "";
                }
                Row["IsWaiv"] = AppGlobal.StrToInt(this.IsWaiv.Value.ToString());
                string WaivBeginDate = AppGlobal.StrDateToDate(this.WaivBeginDate.Value.ToString());
                string WaivEndDate = AppGlobal.StrDateToDate(this.WaivEndDate.Value.ToString());
                // The waiver columns are DateTime, so they are set only for non-empty strings.
                // Otherwise they stay DBNull.
                if (WaivBeginDate != "")
                {
                    Row["WaivBeginDate"] = WaivBeginDate;
                }
                if (WaivEndDate != "")
                {
                    Row["WaivEndDate"] = WaivEndDate;
                }

                Row["DelinRates"] = AppGlobal.StrToDec(this.SetDelinRates.Value.ToString());
                Row["DelinDelay"] = AppGlobal.StrToInt(this.SetDelinDelay.Value.ToString());
               
                // Clamps the period count. For example, -3 becomes 1 and 150 becomes 100.
                int iContPeriod = AppGlobal.StrToInt(this.ContPeriod.Value.ToString());
                if (iContPeriod < 0)
                    iContPeriod = 1;
                if (iContPeriod > 100)
                    iContPeriod = 100;
                Row["ContPeriod"] = iContPeriod;
                // IsDelete 2 marks a row added on this page. It passes the same grid filter as
                // stored rows, which carry 0.
                Row["IsDelete"] = 2;

                dTable.Rows.Add(Row);
                // Accepting changes leaves the new row in the Unchanged state, the same as the
                // loaded rows.
                dTable.AcceptChanges();

                // Renumbers the rows after the append, so the new row gets the next SerialNum.
                SetSerialNum(ref dTable);             
                DataView dView = new DataView(dTable);
                dView.RowFilter = " (IsDelete = 0 or IsDelete = 2) ";
                dView.Sort = "SetID";
                hiDGridCont.Value = Libraries.JSONHelper.DataTableToEasyUiJson(dView.ToTable()).Replace(" 0:00:00", "");
                // Tells the page to run the client LoadDGridCont function, which rebinds the grid
                // from the hidden field that was just updated.
                this.ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "BindDataGrid", "<script>" + "LoadDGridCont();" + "</script>");
                Session["TbHSPRLeaseContractSetting"] = dTable;
            }
            // Clears the amount, increase and waiver inputs for the next entry. The other inputs
            // keep their values.
            ContNum.Value = "";
            ContPrice.Value = "";
            IncreRate.Value = "";
            WaivBeginDate.Value = "";
            WaivEndDate.Value = "";
        }

        //更新
        protected void BtnUpdate_ServerClick(object sender, EventArgs e)
        {
            // Rebuilds the table from the client grid JSON instead of Session. Rows that the grid
            // filter had hidden are therefore missing from the table saved to Session.
            if (this.hiDGridCont.Value != "")
            {
                System.Data.DataTable dTable = Libraries.JSONHelper.JsonToDataTable(hiDGridCont.Value);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {                     
                        DataView dView = new DataView(dTable);                      
                        dView.RowFilter = " (IsDelete = 0 or  IsDelete = 2) ";
                        dView.Sort = "SetID";
                        hiDGridCont.Value = Libraries.JSONHelper.DataTableToEasyUiJson(dView.ToTable()).Replace("0:00:00", "");
                        Session["TbHSPRLeaseContractSetting"] = dTable;
                        // Registers an empty script block, so unlike btnOK this handler does not
                        // call LoadDGridCont.
                        this.ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "BindDataGrid2", "<script>" + "" + "</script>");
                    }
                }
            }
        }
        //更改收费分项的到期日
        protected void btnDridContUpdate_ServerClick(object sender, EventArgs e)
        {
            VelneRo twBr = new VelneRo(LoginSQLConnStr);
            // Uses the changed contract in Edit and See mode and the original contract in Insert
            // mode, when hiNowContID is empty.
            string settingContID = hiNowContID.Value.ToString() != "" ? hiNowContID.Value.ToString() : hiOriginalContID.Value.ToString();
            twBr.HSPR_LeaseContractSetting_UpdateDueDate(AppGlobal.StrToLong(settingContID));
            // Reloads from the database after the due-date update. This replaces the Session table
            // and the grid, so rows added or deleted only in memory are discarded.
            LoadSetting(settingContID);
            this.ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "BindDataGrid3", "<script>" + "" + "</script>");
        }

        //删除
        protected void btnDridContDel_ServerClick(object sender, EventArgs e)
        {
            // Deletes only from the in-memory table; the database rows are removed later, if at
            // all, by the save step.
            DataTable dTable = (DataTable)Session["TbHSPRLeaseContractSetting"];
            if (dTable != null)
            {
                //暂时只删除内存数据，不删除数据库里的数据
                for (int i = 0; i < dTable.Rows.Count; i++)
                {
                    // Compares each row's GUID with the IID the client posted for the row to
                    // delete.
                    if (dTable.Rows[i]["IID"].ToString() == DGridContIID.Value)
                    {
                        dTable.Rows.RemoveAt(i);
                    }
                }
                dTable.AcceptChanges();

                DataView dView = new DataView(dTable);           
                dView.RowFilter = " (IsDelete = 0 or  IsDelete = 2) ";
                dView.Sort = "SetID";
                // Publishes the rows left after the delete to the grid, using the same IsDelete
                // filter and SetID sort as the other handlers.
                hiDGridCont.Value = Libraries.JSONHelper.DataTableToEasyUiJson(dView.ToTable()).Replace("0:00:00", "");

                Session["TbHSPRLeaseContractSetting"] = dTable;

                this.ClientScript.RegisterStartupScript(this.ClientScript.GetType(), "BindDataGrid2", "<script>" + "" + "</script>");
            }
        }
        #endregion
        /// <summary>
        /// The handlers are wired before base.OnInit, so they are in place before ASP.NET raises
        /// the postback click events.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        #region  Web 窗体设计器生成的代码
        /// <summary>
        /// Links each server button to its handler. Only the buttons listed here raise server-side
        /// code.
        /// </summary>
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
        #endregion

        #region 保存、修改、提交
        /// <summary>
        /// Passes the page, the connection, the community and the hidden fields that carry the IDs,
        /// date, maker and grid JSON to ContractChangeSave.Save. The flag is 0 for save and update,
        /// and 1 for submitting for audit.
        /// </summary>
        private void SaveChange(int IsAudit)
        {
            ContractChangeSave.Save(this, LoginSQLConnStr, LoginCommID, hiID, hiOriginalContID, OriginalCustID, NewCustID,
                ChangeDate, ChangeManCode, hiDGridCont, IsAudit);
        }

        //保存
        protected void btnSaveManage_ServerClick(object sender, EventArgs e)
        {
            // Clears the record ID so Save receives an empty ID, while btnUpdateManage passes the
            // ID that is currently loaded.
            hiID.Value = "";
            SaveChange(0);
        }

        //修改
        protected void btnUpdateManage_ServerClick(object sender, EventArgs e)
        {
            // Keeps the current hiID, so Save receives the ID of the record being edited.
            SaveChange(0);
        }

        //提交审核
        protected void btnSubmiteManage_ServerClick(object sender, EventArgs e)
        {
            // Passes IsAudit 1 and keeps the current record ID, as btnUpdateManage does.
            SaveChange(1);
        }
        #endregion
    }
}
