namespace M_Main.frame
{
    public partial class login1970
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CorpId;
    }
}
