/*
 * Edits a contract plan record together with its list of rooms, and drives its approval through
 * the WorkFlowManage user control. On the first GET, InitData configures the workflow control; in
 * edit mode it also loads the record, its rooms (as JSON in SearchResult) and any existing
 * workflow business-list row. The save buttons call SaveData, which builds one transactional SQL
 * batch. That batch upserts the plan, replaces its room rows and rejects rooms already used by
 * another plan under review. SaveForm then records the workflow entry whose Id becomes the
 * workflow instance. The approval buttons each run one WorkFlowManage action, then SaveWorkFlow,
 * then close the dialog.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using DBComTables;
using DBComTables.OAWorkFlow;

using BusinessRule;

using ELBELIA.BLL;
using ELBELIA.BLL.WorkFlow;

using Common.SystemBase;

using ELBELIA.Model.Renting;
using ELBELIA.Model.WorkFlow;
using ELBELIA.DBUtility;
using Libraries;

using Newtonsoft.Json;

namespace M_Main.Renting.Programming.TreatyPlaning
{
    public partial class Edit : System.Web.UI.Page
    {

        /// <summary>
        /// Used as the source of login data only: LoginSQLConnStr, LoginUserCode and LoginCommID.
        /// </summary>
        BasePage Bp = new BasePage();

        /// <summary>
        /// ClassName is set on every request, postbacks included, and matches the ClassName that
        /// SaveForm stores on the business-list entry.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            WorkFlowManage.ClassName = "Renting_TreatyPlaningExamineCallback";
            // OpType and ID are copied from the query string only on the first load; on postback
            // their posted hidden values are kept, and SaveData and the button handlers read
            // those.
            if (!IsPostBack)
            {
                if (Request["OpType"] != null)
                {
                    OpType.Value = Request["OpType"].ToString();
                }
                // An empty or missing ID parameter leaves the hidden field unchanged.
                if (!string.IsNullOrEmpty(Request["ID"]))
                {
                    ID.Value = Request["ID"].ToString();  
                }
                InitData();
            }
        }

        #region 加载初始化数据
        /// <summary>
        /// Sets the connection, the instance type code and the current user on the workflow
        /// control, then branches on mode. The mode test is lowercased here, so "Add" or "EDIT"
        /// also match.
        /// </summary>
        private void InitData()
        {
            WorkFlowManage.ConnSql = Bp.LoginSQLConnStr;
            WorkFlowManage.InstanceTypeCode = "0015";
            WorkFlowManage.LoginUserCode = Bp.LoginUserCode;
            // With no workflow instance yet, InstanceId is "-1", the same value LoadBussForm uses
            // when no business-list row exists.
            if (OpType.Value.ToLower().ToString() == "add")
            {
                WorkFlowManage.InstanceId = "-1";
                WorkFlowManage.StartUserCode = Bp.LoginUserCode.ToString();
                this.AddInit();
            }
            // Edit mode needs an Id request parameter: Request["Id"] is null when it is missing,
            // and ToString then throws.
            if (OpType.Value.ToLower().ToString() == "edit")
            {
                ID.Value = Request["Id"].ToString();
                // EditInit runs first so that AuditStatus is bound before the IsAssert check below
                // reads it.
                this.EditInit();
                this.LoadBussForm();
            }
            // WorkFlowInit runs after InstanceId and StartUserCode are set, and ButtonVisible then
            // reads the control's Btn* flags.
            WorkFlowManage.WorkFlowInit();
            this.ButtonVisible();
            // The mere presence of IsAssert, whatever its value, turns on admin control. In that
            // mode the return and jump buttons show only while AuditStatus is "审核中" (under
            // review), which overrides the return button's visibility set by ButtonVisible.
            // Without IsAssert, jump is always hidden.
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
        #endregion

        #region 新增初始化
        //新增初始化
        private void AddInit()
        {
        }
        #endregion

        #region 编辑初始化
        //编辑初始化
        private void EditInit()
        {
            // Loads the plan by ID from the view, treating a NULL IsDelete as 0 and doubling
            // single quotes in the ID. When no row matches, the form is left unbound.
            string strSql = @"select * from View_Tb_Renting_TreatyPlaningExamine where ID='" + ID.Value.Replace("'", "''") + "' and ISNULL(IsDelete,0)=0 ";
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                Libraries.BaseControl.BindControl(mainForm, row);
            }
            // The plan's rooms are serialized to JSON in SearchResult; an empty string means no
            // rooms, which SaveData treats the same as "[]".
            strSql = @"select * from View_Tb_Renting_TreatyPlaning_RoomFilterExamine where TreatyPlaningID='" + ID.Value.Replace("'", "''") + "'  ";
            DataTable dt2 = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
            if (dt2.Rows.Count > 0)
                SearchResult.Value = JsonConvert.SerializeObject(dt2);
            else
                SearchResult.Value = "";
        }
        #endregion


        #region 保存
        //保存
        private string SaveData()
        {
            // Returns "" on success or a message on failure; every caller tests the result against
            // "".
            string res = string.Empty;
            string strSql = string.Empty;

            Tb_Renting_TreatyPlaningExamine dataModel = new Tb_Renting_TreatyPlaningExamine();
            // Copies the posted form controls into a one-row DataTable, then fills the model from
            // row 0.
            DataTable formTable = Libraries.BaseControl.GetControlRow(mainForm);
            AppGlobal.FillModel(formTable.Rows[0], dataModel);
            string month = "";
            string day = "";
            // Two input layouts feed the delinquency start. When the month field is filled, month
            // comes from ContractDelinBeginMonth and day from ContractDelinBeginMonth1; for
            // example "2" and "15" give month 2, day 15. Otherwise day comes from
            // ContractDelinBeginDay and month passes "" to StrToInt.
            if (ContractDelinBeginMonth.Value != "")
            {
                month = ContractDelinBeginMonth.Value;
                day = ContractDelinBeginMonth1.Value;
            }
            else {
                day = ContractDelinBeginDay.Value;
            }
            dataModel.ContractDelinBeginDay = AppGlobal.StrToInt(day);
            dataModel.ContractDelinBeginMonth = AppGlobal.StrToInt(month);

            try
            {
                strSql = @"SELECT COUNT(1) FROM View_Tb_Renting_TreatyPlaningExamine WHERE IsDelete = 0 AND CommID='" + Bp.LoginCommID + "' AND  TreatyPlaningType='"+ dataModel.TreatyPlaningType + "' AND Convert(varchar(36),ID) <>'" + dataModel.ID + "'  ";
                // This switch is case-sensitive: only a lowercase "add" takes the insert branch,
                // and any other value builds an update keyed on ID.
                switch (OpType.Value) {
                    case "add":
                        {
                            dataModel.AddUserId = Bp.LoginUserCode;
                            dataModel.AddTime = DateTime.Now;
                            // A new plan starts with status "未启动" (not started), is not deleted,
                            // and belongs to the login community.
                            dataModel.AuditStatus = "未启动";
                            dataModel.IsDelete = 0;
                            dataModel.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                            strSql = Common.SystemBase.UtilsSqlHelper.GetInsertSql(dataModel) + ";";
                            break;
                        }
                    default:
                        {
                            dataModel.UpdateUserId = Bp.LoginUserCode;
                            dataModel.UpdateTime = DateTime.Now;
                            strSql = Common.SystemBase.UtilsSqlHelper.GetUpdateSql(dataModel, "ID", "", "CommID,AddUserId,AddTime,DelUserId,DelTime,IsDelete", "") + ";";
                            break;
                        }
                }
                // Rooms are replaced rather than merged: every room row for this plan and
                // community is deleted, then the posted rows are reinserted, so an empty list
                // clears them all.
                strSql += @" DELETE dbo.Tb_Renting_TreatyPlaning_RoomExamine WHERE CommID='" + Bp.LoginCommID + "' AND TreatyPlaningID='"+ ("" + dataModel.ID).Replace("'", "''") + "'" ;
                if (!string.IsNullOrEmpty(SearchResult.Value.ToString()) && SearchResult.Value.ToString() != "[]")
                {
                    DataTable formTable2 = Newtonsoft.Json.JsonConvert.DeserializeObject<DataTable>(SearchResult.Value);

                    string roomIds = "";
                    // Each posted row gets a new GUID, the login CommID and this plan's ID, and
                    // its RoomID is added to a quoted list. For example, rooms A1 and B2 give
                    // "'A1','B2'," and the trailing comma is trimmed below.
                    foreach (DataRow Row in formTable2.Rows)
                    {
                        Tb_Renting_TreatyPlaning_RoomExamine dataModel2 = new Tb_Renting_TreatyPlaning_RoomExamine();

                        Common.SystemBase.Utils.DataRowToModel(dataModel2, Row);

                        roomIds += string.Format("'{0}',", ("" + dataModel2.RoomID).Replace("'", "''"));

                        dataModel2.ID = Guid.NewGuid().ToString();
                        dataModel2.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                        dataModel2.TreatyPlaningID = dataModel.ID;
                        strSql = strSql + Common.SystemBase.UtilsSqlHelper.GetInsertSql(dataModel2) + ";";
                    }

                    if (roomIds != "")
                    {
                        roomIds = roomIds.TrimEnd(',');
                        // Looks for any of these rooms in a different plan whose status is "审核中"
                        // (under review). If one is found, the method returns a message naming the
                        // first such room ("room already exists in another contract plan") before
                        // any SQL has run, so nothing is saved.
                        string strOrderSql = @"
                                                            SELECT * FROM View_Tb_Renting_TreatyPlaning_RoomFilterExamine t 
                                                            left join View_Tb_Renting_TreatyPlaningExamine q on t.TreatyPlaningID=q.ID and t.CommID=q.CommID
                                                            WHERE t.CommID=" + Bp.LoginCommID + @" 
                                                                AND t.TreatyPlaningID<> '"+("" + dataModel.ID).Replace("'", "''")+ @"'
                                                                AND ISNULL(q.AuditStatus,'')='审核中'
                                                                AND t.RoomID IN ("+ roomIds + ")";
                        DataTable dtOrder = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strOrderSql).Tables[0];
                        if (dtOrder.Rows.Count > 0)
                        {
                            res = string.Format("房屋【{0}】已在其他合约规划中存在,请确认!", dtOrder.Rows[0]["RoomName"]);
                            return res;
                        }
                    }
                }

                // Wraps the whole batch in TRY/CATCH with a transaction, so the upsert, the delete
                // and the inserts commit or roll back together. RAISERROR re-raises the message,
                // ExecuteSql then throws, and the catch below returns that message.
                strSql = @"BEGIN TRAN  ADD_Tran  BEGIN TRY  "
                    + strSql + 
                @" COMMIT TRAN; END TRY BEGIN CATCH  ROLLBACK TRAN; DECLARE @ErrorMessage NVARCHAR(4000),@ErrorSeverity VARCHAR(3999),@ErrorState VARCHAR(3999);SELECT @ErrorMessage = ERROR_MESSAGE(), @ErrorSeverity = ERROR_SEVERITY(), @ErrorState = ERROR_STATE();RAISERROR(@ErrorMessage, @ErrorSeverity, @ErrorState); END CATCH  ";
                new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);

                // Runs only after the batch commits; the saved entry's Id and BussId become the
                // workflow control's InstanceId and BussId. An exception here is still returned as
                // a message, but the plan data is already committed.
                Tb_WorkFlow_BussList saveBuss = SaveForm();
                WorkFlowManage.InstanceId = saveBuss.Id.ToString();
                WorkFlowManage.BussId = saveBuss.BussId.ToString();

            }
            catch (Exception ex)
            {
                res = ex.Message;
                return res;
            }
            return res;
        }
        #endregion


        #region 按钮权限
        //按钮权限

        private void ButtonVisible()
        {
            // Each button shows only when its workflow flag is "1"; save and save-and-start share
            // the BtnSaveStartWorkFlow flag.
            BtnReadOver.Visible = (WorkFlowManage.BtnReadOver == "1" ? true : false);
            BtnReturnPrevious.Visible = (WorkFlowManage.BtnReturnPrevious == "1" ? true : false);
            BtnCheckNoPass.Visible = (WorkFlowManage.BtnCheckNoPass == "1" ? true : false);
            BtnCheckPass.Visible = (WorkFlowManage.BtnCheckPass == "1" ? true : false);

            if (WorkFlowManage.BtnSaveStartWorkFlow == "1")
            {
                BtnSaveStartWorkFlow.Visible = true;
                BtnSave.Visible = true;
            }
            else
            {
                BtnSaveStartWorkFlow.Visible = false;
                BtnSave.Visible = false;
            }
        }
        #endregion


        #region 获取流程
        //获取流程
        private void LoadBussForm()
        {
            // Finds the business-list row whose BussId is this plan's ID. When found, it loads the
            // instance, flow type, flow name and start user, and stores the row Id in the hidden
            // BussId, which SaveForm uses to choose between update and add.
            Bll_Tb_WorkFlow_BussList Mg = new Bll_Tb_WorkFlow_BussList();
            DataTable dt = Mg.GetList("BussId='" + AppGlobal.ChkStr(ID.Value.ToString()) + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                WorkFlowManage.InstanceId = row["Id"].ToString();
                WorkFlowManage.WorkFlowTypeId = row["Tb_WorkFlow_FlowSort_InfoId"].ToString();
                WorkFlowManage.WorkFlowTypeName = this.GetFlowSortName(AppGlobal.StrToInt(WorkFlowManage.WorkFlowTypeId.ToString()));
                BussId.Value = row["Id"].ToString();
                WorkFlowManage.BussId = row["BussId"].ToString();
                WorkFlowManage.StartUserCode = row["UserCode"].ToString();
                WorkFlowManage.BindRecordSource();
            }
            else
            {
                // With no row, the control gets the same state as add mode.
                WorkFlowManage.InstanceId = "-1";
                WorkFlowManage.StartUserCode = Bp.LoginUserCode.ToString();
            }
        }
        //得到流程名称
        public string GetFlowSortName(int InfoId)
        {
            // Filters flow sorts by InfoId. As a side effect it sets WorkFlowIsUpdate from the
            // first match, and it returns that row's FlowSortName or the fallback "没有此用户" ("no
            // such user").
            TbWorkFlowFlowSort condition = new TbWorkFlowFlowSort();
            condition.SQLEx = " AND InfoId=" + AppGlobal.StrToLong(InfoId.ToString()).ToString();
            DataTable queryFlowSortTable = new TWOAWorkFlow(Bp.LoginSQLConnStr).OAWorkFlow_FlowSort_Base_Filter(ref condition);
            if (queryFlowSortTable.Rows.Count > 0)
            {
                WorkFlowManage.WorkFlowIsUpdate = queryFlowSortTable.Rows[0]["IsUpdate"].ToString();
                return queryFlowSortTable.Rows[0]["FlowSortName"].ToString();
            }
            else
                return ("没有此用户");
        }
        #endregion

        #region 提交审核表单
        /// <summary>
        /// Builds the workflow entry from the login user, the flow type, the plan ID and a title
        /// such as "租赁合同合约规划:" followed by TreatyPlaningType.
        /// </summary>
        private Tb_WorkFlow_BussList SaveForm()
        {
            Tb_WorkFlow_BussList CurEntity = new Tb_WorkFlow_BussList();
            Bll_Tb_WorkFlow_BussList CurBll = new Bll_Tb_WorkFlow_BussList();

            CurEntity.UserCode = Bp.LoginUserCode.ToString();
            CurEntity.Tb_WorkFlow_FlowSort_InfoId = AppGlobal.StrToInt(WorkFlowManage.WorkFlowTypeId.ToString());
            CurEntity.Memo = "";
            string title = "租赁合同合约规划:" + TreatyPlaningType.Value;
            CurEntity.TitleName =title;
            CurEntity.WorkStartDate = DateTime.Now; ;
            CurEntity.BussId = ID.Value.ToString();
            CurEntity.ClassName = "Renting_TreatyPlaningExamineCallback";
            CurEntity.BType = "租赁合同合约规划";
            CurEntity.OriginatorCode = Bp.LoginUserCode.ToString();
            // An empty hidden BussId, which only LoadBussForm fills, means Add, and the returned
            // new id becomes the entry's Id; otherwise the stored id is updated.
            if (BussId.Value.ToString() == "")
            {
                int strInstanceId = CurBll.Add(CurEntity);
                CurEntity.Id = strInstanceId;
            }
            else
            {
                CurEntity.Id = AppGlobal.StrToInt(BussId.Value.ToString());
                CurBll.Update(CurEntity);

            }
            return CurEntity;
        }
        #endregion

        #region 页面提示js
        //页面提示js
        private void PageRegisUrl()
        {
            // Registers a startup script that calls HDialog.Close('1') in the browser once the
            // response loads.
            string JS = "<script language=\"javascript\" >HDialog.Close('1');</script>";
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onOk", JS);
        }
        #endregion

        //保存
        protected void BtnSave_ServerClick(object sender, EventArgs e)
        {
            // On failure the message is shown with JavaScriptStringEncode, so quotes in it cannot
            // break the script. On success the workflow is saved and the page redirects to edit
            // mode with the ID URL-encoded, so InitData reloads the record and its workflow row.
            string res = this.SaveData();
            if (res != "")
            {
                string url = "<script language=\"javascript\" >HDialog.Info('" + HttpUtility.JavaScriptStringEncode(res) + "');</script>";
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onSave", url);
                return;
            }
            WorkFlowManage.SaveWorkFlow();          
            Response.Redirect(Request.Path + "?OpType=edit&ID=" + HttpUtility.UrlEncode(ID.Value.ToString()));//跳转方法
        }

        //保存并关闭
        protected void BtnSaveAndClose_ServerClick(object sender, EventArgs e)
        {
            // Shows a message and closes the dialog either way: the error, or "保存合约规划成功！" (plan
            // saved) after the workflow is saved.
            string res = this.SaveData();
            if (res == "")
            {
                WorkFlowManage.SaveWorkFlow();
                res = "保存合约规划成功！";
            }
            string url = "<script language=\"javascript\" >HDialog.Info('" + HttpUtility.JavaScriptStringEncode(res) + "');HDialog.Close('1');</script>";
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onSave", url);
        }

        //保存并启动流程
        protected void BtnSaveStartWorkFlow_ServerClick(object sender, EventArgs e)
        {
            // On success the workflow is saved before it is started, and then the dialog closes;
            // on failure the error is shown and the dialog still closes.
            string res = this.SaveData();           
            if (res != "")
            {                
                string url = "<script language=\"javascript\" >HDialog.Info('" + HttpUtility.JavaScriptStringEncode(res) + "');HDialog.Close('1');</script>";
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onSave", url);
            }
            else
            {
                WorkFlowManage.SaveWorkFlow();
                WorkFlowManage.StartWorkFlow();
                PageRegisUrl();
            }
        }

        //流程阅毕
        protected void BtnReadOver_ServerClick(object sender, EventArgs e)
        {
            // This handler and the approval handlers below do not call SaveData, so form edits are
            // not saved. Each runs its action first, then SaveWorkFlow, then closes the dialog.
            WorkFlowManage.WorkFlowReadOver();
            WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }

        //返回上一步
        protected void BtnReturnPrevious_ServerClick(object sender, EventArgs e)
        {
            // Stepping back also resets the flow record state for this instance id and type code,
            // after the workflow is saved.
            WorkFlowManage.WorkFlowReturnBack();
            WorkFlowManage.SaveWorkFlow();
            new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr).OAWorkFlow_WorkFlow_FlowRecordStateInit(AppGlobal.StrToInt(WorkFlowManage.InstanceId), WorkFlowManage.InstanceTypeCode.ToString());
            PageRegisUrl();
        }

        //跳级
        protected void btnJump_ServerClick(object sender, EventArgs e)
        {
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
