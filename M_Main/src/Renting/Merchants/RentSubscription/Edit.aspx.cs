/*
 * Create and edit page for a rental subscription contract that ties the contract form to an
 * approval workflow. On first load, InitData picks add or edit from OpType. Add mints a new GUID.
 * Edit loads the contract row, puts its shop rooms and field values into hidden inputs as JSON,
 * and finds the contract's BussList workflow row. The workflow control is then initialized and
 * decides which buttons show. Save buttons run SaveData, which rewrites the contract and its child
 * rows in one SQL transaction. SaveData then records the BussList row and hands its ids to the
 * workflow control before that is saved; approval buttons only drive the workflow.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Net.Mail;
using System.Net.Sockets;

using Libraries;
using DBComTables.OAWorkFlow;
using ELBELIA.Model.WorkFlow;
using ELBELIA.Model.Renting;
using ELBELIA.BLL.WorkFlow;
using Model.SystemBase;
using ELBELIA.DBUtility;

namespace M_Main.Renting.Merchants.RentSubscription
{
    public partial class Edit : System.Web.UI.Page
    {
        protected HtmlForm frmForm;
        protected HtmlInputText CommName;
        protected HtmlInputText ContractCategory;
        protected HtmlInputText ContractTypeName;
        protected HtmlInputHidden ContractType;
        protected HtmlInputText ContractSign;
        protected HtmlInputText TreatyPlaningTypeName;
        protected HtmlInputHidden TreatyPlaningType;
        protected HtmlInputText ContractName;
        protected HtmlInputHidden LeaserCall;
        protected HtmlInputText LeaserName;
        protected HtmlInputHidden LeaserID;
        protected HtmlInputText LeaserPaperName;
        protected HtmlInputText LeaserPaperCode;
        protected HtmlInputText LeaserRegAddr;
        protected HtmlInputText LeaserPostCode;
        protected HtmlInputText LeaserLegalPeople;
        protected HtmlInputText LeaserConnectpeople;
        protected HtmlInputText LeaserConnectTel;
        protected HtmlInputHidden TenantryCall;
        protected HtmlInputText TenantryCustName;
        protected HtmlInputHidden TenantryCustID;
        protected HtmlInputText TenantryPaperName;
        protected HtmlInputText TenantryPaperCode;
        protected HtmlInputText TenantryLiveAddr;
        protected HtmlInputText TenantryPostCode;
        protected HtmlInputText TenantryLegalPeople;
        protected HtmlInputText TenantryConnectpeople;
        protected HtmlInputText TenantryConnectTel;
        protected HtmlInputText TenantryPreferentialPolicy;
        protected HtmlInputText TenantryPreferentialPolicyIdCode;
        protected HtmlInputText ContractSignBeginTime;
        protected HtmlInputText ContractSignEndTime;
        protected HtmlInputText ContractRemindOfExpiraTimetion;
        protected HtmlInputText RoomDeliveryBeginTime;
        protected HtmlInputText RoomDeliveryEndTime;
        protected HtmlInputText RentBeginTime;
        protected HtmlInputText RentEndTime;
        protected HtmlInputText ContractPeriod;
        protected HtmlInputText RoomNames;
        protected HtmlInputHidden RoomIDs;
        protected HtmlInputText RoomAddr;
        protected HtmlInputText RoomDis;
        protected HtmlInputText RoomPurpose;
        protected HtmlInputText RoomBuildArea;
        protected HtmlInputText RoomChargeArea;
        protected HtmlInputHidden ChargeCalculation;
        protected HtmlInputHidden CalculationMethod;
        protected HtmlInputText ChargeStandard;
        protected HtmlInputText ChargeUnit;
        protected HtmlInputText PropertyManageCostStandard;
        protected HtmlInputText PropertyManageCostUnit;
        protected HtmlInputText WaterCostStandard;
        protected HtmlInputText WaterCostUnit;
        protected HtmlInputText ElectricCostStandard;
        protected HtmlInputText ElectricCostUnit;
        protected HtmlInputText GasCostStandard;
        protected HtmlInputText GasCostUnit;
        protected HtmlInputText AirConditionerCostStandard;
        protected HtmlInputText AirConditionerCostUnit;
        protected HtmlInputText HeatSupplyCostStandard;
        protected HtmlInputText HeatSupplyCostUnit;
        protected HtmlInputText WasteTransportCostStandard;
        protected HtmlInputText WasteTransportCostUnit;
        protected HtmlInputText GuaranteeAmount;
        protected HtmlInputHidden TreatyPlaningTypeGuaranteeAmount;
        protected HtmlInputText GuaranteeAmountCollectionWay;
        protected HtmlInputText BusinessRoyaltyRatio;
        protected HtmlInputText BusinessRoyaltyRaiseAmount;
        protected HtmlInputHidden TreatyPlaningTypeBusinessRoyaltyRaiseAmount;
        protected HtmlInputText DepositAmount;
        protected HtmlInputText DepositCostItemName;
        protected HtmlInputHidden DepositCostItemID;
        protected HtmlInputText ChargingMode;
        protected HtmlInputText ContPeriod;
        protected HtmlInputText PaymentMethod;
        protected HtmlInputText IsModelContract;
        protected HtmlInputText ModelContractSource;
        protected HtmlInputText ModelUpdateContent;
        protected HtmlInputText ContractDescribe;
        protected HtmlInputText ContractDis;
        protected HtmlInputText Remark;
        protected HtmlInputText ContractNumber;
        protected HtmlInputText ContractPaperNumber;
        protected HtmlInputText AdjunctNumber;
        protected HtmlInputText DutyDepNameAndUserName;
        protected HtmlInputHidden DutyDepCode;
        protected HtmlInputHidden DutyUserCode;
        protected HtmlInputText SignUpTime;
        protected HtmlInputText SignUpAddress;
        protected M_Main.UserControl.BussListWorkFlow WorkFlowManage;
        protected M_Main.UserControl.BussApproved CheckLevelInfo;
        protected HtmlInputSubmit BtnReadOver;
        protected HtmlInputSubmit BtnCheckNoPass;
        protected HtmlInputSubmit btnJump;
        protected HtmlInputSubmit BtnReturnPrevious;
        protected HtmlInputSubmit BtnCheckPass;
        protected HtmlInputSubmit BtnSaveStartWorkFlow;
        protected HtmlInputSubmit BtnSaveAndClose;
        protected HtmlInputSubmit BtnSave;
        protected HtmlInputButton BtnPrint;
        /// <summary>
        /// Holds the BussList row Id, not the contract ID; empty means SaveForm must add a new
        /// BussList row.
        /// </summary>
        protected HtmlInputHidden BussId;
        protected HtmlInputHidden OpType;
        protected HtmlInputHidden CommID;
        protected HtmlInputHidden OrganCode;
        /// <summary>
        /// The contract's ID: a new GUID on add, the request Id on edit. It keys the contract, its
        /// rooms, its field values and the BussList BussId.
        /// </summary>
        protected HtmlInputHidden ID;
        /// <summary>
        /// JSON of the contract's rooms, filled by EditInit and read back by SaveData;
        /// OtherTableResult plays the same role for field values.
        /// </summary>
        protected HtmlInputHidden RoomResult;
        protected HtmlInputHidden OtherTableResult;
        /// <summary>
        /// Audit status text: 未启动 on add, loaded from the database on edit, and compared with 审核中
        /// in admin mode.
        /// </summary>
        protected HtmlInputHidden AuditStatus;

        /// <summary>
        /// Used only for the login user code and connection string; it is a separate instance
        /// created per request, not this page's base class.
        /// </summary>
        BasePage Bp = new BasePage();
        /// <summary>
        /// Set by SaveData's catch block; every save handler checks it right after SaveData and
        /// stops before touching the workflow. Each request gets a new page instance, so it starts
        /// at false.
        /// </summary>
        private bool saveFailed = false;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request, postbacks included, before any handler runs; SaveForm writes
            // the same class name into the BussList row.
            WorkFlowManage.ClassName = "Renting_RentalContractCallBack";
            if (!Page.IsPostBack)
            {
                // OpType comes from the query string only on first load; the hidden field then
                // carries it across postbacks, where SaveData reads it.
                if (Request["OpType"] != null)
                {
                    this.OpType.Value = Request["OpType"].ToString();
                }
                // IsAssert is only checked for presence, so any value turns on admin mode; the
                // visibility set here is recomputed later inside InitData.
                if (Request["IsAssert"] != null)
                {
                    this.WorkFlowManage.AdminControl = "1";
                    BtnReturnPrevious.Visible = true;
                }
                InitData();
            }
        }

        #region 页面初始化
        /// <summary>
        /// Order matters: the add or edit branch sets InstanceId and StartUserCode before
        /// WorkFlowInit. ButtonVisible must follow WorkFlowInit because it reads the Btn flags the
        /// control exposes. An OpType that is neither add nor edit skips both branches and sets no
        /// InstanceId here.
        /// </summary>
        private void InitData()
        {
            this.WorkFlowManage.ConnSql = Bp.LoginSQLConnStr;
            this.WorkFlowManage.InstanceTypeCode = "0015";
            this.WorkFlowManage.LoginUserCode = Bp.LoginUserCode;
            // Compared after ToLower, so Add or ADD also match.
            if (OpType.Value.ToLower().ToString() == "add")//新增
            {
                this.WorkFlowManage.InstanceId = "-1";
                this.WorkFlowManage.StartUserCode = Bp.LoginUserCode.ToString();
                
                this.AddInit();
            }
            if (OpType.Value.ToLower().ToString() == "edit")//编辑
            {
                // Edit mode requires an Id in the request, otherwise ToString is called on null
                // and throws. The query string lookup ignores case, which is why BtnSave's
                // redirect with ID= lands here.
                ID.Value = Request["Id"].ToString();
                // Fills the form, AuditStatus and both JSON hidden inputs from the database;
                // AuditStatus feeds the IsAssert check below.
                EditInit();
                LoadBussForm();
            }
            this.WorkFlowManage.WorkFlowInit();//初始化工作流控件
            //控制按钮是否显示
            ButtonVisible();
            // Runs after ButtonVisible, so it overrides the workflow's choice for
            // BtnReturnPrevious and btnJump. In admin mode both show only while AuditStatus is
            // 审核中; outside admin mode btnJump is always hidden.
            if (Request["IsAssert"] != null)
            {//直接进入审核页面
                this.WorkFlowManage.AdminControl = "1";
                if (AuditStatus.Value == "审核中")
                {
                    BtnReturnPrevious.Visible = true;
                    btnJump.Visible = true;
                }
                else
                {
                    BtnReturnPrevious.Visible = false;
                    btnJump.Visible = false;
                }
            }
            else
            {
                btnJump.Visible = false;
            }
        }
        /// <summary>
        /// 新增初始化：新租约的 ID(保存时作为报备表的 BussId)与审核状态
        /// </summary>
        private void AddInit()
        {
            AuditStatus.Value = "未启动";
            // The GUID becomes the contract ID and, through SaveForm, the BussId of its BussList
            // row. The hidden field keeps it across postbacks, so the child rows saved with it
            // share the same ID.
            ID.Value = System.Guid.NewGuid().ToString();
            // CommID is optional; without it the hidden field keeps its markup value.
            if (Request["CommID"] != null)
            {
                CommID.Value = Request["CommID"].ToString();
            }
        }

        /// <summary>
        /// 编辑初始化
        /// </summary>
        private void EditInit()
        {
            // Doubles each single quote so the id can sit inside the quoted SQL literals of the
            // three queries below; for example, a'b becomes a''b.
            string safeId = ID.Value.ToString().Replace("'", "''");
            //绑定租约签订信息
            string strSql = " select * from View_Tb_Renting_RentalContractFilter t where t.ID='" + safeId + "' AND ISNULL(IsDelete,0)=0";
            DataTable ContractData = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
            // With no undeleted matching row the form keeps its markup defaults, but the room and
            // field value queries still run.
            if (ContractData.Rows.Count > 0)
            {
                DataRow dr = ContractData.Rows[0];
                // The date fields are rewritten after the generic binding so each shows only
                // yyyy-MM-dd without the time part. An empty column keeps whatever the binding
                // wrote, and a non-empty value that DateTime.Parse cannot read throws.
                Libraries.BaseControl.BindControl(frmForm, dr);
                if (dr["ContractSignBeginTime"].ToString() != "") ContractSignBeginTime.Value = DateTime.Parse(dr["ContractSignBeginTime"].ToString()).ToString("yyyy-MM-dd");
                if (dr["ContractSignEndTime"].ToString() != "") ContractSignEndTime.Value = DateTime.Parse(dr["ContractSignEndTime"].ToString()).ToString("yyyy-MM-dd");

                if (dr["ContractRemindOfExpiraTimetion"].ToString() != "") ContractRemindOfExpiraTimetion.Value = DateTime.Parse(dr["ContractRemindOfExpiraTimetion"].ToString()).ToString("yyyy-MM-dd");

                if (dr["RoomDeliveryBeginTime"].ToString() != "") RoomDeliveryBeginTime.Value = DateTime.Parse(dr["RoomDeliveryBeginTime"].ToString()).ToString("yyyy-MM-dd");
                if (dr["RoomDeliveryEndTime"].ToString() != "") RoomDeliveryEndTime.Value = DateTime.Parse(dr["RoomDeliveryEndTime"].ToString()).ToString("yyyy-MM-dd");

                if (dr["RentBeginTime"].ToString() != "") RentBeginTime.Value = DateTime.Parse(dr["RentBeginTime"].ToString()).ToString("yyyy-MM-dd");
                if (dr["RentEndTime"].ToString() != "") RentEndTime.Value = DateTime.Parse(dr["RentEndTime"].ToString()).ToString("yyyy-MM-dd");

                if (dr["SignUpTime"].ToString() != "") SignUpTime.Value = DateTime.Parse(dr["SignUpTime"].ToString()).ToString("yyyy-MM-dd");
            }
            //绑定合同字段值表信息
            string strValueSql="SELECT * FROM View_Tb_Renting_ContractFieldSetValueFilter WHERE ContractID='"+safeId+"' ORDER BY FieldSort";
            DataTable dtValues = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strValueSql).Tables[0];
            // Field values come ordered by FieldSort; an empty result stores an empty string,
            // which SaveData treats as no rows.
            if (dtValues.Rows.Count > 0)
                OtherTableResult.Value = JSONHelper.FromDataTable(dtValues);
            else
                OtherTableResult.Value = "";
            //绑定商铺信息
            string strRoomsql = "SELECT ID,RentalContractID,CommID,RoomID,RoomName,RoomSign,BuildArea,RoomChargeArea,ChargeStandard,RentCostItemID,RentCostItemName,RentBeginTime,RentEndTime FROM View_Tb_Renting_RentalContractRoomFilter t WHERE ISNULL(t.IsDelete,0)=0  AND t.RentalContractID='" + safeId+"' ORDER BY RoomID ";
            DataTable dtRooms=new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strRoomsql).Tables[0];
            // Only undeleted rooms are taken, ordered by RoomID; an empty result stores an empty
            // string, which SaveData skips.
            if (dtRooms.Rows.Count > 0)
                RoomResult.Value = JSONHelper.FromDataTable(dtRooms);
            else
                RoomResult.Value = "";
        }
        #endregion

        #region 保存数据
        /// <summary>
        /// 保存数据
        /// </summary>
        private void SaveData()
        {
            // Builds one SQL batch and runs it as a single transaction: upsert of the contract
            // row, then delete and re-insert of its rooms, then delete and re-insert of its field
            // values. The BussList row is written afterwards by a separate call, and its ids go to
            // the workflow control for the handler's SaveWorkFlow. Any exception sets saveFailed
            // and shows the message in a dialog instead of propagating.
            try
            {
                string strSql = "";
                string safeId = ID.Value.ToString().Replace("'", "''");
                Tb_Renting_RentalContract model = new Tb_Renting_RentalContract();
                // The model is filled from row 0 of the table built from the posted form controls.
                DataTable dtResult = Libraries.BaseControl.GetControlRow(frmForm);
                AppGlobal.FillModel(dtResult.Rows[0], model);
                if (OpType.Value.ToString().ToLower() == "edit")//编辑
                {
                    model.UpdateUserId = Bp.LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    // Stamps update user and time. The column list passed here names CommID,
                    // OrganCode, the audit, workflow-start, add and delete columns and
                    // IsFormalSignUp; ID is passed as its own argument.
                    strSql = SqlBuilderHelper.GetUpdateSql<Tb_Renting_RentalContract>(model, "", "ID", "CommID,OrganCode,AuditStatus,WorkStartDate,WorkStartUserCode,IsDelete,AddUserId,AddTime,DelUserId,DelTime,IsFormalSignUp", "") + ";";
                }
                else if (OpType.Value.ToString().ToLower() == "add")//添加
                {
                    // New contracts start with AuditStatus 未启动, IsDelete 0 and IsFormalSignUp 否,
                    // with the current user as both starter and creator.
                    model.WorkStartUserCode = Bp.LoginUserCode;
                    model.WorkStartDate = DateTime.Now;
                    model.AddUserId = Bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    model.AuditStatus = "未启动";
                    model.IsDelete = 0;
                    model.IsFormalSignUp = "否";//是否正式签订认租协议
                    strSql = SqlBuilderHelper.GetInsertSql<Tb_Renting_RentalContract>(model, "") + ";";
                }
                // This delete runs whatever the posted room list holds, so an empty string or []
                // removes every room of the contract; the posted rows are the complete new set.
                strSql += " DELETE Tb_Renting_RentalContractRoom WHERE RentalContractID='" + safeId + "';";
                //商铺
                if (RoomResult.Value.ToString() != "" && RoomResult.Value.ToString() != "[]")
                {
                    DataTable dtRoom = JSONHelper.JsonToDataTable(RoomResult.Value.ToString());
                    foreach (DataRow dr in dtRoom.Rows)
                    {
                        Tb_Renting_RentalContractRoom roomInsertModel = new Tb_Renting_RentalContractRoom();
                        AppGlobal.FillModel(dr, roomInsertModel);
                        // Each room gets a new GUID and this contract's ID, replacing any ID or
                        // RentalContractID in the posted JSON; for example, three posted rows
                        // become three INSERT statements with three new keys.
                        roomInsertModel.ID = Guid.NewGuid().ToString();
                        roomInsertModel.RentalContractID = ID.Value.ToString();
                        roomInsertModel.IsDelete = 0;
                        roomInsertModel.AddUserId = Bp.LoginUserCode;
                        roomInsertModel.AddTime = DateTime.Now;
                        strSql += SqlBuilderHelper.GetInsertSql<Tb_Renting_RentalContractRoom>(roomInsertModel, "") + ";";
                    }
                }
                // Same replace-all rule as rooms: field values are deleted, then re-inserted from
                // OtherTableResult with new GUIDs and this ContractID.
                strSql += " DELETE Tb_Renting_ContractFieldSetValue WHERE ContractID='" + safeId + "';";
                //字段值表
                if (OtherTableResult.Value.ToString() != "" && OtherTableResult.Value.ToString() != "[]")
                {
                    DataTable dtField = JSONHelper.JsonToDataTable(OtherTableResult.Value.ToString());
                    foreach (DataRow dr in dtField.Rows)
                    {
                        Tb_Renting_ContractFieldSetValue fieldInsertModel = new Tb_Renting_ContractFieldSetValue();
                        AppGlobal.FillModel(dr, fieldInsertModel);
                        fieldInsertModel.ID = Guid.NewGuid().ToString();
                        fieldInsertModel.ContractID = ID.Value.ToString();
                        strSql += SqlBuilderHelper.GetInsertSql<Tb_Renting_ContractFieldSetValue>(fieldInsertModel, "") + ";";
                    }
                }
                // Wraps the whole batch in one transaction. On any error the CATCH rolls
                // everything back, the deletes included, and RAISERROR re-raises the original
                // message, severity and state so the batch ends with that error rather than
                // succeeding.
                strSql = "BEGIN TRAN  ADD_Tran  BEGIN TRY  " + strSql + " COMMIT TRAN; END TRY BEGIN CATCH  ROLLBACK TRAN; DECLARE @ErrorMessage NVARCHAR(4000),@ErrorSeverity VARCHAR(3999),@ErrorState VARCHAR(3999);SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE();RAISERROR(@ErrorMessage, @ErrorSeverity, @ErrorState); END CATCH  ";
                new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
                // Reached only after the transaction succeeded; the returned Id and BussId go to
                // the workflow control, which the calling handler then saves.
                Tb_WorkFlow_BussList infoModel = SaveForm();//保存BussList表
                this.WorkFlowManage.InstanceId = infoModel.Id.ToString();
                this.WorkFlowManage.BussId = infoModel.BussId.ToString();
            }
            catch (Exception ERR)
            {
                saveFailed = true;
                // The message is JavaScript-string encoded so quotes or line breaks in it cannot
                // break the single-quoted HDialog.Info argument.
                string ErrorInfo = "<script language=\"javascript\" >HDialog.Info('" + HttpUtility.JavaScriptStringEncode(ERR.Message) + "');</script>";
                Page.ClientScript.RegisterStartupScript(GetType(), "onError", ErrorInfo);
            }
        }
        #endregion

        #region 控制按钮是否显示
        /// <summary>
        /// Each flag from the workflow control must be exactly "1" to show its button. BtnSave and
        /// BtnSaveAndClose follow the BtnSaveStartWorkFlow flag, so saving is offered only when
        /// starting the workflow is.
        /// </summary>
        private void ButtonVisible()
        {
            this.BtnReadOver.Visible = this.WorkFlowManage.BtnReadOver == "1" ? true : false;
            this.BtnReturnPrevious.Visible = this.WorkFlowManage.BtnReturnPrevious == "1" ? true : false;
            this.BtnCheckNoPass.Visible = this.WorkFlowManage.BtnCheckNoPass == "1" ? true : false;
            this.BtnCheckPass.Visible = this.WorkFlowManage.BtnCheckPass == "1" ? true : false;
            this.BtnPrint.Visible = this.WorkFlowManage.BtnIsPrint == "1" ? true : false;
            if (this.WorkFlowManage.BtnSaveStartWorkFlow == "1")
            {
                this.BtnSaveStartWorkFlow.Visible = true;
                this.BtnSave.Visible = true;
                this.BtnSaveAndClose.Visible = true;
            }
            else
            {
                this.BtnSaveStartWorkFlow.Visible = false;
                this.BtnSave.Visible = false;
                this.BtnSaveAndClose.Visible = false;
            }
        }
        /// <summary>
        /// 加载表单数据，用于工作流
        /// </summary>
        private void LoadBussForm()
        {
            // Finds the BussList row whose BussId is this contract's ID. When found, its Id
            // becomes both the workflow InstanceId and the BussId hidden input, which later tells
            // SaveForm to update instead of add. With no row, the page acts as a new instance:
            // InstanceId -1 and the current user as starter.
            Bll_Tb_WorkFlow_BussList bll1 = new Bll_Tb_WorkFlow_BussList();
            //根据业务类型获取对应业务ID对应的表名，编号
            DataTable dtf = bll1.GetList("BussId='" + AppGlobal.ChkStr(ID.Value.ToString()) + "'").Tables[0];
            if (dtf.Rows.Count > 0)
            {
                DataRow dr = dtf.Rows[0];
                this.WorkFlowManage.InstanceId = dr["Id"].ToString();//获取工作流程实例ID
                this.WorkFlowManage.WorkFlowTypeId = dr["Tb_WorkFlow_FlowSort_InfoId"].ToString();//获取工作流ID
                // GetFlowSortName also sets WorkFlowIsUpdate on the control as a side effect.
                this.WorkFlowManage.WorkFlowTypeName = GetFlowSortName(AppGlobal.StrToInt(this.WorkFlowManage.WorkFlowTypeId.ToString()));
                BussId.Value = dr["Id"].ToString();
                this.WorkFlowManage.BussId = dr["BussId"].ToString();//获取业务ID

                this.WorkFlowManage.StartUserCode = dr["UserCode"].ToString();
                this.WorkFlowManage.BindRecordSource();//加载流程信息
            }
            else
            {
                this.WorkFlowManage.InstanceId = "-1";
                this.WorkFlowManage.StartUserCode = Bp.LoginUserCode.ToString();
            }
        }
        /// <summary>
        /// 获得工作流名称
        /// </summary>
        /// <param name="InfoId"></param>
        /// <returns></returns>
        public string GetFlowSortName(int InfoId)
        {
            TbWorkFlowFlowSort tbwfs = new TbWorkFlowFlowSort();
            // The int is turned into text, parsed to long and printed again, so InfoId 12 gives
            // the filter " AND InfoId=12". A missing flow sort returns the fixed text 没有此用户 and
            // leaves WorkFlowIsUpdate unchanged.
            tbwfs.SQLEx = " AND InfoId=" + AppGlobal.StrToLong(InfoId.ToString()).ToString();
            DataTable dt = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr).OAWorkFlow_FlowSort_Base_Filter(ref tbwfs);
            if (dt.Rows.Count > 0)
            {
                this.WorkFlowManage.WorkFlowIsUpdate = dt.Rows[0]["IsUpdate"].ToString();
                return dt.Rows[0]["FlowSortName"].ToString();
            }
            else
                return "没有此用户";
        }
        #endregion

        #region 认租协议--保存BussList表
        /// <summary>
        /// 多个业务保存在同一个表,BType字段用来区分是哪个业务类型
        /// </summary>
        private Tb_WorkFlow_BussList SaveForm()
        {
            #region 向BussList业务列表插入主标题
            // Writes the single BussList row for this contract. An empty BussId hidden input means
            // none was found on load, so a row is added and its new Id kept. Otherwise that Id is
            // updated with a fresh title, flow sort, start date and originator. BType 认租签约 marks
            // this business type; ContractName A gives the title 认租协议签订:A.
            Tb_WorkFlow_BussList model = new Tb_WorkFlow_BussList();
            Bll_Tb_WorkFlow_BussList bll = new Bll_Tb_WorkFlow_BussList();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.Tb_WorkFlow_FlowSort_InfoId = AppGlobal.StrToInt(WorkFlowManage.WorkFlowTypeId.ToString());
            model.Memo = "";
            string strTitleName = "认租协议签订:" + ContractName.Value.ToString();
            model.TitleName = strTitleName;
            model.WorkStartDate = DateTime.Now;
            model.BussId = ID.Value.ToString();
            model.ClassName = "Renting_RentalContractCallBack";
            model.BType = "认租签约";
            model.OriginatorCode = Bp.LoginUserCode.ToString();
            if (BussId.Value.ToString() == "")
            {
                int theId = bll.Add(model);
                model.Id = theId;
            }
            else
            {
                model.Id = AppGlobal.StrToInt(BussId.Value.ToString());
                bll.Update(model);
            }
            #endregion
            return model;
        }

        private void PageRegisUrl()
        {
            // Closes the dialog with argument '1'; BtnSaveStartWorkFlow and every workflow action
            // button end this way.
            string JavaScriptString = "<script language=\"javascript\" >HDialog.Close('1');</script>";
            Page.ClientScript.RegisterStartupScript(GetType(), "onOk", JavaScriptString);
        }
        #endregion

        #region 保存按钮
        /// <summary>
        /// 保存按钮（不关闭页面）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnSave_ServerClick(object sender, EventArgs e)
        {
            SaveData();
            // A failed SaveData has already registered its error dialog; returning skips the
            // workflow save and the redirect.
            if (saveFailed) return;
            this.WorkFlowManage.SaveWorkFlow();
            // Reloading in edit mode reruns EditInit and LoadBussForm, so the page shows the saved
            // data and now finds the BussList row.
            Response.Redirect("/ELBELIA/M_Main/Renting/Merchants/RentSubscription/Edit.aspx?OpType=edit&ID=" + ID.Value.ToString());
        }
        /// <summary>
        /// 保存并关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnSaveAndClose_ServerClick(object sender, EventArgs e)
        {
            SaveData();
            if (saveFailed) return;
            WorkFlowManage.SaveWorkFlow();
            // The success message and the close are registered as one startup script, so both run
            // after the postback renders.
            string JavaScriptString = "<script language=\"javascript\" >HDialog.Info('保存认租签约成功');HDialog.Close('1');</script>";
            Page.ClientScript.RegisterStartupScript(GetType(), "onSave", JavaScriptString);
        }

        /// <summary>
        /// 保存并启动工作流按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BtnSaveStartWorkFlow_ServerClick(object sender, EventArgs e)
        {
            SaveData();
            if (saveFailed) return;
            // SaveWorkFlow is called before StartWorkFlow, with the InstanceId and BussId that
            // SaveData set on the control.
            this.WorkFlowManage.SaveWorkFlow();
            this.WorkFlowManage.StartWorkFlow();
            PageRegisUrl();
        }
        #endregion

        #region 工作流处理
        /// <summary>
        /// Approval handlers never call SaveData, so contract field edits on these postbacks are
        /// not stored; each performs its workflow action, saves the workflow and closes the dialog.
        /// </summary>
        protected void BtnReadOver_ServerClick(object sender, EventArgs e)
        {
            this.WorkFlowManage.WorkFlowReadOver();
            WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }

        protected void BtnReturnPrevious_ServerClick(object sender, EventArgs e)
        {
            this.WorkFlowManage.WorkFlowReturnBack();
            WorkFlowManage.SaveWorkFlow();
            // After stepping back, the flow record state is reset for this instance, using
            // InstanceId parsed by StrToInt and the InstanceTypeCode.
            new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr).OAWorkFlow_WorkFlow_FlowRecordStateInit(AppGlobal.StrToInt(this.WorkFlowManage.InstanceId), this.WorkFlowManage.InstanceTypeCode.ToString());
            PageRegisUrl();
        }
        protected void btnJump_ServerClick(object sender, EventArgs e)
        {
            this.WorkFlowManage.WorkFlowJumpNext();
            WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }

        protected void BtnCheckNoPass_ServerClick(object sender, EventArgs e)
        {
            WorkFlowManage.WorkFlowNoPassCheck();
            WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }

        protected void BtnCheckPass_ServerClick(object sender, EventArgs e)
        {
            WorkFlowManage.WorkFlowPassCheck();
            WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }
        #endregion
    }
}
