namespace M_Main.InformationManage
{
    public partial class ConfiguratioImg
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden sleepTime;
        protected global::System.Web.UI.HtmlControls.HtmlImage QrImages;
    }
}
