namespace M_Main.InAndOutManagement
{
    public partial class AccessRecordQuery
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmFrom;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ReleaseTimeBg;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ReleaseTimeEnd;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden LoginRoleCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden LoginUserCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CommId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden OrganCode;
    }
}
