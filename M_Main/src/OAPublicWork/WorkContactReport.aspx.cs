/*
 * Shows, creates and moves through approval a work report tied to the WorkFlow user control. On
 * the first request Page_Load fills the urgency list, points WorkFlowManage at type code 0010 and
 * at either a new instance (-1) or the InfoId from the query string, then sets button visibility,
 * the WebOffice mode, the approval history and the attachment links. Each action button hides
 * every button, runs one workflow step on WorkFlowManage, saves it with SaveWorkFlow and redirects
 * through a startup script. Attachments pass from LoadFileAdjunct to SaveFileAdjunct through the
 * shared AppOAGlobal.Tb_OAPublicWork_FilesAdjunct table. DocumentDistribution leaves its register
 * record in a static property.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Common;
using BusinessRule;
using Libraries;


namespace M_Main.OAPublicWork
{
	/// <summary>
	/// WorkContactReport 的摘要说明。
	/// </summary>
	public class WorkContactReport : BasePage
	{
		/// <summary>
		/// Receives the string returned by AppPrint.PrintRow when the print button is clicked.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlInputHidden PrintParms;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnReturn;
		protected System.Web.UI.HtmlControls.HtmlInputButton BtnReadOver;
		protected System.Web.UI.HtmlControls.HtmlInputButton BtnReturnPrevious;
		protected System.Web.UI.HtmlControls.HtmlInputButton BtnCheckNoPass;
		protected System.Web.UI.HtmlControls.HtmlInputButton BtnCheckPass;
		protected System.Web.UI.HtmlControls.HtmlInputButton BtnIsPrint;
		protected System.Web.UI.HtmlControls.HtmlInputButton BtnSaveStartWorkFlow;
		protected System.Web.UI.HtmlControls.HtmlInputText WorkFlowType;
		protected System.Web.UI.HtmlControls.HtmlInputButton FileTypeSel;
		protected System.Web.UI.HtmlControls.HtmlInputHidden WorkFlowTypeId;
		protected System.Web.UI.HtmlControls.HtmlInputText UserName;
		protected System.Web.UI.HtmlControls.HtmlInputText Title;
		protected System.Web.UI.WebControls.DropDownList ContactNervousList;
		protected System.Web.UI.HtmlControls.HtmlInputText ReportDate;
		protected System.Web.UI.HtmlControls.HtmlTextArea ReportExplain;
		/// <summary>
		/// Workflow user control that holds the instance state; its Btn* flags drive ButtonVisible
		/// and its check flags pick the WebOffice mode.
		/// </summary>
		protected M_Main.UserControl.WorkFlow WorkFlowManage;
		protected System.Web.UI.HtmlControls.HtmlTextArea InfoContent;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnJump;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnRemind;
		protected System.Web.UI.WebControls.Repeater WorkFlowRecord;
		protected System.Web.UI.WebControls.Label TempMsg;
		protected System.Web.UI.HtmlControls.HtmlTableRow Tr1;
		/// <summary>
		/// InnerHtml collects the attachment links built by LoadFileAdjunct, and
		/// DocumentDistribution copies that markup into the register record.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlGenericControl FileList;
		protected System.Web.UI.HtmlControls.HtmlInputButton BtUpFileAdjunct;
		protected System.Web.UI.HtmlControls.HtmlInputText TxtDealResult;
		protected System.Web.UI.HtmlControls.HtmlInputButton BtnCompleteCheckLevel;
		protected System.Web.UI.HtmlControls.HtmlInputButton BtnDealInfo;
        protected M_Main.UserControl.WebOffice WebOfficeManage;
        protected HtmlInputText UseUser;
        protected HtmlInputText UseDepart;
        protected HtmlInputText WorkStartDate;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!this.Page.IsPostBack)
			{
				
				//绑定相关的列标或菜单		
				BindDictionary();

				//给工作流模块创建用户域控件赋值
				WorkFlowManage.ConnSql = LoginSQLConnStr;
				// The same type code filters the attachment and history queries and is written as
				// WorkFlowTypeName in DocumentDistribution.
				WorkFlowManage.InstanceTypeCode = "0010";
				WorkFlowManage.LoginUserCode = LoginUserCode ;

				if(Request["InfoId"] == null)//新增时工作呈报
				{
                    // -1 marks a report that is not saved yet; SaveInfo later replaces it with the
                    // saved record's InfoId.
                    WorkFlowManage.InstanceId = "-1";
                    WorkFlowManage.StartUserCode = LoginUserCode.ToString();
                    WorkStartDate.Value = DateTime.Now.ToString();
                    UseUser.Value = LoginUserName.ToString();
                    LoadData();
                    
				}
				else //修改
				{

					// The control's own BindRecordSource, not the page method of the same name
					// that is called at the end of Page_Load.
					WorkFlowManage.InstanceId = Request["InfoId"].ToString() ;
					WorkFlowManage.BindRecordSource() ;
					//加载工作呈报资料
					LoadInfo();
				}

				//工作流模块数据初始化，只能放在InstanceId，InstanceTypeCode属性赋值之后
				WorkFlowManage.WorkFlowInit();

				//按钮的是否可见设置
				ButtonVisible();

				//加载正文控件
				if( WorkFlowManage.CheckMethod == "1" )
					WebOfficeManage.TxtOprType = "2";

				// These checks and the one above run in sequence, and each may overwrite
				// TxtOprType, so the last true one wins: CheckMethod "1" gives "2", but if
				// FlowSort is also "0" it ends as "3", and WorkFlowIsComplete "2" overrides all
				// with "1".
				if( WorkFlowManage.IsOpr == "0" )
					WebOfficeManage.TxtOprType = "1";
				
				if( WorkFlowManage.CheckLevelIsOpr == "1" && WorkFlowManage.CheckLevelType == "2" )
					WebOfficeManage.TxtOprType = "2";
				
				if( WorkFlowManage.FlowSort == "0" )
					WebOfficeManage.TxtOprType = "3";
				
				if( WorkFlowManage.WorkFlowIsComplete == "2" )
					WebOfficeManage.TxtOprType = "1";
				//加载用户浏览页面控制按扭是否可见

				if(Session["WorkContactReportManageAssert"] != null)
				{

					// Runs after ButtonVisible, so a value of "1" can show print and
					// return-previous even when the workflow flags hid them; any other value hides
					// remind and jump.
					if(Session["WorkContactReportManageAssert"].ToString() != "1")
					{
						btnRemind.Visible = false;
						btnJump.Visible =false;
					}
					else
					{	

						WorkFlowManage.AdminControl =  "1";
						BtnIsPrint.Visible = true;
						BtnReturnPrevious.Visible= true;	

					}

					// Reset after one read, so the management view applies only to this load
					// unless the flag is set again.
					Session["WorkContactReportManageAssert"] = "0";
				}
				else
				{
					btnRemind.Visible = false;
					btnJump.Visible =false;
				}

				//是否显示打印按扭
				if(Session["WorkContactReportPrint"] !=null)
				{
					if(Session["WorkContactReportPrint"].ToString() == "1")
						BtnIsPrint.Visible = true;

					// Cleared the same way, so the print button is forced on only once per
					// setting.
					Session["WorkContactReportPrint"] = "0";

				}

				// Both read WorkFlowManage.InstanceId, so they run after it has its final value.
				BindRecordSource();
				LoadFileAdjunct();
			}
		}

		/// <summary>
		/// Builds the attachment links for the current instance and keeps the raw rows for a later
		/// save.
		/// </summary>
		private void LoadFileAdjunct()
		{
			TWOAWorkFlow twUserManager = new TWOAWorkFlow(LoginSQLConnStr);			
			DataTable dt ;
			
			dt = twUserManager.OAPublicWork_FilesAdjunct_GetFilter(WorkFlowManage.InstanceId.ToString(), WorkFlowManage.InstanceTypeCode) ;
			// SaveFileAdjunct reads this table on a later postback and rewrites the stored
			// attachments from it.
			AppOAGlobal.Tb_OAPublicWork_FilesAdjunct = dt;

			foreach(DataRow dr in dt.Rows)
			{
				// Only rows whose IsCanDown is the Chinese word for yes get a download link to
				// OAPublicWorkDownLoadFile.aspx; every row gets a [阅读] link to ReadWebOffice.aspx
				// with oprType=1.
				if( dr["IsCanDown"].ToString() == "是" )
				{
					FileList.InnerHtml = FileList.InnerHtml + "<a href='OAPublicWorkDownLoadFile.aspx?FileName="+HttpUtility.HtmlEncode(dr["AdjunctName"].ToString())+"&AdjunctFile="+dr["FilPath"].ToString()+"'><font color='#000000'>" + HttpUtility.HtmlEncode(dr["AdjunctName"].ToString()) + "</a> <a target='_blank' href='../OAWebOffice/ReadWebOffice.aspx?FileName=" + dr["FilPath"].ToString() + "&oprType=1'>[阅读]</a></font>&nbsp;&nbsp;";

				}
				else
				{
					FileList.InnerHtml = FileList.InnerHtml + "<font color='#000000'>" + HttpUtility.HtmlEncode(dr["AdjunctName"].ToString()) + " <a target='_blank' href='../OAWebOffice/ReadWebOffice.aspx?FileName=" + dr["FilPath"].ToString() + "&oprType=1'>[阅读]</a></font>&nbsp;&nbsp;";
				}

			}



		}


		/// <summary>
		/// Binds the approval records of the current instance to the WorkFlowRecord repeater; an
		/// empty result also sets TempMsg to a no-approval notice, and a non-empty one leaves
		/// TempMsg unchanged.
		/// </summary>
		public void BindRecordSource()
		{
            DataTable dt = new TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_GetWorkFlowNodeRecord_Filter(AppGlobal.StrToInt(WorkFlowManage.InstanceId), WorkFlowManage.InstanceTypeCode); 

			WorkFlowRecord.DataSource = dt.DefaultView;
			WorkFlowRecord.DataBind() ;

			if(dt.Rows.Count < 1)
			{
				TempMsg.Text = "尚没有审批信息";
			}

			
		}

		/// <summary>
		/// Replaces the stored attachments: every row for this InstanceId and type code is deleted,
		/// then one row is inserted per row of the shared table, so an empty table leaves none.
		/// SaveInfo has to run first so InstanceId is the saved report's id, and each row records
		/// StartUserCode as its uploader.
		/// </summary>
		private void SaveFileAdjunct()
		{
			DataTable dt = AppOAGlobal.Tb_OAPublicWork_FilesAdjunct ;

			//删除所有文件
			new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_FilesAdjunct_DeleteFilter(WorkFlowManage.InstanceId.ToString(), WorkFlowManage.InstanceTypeCode) ;

			//插入所有文件
			foreach(DataRow dr in dt.Rows)
			{
				DBComTables.OAPublicWork.TbOAPublicWorkFilesAdjunct FilesAdjunct = new DBComTables.OAPublicWork.TbOAPublicWorkFilesAdjunct();

				FilesAdjunct.DictionaryCode = WorkFlowManage.InstanceTypeCode ;
				FilesAdjunct.InstanceId = AppGlobal.StrToInt(WorkFlowManage.InstanceId);
				FilesAdjunct.AdjunctName = dr["AdjunctName"].ToString();
				FilesAdjunct.UserFilesCode = WorkFlowManage.StartUserCode.ToString();
				FilesAdjunct.FilPath = dr["FilPath"].ToString();
				FilesAdjunct.FileSize = dr["FileSize"].ToString();
				FilesAdjunct.FileExName = dr["FileExName"].ToString();
				FilesAdjunct.IsCanDown = dr["IsCanDown"].ToString();

				new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_FilesAdjunct_Insert(ref FilesAdjunct);
			}
            
		}

		/// <summary>
		/// Fills the urgency list from the ContactNervous dictionary sort, showing DictionaryName
		/// and posting DictionaryCode; LoadInfo selects from these values, so it must run first.
		/// </summary>
		private void BindDictionary()
		{


			//紧急程度
			string StrSQLFilter = "";
			DBComTables.Sys.TbDictionarySort TbDictionarySort = new DBComTables.Sys.TbDictionarySort();

			TbDictionarySort.SQLEx = StrSQLFilter;
			TbDictionarySort.DictionarySort ="ContactNervous";

			DataTable dt = new VelneRo(LoginSQLConnStr).Dictionary_Sort_Base_Filter(ref TbDictionarySort);

			BindDrpList(ContactNervousList, dt, "DictionaryName", "DictionaryCode", "", "");


		}

		/// <summary>
		/// Each button is shown only when its WorkFlowManage flag is exactly "1"; any other value,
		/// including empty, hides it.
		/// </summary>
		private void ButtonVisible()
		{
			BtnReadOver.Visible = WorkFlowManage.BtnReadOver == "1"?true:false;
			BtnReturnPrevious.Visible = WorkFlowManage.BtnReturnPrevious == "1"?true:false;
			BtnCheckNoPass.Visible = WorkFlowManage.BtnCheckNoPass=="1"?true:false;
			BtnCheckPass.Visible = WorkFlowManage.BtnCheckPass=="1"?true:false;
			BtnIsPrint.Visible = WorkFlowManage.BtnIsPrint=="1"?true:false;

			//是否显示开始工作流按扭
			if(WorkFlowManage.BtnSaveStartWorkFlow=="1")
				BtnSaveStartWorkFlow.Visible = true;
			else
				BtnSaveStartWorkFlow.Visible = false;

		

		}


		//加载数据
		private void LoadData()
		{
			// Used only for a new report, so the applicant shown is the logged-in user.
			UserName.Value = GetUserName(LoginUserCode);
		}

		/// <summary>
		/// Returns "[department][name]", e.g. a user named User A in a department named Dept A
		/// gives "[Dept A][User A]". The department part comes from GetUserDepart, which has its
		/// own not-found text, and an unknown user code gives a fixed not-found string.
		/// </summary>
		public string GetUserName(string UserCode)
		{
			DBComTables.Sys.TbSysUser  TbSysUser = new DBComTables.Sys.TbSysUser();
			TbSysUser.SQLEx = " AND UserCode='" + AppGlobal.ChkStr(UserCode) + "'";
			
			DataTable dt = new VelneRo(LoginSQLConnStr).Sys_User_Base_Filter(ref TbSysUser); 

			if(dt.Rows.Count > 0)
			{
				return "[" + GetUserDepart(dt.Rows[0]["DepCode"].ToString()) + "][" + dt.Rows[0]["UserName"].ToString() + "]";
			}
			else
				return "没有此用户";


		}
		public string GetUserDepart(string DepCode)
		{
			DBComTables.Sys.TbSysDepartment TbSysDepartment = new DBComTables.Sys.TbSysDepartment();
			TbSysDepartment.SQLEx = " AND DepCode='" + AppGlobal.ChkStr(DepCode) + "'";
			
			DataTable dt = new VelneRo(LoginSQLConnStr).Sys_Department_Base_Filter(ref TbSysDepartment); 

			if(dt.Rows.Count > 0)
			{
				return  dt.Rows[0]["DepName"].ToString();
			}
			else
				return "没有此部门";


		}


		/// <summary>
		/// Returns the flow sort name for InfoId and copies that row's IsUpdate into
		/// WorkFlowManage.WorkFlowIsUpdate. When no row matches, WorkFlowIsUpdate keeps its old
		/// value and a fixed fallback string is returned.
		/// </summary>
		public string GetFlowSortName(int InfoId)
		{
			DBComTables.OAWorkFlow.TbWorkFlowFlowSort TbWorkFlowFlowSort = new DBComTables.OAWorkFlow.TbWorkFlowFlowSort();
			TbWorkFlowFlowSort.SQLEx = " AND InfoId=" + InfoId.ToString();
			
			DataTable dt = new TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_FlowSort_Base_Filter(ref TbWorkFlowFlowSort); 

			if(dt.Rows.Count > 0)
			{
				WorkFlowManage.WorkFlowIsUpdate = dt.Rows[0]["IsUpdate"].ToString();
				return dt.Rows[0]["FlowSortName"].ToString();
			}
			else
				return "没有此用户";


		}

		/// <summary>
		/// Builds the document register record for this report from the stored values and fixed
		/// report-type texts.
		/// </summary>
		private void DocumentDistribution()
		{

			// Reloads the form from the database; in the start flow SaveInfo has already pointed
			// InstanceId at the saved record.
			LoadInfo();


			DBComTables.OAPublicWork.TbOAPublicWorkFileDocumentlist TbOAPublicWorkFileDocumentlist = new DBComTables.OAPublicWork.TbOAPublicWorkFileDocumentlist();

			TbOAPublicWorkFileDocumentlist.WorkFlowTypeName = "0010";
			TbOAPublicWorkFileDocumentlist.StartUserName = UserName.Value.ToString();
			TbOAPublicWorkFileDocumentlist.FName = Title.Value.ToString();
			TbOAPublicWorkFileDocumentlist.FileCode = "";
			TbOAPublicWorkFileDocumentlist.SendCompany = "";
			TbOAPublicWorkFileDocumentlist.DraftUserName = UserName.Value.ToString();
			TbOAPublicWorkFileDocumentlist.DraftDate = DateTime.Now.ToShortDateString();
			TbOAPublicWorkFileDocumentlist.ThemeWord = Title.Value.ToString();
			TbOAPublicWorkFileDocumentlist.ThemeDate = DateTime.Now.ToShortDateString();
			TbOAPublicWorkFileDocumentlist.FileSecretary = "";
			TbOAPublicWorkFileDocumentlist.Urgency = "";
			TbOAPublicWorkFileDocumentlist.ComeFileType = "工作呈报";
			TbOAPublicWorkFileDocumentlist.TwoFileType = WorkFlowType.Value.ToString();
			TbOAPublicWorkFileDocumentlist.FileTypeName = "呈报";
			TbOAPublicWorkFileDocumentlist.FilePageSize=0;
			TbOAPublicWorkFileDocumentlist.ResponsibilityUserName="";
			TbOAPublicWorkFileDocumentlist.RetentionDate="";
			TbOAPublicWorkFileDocumentlist.ReceCompany="";
			TbOAPublicWorkFileDocumentlist.FileRemark="";
			// Title, summary, explanation, date and the selected urgency text, joined by <br>.
			TbOAPublicWorkFileDocumentlist.FileComRemark="标题：" + Title.Value.ToString() + "<br>呈报简介：" + InfoContent.Value.ToString() + "<br>呈报说明：" + ReportExplain.Value.ToString() + "<br>呈报日期：" + ReportDate.Value.ToString() + "<br>缓急程度：" + ContactNervousList.SelectedItem.Text.ToString();
			TbOAPublicWorkFileDocumentlist.FileCheckInfo="";
			TbOAPublicWorkFileDocumentlist.FileAddress="";
			TbOAPublicWorkFileDocumentlist.IsRead=0;
			TbOAPublicWorkFileDocumentlist.IsDelete=0;
            // Only the last FileAddress assignment survives: the attachment markup followed by a
            // link to the body file named by TxtFileName.
            TbOAPublicWorkFileDocumentlist.FileAddress = FileList.InnerHtml.ToString();

            //加载正文

            TbOAPublicWorkFileDocumentlist.FileAddress = FileList.InnerHtml.ToString() + " <a href='/Hm/M_main/OAUpLoadFile/" + WebOfficeManage.TxtFileName.ToString() + "'>审批文件</a>";

			// Assigned to a static member, so the record is shared by all requests in the
			// application rather than held per page.
			DBComTables.OAPublicWork.TbOAPublicWorkFileDocumentlist.Tb_OAPublicWorkFile_Documentlist = TbOAPublicWorkFileDocumentlist ;
			

		}

		/// <summary>
		/// 加载表单资料
		/// </summary>
		private void LoadInfo()
		{
			DBComTables.OAPublicWork.TbOAPublicWorkWorkReport TbOAPublicWorkWorkReport = new DBComTables.OAPublicWork.TbOAPublicWorkWorkReport();
			// InstanceId goes through StrToInt, so the filter holds a number.
			TbOAPublicWorkWorkReport.SQLEx = " AND InfoID=" + AppGlobal.StrToInt(WorkFlowManage.InstanceId.ToString()).ToString();
			
			DataTable dt = new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_WorkReport_Filter(ref TbOAPublicWorkWorkReport); 


			if(dt.Rows.Count>0)
			{
				DataRow dr = dt.Rows[0] ;

				// The flow sort id is kept in WorkFlowTypeId for SaveInfo, while WorkFlowType
				// shows its name.
				WorkFlowType.Value  = GetFlowSortName(AppGlobal.StrToInt(dr["Tb_WorkFlow_FlowSort_InfoId"].ToString()));
				WorkFlowTypeId.Value =  dr["Tb_WorkFlow_FlowSort_InfoId"].ToString();

				UserName.Value = GetUserName(dr["UserCode"].ToString());
				Title.Value = dr["Title"].ToString();
				// The stored date is rewritten as yyyy-MM-dd, which drops any time part.
				ReportDate.Value = Convert.ToDateTime(dr["ReportDate"].ToString()).ToString("yyyy-MM-dd");
				ReportExplain.Value = dr["ReportExplain"].ToString();

				// Selects the urgency item whose value equals the stored code; BindDictionary must
				// already have filled the list.
				ContactNervousList.Items.FindByValue(dr["ContactNervous"].ToString()).Selected = true;
					
                InfoContent.Value = dr["InfoContent"].ToString();

				// SaveFileAdjunct later reads StartUserCode as the uploader of each attachment.
				WorkFlowManage.StartUserCode = dr["UserCode"].ToString();
				WorkFlowManage.InstanceTitle = Title.Value.ToString();


				//正文加载文件控件
				WebOfficeManage.TxtFileName = dr["DocumentUrl"].ToString();
				WorkStartDate.Value = dr["WorkStartDate"].ToString();
                UseDepart.Value = dr["UseDepart"].ToString();
                UseUser.Value = dr["UseUser"].ToString();
				}
				else
				{
					// On a missing record the browser shows an alert and goes back; the fields
					// keep the values they had before.
					this.Page.ClientScript.RegisterStartupScript(this.GetType(),"RScript","<script>window.alert('该记录不存在,已删除');window.history.back();</script>");
				}

				dt.Dispose() ;
	
		}


		///保存信息
		private void SaveInfo()
		{
			// Saves the form as a work report (insert without an InfoId in the query string,
			// update with one), then saves the workflow against the saved id.
			DBComTables.OAPublicWork.TbOAPublicWorkWorkReport TbOAPublicWorkWorkReport = new DBComTables.OAPublicWork.TbOAPublicWorkWorkReport();

			TbOAPublicWorkWorkReport.UserCode = LoginUserCode.ToString(); ;

			TbOAPublicWorkWorkReport.Tb_WorkFlow_FlowSort_InfoId = AppGlobal.StrToInt(WorkFlowTypeId.Value.ToString());
			TbOAPublicWorkWorkReport.Title = Title.Value.ToString();
			TbOAPublicWorkWorkReport.ContactNervous = ContactNervousList.SelectedValue.ToString(); 
			TbOAPublicWorkWorkReport.ReportExplain = ReportExplain.Value.ToString(); 
			TbOAPublicWorkWorkReport.ReportDate = ReportDate.Value.ToString();


            //正文

            TbOAPublicWorkWorkReport.DocumentUrl = WebOfficeManage.TxtFileName.ToString();

            // With no editor file name, the URL is read from the cache under the build file name.
            // The cache entry is removed afterwards in both cases, so a cached value is used at
            // most once.
            if (WebOfficeManage.TxtFileName.ToString() == "")
            {
			TbOAPublicWorkWorkReport.DocumentUrl  = CacheManager.GetStr( WebOfficeManage.TxtBuildFileName.ToString() );
            }


			CacheManager.Remove(WebOfficeManage.TxtBuildFileName.ToString());


            TbOAPublicWorkWorkReport.InfoContent = InfoContent.Value.ToString();
            TbOAPublicWorkWorkReport.UseDepart = UseDepart.Value.ToString();
            TbOAPublicWorkWorkReport.UseUser = UseUser.Value.ToString();

            //判断是增加还是维护
            if (Request["InfoId"] == null)
            {
                //增加

                new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_WorkReport_Insert(ref TbOAPublicWorkWorkReport);

                //写日志
                WriteLog(LoginUserName.ToString() + "新增工作呈报" + Title.Value.ToString(), "", "");

            }
            else
            {
                //维护
                TbOAPublicWorkWorkReport.InfoId = AppGlobal.StrToInt(Request["InfoId"].ToString());

                // An update uses the query-string id; on both paths InstanceId is then taken from
                // the record's InfoId.
                new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_WorkReport_Update(ref TbOAPublicWorkWorkReport);

                //写日志
                WriteLog(LoginUserName.ToString() + "修改工作呈报" + Title.Value.ToString(), "", "");
            }

			// Setting InstanceId before SaveWorkFlow ties the saved workflow to this report.
			WorkFlowManage.InstanceId = TbOAPublicWorkWorkReport.InfoId.ToString();
			WorkFlowManage.SaveWorkFlow() ;

		}


		//审批员办结
		private void BtnReadOver_ServerClick(object sender, System.EventArgs e)
		{
			// Hiding every button first keeps them from rendering again after the action has run.
			BtnHide();
			if(Request["InfoId"] != null)
				LoadInfo();

			// Called in both cases, and it reloads the stored report itself before building the
			// register record.
			DocumentDistribution();

			WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
			WorkFlowManage.WorkFlowReadOver();
			WorkFlowManage.SaveWorkFlow();	

			//委托给父窗体处理
			PageRegisUrl() ;

		}

		//开始申请工作流
		private void BtnSaveStartWorkFlow_ServerClick(object sender, System.EventArgs e)
		{
			// Order matters: SaveInfo sets InstanceId, which SaveFileAdjunct, DocumentDistribution
			// and StartWorkFlow all read.
			BtnHide();
			//表单数据保存
			SaveInfo();

			//表单附件保存
			SaveFileAdjunct();

			//公文登记保存
			DocumentDistribution();

			//开始申请工作流
			WorkFlowManage.StartWorkFlow();

			//委托给父窗体处理
			PageRegisUrl() ;
		}

		//退回上一步
		private void BtnReturnPrevious_ServerClick(object sender, System.EventArgs e)
		{
			BtnHide();
			WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
			WorkFlowManage.WorkFlowReturnBack();
			WorkFlowManage.SaveWorkFlow();	

			// After stepping back and saving, the business layer resets the flow record state of
			// this instance.
			new TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_WorkFlow_FlowRecordStateInit(AppGlobal.StrToInt(WorkFlowManage.InstanceId), WorkFlowManage.InstanceTypeCode.ToString()) ;


			//委托给父窗体处理
			PageRegisUrl() ;
		}

		//审批不通过
		private void BtnCheckNoPass_ServerClick(object sender, System.EventArgs e)
		{
			BtnHide();
			WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
			WorkFlowManage.WorkFlowNoPassCheck();
			WorkFlowManage.SaveWorkFlow();	

			//委托给父窗体处理
			PageRegisUrl() ;
		}

		//审批通过
		private void BtnCheckPass_ServerClick(object sender, System.EventArgs e)
		{
			BtnHide();
			// The register record is built before the pass is recorded and saved.
			DocumentDistribution();
			WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
			WorkFlowManage.WorkFlowPassCheck();
			WorkFlowManage.SaveWorkFlow();	
			//委托给父窗体处理
			PageRegisUrl() ;
		}

		private void BtnIsPrint_ServerClick(object sender, System.EventArgs e)
		{
			LoadInfo();
			// Approval records are fetched after LoadInfo so the header cells and the history
			// describe the same instance.
			DataTable dt = new TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_GetWorkFlowNodeRecord_Filter(AppGlobal.StrToInt(WorkFlowManage.InstanceId), WorkFlowManage.InstanceTypeCode); 

			ReportSuper.AppPrint PrintObj = new ReportSuper.AppPrint();
			PrintObj.UserName = LoginUserName;
			PrintObj.UserCode = LoginUserCode;
			PrintObj.ApplicationPath = Server.MapPath(Request.ApplicationPath);//将配置的应用程息变兄实际的物理路
			// The two numbers give fixed positions in the print template; each value is prefixed
			// with a space.
			PrintObj.SetCell(4,3," " + WorkFlowType.Value.ToString());
			PrintObj.SetCell(4,9," " + UserName.Value.ToString());
			PrintObj.SetCell(5,3," " + Title.Value.Trim());
			PrintObj.SetCell(6,3," " + InfoContent.Value.Trim());
			PrintObj.SetCell(7,3," " + ReportExplain.Value.Trim());
			PrintObj.SetCell(8,3," " + ReportDate.Value.ToString());
			PrintObj.SetCell(8,9," " + ContactNervousList.SelectedItem.Text.ToString());

			
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			// Each approval record becomes one <Row><RecordContent> element with user, date and
			// content separated by spaces; with no records the string is empty.
			for(int i=0;i<dt.Rows.Count;i++)
			{
				sb.Append("<Row>");

				sb.Append("<RecordContent> " + dt.Rows[i]["RecordUserName"].ToString() + " " + dt.Rows[i]["WorkDate"].ToString() + " " + dt.Rows[i]["RecordContent"].ToString() + "</RecordContent>");

				sb.Append("</Row>");
			}


			// PrintRow takes a one-row table whose Rowdata carries all the rows built above and
			// whose CommandData is empty.
			DataTable dtrow = new DataTable();
			dtrow.Columns.Add("Rowdata",typeof(System.String));
			dtrow.Columns.Add("CommandData",typeof(System.String));
			
			DataRow drow = dtrow.NewRow();
			
			drow["Rowdata"] = sb.ToString();
			drow["CommandData"] = "";
			
			dtrow.Rows.Add(drow);
			dtrow.AcceptChanges();

			PrintParms.Value = PrintObj.PrintRow(ref dtrow,AppGlobal.StrToInt(LoginCommID),"公共办公工作呈报");

			dt.Dispose();

	

		}
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Attaches every event handler, Page_Load included, during Init so they are in place
		/// before Load and the postback events fire.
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
		/// Calls WorkFlowNoticeNowUser without saving the workflow, then sends the browser to
		/// WorkContactReportAssert.aspx instead of the From page used by PageRegisUrl.
		/// </summary>
		private void btnRemind_ServerClick(object sender, System.EventArgs e)
		{
			BtnHide();
			WorkFlowManage.WorkFlowNoticeNowUser() ;

			this.Page.ClientScript.RegisterStartupScript(this.GetType(),"RScript","<script>window.location.href='WorkContactReportAssert.aspx';</script>");
		}

		/// <summary>
		/// Records DealResult, jumps to the next step and saves, then returns to
		/// WorkContactReportAssert.aspx.
		/// </summary>
		private void btnJump_ServerClick(object sender, System.EventArgs e)
		{
			BtnHide();
			WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
			WorkFlowManage.WorkFlowJumpNext() ;
			WorkFlowManage.SaveWorkFlow();

			this.Page.ClientScript.RegisterStartupScript(this.GetType(),"RScript","<script>window.location.href='WorkContactReportAssert.aspx';</script>");
		}

		private void BtnHide()
		{
			btnRemind.Visible = false;
			btnJump.Visible =false;
			btnReturn.Visible = false;
			BtnReadOver.Visible = false;
			
			BtnReturnPrevious.Visible= false;
			BtnCheckNoPass.Visible= false;
			BtnCheckPass.Visible= false;
			BtnIsPrint.Visible= false;
			BtnSaveStartWorkFlow.Visible= false;//主办人保存发起
			BtnCompleteCheckLevel.Visible = false;
			BtnDealInfo.Visible = false;
		}

		/// <summary>
		/// Sends the browser back to the list page: with no From and no SelValue the target is
		/// "WorkContactReportBrowse.aspx?SelValue=1".
		/// </summary>
		private void PageRegisUrl()
		{
			string SelValue = Request["SelValue"] == null ? "1":Request["SelValue"].ToString() ;
			string From = Request["From"] == null ? "WorkContactReportBrowse.aspx":Request["From"].ToString() ;

			// A From value that fails IsLocalUrl falls back to the default browse page.
			if(!IsLocalUrl(From))
				From = "WorkContactReportBrowse.aspx";

			// SelValue is URL-encoded, then the whole URL is JavaScript-string encoded so it fits
			// inside the single-quoted script literal.
			this.Page.ClientScript.RegisterStartupScript(this.GetType(),"RScript","<script>window.location.href='"+HttpUtility.JavaScriptStringEncode(From+"?SelValue="+HttpUtility.UrlEncode(SelValue))+"';</script>");

		}

		/// <summary>
		/// Accepts only relative targets. Control characters are checked on the raw string, while
		/// the prefix tests run after trimming.
		/// </summary>
		private static bool IsLocalUrl(string url)
		{
			foreach(char c in url)
			{
				if(char.IsControl(c))
					return false;
			}

			string u = url.Trim();
			if(u.StartsWith("//") || u.StartsWith("/\\") || u.StartsWith("\\"))
				return false;

			int colon = u.IndexOf(':');
			int delim = u.IndexOfAny(new char[] { '/', '?', '#' });
			return colon < 0 || (delim >= 0 && delim < colon);
		}

		/// <summary>
		/// Records DealResult, marks this user's check level done, closes the check level and
		/// saves, then returns to the list page.
		/// </summary>
		private void BtnCompleteCheckLevel_ServerClick(object sender, System.EventArgs e)
		{
			BtnHide();
			WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
			CompleteCheckLevelOprState();

			WorkFlowManage.WorkFlowCheckLevelOver();
			WorkFlowManage.SaveWorkFlow();	

			PageRegisUrl() ;

		}
		//完成审批步奏
		private void CompleteCheckLevelOprState()
		{

			// InstanceInfoId and WorkFlowInfoId are parsed to ints, and the login user code
			// identifies whose check step is updated.
			new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_WorkFlow_CheckLevel_Update(AppGlobal.StrToInt(WorkFlowManage.InstanceInfoId.ToString()), AppGlobal.StrToInt(WorkFlowManage.WorkFlowInfoId.ToString()),LoginUserCode.ToString()) ;

		}

	  


	}
}
