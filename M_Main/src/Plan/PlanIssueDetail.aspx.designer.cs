namespace M_Main.Plan
{
    public partial class PlanIssueDetail
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden IssueId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden OpType;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden StorageId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CommId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden ActualStartTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden ActualEndTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden PlanCycleName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden PlanMonthHid;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden StartPerson;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Checker;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden SearchResult;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden AddResult;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden UpdateResult;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden DelResult;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Ture_Purchase_UpdatePrice;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Ture_Purchase_Check_UpdatePrice;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden False_Purchase_UpdatePrice;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden False_Purchase_Check_UpdatePrice;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden GridData;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden BussId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden AuditStatus;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit btnRemind;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit btnJump;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit BtnDealInfo;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit BtnCompleteCheckLevel;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit BtnReadOver;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit BtnCheckNoPass;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit BtnReturnPrevious;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit BtnCheckPass;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit BtnSaveStartWorkFlow;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit BtnSave;
        protected global::System.Web.UI.HtmlControls.HtmlSelect PlanCycle;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden PlanCycleID;
        protected global::System.Web.UI.HtmlControls.HtmlInputText PlanYear;
        protected global::System.Web.UI.HtmlControls.HtmlSelect PlanMonth;
        protected global::System.Web.UI.HtmlControls.HtmlInputText PlanTheme;
        protected global::System.Web.UI.HtmlControls.HtmlInputText SelUserName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden SelUserCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Memo;
        protected global::M_Main.UserControl.BussListWorkFlow WorkFlowManage;
        protected global::M_Main.UserControl.BussApproved CheckLevelInfo;
    }
}
