namespace M_Main.Questionnaire
{
    public partial class QuestionWarehouseDlgAll
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm FrmForm;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiCommID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden AllCheck;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QWCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QuestionName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QuestionType;
    }
}
