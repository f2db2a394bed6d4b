namespace M_Main.TorroTix
{
    public partial class IncidentPublicApplyManageDetail
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden UserCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiOPType;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden IID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden IncidentID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden BussId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden State;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CommID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden RoomSign;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden BigReasonName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden BigReasonCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden SmallReasonName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden SmalReasonCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden FeesRoleCodes;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden FeesRoleCodes_Order;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CoordinateNum;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit BtnCheckNoPass;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit BtnCheckPass;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit BtnSaveStartWorkFlow;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CommName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText IncidentNum;
        protected global::System.Web.UI.HtmlControls.HtmlInputText UserName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText WorkStartDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Title;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea DelayReason;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RatedWorkHourNumber;
    }
}
