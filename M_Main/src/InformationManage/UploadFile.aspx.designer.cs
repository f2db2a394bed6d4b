namespace M_Main.InformationManage
{
    public partial class UploadFile
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
