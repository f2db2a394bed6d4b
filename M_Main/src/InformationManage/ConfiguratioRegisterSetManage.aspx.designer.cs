namespace M_Main.InformationManage
{
    public partial class ConfiguratioRegisterSetManage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden RegisterSetIID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden OpType;
    }
}
