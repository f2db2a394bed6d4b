/*
 * Backs a form that adds or edits a rental contract royalty record and drives its approval
 * workflow through the WorkFlowManage control. On the first request it reads OpType from the query
 * string. InitData then configures the workflow control, loads either contract defaults (add) or
 * the stored record with its workflow row (edit), and sets which buttons are visible. On postback,
 * the save buttons write the record through SaveData, which also creates or updates the workflow
 * list row via SaveForm. The approval buttons only advance the workflow and register a close
 * script. Hidden inputs such as OpType, ID, ContractID and BussId carry state between requests.
 */
namespace M_Main.Renting.Contract.Royalty
{

    using System;
    using System.Data;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Libraries;
    using ELBELIA.Model.Renting;

    public class Edit : System.Web.UI.Page
    {
        /// <summary>
        /// A separate BasePage instance used as the source of login data: connection string, user
        /// code and organ code. This page derives from Page, not from BasePage.
        /// </summary>
        BasePage Bp = new BasePage();
        protected HtmlForm mainForm;
        protected HtmlInputText CustName;
        protected HtmlInputHidden CustID;
        protected HtmlInputText ContractSign;
        protected HtmlInputHidden ContractType;
        protected HtmlInputHidden ContractID;
        protected HtmlInputHidden ContID;
        protected HtmlInputText CalculationMethodName;
        protected HtmlInputHidden ChargeCalculation;
        protected HtmlInputHidden CalculationMethod;
        protected HtmlInputHidden DelinType;
        protected HtmlInputHidden DelinDay;
        protected HtmlInputHidden DelinRates;
        protected HtmlInputHidden DelinDelay;
        protected HtmlInputHidden CommID;
        protected HtmlInputText ContPeriod;
        protected HtmlInputText GuaranteeAmount;
        protected HtmlInputText BusinessRoyaltyRatio;
        protected HtmlInputText RoomSign;
        protected HtmlInputHidden RoomID;
        protected HtmlInputText CostName;
        protected HtmlInputHidden CostID;
        protected HtmlInputText BeginDate;
        protected HtmlInputText EndDate;
        protected HtmlInputText DueDate;
        protected HtmlInputText BusinessIncome;
        protected HtmlInputText EstimatedIncome;
        protected HtmlInputText ReceivableGuaranteeAmount;
        protected HtmlInputText ReceivableRoyaltyAmount;
        protected HtmlInputText Amount;
        protected HtmlInputText Remark;
        protected M_Main.UserControl.BussListWorkFlow WorkFlowManage;
        protected M_Main.UserControl.BussApproved CheckLevelInfo;
        protected HtmlInputSubmit BtnReadOver;
        protected HtmlInputSubmit BtnCheckNoPass;
        protected HtmlInputSubmit btnJump;
        protected HtmlInputSubmit BtnReturnPrevious;
        protected HtmlInputSubmit BtnCheckPass;
        protected HtmlInputSubmit BtnSaveStartWorkFlow;
        protected HtmlInputSubmit BtnSave;
        /// <summary>
        /// Holds the mode, "add" or "edit", copied from the query string on first load. Because it
        /// is a hidden input it posts back, so SaveData can still branch on it.
        /// </summary>
        protected HtmlInputHidden OpType;
        /// <summary>
        /// Key of the royalty record: a new GUID in add mode, or the Id query value in edit mode.
        /// SaveForm also stores it as the workflow row's BussId.
        /// </summary>
        protected HtmlInputHidden ID;
        /// <summary>
        /// Id of the matching workflow list row, set by LoadBussForm. SaveForm inserts a new row
        /// when this is empty and updates that row otherwise.
        /// </summary>
        protected HtmlInputHidden BussId;
        protected HtmlInputHidden AuditStatus;
        protected HtmlInputHidden GuaranteeAmountCollectionWay;
        protected HtmlInputHidden BusinessRoyaltyRaiseAmount;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request, postbacks included, so the control carries the same callback
            // class name that SaveForm records on the workflow row.
            this.WorkFlowManage.ClassName = "Renting_ContractRoyaltyCallBack";
            if (!this.Page.IsPostBack)
            {
                // Without OpType in the query string, the field keeps its rendered value, and
                // InitData acts only on "add" or "edit".
                if (Request["OpType"] != null)
                {
                    this.OpType.Value = Request["OpType"].ToString();
                }
                this.InitData();
            }
        }

        private void InitData()
        {
            // Connection, instance type code and user are assigned before WorkFlowInit runs
            // further down. The type code is reused later by the return-back handler.
            this.WorkFlowManage.ConnSql = Bp.LoginSQLConnStr;
            this.WorkFlowManage.InstanceTypeCode = "0015";
            this.WorkFlowManage.LoginUserCode = Bp.LoginUserCode;
            // The mode comparison ignores case, so "Add" or "ADD" also match. Any other value
            // skips both branches, and only the workflow setup below runs.
            if (this.OpType.Value.ToLower().ToString() == "add")
            {
                // "-1" marks that no workflow instance exists yet, and the current user becomes
                // the starter.
                this.WorkFlowManage.InstanceId = "-1";
                this.WorkFlowManage.StartUserCode = Bp.LoginUserCode.ToString();
                this.AddInit();
            }
            if (this.OpType.Value.ToLower().ToString() == "edit")
            {
                // Edit mode takes the record key from the Id query value. EditInit then fills the
                // form, and LoadBussForm finds the workflow row keyed by that same ID.
                this.ID.Value = Request["Id"].ToString();
                this.EditInit();
                this.LoadBussForm();
            }
            // ButtonVisible runs after WorkFlowInit and reads the button flags from the workflow
            // control as they stand at that point.
            this.WorkFlowManage.WorkFlowInit();
            this.ButtonVisible();
            // Only the presence of IsAssert matters, not its value. It puts the control into admin
            // mode and overrides ButtonVisible for the return and jump buttons: both are shown
            // only when AuditStatus equals the literal tested here, and hidden otherwise. Without
            // IsAssert the jump button is always hidden, and the return button keeps the result
            // from ButtonVisible.
            if (Request["IsAssert"] != null)
            {
                this.WorkFlowManage.AdminControl = "1";
                if (this.AuditStatus.Value == "审核中")
                {
                    this.BtnReturnPrevious.Visible = true;
                    this.btnJump.Visible = true;
                }
                else
                {
                    this.BtnReturnPrevious.Visible = false;
                    this.btnJump.Visible = false;
                }
            }
            else
            {
                this.btnJump.Visible = false;
            }
        }

        private void AddInit()
        {
            // A new record starts with the same status literal that SaveData writes on insert,
            // plus a fresh GUID key.
            this.AuditStatus.Value = "未启动";
            this.ID.Value = System.Guid.NewGuid().ToString();
            if (Request["ContractID"] != null)
            {
                ContractID.Value = Request["ContractID"].ToString();
                // Single quotes in the contract ID are doubled so the ID stays inside the SQL
                // string literal. Rows flagged as deleted are excluded, with a NULL IsDelete
                // counted as 0.
                string strSql = " select * from View_Tb_Renting_ContractFilter t where t.ID='" + this.ContractID.Value.ToString().Replace("'", "''") + "' " + " AND ISNULL(IsDelete,0)=0";
                DataTable Dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0]  ;
                // If no contract row matches, only ContractID is set, and the other contract
                // fields keep their rendered values.
                if (Dt.Rows.Count > 0)
                {
                    DataRow dr = Dt.Rows[0];
                    this.ContID.Value = dr["ContID"].ToString();
                    this.ContractSign.Value = dr["ContractSign"].ToString();
                    this.ContractType.Value = dr["ContractType"].ToString();
                    this.GuaranteeAmountCollectionWay.Value = dr["GuaranteeAmountCollectionWay"].ToString();
                    // A NULL column gives "" from ToString, so a missing raise amount is shown as
                    // "0.00".
                    if (dr["BusinessRoyaltyRaiseAmount"].ToString() == "")
                    {
                        this.BusinessRoyaltyRaiseAmount.Value = "0.00";
                    }
                    else
                    {
                        this.BusinessRoyaltyRaiseAmount.Value = dr["BusinessRoyaltyRaiseAmount"].ToString();
                    }
                }
            }
        }

        private void EditInit()
        {
            // Loads the non-deleted royalty row by ID, with quotes doubled. If no row matches, the
            // form keeps its rendered values.
            string strSql = " select * from View_Tb_Renting_ContractRoyaltyFilter t where t.ID='" + ID.Value.ToString().Replace("'", "''") + "' "+ " AND ISNULL(IsDelete,0)=0";           
            DataTable Dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
            if (Dt.Rows.Count > 0)
            {
                DataRow dr = Dt.Rows[0];
                // BindControl fills the form controls from the row first. The three dates are then
                // rewritten as yyyy-MM-dd, replacing the bound text. DateTime.Parse uses the
                // current culture and throws if a date column is empty.
                BaseControl.BindControl(this.mainForm, dr);
                this.BeginDate.Value = System.DateTime.Parse(dr["BeginDate"].ToString()).ToString("yyyy-MM-dd");
                this.EndDate.Value = System.DateTime.Parse(dr["EndDate"].ToString()).ToString("yyyy-MM-dd");
                this.DueDate.Value = System.DateTime.Parse(dr["DueDate"].ToString()).ToString("yyyy-MM-dd");
            }
        }

        //保存表单
        private void SaveData()
        {
            // Any failure while building the SQL, writing the record or saving the workflow row is
            // caught and turned into a startup script registered under the key "onError". The save
            // handlers test for that key so they stop before touching the workflow.
            try
            {               
                string strSql = "";
                Tb_Renting_ContractRoyalty model = new Tb_Renting_ContractRoyalty();
                // GetControlRow turns the form controls into a table, and FillModel copies its
                // first row into the model.
                DataTable dt = BaseControl.GetControlRow(this.mainForm);
                AppGlobal.FillModel(dt.Rows[0], model);
                if (this.OpType.Value.ToString().ToLower() == "edit")
                {
                    model.UpdateUserId = Bp.LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    // On edit, only the update user and time are stamped on the model.
                    // GetUpdateSql receives the model, "ID", and a list naming the contract,
                    // organ, status, workflow-start, add and delete columns.
                    strSql = SqlBuilderHelper.GetUpdateSql<Tb_Renting_ContractRoyalty>(model, "",
                      "ID", "ContID,ContractID,ContractSign,ContractType,OrganCode,AuditStatus,WorkStartDate,WorkStartUserCode,IsDelete,AddUserId,AddTime,DelUserId,DelTime", "");
                }
                else if (this.OpType.Value.ToString().ToLower() == "add")
                {
                    // On add, the starter, creation stamps, organ, initial status and IsDelete 0
                    // are filled in before the insert is built.
                    model.WorkStartUserCode = Bp.LoginUserCode;
                    model.WorkStartDate = DateTime.Now;
                    model.AddUserId = Bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    model.OrganCode = Bp.LoginOrganCode;
                    model.AuditStatus = "未启动";
                    model.IsDelete = 0;
                    strSql = SqlBuilderHelper.GetInsertSql<Tb_Renting_ContractRoyalty>(model, "");
                }
               
                // The record is written before SaveForm runs, so if this write throws, the
                // workflow row is neither created nor updated.
                new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
                
                ELBELIA.Model.WorkFlow.Tb_WorkFlow_BussList vBussList = this.SaveForm();
                // Replaces the "-1" placeholder with the workflow row's Id and the record key,
                // ahead of the SaveWorkFlow and StartWorkFlow calls in the save handlers.
                this.WorkFlowManage.InstanceId = vBussList.Id.ToString();
                this.WorkFlowManage.BussId = vBussList.BussId.ToString();
            }
            catch (System.Exception ex)
            {
                string script = "<script language=\"javascript\" >HDialog.Info('" + System.Web.HttpUtility.JavaScriptStringEncode(ex.Message) + "');</script>";
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onError", script);
            }
        }

        //按钮权限控制
        private void ButtonVisible()
        {
            // Each approval button is shown only when its workflow flag is exactly "1". Save and
            // save-and-start share the BtnSaveStartWorkFlow flag.
            this.BtnReadOver.Visible = (this.WorkFlowManage.BtnReadOver == "1" ? true : false);
            this.BtnReturnPrevious.Visible = (this.WorkFlowManage.BtnReturnPrevious == "1" ? true : false);
            this.BtnCheckNoPass.Visible = (this.WorkFlowManage.BtnCheckNoPass == "1" ? true : false);
            this.BtnCheckPass.Visible = (this.WorkFlowManage.BtnCheckPass == "1" ? true : false);
            if (this.WorkFlowManage.BtnSaveStartWorkFlow == "1")
            {
                this.BtnSaveStartWorkFlow.Visible = true;
                this.BtnSave.Visible = true;
            }
            else
            {
                this.BtnSaveStartWorkFlow.Visible = false;
                this.BtnSave.Visible = false;
            }
        }

        //加载审批表单
        private void LoadBussForm()
        {            
             
            ELBELIA.BLL.WorkFlow.Bll_Tb_WorkFlow_BussList objWh = new ELBELIA.BLL.WorkFlow.Bll_Tb_WorkFlow_BussList();
            // Finds the workflow row whose BussId equals this record's ID. ChkStr is applied to
            // the ID before it goes into the filter.
            DataTable vDataB = objWh.GetList("BussId='" + AppGlobal.ChkStr(this.ID.Value.ToString()) + "'").Tables[0];
            if (vDataB.Rows.Count > 0)
            {
                DataRow vRow = vDataB.Rows[0];
                this.WorkFlowManage.InstanceId = vRow["Id"].ToString();
                this.WorkFlowManage.WorkFlowTypeId = vRow["Tb_WorkFlow_FlowSort_InfoId"].ToString();
                // GetFlowSortName also sets WorkFlowIsUpdate on the control, as a side effect.
                this.WorkFlowManage.WorkFlowTypeName = GetFlowSortName(AppGlobal.StrToInt(this.WorkFlowManage.WorkFlowTypeId.ToString()));
                // The hidden BussId receives the row's own Id, while the control's BussId receives
                // the row's BussId, which is the record key. SaveForm checks the hidden field to
                // choose between update and insert.
                this.BussId.Value = vRow["Id"].ToString();
                this.WorkFlowManage.BussId = vRow["BussId"].ToString();
                this.WorkFlowManage.StartUserCode = vRow["UserCode"].ToString();               
                //加载流程表单
                this.WorkFlowManage.BindRecordSource();
            }
            else
            {
                // With no workflow row for this record yet, the page behaves as in add mode: "-1"
                // as the instance and the current user as the starter.
                this.WorkFlowManage.InstanceId = "-1";
                this.WorkFlowManage.StartUserCode = Bp.LoginUserCode.ToString();
            }
        }

        //取得流程名称,不依赖于子控件的值，因为开始流程时需要读取值
        public string GetFlowSortName(int InfoId)
        {
            DBComTables.OAWorkFlow.TbWorkFlowFlowSort odt = new DBComTables.OAWorkFlow.TbWorkFlowFlowSort();
            // InfoId is converted through StrToLong and appended as a numeric filter, so no
            // quoting is needed.
            odt.SQLEx = " AND InfoId=" + AppGlobal.StrToLong(InfoId.ToString());
            DataTable vdt = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr).OAWorkFlow_FlowSort_Base_Filter(ref odt);
            if (vdt.Rows.Count > 0)
            {
                // Copies IsUpdate from the first matching row onto the control and returns that
                // row's name. If no row matches, it returns the fallback literal and leaves
                // WorkFlowIsUpdate unchanged.
                this.WorkFlowManage.WorkFlowIsUpdate = vdt.Rows[0]["IsUpdate"].ToString();
                return vdt.Rows[0]["FlowSortName"].ToString();
            }
            else
                return "没有此用户";
        }

        //保存表单
        private ELBELIA.Model.WorkFlow.Tb_WorkFlow_BussList SaveForm()
        {
            ELBELIA.Model.WorkFlow.Tb_WorkFlow_BussList model = new ELBELIA.Model.WorkFlow.Tb_WorkFlow_BussList();
            ELBELIA.BLL.WorkFlow.Bll_Tb_WorkFlow_BussList objWh = new ELBELIA.BLL.WorkFlow.Bll_Tb_WorkFlow_BussList();
            model.UserCode = Bp.LoginUserCode.ToString();
            // The flow type comes from the control's WorkFlowTypeId, parsed by StrToInt.
            model.Tb_WorkFlow_FlowSort_InfoId = AppGlobal.StrToInt(this.WorkFlowManage.WorkFlowTypeId.ToString());
            model.Memo = "";
            model.OriginatorCode = Bp.LoginUserCode.ToString();
            string strTitleName = "";
            // Reads the contract again only to build the title. A found contract gives the prefix,
            // a colon and its ContractName; otherwise the title is the prefix alone.
            string strSql = " select * from View_Tb_Renting_ContractFilter t where t.ID='" + this.ContractID.Value.ToString().Replace("'", "''") + "' " + " AND ISNULL(IsDelete,0)=0";
            DataTable Dt1 = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
            if (Dt1.Rows.Count > 0)
            {
                DataRow dr = Dt1.Rows[0];
                strTitleName = "租赁合同提成:" + dr["ContractName"].ToString();
            }
            else
            {
                strTitleName = "租赁合同提成";
            }
            model.TitleName = strTitleName;
            model.WorkStartDate = DateTime.Now;
            // BussId links the workflow row to the record key, and ClassName matches the name
            // Page_Load assigns to the control.
            model.BussId = this.ID.Value.ToString();
            model.ClassName = "Renting_ContractRoyaltyCallBack";
            model.BType = "租赁合同提成";
            // An empty hidden BussId means no row is known yet, so Add inserts one and its
            // returned id becomes model.Id. Otherwise the stored Id is reused for Update. The
            // hidden field itself is not changed here.
            if (this.BussId.Value.ToString() == "")
            {
                Int32 iId = objWh.Add(model);
                model.Id = iId;
            }
            else
            {
                model.Id = AppGlobal.StrToInt(this.BussId.Value.ToString());
                objWh.Update(model);
            }
            return model;
        }

        //流程控件引用
        private void PageRegisUrl()
        {
            // Registered under "onOk". The script calls HDialog.Close with '1', the same argument
            // the save-success script passes.
            string WorkFlowsUrl = "<script language=\"javascript\" >HDialog.Close('1');</script>";
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onOk", WorkFlowsUrl);
        }

        protected void BtnSave_ServerClick(object sender, System.EventArgs e)
        {
            this.SaveData();
            // SaveData catches its own exceptions, so the "onError" registration is the only sign
            // that it failed. Returning here keeps SaveWorkFlow and the success message from
            // running after a failed save.
            if (this.Page.ClientScript.IsStartupScriptRegistered(this.GetType(), "onError"))
            {
                return;
            }
            WorkFlowManage.SaveWorkFlow();
            string script = "<script language=\"javascript\" >HDialog.Info('保存租赁合同提成成功');HDialog.Close('1');</script>";
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onSave", script);
        }

        protected void BtnSaveStartWorkFlow_ServerClick(object sender, System.EventArgs e)
        {
            this.SaveData();
            if (this.Page.ClientScript.IsStartupScriptRegistered(this.GetType(), "onError"))
            {
                return;
            }
            // Order is save, then start. After StartWorkFlow the close script is registered with
            // no success message.
            this.WorkFlowManage.SaveWorkFlow();
            this.WorkFlowManage.StartWorkFlow();
            this.PageRegisUrl();
        }

        protected void BtnReadOver_ServerClick(object sender, System.EventArgs e)
        {
            // The approval handlers do not call SaveData, so changes typed into the form fields
            // are not written. Each performs its workflow action, saves the workflow, then
            // registers the close script.
            this.WorkFlowManage.WorkFlowReadOver();
            this.WorkFlowManage.SaveWorkFlow();
            this.PageRegisUrl();
        }

        protected void BtnReturnPrevious_ServerClick(object sender, System.EventArgs e)
        {
            this.WorkFlowManage.WorkFlowReturnBack();
            this.WorkFlowManage.SaveWorkFlow();
            // Runs after SaveWorkFlow, using the instance id parsed by StrToInt and the type code
            // that InitData assigned.
            new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr).OAWorkFlow_WorkFlow_FlowRecordStateInit(AppGlobal.StrToInt(this.WorkFlowManage.InstanceId), this.WorkFlowManage.InstanceTypeCode.ToString());//表示当前流程记录初始化，以便重新回退
            this.PageRegisUrl();
        }

        protected void btnJump_ServerClick(object sender, System.EventArgs e)
        {
            this.WorkFlowManage.WorkFlowJumpNext();
            this.WorkFlowManage.SaveWorkFlow();
            this.PageRegisUrl();
        }

        protected void BtnCheckNoPass_ServerClick(object sender, System.EventArgs e)
        {
            this.WorkFlowManage.WorkFlowNoPassCheck();
            this.WorkFlowManage.SaveWorkFlow();
            this.PageRegisUrl();
        }

        protected void BtnCheckPass_ServerClick(object sender, System.EventArgs e)
        {
            this.WorkFlowManage.WorkFlowPassCheck();
            this.WorkFlowManage.SaveWorkFlow();
            this.PageRegisUrl();
        }
    }
}
