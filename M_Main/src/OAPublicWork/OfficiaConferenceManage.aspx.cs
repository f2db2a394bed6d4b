/*
 * Handles the meeting-approval record that belongs to workflow instance type "0003". On first load
 * it either prepares a blank form or, when the InfoId query value is present, fills the form from
 * the stored record. It then initializes the WorkFlow user control and uses that control's string
 * flags to decide which buttons show and which WebOffice operation mode applies. Each action
 * handler hides every button, sets the typed handling opinion on the control, calls one workflow
 * transition, persists it with SaveWorkFlow and registers a client-side redirect. Attachments are
 * read into AppOAGlobal.Tb_OAPublicWork_FilesAdjunct when the page loads and are rewritten from
 * that same table on save.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Zip;
using BusinessRule;
using System.Collections.Generic;
using Model;


namespace M_Main.OAPublicWork
{
    /// <summary>
    /// Page class that takes its connection string, login user code and name, company id and
    /// WriteLog from its base page. WorkFlowManage.InstanceId and InstanceTypeCode are the key for
    /// every record, attachment and history query made here.
    /// </summary>
    public class OfficiaConferenceManage : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlInputButton BtnReadOver;
        protected System.Web.UI.HtmlControls.HtmlInputButton BtnReturnPrevious;
        protected System.Web.UI.HtmlControls.HtmlInputButton BtnCheckNoPass;
        protected System.Web.UI.HtmlControls.HtmlInputButton BtnCheckPass;
        protected System.Web.UI.HtmlControls.HtmlInputButton BtnIsPrint;
        protected System.Web.UI.HtmlControls.HtmlInputButton BtnSaveStartWorkFlow;
        protected System.Web.UI.HtmlControls.HtmlInputText WorkFlowType;
        protected System.Web.UI.HtmlControls.HtmlInputButton FileTypeSel;
        /// <summary>
        /// Hidden field holding the flow-sort id; SaveInfo converts it with StrToInt when the
        /// record is stored.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden WorkFlowTypeId;
        protected System.Web.UI.HtmlControls.HtmlInputText UserName;
        protected System.Web.UI.HtmlControls.HtmlTextArea ConferenceTitle;
        protected System.Web.UI.HtmlControls.HtmlTextArea DraftingUser;
        protected System.Web.UI.HtmlControls.HtmlInputText Moderator;
        protected System.Web.UI.HtmlControls.HtmlTextArea ConferenceList;
        /// <summary>
        /// Workflow user control whose "1"/"0" string flags drive button visibility and whose
        /// methods perform every approval transition.
        /// </summary>
        protected M_Main.UserControl.WorkFlow WorkFlowManage;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnFilter;
        protected System.Web.UI.HtmlControls.HtmlInputButton Button1;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnReturn;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnJump;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnRemind;
        protected System.Web.UI.HtmlControls.HtmlInputText StartDate;
        protected System.Web.UI.HtmlControls.HtmlInputText EndDate;
        protected System.Web.UI.WebControls.Repeater WorkFlowRecord;
        protected System.Web.UI.WebControls.Label TempMsg;
        protected System.Web.UI.HtmlControls.HtmlTableRow Tr1;
        /// <summary>
        /// Its inner HTML is built from attachment links in LoadFileAdjunct and is copied again
        /// into the document-register entry in DocumentDistribution.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl FileList;
        protected System.Web.UI.HtmlControls.HtmlInputButton BtUpFileAdjunct;
        /// <summary>
        /// Text of the handling opinion, copied into WorkFlowManage.DealResult before each
        /// transition that records one.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputText TxtDealResult;
        protected System.Web.UI.HtmlControls.HtmlInputText ConferencePlace;
        protected System.Web.UI.HtmlControls.HtmlInputText StartTime_Time;
        protected System.Web.UI.HtmlControls.HtmlInputText EndTime_Time;
        /// <summary>
        /// Document-editing control; TxtOprType is chosen in Page_Load, and TxtFileName supplies
        /// the stored DocumentUrl.
        /// </summary>
        protected M_Main.UserControl.WebOffice WebOfficeManage;
        protected System.Web.UI.HtmlControls.HtmlInputButton BtnCompleteCheckLevel;
        protected System.Web.UI.HtmlControls.HtmlInputText ConferenceResource;
        protected System.Web.UI.HtmlControls.HtmlInputButton BtnDealInfo;
        /// <summary>
        /// Receives the parameter string that ReportSuper.AppPrint.PrintRow builds in
        /// BtnIsPrint_ServerClick.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden PrintParms;
        protected System.Web.UI.HtmlControls.HtmlTextArea ConferenceContent;
        protected System.Web.UI.HtmlControls.HtmlTextArea ConferenceAsk;
        protected System.Web.UI.HtmlControls.HtmlInputText ConferenceDepart;
        protected System.Web.UI.HtmlControls.HtmlInputText WorkStartDate;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // The setup below runs only on the first request; on postbacks only the clicked
            // button's ServerClick handler does work.
            if (!this.Page.IsPostBack)
            {
                BindConferenceResourceList();
                // Connection, type code and login user are set first, so the control already has
                // them when BindRecordSource and WorkFlowInit run later.
                WorkFlowManage.ConnSql = LoginSQLConnStr;
                WorkFlowManage.InstanceTypeCode = "0003";
                WorkFlowManage.LoginUserCode = LoginUserCode;
                //表示新增       
                if (Request["InfoId"] == null)
                {
                    // No InfoId means a new entry: "-1" stands for an unsaved instance, and all
                    // three date boxes start at the current server time in its default format.
                    WorkFlowManage.InstanceId = "-1";
                    WorkFlowManage.StartUserCode = LoginUserCode.ToString();
                    StartDate.Value = System.DateTime.Now.ToString();
                    EndDate.Value = System.DateTime.Now.ToString();
                    WorkStartDate.Value = System.DateTime.Now.ToString();
                    LoadData();
                }
                else
                {
                    // For an existing record the control binds its records first; LoadInfo then
                    // fills the form and also sets InstanceTitle and StartUserCode on the control.
                    WorkFlowManage.InstanceId = Request["InfoId"].ToString();
                    WorkFlowManage.BindRecordSource();
                    LoadInfo();
                }
                // WorkFlowInit runs after InstanceId is final, and ButtonVisible reads the flags
                // that call leaves on the control.
                WorkFlowManage.WorkFlowInit();
                ButtonVisible();
                // These checks run in order and the last match wins. For example, CheckMethod "1"
                // together with FlowSort "0" ends at TxtOprType "3". A completed instance
                // (WorkFlowIsComplete "2") always ends at "1" because it is checked last.
                if (WorkFlowManage.CheckMethod == "1") WebOfficeManage.TxtOprType = "2";
                if (WorkFlowManage.IsOpr == "0") WebOfficeManage.TxtOprType = "1";
                if (WorkFlowManage.CheckLevelIsOpr == "1" && WorkFlowManage.CheckLevelType == "2") WebOfficeManage.TxtOprType = "2";
                if (WorkFlowManage.FlowSort == "0") WebOfficeManage.TxtOprType = "3";
                if (WorkFlowManage.WorkFlowIsComplete == "2") WebOfficeManage.TxtOprType = "1";//查看办结归档后状态
                // A session flag of "1" turns on admin control and shows print and
                // return-to-previous, overriding ButtonVisible. Any other value, or no flag at
                // all, hides remind and jump. The flag is reset to "0", so it affects only this
                // one load.
                if (Session["OfficiaConferenceManageAssert"] != null)
                {
                    if (Session["OfficiaConferenceManageAssert"].ToString() != "1")
                    {
                        btnRemind.Visible = false;
                        btnJump.Visible = false;
                    }
                    else
                    {
                        WorkFlowManage.AdminControl = "1";
                        BtnIsPrint.Visible = true;
                        BtnReturnPrevious.Visible = true;
                    }
                    Session["OfficiaConferenceManageAssert"] = "0";
                }
                else
                {
                    btnRemind.Visible = false;
                    btnJump.Visible = false;
                }
                // Works the same way as the admin flag: a value of "1" shows the print button
                // once, and the flag is then reset to "0".
                if (Session["OfficiaConferencePrint"] != null)
                {
                    if (Session["OfficiaConferencePrint"].ToString() == "1")
                        BtnIsPrint.Visible = true;
                    Session["OfficiaConferencePrint"] = "0";
                }
                // Runs last, so the history and attachment queries use the InstanceId set above
                // ("-1" for a new entry).
                BindRecordSource();
                LoadFileAdjunct();
            }
        }

        /// <summary>
        /// 绑定附件
        /// </summary>
        private void LoadFileAdjunct()
        {
            // Fetches the attachments for this instance and type code and caches the table for
            // SaveFileAdjunct. Each row appends one fragment to FileList.
            BusinessRule.TWOAWorkFlow tb = new BusinessRule.TWOAWorkFlow(LoginSQLConnStr);
            DataTable dtTempClient;
            dtTempClient = tb.OAPublicWork_FilesAdjunct_GetFilter(WorkFlowManage.InstanceId.ToString(), WorkFlowManage.InstanceTypeCode);
            AppOAGlobal.Tb_OAPublicWork_FilesAdjunct = dtTempClient;
            foreach (DataRow dr in dtTempClient.Rows)
            {
                // Only rows whose IsCanDown is exactly "是" get a download link. Every other row
                // shows the name as plain text. Both kinds get a read link that opens
                // ReadWebOffice with oprType=1, and names and paths pass through
                // HtmlEncode/HtmlAttributeEncode.
                if (dr["IsCanDown"].ToString() == "是")
                {
                    FileList.InnerHtml = FileList.InnerHtml + "<a href='OAPublicWorkDownLoadFile.aspx?FileName=" + HttpUtility.HtmlAttributeEncode(dr["AdjunctName"].ToString()) + "&AdjunctFile=" + HttpUtility.HtmlAttributeEncode(dr["FilPath"].ToString()) + "'><font color='#000000'>" + HttpUtility.HtmlEncode(dr["AdjunctName"].ToString()) + "</a> <a target='_blank' href='../OAWebOffice/ReadWebOffice.aspx?FileName=" + HttpUtility.HtmlAttributeEncode(dr["FilPath"].ToString()) + "&oprType=1'>[阅读]</a></font>&nbsp;&nbsp;";
                }
                else
                {
                    FileList.InnerHtml = FileList.InnerHtml + "<font color='#000000'>" + HttpUtility.HtmlEncode(dr["AdjunctName"].ToString()) + " <a target='_blank' href='../OAWebOffice/ReadWebOffice.aspx?FileName=" + HttpUtility.HtmlAttributeEncode(dr["FilPath"].ToString()) + "&oprType=1'>[阅读]</a></font>&nbsp;&nbsp;";
                }
            }
        }

        /// <summary>
        ///  绑定处理记录
        /// </summary>
        public void BindRecordSource()
        {
            BusinessRule.TWOAWorkFlow tb = new BusinessRule.TWOAWorkFlow(LoginSQLConnStr);
            // InstanceId goes through StrToInt before the query. When no history rows come back,
            // the repeater renders empty and TempMsg shows a placeholder message.
            DataTable dtTempClient = tb.OAWorkFlow_GetWorkFlowNodeRecord_Filter(AppGlobal.StrToInt(WorkFlowManage.InstanceId), WorkFlowManage.InstanceTypeCode);
            WorkFlowRecord.DataSource = dtTempClient.DefaultView;
            WorkFlowRecord.DataBind();
            if (dtTempClient.Rows.Count < 1)
            {
                TempMsg.Text = "尚没有审批信息";
            }
        }

        /// <summary>
        ///  保存附件
        /// </summary>
        private void SaveFileAdjunct()
        {
            DataTable dtTempClient = AppOAGlobal.Tb_OAPublicWork_FilesAdjunct;
            BusinessRule.TWOAWorkFlow tb = new BusinessRule.TWOAWorkFlow(LoginSQLConnStr);
            DBComTables.OAPublicWork.TbOAPublicWorkFilesAdjunct tbTemp;
            // All stored attachment rows for this instance and type are deleted first, and every
            // row of the cached table is then inserted again. The cached table is therefore the
            // complete list, and each row is stamped with the start user's code.
            tb.OAPublicWork_FilesAdjunct_DeleteFilter(WorkFlowManage.InstanceId.ToString(), WorkFlowManage.InstanceTypeCode);
            foreach (DataRow dr in dtTempClient.Rows)
            {
                tbTemp = new DBComTables.OAPublicWork.TbOAPublicWorkFilesAdjunct();
                tbTemp.DictionaryCode = WorkFlowManage.InstanceTypeCode;
                tbTemp.InstanceId = AppGlobal.StrToInt(WorkFlowManage.InstanceId);
                tbTemp.AdjunctName = dr["AdjunctName"].ToString();
                tbTemp.UserFilesCode = WorkFlowManage.StartUserCode.ToString();
                tbTemp.FilPath = dr["FilPath"].ToString();
                tbTemp.FileSize = dr["FileSize"].ToString();
                tbTemp.FileExName = dr["FileExName"].ToString();
                tbTemp.IsCanDown = dr["IsCanDown"].ToString();

                tb.OAPublicWork_FilesAdjunct_Insert(ref tbTemp);
            }
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so Page_Load and the ServerClick handlers
        /// are attached before the page raises its load and postback events.
        /// </summary>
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
        #endregion

        /// <summary>
        ///  控制按钮的显示状态
        /// </summary>
        private void ButtonVisible()
        {
            // A button shows only when its control flag is exactly "1"; any other value, including
            // empty, hides it.
            BtnReadOver.Visible = (WorkFlowManage.BtnReadOver == "1") ? true : false;
            BtnReturnPrevious.Visible = (WorkFlowManage.BtnReturnPrevious == "1") ? true : false;
            BtnCheckNoPass.Visible = (WorkFlowManage.BtnCheckNoPass == "1") ? true : false;
            BtnCheckPass.Visible = (WorkFlowManage.BtnCheckPass == "1") ? true : false;
            BtnIsPrint.Visible = (WorkFlowManage.BtnIsPrint == "1") ? true : false;
            if (WorkFlowManage.BtnSaveStartWorkFlow == "1")
            {
                BtnSaveStartWorkFlow.Visible = true;
            }
            else
            {
                BtnSaveStartWorkFlow.Visible = false;
            }
        }

        private void BindConferenceResourceList()
        {
        }

        /// <summary>
        /// 加载初始化信息
        /// </summary>
        private void LoadData()
        {
            // For a new entry only the requester box is filled, using the logged-in user's
            // formatted name.
            UserName.Value = GetUserName(LoginUserCode);
        }

        /// <summary>
        /// Looks up the user through an extra SQL clause in which a null code becomes "" and single
        /// quotes are doubled. Only the first row is used. A user in a department named D and
        /// called N yields "[D][N]". An unknown user yields a fixed message, and an unknown
        /// department puts that function's message inside the first brackets.
        /// </summary>
        public string GetUserName(string UserCode)
        {
            DBComTables.Sys.TbSysUser tb = new DBComTables.Sys.TbSysUser();
            tb.SQLEx = " AND UserCode='" + (UserCode ?? "").Replace("'", "''") + "'";
            DataTable dtTemp = new BusinessRule.VelneRo(LoginSQLConnStr).Sys_User_Base_Filter(ref tb);
            if (dtTemp.Rows.Count > 0)
            {
                return "[" + GetUserDepart(dtTemp.Rows[0]["DepCode"].ToString()) + "][" + dtTemp.Rows[0]["UserName"].ToString() + "]";
            }
            else return "没有此用户";
        }

        /// <summary>
        /// Same lookup pattern for a department code: a null code becomes "", quotes are doubled,
        /// and the first row's DepName is returned, or a fixed message when nothing matches.
        /// </summary>
        public string GetUserDepart(string DepCode)
        {
            DBComTables.Sys.TbSysDepartment tb = new DBComTables.Sys.TbSysDepartment();
            tb.SQLEx = " AND DepCode='" + (DepCode ?? "").Replace("'", "''") + "'";
            DataTable dtTemp = new BusinessRule.VelneRo(LoginSQLConnStr).Sys_Department_Base_Filter(ref tb);
            if (dtTemp.Rows.Count > 0)
            {
                return dtTemp.Rows[0]["DepName"].ToString();
            }
            else return "没有此部门";
        }

        /// <summary>
        /// 动态获取工作分类名称
        /// </summary>
        public string GetFlowSortName(int InfoId)
        {
            // InfoId is an int, so it is appended without quoting. Apart from returning the name,
            // a match also copies IsUpdate into WorkFlowManage.WorkFlowIsUpdate, and no match
            // returns a fixed message.
            DBComTables.OAWorkFlow.TbWorkFlowFlowSort tb = new DBComTables.OAWorkFlow.TbWorkFlowFlowSort();
            tb.SQLEx = " AND InfoId=" + InfoId.ToString();
            DataTable dtTemp = new BusinessRule.TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_FlowSort_Base_Filter(ref tb);
            if (dtTemp.Rows.Count > 0)
            {
                WorkFlowManage.WorkFlowIsUpdate = dtTemp.Rows[0]["IsUpdate"].ToString();
                return dtTemp.Rows[0]["FlowSortName"].ToString();
            }
            else return "没有此用户";
        }

        /// <summary>
        /// 加载申请
        /// </summary>
        private void LoadInfo()
        {
            DBComTables.OAPublicWork.TbOAPublicWorkOfficialConference tb = new DBComTables.OAPublicWork.TbOAPublicWorkOfficialConference();
            // InstanceId is converted by StrToInt and back, so only its integer form reaches the
            // filter.
            tb.SQLEx = " AND InfoID=" + AppGlobal.StrToInt(WorkFlowManage.InstanceId.ToString()).ToString();
            DataTable dtTemp = new BusinessRule.TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_OfficialConference_Filter(ref tb);
            if (dtTemp.Rows.Count > 0)
            {
                DataRow dr = dtTemp.Rows[0];

                // Besides the flow-sort name, this lookup also sets WorkFlowIsUpdate on the
                // control.
                WorkFlowType.Value = GetFlowSortName(AppGlobal.StrToInt(dr["Tb_WorkFlow_FlowSort_InfoId"].ToString()));
                WorkFlowTypeId.Value = dr["Tb_WorkFlow_FlowSort_InfoId"].ToString();
                UserName.Value = GetUserName(dr["UserCode"].ToString());
                ConferenceResource.Value = dr["ConferenceName"].ToString();
                ConferenceTitle.Value = dr["ConferenceTitle"].ToString();
                DraftingUser.Value = dr["DraftingUser"].ToString();

                StartDate.Value = dr["StartDate"].ToString();
                EndDate.Value = dr["EndDate"].ToString();
                Moderator.Value = dr["Moderator"].ToString();
                ConferenceList.Value = dr["ConferenceList"].ToString();
                ConferencePlace.Value = dr["ConferencePlace"].ToString();
                WorkFlowManage.InstanceTitle = ConferenceTitle.Value.ToString();
                // StartUserCode comes from the record's owner, and SaveFileAdjunct later stamps
                // attachments with it.
                WorkFlowManage.StartUserCode = dr["UserCode"].ToString();
                WebOfficeManage.TxtFileName = dr["DocumentUrl"].ToString();
                ConferenceContent.Value = dr["ConferenceContent"].ToString();
                ConferenceAsk.Value = dr["ConferenceAsk"].ToString();
                ConferenceDepart.Value = dr["ConferenceDepart"].ToString();
                WorkStartDate.Value = dr["WorkStartDate"].ToString();
            }
            else
            {
                // A missing record shows an alert and goes back in history. The script uses the
                // key RScript, the same key PageRegisUrl uses, and ASP.NET emits only the first
                // script registered under one type and key in a request.
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "RScript", "<script>window.alert('该记录不存在,已删除');window.history.back();</script>");
            }
            dtTemp.Dispose();
        }

        /// <summary>
        /// 保存申请表
        /// </summary>
        private void SaveInfo()
        {
            DBComTables.OAPublicWork.TbOAPublicWorkOfficialConference tb = new DBComTables.OAPublicWork.TbOAPublicWorkOfficialConference();
            tb.UserCode = LoginUserCode.ToString();
            // Values are taken as posted. The flow-sort id becomes an int through StrToInt, and
            // the record is always stamped with the current login user.
            tb.Tb_WorkFlow_FlowSort_InfoId = AppGlobal.StrToInt(WorkFlowTypeId.Value.ToString());
            tb.ConferenceName = ConferenceResource.Value.ToString();
            tb.ConferenceTitle = ConferenceTitle.Value.ToString();
            tb.DraftingUser = DraftingUser.Value.ToString();
            tb.StartDate = StartDate.Value.ToString();
            tb.EndDate = EndDate.Value.ToString();
            tb.Moderator = Moderator.Value.ToString();
            tb.ConferencePlace = ConferencePlace.Value.ToString();
            tb.ConferenceList = ConferenceList.Value.ToString();
            // The document path normally comes from the WebOffice control. When that is empty, it
            // is read from the cache under TxtBuildFileName. The cache entry is removed in both
            // cases, so the lookup works only once.
            tb.DocumentUrl = WebOfficeManage.TxtFileName.ToString();
            if (WebOfficeManage.TxtFileName.ToString() == "")
            {
                tb.DocumentUrl = global::Common.CacheManager.GetStr(WebOfficeManage.TxtBuildFileName.ToString());
            }
            global::Common.CacheManager.Remove(WebOfficeManage.TxtBuildFileName.ToString());
            tb.ConferenceContent = ConferenceContent.Value.ToString();
            tb.ConferenceAsk = ConferenceAsk.Value.ToString();
            tb.ConferenceDepart = ConferenceDepart.Value.ToString();
            // An InfoId query value decides between insert and update; in the update branch
            // tb.InfoId is set from that value first.
            if (Request["InfoId"] == null)
            {
                new BusinessRule.TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_OfficialConference_Insert(ref tb);
                WriteLog(LoginUserName.ToString() + "新增会议审批" + ConferenceTitle.Value.ToString(), "", "");
            }
            else
            {
                tb.InfoId = AppGlobal.StrToInt(Request["InfoId"].ToString());
                new BusinessRule.TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_OfficialConference_Update(ref tb);
                WriteLog(LoginUserName.ToString() + "修改会议审批" + ConferenceTitle.Value.ToString(), "", "");
            }
            // The workflow instance takes the record's InfoId after either branch, so SaveWorkFlow
            // and the later attachment and register steps all use the saved record's id.
            WorkFlowManage.InstanceId = tb.InfoId.ToString();
            WorkFlowManage.SaveWorkFlow();
        }

        /// <summary>
        /// 保存发文登记
        /// </summary>
        private void DocumentDistribution()
        {
            // Reloads the record from the database, overwriting the form fields, so the register
            // entry reflects stored values rather than posted ones.
            LoadInfo();

            DBComTables.OAPublicWork.TbOAPublicWorkFileDocumentlist tb = new DBComTables.OAPublicWork.TbOAPublicWorkFileDocumentlist();
            // Uses the same "0003" code as WorkFlowManage.InstanceTypeCode.
            tb.WorkFlowTypeName = "0003";
            tb.StartUserName = UserName.Value.ToString();
            tb.FName = ConferenceTitle.Value.ToString();
            tb.FileCode = "";
            tb.SendCompany = "";
            tb.DraftUserName = UserName.Value.ToString();
            // Both dates are the server's current date in short date format.
            tb.DraftDate = System.DateTime.Now.ToShortDateString();
            tb.ThemeWord = ConferenceTitle.Value.ToString();
            tb.ThemeDate = System.DateTime.Now.ToShortDateString();
            tb.FileSecretary = "";
            tb.Urgency = "";
            tb.ComeFileType = "会议管理";
            tb.TwoFileType = WorkFlowType.Value.ToString();
            tb.FileTypeName = "会议";
            tb.FilePageSize = 0;
            tb.ResponsibilityUserName = "";
            tb.RetentionDate = "";
            tb.ReceCompany = "";
            tb.FileRemark = "";
            // The remark joins title, room, period, place, attendees, host and recorder with <br>
            // separators.
            tb.FileComRemark = "会议主题：" + ConferenceTitle.Value.ToString()
                               + "<br>会议室：" + ConferenceResource.Value.ToString()
                               + "<br>会议时间：" + StartDate.Value.ToString() + "至" + EndDate.Value.ToString()
                               + "<br>会议地点：" + ConferencePlace.Value.ToString()
                               + "<br>参会人员：" + ConferenceList.Value.ToString()
                               + "<br>主持人：" + Moderator.Value.ToString()
                               + "<br>纪要人：" + DraftingUser.Value.ToString();
            tb.FileCheckInfo = "";
            tb.FileAddress = "";
            tb.IsRead = 0;
            tb.IsDelete = 0;
            // This second assignment replaces the empty FileAddress set a few lines above. The
            // final value is the attachment link HTML followed by a link to the approval document
            // under OAUpLoadFile.
            tb.FileAddress = FileList.InnerHtml.ToString() + " <a href='/Hm/M_main/OAUpLoadFile/" + WebOfficeManage.TxtFileName.ToString() + "'>审批文件</a>";

            // The entry is handed over by assigning it to a static member of the register table
            // class; this page never reads it back.
            DBComTables.OAPublicWork.TbOAPublicWorkFileDocumentlist.Tb_OAPublicWorkFile_Documentlist = tb;
        }

        private void BtnReadOver_ServerClick(object sender, System.EventArgs e)
        {
            BtnHide();
            // LoadInfo runs here only for an existing record, and DocumentDistribution loads the
            // record again itself before building the entry.
            if (Request["InfoId"] != null ) LoadInfo();
            DocumentDistribution();
            WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
            WorkFlowManage.WorkFlowReadOver();
            WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }

        private void BtnSaveStartWorkFlow_ServerClick(object sender, System.EventArgs e)
        {
            BtnHide();
            // Order matters here. SaveInfo stores the record and sets InstanceId, which
            // SaveFileAdjunct and DocumentDistribution then depend on, and SaveInfo has already
            // called SaveWorkFlow before StartWorkFlow runs.
            SaveInfo();
            SaveFileAdjunct();
            DocumentDistribution();
            WorkFlowManage.StartWorkFlow();
            PageRegisUrl();
        }

        private void BtnReturnPrevious_ServerClick(object sender, System.EventArgs e)
        {
            BtnHide();
            WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
            WorkFlowManage.WorkFlowReturnBack();
            WorkFlowManage.SaveWorkFlow();
            //初始化工作流状态
            new BusinessRule.TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_WorkFlow_FlowRecordStateInit(AppGlobal.StrToInt(WorkFlowManage.InstanceId), WorkFlowManage.InstanceTypeCode.ToString());
            PageRegisUrl();
        }

        private void BtnCheckNoPass_ServerClick(object sender, System.EventArgs e)
        {
            BtnHide();
            WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
            WorkFlowManage.WorkFlowNoPassCheck();
            WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }

        private void BtnCheckPass_ServerClick(object sender, System.EventArgs e)
        {
            BtnHide();
            // Approval builds the register entry before the transition; rejection does not.
            DocumentDistribution();
            WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
            WorkFlowManage.WorkFlowPassCheck();
            WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }
        #region 管理事务
        private void btnRemind_ServerClick(object sender, System.EventArgs e)
        {
            BtnHide();
            // Only notifies the current handler, with no SaveWorkFlow call, and then goes to the
            // admin list page instead of using PageRegisUrl.
            WorkFlowManage.WorkFlowNoticeNowUser();
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "RScript", "<script>window.location.href='OfficiaConferenceAssert.aspx';</script>");
        }

        private void btnJump_ServerClick(object sender, System.EventArgs e)
        {
            BtnHide();
            WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
            // The admin jump moves the instance to the next step, saves it and returns to the
            // admin list page.
            WorkFlowManage.WorkFlowJumpNext();
            WorkFlowManage.SaveWorkFlow();
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "RScript", "<script>window.location.href='OfficiaConferenceAssert.aspx';</script>");
        }
        #endregion
        /// <summary>
        /// 隐藏所有按钮
        /// </summary>
        private void BtnHide()
        {
            //管理事务
            btnRemind.Visible = false;
            // Every action button is hidden, including ones ButtonVisible never touches, so the
            // page that carries the redirect script renders with no actions.
            btnJump.Visible = false;
            btnReturn.Visible = false;

            //工作流
            BtnReadOver.Visible = false;
            BtnReturnPrevious.Visible = false;
            BtnCheckNoPass.Visible = false;
            BtnCheckPass.Visible = false;
            BtnIsPrint.Visible = false;
            BtnSaveStartWorkFlow.Visible = false;
            BtnCompleteCheckLevel.Visible = false;
            BtnDealInfo.Visible = false;
        }

        private void BtnIsPrint_ServerClick(object sender, System.EventArgs e)
        {
            // No buttons are hidden and there is no redirect here. The form is refilled from the
            // database and its values go into fixed (row, column) cells of the report template,
            // each with a leading space.
            LoadInfo();
            BusinessRule.TWOAWorkFlow tb = new BusinessRule.TWOAWorkFlow(LoginSQLConnStr);
            DataTable dtTemp = tb.OAWorkFlow_GetWorkFlowNodeRecord_Filter(AppGlobal.StrToInt(WorkFlowManage.InstanceId), WorkFlowManage.InstanceTypeCode);
            ReportSuper.AppPrint ap = new ReportSuper.AppPrint();
            ap.UserName = LoginUserName;
            ap.UserCode = LoginUserCode;
            ap.ApplicationPath = Server.MapPath(Request.ApplicationPath);
            ap.SetCell(4, 3, " " + WorkFlowType.Value.ToString());
            ap.SetCell(4, 10, " " + UserName.Value.ToString());
            ap.SetCell(5, 3, " " + ConferenceTitle.Value.ToString());
            ap.SetCell(6, 3, " " + StartDate.Value.ToString());
            ap.SetCell(6, 10, " " + EndDate.Value.ToString());
            ap.SetCell(7, 3, " " + ConferencePlace.Value.ToString());
            ap.SetCell(7, 10, " " + ConferenceResource.Value.ToString());
            ap.SetCell(8, 3, " " + Moderator.Value.ToString());
            ap.SetCell(8, 10, " " + DraftingUser.Value.ToString());
            ap.SetCell(9, 3, " " + ConferenceList.Value.ToString());
            StringBuilder strXmlTemp = new StringBuilder();
            // Each history row becomes one fragment; two rows give "<Row><RecordContent> user date
            // text</RecordContent></Row>" twice, one after the other.
            for (int i = 0; i < dtTemp.Rows.Count; i++)
            {
                strXmlTemp.Append("<Row>");
                strXmlTemp.Append("<RecordContent> " + dtTemp.Rows[i]["RecordUserName"].ToString() + " " + dtTemp.Rows[i]["WorkDate"].ToString() + " " + dtTemp.Rows[i]["RecordContent"].ToString() + "</RecordContent>");
                strXmlTemp.Append("</Row>");
            }
            // PrintRow takes a one-row table: Rowdata holds all history fragments and CommandData
            // is empty.
            DataTable dtTempZsxm1ts = new DataTable();
            dtTempZsxm1ts.Columns.Add("Rowdata", typeof(string));
            dtTempZsxm1ts.Columns.Add("CommandData", typeof(string));
            DataRow drTempZsxm1ts = dtTempZsxm1ts.NewRow();
            drTempZsxm1ts["Rowdata"] = strXmlTemp.ToString();
            drTempZsxm1ts["CommandData"] = "";
            dtTempZsxm1ts.Rows.Add(drTempZsxm1ts);
            dtTempZsxm1ts.AcceptChanges();

            PrintParms.Value = ap.PrintRow(ref dtTempZsxm1ts, AppGlobal.StrToInt(LoginCommID), "公共办公会议审批");
            dtTemp.Dispose();
        }

        private void PageRegisUrl()
        {
            // SelValue defaults to "1" and From defaults to the browse page. From="List.aspx" with
            // SelValue="2 3" gives "List.aspx?SelValue=2%203". JavaScriptStringEncode then escapes
            // the address so it can sit inside the single-quoted script string.
            string SelectValue = Request["SelValue"] == null ? "1" : Request["SelValue"].ToString();
            string From = Request["From"] == null ? "OfficiaConferenceBrowse.aspx" : Request["From"].ToString();
            // Any From value that fails IsLocalUrl, such as an absolute address with a scheme,
            // falls back to the browse page.
            if (!IsLocalUrl(From)) From = "OfficiaConferenceBrowse.aspx";
            string TargetUrl = From + "?SelValue=" + Uri.EscapeDataString(SelectValue);
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "RScript", "<script>window.location.href='" + HttpUtility.JavaScriptStringEncode(TargetUrl) + "';</script>");
        }

        private static bool IsLocalUrl(string url)
        {
            // Accepts only non-empty relative addresses. Relative addresses that start with "//",
            // "/\" or "\" are also rejected, since a browser may read them as pointing to another
            // host.
            return !string.IsNullOrEmpty(url)
                && Uri.IsWellFormedUriString(url, UriKind.Relative)
                && !url.StartsWith("//")
                && !url.StartsWith("/\\")
                && !url.StartsWith("\\");
        }
        private void BtnCompleteCheckLevel_ServerClick(object sender, System.EventArgs e)
        {
            BtnHide();
            // Continues only when the control has loaded a check level; otherwise it shows a
            // reload alert under its own script key, PZScript.
            if (WorkFlowManage.CheckLevel.ToString() != "")
            {
                WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
                // This user's part of the current level is marked done before
                // WorkFlowCheckLevelOver closes the level and SaveWorkFlow stores the result.
                CompleteCheckLevelOprState();
                WorkFlowManage.WorkFlowCheckLevelOver();
                WorkFlowManage.SaveWorkFlow();
                PageRegisUrl();
            }
            else
            {
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "PZScript", "<script>alert('批转加载出错,请刷新页面');</script>");
            }
        }

        /// <summary>
        /// 完成某一环节的操作
        /// </summary>
        private void CompleteCheckLevelOprState()
        {
            BusinessRule.TWOAWorkFlow tb = new BusinessRule.TWOAWorkFlow(LoginSQLConnStr);
            DataTable dtTemp;
            // Passes the instance info id, the workflow info id and the login user code, each
            // converted with StrToInt where numeric, to the check-level update.
            dtTemp = tb.OAPublicWork_WorkFlow_CheckLevel_Update(AppGlobal.StrToInt(WorkFlowManage.InstanceInfoId.ToString()), AppGlobal.StrToInt(WorkFlowManage.WorkFlowInfoId.ToString()), LoginUserCode.ToString());
        }
    }
}
