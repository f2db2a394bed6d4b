/*
 * Runs a page that creates or edits a plan issue, with its detail rows, and moves it through an
 * approval workflow through the WorkFlowManage user control. On first load, OpType chooses one of
 * two set-ups: insert gives a new GUID and an empty grid, and edit loads the header, the details
 * and any workflow business record by IssueId. The workflow control is then initialised and the
 * buttons follow its flags. Save writes the header, applies the client's JSON add, update and
 * delete lists, then stores the business record and passes its ids to the control. Each other
 * button runs one workflow action, mostly followed by a save, then registers the close script.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Libraries;
using System.Data;
using System.Data.SqlClient;

namespace M_Main.Plan
{
    public partial class PlanIssueDetail : System.Web.UI.Page
    {
        /// <summary>
        /// A separate BasePage instance, because this page derives from Page. It is used only to
        /// read the login connection string and user code.
        /// </summary>
        BasePage Bp = new BasePage();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request, postbacks included, so the callback class is known before any
            // button handler runs a workflow action.
            this.WorkFlowManage.ClassName = "PlanIssueCallBack";
            // Initial state is built only on the first request; on postbacks the hidden fields
            // carry IssueId, OpType and BussId back.
            if (!this.Page.IsPostBack)
            {
                //操作类型
                if (Request["OpType"] != null)
                {
                    // OpType is kept in a hidden field so SaveData can tell insert from edit on
                    // the later postback.
                    this.OpType.Value = Request["OpType"].ToString();
                }
                // Any IsAssert value, even an empty one, turns on admin mode and shows the remind,
                // jump and return buttons. InitData re-applies these after ButtonVisible has run.
                if (Request["IsAssert"] != null)
                {
                    this.WorkFlowManage.AdminControl = "1";
                    this.btnRemind.Visible = true;
                    this.btnJump.Visible = true;
                    this.BtnReturnPrevious.Visible = true;
                }
                InitData();
            }
        }

        #region 初始化數據
        /// <summary>
        /// 初始化數據
        /// </summary>
        private void InitData()
        {
            // Connection, instance type and user are set before WorkFlowInit runs at the end of
            // this method.
            this.WorkFlowManage.ConnSql = Bp.LoginSQLConnStr;
            this.WorkFlowManage.InstanceTypeCode = "0015";
            this.WorkFlowManage.LoginUserCode = Bp.LoginUserCode;

            // The comparison ignores case. An OpType that is neither insert nor edit skips both
            // branches and only initialises the workflow control.
            if (this.OpType.Value.ToLower().ToString() == "insert")
            {
                // -1 is the same instance id that LoadBussForm assigns when no business record is
                // found for the issue.
                this.WorkFlowManage.InstanceId = "-1";
                this.WorkFlowManage.StartUserCode = Bp.LoginUserCode.ToString();
                AddInit();
            }
            if (this.OpType.Value.ToLower().ToString() == "edit")
            {
                // Edit mode requires an Id request value; it becomes the issue key used by both
                // calls below.
                this.IssueId.Value = Request["Id"].ToString();
                EditInit();
                LoadBussForm();
            }
            // ButtonVisible reads the control's button flags only after this initialisation has
            // run.
            this.WorkFlowManage.WorkFlowInit();

            ButtonVisible();

            // Re-applied after ButtonVisible, which can hide the return button. Without IsAssert,
            // the remind and jump buttons are hidden whatever Page_Load set.
            if (Request["IsAssert"] != null)
            {
                this.BtnReturnPrevious.Visible = true;
            }
            else
            {
                this.btnRemind.Visible = false;
                this.btnJump.Visible = false;
            }
        }

        /// <summary>
        /// 添加时初始化参数
        /// </summary>
        private void AddInit()
        {
            // The issue key is a GUID made on first load and kept in the hidden field, so the
            // header, detail rows and business record saved later all share it.
            this.IssueId.Value = System.Guid.NewGuid().ToString();
            // Seeds the client grid with an empty result of zero rows.
            this.SearchResult.Value = "{\"total\":0,\"rows\":[]}";
        }

        /// <summary>
        /// 修改初始化参数
        /// </summary>
        private void EditInit()
        {
            ELBELIA.BLL.Plan.Bll_Tb_Plan_IssueList bll = new ELBELIA.BLL.Plan.Bll_Tb_Plan_IssueList();
            int records;
            int p_totalNumber;
            // A one-row, one-column table whose only use is to pass the IssueId to
            // GetIssueDetailByIssueId, which takes a DataRow.
            System.Data.DataTable dt_cond = new System.Data.DataTable();
            dt_cond.Columns.Add("IssueId");
            dt_cond.Rows.Add(new object[] { this.IssueId.Value.ToString() });

            // Reads the header row from View_Plan_IssueList filtered by IssueId, with single
            // quotes doubled so the id stays inside its string literal.
            System.Data.DataTable dt = Libraries.BaseGetData.GetList(Bp.LoginSQLConnStr, out records, out p_totalNumber, " and IssueId='" + this.IssueId.Value.Replace("'", "''") + "' ", 1, 1, "AddTime", 1, "View_Plan_IssueList", "IssueId").Tables[0];
            if (dt.Rows.Count > 0)
            {
                System.Data.DataRow dr = dt.Rows[0];
                // Bound first, so the explicit assignments below overwrite anything it set on the
                // same controls.
                Libraries.BaseControl.BindControl(this.frmForm, dr);
                //初始化赋值
                this.IssueId.Value = dr["IssueId"].ToString();
                this.StartPerson.Value = dr["AddPName"].ToString();
                this.Memo.Value = dr["Remark"].ToString();
                this.PlanTheme.Value = dr["PlanTheme"].ToString();
                this.ActualEndTime.Value = dr["ActualEndTime"].ToString();
                this.ActualStartTime.Value = dr["ActualStartTime"].ToString();
                this.PlanCycleName.Value = dr["PlanCycleName"].ToString();
                this.PlanCycleID.Value = dr["PlanCycle"].ToString();
                this.PlanYear.Value = dr["PlanYear"].ToString();
                this.PlanMonthHid.Value = dr["PlanMonth"].ToString();
                this.SelUserCode.Value = dr["SelUserCode"].ToString();
                this.SelUserName.Value = dr["SelUserName"].ToString();
                this.AuditStatus.Value = dr["AuditStatus"].ToString();//审核状态
            }
            // Runs whether or not a header row was found, using the id taken from the request.
            this.SearchResult.Value = GetIssueDetailByIssueId(dt_cond.Rows[0]); //加载明细
        }

        /// <summary>
        /// 获取下发明细数据
        /// </summary>
        public string GetIssueDetailByIssueId(System.Data.DataRow Row)
        {
            // The 1=1 lets the optional filter be appended with and. Without an IssueId column or
            // value, every row of the view is returned.
            string sql = "Select * from View_Plan_IssueDetail where 1=1";
            if ((Row.Table.Columns.Contains("IssueId")) && (!string.IsNullOrEmpty(Row["IssueId"].ToString())))
            {
                sql = sql + " and IssueId = '" + Row["IssueId"].ToString().Replace("'", "''") + "'";
            }
            // Queried through DbHelperSQL.Query without passing Bp.LoginSQLConnStr, unlike the
            // header read in EditInit.
            System.Data.DataSet ds = ELBELIA.DBUtility.DbHelperSQL.Query(sql);
            // Only the first result table is turned into JSON for the client grid.
            return JSONHelper.FromDataTable(ds.Tables[0]);
        }
        #endregion

        #region 保存数据
        /// <summary>
        /// 保存数据
        /// </summary>
        private void SaveData()
        {
            ELBELIA.BLL.Plan.Bll_Tb_Plan_IssueList bll = new ELBELIA.BLL.Plan.Bll_Tb_Plan_IssueList();
            ELBELIA.Model.Plan.Tb_Plan_IssueList model = new ELBELIA.Model.Plan.Tb_Plan_IssueList();
            // On insert, this model gets audit fields and an initial status and is added. On edit,
            // the stored model is reloaded instead, so fields not on the form keep their values.
            model.IssueId = this.IssueId.Value;
            model.PlanCycle = PlanCycleID.Value;
            model.Remark = Memo.Value;
            model.PlanTheme = PlanTheme.Value;
            model.PlanYear = PlanYear.Value;
            model.PlanMonth = PlanMonth.Value;
            model.SelUserCode = SelUserCode.Value;
            if (this.OpType.Value.ToLower().ToString() == "insert")
            {
                model.AddPId = Bp.LoginUserCode;
                model.AddTime = DateTime.Now;
                model.IsDelete = 0;
                model.WorkStartDate = DateTime.Now;//启动日期
                model.WorkStartUserCode = Bp.LoginUserCode;//启动人
                model.AuditStatus = "未启动";//审核状态
                bll.Add(model);
            }
            else
            {
                model = bll.GetModel(this.IssueId.Value);
                model.PlanCycle = PlanCycleID.Value;
                model.Remark = Memo.Value;
                model.PlanTheme = PlanTheme.Value;
                model.PlanYear = PlanYear.Value;
                model.PlanMonth = PlanMonth.Value;
                model.SelUserCode = SelUserCode.Value;
                bll.Update(model);
            }
            // Order: header, then details, then the business record. All three use the IssueId
            // hidden field as the key.
            SavePlanDetail();

            //保存表单数据
            ELBELIA.Model.WorkFlow.Tb_WorkFlow_BussList bussListModel = SaveForm();
            // The control needs the business record id and key before the save buttons call
            // SaveWorkFlow.
            this.WorkFlowManage.InstanceId = bussListModel.Id.ToString();
            this.WorkFlowManage.BussId = bussListModel.BussId.ToString();
        }
        /// <summary>
        /// 保存计划计划下发明细
        /// </summary>
        private void SavePlanDetail()
        {
            // The client posts three JSON lists of grid changes. Each is read through Rows.Count,
            // so each must parse to a table, even when empty.
            DataTable dt_add = JSONHelper.JsonToDataTable(this.AddResult.Value.ToString());
            DataTable dt_update = JSONHelper.JsonToDataTable(this.UpdateResult.Value.ToString());
            DataTable dt_del = JSONHelper.JsonToDataTable(this.DelResult.Value.ToString());
            // Comma-joined DetailIds of the added rows, used to skip those rows if they also
            // appear in the update list.
            string strDetailId = "";
            ELBELIA.BLL.Plan.Bll_Tb_Plan_IssueDetail bll = new ELBELIA.BLL.Plan.Bll_Tb_Plan_IssueDetail();
            //逻辑更新属性
            if (dt_add.Rows.Count > 0)
            {
                foreach (DataRow dr in dt_add.Rows)
                {
                    ELBELIA.Model.Plan.Tb_Plan_IssueDetail model = new ELBELIA.Model.Plan.Tb_Plan_IssueDetail();
                    model.IssueId = this.IssueId.Value;
                    model.DetailId = dr["DetailId"].ToString();
                    // Sort and the two plan times must parse or the save throws. Blank money,
                    // point and rate fields become 0; for example, PlanCost "" gives 0 and "12.5"
                    // gives 12.5.
                    model.Sort = int.Parse(dr["Sort"].ToString());
                    model.PlanType = dr["PlanType"].ToString();
                    model.PlanName = dr["PlanName"].ToString();
                    model.PlanStartTime = DateTime.Parse(dr["PlanStartTime"].ToString());
                    model.PlanEndTime = DateTime.Parse(dr["PlanEndTime"].ToString());
                    model.PlanContent = dr["PlanContent"].ToString();
                    model.PlanExplain = dr["PlanExplain"].ToString();
                    model.Target = dr["Target"].ToString();
                    model.PlanCost = dr["PlanCost"].ToString() == "" ? 0 : decimal.Parse(dr["PlanCost"].ToString());
                    model.PlanNode = dr["PlanNode"].ToString();
                    model.GetCost = dr["GetCost"].ToString() == "" ? 0 : decimal.Parse(dr["GetCost"].ToString());
                    model.Point = dr["Point"].ToString() == "" ? 0 : decimal.Parse(dr["Point"].ToString());
                    model.PlanRemark = dr["PlanRemark"].ToString();
                    model.AssistMan = dr["AssistMan"].ToString();
                    model.PlanSource = dr["PlanSource"].ToString();
                    // A blank ImportantPlan becomes 1 and a blank IsConnectBudget becomes 0 for
                    // added rows.
                    model.ImportantPlan = dr["ImportantPlan"].ToString() == "" ? 1 : Convert.ToInt32(dr["ImportantPlan"]);
                    model.ImportantPlanTitlen = dr["ImportantPlanTitlen"].ToString();
                    model.ImportantPlanTitlenId = dr["ImportantPlanTitlenId"].ToString();
                    model.PlanYear = dr["PlanYear"].ToString();
                    model.PlanMonth = dr["PlanMonth"].ToString();
                    model.IsConnectBudget = dr["IsConnectBudget"].ToString() == "" ? 0 : int.Parse(dr["IsConnectBudget"].ToString());
                    model.ConnectBudgetWay = dr["ConnectBudgetWay"].ToString();
                    model.ConnectBudgetProject = dr["ConnectBudgetProject"].ToString();
                    model.PlanCoding = dr["PlanCoding"].ToString();
                    model.AddPId = Bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    model.IsDelete = 0;
                    model.IsClose = "否";
                    model.Rate = dr["Rate"].ToString() == "" ? 0 : decimal.Parse(dr["Rate"].ToString());
                    model.PayDepCode = dr["PayDepCode"].ToString();//分管部门
                    model.RemindDate = dr["RemindDate"].ToString();//提醒日期
                    model.DistributeName = dr["DistributeName"].ToString();//范围
                    bll.Add(model);

                    strDetailId = strDetailId + dr["DetailId"].ToString() + ",";
                }
            }
            if (dt_update.Rows.Count > 0)
            {
                foreach (DataRow dr in dt_update.Rows)
                {
                    // Only rows with UpdateState "100" are written. A row whose DetailId was just
                    // inserted above is skipped so it is not written twice.
                    if (dr["UpdateState"].ToString() == "100" && !strDetailId.Contains(dr["DetailId"].ToString()))
                    { 
                    // Unlike the header, the detail model is built fresh from grid values, not
                    // loaded from the store first.
                    ELBELIA.Model.Plan.Tb_Plan_IssueDetail model = new ELBELIA.Model.Plan.Tb_Plan_IssueDetail();
                    model.DetailId = dr["DetailId"].ToString();
                    model.IssueId = this.IssueId.Value;
                    model.Sort = int.Parse(dr["Sort"].ToString());
                    model.PlanType = dr["PlanType"].ToString();
                    model.PlanName = dr["PlanName"].ToString();
                    model.PlanStartTime = DateTime.Parse(dr["PlanStartTime"].ToString());
                    model.PlanEndTime = DateTime.Parse(dr["PlanEndTime"].ToString());
                    model.PlanContent = dr["PlanContent"].ToString();
                    model.PlanExplain = dr["PlanExplain"].ToString();
                    model.Target = dr["Target"].ToString();
                    model.PlanCost = dr["PlanCost"].ToString() == "" ? 0 : decimal.Parse(dr["PlanCost"].ToString());
                    model.PlanNode = dr["PlanNode"].ToString();
                    model.GetCost = dr["GetCost"].ToString() == "" ? 0 : decimal.Parse(dr["GetCost"].ToString());
                    model.Point = dr["Point"].ToString() == "" ? 0 : decimal.Parse(dr["Point"].ToString());
                    model.PlanRemark = dr["PlanRemark"].ToString();
                    model.AssistMan = dr["AssistMan"].ToString();
                    model.PlanSource = dr["PlanSource"].ToString();
                    model.ImportantPlan = dr["ImportantPlan"].ToString() == "" ? 1 : Convert.ToInt32(dr["ImportantPlan"]);
                    model.ImportantPlanTitlen = dr["ImportantPlanTitlen"].ToString();
                    model.ImportantPlanTitlenId = dr["ImportantPlanTitlenId"].ToString();
                    model.PlanYear = dr["PlanYear"].ToString();
                    model.PlanMonth = dr["PlanMonth"].ToString();
                    // For updated rows, a blank IsConnectBudget becomes 1.
                    model.IsConnectBudget = dr["IsConnectBudget"].ToString() == "" ? 1 : Convert.ToInt32(dr["IsConnectBudget"]);
                    model.ConnectBudgetWay = dr["ConnectBudgetWay"].ToString();
                    model.ConnectBudgetProject = dr["ConnectBudgetProject"].ToString();
                    model.PlanCoding = dr["PlanCoding"].ToString();
                    model.Rate = dr["Rate"].ToString() == "" ? 0 : decimal.Parse(dr["Rate"].ToString());
                    model.PayDepCode = dr["PayDepCode"].ToString();//分管部门
                    model.RemindDate = dr["RemindDate"].ToString();//提醒日期
                    model.DistributeName = dr["DistributeName"].ToString();//范围
                    bll.Update(model);
                    }
                }
            }
            // Deletes go by DetailId alone and run after the adds and updates.
            if (dt_del.Rows.Count > 0)
            {
                foreach (DataRow dr in dt_del.Rows)
                {
                    bll.Delete(dr["DetailId"].ToString());
                }
            }

            // The procedure runs for this IssueId only after all detail adds, updates and deletes
            // have been issued.
            SqlParameter[] parameters = {
					new SqlParameter("@IssueId", this.IssueId.Value)					
					};
            ELBELIA.DBUtility.DbHelperSQL.RunProcedure("Proc_Plan_UpdateIssueData", parameters);
        }
        #endregion

        #region 保存表單 +private Model.WorkFlow.Tb_WorkFlow_BussList SaveForm()
        /// <summary>
        /// 保存表單
        /// </summary>
        private ELBELIA.Model.WorkFlow.Tb_WorkFlow_BussList SaveForm()
        {
            // Builds the workflow business record that links this issue, as BussId, to the flow
            // type held by the workflow control.
            ELBELIA.Model.WorkFlow.Tb_WorkFlow_BussList modelBuss = new ELBELIA.Model.WorkFlow.Tb_WorkFlow_BussList();
            ELBELIA.BLL.WorkFlow.Bll_Tb_WorkFlow_BussList bllBuss = new ELBELIA.BLL.WorkFlow.Bll_Tb_WorkFlow_BussList();
            modelBuss.UserCode = Bp.LoginUserCode.ToString();
            modelBuss.Tb_WorkFlow_FlowSort_InfoId = AppGlobal.StrToInt(this.WorkFlowManage.WorkFlowTypeId.ToString());
            modelBuss.Memo = "";
            modelBuss.OriginatorCode = Bp.LoginUserCode.ToString();
            modelBuss.TitleName = "计划下发审批:" + this.PlanTheme.Value.ToString();
            modelBuss.WorkStartDate = DateTime.Now;
            modelBuss.BussId = this.IssueId.Value.ToString();
            modelBuss.ClassName = "PlanIssueCallBack";
            modelBuss.BType = "计划下发审批";
            // An empty BussId field means no record is known, so one is added and its returned id
            // kept. Otherwise the stored id is reused and the record updated. LoadBussForm fills
            // BussId when an existing record is found.
            if (this.BussId.Value.ToString() == "")
            {
                int BuId = bllBuss.Add(modelBuss);
                modelBuss.Id = BuId;
            }
            else
            {
                modelBuss.Id = AppGlobal.StrToInt(this.BussId.Value.ToString());
                bllBuss.Update(modelBuss);
            }
            // SaveData copies the returned Id and BussId into the workflow control.
            return modelBuss;
        }

        /// <summary>
        /// 加载工作流表单
        /// </summary>
        private void LoadBussForm()
        {
            ELBELIA.BLL.WorkFlow.Bll_Tb_WorkFlow_BussList bllBuss = new ELBELIA.BLL.WorkFlow.Bll_Tb_WorkFlow_BussList();
            // Finds the business record by the issue key, with ChkStr applied to the id before it
            // goes into the filter.
            System.Data.DataTable dt = bllBuss.GetList("BussId='" + AppGlobal.ChkStr(this.IssueId.Value.ToString()) + "'").Tables[0];
            // When found, the control points at the existing instance and flow type, and BussId is
            // filled so SaveForm updates. Otherwise the same -1 defaults as insert are used.
            if (dt.Rows.Count > 0)
            {
                System.Data.DataRow dr = dt.Rows[0];
                this.WorkFlowManage.InstanceId = dr["Id"].ToString();
                this.WorkFlowManage.WorkFlowTypeId = dr["Tb_WorkFlow_FlowSort_InfoId"].ToString();
                // GetFlowSortName also copies the flow type's IsUpdate flag onto the control.
                this.WorkFlowManage.WorkFlowTypeName = GetFlowSortName(AppGlobal.StrToInt(this.WorkFlowManage.WorkFlowTypeId.ToString()));
                this.BussId.Value = dr["Id"].ToString();
                this.WorkFlowManage.BussId = dr["BussId"].ToString();
                this.WorkFlowManage.StartUserCode = dr["UserCode"].ToString();
                this.WorkFlowManage.BindRecordSource();
            }
            else
            {
                this.WorkFlowManage.InstanceId = "-1";
                this.WorkFlowManage.StartUserCode = Bp.LoginUserCode.ToString();
            }
        }
        /// <summary>
        /// 获取名称
        /// </summary>
        public string GetFlowSortName(int InfoId)
        {
            DBComTables.OAWorkFlow.TbWorkFlowFlowSort model = new DBComTables.OAWorkFlow.TbWorkFlowFlowSort();
            // InfoId is an int, so the filter is just the number; for example, 12 gives " AND
            // InfoId=12".
            model.SQLEx = " AND InfoId=" + InfoId;
            System.Data.DataTable dt;
            dt = new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr).OAWorkFlow_FlowSort_Base_Filter(ref model);
            if (dt.Rows.Count > 0)
            {
                // Copies IsUpdate to the control before returning the name. When nothing matches,
                // the flag is left as it was and a fixed message is returned instead of a name.
                this.WorkFlowManage.WorkFlowIsUpdate = dt.Rows[0]["IsUpdate"].ToString();
                return dt.Rows[0]["FlowSortName"].ToString();
            }
            else return "没有此用户";
        }
        #endregion

        #region 按钮初始化
        /// <summary>
        /// 按钮\选件初始化
        /// </summary>
        private void ButtonVisible()
        {
            // Each workflow button shows only when its flag on the control is exactly "1". The
            // plain save button shares the start-flow flag, so both appear or disappear together.
            this.BtnReadOver.Visible = this.WorkFlowManage.BtnReadOver == "1" ? true : false;
            this.BtnReturnPrevious.Visible = this.WorkFlowManage.BtnReturnPrevious == "1" ? true : false;

            this.BtnCheckNoPass.Visible = this.WorkFlowManage.BtnCheckNoPass == "1" ? true : false;
            this.BtnCheckPass.Visible = this.WorkFlowManage.BtnCheckPass == "1" ? true : false;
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
        #endregion

        #region 页面返回

        /// <summary>
        /// 页面返回
        /// </summary>
        private void PageRegisUrl()
        {
            // Registered as a startup script so it runs in the browser after the page loads. Every
            // button handler except BtnSave ends with this; BtnSave registers its own script under
            // the same onOk key.
            string js = "<script language=\"javascript\" >HDialog.Close('1');</script>";
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onOk", js);
        }
        #endregion

        #region 保存数据按钮
        /// <summary>
        /// 保存数据按钮
        /// </summary>
        protected void BtnSave_ServerClick(object sender, EventArgs e)
        {
            // Business data is saved first, so SaveForm has handed the instance and business ids
            // to the control before SaveWorkFlow runs.
            SaveData();
            this.WorkFlowManage.SaveWorkFlow();

            // One script shows the message and then closes the dialog.
            string js = "<script language=\"javascript\" >HDialog.Info('保存成功');HDialog.Close('1');</script>";
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "onOk", js);
        }
        #endregion

        #region 启动流程按钮
        /// <summary>
        /// 启动流程按钮
        /// </summary>
        protected void BtnSaveStartWorkFlow_ServerClick(object sender, EventArgs e)
        {
            // Same save steps as BtnSave, then the flow is started on the instance just saved, and
            // the close script is registered.
            SaveData();
            this.WorkFlowManage.SaveWorkFlow();
            this.WorkFlowManage.StartWorkFlow();
            PageRegisUrl();
        }
        #endregion

        #region 提醒
        /// <summary>
        /// 提醒
        /// </summary>
        protected void btnRemind_ServerClick(object sender, EventArgs e)
        {
            // No SaveWorkFlow call follows this action, unlike the other workflow handlers.
            this.WorkFlowManage.WorkFlowNoticeNowUser();
            PageRegisUrl();
        }
        #endregion

        #region 跳转
        /// <summary>
        /// 跳转
        /// </summary>
        protected void btnJump_ServerClick(object sender, EventArgs e)
        {
            // The action runs before SaveWorkFlow so the saved state includes it. The handlers
            // below keep the same action-then-save order.
            this.WorkFlowManage.WorkFlowJumpNext();
            this.WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }
        #endregion
        #region 处理意见
        /// <summary>
        /// 处理意见
        /// </summary>
        protected void BtnDealInfo_ServerClick(object sender, EventArgs e)
        {
            this.WorkFlowManage.WorkFlowDealInfo();
            this.WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }
        #endregion

        #region 并行审批全部完成
        /// <summary>
        /// 并行审批全部完成
        /// </summary>
        protected void BtnCompleteCheckLevel_ServerClick(object sender, EventArgs e)
        {
            // Updated first with the control's InstanceInfoId and WorkFlowInfoId and the login
            // user, before the control ends the level and saves.
            CompleteCheckLevelOprState();
            this.WorkFlowManage.WorkFlowCheckLevelOver();
            this.WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }
        /// <summary>
        /// 并行审批状态更新
        /// </summary>
        private void CompleteCheckLevelOprState()
        {
            new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr).OAPublicWork_WorkFlow_CheckLevel_Update(AppGlobal.StrToInt(this.WorkFlowManage.InstanceInfoId.ToString()), AppGlobal.StrToInt(this.WorkFlowManage.WorkFlowInfoId.ToString()), Bp.LoginUserCode.ToString());
        }
        #endregion
        #region 已阅完成
        /// <summary>
        /// 已阅完成
        /// </summary>
        protected void BtnReadOver_ServerClick(object sender, EventArgs e)
        {
            this.WorkFlowManage.WorkFlowReadOver();
            this.WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }
        #endregion
        #region 退回上一步
        /// <summary>
        /// 退回上一步
        /// </summary>
        protected void BtnReturnPrevious_ServerClick(object sender, EventArgs e)
        {
            this.WorkFlowManage.WorkFlowReturnBack();
            this.WorkFlowManage.SaveWorkFlow();
            // After the return and save, the flow record states for this instance id and instance
            // type code are reinitialised through the business rule.
            new BusinessRule.TWOAWorkFlow(Bp.LoginSQLConnStr).OAWorkFlow_WorkFlow_FlowRecordStateInit(AppGlobal.StrToInt(this.WorkFlowManage.InstanceId), this.WorkFlowManage.InstanceTypeCode.ToString());
            PageRegisUrl();
        }
        #endregion
        #region 审核不通过
        /// <summary>
        /// 审核不通过
        /// </summary>
        protected void BtnCheckNoPass_ServerClick(object sender, EventArgs e)
        {
            this.WorkFlowManage.WorkFlowNoPassCheck();
            this.WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }
        #endregion
        #region 审核通过
        /// <summary>
        /// 审核通过
        /// </summary>
        protected void BtnCheckPass_ServerClick(object sender, EventArgs e)
        {
            this.WorkFlowManage.WorkFlowPassCheck();
            this.WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }
        #endregion

    }
}
