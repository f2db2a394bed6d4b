namespace M_Main.Supervision
{
    public partial class TaskScoreReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmForm;
    }
}
