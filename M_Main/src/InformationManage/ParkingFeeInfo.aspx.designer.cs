namespace M_Main.InformationManage
{
    public partial class ParkingFeeInfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CommIds;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CertificateName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText IssueDate;
    }
}
