namespace M_Main.InformationManage
{
    public partial class ConfiguratioRight
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CostID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CommID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden OrganCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CostCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CorpCostID;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CompanyName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CustomerName;
        protected global::System.Web.UI.HtmlControls.HtmlSelect DepartmentName;
        protected global::System.Web.UI.HtmlControls.HtmlSelect Title;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RegistrationTimeBegin;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RegistrationTimeEnd;
        protected global::System.Web.UI.HtmlControls.HtmlSelect OnlineState;
    }
}
