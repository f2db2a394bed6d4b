/*
 * Loads a fixed-asset loss record with its detail lines and attachments, and lets the user save
 * it, start its workflow, act on an approval step or print it. On the first request Page_Load uses
 * the InfoId query value to choose between a new record and an existing one, and configures the
 * WorkFlowManage control in either case. It also sets button visibility and publishes the detail
 * and attachment tables on the TbOAPublicWorkFixedAssetsLossTable type and on AppOAGlobal.
 * SaveInfo, SaveFileAdjunct, the print handler and WriteDetailInfo read those tables back later.
 * Each action handler hides the buttons, hands TxtDealResult to WorkFlowManage, runs one workflow
 * call and then SaveWorkFlow, and registers a client-side redirect.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DBComTables.OAPublicWork;
using DBComTables.Sys;
using DBComTables.OAWorkFlow;
using BusinessRule;
using Common;

namespace M_Main.OAPublicWork
{
    public class FixedAssetsLossTableBrowseDetail : Libraries.BasePage
    {
        protected Repeater WorkFlowRecord;
        protected Label TempMsg;
        /// <summary>
        /// Receives the string returned by the print object's PrintRow in BtnIsPrint_ServerClick.
        /// </summary>
        protected HtmlInputHidden PrintParms;
        /// <summary>
        /// Holds the flow sort id of a loaded record; SaveInfo parses it back into
        /// Tb_WorkFlow_FlowSort_InfoId, so it must survive the postback.
        /// </summary>
        protected HtmlInputHidden WorkFlowTypeId;
        protected HtmlInputButton btnRemind;
        protected HtmlInputButton btnJump;
        protected HtmlInputButton btnReturn;
        protected HtmlInputButton BtnReadOver;
        protected HtmlInputButton BtnReturnPrevious;
        protected HtmlInputButton BtnCheckNoPass;
        protected HtmlInputButton BtnCheckPass;
        protected HtmlInputButton BtnIsPrint;
        protected HtmlInputButton BtnSaveStartWorkFlow;
        protected HtmlInputText WorkFlowType;
        protected HtmlInputButton FileTypeSel;
        protected HtmlInputText UserName;
        protected HtmlTableRow Tr1;
        /// <summary>
        /// Its InnerHtml is built up link by link in LoadFileAdjunct.
        /// </summary>
        protected HtmlGenericControl FileList;
        protected HtmlInputButton BtUpFileAdjunct;
        protected HtmlInputButton DetailAdd;
        protected HtmlInputText TxtDealResult;
        protected HtmlInputText LossDepart;
        protected HtmlInputText LossDate;
        protected HtmlInputText LossUserName;
        protected HtmlTextArea LossMark;
        protected HtmlInputText LossAssets;
        protected UserControl.WebOffice WebOfficeManage;
        protected HtmlInputButton BtnCompleteCheckLevel;
        protected HtmlInputButton BtnDealInfo;
        /// <summary>
        /// Shared workflow state for the page: the instance id, type code, start user, button flags
        /// and deal result all pass through this control.
        /// </summary>
        protected UserControl.WorkFlow WorkFlowManage;
        protected HtmlInputText WorkStartDate;
        protected HtmlInputText LossMoney;

        private void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // Only the first request configures the control and loads data; postbacks go
                // straight to the button handlers.
                WorkFlowManage.ConnSql = LoginSQLConnStr;
                // Type code used with InstanceId for every workflow, attachment and node-record
                // lookup on this page.
                WorkFlowManage.InstanceTypeCode = "0013";
                WorkFlowManage.LoginUserCode = LoginUserCode;
                if (Request["InfoId"] == null)
                {
                    // With no InfoId the record is new, so the instance id is "-1" and the current
                    // user and current time prefill the form.
                    WorkFlowManage.InstanceId = "-1";
                    WorkFlowManage.StartUserCode = LoginUserCode.ToString();
                    LossUserName.Value = LoginUserName.ToString();
                    WorkStartDate.Value = System.DateTime.Now.ToString();
                    LossDate.Value = System.DateTime.Now.ToShortDateString();
                    LoadData();
                }
                else
                {
                    WorkFlowManage.InstanceId = Request["InfoId"].ToString();
                    // For an existing record the control binds first, then LoadInfo fills the
                    // fields and sets StartUserCode and InstanceTitle before WorkFlowInit runs.
                    WorkFlowManage.BindRecordSource();
                    LoadInfo();
                }
                WorkFlowManage.WorkFlowInit();
                // Reads the button flags from WorkFlowManage, so it runs after WorkFlowInit.
                ButtonVisible();
                LoadFixedAssetsLossTableBrowseDetail();
                // Later tests overwrite earlier ones, so the last matching condition decides
                // TxtOprType; with CheckMethod "1" and WorkFlowIsComplete "2", it ends as "1".
                if (WorkFlowManage.CheckMethod == "1")
                    WebOfficeManage.TxtOprType = "2";
                if (WorkFlowManage.IsOpr == "0")
                    WebOfficeManage.TxtOprType = "1";
                if (WorkFlowManage.CheckLevelIsOpr == "1" && WorkFlowManage.CheckLevelType == "2")
                    WebOfficeManage.TxtOprType = "2";
                if (WorkFlowManage.FlowSort == "0")
                    WebOfficeManage.TxtOprType = "3";
                if (WorkFlowManage.WorkFlowIsComplete == "2")
                    WebOfficeManage.TxtOprType = "1";
                // The session flag is read once and then reset to "0", so it only affects the next
                // page load; because this runs after ButtonVisible, it overrides that method for
                // the print and return-previous buttons.
                if (Session["FixedAssetsLossTableAssert"] != null)
                {
                    if (Session["FixedAssetsLossTableAssert"].ToString() != "1")
                    {
                        btnRemind.Visible = false;
                        btnJump.Visible = false;
                    }
                    else
                    {
                        // Only the "1" flag turns on admin control and shows the print and
                        // return-previous buttons; any other value, or no flag, hides remind and
                        // jump.
                        WorkFlowManage.AdminControl = "1";
                        BtnIsPrint.Visible = true;
                        BtnReturnPrevious.Visible = true;
                    }
                    Session["FixedAssetsLossTableAssert"] = "0";
                }
                else
                {
                    btnRemind.Visible = false;
                    btnJump.Visible = false;
                }
                // The print flag is also one-shot: "1" shows the print button, and the value is
                // then reset to "0".
                if (Session["FixedAssetsLossTablePrint"] != null)
                {
                    if (Session["FixedAssetsLossTablePrint"].ToString() == "1")
                        BtnIsPrint.Visible = true;
                    Session["FixedAssetsLossTablePrint"] = "0";
                }

                // Runs last so the node records and attachments are queried with the final
                // InstanceId, which stays "-1" for a new record.
                BindRecordSource();
                LoadFileAdjunct();
            }
        }
        /// <summary>
        /// Loads the detail lines for the record, or lines with FixedAssetsLossTableID -1 when
        /// there is no InfoId, and publishes them for saving, printing and WriteDetailInfo.
        /// </summary>
        private void LoadFixedAssetsLossTableBrowseDetail()
        {
            int InfoId = -1;
            if (Request["InfoId"] != null)
                InfoId = AppGlobal.StrToInt(AppGlobal.ChkStr(Request["InfoId"].ToString()));
            TbOAPublicWorkFixedAssetsLossTableDetail objTable = new TbOAPublicWorkFixedAssetsLossTableDetail();
            objTable.SQLEx = " AND FixedAssetsLossTableID=" + InfoId.ToString();
            TWOAWorkFlow TWOAWorkFlow = new TWOAWorkFlow(LoginSQLConnStr);
            DataTable dt = TWOAWorkFlow.OAPublicWork_FixedAssetsLossTableDetail_Filter(ref objTable);
            // Adds a RandCode column equal to each row's InfoId; WriteDetailInfo passes it to the
            // client-side OpenDetail call.
            DataColumn dc = new DataColumn();
            dc.ColumnName = "RandCode";
            dc.DataType = System.Type.GetType("System.String");
            dt.Columns.Add(dc);
            foreach (DataRow dr in dt.Rows)
            {
                dr["RandCode"] = dr["InfoId"].ToString();
            }
            // Marks the filled-in RandCode values as unchanged, so the table starts with no
            // pending row changes.
            dt.AcceptChanges();

            TbOAPublicWorkFixedAssetsLossTable.Tb_OAPublicWork_FixedAssetsLossTableDetail = dt;
            // Clone copies only the schema, so the Temp table starts empty; SaveInfo deletes by
            // InfoId whatever rows it holds at save time.
            TbOAPublicWorkFixedAssetsLossTable.Tb_OAPublicWork_FixedAssetsLossTableDetailTemp = dt.Clone();
        }
        /// <summary>
        /// Loads the attachments of the current instance, keeps the table in AppOAGlobal for
        /// SaveFileAdjunct, and appends one HTML entry per attachment to FileList.
        /// </summary>
        private void LoadFileAdjunct()
        {
            TWOAWorkFlow TWOAWorkFlow = new TWOAWorkFlow(LoginSQLConnStr);
            DataTable dt = TWOAWorkFlow.OAPublicWork_FilesAdjunct_GetFilter(AppGlobal.ChkStr(WorkFlowManage.InstanceId.ToString()), WorkFlowManage.InstanceTypeCode);
            AppOAGlobal.Tb_OAPublicWork_FilesAdjunct = dt;
            foreach (DataRow dr in dt.Rows)
            {
                // Rows whose IsCanDown is 是 get a download link plus a read link; all other rows
                // get the name as text and only the read link.
                if (dr["IsCanDown"].ToString() == "是")
                {
                    // File names and paths are URL-encoded for the query string and then
                    // HTML-encoded because they sit inside a quoted href attribute.
                    FileList.InnerHtml = FileList.InnerHtml + "<a href='OAPublicWorkDownLoadFile.aspx?FileName=" + HttpUtility.HtmlEncode(HttpUtility.UrlEncode(dr["AdjunctName"].ToString())) + "&AdjunctFile=" + HttpUtility.HtmlEncode(HttpUtility.UrlEncode(dr["FilPath"].ToString())) + "'><font color='#000000'>" + HttpUtility.HtmlEncode(dr["AdjunctName"].ToString()) + "</a> <a target='_blank' href='../OAWebOffice/ReadWebOffice.aspx?FileName=" + HttpUtility.HtmlEncode(HttpUtility.UrlEncode(dr["FilPath"].ToString())) + "&oprType=1'>[阅读]</a></font>&nbsp;&nbsp;";
                }
                else
                {
                    FileList.InnerHtml = FileList.InnerHtml + "<font color='#000000'>" + HttpUtility.HtmlEncode(dr["AdjunctName"].ToString()) + " <a target='_blank' href='../OAWebOffice/ReadWebOffice.aspx?FileName=" + HttpUtility.HtmlEncode(HttpUtility.UrlEncode(dr["FilPath"].ToString())) + "&oprType=1'>[阅读]</a></font>&nbsp;&nbsp;";
                };
            }
        }

        /// <summary>
        /// Binds the approval history of the instance to the WorkFlowRecord repeater and shows a
        /// message in TempMsg when there are no records.
        /// </summary>
        public void BindRecordSource()
        {
            TWOAWorkFlow UnitTable = new TWOAWorkFlow(LoginSQLConnStr);
            DataTable dt = UnitTable.OAWorkFlow_GetWorkFlowNodeRecord_Filter(AppGlobal.StrToInt(WorkFlowManage.InstanceId), WorkFlowManage.InstanceTypeCode);
            WorkFlowRecord.DataSource = dt.DefaultView;
            WorkFlowRecord.DataBind();
            if (dt.Rows.Count < 1)
            {
                TempMsg.Text = "尚没有审批信息";
            }
        }

        /// <summary>
        /// Replaces the stored attachments of the instance with the rows held in AppOAGlobal: it
        /// deletes them all first and then inserts each row again, so a repeated save does not
        /// duplicate them.
        /// </summary>
        private void SaveFileAdjunct()
        {
            DataTable dt = AppOAGlobal.Tb_OAPublicWork_FilesAdjunct;
            TWOAWorkFlow TWOAWorkFlow = new TWOAWorkFlow(LoginSQLConnStr);
            // Uses WorkFlowManage.InstanceId, which SaveInfo has just set to the saved record's
            // id; this is why BtnSaveStartWorkFlow_ServerClick calls SaveInfo before this method.
            TWOAWorkFlow.OAPublicWork_FilesAdjunct_DeleteFilter(WorkFlowManage.InstanceId.ToString(), WorkFlowManage.InstanceTypeCode);
            foreach (DataRow dr in dt.Rows)
            {
                TbOAPublicWorkFilesAdjunct objTable = new TbOAPublicWorkFilesAdjunct();
                objTable.DictionaryCode = WorkFlowManage.InstanceTypeCode;
                objTable.InstanceId = AppGlobal.StrToInt(WorkFlowManage.InstanceId);
                objTable.AdjunctName = dr["AdjunctName"].ToString();
                objTable.UserFilesCode = WorkFlowManage.StartUserCode.ToString();
                objTable.FilPath = dr["FilPath"].ToString();
                objTable.FileSize = dr["FileSize"].ToString();
                objTable.FileExName = dr["FileExName"].ToString();
                objTable.IsCanDown = dr["IsCanDown"].ToString();
                TWOAWorkFlow.OAPublicWork_FilesAdjunct_Insert(ref objTable);
            }
        }

        /// <summary>
        /// Wires the event handlers before base.OnInit, so they are attached before the Load event
        /// fires.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
            this.btnRemind.ServerClick += new System.EventHandler(this.btnRemind_ServerClick);
            this.btnJump.ServerClick += new System.EventHandler(this.btnJump_ServerClick);
            this.BtnCompleteCheckLevel.ServerClick += new System.EventHandler(this.BtnCompleteCheckLevel_ServerClick);
            this.BtnReadOver.ServerClick += new System.EventHandler(this.BtnReadOver_ServerClick);
            this.BtnReturnPrevious.ServerClick += new System.EventHandler(this.BtnReturnPrevious_ServerClick);
            this.BtnCheckNoPass.ServerClick += new System.EventHandler(this.BtnCheckNoPass_ServerClick);
            this.BtnCheckPass.ServerClick += new System.EventHandler(this.BtnCheckPass_ServerClick);
            this.BtnIsPrint.ServerClick += new System.EventHandler(this.BtnIsPrint_ServerClick);
            this.BtnSaveStartWorkFlow.ServerClick += new System.EventHandler(this.BtnSaveStartWorkFlow_ServerClick);
            this.Load += new System.EventHandler(this.Page_Load);

        }

        /// <summary>
        /// 按钮显示或隐藏
        /// </summary>
        private void ButtonVisible()
        {
            // A flag of "1" shows the matching button; any other value hides it.
            BtnReadOver.Visible = WorkFlowManage.BtnReadOver == "1" ? true : false;
            BtnReturnPrevious.Visible = WorkFlowManage.BtnReturnPrevious == "1" ? true : false;
            BtnCheckNoPass.Visible = WorkFlowManage.BtnCheckNoPass == "1" ? true : false;
            BtnCheckPass.Visible = WorkFlowManage.BtnCheckPass == "1" ? true : false;
            BtnIsPrint.Visible = WorkFlowManage.BtnIsPrint == "1" ? true : false;
            if (WorkFlowManage.BtnSaveStartWorkFlow == "1")
            {
                BtnSaveStartWorkFlow.Visible = true;
            }
            else
            {
                BtnSaveStartWorkFlow.Visible = false;
            }
        }

        /// <summary>
        /// Used only for a new record, to show the logged-in user as the applicant.
        /// </summary>
        private void LoadData()
        {
            UserName.Value = GetUserName(LoginUserCode);
        }

        /// <summary>
        /// 获取申请人
        /// </summary>
        public string GetUserName(string UserCode)
        {
            TbSysUser TbSysUser = new TbSysUser();
            // Single quotes are doubled so the code stays inside the SQL literal; a code a'b
            // becomes 'a''b'.
            TbSysUser.SQLEx = " AND UserCode='" + (UserCode ?? "").Replace("'", "''") + "'";
            DataTable dt = new VelneRo(LoginSQLConnStr).Sys_User_Base_Filter(ref TbSysUser);
            if (dt.Rows.Count > 0)
            {
                // Builds "[department][user]" from the first matching row, using GetUserDepart for
                // the department part.
                return "[" + GetUserDepart(dt.Rows[0]["DepCode"].ToString()) + "][" + dt.Rows[0]["UserName"].ToString() + "]";
            }
            else
                return "没有此用户";
        }

        /// <summary>
        /// Returns the department name for a code, or the fixed not-found text when no row matches.
        /// </summary>
        public string GetUserDepart(string DepCode)
        {
            TbSysDepartment objTable = new TbSysDepartment();
            objTable.SQLEx = " AND DepCode='" + (DepCode ?? "").Replace("'", "''") + "'";
            DataTable dt = new VelneRo(LoginSQLConnStr).Sys_Department_Base_Filter(ref objTable);
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["DepName"].ToString();
            }
            else
                return "没有此部门";
        }

        /// <summary>
        /// Returns the flow sort name for an id. As a side effect it copies IsUpdate into
        /// WorkFlowManage.WorkFlowIsUpdate, which LoadInfo triggers before WorkFlowInit.
        /// </summary>
        public string GetFlowSortName(int InfoId)
        {
            TbWorkFlowFlowSort objTable = new TbWorkFlowFlowSort();
            objTable.SQLEx = " AND InfoId=" + InfoId.ToString();
            DataTable dt = new TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_FlowSort_Base_Filter(ref objTable);
            if (dt.Rows.Count > 0)
            {
                WorkFlowManage.WorkFlowIsUpdate = dt.Rows[0]["IsUpdate"].ToString();
                return dt.Rows[0]["FlowSortName"].ToString();
            }
            else
                return "没有此流程类别";
        }

        /// <summary>
        /// 加载记录
        /// </summary>
        private void LoadInfo()
        {
            TbOAPublicWorkFixedAssetsLossTable objTable = new TbOAPublicWorkFixedAssetsLossTable();
            // The id is parsed to an int before it is put into the filter text.
            objTable.SQLEx = " AND InfoID=" + AppGlobal.StrToInt(Request["InfoId"].ToString()).ToString();
            TWOAWorkFlow TWOAWorkFlow = new TWOAWorkFlow(LoginSQLConnStr);
            DataTable dt = TWOAWorkFlow.OAPublicWork_FixedAssetsLossTable_Filter(ref objTable);
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // The flow sort id and its name go into separate fields, so SaveInfo can save the
                // id while the name is only displayed.
                WorkFlowType.Value = GetFlowSortName(AppGlobal.StrToInt(dr["Tb_WorkFlow_FlowSort_InfoId"].ToString()));
                WorkFlowTypeId.Value = dr["Tb_WorkFlow_FlowSort_InfoId"].ToString();
                UserName.Value = GetUserName(dr["UserCode"].ToString());
                LossAssets.Value = dr["LossAssets"].ToString();
                // The stored date is round-tripped through DateTime so that only the date part is
                // shown.
                LossDate.Value = Convert.ToDateTime(dr["LossDate"].ToString()).ToShortDateString();
                LossDepart.Value = dr["LossDepart"].ToString();
                LossUserName.Value = dr["LossUserName"].ToString();
                LossMark.Value = dr["LossMark"].ToString();
                WorkFlowManage.StartUserCode = dr["UserCode"].ToString();
                WorkFlowManage.InstanceTitle = LossAssets.Value.ToString();
                // Gives the document control the stored file name; SaveInfo reads it back from
                // TxtFileName.
                WebOfficeManage.TxtFileName = dr["DocumentUrl"].ToString();
                WorkStartDate.Value = dr["WorkStartDate"].ToString();
                LossMoney.Value = dr["LossMoney"].ToString();
            }
            else
            {
                // When no record matches, the browser shows an alert and goes back one page.
                Page.ClientScript.RegisterStartupScript(GetType(), "RScript", "<script>window.alert('该记录不存在,已删除');window.history.back();</script>");
            }
            dt.Dispose();
        }

        private void BtnSave_ServerClick(object sender, System.EventArgs e)
        {
            SaveInfo();
            Page.ClientScript.RegisterStartupScript(GetType(), "RScript", "<script>window.location.href='BorrowerMoneyBrowse.aspx';</script>");
        }


        /// <summary>
        /// 保存记录
        /// </summary>
        private void SaveInfo()
        {
            // Builds the header row from the form fields and then inserts or updates it depending
            // on whether InfoId is present. It then rewrites the detail lines and hands the record
            // id to WorkFlowManage before SaveWorkFlow.
            TbOAPublicWorkFixedAssetsLossTable objTable = new TbOAPublicWorkFixedAssetsLossTable();
            objTable.UserCode = LoginUserCode.ToString();
            objTable.Tb_WorkFlow_FlowSort_InfoId = AppGlobal.StrToInt(WorkFlowTypeId.Value.ToString());
            objTable.LossAssets = LossAssets.Value.ToString();
            objTable.LossDate = LossDate.Value.ToString();
            objTable.LossDepart = LossDepart.Value.ToString();
            objTable.LossUserName = LossUserName.Value.ToString();
            objTable.LossMark = LossMark.Value.ToString();
            objTable.DocumentUrl = WebOfficeManage.TxtFileName.ToString();
            // When the document control has no file name, DocumentUrl falls back to the cached
            // value keyed by TxtBuildFileName.
            if (WebOfficeManage.TxtFileName.ToString()=="")
            {
                objTable.DocumentUrl = CacheManager.GetStr(WebOfficeManage.TxtBuildFileName.ToString());
            }
            // The cache entry is removed whether or not it was used.
            CacheManager.Remove(WebOfficeManage.TxtBuildFileName.ToString());
            objTable.LossMoney = LossMoney.Value.ToString();
            if (Request["InfoId"] == null)
            {


                // objTable is passed by ref; the detail rows and WorkFlowManage.InstanceId below
                // take objTable.InfoID after this call.
                new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_FixedAssetsLossTable_Insert(ref objTable);
                WriteLog(LoginUserName.ToString() + "新增固定资产报损审批" + LossAssets.Value.ToString(), "", "");

            }
            else
            {
                objTable.InfoID = AppGlobal.StrToInt(Request["InfoId"].ToString());
                new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_FixedAssetsLossTable_Update(ref objTable);
                WriteLog(LoginUserName.ToString() + "修改固定资产报损审批" + LossAssets.Value.ToString(), "", "");
            }

            // A single detail object is reused for every row, and each branch sets every field
            // before its call.
            TbOAPublicWorkFixedAssetsLossTableDetail objTable1 = new TbOAPublicWorkFixedAssetsLossTableDetail();
            TWOAWorkFlow TWOAWorkFlow = new TWOAWorkFlow(LoginSQLConnStr);
            // Rows held in the Temp table are deleted by their InfoId before the main detail table
            // is written.
            DataTable dt = TbOAPublicWorkFixedAssetsLossTable.Tb_OAPublicWork_FixedAssetsLossTableDetailTemp;
            foreach (DataRow dr in dt.Rows)
            {
                objTable1.InfoID = AppGlobal.StrToInt(dr["InfoId"].ToString());
                TWOAWorkFlow.OAPublicWork_FixedAssetsLossTableDetail_Delete(objTable1.InfoID);
            }

            dt = TbOAPublicWorkFixedAssetsLossTable.Tb_OAPublicWork_FixedAssetsLossTableDetail;
            foreach (DataRow dr in dt.Rows)
            {
                // A row with InfoId "-1" is inserted as a new line; any other id updates the
                // existing line. Both branches tie the row to the header id.
                if (dr["InfoId"].ToString() != "-1")
                {
                    objTable1.PName = dr["PName"].ToString();
                    objTable1.Model = dr["Model"].ToString();
                    objTable1.Unit = dr["Unit"].ToString();
                    objTable1.Price = dr["Price"].ToString();
                    objTable1.Quantity = AppGlobal.StrToInt(dr["Quantity"].ToString());
                    objTable1.OriginalValue = dr["OriginalValue"].ToString();
                    objTable1.NetWorth = dr["NetWorth"].ToString();
                    objTable1.FixedAssetsLossTableID = AppGlobal.StrToInt(objTable.InfoID.ToString());
                    objTable1.InfoID = AppGlobal.StrToInt(dr["InfoId"].ToString());
                    TWOAWorkFlow.OAPublicWork_FixedAssetsLossTableDetail_Update(ref objTable1);
                }
                else
                {
                    objTable1.PName = dr["PName"].ToString();
                    objTable1.Model = dr["Model"].ToString();
                    objTable1.Unit = dr["Unit"].ToString();
                    objTable1.Price = dr["Price"].ToString();
                    objTable1.Quantity = AppGlobal.StrToInt(dr["Quantity"].ToString());
                    objTable1.OriginalValue = dr["OriginalValue"].ToString();
                    objTable1.NetWorth = dr["NetWorth"].ToString();
                    objTable1.FixedAssetsLossTableID = AppGlobal.StrToInt(objTable.InfoID.ToString());
                    objTable1.InfoID = AppGlobal.StrToInt(dr["InfoId"].ToString());
                    TWOAWorkFlow.OAPublicWork_FixedAssetsLossTableDetail_Insert(ref objTable1);
                }
            }
            // Switches the workflow to the saved record's id before SaveWorkFlow, so a new record
            // stops using "-1".
            WorkFlowManage.InstanceId = objTable.InfoID.ToString();
            WorkFlowManage.SaveWorkFlow();
        }

        //审阅完毕
        private void BtnReadOver_ServerClick(object sender, System.EventArgs e)
        {
            // Hides every action button first, so a page that is rendered again offers no second
            // action.
            BtnHide();
            WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
            WorkFlowManage.WorkFlowReadOver();
            WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }

        //保存并启动工作流
        private void BtnSaveStartWorkFlow_ServerClick(object sender, System.EventArgs e)
        {
            // Order matters: SaveInfo sets InstanceId, SaveFileAdjunct stores the attachments
            // under it, and only then does the workflow start.
            BtnHide();
            SaveInfo();
            SaveFileAdjunct();
            WorkFlowManage.StartWorkFlow();
            PageRegisUrl();
        }

        //返回上一岗位
        private void BtnReturnPrevious_ServerClick(object sender, System.EventArgs e)
        {
            BtnHide();
            WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
            WorkFlowManage.WorkFlowReturnBack();
            WorkFlowManage.SaveWorkFlow();
            // After the step is sent back and saved, the flow record state of this instance is
            // reinitialised through the data layer.
            new TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_WorkFlow_FlowRecordStateInit(AppGlobal.StrToInt(WorkFlowManage.InstanceId), WorkFlowManage.InstanceTypeCode.ToString());
            PageRegisUrl();
        }

        //审批不合格
        private void BtnCheckNoPass_ServerClick(object sender, System.EventArgs e)
        {
            BtnHide();
            WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
            WorkFlowManage.WorkFlowNoPassCheck();
            WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }

        //审批合格
        private void BtnCheckPass_ServerClick(object sender, System.EventArgs e)
        {
            BtnHide();
            WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
            WorkFlowManage.WorkFlowPassCheck();
            WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }


        //打印记录
        private void BtnIsPrint_ServerClick(object sender, System.EventArgs e)
        {
            // Refreshes the form fields from the database so the print shows the stored values
            // rather than posted ones.
            LoadInfo();

            DataTable dt = new TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_GetWorkFlowNodeRecord_Filter(AppGlobal.StrToInt(WorkFlowManage.InstanceId), WorkFlowManage.InstanceTypeCode);
            ReportSuper.AppPrint objPrint = new ReportSuper.AppPrint();
            objPrint.UserName = LoginUserName;
            objPrint.UserCode = LoginUserCode;
            objPrint.ApplicationPath = Server.MapPath(Request.ApplicationPath);
            // Header values go into fixed row and column positions of the print layout, each
            // prefixed with a space.
            objPrint.SetCell(4, 4, " " + WorkFlowType.Value.ToString());
            objPrint.SetCell(4, 10, " " + UserName.Value.ToString());
            objPrint.SetCell(5, 4, " " + LossAssets.Value.ToString());
            objPrint.SetCell(5, 10, " " + LossDate.Value.ToString());
            objPrint.SetCell(6, 4, " " + LossDepart.Value.ToString());
            objPrint.SetCell(6, 10, " " + LossUserName.Value.ToString());
            objPrint.SetCell(7, 4, " " + LossMark.Value.ToString());
            // rowIndex is incremented before first use, so detail lines start at row 10; three
            // lines fill rows 10, 11 and 12.
            int rowIndex = 9;
            DataTable dt1 = TbOAPublicWorkFixedAssetsLossTable.Tb_OAPublicWork_FixedAssetsLossTableDetail;
            foreach (DataRow dr in dt1.Rows)
            {
                rowIndex++;
                objPrint.SetCell(rowIndex, 2, " " + dr["PName"].ToString());
                objPrint.SetCell(rowIndex, 5, " " + dr["Model"].ToString());
                objPrint.SetCell(rowIndex, 7, " " + dr["Unit"].ToString());
                objPrint.SetCell(rowIndex, 8, " " + dr["Price"].ToString());
                objPrint.SetCell(rowIndex, 9, " " + dr["Quantity"].ToString());
                objPrint.SetCell(rowIndex, 11, " " + dr["OriginalValue"].ToString());
                objPrint.SetCell(rowIndex, 13, " " + dr["NetWorth"].ToString());
            }

            // Each approval record becomes a <Row><RecordContent> element holding the user, the
            // date and the content separated by spaces.
            System.Text.StringBuilder strRow = new System.Text.StringBuilder();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                strRow.Append("<Row>");
                strRow.Append("<RecordContent> " + dt.Rows[i]["RecordUserName"].ToString() + " " + dt.Rows[i]["WorkDate"].ToString() + " " + dt.Rows[i]["RecordContent"].ToString() + "</RecordContent>");
                strRow.Append("</Row>");
            }

            // PrintRow takes the history string in a one-row table with Rowdata and an empty
            // CommandData.
            DataTable dt2 = new DataTable();
            dt2.Columns.Add("Rowdata", typeof(string));
            dt2.Columns.Add("CommandData", typeof(string));
            DataRow dr2 = dt2.NewRow();
            dr2["Rowdata"] = strRow.ToString();
            dr2["CommandData"] = "";
            dt2.Rows.Add(dr2);
            dt2.AcceptChanges();

            PrintParms.Value = objPrint.PrintRow(ref dt2, AppGlobal.StrToInt(LoginCommID), "公共办公资产报损");
            dt.Dispose();
        }


        //提醒现处理岗位
        private void btnRemind_ServerClick(object sender, System.EventArgs e)
        {
            // Notifies the user now handling the step and then sends the browser to a fixed page
            // without saving the workflow.
            BtnHide();
            WorkFlowManage.WorkFlowNoticeNowUser();
            Page.ClientScript.RegisterStartupScript(GetType(), "RScript", "<script>window.location.href='BorrowerMoneyAssert.aspx';</script>");
        }

        //强制跳到下一岗位
        private void btnJump_ServerClick(object sender, System.EventArgs e)
        {
            BtnHide();
            WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
            // Forces the instance to the next step with the entered deal result and saves it, then
            // redirects to the same fixed page as the remind button.
            WorkFlowManage.WorkFlowJumpNext();
            WorkFlowManage.SaveWorkFlow();
            Page.ClientScript.RegisterStartupScript(GetType(), "RScript", "<script>window.location.href='BorrowerMoneyAssert.aspx';</script>");
        }

        /// <summary>
        /// 按钮隐藏
        /// </summary>
        private void BtnHide()
        {
            // Covers every action button on the page, including ones that ButtonVisible does not
            // manage.
            btnRemind.Visible = false;
            btnJump.Visible = false;
            btnReturn.Visible = false;
            BtnReadOver.Visible = false;
            BtnReturnPrevious.Visible = false;
            BtnCheckNoPass.Visible = false;
            BtnCheckPass.Visible = false;
            BtnIsPrint.Visible = false;
            BtnSaveStartWorkFlow.Visible = false;
            BtnCompleteCheckLevel.Visible = false;
            BtnDealInfo.Visible = false;
        }

        /// <summary>
        /// 页面跳转网址
        /// </summary>
        private void PageRegisUrl()
        {
            // Missing query values fall back to SelValue "1" and to the loss list page.
            string SelValue = Request["SelValue"] == null ? "1" : Request["SelValue"].ToString();
            string From = Request["From"] == null ? "FixedAssetsLossTableBrowse.aspx" : Request["From"].ToString();
            // A From value that fails the local-path check is replaced by the loss list page.
            if (!IsLocalPageUrl(From))
                From = "FixedAssetsLossTableBrowse.aspx";
            // SelValue is URL-encoded and the whole target is escaped for a JavaScript string,
            // because it is placed inside single quotes in the script.
            string target = HttpUtility.JavaScriptStringEncode(From + "?SelValue=" + HttpUtility.UrlEncode(SelValue));
            Page.ClientScript.RegisterStartupScript(GetType(), "RScript", "<script>window.location.href='" + target + "';</script>");
        }

        private static bool IsLocalPageUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
                return false;
            string trimmed = url.Trim();
            // Paths starting with // or with a backslash form could resolve to another host, so
            // they are rejected before the colon check.
            if (trimmed.StartsWith("//") || trimmed.StartsWith("/\\") || trimmed.StartsWith("\\"))
                return false;
            int colon = trimmed.IndexOf(':');
            // Text with no colon cannot carry a scheme, so it is accepted.
            if (colon < 0)
                return true;
            int separator = trimmed.IndexOfAny(new char[] { '/', '?', '#' });
            return separator >= 0 && separator < colon;
        }

        /// <summary>
        /// Writes the detail lines straight into the response as an HTML table: a header row, then
        /// one row per line with every value HTML-encoded.
        /// </summary>
        public void WriteDetailInfo()
        {
            DataTable dt = TbOAPublicWorkFixedAssetsLossTable.Tb_OAPublicWork_FixedAssetsLossTableDetail;
            string strInfo = "<table width='100%' style='BORDER-COLLAPSE:collapse' border='1' bordercolor='#000000'>";
            strInfo += "<tr>";
            strInfo += "<td align='center' bgcolor='#ffdab9' height='20'>品名</td>";
            strInfo += "<td align='center' bgcolor='#ffdab9'>规格</td>";
            strInfo += "<td align='center' bgcolor='#ffdab9'>单位</td>";
            strInfo += "<td align='center' bgcolor='#ffdab9'>单价</td>";
            strInfo += "<td align='center' bgcolor='#ffdab9'>数量</td>";
            strInfo += "<td align='center' bgcolor='#ffdab9'>购置原值</td>";
            strInfo += "<td align='center' bgcolor='#ffdab9'>购置净值</td>";
            strInfo += "</tr>";

            foreach (DataRow dr in dt.Rows)
            {
                strInfo += "<tr>";
                strInfo = strInfo + "<td bgcolor='#f0f8ff'>" + HttpUtility.HtmlEncode(dr["PName"].ToString()) + "</td>";
                strInfo = strInfo + "<td bgcolor='#f0f8ff'>" + HttpUtility.HtmlEncode(dr["Model"].ToString()) + "</td>";
                strInfo = strInfo + "<td bgcolor='#f0f8ff' align='center'>" + HttpUtility.HtmlEncode(dr["Unit"].ToString()) + "</td>";
                strInfo = strInfo + "<td bgcolor='#f0f8ff' align='center'>" + HttpUtility.HtmlEncode(dr["Price"].ToString()) + "</td>";
                strInfo = strInfo + "<td bgcolor='#f0f8ff' align='right'>" + HttpUtility.HtmlEncode(dr["Quantity"].ToString()) + "</td>";
                strInfo = strInfo + "<td bgcolor='#f0f8ff' align='right'>" + HttpUtility.HtmlEncode(dr["OriginalValue"].ToString()) + "</td>";
                strInfo = strInfo + "<td bgcolor='#f0f8ff' align='center'>" + HttpUtility.HtmlEncode(dr["NetWorth"].ToString()) + "</td>";
                // The last cell of each row holds an edit icon that calls OpenDetail with the
                // row's RandCode. The code is escaped for a JavaScript string and then
                // HTML-encoded, because it sits inside an onclick attribute.
                strInfo = strInfo + "<td align='center' valign='middle' bgcolor='#ffffff'><img style='cursor:hand' onclick=\"OpenDetail('" + HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(dr["RandCode"].ToString())) + "')\" src='../images/OAWorkFlow/edit.gif'></td>";
                strInfo += "</tr>";
            }
            strInfo += "</table>";
            Response.Write(strInfo.ToString());
        }

        //主办部分完成审批岗位
        private void BtnCompleteCheckLevel_ServerClick(object sender, EventArgs e)
        {
            BtnHide();
            WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
            // Updates the check-level state through the data layer before WorkFlowCheckLevelOver
            // runs and the workflow is saved.
            CompleteCheckLevelOprState();
            WorkFlowManage.WorkFlowCheckLevelOver();
            WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }

        /// <summary>
        /// 结束当前审批岗位岗位
        /// </summary>
        private void CompleteCheckLevelOprState()
        {
            // Passes the instance info id, the workflow info id and the current user code to the
            // check-level update.
            DataTable dt = new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_WorkFlow_CheckLevel_Update(AppGlobal.StrToInt(WorkFlowManage.InstanceInfoId.ToString()), AppGlobal.StrToInt(WorkFlowManage.WorkFlowInfoId.ToString()), LoginUserCode.ToString());
        }
    }
}
