namespace M_Main.InformationManage
{
    public partial class SetImg
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputFile btnFile;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton btnFileUp;
    }
}
