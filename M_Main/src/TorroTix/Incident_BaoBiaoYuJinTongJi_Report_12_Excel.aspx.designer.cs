namespace M_Main.TorroTix
{
    public partial class Incident_BaoBiaoYuJinTongJi_Report_12_Excel
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
