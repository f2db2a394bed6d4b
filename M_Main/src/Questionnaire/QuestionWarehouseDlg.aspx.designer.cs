namespace M_Main.Questionnaire
{
    public partial class QuestionWarehouseDlg
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QTIDs;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Sort;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QPID;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QWCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QuestionName;
        protected global::System.Web.UI.HtmlControls.HtmlSelect QuestionType;
    }
}
