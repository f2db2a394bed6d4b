namespace M_Main.InformationManage
{
    public partial class ConfiguratioRegisterSetAdd
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden IID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden OPDetail;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiOPType;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden RegisterSetIID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Type;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Name;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea Describe;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton BtnSave;
    }
}
