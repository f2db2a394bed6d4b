namespace M_Main.InformationManage
{
    public partial class ConfiguratioFileManage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden FilePath;
    }
}
