namespace M_Main.Questionnaire
{
    public partial class NewShowCode
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QPID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QuestionType;
    }
}
