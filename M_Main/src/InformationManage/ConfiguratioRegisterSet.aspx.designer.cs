namespace M_Main.InformationManage
{
    public partial class ConfiguratioRegisterSet
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmForm;
    }
}
