/*
 * Runs a page for entering a borrowing request and moving it through an approval workflow of
 * instance type code "0006". On first load it configures the WorkFlowManage user control and then
 * takes one of two paths: it prefills an empty form for a new request, or it loads the record
 * named by the InfoId query value. It then sets button visibility and the document control's mode
 * from workflow state and two session flags that are each read once, and it lists the approval
 * records and attachments. Most action handlers hide the buttons, run one WorkFlowManage step,
 * save it with SaveWorkFlow and redirect through a startup script. The attachment table passes
 * from loading to saving through AppOAGlobal.Tb_OAPublicWork_FilesAdjunct.
 */
namespace M_Main.OAPublicWork
{
    using System;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using DBComTables;
    using DBComTables.OAWorkFlow;
    using DBComTables.Sys;
    using BusinessRule;
    using DBComTables.OAPublicWork;

    /// <summary>
    /// Uses base page members such as the login user code and name, CommID and WriteLog throughout.
    /// </summary>
    public class BorrowerMoneyManage : Libraries.BasePage
    {
        protected HtmlInputButton BtnReadOver;
        protected HtmlInputButton BtnReturnPrevious;
        protected HtmlInputButton BtnCheckNoPass;
        protected HtmlInputButton BtnCheckPass;
        protected HtmlInputButton BtnIsPrint;
        protected HtmlInputButton BtnSaveStartWorkFlow;
        protected HtmlInputText WorkFlowType;
        protected HtmlInputButton FileTypeSel;
        protected HtmlInputHidden WorkFlowTypeId;
        protected HtmlInputText AskForDate;
        protected HtmlInputText BorrowerMoney;
        protected HtmlInputText HowUse;
        protected System.Web.UI.WebControls.Label MoneyChar;
        /// <summary>
        /// The four pay-method radio buttons map in order to the four fixed pay-method strings used
        /// by LoadInfo, GetPayMethodValue and the saved PayMethod column.
        /// </summary>
        protected System.Web.UI.WebControls.RadioButton rbSel1;
        protected System.Web.UI.WebControls.RadioButton rbSel2;
        protected System.Web.UI.WebControls.RadioButton rbSel3;
        protected System.Web.UI.WebControls.RadioButton rbSel4;
        protected HtmlInputText UserName;
        protected HtmlInputText Mark;
        /// <summary>
        /// Receives the string returned by AppPrint.PrintRow when printing, so the client page can
        /// pick it up after the postback.
        /// </summary>
        protected HtmlInputHidden PrintParms;
        
        protected HtmlInputButton btnRet;
        
        protected HtmlInputButton btnReturn;
        
        protected HtmlInputButton btnJump;
        
        protected HtmlInputButton btnRemind;
        
        protected System.Web.UI.WebControls.Repeater WorkFlowRecord;
        
        protected System.Web.UI.WebControls.Label TempMsg;
        
        protected HtmlTableRow Tr1;
        
        /// <summary>
        /// Its InnerHtml collects attachment links in LoadFileAdjunct and is later copied into the
        /// document entry's FileAddress.
        /// </summary>
        protected HtmlGenericControl FileList;
        
        protected HtmlInputButton BtUpFileAdjunct;
        
        /// <summary>
        /// The handler's opinion text, copied to WorkFlowManage.DealResult before each workflow
        /// step that records a result.
        /// </summary>
        protected HtmlInputText TxtDealResult;
        
        protected HtmlInputButton BtnCompleteCheckLevel;
        
        protected HtmlInputButton BtnDealInfo;
        
        /// <summary>
        /// Workflow user control that holds the instance id, type code, user codes and button
        /// flags, and performs the workflow steps this page triggers.
        /// </summary>
        protected M_Main.UserControl.WorkFlow WorkFlowManage;
        
        protected M_Main.UserControl.WebOffice WebOfficeManage;
        
        protected HtmlSelect IsCheckOver;
        
        protected HtmlInputText WorkStartDate;
        protected HtmlInputText Title;
        protected HtmlInputText UseDepart;
        protected HtmlInputText UseUser;

		/// <summary>
		/// Runs setup only on the first request; on postbacks only the clicked button's handler
		/// does work.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!this.Page.IsPostBack)
			{
				// Connection, type code and login user are assigned before BindRecordSource and
				// WorkFlowInit run further down.
				this.WorkFlowManage.ConnSql = LoginSQLConnStr;
				this.WorkFlowManage.InstanceTypeCode = "0006";
				this.WorkFlowManage.LoginUserCode = base.LoginUserCode;

				// With no InfoId the form is new: the instance id is set to -1, the current user
				// becomes the starter and the start date is the current time.
				if (null == Request["InfoId"])
				{
					this.WorkFlowManage.InstanceId = "-1";
					this.WorkFlowManage.StartUserCode = base.LoginUserCode;
					this.WorkStartDate.Value = System.DateTime.Now.ToString();
					this.UseUser.Value = base.LoginUserName;
					LoadData();
				}
				else
				{
					// For an existing request the instance id comes straight from the query
					// string, and the record fields are loaded after the control binds its
					// records.
					this.WorkFlowManage.InstanceId = Request["InfoId"].ToString();
					this.WorkFlowManage.BindRecordSource();
					LoadInfo();
				}

				// ButtonVisible reads the control's button flags, so it runs after WorkFlowInit.
				this.WorkFlowManage.WorkFlowInit();
				ButtonVisible();

				// These checks run in sequence and each later match overwrites an earlier one; for
				// example CheckMethod "1" sets "2", but if WorkFlowIsComplete is also "2" the
				// final value is "1".
				if (this.WorkFlowManage.CheckMethod == "1")
					this.WebOfficeManage.TxtOprType = "2";

				if (this.WorkFlowManage.IsOpr == "0")
					this.WebOfficeManage.TxtOprType = "1";

				if (this.WorkFlowManage.CheckLevelIsOpr == "1" && this.WorkFlowManage.CheckLevelType == "2")
					this.WebOfficeManage.TxtOprType = "2";

				if (this.WorkFlowManage.FlowSort == "0")
					this.WebOfficeManage.TxtOprType = "3";

				if (this.WorkFlowManage.WorkFlowIsComplete == "2")
					this.WebOfficeManage.TxtOprType = "1";

				// The assert session flag is read once. A value of "1" grants admin control and
				// shows print and return, and any other value hides remind and jump. The flag is
				// then reset to "0", so a later load hides remind and jump unless the flag is set
				// to "1" again.
				if (null != Session["BorrowerMoneyManageAssert"])
				{
					if (Session["BorrowerMoneyManageAssert"].ToString() != "1")
					{
						this.btnRemind.Visible = false;
						this.btnJump.Visible = false;
					}
					else
					{
						this.WorkFlowManage.AdminControl = "1";
						this.BtnIsPrint.Visible = true;
						this.BtnReturnPrevious.Visible = true;
					}

					Session["BorrowerMoneyManageAssert"] = "0";
				}
				else
				{
					this.btnRemind.Visible = false;
					this.btnJump.Visible = false;
				}

				// The print flag works the same way: "1" forces the print button visible for this
				// load only, after which it is reset to "0".
				if (null != Session["BorrowerMoneyPrint"])
				{
					if (Session["BorrowerMoneyPrint"].ToString() == "1") this.BtnIsPrint.Visible = true;
					Session["BorrowerMoneyPrint"] = "0";
				}

				// Records and attachments load last, once InstanceId and InstanceTypeCode hold
				// their final values.
				this.BindRecordSource();
				this.LoadFileAdjunct();
			}
		}

		/// <summary>
		/// Fetches the attachments for the current instance and type, keeps the table in
		/// AppOAGlobal for SaveFileAdjunct, and appends one entry per row to FileList.
		/// </summary>
		private void LoadFileAdjunct()
		{
			DataTable dt = new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_FilesAdjunct_GetFilter(this.WorkFlowManage.InstanceId.ToString(), this.WorkFlowManage.InstanceTypeCode);

			AppOAGlobal.Tb_OAPublicWork_FilesAdjunct = dt;

			foreach (DataRow row in dt.Rows)
			{
				// Rows whose IsCanDown equals "是" get a download link plus a read link, and other
				// rows show the name with only the read link. Names are HTML-encoded for display
				// and URL-encoded with the request encoding for query values.
				if (row["IsCanDown"].ToString() == "是")
				{
					FileList.InnerHtml = this.FileList.InnerHtml + "<a href='OAPublicWorkDownLoadFile.aspx?FileName=" + HttpUtility.UrlEncode(row["AdjunctName"].ToString(), Request.ContentEncoding) + "&AdjunctFile=" + HttpUtility.UrlEncode(row["FilPath"].ToString(), Request.ContentEncoding) + "'><font color='#000000'>" + HttpUtility.HtmlEncode(row["AdjunctName"].ToString()) + "</a> <a target='_blank' href='../OAWebOffice/ReadWebOffice.aspx?FileName=" + HttpUtility.UrlEncode(row["FilPath"].ToString(), Request.ContentEncoding) + "&oprType=1'>[阅读]</a></font>&nbsp;&nbsp;";
				}
				else
				{
					FileList.InnerHtml = FileList.InnerHtml + "<font color='#000000'>" + HttpUtility.HtmlEncode(row["AdjunctName"].ToString()) + " <a target='_blank' href='../OAWebOffice/ReadWebOffice.aspx?FileName=" + HttpUtility.UrlEncode(row["FilPath"].ToString(), Request.ContentEncoding) + "&oprType=1'>[阅读]</a></font>&nbsp;&nbsp;";
				}
			}
		}

		/// <summary>
		/// Binds the approval node records of this instance to the WorkFlowRecord repeater; with
		/// zero rows a placeholder message is shown as well.
		/// </summary>
		public void BindRecordSource()
		{
			DataTable table = new TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_GetWorkFlowNodeRecord_Filter(AppGlobal.StrToInt(this.WorkFlowManage.InstanceId), this.WorkFlowManage.InstanceTypeCode);
			this.WorkFlowRecord.DataSource = table.DefaultView;
			this.WorkFlowRecord.DataBind();

			if (table.Rows.Count < 1)
			{
				this.TempMsg.Text = "尚没有审批信息";
			}
		}

		/// <summary>
		/// Replaces the stored attachments of the instance. All existing rows for this instance and
		/// type are deleted first, then each row of the table last kept in AppOAGlobal is inserted
		/// with the instance id and starter code. An empty table leaves the instance with no
		/// attachments.
		/// </summary>
		private void SaveFileAdjunct()
		{
			DataTable dt = AppOAGlobal.Tb_OAPublicWork_FilesAdjunct;
			new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_FilesAdjunct_DeleteFilter(this.WorkFlowManage.InstanceId.ToString(), this.WorkFlowManage.InstanceTypeCode);

			foreach (DataRow row in dt.Rows)
			{
				var processInstFile = new DBComTables.OAPublicWork.TbOAPublicWorkFilesAdjunct
				{
					DictionaryCode = this.WorkFlowManage.InstanceTypeCode,
					InstanceId = AppGlobal.StrToInt(this.WorkFlowManage.InstanceId),
					AdjunctName = row["AdjunctName"].ToString(),
					UserFilesCode = this.WorkFlowManage.StartUserCode,
					FilPath = row["FilPath"].ToString(),
					FileSize = row["FileSize"].ToString(),
					FileExName = row["FileExName"].ToString(),
					IsCanDown = row["IsCanDown"].ToString()
				};
				// Each row becomes its own insert call, so the number of stored attachments equals
				// the row count of the kept table.
				new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_FilesAdjunct_Insert(ref processInstFile);
            }
		}

		/// <summary>
		/// Handlers, including Page_Load on the Load event, are attached before base.OnInit so they
		/// exist for the rest of the page lifecycle.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			this.InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
            this.btnRemind.ServerClick += new System.EventHandler(this.btnRemind_ServerClick);
			this.btnJump.ServerClick += new EventHandler(this.btnJump_ServerClick);
			this.BtnCompleteCheckLevel.ServerClick += new System.EventHandler(this.BtnCompleteCheckLevel_ServerClick);
			this.BtnReadOver.ServerClick += new EventHandler(this.BtnReadOver_ServerClick);
			this.BtnReturnPrevious.ServerClick += new EventHandler(this.BtnReturnPrevious_ServerClick);
			this.BtnCheckNoPass.ServerClick += new EventHandler(this.BtnCheckNoPass_ServerClick);
			this.BtnCheckPass.ServerClick += new EventHandler(this.BtnCheckPass_ServerClick);
			this.BtnIsPrint.ServerClick += new EventHandler(this.BtnIsPrint_ServerClick);
			this.BtnSaveStartWorkFlow.ServerClick += new EventHandler(this.BtnSaveStartWorkFlow_ServerClick);
			Load += new System.EventHandler(this.Page_Load);
		}

		/// <summary>
		/// Shows each workflow button only when the matching WorkFlowManage flag is exactly "1";
		/// any other value, including empty, hides it.
		/// </summary>
		private void ButtonVisible()
		{
			this.BtnReadOver.Visible = this.WorkFlowManage.BtnReadOver == "1";
			this.BtnReturnPrevious.Visible = this.WorkFlowManage.BtnReturnPrevious == "1";
			this.BtnCheckNoPass.Visible = this.WorkFlowManage.BtnCheckNoPass == "1";
			this.BtnCheckPass.Visible = this.WorkFlowManage.BtnCheckPass == "1";
			this.BtnIsPrint.Visible = this.WorkFlowManage.BtnIsPrint == "1";

			if (this.WorkFlowManage.BtnSaveStartWorkFlow == "1")
			{
				this.BtnSaveStartWorkFlow.Visible = true;
			}
			else
			{
				this.BtnSaveStartWorkFlow.Visible = false;
			}
		}

		/// <summary>
		/// Prefills a new form with the current user's department and name in brackets and selects
		/// the fourth pay-method option by default.
		/// </summary>
		private void LoadData()
		{
			UserName.Value = GetUserName(LoginUserCode);
            rbSel4.Checked = true;

		}

		/// <summary>
		/// Looks up one user by code and returns "[DepName][UserName]", with the department text
		/// coming from GetUserDepart, or a fixed not-found text when no row matches.
		/// </summary>
		public string GetUserName(string UserCode)
		{
			TbSysUser Tb_Sys_User = new TbSysUser();
			// The code is embedded as a SQL string literal with single quotes doubled and null
			// treated as empty; for example ab'c becomes ab''c.
			Tb_Sys_User.SQLEx = " AND UserCode='" + (UserCode ?? "").Replace("'", "''") + "'";
			DataTable table = new VelneRo(LoginSQLConnStr).Sys_User_Base_Filter(ref Tb_Sys_User);
			if (table.Rows.Count > 0)
			{
				return "[" + GetUserDepart(table.Rows[0]["DepCode"].ToString()) + "][" + table.Rows[0]["UserName"].ToString() + "]";
			}
			return "没有此用户";
		}

		/// <summary>
		/// Same lookup pattern for departments: returns the first matching DepName, or a fixed
		/// not-found text.
		/// </summary>
		public string GetUserDepart(string DepCode)
		{
			TbSysDepartment Tb_Sys_Department = new TbSysDepartment();
			Tb_Sys_Department.SQLEx = " AND DepCode='" + (DepCode ?? "").Replace("'", "''") + "'";
			DataTable table = new VelneRo(LoginSQLConnStr).Sys_Department_Base_Filter(ref Tb_Sys_Department);
			if (table.Rows.Count > 0)
			{
				return table.Rows[0]["DepName"].ToString();
			}
			return "没有此部门";
		}

		/// <summary>
		/// Returns the flow category name for an id and also copies its IsUpdate value into
		/// WorkFlowManage.WorkFlowIsUpdate; nothing is copied when the id is not found.
		/// </summary>
		public string GetFlowSortName(int InfoId)
		{
			TbWorkFlowFlowSort Tb_WorkFlow_FlowSort = new TbWorkFlowFlowSort();
			Tb_WorkFlow_FlowSort.SQLEx = " AND InfoId=" + InfoId.ToString();
			DataTable table = new TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_FlowSort_Base_Filter(ref Tb_WorkFlow_FlowSort);
			if (table.Rows.Count > 0)
			{
				this.WorkFlowManage.WorkFlowIsUpdate = table.Rows[0]["IsUpdate"].ToString();
				return table.Rows[0]["FlowSortName"].ToString();
			}
			return "没有此流程类别";
		}

		/// <summary>
		/// Reloads the record with LoadInfo so the form controls hold the stored values. It then
		/// fills a document list entry from those controls and assigns it to the static
		/// TbOAPublicWorkFileDocumentlist.Tb_OAPublicWorkFile_Documentlist, before the calling
		/// handler's workflow step runs.
		/// </summary>
		private void DocumentDistribution()
		{
			LoadInfo();
			TbOAPublicWorkFileDocumentlist Tb_OAPublicWorkFile_Documentlist = new TbOAPublicWorkFileDocumentlist();
			Tb_OAPublicWorkFile_Documentlist.WorkFlowTypeName = "0006";
			Tb_OAPublicWorkFile_Documentlist.StartUserName = UserName.Value.ToString();
			Tb_OAPublicWorkFile_Documentlist.FName = HowUse.Value.ToString();
			Tb_OAPublicWorkFile_Documentlist.FileCode = "";
			Tb_OAPublicWorkFile_Documentlist.SendCompany = "";
			Tb_OAPublicWorkFile_Documentlist.DraftUserName = UserName.Value.ToString();
			Tb_OAPublicWorkFile_Documentlist.DraftDate = AskForDate.Value.ToString();
			Tb_OAPublicWorkFile_Documentlist.ThemeWord = HowUse.Value.ToString();
			Tb_OAPublicWorkFile_Documentlist.ThemeDate = System.DateTime.Now.ToShortDateString();
			Tb_OAPublicWorkFile_Documentlist.FileSecretary = "";
			Tb_OAPublicWorkFile_Documentlist.Urgency = "";
			Tb_OAPublicWorkFile_Documentlist.ComeFileType = "借款管理";
			Tb_OAPublicWorkFile_Documentlist.TwoFileType = WorkFlowType.Value.ToString();
			Tb_OAPublicWorkFile_Documentlist.FileTypeName = "借款";
			Tb_OAPublicWorkFile_Documentlist.FilePageSize = 0;
			Tb_OAPublicWorkFile_Documentlist.ResponsibilityUserName = "";
			Tb_OAPublicWorkFile_Documentlist.RetentionDate = "";
			Tb_OAPublicWorkFile_Documentlist.ReceCompany = "";
			Tb_OAPublicWorkFile_Documentlist.FileRemark = "";
			// Builds an HTML summary of date, amount, use, pay method and remark, each labelled
			// and separated by <br>.
			Tb_OAPublicWorkFile_Documentlist.FileComRemark = "申请日期：" + AskForDate.Value.ToString() + "<br>借款金额：" + BorrowerMoney.Value.ToString() + "<br>用途：" + HowUse.Value.ToString() + "<br>支付方式：" + GetPayMethodValue().ToString() + "<br>备注：" + Mark.Value.ToString();
			Tb_OAPublicWorkFile_Documentlist.FileCheckInfo = "";
			Tb_OAPublicWorkFile_Documentlist.FileAddress = "";
			Tb_OAPublicWorkFile_Documentlist.IsRead = 0;
			Tb_OAPublicWorkFile_Documentlist.IsDelete = 0;
			// Overwrites the empty FileAddress set above with whatever attachment-link HTML
			// FileList holds at this moment.
			Tb_OAPublicWorkFile_Documentlist.FileAddress = this.FileList.InnerHtml.ToString();
			TbOAPublicWorkFileDocumentlist.Tb_OAPublicWorkFile_Documentlist = Tb_OAPublicWorkFile_Documentlist;
		}

		/// <summary>
		/// Reads the borrowing record whose InfoID equals the numeric instance id and copies its
		/// columns into the form controls and WorkFlowManage.
		/// </summary>
		private void LoadInfo()
		{
			TbOAPublicWorkBorrowerMoney Tb_OAPublicWork_BorrowerMoney = new TbOAPublicWorkBorrowerMoney();
			// The id passes through StrToInt before it is put into the SQL text, so only an
			// integer's text reaches the query.
			Tb_OAPublicWork_BorrowerMoney.SQLEx = " AND InfoID=" + AppGlobal.StrToInt(this.WorkFlowManage.InstanceId.ToString()).ToString();
			DataTable table = new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_BorrowerMoney_Filter(ref Tb_OAPublicWork_BorrowerMoney);
			if (table.Rows.Count > 0)
			{
				DataRow row = table.Rows[0];
				// The category lookup also sets WorkFlowManage.WorkFlowIsUpdate through
				// GetFlowSortName.
				WorkFlowType.Value = GetFlowSortName(AppGlobal.StrToInt(row["Tb_WorkFlow_FlowSort_InfoId"].ToString()));
				WorkFlowTypeId.Value = row["Tb_WorkFlow_FlowSort_InfoId"].ToString();
				UserName.Value = GetUserName(row["UserCode"].ToString());
				// The date is reformatted to yyyy-MM-dd; Convert.ToDateTime throws when the stored
				// text is not a date.
				AskForDate.Value = System.Convert.ToDateTime(row["AskForDate"].ToString()).ToString("yyyy-MM-dd");
				BorrowerMoney.Value = row["BorrowerMoney"].ToString();
				HowUse.Value = row["HowUse"].ToString();
				Mark.Value = row["Mark"].ToString();
				IsCheckOver.Value = row["IsCheckOver"].ToString();
                WebOfficeManage.TxtFileName = row["DocumentUrl"].ToString();
				WorkStartDate.Value = row["WorkStartDate"].ToString();
				Title.Value = row["Title"].ToString();
				UseDepart.Value = row["UseDepart"].ToString();
				UseUser.Value = row["UseUser"].ToString();

				// Checks the radio button matching the stored pay method; an unmatched value
				// leaves the radio buttons as they were.
				switch (row["PayMethod"].ToString())
				{
					case "信用卡":
						rbSel1.Checked = true;
						break;
					case "汇票":
						rbSel2.Checked = true;
						break;
					case "支票":
						rbSel3.Checked = true;
						break;
                    case "现金":
                        rbSel4.Checked = true;
                        break;
				}
				// Starter code and title come from the stored record, so they reflect the original
				// applicant rather than the viewer.
				this.WorkFlowManage.StartUserCode = row["UserCode"].ToString();
				this.WorkFlowManage.InstanceTitle = HowUse.Value.ToString();
			}
			else
			{
				// With no matching row the page alerts and goes back in browser history. The key
				// "RScript" is shared with the redirect scripts, and ASP.NET emits only the first
				// script registered under a given type and key.
				this.Page.ClientScript.RegisterStartupScript(base.GetType(), "RScript", "<script>window.alert('该记录不存在,已删除');window.history.back();</script>");
			}

			table.Dispose();
		}

        /// <summary>
        /// Returns the text of the first checked radio button in order 1 to 4; with none checked it
        /// falls back to the first option's text, so a value is always produced.
        /// </summary>
        private string GetPayMethodValue()
        {
            if (rbSel1.Checked) return "信用卡";
            else if (rbSel2.Checked) return "汇票";
            else if (rbSel3.Checked) return "支票";
            else if (rbSel4.Checked) return "现金";
            else return "信用卡";
        }

		private void BtnSave_ServerClick(object sender, System.EventArgs e)
		{
			this.SaveInfo();
			this.Page.ClientScript.RegisterStartupScript(base.GetType(), "RScript", "<script>window.location.href='BorrowerMoneyBrowse.aspx';</script>");
		}

		/// <summary>
		/// Writes the form to the borrowing table: it inserts when the request had no InfoId and
		/// updates that id otherwise. It then logs the action, points WorkFlowManage at the
		/// record's InfoId and saves the workflow.
		/// </summary>
		private void SaveInfo()
		{
			TbOAPublicWorkBorrowerMoney Tb_OAPublicWork_BorrowerMoney = new TbOAPublicWorkBorrowerMoney();
			// The applicant code is the current login user on update as well as on insert.
			Tb_OAPublicWork_BorrowerMoney.UserCode = base.LoginUserCode;
			Tb_OAPublicWork_BorrowerMoney.Tb_WorkFlow_FlowSort_InfoId = AppGlobal.StrToInt(this.WorkFlowTypeId.Value.ToString());
			Tb_OAPublicWork_BorrowerMoney.AskForDate = AskForDate.Value.ToString();
			Tb_OAPublicWork_BorrowerMoney.BorrowerMoney = BorrowerMoney.Value.ToString();
			Tb_OAPublicWork_BorrowerMoney.HowUse = HowUse.Value.ToString();
			Tb_OAPublicWork_BorrowerMoney.PayMethod = GetPayMethodValue().ToString();
			Tb_OAPublicWork_BorrowerMoney.Mark = Mark.Value.ToString();
			Tb_OAPublicWork_BorrowerMoney.IsCheckOver = IsCheckOver.Value.ToString();
			Tb_OAPublicWork_BorrowerMoney.DocumentUrl = WebOfficeManage.TxtFileName.ToString();
			Tb_OAPublicWork_BorrowerMoney.Title = Title.Value.ToString();
			Tb_OAPublicWork_BorrowerMoney.UseDepart = UseDepart.Value.ToString();
			Tb_OAPublicWork_BorrowerMoney.UseUser = UseUser.Value.ToString();
			if (Request["InfoId"] == null)
			{
				new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_BorrowerMoney_Insert(ref Tb_OAPublicWork_BorrowerMoney);
				base.WriteLog(LoginUserName + "新增借款审批" + HowUse.Value.ToString(), "", "");
			}
			else
			{
				Tb_OAPublicWork_BorrowerMoney.InfoId = AppGlobal.StrToInt(Request["InfoId"].ToString());
				new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_BorrowerMoney_Update(ref Tb_OAPublicWork_BorrowerMoney);
				base.WriteLog(LoginUserName + "修改借款审批" + HowUse.Value.ToString(), "", "");
			}
			// InstanceId is read from the record after the insert or update call, so the workflow
			// save and the later SaveFileAdjunct use that id; this line must follow the data
			// write.
			this.WorkFlowManage.InstanceId = Tb_OAPublicWork_BorrowerMoney.InfoId.ToString();
			this.WorkFlowManage.SaveWorkFlow();
		}

		/// <summary>
		/// Fields are reloaded and the document entry is built before the read-over step and the
		/// save, then the browser returns to the list.
		/// </summary>
		private void BtnReadOver_ServerClick(object sender, System.EventArgs e)
		{
			this.BtnHide();

			if (Request["InfoId"] != null) this.LoadInfo();
			this.DocumentDistribution();
			this.WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
			this.WorkFlowManage.WorkFlowReadOver();
			this.WorkFlowManage.SaveWorkFlow();
			this.PageRegisUrl();
		}

		/// <summary>
		/// The order matters. SaveInfo fixes the instance id and SaveFileAdjunct stores attachments
		/// under it. DocumentDistribution then builds the document entry, and only after that does
		/// StartWorkFlow run.
		/// </summary>
		private void BtnSaveStartWorkFlow_ServerClick(object sender, System.EventArgs e)
		{
			this.BtnHide();
			this.SaveInfo();
			this.SaveFileAdjunct();
			this.DocumentDistribution();
			this.WorkFlowManage.StartWorkFlow();
			this.PageRegisUrl();
		}

		/// <summary>
		/// Sends the instance back one step with the handler's text and saves, then resets the
		/// record states for the instance through OAWorkFlow_WorkFlow_FlowRecordStateInit.
		/// </summary>
		private void BtnReturnPrevious_ServerClick(object sender, System.EventArgs e)
		{
			this.BtnHide();
			this.WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
			this.WorkFlowManage.WorkFlowReturnBack();
			this.WorkFlowManage.SaveWorkFlow();
			new TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_WorkFlow_FlowRecordStateInit(AppGlobal.StrToInt(this.WorkFlowManage.InstanceId), this.WorkFlowManage.InstanceTypeCode.ToString());
			this.PageRegisUrl();
		}

		/// <summary>
		/// Rejects at the current node with the handler's text and saves; unlike the pass handler,
		/// no document entry is built here.
		/// </summary>
		private void BtnCheckNoPass_ServerClick(object sender, System.EventArgs e)
		{
			this.BtnHide();
			this.WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
			this.WorkFlowManage.WorkFlowNoPassCheck();
			this.WorkFlowManage.SaveWorkFlow();
			this.PageRegisUrl();
		}

		/// <summary>
		/// Approves at the current node; the document entry is built first from the reloaded
		/// record.
		/// </summary>
		private void BtnCheckPass_ServerClick(object sender, System.EventArgs e)
		{
			this.BtnHide();
			this.DocumentDistribution();
			this.WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
			this.WorkFlowManage.WorkFlowPassCheck();
			this.WorkFlowManage.SaveWorkFlow();
			this.PageRegisUrl();
		}

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender">发送者</param>
        /// <param name="e">事件参数</param>
		private void BtnIsPrint_ServerClick(object sender, System.EventArgs e)
		{
            // 重新读取数据
			LoadInfo();

			// The reloaded fields fill fixed cells of the print template by row and column, each
			// value prefixed with a space, while the approval records are read for the rows below.
			DataTable ProcessTable = new TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_GetWorkFlowNodeRecord_Filter(AppGlobal.StrToInt(this.WorkFlowManage.InstanceId), this.WorkFlowManage.InstanceTypeCode);
			ReportSuper.AppPrint ap = new ReportSuper.AppPrint();
			ap.UserName = this.LoginUserName;
			ap.UserCode = this.LoginUserCode;
			ap.ApplicationPath = Server.MapPath(Request.ApplicationPath);
			ap.SetCell(4, 4, " " + WorkFlowType.Value);
			ap.SetCell(4, 10, " " + UserName.Value);
			ap.SetCell(5, 4, " " + AskForDate.Value);
			ap.SetCell(5, 10, " " + BorrowerMoney.Value);
			ap.SetCell(6, 4, " " + BorrowerMoney.Value);
			ap.SetCell(7, 4, " " + HowUse.Value);
			ap.SetCell(8, 4, " " + GetPayMethodValue());
			ap.SetCell(9, 4, " " + Mark.Value.Trim());

			// Each approval record becomes one Row element holding user name, work date and
			// content separated by spaces; for example two records give two consecutive Row
			// elements in a single string.
			StringBuilder sbRowData = new StringBuilder();
			for (int i = 0; i < ProcessTable.Rows.Count; i++)
			{
				sbRowData.Append("<Row>");
				sbRowData.Append("<RecordContent> " + ProcessTable.Rows[i]["RecordUserName"].ToString() + " " + ProcessTable.Rows[i]["WorkDate"].ToString() + " " + ProcessTable.Rows[i]["RecordContent"].ToString() + "</RecordContent>");
				sbRowData.Append("</Row>");
			}

			// PrintRow receives a one-row table whose Rowdata holds all record rows and whose
			// CommandData is empty, together with the numeric CommID and the form title.
			DataTable dt = new DataTable();
			dt.Columns.Add("Rowdata", typeof(string));
			dt.Columns.Add("CommandData", typeof(string));
			DataRow row = dt.NewRow();
			row["Rowdata"] = sbRowData.ToString();
			row["CommandData"] = "";
			dt.Rows.Add(row);
			dt.AcceptChanges();
			this.PrintParms.Value = ap.PrintRow(ref  dt, AppGlobal.StrToInt(LoginCommID), "公共办公借款审批单");
			ProcessTable.Dispose();
		}

		/// <summary>
		/// Notifies the current handler without saving any workflow state, then goes to the assert
		/// list page.
		/// </summary>
		private void btnRemind_ServerClick(object sender, System.EventArgs e)
		{
			this.BtnHide();
			this.WorkFlowManage.WorkFlowNoticeNowUser();
			this.Page.ClientScript.RegisterStartupScript(base.GetType(), "RScript", "<script>window.location.href='BorrowerMoneyAssert.aspx';</script>");
		}

		/// <summary>
		/// Moves the instance to the next node with the handler's text, saves, and goes to the
		/// assert list page rather than to the From page.
		/// </summary>
		private void btnJump_ServerClick(object sender, System.EventArgs e)
		{
			this.BtnHide();
			this.WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
			this.WorkFlowManage.WorkFlowJumpNext();
			this.WorkFlowManage.SaveWorkFlow();
			this.Page.ClientScript.RegisterStartupScript(base.GetType(), "RScript", "<script>window.location.href='BorrowerMoneyAssert.aspx';</script>");
		}

		/// <summary>
		/// Hides every action button so the response that carries the redirect script offers no
		/// second action; most handlers call it first.
		/// </summary>
		private void BtnHide()
		{
            this.btnRemind.Visible = false;
			this.btnJump.Visible = false;
			this.btnReturn.Visible = false;
			this.BtnReadOver.Visible = false;
			this.BtnReturnPrevious.Visible = false;
			this.BtnCheckNoPass.Visible = false;
			this.BtnCheckPass.Visible = false;
			this.BtnIsPrint.Visible = false;
			this.BtnSaveStartWorkFlow.Visible = false;
			this.BtnCompleteCheckLevel.Visible = false;
			this.BtnDealInfo.Visible = false;
		}

		private void PageRegisUrl()
		{
			string selValue = (Request["SelValue"] == null) ? "1" : Request["SelValue"].ToString();
			string from = (Request["From"] == null) ? "BorrowerMoneyBrowse.aspx" : Request["From"].ToString();
			if (!IsLocalPage(from)) from = "BorrowerMoneyBrowse.aspx";
			// SelValue is URL-encoded, and both parts are then JavaScript-string-encoded because
			// they sit inside a quoted script literal.
			this.Page.ClientScript.RegisterStartupScript(base.GetType(), "RScript", "<script>window.location.href='" + HttpUtility.JavaScriptStringEncode(from) + "?SelValue=" + HttpUtility.JavaScriptStringEncode(HttpUtility.UrlEncode(selValue)) + "';</script>");
		}

		/// <summary>
		/// Accepts only non-empty values with no colon that do not start with //, a backslash or
		/// /\. Forms with a scheme or of the //host/page kind are rejected, while relative names
		/// such as List.aspx pass.
		/// </summary>
		private static bool IsLocalPage(string url)
		{
			if (string.IsNullOrEmpty(url)) return false;
			if (url.IndexOf(':') >= 0) return false;
			if (url.StartsWith("//") || url.StartsWith("\\") || url.StartsWith("/\\")) return false;
			return true;
		}

		/// <summary>
		/// Finishes the current handler's part of a check level only when WorkFlowManage.CheckLevel
		/// is non-empty. The per-user state is updated before the check-level-over step and the
		/// save; otherwise an alert under a separate script key asks for a refresh.
		/// </summary>
		private void BtnCompleteCheckLevel_ServerClick(object sender, System.EventArgs e)
		{
			this.BtnHide();

			if (this.WorkFlowManage.CheckLevel.ToString() != "")
			{
				this.WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
				this.CompleteCheckLevelOprState();
				this.WorkFlowManage.WorkFlowCheckLevelOver();
				this.WorkFlowManage.SaveWorkFlow();
				this.PageRegisUrl();
			}
			else
			{
				this.Page.ClientScript.RegisterStartupScript(GetType(), "PZScript", "<script>alert('批转加载出错,请刷新页面');</script>");
			}
		}

		/// <summary>
		/// Updates the check-level state for the instance info id, workflow info id and current
		/// login user through OAPublicWork_WorkFlow_CheckLevel_Update.
		/// </summary>
		private void CompleteCheckLevelOprState()
		{
			DataTable UpdateState = new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_WorkFlow_CheckLevel_Update(AppGlobal.StrToInt(this.WorkFlowManage.InstanceInfoId.ToString()), AppGlobal.StrToInt(this.WorkFlowManage.WorkFlowInfoId.ToString()), base.LoginUserCode);
		}
    }
}
