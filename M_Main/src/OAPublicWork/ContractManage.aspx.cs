/*
 * Runs a contract approval form inside a workflow. On first load it sets up the workflow user
 * control, fills the form either for a new request (no InfoId) or from the stored contract record,
 * and decides which action buttons show. It also builds the attachment list and the approval
 * history. Each action button posts back, hides every button, and may save the contract,
 * attachments and a document-distribution record. It then runs one workflow step on
 * WorkFlowManage, persists it with SaveWorkFlow and redirects through a startup script. The
 * attachment table is parked in AppOAGlobal by LoadFileAdjunct and read back by SaveFileAdjunct.
 * The contract code typed by the user is carried across postbacks in ViewState.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessRule;
using Common;
using DBComTables.OAPublicWork;
using System.Text;

namespace M_Main.OAPublicWork
{
    /// <summary>
    /// ContractManage 的摘要说明。
    /// </summary>
    public class ContractManage : Libraries.BasePage
    {
        protected System.Web.UI.WebControls.RadioButton rbSel1;
        protected System.Web.UI.WebControls.RadioButton rbSel2;
        protected System.Web.UI.WebControls.RadioButton rbSel3;
        /// <summary>
        /// Grid and pager are declared for the page markup; no code here binds them.
        /// </summary>
        protected System.Web.UI.WebControls.DataGrid DGrid;
        protected Wuqi.Webdiyer.AspNetPager ANPCut;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnFilter;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnAdd;
        protected System.Web.UI.HtmlControls.HtmlInputText Text1;
        protected System.Web.UI.HtmlControls.HtmlInputButton BtnReadOver;
        protected System.Web.UI.HtmlControls.HtmlInputButton BtnReturnPrevious;
        protected System.Web.UI.HtmlControls.HtmlInputButton BtnCheckNoPass;
        protected System.Web.UI.HtmlControls.HtmlInputButton BtnCheckPass;
        protected System.Web.UI.HtmlControls.HtmlInputButton BtnIsPrint;
        protected System.Web.UI.HtmlControls.HtmlInputButton BtnSaveStartWorkFlow;
        protected System.Web.UI.HtmlControls.HtmlInputText WorkFlowType;
        protected System.Web.UI.HtmlControls.HtmlInputButton FileTypeSel;
        /// <summary>
        /// Holds the numeric InfoId of the chosen flow sort; WorkFlowType shows its name. SaveData
        /// stores this id, not the displayed text.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden WorkFlowTypeId;
        protected System.Web.UI.HtmlControls.HtmlInputText UserName;
        protected System.Web.UI.HtmlControls.HtmlInputText WriteDate;
        protected System.Web.UI.HtmlControls.HtmlInputText ContractCode;
        protected System.Web.UI.HtmlControls.HtmlInputText ContractName;
        protected System.Web.UI.HtmlControls.HtmlInputText CompanyName;
        protected System.Web.UI.HtmlControls.HtmlInputText ContractMoney;
        protected System.Web.UI.HtmlControls.HtmlInputText Writer;
        protected System.Web.UI.HtmlControls.HtmlInputText OverDate;
        protected System.Web.UI.HtmlControls.HtmlInputText ContractDate;
        protected System.Web.UI.HtmlControls.HtmlInputText Text2;
        /// <summary>
        /// Workflow user control that carries the instance id, type code and user, decides button
        /// flags, and performs every approval step this page triggers.
        /// </summary>
        protected M_Main.UserControl.WorkFlow WorkFlowManage;
        /// <summary>
        /// Receives the output of AppPrint.PrintRow so the client side can print the approval
        /// sheet.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden PrintParms;
        protected System.Web.UI.HtmlControls.HtmlInputButton Button1;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnReturn;
        /// <summary>
        /// Owner user code of the contract: the login user for a new record, otherwise the stored
        /// UserCode. SaveFileAdjunct writes it as the attachment owner.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden HiddenUserCode;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnJump;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnRemind;
        protected System.Web.UI.WebControls.Repeater WorkFlowRecord;
        protected System.Web.UI.WebControls.Label TempMsg;
        protected System.Web.UI.HtmlControls.HtmlTableRow Tr1;
        /// <summary>
        /// Its InnerHtml is built by appending links in LoadFileAdjunct and is reused as the file
        /// address in DocumentDistribution.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlGenericControl FileList;
        protected System.Web.UI.HtmlControls.HtmlInputButton BtUpFileAdjunct;
        /// <summary>
        /// Free-text opinion entered by the approver; each workflow handler copies it into
        /// WorkFlowManage.DealResult before running its step.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputText TxtDealResult;
        protected System.Web.UI.HtmlControls.HtmlInputButton BtnCompleteCheckLevel;
        protected System.Web.UI.HtmlControls.HtmlInputButton BtnDealInfo;
        protected System.Web.UI.HtmlControls.HtmlInputText LastMoney;
        protected System.Web.UI.HtmlControls.HtmlInputText LastDate;
        protected System.Web.UI.HtmlControls.HtmlInputText ContractLimit;
        protected System.Web.UI.HtmlControls.HtmlInputText WorkDepart;
        protected System.Web.UI.HtmlControls.HtmlInputText WorkStartDate;
        /// <summary>
        /// Online document editor control; TxtOprType sets how the document may be edited, and
        /// TxtFileName or TxtBuildFileName supplies the stored document path.
        /// </summary>
        protected M_Main.UserControl.WebOffice WebOfficeManage;

        /// <summary>
        /// Wired to Load in InitializeComponent, so it runs before any button handler on a
        /// postback.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!Page.IsPostBack)
            {
                // Set blank first so the key exists, then overwritten at the end of this method on
                // every request.
                this.ViewState["ContractCode"] = "";
                // The workflow control needs its connection, type code and user before InstanceId
                // is set and WorkFlowInit is called below.
                WorkFlowManage.ConnSql = LoginSQLConnStr;
                WorkFlowManage.InstanceTypeCode = "0004"; //申请表类型
                WorkFlowManage.LoginUserCode = LoginUserCode;
                // No InfoId means a new contract: instance id "-1" marks that no record exists
                // yet, and the login user becomes the starter.
                if (Request["InfoId"] == null)
                {
                    WorkFlowManage.InstanceId = "-1";
                    WorkFlowManage.StartUserCode = LoginUserCode.ToString();
                    WorkStartDate.Value = DateTime.Now.ToString();
                    LoadData();
                }
                else
                {
                    // An existing contract: the approval records are bound first, and LoadInfo
                    // then fills the form and sets InstanceTitle and StartUserCode.
                    WorkFlowManage.InstanceId = Request["InfoId"].ToString();
                    WorkFlowManage.BindRecordSource();
                    LoadInfo();
                }
                // WorkFlowInit must run before ButtonVisible and the TxtOprType checks, because
                // both read flags that it computes.
                WorkFlowManage.WorkFlowInit();
                ButtonVisible();
                // These checks run in order and a later match overrides an earlier one. For
                // example, CheckMethod "1" and WorkFlowIsComplete "2" give "2" and then finally
                // "1".
                if (WorkFlowManage.CheckMethod == "1") WebOfficeManage.TxtOprType = "2";		//会审的时候设置认证类型为可写
                if (WorkFlowManage.IsOpr == "0") WebOfficeManage.TxtOprType = "1";				//节点批未批时为可写
                if (WorkFlowManage.CheckLevelIsOpr == "1" && WorkFlowManage.CheckLevelType == "2") WebOfficeManage.TxtOprType = "2";		//节点批批时更改类型
                if (WorkFlowManage.FlowSort == "0") WebOfficeManage.TxtOprType = "3";			//操作为修改时可写
                if (WorkFlowManage.WorkFlowIsComplete == "2") WebOfficeManage.TxtOprType = "1";			//工作流完成后不可编辑
                // The session flag is a one-shot switch: it is read once and then reset to "0", so
                // a later plain visit no longer shows the admin buttons.
                if (Session["ContractManageAssert"] != null)
                {
                    if (Session["ContractManageAssert"].ToString() != "1")
                    {
                        this.btnRemind.Visible = false;
                        this.btnJump.Visible = false;
                    }
                    else
                    {
                        // Admin mode also forces the print and return-previous buttons visible,
                        // overriding what ButtonVisible set.
                        WorkFlowManage.AdminControl = "1";		//预览带提醒记录
                        BtnIsPrint.Visible = true;		//打印按钮
                        BtnReturnPrevious.Visible = true;
                    }
                    Session["ContractManageAssert"] = "0";
                }
                else
                {
                    this.btnRemind.Visible = false;
                    this.btnJump.Visible = false;
                }
                // Same one-shot pattern for the print permission: a value of "1" reveals print for
                // this load only.
                if (Session["ContractPrint"] != null)
                {
                    if (Session["ContractPrint"].ToString() == "1") BtnIsPrint.Visible = true;
                    Session["ContractPrint"] = "0";
                }
                // Both bindings use WorkFlowManage.InstanceId, so they run after it was set above;
                // a new form queries with "-1".
                BindRecordSource();
                LoadFileAdjunct();
            }
            // Runs on every request, including postbacks, so ViewState holds the contract code
            // currently posted from the form; BtnCheckPass restores it after LoadInfo overwrites
            // the field.
            this.ViewState["ContractCode"] = ContractCode.Value.ToString();
        }

        /// <summary>
        /// Reads the attachment rows of this instance and renders them as links into FileList. It
        /// also keeps the table in AppOAGlobal for SaveFileAdjunct.
        /// </summary>
        private void LoadFileAdjunct()
        {
            TWOAWorkFlow Bll = new TWOAWorkFlow(LoginSQLConnStr);
            DataTable dt = Bll.OAPublicWork_FilesAdjunct_GetFilter(WorkFlowManage.InstanceId.ToString(), WorkFlowManage.InstanceTypeCode);
            // SaveFileAdjunct later rewrites the database from this stored table, so the
            // attachments saved are the ones loaded (or changed elsewhere) since this call.
            AppOAGlobal.Tb_OAPublicWork_FilesAdjunct = dt;
            foreach (DataRow row in dt.Rows)
            {
                // Rows marked "是" get a download link plus a read link; other rows show the plain
                // name with only the read link.
                if (row["IsCanDown"].ToString() == "是")
                {
                    // Names and paths are URL-encoded for the query string and then HTML-encoded
                    // for the attribute. A path containing "&" becomes "%26" and stays inside one
                    // parameter.
                    FileList.InnerHtml = FileList.InnerHtml + "<a href='OAPublicWorkDownLoadFile.aspx?FileName=" + HttpUtility.HtmlEncode(HttpUtility.UrlEncode(row["AdjunctName"].ToString())) + "&amp;AdjunctFile=" + HttpUtility.HtmlEncode(HttpUtility.UrlEncode(row["FilPath"].ToString())) + "'><font color='#000000'>" + HttpUtility.HtmlEncode(row["AdjunctName"].ToString()) + "</a> <a target='_blank' href='../OAWebOffice/ReadWebOffice.aspx?FileName=" + HttpUtility.HtmlEncode(HttpUtility.UrlEncode(row["FilPath"].ToString())) + "&amp;oprType=1'>[阅读]</a></font>&nbsp;&nbsp;";
                }
                else
                {
                    FileList.InnerHtml = FileList.InnerHtml + "<font color='#000000'>" + HttpUtility.HtmlEncode(row["AdjunctName"].ToString()) + " <a target='_blank' href='../OAWebOffice/ReadWebOffice.aspx?FileName=" + HttpUtility.HtmlEncode(HttpUtility.UrlEncode(row["FilPath"].ToString())) + "&amp;oprType=1'>[阅读]</a></font>&nbsp;&nbsp;";
                }
            }
        }

        /// <summary>
        /// 绑定工作流流程说明
        /// </summary>
        public void BindRecordSource()
        {
            TWOAWorkFlow Bll = new TWOAWorkFlow(LoginSQLConnStr);
            DataTable dt = Bll.OAWorkFlow_GetWorkFlowNodeRecord_Filter(AppGlobal.StrToInt(WorkFlowManage.InstanceId), WorkFlowManage.InstanceTypeCode);
            WorkFlowRecord.DataSource = dt.DefaultView;
            WorkFlowRecord.DataBind();
            if (dt.Rows.Count < 1)
            {
                TempMsg.Text = "尚没有审批信息";
            }
        }

        /// <summary>
        /// Replaces the instance's attachment rows by deleting all of them and inserting one row
        /// per entry of the table kept by LoadFileAdjunct.
        /// </summary>
        private void SaveFileAdjunct()
        {
            DataTable dt = AppOAGlobal.Tb_OAPublicWork_FilesAdjunct;
            TWOAWorkFlow Bll = new TWOAWorkFlow(LoginSQLConnStr);
            // The delete happens before the inserts, so an empty stored table leaves the instance
            // with no attachments.
            Bll.OAPublicWork_FilesAdjunct_DeleteFilter(WorkFlowManage.InstanceId.ToString(), WorkFlowManage.InstanceTypeCode.ToString());
            foreach (DataRow row in dt.Rows)
            {
                TbOAPublicWorkFilesAdjunct modelFliesAdjunct = new TbOAPublicWorkFilesAdjunct();
                modelFliesAdjunct.DictionaryCode = WorkFlowManage.InstanceTypeCode;
                modelFliesAdjunct.InstanceId = AppGlobal.StrToInt(WorkFlowManage.InstanceId);
                modelFliesAdjunct.AdjunctName = row["AdjunctName"].ToString();
                // Every reinserted row takes the current owner code from HiddenUserCode, so
                // SaveData should run first to set it.
                modelFliesAdjunct.UserFilesCode = HiddenUserCode.Value.ToString();
                modelFliesAdjunct.FilPath = row["FilPath"].ToString();
                modelFliesAdjunct.FileSize = row["FileSize"].ToString();
                modelFliesAdjunct.FileExName=row["FileExName"].ToString();
                modelFliesAdjunct.IsCanDown = row["IsCanDown"].ToString();
                Bll.OAPublicWork_FilesAdjunct_Insert(ref modelFliesAdjunct);
           }
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent hooks Page_Load to the Load event; it has to run during Init so that
        /// the handler is in place before Load fires.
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
            this.btnRemind.ServerClick += new System.EventHandler(this.btnRemind_ServerClick);				//向下级提出申请
            this.btnJump.ServerClick += new System.EventHandler(this.btnJump_ServerClick);					//跳转
            this.BtnDealInfo.ServerClick += new System.EventHandler(this.BtnDealInfo_ServerClick);			//征求意见
            this.BtnCompleteCheckLevel.ServerClick += new System.EventHandler(this.BtnCompleteCheckLevel_ServerClick);				//会批,批完返回
            this.BtnReadOver.ServerClick+= new System.EventHandler(this.BtnReadOver_ServerClick);				//批示完毕
            this.BtnReturnPrevious.ServerClick += new System.EventHandler(this.BtnReturnPrevious_ServerClick);	//退回上一步
            this.BtnCheckNoPass.ServerClick += new System.EventHandler(this.BtnCheckNoPass_ServerClick);		//批退
            this.BtnCheckPass.ServerClick += new System.EventHandler(this.BtnCheckPass_ServerClick);			//审批通过
            this.BtnIsPrint.ServerClick += new System.EventHandler(this.BtnIsPrint_ServerClick);				//打印
            this.BtnSaveStartWorkFlow.ServerClick += new System.EventHandler(this.BtnSaveStartWorkFlow_ServerClick);		//申请报批
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion

        /// <summary>
        /// Shows each workflow button only when the matching flag on WorkFlowManage is exactly "1";
        /// any other value, including blank, hides it.
        /// </summary>
        private void ButtonVisible()//按钮可见性设置
        {
            BtnReadOver.Visible = WorkFlowManage.BtnReadOver == "1" ? true : false;
            BtnReturnPrevious.Visible = WorkFlowManage.BtnReturnPrevious == "1" ? true : false;
            BtnCheckNoPass.Visible = WorkFlowManage.BtnCheckNoPass == "1" ? true : false;
            BtnCheckPass.Visible = WorkFlowManage.BtnCheckPass=="1" ? true : false;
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
        /// For a new form: fills the display name of the login user and records that user as owner.
        /// </summary>
        private void LoadData()
        {
            UserName.Value = GetUserName(LoginUserCode); 
            HiddenUserCode.Value = LoginUserCode;
        }

        /// <summary>
        /// Looks up one user and returns "[department][user name]", for example "[D1][U1]". If no
        /// row matches it returns the fixed not-found text.
        /// </summary>
        public string GetUserName(string UserCode)
        {
            BusinessRule.VelneRo BLL = new VelneRo(LoginSQLConnStr);
            DBComTables.Sys.TbSysUser ETable = new DBComTables.Sys.TbSysUser();
            // Single quotes are doubled before the code is put inside the quoted SQL fragment, so
            // a code such as a'b is sent as a''b. A null code becomes an empty string.
            ETable.SQLEx = " AND UserCode='" + (UserCode ?? "").Replace("'", "''") + "'";
            DataTable table = BLL.Sys_User_Base_Filter(ref ETable);
            if (table.Rows.Count > 0)
            {
                return "[" + GetUserDepart(table.Rows[0]["DepCode"].ToString()) + "]" + "[" + table.Rows[0]["UserName"].ToString() + "]";
            }
            else return "没有此用户";
        }

        /// <summary>
        /// Returns the department name for a code, or a fixed not-found text when there is no
        /// match; GetUserName uses it for the bracketed prefix.
        /// </summary>
        public string GetUserDepart(string DepCode)
        {
            BusinessRule.VelneRo BLL = new VelneRo(LoginSQLConnStr);
            DBComTables.Sys.TbSysDepartment ETable = new DBComTables.Sys.TbSysDepartment();
            ETable.SQLEx = " AND DepCode='" + (DepCode ?? "").Replace("'", "''") + "'";
            DataTable table = BLL.Sys_Department_Base_Filter(ref ETable);
            if (table.Rows.Count > 0)
            {
                return table.Rows[0]["DepName"].ToString();
            }
            else return "没有此部门";
        }

        /// <summary>
        /// Returns the flow sort name for the id. As a side effect it copies that sort's IsUpdate
        /// value into WorkFlowManage.WorkFlowIsUpdate, so LoadInfo drives this setting.
        /// </summary>
        public string GetFlowSortName(int InfoId)
        {
            BusinessRule.TWOAWorkFlow BLL = new TWOAWorkFlow(LoginSQLConnStr);
            DBComTables.OAWorkFlow.TbWorkFlowFlowSort ETable = new DBComTables.OAWorkFlow.TbWorkFlowFlowSort();
            // The id is an int, so it goes into the SQL fragment as digits without quoting.
            ETable.SQLEx = " AND InfoId=" + InfoId.ToString();
            DataTable table = BLL.OAWorkFlow_FlowSort_Base_Filter(ref ETable);
            if (table.Rows.Count > 0)
            {
                WorkFlowManage.WorkFlowIsUpdate = table.Rows[0]["IsUpdate"].ToString();
                return table.Rows[0]["FlowSortName"].ToString();
            }
            else return "没有此用户";
        }


        /// <summary>
        /// 公文分发
        /// </summary>
        private void DocumentDistribution()
        {
            // Reloads the form from the database so the distributed record matches what is stored,
            // not unsaved field values.
            LoadInfo();
            TbOAPublicWorkFileDocumentlist ETable = new TbOAPublicWorkFileDocumentlist();
            // Uses the same type code as WorkFlowManage.InstanceTypeCode in Page_Load.
            ETable.WorkFlowTypeName = "0004";
            ETable.StartUserName = UserName.Value.ToString();
            ETable.FName = ContractName.Value.ToString();
            ETable.FileCode = ContractCode.Value.ToString();
            ETable.SendCompany = "";
            ETable.DraftUserName = Writer.Value.ToString();
            ETable.DraftDate = WriteDate.Value.ToString();
            ETable.ThemeWord = ContractName.Value.ToString();
            ETable.ThemeDate = DateTime.Now.ToShortDateString();
            ETable.FileSecretary = "";
            ETable.Urgency = "";
            ETable.ComeFileType = "合同管理";
            ETable.TwoFileType = WorkFlowType.Value.ToString();
            ETable.FileTypeName = "合同";
            ETable.FilePageSize = 0;
            ETable.ResponsibilityUserName = "";
            ETable.RetentionDate = "";
            ETable.ReceCompany = "";
            ETable.FileRemark = "";
            // Summary text joined with <br> tags, so the fields appear as separate lines wherever
            // this HTML is shown.
            ETable.FileComRemark = "合同名称：" + ContractName.Value.ToString() + "<br>合同编号：" + ContractCode.Value.ToString()
                             + "<br>对方单位：" + CompanyName.Value.ToString() + "<br>合同金额：" + ContractMoney.Value.ToString()
                             + "<br>经办人：" + Writer.Value.ToString() + "<br>起草时间：" + WriteDate.Value.ToString()
                             + "<br>评审期限：" + OverDate.Value.ToString() + "<br>签订期限：" + ContractDate.Value.ToString();
            ETable.FileCheckInfo = "";
            ETable.FileAddress = "";
            ETable.IsRead = 0;
            ETable.IsDelete = 0;
            // Combines the attachment links already rendered into FileList with a link to the
            // approval document that WebOfficeManage holds.
            ETable.FileAddress = FileList.InnerHtml.ToString() + " <a href='/Hm/M_main/OAUpLoadFile/" + WebOfficeManage.TxtFileName.ToString() + "'>审批文件</a>";
            // The record is handed off by assigning it to a static-style property on the table
            // class rather than being saved here.
            TbOAPublicWorkFileDocumentlist.Tb_OAPublicWorkFile_Documentlist = ETable;
        }


        /// <summary>
        /// Loads the contract whose InfoID is the integer form of WorkFlowManage.InstanceId into
        /// the form, the workflow control and the document editor.
        /// </summary>
        private void LoadInfo()
        {
            BusinessRule.TWOAWorkFlow BLL = new TWOAWorkFlow(LoginSQLConnStr);
            TbOAPublicWorkContractInfo ETable = new TbOAPublicWorkContractInfo();
            ETable.SQLEx = " AND InfoID=" + AppGlobal.StrToInt(WorkFlowManage.InstanceId.ToString()).ToString();
            DataTable table = BLL.OAPublicWork_ContractInfo_Filter(ref ETable);
            if (table.Rows.Count > 0)
            {
                DataRow row = table.Rows[0];
                // The stored flow sort id is turned into its name through GetFlowSortName, which
                // also updates WorkFlowIsUpdate.
                WorkFlowType.Value = GetFlowSortName(AppGlobal.StrToInt(row["Tb_WorkFlow_FlowSort_InfoId"].ToString()));
                WorkFlowTypeId.Value = row["Tb_WorkFlow_FlowSort_InfoId"].ToString();
                UserName.Value = GetUserName(row["UserCode"].ToString());
                ContractCode.Value = row["ContractCode"].ToString();
                ContractName.Value = row["ContractName"].ToString();
                CompanyName.Value = row["CompanyName"].ToString();
                ContractMoney.Value = row["ContractMoney"].ToString();
                // WriteDate is parsed and reformatted as yyyy-MM-dd; a stored value that does not
                // parse as a date makes Convert.ToDateTime throw.
                WriteDate.Value = Convert.ToDateTime(row["WriteDate"].ToString()).ToString("yyyy-MM-dd");
                Writer.Value = row["Writer"].ToString();
                OverDate.Value =row["OverDate"].ToString();
                ContractDate.Value = row["ContractDate"].ToString();
                HiddenUserCode.Value = row["UserCode"].ToString();
                // Title and starter on the workflow control come from the record, so the workflow
                // shows the contract name and the original requester.
                WorkFlowManage.InstanceTitle = ContractName.Value.ToString();
                WorkFlowManage.StartUserCode = row["UserCode"].ToString();
                WebOfficeManage.TxtFileName = row["DocumentUrl"].ToString();
                LastMoney.Value = row["LastMoney"].ToString();
                LastDate.Value = row["LastDate"].ToString();
                WorkStartDate.Value = row["WorkStartDate"].ToString();
                WorkDepart.Value = row["WorkDepart"].ToString();
            }
            else
            {
                // When no row matches, the browser alerts and goes back one page; the form fields
                // keep whatever values they had.
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "RScript", "<script>window.alert('该记录不存在,已删除');window.history.back();</script>");
            }
            table.Dispose();
        }

        /// <summary>
        /// Builds a contract entity from the form and inserts it when there is no InfoId query
        /// value, otherwise updates that InfoId. It returns the entity so SaveInfo can read its
        /// InfoId.
        /// </summary>
        private TbOAPublicWorkContractInfo SaveData()
        {
            TWOAWorkFlow Bll = new TWOAWorkFlow(LoginSQLConnStr);
            TbOAPublicWorkContractInfo ETable = new TbOAPublicWorkContractInfo();
            // An edit keeps the stored owner instead of the current user, so approving or changing
            // someone else's contract does not change its ownership.
            HiddenUserCode.Value = Request["InfoId"] == null ? LoginUserCode.ToString() : GetStoredUserCode();
            ETable.UserCode = HiddenUserCode.Value.ToString();
            ETable.Tb_WorkFlow_FlowSort_InfoId = AppGlobal.StrToInt(WorkFlowTypeId.Value.ToString());
            ETable.ContractCode = ContractCode.Value.ToString();
            ETable.ContractName = ContractName.Value.ToString();
            ETable.CompanyName =CompanyName.Value.ToString();
            // The amount is run through StrToDec and turned back into a string, so whatever the
            // form held is stored in that normalized number form.
            ETable.ContractMoney = AppGlobal.StrToDec(ContractMoney.Value.ToString()).ToString();
            ETable.Writer =Writer.Value.ToString();
            ETable.WriteDate =WriteDate.Value.ToString();
            ETable.OverDate = OverDate.Value.ToString();
            ETable.ContractDate = ContractDate.Value.ToString();
            ETable.LastMoney = LastMoney.Value.ToString();
            ETable.LastDate = LastDate.Value.ToString();
            ETable.DocumentUrl = WebOfficeManage.TxtFileName.ToString();
            // With no existing document name, the path is taken from the cache entry keyed by
            // TxtBuildFileName, meaning a newly built document.
            if (WebOfficeManage.TxtFileName.ToString() == "")
            {
                ETable.DocumentUrl = CacheManager.GetStr(WebOfficeManage.TxtBuildFileName.ToString());
            }
            // The cache entry is removed on both paths, so a second save in the same flow no
            // longer finds a freshly built path.
            CacheManager.Remove(WebOfficeManage.TxtBuildFileName.ToString());
            ETable.WorkDepart = WorkDepart.Value.ToString();
            if (Request["InfoId"] == null)
            {
                Bll.OAPublicWork_ContractInfo_Insert(ref ETable);
                this.WriteLog(LoginUserName.ToString() + "新增合同审批" + ContractName.Value.ToString(), "", "");
            }
            else
            {
                ETable.InfoId = AppGlobal.StrToInt(Request["InfoId"].ToString());
                Bll.OAPublicWork_ContractInfo_Update(ref ETable);
                this.WriteLog(LoginUserName.ToString() + "修改合同审批" + ContractName.Value.ToString(), "", "");
            }
            return ETable;
        }


        /// <summary>
        /// Returns the owner code stored for the InfoId query value, falling back to the login user
        /// when no record matches.
        /// </summary>
        private string GetStoredUserCode()
        {
            TWOAWorkFlow BLL = new TWOAWorkFlow(LoginSQLConnStr);
            TbOAPublicWorkContractInfo ETable = new TbOAPublicWorkContractInfo();
            ETable.SQLEx = " AND InfoID=" + AppGlobal.StrToInt(Request["InfoId"].ToString()).ToString();
            DataTable table = BLL.OAPublicWork_ContractInfo_Filter(ref ETable);
            string code = table.Rows.Count > 0 ? table.Rows[0]["UserCode"].ToString() : LoginUserCode.ToString();
            table.Dispose();
            return code;
        }

        /// <summary>
        /// 保存数据并生成工作流审批信息
        /// </summary>
        private void SaveInfo()
        {
            TbOAPublicWorkContractInfo ETable = SaveData();
            WorkFlowManage.InstanceId = ETable.InfoId.ToString();
            WorkFlowManage.SaveWorkFlow();
        }

        /// <summary>
        /// 按钮事件
        /// </summary>
        private void BtnReadOver_ServerClick(object sender, System.EventArgs e)
        {
            // Hiding all buttons first keeps the page that renders before the redirect from
            // offering a second action.
            BtnHide();
            // The form is reloaded from storage before distribution, so edits typed on the page
            // are not part of this step.
            if (Request["InfoId"] != null) LoadInfo();
            DocumentDistribution();
            WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
            // The workflow step changes the control's state, and SaveWorkFlow persists it; that
            // order is repeated in every handler below.
            WorkFlowManage.WorkFlowReadOver();		//阅读批示完毕
            WorkFlowManage.SaveWorkFlow();
            // Redirects back to the list page named by the From and SelValue query values.
            PageRegisUrl();
        }
        /// <summary>
        /// Submitting a request has to save the contract first, because SaveFileAdjunct and
        /// StartWorkFlow both need the real InstanceId that SaveInfo sets.
        /// </summary>
        private void BtnSaveStartWorkFlow_ServerClick(object sender, System.EventArgs e)
        {
            BtnHide();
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
            WorkFlowManage.WorkFlowReturnBack();				//向上返回一步
            WorkFlowManage.SaveWorkFlow();
            TWOAWorkFlow Bll = new TWOAWorkFlow(LoginSQLConnStr);
            // After going back a step, the flow record state of this instance is reset as well,
            // keyed by instance id and type code.
            Bll.OAWorkFlow_WorkFlow_FlowRecordStateInit(AppGlobal.StrToInt(WorkFlowManage.InstanceId), WorkFlowManage.InstanceTypeCode.ToString());
            PageRegisUrl();
        }
        private void BtnCheckNoPass_ServerClick(object sender, System.EventArgs e)
        {
            BtnHide();
            WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
            WorkFlowManage.WorkFlowNoPassCheck();				//批退
            WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }

        private void BtnDealInfo_ServerClick(object sender, System.EventArgs e)
        {
            BtnHide();
            WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
            WorkFlowManage.WorkFlowDealInfo();				//征求意见
            WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }
        /// <summary>
        /// Approval reloads the stored record but keeps the contract code the approver typed, then
        /// saves and distributes before passing the step.
        /// </summary>
        private void BtnCheckPass_ServerClick(object sender, System.EventArgs e)
        {
            BtnHide();
            WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
            if (Request["InfoId"] != null) LoadInfo();
            // LoadInfo has just replaced ContractCode with the stored code; ViewState still holds
            // the posted value captured in Page_Load, so the approver's code is what SaveData
            // writes.
            ContractCode.Value = this.ViewState["ContractCode"].ToString();
            SaveData();
            DocumentDistribution();
            WorkFlowManage.WorkFlowPassCheck();				//审批通过
            WorkFlowManage.SaveWorkFlow();
            PageRegisUrl();
        }
        /// <summary>
        /// Fills a print template with the contract fields and the approval history, then places
        /// the print data in PrintParms for the client.
        /// </summary>
        private void BtnIsPrint_ServerClick(object sender, System.EventArgs e)
        {
            LoadInfo();
            TWOAWorkFlow Bll = new TWOAWorkFlow(LoginSQLConnStr);
            DataTable dt = Bll.OAWorkFlow_GetWorkFlowNodeRecord_Filter(AppGlobal.StrToInt(WorkFlowManage.InstanceId), WorkFlowManage.InstanceTypeCode);
            ReportSuper.AppPrint Ap = new ReportSuper.AppPrint();
            Ap.UserName = LoginUserName;
            Ap.UserCode = LoginUserCode;
            Ap.ApplicationPath = Server.MapPath(Request.ApplicationPath);
            //设置表头
            Ap.SetCell(4, 5, " " + WorkFlowType.Value.ToString());
            Ap.SetCell(4, 11, " " + UserName.Value.ToString());
            Ap.SetCell(5, 5, " " + ContractCode.Value.ToString());
            Ap.SetCell(5, 11, " " + ContractName.Value.ToString());
            Ap.SetCell(6, 5, " " + CompanyName.Value.ToString());
            Ap.SetCell(6, 11, " " + ContractMoney.Value.ToString());
            Ap.SetCell(7, 5, " " + Writer.Value.ToString());
            Ap.SetCell(7, 11, " " + WriteDate.Value.ToString());
            Ap.SetCell(8, 5, " " + OverDate.Value.ToString());
            Ap.SetCell(8, 11, " " + ContractDate.Value.ToString());

            StringBuilder Str = new StringBuilder();
            // Each approval record becomes one <Row><RecordContent> element holding the user, date
            // and content separated by spaces.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                Str.Append("<Row>");
                Str.Append("<RecordContent> " + dt.Rows[i]["RecordUserName"].ToString() + " " + dt.Rows[i]["WorkDate"].ToString() + " " + dt.Rows[i]["RecordContent"].ToString() + "</RecordContent>");
                Str.Append("</Row>");
            }

            // PrintRow receives a one-row table: Rowdata carries all record rows as one string,
            // and CommandData is empty.
            DataTable RecordTable = new DataTable();
            RecordTable.Columns.Add("Rowdata", typeof(string));
            RecordTable.Columns.Add("CommandData", typeof(string));
            DataRow rowRecord = RecordTable.NewRow();
            rowRecord["Rowdata"] = Str.ToString();
            rowRecord["CommandData"] = "";
            RecordTable.Rows.Add(rowRecord);
            RecordTable.AcceptChanges();
            PrintParms.Value = Ap.PrintRow(ref RecordTable, AppGlobal.StrToInt(LoginCommID), "公共办公合同审批表");
            dt.Dispose();
        }

        /// <summary>
        /// Notifies the user who currently holds the step, then goes to ContractAssert.aspx instead
        /// of the browse page.
        /// </summary>
        private void btnRemind_ServerClick(object sender, System.EventArgs e)
        {
            BtnHide();
            WorkFlowManage.WorkFlowNoticeNowUser();
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "RScript", "<script>window.location.href='ContractAssert.aspx';</script>");
        }
        /// <summary>
        /// Moves the workflow on to the next step, saves it, and returns to ContractAssert.aspx
        /// like btnRemind.
        /// </summary>
        private void btnJump_ServerClick(object sender, System.EventArgs e)
        {
            BtnHide();
            WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
            WorkFlowManage.WorkFlowJumpNext();
            WorkFlowManage.SaveWorkFlow();
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "RScript", "<script>window.location.href='ContractAssert.aspx';</script>");
        }
        /// <summary>
        /// Hides every action button, including ones ButtonVisible never sets, so no action can be
        /// repeated on the page shown before the redirect.
        /// </summary>
        private void BtnHide()
        {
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
        /// Builds the return URL from the From query value (default ContractBrowse.aspx) plus
        /// SelValue (default "1"). For example, From "ContractBrowse.aspx" and SelValue "2" give
        /// "ContractBrowse.aspx?SelValue=2".
        /// </summary>
        private void PageRegisUrl()
        {
            string SelValue = Request["SelValue"] == null ? "1" : Request["SelValue"].ToString();
            string From = Request["From"] == null ? "ContractBrowse.aspx" : Request["From"].ToString();
            // A From value that is not a local relative path is replaced by the default page.
            if (!IsLocalUrl(From)) From = "ContractBrowse.aspx";
            string TargetUrl = From + "?SelValue=" + Uri.EscapeDataString(SelValue);
            // JavaScriptStringEncode escapes quotes and backslashes, so the URL stays inside the
            // single-quoted script string.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "RScript", "<script>window.location.href='" + HttpUtility.JavaScriptStringEncode(TargetUrl) + "';</script>");
        }

        private static bool IsLocalUrl(string url)
        {
            if (string.IsNullOrEmpty(url) || url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\")) return false;
            return Uri.IsWellFormedUriString(url, UriKind.Relative);
        }

        private void BtnCompleteCheckLevel_ServerClick(object sender, System.EventArgs e)
        {
            BtnHide();
            // An empty CheckLevel means the control did not load the countersign state; the step
            // is not run, and an alert asks the user to refresh.
            if (WorkFlowManage.CheckLevel.ToString() != "")
            {
                WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
                // The check-level record is updated before WorkFlowCheckLevelOver, so the
                // approver's data and rights are set read-only first.
                CompleteCheckLevelOprState();				//数据集权限和操作设置为只读 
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
        /// Updates the check-level record for this instance, workflow node and login user; both ids
        /// are converted from the control's strings with StrToInt.
        /// </summary>
        private void CompleteCheckLevelOprState()
        {
            TWOAWorkFlow Bll = new TWOAWorkFlow(LoginSQLConnStr);
            DataTable dt = Bll.OAPublicWork_WorkFlow_CheckLevel_Update(AppGlobal.StrToInt(WorkFlowManage.InstanceInfoId.ToString()), AppGlobal.StrToInt(WorkFlowManage.WorkFlowInfoId.ToString()), LoginUserCode.ToString());
        }
    }
}
