namespace M_Main.InformationManage
{
    public partial class ConfiguratioExcel
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
