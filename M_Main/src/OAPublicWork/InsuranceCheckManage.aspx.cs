/*
 * Runs one web page for drafting, viewing and approving a personnel approval record that moves
 * through a workflow whose instance type code is "0012". On first load, Page_Load fills the
 * drop-down lists and configures the WorkFlow user control. It then either starts a new draft or
 * loads the saved record named by the InfoId query value, and sets which buttons and
 * document-editing mode apply. Each button handler hides all action buttons, calls one workflow
 * step on WorkFlowManage, saves the workflow, and sends the browser elsewhere by a startup script.
 * Attachments are loaded into the shared AppOAGlobal table, which SaveFileAdjunct later writes
 * back for the current instance.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Transactions;
using System.Data.SqlClient;

using BusinessRule;

using DBComTables.OAPublicWork;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services;
using Newtonsoft.Json;
using System.Data.SqlTypes;
using Common;
using KernelDev;

namespace M_Main.OAPublicWork
{
    /// <summary>
    /// Code-behind for the approval page. Controls are declared as protected fields so the page
    /// markup binds to them, and handlers are attached in InitializeComponent.
    /// </summary>
    public class InsuranceCheckManage : Libraries.BasePage
    {
        /// <summary>
        /// Lists the workflow handling records for the current instance; filled by
        /// BindRecordSource.
        /// </summary>
        protected Repeater WorkFlowRecord;
        /// <summary>
        /// Shows a fixed notice when BindRecordSource finds no handling records.
        /// </summary>
        protected Label TempMsg;
        /// <summary>
        /// Receives the string returned by the print component in BtnIsPrint_ServerClick, for use
        /// by the client page.
        /// </summary>
        protected HtmlInputHidden PrintParms;
        /// <summary>
        /// Holds the flow sort id of a loaded record; SaveInfo parses it back into
        /// Tb_WorkFlow_FlowSort_InfoId.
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
        protected HtmlInputText Title;
        protected HtmlTextArea InfoContent;
        protected HtmlTableRow Tr1;
        protected HtmlGenericControl FileList;
        protected HtmlInputButton BtUpFileAdjunct;
        protected HtmlInputText AgentUserCode;
        protected HtmlInputText HandleDate;
        protected HtmlInputText TxtDealResult;
        /// <summary>
        /// Workflow control that most of this page depends on. ConnSql, InstanceTypeCode,
        /// LoginUserCode and InstanceId are assigned before WorkFlowInit, whose results drive
        /// ButtonVisible.
        /// </summary>
        protected M_Main.UserControl.WorkFlow WorkFlowManage;
        protected HtmlInputButton BtnCompleteCheckLevel;
        protected HtmlSelect BeforeClassRole;
        protected HtmlSelect AfterClassRole;
        protected HtmlInputButton Button1;
        protected HtmlInputButton BtnDealInfo;
        protected HtmlInputText LeaveDays;
        protected HtmlInputText StartDate;
        protected HtmlInputText EndDate;
        protected HtmlSelect NatureList;
        /// <summary>
        /// Document editor control. Its TxtOprType is chosen in Page_Load, and its TxtFileName
        /// carries the record's DocumentUrl in both directions.
        /// </summary>
        protected M_Main.UserControl.WebOffice WebOfficeManage;
        protected HtmlSelect HandleType;
        protected HtmlInputText BeforeDepart;
        protected HtmlInputText AfterDepart;
        protected HtmlInputText BeforeSalary;
        protected HtmlInputText AfterSalary;
        protected HtmlSelect Reward;
        protected HtmlSelect Punishment;
        protected HtmlSelect WorkOvertime;
        protected HtmlInputText UseDepart;
        protected HtmlInputText WorkStartDate;

        /// <summary>
        /// Runs only through the Load subscription made in InitializeComponent. All setup is inside
        /// the not-postback branch, so button postbacks rely on the workflow control and form
        /// fields keeping their state between requests.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // 字典加载
                BindDictionary();

                // 加载班别
                LoadClassRole();

                // These three settings must precede both BindRecordSource and WorkFlowInit,
                // because both calls read them.
                WorkFlowManage.ConnSql = this.LoginSQLConnStr;
                WorkFlowManage.InstanceTypeCode = "0012";
                WorkFlowManage.LoginUserCode = this.LoginUserCode;

                // No InfoId in the query string means a new draft; SaveInfo makes the same test to
                // choose between insert and update.
                if (Request["InfoId"] == null)
                {
                    // "-1" is the instance id for a record that has not been saved yet. SaveInfo
                    // replaces it with the saved record's InfoId.
                    WorkFlowManage.InstanceId = "-1";
                    // 最初起草时登陆的人就是审批的发起人
                    WorkFlowManage.StartUserCode = this.LoginUserCode.ToString();
                    // Only new drafts get a start date here; an existing record takes
                    // WorkStartDate from its stored row in LoadInfo.
                    WorkStartDate.Value = DateTime.Now.ToString();
                    LoadData();
                }
                else
                {
                    // The existing record's id becomes the workflow instance id, so record,
                    // workflow history and attachments all share one key.
                    WorkFlowManage.InstanceId = Request["InfoId"].ToString();
                    //绑定流程办理过程记录
                    WorkFlowManage.BindRecordSource();

                    // LoadInfo also sets InstanceTitle and StartUserCode on the workflow control
                    // before WorkFlowInit runs.
                    LoadInfo();
                }

                // 初始化工作流程设置按钮
                WorkFlowManage.WorkFlowInit();

                // 根据工作流程初始化的结果，对页面上的按钮做可见性和可操作性设置
                ButtonVisible();

                // 如果是批阅传阅，则转阅办理后的文件不允许修改
                if (WorkFlowManage.CheckMethod == "1")
                    WebOfficeManage.TxtOprType = "2";

                // The TxtOprType checks run in sequence, so when several match, the last one wins.
                // For example, with CheckMethod "1" and WorkFlowIsComplete "2", the mode ends as
                // "1", not "2".
                if (WorkFlowManage.IsOpr == "0")
                    WebOfficeManage.TxtOprType = "1";

                // A check level that is open and of type "2" makes the document editable again,
                // overriding an earlier "1".
                if (WorkFlowManage.CheckLevelIsOpr == "1" && WorkFlowManage.CheckLevelType == "2")//修改
                    WebOfficeManage.TxtOprType = "2";

                if (WorkFlowManage.FlowSort == "0")
                    WebOfficeManage.TxtOprType = "3";

                // Checked last, so a WorkFlowIsComplete value of "2" forces mode "1" whatever the
                // earlier checks chose.
                if (WorkFlowManage.WorkFlowIsComplete == "2")
                    WebOfficeManage.TxtOprType = "1";

                //修改审批人信息
                if (Session["InsuranceCheckAssert"] != null)
                {
                    // InsuranceCheckAssert is a one-time session flag. Only the value "1" grants
                    // admin control plus the print and return buttons, and this runs after
                    // ButtonVisible, so it can override that method's choices.
                    if (Session["InsuranceCheckAssert"].ToString() != "1")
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
                    // Resetting the flag to "0" means the admin view lasts for this load only; the
                    // next page that wants it must set the flag again.
                    Session["InsuranceCheckAssert"] = "0";
                }
                else
                {
                    btnRemind.Visible = false;
                    btnJump.Visible = false;
                }
                // Same one-time pattern for the print button. A value of "1" shows it even when
                // ButtonVisible hid it, and the flag is reset afterwards.
                if (Session["InsuranceCheckPrint"] != null)
                {
                    if (Session["InsuranceCheckPrint"].ToString() == "1") BtnIsPrint.Visible = true;
                    Session["InsuranceCheckPrint"] = "0";
                }

                // Runs after InstanceId is final, so the repeater and the attachment list both use
                // the same instance id.
                BindRecordSource();
                // 文件附件
                this.LoadFileAdjunct();
            }
        }
        /// <summary>
        /// 绑定下拉列表
        /// </summary>
        private void BindDictionary()
        {
            // An empty extra filter, so each lookup is narrowed only by its DictionarySort value.
            string SqlWhere = "";
            DBComTables.Sys.TbDictionarySort TbDictionarySort = new DBComTables.Sys.TbDictionarySort();
            TbDictionarySort.SQLEx = SqlWhere;
            // One filter object is reused for all four lookups. SQLEx and DictionarySort are set
            // again before each call, so each query uses only its own sort key.
            TbDictionarySort.DictionarySort = "AskForLeaveNature";
            DataTable DtDictionarySort = new VelneRo(LoginSQLConnStr).Dictionary_Sort_Base_Filter(ref TbDictionarySort);
            BindDrpList(NatureList, DtDictionarySort, "DictionaryName", "DictionaryCode", " ", "");

            TbDictionarySort.SQLEx = SqlWhere;
            TbDictionarySort.DictionarySort = "Reward";
            DtDictionarySort = new VelneRo(LoginSQLConnStr).Dictionary_Sort_Base_Filter(ref TbDictionarySort);
            BindDrpList(Reward, DtDictionarySort, "DictionaryName", "DictionaryCode", " ", "");

            TbDictionarySort.SQLEx = SqlWhere;
            TbDictionarySort.DictionarySort = "Punishment";
            DtDictionarySort = new VelneRo(LoginSQLConnStr).Dictionary_Sort_Base_Filter(ref TbDictionarySort);
            BindDrpList(Punishment, DtDictionarySort, "DictionaryName", "DictionaryCode", " ", "");

            TbDictionarySort.SQLEx = SqlWhere;
            TbDictionarySort.DictionarySort = "WorkOvertime";
            DtDictionarySort = new VelneRo(LoginSQLConnStr).Dictionary_Sort_Base_Filter(ref TbDictionarySort);
            BindDrpList(WorkOvertime, DtDictionarySort, "DictionaryName", "DictionaryCode", " ", "");
        }

        /// <summary>
        /// 加载班别
        /// </summary>
        private void LoadClassRole()
        {
            // Fetches the class role names once and binds the same table to both the before and
            // after lists.
            DBComTables.Personnel.TbPersonnelClassRoleName tbm = new DBComTables.Personnel.TbPersonnelClassRoleName();
            tbm.SQLEx = "";
            DataTable dt = new VelneRo(LoginSQLConnStr).Personnel_ClassRoleName_Filter(ref tbm);
            BindDrpList(BeforeClassRole, dt, "DictionaryName", "DictionaryCode", "", "");
            // The blank entry at index 0 lets a record with no class role show an empty choice;
            // LoadInfo assigns stored values by value against these items.
            BeforeClassRole.Items.Insert(0, new ListItem("", ""));

            BindDrpList(AfterClassRole, dt, "DictionaryName", "DictionaryCode", "", "");
            AfterClassRole.Items.Insert(0, new ListItem("", ""));
        }

        /// <summary>
        /// 加载附件列表
        /// </summary>
        private void LoadFileAdjunct()
        {
            // The fetched table is stored in the shared AppOAGlobal slot, and SaveFileAdjunct
            // later reads it back as the attachment list for this instance.
            DataTable dtFileAdjunct = new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_FilesAdjunct_GetFilter(WorkFlowManage.InstanceId.ToString(), WorkFlowManage.InstanceTypeCode);
            AppOAGlobal.Tb_OAPublicWork_FilesAdjunct = dtFileAdjunct;
            foreach (DataRow drFileAdjunct in dtFileAdjunct.Rows)
            {
                // Only rows whose IsCanDown equals "是" get a download link. Every row gets the
                // read-only viewer link, so a non-downloadable file is still readable.
                if (drFileAdjunct["IsCanDown"].ToString() == "是")//是否允许下载
                {
                    // Each row adds an HTML fragment to FileList; names and paths are HTML-encoded
                    // before they go into attributes and text.
                    FileList.InnerHtml += "<a href='OAPublicWorkDownLoadFile.aspx?FileName=" + HttpUtility.HtmlAttributeEncode(drFileAdjunct["AdjunctName"].ToString()) + "&AdjunctFile=" + HttpUtility.HtmlAttributeEncode(drFileAdjunct["FilPath"].ToString()) + "'><font color='#000000'>" + HttpUtility.HtmlEncode(drFileAdjunct["AdjunctName"].ToString()) + "</a> <a target='_blank' href='../OAWebOffice/ReadWebOffice.aspx?FileName=" + HttpUtility.HtmlAttributeEncode(drFileAdjunct["FilPath"].ToString()) + "&oprType=1'>[阅读]</a></font>&nbsp;&nbsp;";
                }
                else
                {
                    FileList.InnerHtml += "<font color='#000000'>" + HttpUtility.HtmlEncode(drFileAdjunct["AdjunctName"].ToString()) + " <a target='_blank' href='../OAWebOffice/ReadWebOffice.aspx?FileName=" + HttpUtility.HtmlAttributeEncode(drFileAdjunct["FilPath"].ToString()) + "&oprType=1'>[阅读]</a></font>&nbsp;&nbsp;";
                }
            }
        }

        /// <summary>
        /// 绑定办理流程
        /// </summary>
        public void BindRecordSource()
        {
            // Fetches handling records by instance id and type code. For a new draft the instance
            // id is still "-1" at this point.
            DataTable RecordSource = new TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_GetWorkFlowNodeRecord_Filter(AppGlobal.StrToInt(WorkFlowManage.InstanceId), WorkFlowManage.InstanceTypeCode);

            WorkFlowRecord.DataSource = RecordSource.DefaultView;
            WorkFlowRecord.DataBind();

            // With zero rows the repeater renders nothing, so a fixed text is shown instead.
            if (RecordSource.Rows.Count < 1)
            {
                TempMsg.Text = "尚没有审批信息";
            }
        }

        /// <summary>
        /// 保存附件
        /// </summary>
        private void SaveFileAdjunct()
        {
            // Reads the table that LoadFileAdjunct stored, so it must run after an earlier load
            // filled it.
            DataTable dtFileAdjunct = AppOAGlobal.Tb_OAPublicWork_FilesAdjunct;
            // All stored attachments for this instance are deleted first and then every row in the
            // table is inserted again, so the table is the complete list after saving.
            new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_FilesAdjunct_DeleteFilter(WorkFlowManage.InstanceId.ToString(), WorkFlowManage.InstanceTypeCode);
            foreach (DataRow drFileAdjunct in dtFileAdjunct.Rows)
            {
                DBComTables.OAPublicWork.TbOAPublicWorkFilesAdjunct TbFileAdjunct = new DBComTables.OAPublicWork.TbOAPublicWorkFilesAdjunct();

                TbFileAdjunct.DictionaryCode = WorkFlowManage.InstanceTypeCode;
                // InstanceId must already hold the saved record's id. BtnSaveStartWorkFlow calls
                // SaveInfo first for this reason.
                TbFileAdjunct.InstanceId = AppGlobal.StrToInt(WorkFlowManage.InstanceId);
                TbFileAdjunct.AdjunctName = drFileAdjunct["AdjunctName"].ToString();
                // Every attachment row is stamped with the workflow's starting user, not with the
                // current user.
                TbFileAdjunct.UserFilesCode = WorkFlowManage.StartUserCode.ToString();
                TbFileAdjunct.FilPath = drFileAdjunct["FilPath"].ToString();
                TbFileAdjunct.FileSize = drFileAdjunct["FileSize"].ToString();
                TbFileAdjunct.FileExName = drFileAdjunct["FileExName"].ToString();
                TbFileAdjunct.IsCanDown = drFileAdjunct["IsCanDown"].ToString();
                new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_FilesAdjunct_Insert(ref TbFileAdjunct);
            }
        }

        /// <summary>
        /// 根据系统设置及申请人自己的权限对办理按钮进行控制
        /// 只显示申请人自己可以操作的按钮
        /// </summary>
        private void ButtonVisible()
        {
            // Each button is shown only when its matching workflow flag is exactly "1"; any other
            // value, including empty, hides it.
            BtnReadOver.Visible = (WorkFlowManage.BtnReadOver == "1") ? true : false;
            BtnReturnPrevious.Visible = (WorkFlowManage.BtnReturnPrevious == "1") ? true : false;
            BtnCheckNoPass.Visible = (WorkFlowManage.BtnCheckNoPass == "1") ? true : false;
            BtnCheckPass.Visible = (WorkFlowManage.BtnCheckPass == "1") ? true : false;
            BtnIsPrint.Visible = (WorkFlowManage.BtnIsPrint == "1") ? true : false;
            if (WorkFlowManage.BtnSaveStartWorkFlow == "1")
            {
                BtnSaveStartWorkFlow.Visible = true;
            }
            else { BtnSaveStartWorkFlow.Visible = false; }
        }

        /// <summary>
        /// 加载最初的页面时，重新根据参数赋值到页面上相应字段
        /// </summary>
        private void LoadData()
        {
            // A new draft shows the logged-in user as the applicant, in the "[department][name]"
            // form built by GetUserName.
            UserName.Value = GetUserName(this.LoginUserCode);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlQuote(string Value)
        {
            // Doubles every single quote and turns null into an empty string; the callers then
            // wrap the result in quotes inside an SQL filter fragment.
            return (Value == null) ? "" : Value.Replace("'", "''");
        }

        /// <summary>
        /// 返回用户信息
        /// </summary>
        /// <param name="UserCode">人员编号</param>
        /// <returns></returns>
        public string GetUserName(string UserCode)
        {
            // Looks up the user by code and formats the result as "[department][user name]", with
            // the department name taken from GetUserDepart. If no user row matches, it returns a
            // fixed text instead.
            DBComTables.Sys.TbSysUser TbUser = new DBComTables.Sys.TbSysUser();
            TbUser.SQLEx = " AND UserCode='" + SqlQuote(UserCode) + "'";
            DataTable DtUser = new VelneRo(LoginSQLConnStr).Sys_User_Base_Filter(ref TbUser);
            if (DtUser.Rows.Count > 0)
            {
                return "[" + GetUserDepart(DtUser.Rows[0]["DepCode"].ToString()) + "][" + DtUser.Rows[0]["UserName"].ToString() + "]";
            }
            else return "没有此用户";
        }

        /// <summary>
        /// 返回单位部门信息
        /// </summary>
        /// <param name="DepCode">部门代码</param>
        /// <returns></returns>
        public string GetUserDepart(string DepCode)
        {
            // Returns the first matching department name, or a fixed text when no row matches.
            DBComTables.Sys.TbSysDepartment TbDep = new DBComTables.Sys.TbSysDepartment();
            TbDep.SQLEx = " AND DepCode='" + SqlQuote(DepCode) + "'";
            DataTable DtDep = new VelneRo(LoginSQLConnStr).Sys_Department_Base_Filter(ref TbDep);
            if (DtDep.Rows.Count > 0)
            {
                return DtDep.Rows[0]["DepName"].ToString();
            }
            else return "没有此部门";
        }

        /// <summary>
        /// 返回流程类别名称
        /// </summary>
        /// <param name="InfoId">流程类别编号</param>
        /// <returns></returns>
        public string GetFlowSortName(int InfoId)
        {
            // Besides returning the flow sort name, this sets WorkFlowManage.WorkFlowIsUpdate from
            // the same row. Because LoadInfo calls it, that flag is set before WorkFlowInit.
            DBComTables.OAWorkFlow.TbWorkFlowFlowSort TbFlowSort = new DBComTables.OAWorkFlow.TbWorkFlowFlowSort();
            // InfoId is an int, so it is appended to the filter without quoting.
            TbFlowSort.SQLEx = " AND InfoId=" + InfoId.ToString();
            DataTable DtFlowSort = new TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_FlowSort_Base_Filter(ref TbFlowSort);
            if (DtFlowSort.Rows.Count > 0)
            {
                WorkFlowManage.WorkFlowIsUpdate = DtFlowSort.Rows[0]["IsUpdate"].ToString();
                return DtFlowSort.Rows[0]["FlowSortName"].ToString();
            }
            else return "没有此用户";
        }

        /// <summary>
        /// 发文分发
        /// </summary>
        private void DocumentDistribution()
        {
            //由目标数据加载页面
            LoadInfo();
            // Fills a document-list record from the page fields that LoadInfo has just refreshed,
            // using the fixed type code "0012" and fixed category texts.
            DBComTables.OAPublicWork.TbOAPublicWorkFileDocumentlist TbDoc = new DBComTables.OAPublicWork.TbOAPublicWorkFileDocumentlist();
            TbDoc.WorkFlowTypeName = "0012";
            TbDoc.StartUserName = UserName.Value.ToString();
            TbDoc.FName = Title.Value.ToString();
            TbDoc.FileCode = "";
            TbDoc.SendCompany = "";
            TbDoc.DraftUserName = UserName.Value.ToString();
            TbDoc.DraftDate = HandleDate.Value.ToString();
            TbDoc.ThemeWord = Title.Value.ToString();
            TbDoc.ThemeDate = DateTime.Now.ToShortDateString();
            TbDoc.FileSecretary = "";
            TbDoc.Urgency = "";
            TbDoc.ComeFileType = "人事审批";
            TbDoc.TwoFileType = WorkFlowType.Value.ToString();
            TbDoc.FileTypeName = "人事";
            TbDoc.FilePageSize = 0;
            TbDoc.ResponsibilityUserName = "";
            TbDoc.RetentionDate = "";
            TbDoc.ReceCompany = "";
            TbDoc.FileRemark = "";
            // Joins title, content, handling target and handling date into one HTML summary,
            // separated by line breaks.
            TbDoc.FileComRemark = "标题：" + Title.Value.ToString() + "<br>办理内容：" + InfoContent.Value.ToString() + "<br>办理对象：" + AgentUserCode.Value.ToString() + "<br>办理日期：" + HandleDate.Value.ToString();
            TbDoc.FileCheckInfo = "";
            TbDoc.FileAddress = "";
            TbDoc.IsRead = 0;
            TbDoc.IsDelete = 0;
            TbDoc.FileAddress = FileList.InnerHtml.ToString();
            // FileAddress is assigned three times; only this last value, the attachment HTML plus
            // a link to the approval document, remains.
            TbDoc.FileAddress = FileList.InnerHtml.ToString() + " <a href='/Hm/M_main/OAUpLoadFile/" + WebOfficeManage.TxtFileName.ToString() + "'>审批文件</a>";
        }

        /// <summary>
        /// 加载记录
        /// </summary>
        private void LoadInfo()
        {
            // StrToInt turns InstanceId into a number before it goes into the filter, so the
            // filter gets a numeric value rather than raw text.
            DBComTables.OAPublicWork.TbOAPublicWorkInsuranceCheck TbInfo = new DBComTables.OAPublicWork.TbOAPublicWorkInsuranceCheck();
            TbInfo.SQLEx = " AND InfoID=" + AppGlobal.StrToInt(WorkFlowManage.InstanceId.ToString()).ToString();
            DataTable DtInfo = new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_InsuranceCheck_Filter(ref TbInfo);
            if (DtInfo.Rows.Count > 0)
            {
                DataRow drInfo = DtInfo.Rows[0];
                // Resolving the flow sort name also sets WorkFlowIsUpdate as a side effect; see
                // GetFlowSortName.
                WorkFlowType.Value = GetFlowSortName(AppGlobal.StrToInt(drInfo["Tb_WorkFlow_FlowSort_InfoId"].ToString()));
                WorkFlowTypeId.Value = drInfo["Tb_WorkFlow_FlowSort_InfoId"].ToString();
                UserName.Value = GetUserName(drInfo["UserCode"].ToString());
                Title.Value = drInfo["Title"].ToString();
                InfoContent.Value = drInfo["HandleContent"].ToString();
                AgentUserCode.Value = drInfo["AgentUserCode"].ToString();
                BeforeClassRole.Value = drInfo["BeforeClassRole"].ToString();
                AfterClassRole.Value = drInfo["AfterClassRole"].ToString();
                NatureList.Value = drInfo["NatureList"].ToString();
                LeaveDays.Value = drInfo["LeaveDays"].ToString();
                StartDate.Value = drInfo["StartDate"].ToString();
                EndDate.Value = drInfo["EndDate"].ToString();
                HandleType.Value = drInfo["HandleType"].ToString();
                BeforeDepart.Value = drInfo["BeforeDepart"].ToString();
                AfterDepart.Value = drInfo["AfterDepart"].ToString();
                BeforeSalary.Value = drInfo["BeforeSalary"].ToString();
                AfterSalary.Value = drInfo["AfterSalary"].ToString();
                // An empty HandleDate is left untouched. Otherwise it is parsed and cut to the
                // short date form, so a stored time of day is dropped.
                if (drInfo["HandleDate"].ToString() != "")
                {
                    HandleDate.Value = Convert.ToDateTime(drInfo["HandleDate"].ToString()).ToShortDateString();
                }
                WorkFlowManage.InstanceTitle = Title.Value.ToString();
                // The record's own UserCode becomes the workflow's starting user; SaveFileAdjunct
                // stamps this value on attachments.
                WorkFlowManage.StartUserCode = drInfo["UserCode"].ToString();
                WebOfficeManage.TxtFileName = drInfo["DocumentUrl"].ToString();
                Reward.Value = drInfo["Reward"].ToString();
                Punishment.Value = drInfo["Punishment"].ToString();
                WorkOvertime.Value = drInfo["WorkOvertime"].ToString();
                WorkStartDate.Value = drInfo["WorkStartDate"].ToString();
                UseDepart.Value = drInfo["UseDepart"].ToString();
            }
            else
            {
                // When no row matches, the page alerts and steps the browser back; the fields keep
                // whatever values they had.
                this.Page.ClientScript.RegisterStartupScript(this.GetType(), "RScript", "<script>window.alert('该记录不存在,已删除');window.history.back();</script>");
            }
            DtInfo.Dispose();
        }

        /// <summary>
        /// 用户信息保存
        /// </summary>
        private void SaveInfo()
        {
            DBComTables.OAPublicWork.TbOAPublicWorkInsuranceCheck TbInfo = new DBComTables.OAPublicWork.TbOAPublicWorkInsuranceCheck();
            
            // The current login user is written as UserCode on both insert and update.
            TbInfo.UserCode = this.LoginUserCode.ToString();
            TbInfo.Tb_WorkFlow_FlowSort_InfoId = AppGlobal.StrToInt(WorkFlowTypeId.Value.ToString());
            TbInfo.Title = Title.Value.ToString();
            TbInfo.HandleContent = InfoContent.Value.ToString();
            TbInfo.HandleDate = HandleDate.Value.ToString();
            TbInfo.AgentUserCode = AgentUserCode.Value.ToString();
            TbInfo.DocumentUrl = WebOfficeManage.TxtFileName.ToString();
            // When the editor has no file name, the URL comes from the cache entry keyed by
            // TxtBuildFileName. That entry is removed afterwards in every case, so a second save
            // cannot reuse it.
            if (WebOfficeManage.TxtFileName.ToString() == "")
            {
                TbInfo.DocumentUrl = CacheManager.GetStr(WebOfficeManage.TxtBuildFileName.ToString());
            }
            CacheManager.Remove(WebOfficeManage.TxtBuildFileName.ToString());

            TbInfo.BeforeClassRole = BeforeClassRole.Value.ToString();
            TbInfo.AfterClassRole = AfterClassRole.Value.ToString();
            TbInfo.NatureList = NatureList.Value.ToString();
            TbInfo.LeaveDays = LeaveDays.Value.ToString();
            TbInfo.StartDate = StartDate.Value.ToString();
            TbInfo.EndDate = EndDate.Value.ToString();
            TbInfo.HandleType = HandleType.Value;
            TbInfo.BeforeDepart = BeforeDepart.Value;
            TbInfo.AfterDepart = AfterDepart.Value;
            TbInfo.BeforeSalary = BeforeSalary.Value;
            TbInfo.AfterSalary = AfterSalary.Value;
            TbInfo.Reward = Reward.Value.ToString();
            TbInfo.Punishment = Punishment.Value.ToString();
            TbInfo.WorkOvertime = WorkOvertime.Value.ToString();
            TbInfo.UseDepart = UseDepart.Value.ToString();

            // The same InfoId query test as in Page_Load decides between insert and update, so the
            // page URL rather than the form marks a record as new.
            if (Request["InfoId"] == null)
            {
                new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_InsuranceCheck_Insert(ref TbInfo);
                WriteLog(LoginUserName.ToString() + "新增人事审批" + Title.Value.ToString(), "", "");
            }
            else
            {
                TbInfo.InfoId = AppGlobal.StrToInt(Request["InfoId"].ToString());
                new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_InsuranceCheck_Update(ref TbInfo);
                WriteLog(LoginUserName.ToString() + "修改人事审批" + Title.Value.ToString(), "", "");
            }

            // After the insert or update call, the record's InfoId becomes the workflow instance
            // id; SaveWorkFlow and SaveFileAdjunct both rely on it.
            WorkFlowManage.InstanceId = TbInfo.InfoId.ToString();

            //保存审批流信息
            WorkFlowManage.SaveWorkFlow();
        }

        /// <summary>
        /// Read-over step. The record is reloaded when one exists, the document list entry is
        /// rebuilt, the entered handling result is recorded, and the workflow is saved before the
        /// redirect.
        /// </summary>
        private void BtnReadOver_ServerClick(object sender, EventArgs e)
        {
            // Every handler hides all action buttons first, so the page rendered after the click
            // offers no further action while the redirect script runs.
            BtnHide();

            if (Request["InfoId"] != null) LoadInfo();

            //发文分发
            this.DocumentDistribution();

            WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
            WorkFlowManage.WorkFlowReadOver();
            WorkFlowManage.SaveWorkFlow();

            PageRegisUrl();
        }

        /// <summary>
        /// The order matters: SaveInfo sets the real instance id, attachments are then saved under
        /// that id, and the workflow starts last.
        /// </summary>
        private void BtnSaveStartWorkFlow_ServerClick(object sender, EventArgs e)
        {
            BtnHide();

            this.SaveInfo();
            this.SaveFileAdjunct();
            this.DocumentDistribution();
            WorkFlowManage.StartWorkFlow();

            PageRegisUrl();
        }

        private void BtnReturnPrevious_ServerClick(object sender, EventArgs e)
        {
            BtnHide();

            // DealResult must be set before the workflow step so the step can record the handler's
            // comment.
            WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
            WorkFlowManage.WorkFlowReturnBack();
            WorkFlowManage.SaveWorkFlow();

            // Runs after SaveWorkFlow to reset the flow record state for this instance and type.
            new TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_WorkFlow_FlowRecordStateInit(AppGlobal.StrToInt(WorkFlowManage.InstanceId), WorkFlowManage.InstanceTypeCode.ToString());//恢复状态

            PageRegisUrl();
        }

        private void BtnCheckNoPass_ServerClick(object sender, EventArgs e)
        {
            BtnHide();
            WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
            WorkFlowManage.WorkFlowNoPassCheck();
            WorkFlowManage.SaveWorkFlow();

            PageRegisUrl();
        }

        /// <summary>
        /// Like the read-over path, the document list entry is rebuilt before the pass step is
        /// recorded.
        /// </summary>
        private void BtnCheckPass_ServerClick(object sender, EventArgs e)
        {
            BtnHide();

            //发文分发
            this.DocumentDistribution();

            WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
            WorkFlowManage.WorkFlowPassCheck();
            WorkFlowManage.SaveWorkFlow();

            PageRegisUrl();
        }

        /// <summary>
        /// Builds print data on demand. The record is reloaded, then each handling record becomes
        /// one line of "user date content" for the report.
        /// </summary>
        private void BtnIsPrint_ServerClick(object sender, EventArgs e)
        {
            this.LoadInfo();
            DataTable RecordSource = new TWOAWorkFlow(LoginSQLConnStr).OAWorkFlow_GetWorkFlowNodeRecord_Filter(AppGlobal.StrToInt(WorkFlowManage.InstanceId), WorkFlowManage.InstanceTypeCode);


            ReportSuper.AppPrint AppPrinter = new ReportSuper.AppPrint();//声明打印控件
            AppPrinter.UserName = this.LoginUserName;
            AppPrinter.UserCode = this.LoginUserCode;

            AppPrinter.ApplicationPath = Server.MapPath(Request.ApplicationPath);

            StringBuilder StrRecord = new StringBuilder();
            for (int i = 0; i < RecordSource.Rows.Count; i++)
            {
                StrRecord.AppendLine(RecordSource.Rows[i]["RecordUserName"].ToString() + " " + RecordSource.Rows[i]["WorkDate"].ToString() + " " + RecordSource.Rows[i]["RecordContent"].ToString());
            }


            // SetCell writes each field into the print template at the row and column given, with
            // a leading space on every value.
            AppPrinter.SetCell(4, 3, " " + WorkFlowType.Value.ToString());
            AppPrinter.SetCell(5, 3, " " + UserName.Value.ToString());
            AppPrinter.SetCell(6, 3, " " + Title.Value.ToString());
            AppPrinter.SetCell(7, 3, " " + InfoContent.Value.ToString());
            AppPrinter.SetCell(8, 3, " " + AgentUserCode.Value.ToString());
            AppPrinter.SetCell(9, 3, " " + BeforeDepart.Value.ToString());
            AppPrinter.SetCell(9, 9, " " + AfterDepart.Value.ToString());
            AppPrinter.SetCell(10, 3, " " + BeforeClassRole.Value.ToString());
            AppPrinter.SetCell(10, 9, " " + AfterClassRole.Value.ToString());
            AppPrinter.SetCell(11, 3, " " + BeforeSalary.Value.ToString());
            AppPrinter.SetCell(11, 9, " " + AfterSalary.Value.ToString());
            AppPrinter.SetCell(12, 13, " " + LeaveDays.Value.ToString());
            AppPrinter.SetCell(13, 3, " " + StartDate.Value.ToString());
            AppPrinter.SetCell(13, 9, " " + EndDate.Value.ToString());
            AppPrinter.SetCell(14, 3, " " + HandleDate.Value.ToString());


            AppPrinter.SetCell(17, 2, " " + StrRecord.ToString());
            // The print component takes a one-row table whose Rowdata column holds the same record
            // text that was written into the template.
            DataTable DataSource = new DataTable();
            DataSource.Columns.Add("Rowdata", typeof(String));
            DataSource.Columns.Add("CommandData", typeof(String));
            DataRow Dr = DataSource.NewRow();
            Dr["Rowdata"] = StrRecord.ToString();
            Dr["CommandData"] = "";
            DataSource.Rows.Add(Dr);
            DataSource.AcceptChanges();

            PrintParms.Value = AppPrinter.PrintRow(ref DataSource, AppGlobal.StrToInt(LoginCommID), "公共办公人事审批");
            RecordSource.Dispose();
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent runs before base.OnInit, so button handlers and the Load handler are
        /// attached before load and postback events fire.
        /// </summary>
        protected override void OnInit(EventArgs e)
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
        /// Remind and jump return to InsuranceCheckAssert.aspx, not to the page named by From.
        /// </summary>
        private void btnRemind_ServerClick(object sender, System.EventArgs e)
        {
            BtnHide();
            WorkFlowManage.WorkFlowNoticeNowUser();
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "RScript", "<script>window.location.href='InsuranceCheckAssert.aspx';</script>");
        }

        private void btnJump_ServerClick(object sender, System.EventArgs e)
        {
            BtnHide();
            WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
            WorkFlowManage.WorkFlowJumpNext();
            WorkFlowManage.SaveWorkFlow();
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "RScript", "<script>window.location.href='InsuranceCheckAssert.aspx';</script>");
        }

        /// <summary>
        /// Hides every action button, including btnReturn and BtnDealInfo, which no other code in
        /// this class shows.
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
        //页面跳转
        private void PageRegisUrl()
        {
            // SelValue defaults to "1" and From defaults to the browse page. For example, From
            // "InsuranceCheckBrowse.aspx" with SelValue "2" gives
            // "InsuranceCheckBrowse.aspx?SelValue=2".
            string SelValue = (Request["SelValue"]==null)? "1" : Request["SelValue"].ToString();
            string From = (Request["From"] == null) ? "InsuranceCheckBrowse.aspx" : Request["From"].ToString();
            // A From value that fails IsLocalUrl is replaced with the browse page, so the redirect
            // only goes to relative paths.
            if (!IsLocalUrl(From)) From = "InsuranceCheckBrowse.aspx";
            // SelValue is URL-encoded, then the whole target is JavaScript-string encoded, because
            // it is placed inside a quoted script literal.
            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "RScript", "<script>window.location.href='" + HttpUtility.JavaScriptStringEncode(From + "?SelValue=" + HttpUtility.UrlEncode(SelValue)) + "';</script>");
        }

        private static bool IsLocalUrl(string Url)
        {
            if (string.IsNullOrEmpty(Url) || Url.Any(c => char.IsControl(c) || char.IsWhiteSpace(c))) return false;
            if (Url.StartsWith("//") || Url.StartsWith("/\\") || Url.StartsWith("\\")) return false;
            Uri Parsed;
            // Rejecting every colon also blocks scheme prefixes that Uri.TryCreate might not treat
            // as absolute.
            return !Uri.TryCreate(Url, UriKind.Absolute, out Parsed) && Url.IndexOf(':') < 0;
        }

        //按钮批转事件
        private void BtnCompleteCheckLevel_ServerClick(object sender, EventArgs e)
        {
            BtnHide();
            // An empty CheckLevel means the check-level step cannot run, so the user gets an alert
            // and no workflow change is made.
            if (WorkFlowManage.CheckLevel.ToString() != "")
            {
                WorkFlowManage.DealResult = TxtDealResult.Value.ToString();
                //批转所必需的操作
                CompleteCheckLevelOprState();
                //批转过程处理
                WorkFlowManage.WorkFlowCheckLevelOver();
                WorkFlowManage.SaveWorkFlow();
                PageRegisUrl();
            }
            else { this.Page.ClientScript.RegisterStartupScript(this.GetType(), "PZScript", "<script>alert('批转加载出错,请刷新页面');</script>"); }
        }


        //批转完成操作
        private void CompleteCheckLevelOprState()
        {
            // Updates the check-level row for this instance, workflow node and current user; it
            // must run before WorkFlowCheckLevelOver. The returned table is not read.
            DataTable Temp = new TWOAWorkFlow(LoginSQLConnStr).OAPublicWork_WorkFlow_CheckLevel_Update(AppGlobal.StrToInt(WorkFlowManage.InstanceInfoId.ToString()), AppGlobal.StrToInt(WorkFlowManage.WorkFlowInfoId.ToString()), this.LoginUserCode.ToString());
        }

        public InsuranceCheckManage()
        {
        }
    }
}
