namespace M_Main.Supervision
{
    public partial class ReportList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmForm;
    }
}
