/*
 * Shows and saves the change request for a rental contract, and drives its approval workflow
 * through the WorkFlowManage control. On first load, InitData copies the request parameters into
 * hidden fields. It then fills the form from the contract (add) or from the change record (edit),
 * and loads the room, charge-setting and extra-field data as JSON strings for the client. The
 * buttons post back to handlers that call SaveData. SaveData writes the change record and its
 * workflow list entry, then passes the entry's Id and BussId to WorkFlowManage, which the handler
 * then saves, starts or advances. The hidden fields OpType, ID, ContractID, AuditStatus and BussId
 * carry state between requests, and every step reads them.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Libraries;
using ELBELIA.Model.Renting;
using DBComTables.OAWorkFlow;
using BusinessRule;
using ELBELIA.Model.WorkFlow;
using ELBELIA.BLL.WorkFlow;


namespace M_Main.Renting.Contract.Change
{
    public partial class Edit : System.Web.UI.Page
    {
        /// <summary>
        /// Supplies the connection string, login user code and organisation code used by every
        /// query and workflow call on this page.
        /// </summary>
        private BasePage Bp = new BasePage();

        /// <summary>
        /// The callback class name is set before the postback check, so button handlers on later
        /// postbacks also see it; the request values are copied into hidden fields only on first
        /// load so they survive postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            WorkFlowManage.ClassName = "Renting_ContractChangeCallBack";
            if (!this.Page.IsPostBack)
            {
                // OpType picks the add or edit branch in both InitData and SaveData; any other
                // value, or none, runs neither branch.
                if (Request["OpType"] != null)
                {
                    OpType.Value = Request["OpType"].ToString();
                }

                //合同
                if (Request["ContractID"] != null)
                {
                    ContractID.Value = Request["ContractID"].ToString();
                }
                if (Request["ContID"] != null)
                {
                    ContID.Value = Request["ContID"].ToString();
                }

                InitData();
            }
        }

        /// <summary>
        /// Sets up WorkFlowManage, loads the form for add or edit, then loads room and setting
        /// data. That data load must come after AddInit or EditInit, because those fill
        /// AuditStatus, which picks the data source. WorkFlowInit runs before ButtonVisible, which
        /// reads the Btn flags on WorkFlowManage.
        /// </summary>
        private void InitData()
        {
            WorkFlowManage.ConnSql = Bp.LoginSQLConnStr;
            WorkFlowManage.InstanceTypeCode = "0015"; //租赁合同变更
            WorkFlowManage.LoginUserCode = Bp.LoginUserCode;
            // The text is lower-cased first, so "Add" and "ADD" also match; an InstanceId of "-1"
            // means no workflow instance exists yet.
            if (OpType.Value.ToLower().ToString() == "add")
            {
                WorkFlowManage.InstanceId = "-1";
                WorkFlowManage.StartUserCode = Bp.LoginUserCode.ToString();
                AddInit();
            }

            if (OpType.Value.ToLower().ToString() == "edit")
            {

                // Edit mode needs an Id in the request; the saved-record redirect supplies it as
                // "ID", and the request lookup is case-insensitive.
                ID.Value = Request["Id"].ToString();
                // EditInit must run first so the form and AuditStatus hold the stored change;
                // LoadBussForm then links the workflow list entry whose BussId equals this ID.
                EditInit();
                LoadBussForm();
            }

            // After approval, rooms and settings come from the contract's own views; before that,
            // they come from the change views, which hold the edited copies.
            if (AuditStatus.Value.ToString() == "已审核")
            {
                // Single quotes in the contract ID are doubled so the value stays inside the SQL
                // string literal.
                string roomSql = "SELECT ID,ContractID,ContID,CommID,RoomID,RoomName,RoomSign,BuildArea,RoomChargeArea,ChargeStandard,RentCostItemID,RentCostItemName,RentBeginTime,RentEndTime,RentFreeEndTime,PostPoneBeginTime,RoomState,CheckInTime,RentOutTime FROM View_Tb_Renting_ContractRoomFilter t WHERE ISNULL(t.IsDelete,0)=0  AND t.ContractID='" + ContractID.Value.Replace("'", "''") + "' ORDER BY RoomID ";
                DataTable roomDt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(roomSql).Tables[0];
                // An empty result gives an empty string, not an empty JSON array, so the client
                // must treat "" as no rows.
                if (roomDt.Rows.Count > 0)
                    RoomResult.Value = JSONHelper.FromDataTable(roomDt);
                else
                    RoomResult.Value = "";


                string setSql = "SELECT ID,ContractID,ContID,CommID,CommName,CustID,CustName,RoomID,RoomSign,BeginDate,EndDate,DueDate,CostID,CostName,ChargeCalculation,CalculationMethod,ContPeriod,ContPrice,ChargeNumber,GuaranteeAmount,BusinessRoyaltyRatio,ContractDelinAmountStandard,ContractDelinBeginDay,ContractDelinBeginMonth FROM View_Tb_Renting_ContractSettingFilter WHERE ContractID='" + ContractID.Value.Replace("'", "''") + "' ORDER BY CommID,CustID,RoomID";
                DataTable setDt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(setSql).Tables[0];
                if (setDt.Rows.Count > 0)
                    SettingResult.Value = JSONHelper.FromDataTable(setDt);
                else
                    SettingResult.Value = "";
            }
            else
            {
                // The change view also returns Tb_Renting_ContractRoomID, which links each edited
                // room row back to its contract row.
                string roomSql = "SELECT ID,Tb_Renting_ContractRoomID,ContractID,ContID,CommID,RoomID,RoomName,RoomSign,BuildArea,RoomChargeArea,ChargeStandard,RentCostItemID,RentCostItemName,RentBeginTime,RentEndTime,RentFreeEndTime,PostPoneBeginTime,RoomState,CheckInTime,RentOutTime FROM View_Tb_Renting_ContractChangeRoomFilter t WHERE ISNULL(t.IsDelete,0)=0  AND t.ContractID='" + ContractID.Value.Replace("'", "''") + "' ORDER BY RoomID ";
                DataTable roomDt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(roomSql).Tables[0];
                if (roomDt.Rows.Count > 0)
                    RoomResult.Value = JSONHelper.FromDataTable(roomDt);
                else
                    RoomResult.Value = "";


                // ISNULL turns a missing link into an empty string, so setting rows added in the
                // change carry '' instead of null.
                string setSql = "SELECT ID,ISNULL(Tb_Renting_ContractSettingID,'') as Tb_Renting_ContractSettingID,ContractID,ContID,CommID,CommName,CustID,CustName,RoomID,RoomSign,BeginDate,EndDate,DueDate,CostID,CostName,ChargeCalculation,CalculationMethod,ContPeriod,ContPrice,ChargeNumber,GuaranteeAmount,BusinessRoyaltyRatio,ContractDelinAmountStandard,ContractDelinBeginDay,ContractDelinBeginMonth FROM View_Tb_Renting_ContractChangeSettingFilter WHERE ContractID='" + ContractID.Value.Replace("'", "''") + "' ORDER BY CommID,CustID,RoomID";
                DataTable setDt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(setSql).Tables[0];
                if (setDt.Rows.Count > 0)
                    SettingResult.Value = JSONHelper.FromDataTable(setDt);
                else
                    SettingResult.Value = "";

            }

            //合同其它字段
            string mysql = "SELECT * FROM View_Tb_Renting_ContractFieldSetValueFilter"
                           + " WHERE ContractID='" + ContractID.Value.Replace("'", "''") + "' ORDER BY FieldSort";
            // The contract's extra field values are ordered by FieldSort, so the client receives
            // them in display order.
            DataTable myDt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(mysql).Tables[0];
            if (myDt.Rows.Count > 0)
                OtherTableResult.Value = JSONHelper.FromDataTable(myDt);
            else
                OtherTableResult.Value = "";



            WorkFlowManage.WorkFlowInit();
            //按钮权限设置
            ButtonVisible();

            // An IsAssert parameter turns on admin control; the return and jump buttons are then
            // shown only while the status is "审核中", overriding what ButtonVisible set for
            // BtnReturnPrevious. Without IsAssert, jump is always hidden.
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
        /// 新增初始化：变更单的 ID(保存时作为报备表的 BussId)与审核状态，表单先取所变更合同的内容
        /// </summary>
        private void AddInit()
        {
            // Runs only when a contract ID was passed; the query is parameterised, and only a
            // contract row that is not deleted fills the form.
            if (ContractID.Value != "")
            {
                string sql = " select * from View_Tb_Renting_ContractFilter t where t.ID=@ID AND ISNULL(IsDelete,0)=0";
                DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql, new System.Data.SqlClient.SqlParameter("@ID", ContractID.Value)).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    BaseControl.BindControl(frmForm, dt.Rows[0]);
                    // ContractID takes the contract row's own ID after binding.
                    ContractID.Value = dt.Rows[0]["ID"].ToString();
                }
            }
            // Both values are set after binding, so the new change gets its own GUID key and
            // status even if the bound row also filled those fields; the GUID later becomes the
            // BussId of the workflow list entry.
            AuditStatus.Value = "未启动";
            ID.Value = System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 保存表单：表单各控件按名称填入变更单，编辑时按 ID 更新，新增时插入；再写报备表并交给流程控件
        /// </summary>
        private void SaveData()
        {
            // Any failure is caught and reported through a startup script under the "onError" key;
            // the save handlers check that key and stop before touching the workflow.
            try
            {
                string strSql = "";
                Tb_Renting_ContractChange model = new Tb_Renting_ContractChange();
                // Every form control is read by name into one row, and FillModel copies that row
                // onto the change model.
                DataTable dt = BaseControl.GetControlRow(frmForm);
                AppGlobal.FillModel(dt.Rows[0], model);
                if (OpType.Value.ToString().ToLower() == "edit")
                {
                    model.UpdateUserId = Bp.LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    // The update is keyed by ID and leaves out the listed columns, so the contract
                    // link, status, workflow start and creation and deletion data are not changed
                    // by the form.
                    strSql = SqlBuilderHelper.GetUpdateSql<Tb_Renting_ContractChange>(model, "",
                        "ID", "ContID,ContractID,OrganCode,AuditStatus,WorkStartDate,WorkStartUserCode,IsDelete,AddUserId,AddTime,DelUserId,DelTime", "");
                }
                else if (OpType.Value.ToString().ToLower() == "add")
                {
                    // A new change records the current user and time as starter and creator, the
                    // user's organisation, a not-started status and IsDelete 0.
                    model.WorkStartUserCode = Bp.LoginUserCode;
                    model.WorkStartDate = DateTime.Now;
                    model.AddUserId = Bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    model.OrganCode = Bp.LoginOrganCode;
                    model.AuditStatus = "未启动";
                    model.IsDelete = 0;
                    strSql = SqlBuilderHelper.GetInsertSql<Tb_Renting_ContractChange>(model, "");
                }
                new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);

                // The list entry's Id and BussId are handed to WorkFlowManage, so the SaveWorkFlow
                // and StartWorkFlow calls that follow act on this change's instance.
                Tb_WorkFlow_BussList vBussList = SaveForm();
                WorkFlowManage.InstanceId = vBussList.Id.ToString();
                WorkFlowManage.BussId = vBussList.BussId.ToString();
            }
            catch (Exception ex)
            {
                // The message is JavaScript-encoded, so quotes in it cannot end the single-quoted
                // argument.
                string script = "<script language=\"javascript\" >HDialog.Info('" + HttpUtility.JavaScriptStringEncode(ex.Message) + "');</script>";
                Page.ClientScript.RegisterStartupScript(GetType(), "onError", script);
            }
        }

        /// <summary>
        /// 编辑初始化
        /// </summary>
        private void EditInit()
        {
            // Loads the stored change that is not deleted and binds it to the form, then rewrites
            // each non-empty date as yyyy-MM-dd so a stored time part is dropped. Empty values are
            // skipped, because DateTime.Parse throws on an empty string.
            string sql = " select * from View_Tb_Renting_ContractChangeFilter t where t.ID='" +
                        ID.Value.ToString().Replace("'", "''") +
                        "' AND ISNULL(IsDelete,0)=0";
            DataTable mydt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            if (mydt.Rows.Count > 0)
            {
                DataRow dr = mydt.Rows[0];
                BaseControl.BindControl(frmForm, dr);
                if (dr["ContractBeginTime"].ToString() != "")
                    ContractBeginTime.Value = DateTime.Parse(dr["ContractBeginTime"].ToString()).ToString("yyyy-MM-dd");
                if (dr["ContractEndTime"].ToString() != "")
                    ContractEndTime.Value = DateTime.Parse(dr["ContractEndTime"].ToString()).ToString("yyyy-MM-dd");
                if ((dr["ContractRemindOfExpiraTimetion"].ToString() != ""))
                    ContractRemindOfExpiraTimetion.Value = DateTime.Parse(dr["ContractRemindOfExpiraTimetion"].ToString())
                                                                   .ToString("yyyy-MM-dd");
                if (dr["RentFreeEndTime"].ToString() != "")
                    RentFreeEndTime.Value = DateTime.Parse(dr["RentFreeEndTime"].ToString()).ToString("yyyy-MM-dd");

                if (dr["PostPoneBeginTime"].ToString() != "")
                    PostPoneBeginTime.Value = DateTime.Parse(dr["PostPoneBeginTime"].ToString()).ToString("yyyy-MM-dd");

                if (dr["SignUpTime"].ToString() != "")
                    SignUpTime.Value = DateTime.Parse(dr["SignUpTime"].ToString()).ToString("yyyy-MM-dd");


                // The contract period in days is copied as text only when present.
                if ((dr["ContractPeriodDay"].ToString() != ""))
                {
                    ContractPeriodDay.Value = dr["ContractPeriodDay"].ToString();
                }

            }
        }

        #region  审批流程

        /// <summary>
        /// 按钮显示控制
        /// </summary>
        private void ButtonVisible()
        {
            // Each button is visible only when its flag is exactly "1"; the three save buttons
            // share the BtnSaveStartWorkFlow flag.
            BtnReadOver.Visible = (WorkFlowManage.BtnReadOver == "1" ? true : false);
            BtnReturnPrevious.Visible = (WorkFlowManage.BtnReturnPrevious == "1" ? true : false); ;
            BtnCheckNoPass.Visible = (WorkFlowManage.BtnCheckNoPass == "1" ? true : false); ;
            BtnCheckPass.Visible = (WorkFlowManage.BtnCheckPass == "1" ? true : false); ;
            BtnPrint.Visible = (WorkFlowManage.BtnIsPrint == "1" ? true : false); ;

            if (WorkFlowManage.BtnSaveStartWorkFlow == "1")
            {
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

        /// <summary>
        /// 加载流程对应的表单数据
        /// </summary>
        private void LoadBussForm()
        {
            // Looks up the workflow list entry whose BussId is this change's ID; if one exists,
            // its Id becomes both the InstanceId and the BussId hidden field.
            ELBELIA.BLL.WorkFlow.Bll_Tb_WorkFlow_BussList bll = new ELBELIA.BLL.WorkFlow.Bll_Tb_WorkFlow_BussList();
            DataTable dt = bll.GetList("BussId='" + AppGlobal.ChkStr(ID.Value.ToString()) + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                DataRow ssdr = dt.Rows[0];
                WorkFlowManage.InstanceId = ssdr["Id"].ToString();
                this.WorkFlowManage.WorkFlowTypeId = ssdr["Tb_WorkFlow_FlowSort_InfoId"].ToString().ToString();
                //判断当前表单流程类型
                this.WorkFlowManage.WorkFlowTypeName = this.GetFlowSortName(AppGlobal.StrToInt(this.WorkFlowManage.WorkFlowTypeId.ToString()));
                // The BussId hidden field holds the list entry's Id, not the change ID; SaveForm
                // reads it to choose between update and insert.
                BussId.Value = ssdr["Id"].ToString();
                WorkFlowManage.BussId = ssdr["BussId"].ToString();
                WorkFlowManage.StartUserCode = ssdr["UserCode"].ToString();
                // With no entry, the page behaves as an unstarted workflow owned by the current
                // user.
                WorkFlowManage.BindRecordSource();
            }
            else
            {
                WorkFlowManage.InstanceId = "-1";
                WorkFlowManage.StartUserCode = Bp.LoginUserCode.ToString();
            }
        }

        /// <summary>
        /// 得到流程的类型
        /// </summary>
        public string GetFlowSortName(int InfoId)
        {
            // Filters flow sorts by InfoId; on a match it also stores the sort's IsUpdate flag on
            // WorkFlowManage as a side effect, and with no match it returns fixed fallback text.
            DBComTables.OAWorkFlow.TbWorkFlowFlowSort Param = new DBComTables.OAWorkFlow.TbWorkFlowFlowSort();
            Param.SQLEx = " AND InfoId=" + AppGlobal.StrToLong(InfoId.ToString());
            DataTable MyDT = new TWOAWorkFlow(Bp.LoginSQLConnStr).OAWorkFlow_FlowSort_Base_Filter(ref Param);
            if (MyDT.Rows.Count > 0)
            {
                this.WorkFlowManage.WorkFlowIsUpdate = MyDT.Rows[0]["IsUpdate"].ToString();
                return MyDT.Rows[0]["FlowSortName"].ToString();
            }
            else
                return "没有此用户";
        }

        /// <summary>
        /// 得到表单信息
        /// </summary>
        private Tb_WorkFlow_BussList SaveForm()
        {
            // Builds the list entry from the current user, the flow type and the change ID. The
            // title is a fixed prefix followed by the contract name, and the callback class name
            // matches the one set in Page_Load.
            Tb_WorkFlow_BussList info = new Tb_WorkFlow_BussList();
            Bll_Tb_WorkFlow_BussList bll = new Bll_Tb_WorkFlow_BussList();
            //公用代码
            info.UserCode = Bp.LoginUserCode.ToString();//提交人员 
            info.Tb_WorkFlow_FlowSort_InfoId = AppGlobal.StrToInt(WorkFlowManage.WorkFlowTypeId.ToString());//流程类型
            info.Memo = "";
            string toptitle = "租赁合同变更:" + ContractName.Value.ToString();//标题                            

            info.TitleName = toptitle;//标题    

            info.WorkStartDate = DateTime.Now;//申请时间
            info.BussId = ID.Value.ToString();//业务表单Id
            info.ClassName = "Renting_ContractChangeCallBack";//回调类名称
            info.BType = "租赁合同变更";//业务类型
            info.OriginatorCode = Bp.LoginUserCode.ToString();//提交人员

            // An empty BussId hidden field means no entry exists yet, so one is inserted and its
            // new key is kept; otherwise the entry with that Id is updated.
            if (BussId.Value.ToString() == "")
            {
                int kid = bll.Add(info);
                info.Id = kid;
            }
            else
            {
                info.Id = AppGlobal.StrToInt(BussId.Value.ToString());
                bll.Update(info);
            }

            return info;
        }

        /// <summary>
        /// 页面关闭
        /// </summary>
        private void PageRegisUrl()
        {             
            // Closes the dialog with the argument '1'.
            string regScript = "<script language=\"javascript\" >HDialog.Close('1');</script>";
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onOk", regScript);

        }



        #endregion
          

        /// <summary>
        /// After a successful save, the redirect reloads the page in edit mode with the change ID,
        /// so EditInit and LoadBussForm pick up the stored record and its list entry.
        /// </summary>
        protected void BtnSave_ServerClick(object sender, EventArgs e)
        {
                        
                SaveData();
                if (Page.ClientScript.IsStartupScriptRegistered(GetType(), "onError")) return;
                WorkFlowManage.SaveWorkFlow();
						   
                Response.Redirect("/ELBELIA/M_Main/Renting/Contract/Change/Edit.aspx?OpType=edit&ID=" + ID.Value.ToString());                               

               
       }
        
        /// <summary>
        /// Same save sequence as BtnSave, but it reports success and closes the dialog instead of
        /// reloading.
        /// </summary>
        protected void BtnSaveAndClose_ServerClick(object sender, EventArgs e)
        {            
            
                SaveData();
                if (Page.ClientScript.IsStartupScriptRegistered(GetType(), "onError")) return;
                WorkFlowManage.SaveWorkFlow();
                string regScript = "<script language=\"javascript\" >HDialog.Info('保存租赁合同成功');HDialog.Close('1');</script>";
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onSave", regScript);  
            
            
        }
      
        /// <summary>
        /// SaveData must come first, because it sets the InstanceId and BussId that SaveWorkFlow
        /// and StartWorkFlow use; the dialog closes after the start.
        /// </summary>
        protected void BtnSaveStartWorkFlow_ServerClick(object sender, EventArgs e)
        {
                        
                SaveData(); 
                if (Page.ClientScript.IsStartupScriptRegistered(GetType(), "onError")) return;
                WorkFlowManage.SaveWorkFlow();
                WorkFlowManage.StartWorkFlow(); 
                PageRegisUrl();                                
                           
        }

        /// <summary>
        /// The approval handlers below do not call SaveData, so form edits made before clicking
        /// them are not written; each records its action, saves the workflow and closes the dialog.
        /// </summary>
        protected void BtnReadOver_ServerClick(object sender, EventArgs e)
        {
            WorkFlowManage.WorkFlowReadOver();
            WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }

        protected void BtnReturnPrevious_ServerClick(object sender, EventArgs e)
        {
            // After stepping back, the flow record state is reset for this instance and instance
            // type code.
            WorkFlowManage.WorkFlowReturnBack();
            WorkFlowManage.SaveWorkFlow();
            new TWOAWorkFlow(Bp.LoginSQLConnStr).OAWorkFlow_WorkFlow_FlowRecordStateInit(AppGlobal.StrToInt(WorkFlowManage.InstanceId), WorkFlowManage.InstanceTypeCode.ToString());
            PageRegisUrl();
        }

        protected void btnJump_ServerClick(object sender, EventArgs e)
        {
            // Moves the flow on to the next step; InitData shows this button only in admin mode
            // while the change is under audit.
            WorkFlowManage.WorkFlowJumpNext();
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
    }
}
