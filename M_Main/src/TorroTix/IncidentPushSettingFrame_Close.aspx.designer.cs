namespace M_Main.TorroTix
{
    public partial class IncidentPushSetting_Close
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm FrmForm;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden AllData;
    }
}
