namespace M_Main.TorroTix
{
    public partial class IncidentPushSetting_Audit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm FrmForm;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden AllData;
    }
}
