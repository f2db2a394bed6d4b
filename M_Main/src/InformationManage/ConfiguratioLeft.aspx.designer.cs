namespace M_Main.InformationManage
{
    public partial class ConfiguratioLeft
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm DepartmentTree;
    }
}
