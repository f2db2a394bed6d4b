namespace M_Main.Supervision
{
    public partial class TaskReport_CheckType
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmForm;
    }
}
