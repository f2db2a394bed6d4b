/*
 * Server side of the lease contract register form, which ties a contract to a workflow instance
 * with type code 0015. Page_Load sets the callback class name on every request. On first load
 * only, InitData configures the WorkFlowManage control, fills the form from the database in edit
 * mode or gives it a new GUID in add mode, and then sets button visibility from the control's
 * flags. The save handlers run SaveData, which writes the contract row and then the business-list
 * row through SaveForm, and hand that row's Id and BussId to the control before SaveWorkFlow. The
 * audit handlers skip SaveData, drive only the workflow control and then close the dialog.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Libraries;
using BusinessRule;
using DBComTables;
using DBComTables.OAWorkFlow;
using ELBELIA.BLL.WorkFlow;
using ELBELIA.Model.WorkFlow;
using ELBELIA.BLL.Sys;
using ELBELIA.Model.Sys;
using ELBELIA.DBUtility;

namespace M_Main.Renting.Contract.Register
{
    public partial class Edit : System.Web.UI.Page
    {
        /// <summary>
        /// Used only for the signed-in user's code, organ code and connection string; the page
        /// derives from Page, so these come from a separate BasePage instance.
        /// </summary>
        BasePage Bp = new BasePage();

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Set on every request, postbacks included, so it is in place before any button
            // handler below calls the workflow control.
            WorkFlowManage.ClassName = "Renting_ContractCallBack";

            if (!this.Page.IsPostBack)
            {
                // OpType stays in its hidden field across postbacks, and SaveData reads it again
                // to choose between update and insert.
                if (Request["OpType"] != null)
                    OpType.Value = Request["OpType"].ToString();
                InitData();

                // Runs after InitData, so IsPrint=1 overrides the print visibility that
                // ButtonVisible set from the workflow flags; BtnPrint is shown only here.
                if(Request["IsPrint"]!=null)
                {
                    if(Request["IsPrint"].ToString()=="1")
                    {
                        BtnPrint.Visible = true;
                        BtnUsualPrint.Visible = true;
                        BtnPrintGYL.Visible = true;
                    }
                }
            }
        }

        private void InitData()
        {
            // These three settings and InstanceId must all be set before WorkFlowInit is called at
            // the end of this method.
            WorkFlowManage.ConnSql = Bp.LoginSQLConnStr;   //必填
            WorkFlowManage.InstanceTypeCode = "0015";       //必填，实例代码（租赁合同登记：0015）
            WorkFlowManage.LoginUserCode = Bp.LoginUserCode;//必填

            // The mode match ignores case; an OpType that is neither add nor edit skips both
            // branches, so no InstanceId is set here before WorkFlowInit.
            if (OpType.Value.ToLower().ToString() == "add") //必填
            {
                // -1 marks a workflow instance that does not exist yet; SaveData replaces it with
                // the business-list row Id.
                WorkFlowManage.InstanceId = "-1";//必填
                WorkFlowManage.StartUserCode = Bp.LoginUserCode.ToString();
                AddInit();
            }
            if (OpType.Value.ToLower().ToString() == "edit")
            {
                // Edit mode expects an Id query value; the contract form is loaded first, then
                // LoadBussForm looks up the workflow row by this same ID.
                ID.Value = Request["Id"].ToString();
                EditInit();
                LoadBussForm();
            }
            // Called once InstanceId and BussId are settled; ButtonVisible runs after it so that
            // it reads the button flags of the initialised instance.
            WorkFlowManage.WorkFlowInit();    //必填
            ButtonVisible();
            // With IsAssert the control gets AdminControl 1, and the return and jump buttons
            // depend only on AuditStatus being '审核中', overriding ButtonVisible; add mode sets the
            // status to '未启动', so both buttons are hidden there.
            if (Request["IsAssert"] != null)
            {
                WorkFlowManage.AdminControl = "1";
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
        /// 新增初始化：新合同的 ID(保存时作为报备表的 BussId)与审核状态
        /// </summary>
        private void AddInit()
        {
            AuditStatus.Value = "未启动";
            // This GUID stays in the ID hidden field, is inserted as the contract ID and becomes
            // BussId in SaveForm, so later edits find the workflow row by it.
            ID.Value = System.Guid.NewGuid().ToString();
            if (Request["CommID"] != null)
            {
                CommID.Value = Request["CommID"].ToString();
            }
        }

        /// <summary>
        /// 保存表单：表单各控件按名称填入合同，编辑时按 ID 更新，新增时插入；再写报备表并交给流程控件
        /// </summary>
        private void SaveData()
        {
            try
            {
                string strSql = "";
                ELBELIA.Model.Renting.Tb_Renting_Contract model = new ELBELIA.Model.Renting.Tb_Renting_Contract();
                // One row is built from the form controls and copied into the model, so only
                // fields with a matching control name get values from the form.
                DataTable dt = BaseControl.GetControlRow(frmForm);
                AppGlobal.FillModel(dt.Rows[0], model);
                if (OpType.Value.ToString().ToLower() == "edit")
                {
                    model.UpdateUserId = Bp.LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    // The update is keyed on ID, and the listed columns are left out, so an edit
                    // never overwrites the organ, audit status, start stamps and add/delete
                    // stamps.
                    strSql = SqlBuilderHelper.GetUpdateSql<ELBELIA.Model.Renting.Tb_Renting_Contract>(model, "",
                        "ID", "OrganCode,AuditStatus,WorkStartDate,WorkStartUserCode,IsDelete,AddUserId,AddTime,DelUserId,DelTime", "");
                }
                else if (OpType.Value.ToString().ToLower() == "add")
                {
                    // An insert stamps the creator, start date and organ from the session user and
                    // sets the status to '未启动'; these are the columns the edit branch excludes.
                    model.WorkStartUserCode = Bp.LoginUserCode;
                    model.WorkStartDate = DateTime.Now;
                    model.AddUserId = Bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    model.OrganCode = Bp.LoginOrganCode;
                    model.AuditStatus = "未启动";
                    model.IsDelete = 0;
                    strSql = SqlBuilderHelper.GetInsertSql<ELBELIA.Model.Renting.Tb_Renting_Contract>(model, "");
                }
                // If this throws, the catch below runs and SaveForm is skipped, so no
                // business-list row is written for a failed contract save.
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);

                // The returned row's Id becomes the workflow instance id, replacing -1 from add
                // mode, so the SaveWorkFlow that follows in each save handler is tied to this
                // contract.
                Tb_WorkFlow_BussList vBussList = SaveForm();
                WorkFlowManage.InstanceId = vBussList.Id.ToString();
                WorkFlowManage.BussId = vBussList.BussId.ToString();
            }
            catch (Exception ex)
            {
                // The message is JavaScript-string encoded so it fits inside the quoted argument;
                // the 'onError' key is what the save handlers test to stop after a failure.
                string script = "<script language=\"javascript\" >HDialog.Info('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');</script>";
                Page.ClientScript.RegisterStartupScript(GetType(), "onError", script);
            }
        }

        private void EditInit()
        {
            // Single quotes are doubled so that the ID fits inside the quoted SQL literals of all
            // four queries below.
            string contractId = ID.Value.ToString().Replace("'", "''");
            string sSql = " select * from View_Tb_Renting_ContractFilter t where t.ID='" + contractId + "' AND ISNULL(IsDelete,0)=0";
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sSql).Tables[0];
            // If no undeleted contract row matches, the form stays empty, but the three child
            // queries below still run.
            if (dt.Rows.Count > 0)
            {
                DataRow rows = dt.Rows[0];
                BaseControl.BindControl(frmForm, rows);
                // BindControl has already filled these date fields; each is rewritten as
                // yyyy-MM-dd, dropping the time part. A DBNull value gives an empty string and is
                // skipped.
                if (rows["ContractBeginTime"].ToString() != "")
                    ContractBeginTime.Value = DateTime.Parse(rows["ContractBeginTime"].ToString()).ToString("yyyy-MM-dd");
                if (rows["ContractEndTime"].ToString() != "")
                    ContractEndTime.Value = DateTime.Parse(rows["ContractEndTime"].ToString()).ToString("yyyy-MM-dd");
                if (rows["ContractRemindOfExpiraTimetion"].ToString() != "")
                    ContractRemindOfExpiraTimetion.Value = DateTime.Parse(rows["ContractRemindOfExpiraTimetion"].ToString()).ToString("yyyy-MM-dd");
                if (rows["RentFreeEndTime"].ToString() != "")
                    RentFreeEndTime.Value = DateTime.Parse(rows["RentFreeEndTime"].ToString()).ToString("yyyy-MM-dd");
                if (rows["PostPoneBeginTime"].ToString() != "")
                    PostPoneBeginTime.Value = DateTime.Parse(rows["PostPoneBeginTime"].ToString()).ToString("yyyy-MM-dd");
                if (rows["SignUpTime"].ToString() != "")
                    SignUpTime.Value = DateTime.Parse(rows["SignUpTime"].ToString()).ToString("yyyy-MM-dd");
            }
            //读取合同其他信息
            string OtherSql = "SELECT * FROM View_Tb_Renting_ContractFieldSetValueFilter WHERE ContractID='" + contractId + "' ORDER BY FieldSort";
            DataTable OtherTable = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(OtherSql).Tables[0];
            // Each child table goes into a hidden field as JSON for the browser side, or as an
            // empty string when it has no rows.
            if (OtherTable.Rows.Count > 0)
                OtherTableResult.Value = JSONHelper.FromDataTable(OtherTable);
            else
                OtherTableResult.Value = "";

            //读取租赁合同房间信息
            string RoomSql = "SELECT ID,ContractID,ContID,CommID,RoomID,RoomName,RoomSign,BuildArea,RoomChargeArea,ChargeStandard,RentCostItemID,RentCostItemName,RentBeginTime,RentEndTime,RentFreeEndTime,PostPoneBeginTime,RoomState,CheckInTime,RentOutTime FROM View_Tb_Renting_ContractRoomFilter t WHERE ISNULL(t.IsDelete,0)=0  AND t.ContractID='" + contractId + "' ORDER BY RoomID ";
            DataTable RoomTable = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(RoomSql).Tables[0];
            if (RoomTable.Rows.Count > 0)
                RoomResult.Value = JSONHelper.FromDataTable(RoomTable);
            else
                RoomResult.Value = "";
            string SettingSql = "SELECT ID,ContractID,ContID,CommID,CommName,CustID,CustName,RoomID,RoomSign,BeginDate,EndDate,DueDate,CostID,CostName,ChargeCalculation,CalculationMethod,ContPeriod,ContPrice,ChargeNumber,GuaranteeAmount,BusinessRoyaltyRatio,ContractDelinAmountStandard,ContractDelinBeginDay,ContractDelinBeginMonth FROM View_Tb_Renting_ContractSettingFilter WHERE ContractID='" + contractId + "' ORDER BY CommID,CustID,RoomID,CostID,BeginDate";
            DataTable SettingTable = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(SettingSql).Tables[0];
            if (SettingTable.Rows.Count > 0)
                SettingResult.Value = JSONHelper.FromDataTable(SettingTable);
            else
                SettingResult.Value = "";
        }

        private void ButtonVisible()
        {
            // Each button is shown only when its flag is exactly "1"; any other value, including
            // an empty one, hides it.
            BtnReadOver.Visible = WorkFlowManage.BtnReadOver == "1" ? true : false;
            BtnReturnPrevious.Visible = WorkFlowManage.BtnReturnPrevious == "1" ? true : false;
            BtnCheckNoPass.Visible = WorkFlowManage.BtnCheckNoPass == "1" ? true : false;
            BtnCheckPass.Visible = WorkFlowManage.BtnCheckPass == "1" ? true : false;
            //是否打印
            BtnUsualPrint.Visible = WorkFlowManage.BtnIsPrint == "1" ? true : false;
            BtnPrintGYL.Visible = WorkFlowManage.BtnIsPrint == "1" ? true : false;

            //是否立即执行
            if (WorkFlowManage.BtnSaveStartWorkFlow == "1")
            {
                // All three save buttons share this one flag, so saving is offered only when the
                // start-workflow flag is set.
                BtnSaveStartWorkFlow.Visible = true;
                BtnSave.Visible = true;
                BtnSaveAndClose.Visible = true;
            }
            else
            {
                BtnSaveStartWorkFlow.Visible = false;
                BtnSave.Visible = false;
                BtnSaveAndClose.Visible = false;
            }

        }

        private void LoadBussForm()
        {
            Bll_Tb_WorkFlow_BussList TBus = new Bll_Tb_WorkFlow_BussList();
            // The business-list row is found by BussId equal to the contract ID, and its Id is the
            // workflow instance id.
            DataTable dt = TBus.GetList("BussId='" + AppGlobal.ChkStr(ID.Value.ToString()) + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                DataRow rows = dt.Rows[0];
                WorkFlowManage.InstanceId = rows["Id"].ToString();
                WorkFlowManage.WorkFlowTypeId = rows["Tb_WorkFlow_FlowSort_InfoId"].ToString();
                // GetFlowSortName also sets WorkFlowIsUpdate as a side effect.
                WorkFlowManage.WorkFlowTypeName = GetFlowSortName(AppGlobal.StrToInt(WorkFlowManage.WorkFlowTypeId.ToString()));
                // The hidden BussId field holds the business-list row Id, not the BussId column;
                // SaveForm updates that row when the field is non-empty and inserts a new one when
                // it is empty.
                BussId.Value = rows["Id"].ToString();
                WorkFlowManage.BussId = rows["BussId"].ToString();
                WorkFlowManage.StartUserCode = rows["UserCode"].ToString();
                WorkFlowManage.BindRecordSource();
            }
            else
            {
                // Without a business-list row, the contract is treated like add mode: a new
                // instance started by the current user.
                WorkFlowManage.InstanceId = "-1";//必填
                WorkFlowManage.StartUserCode = Bp.LoginUserCode.ToString();
            }
        }

        /// <summary>
        /// 获取工作流名称
        /// </summary>
        /// <param name="InfoId"></param>
        /// <returns></returns>
        public string GetFlowSortName(int InfoId)
        {
            TbWorkFlowFlowSort cl = new TbWorkFlowFlowSort();
            // The int is turned into text by way of StrToLong, so only a number reaches the SQL
            // filter.
            cl.SQLEx = " AND InfoId=" + AppGlobal.StrToLong(InfoId.ToString()).ToString();
            DataTable d2 = (new TWOAWorkFlow(Bp.LoginSQLConnStr)).OAWorkFlow_FlowSort_Base_Filter(ref cl);
            // Besides the name, the first match supplies WorkFlowIsUpdate; when nothing matches,
            // that flag is left untouched and the fallback text is returned.
            if (d2.Rows.Count > 0)
            {
                WorkFlowManage.WorkFlowIsUpdate = d2.Rows[0]["IsUpdate"].ToString();
                return d2.Rows[0]["FlowSortName"].ToString();
            }
            else
                return "没有此用户";
        }

        /// <summary>
        /// 保存业务表单数据
        /// </summary>
        /// <returns></returns>
        private Tb_WorkFlow_BussList SaveForm()
        {
            Tb_WorkFlow_BussList BUS = new Tb_WorkFlow_BussList();

            Bll_Tb_WorkFlow_BussList TBus = new Bll_Tb_WorkFlow_BussList();

            BUS.UserCode = Bp.LoginUserCode.ToString();
            BUS.Tb_WorkFlow_FlowSort_InfoId = AppGlobal.StrToInt(WorkFlowManage.WorkFlowTypeId.ToString());
            BUS.Memo = "";
            // Example: SigningType X and ContractName Y give the title 租赁合同X:Y and the BType
            // 租赁合同X.
            string types = SigningType.Value.ToString();
            string titleName = "租赁合同" + types + ":" + ContractName.Value.ToString();//同[工作流实例表中的Title属性]
            BUS.TitleName = titleName;
            BUS.WorkStartDate = DateTime.Now;
            BUS.BussId = ID.Value.ToString();
            BUS.ClassName = "Renting_ContractCallBack";
            BUS.BType = "租赁合同" + types;
            BUS.OriginatorCode = Bp.LoginUserCode.ToString();
            // An empty BussId means no business-list row is known, so Add returns the new Id;
            // otherwise the row with that Id is updated with the fields set above.
            if (BussId.Value.ToString() == "")
            {
                int i = TBus.Add(BUS);
                BUS.Id = i;
            }
            else
            {
                BUS.Id = AppGlobal.StrToInt(BussId.Value.ToString());
                TBus.Update(BUS);
            }
            return BUS;
        }

        //保存关闭
        private void PageRegisUrl()
        {
            // Registered as a startup script, so HDialog.Close('1') runs when the response page
            // loads in the browser.
            string url = @"<script language=""javascript"" >HDialog.Close('1');</script>";
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onOk", url);
        }
        //保存
        protected void BtnSave_ServerClick(object sender, System.EventArgs e)
        {
            SaveData();
            // Stops when SaveData has registered 'onError', so the workflow is not saved and no
            // redirect hides the error dialog.
            if (Page.ClientScript.IsStartupScriptRegistered(GetType(), "onError")) return;

            WorkFlowManage.SaveWorkFlow();

            // Reloads the page in edit mode so that it reads the saved contract and its
            // business-list row; Request["Id"] finds the ID parameter because query keys are
            // matched without regard to case.
            Response.Redirect("/ELBELIA/M_Main/Renting/Contract/Register/Edit.aspx?OpType=edit&ID=" + ID.Value.ToString());
        }
        //保存关闭
        protected void BtnSaveAndClose_ServerClick(object sender, System.EventArgs e)
        {
            SaveData();
            if (Page.ClientScript.IsStartupScriptRegistered(GetType(), "onError")) return;
            WorkFlowManage.SaveWorkFlow();
            // The success message and the close go out together in one startup script under the
            // key 'onSave'.
            string url = @"<script language=""javascript"" >HDialog.Info('保存租赁合同成功');HDialog.Close('1');</script>";
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onSave", url);
        }

        protected void BtnSaveStartWorkFlow_ServerClick(object sender, System.EventArgs e)
        {
            SaveData();
            if (Page.ClientScript.IsStartupScriptRegistered(GetType(), "onError")) return;
            // The workflow is saved before it is started, so StartWorkFlow acts on the instance
            // that SaveData has just linked.
            WorkFlowManage.SaveWorkFlow();
            WorkFlowManage.StartWorkFlow();
            PageRegisUrl();
        }
        //已阅办结
        protected void BtnReadOver_ServerClick(object sender, EventArgs e)
        {
            // The audit actions do not call SaveData, so edits to the form fields are not written;
            // only the workflow step is recorded and saved, and then the dialog closes.
            WorkFlowManage.WorkFlowReadOver();
            WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }
        //退回上一步
        protected void BtnReturnPrevious_ServerClick(object sender, EventArgs e)
        {
            WorkFlowManage.WorkFlowReturnBack();
            WorkFlowManage.SaveWorkFlow();
            // After stepping back and saving, the flow record state for this instance and type
            // code 0015 is reset through the data layer.
            new TWOAWorkFlow(Bp.LoginSQLConnStr).OAWorkFlow_WorkFlow_FlowRecordStateInit(AppGlobal.StrToInt(WorkFlowManage.InstanceId), WorkFlowManage.InstanceTypeCode.ToString());
            PageRegisUrl();
        }
        //审核跳转下一步
        protected void btnJump_ServerClick(object sender, EventArgs e)
        {
            // btnJump is visible only on IsAssert requests while the status is '审核中'.
            WorkFlowManage.WorkFlowJumpNext();
            WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }
        //审核不通过
        protected void BtnCheckNoPass_ServerClick(object sender, EventArgs e)
        {
            WorkFlowManage.WorkFlowNoPassCheck();
            WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }
        //审核通过
        protected void BtnCheckPass_ServerClick(object sender, EventArgs e)
        {
            WorkFlowManage.WorkFlowPassCheck();
            WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }
    }
}
