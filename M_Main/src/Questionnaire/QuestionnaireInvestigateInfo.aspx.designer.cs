namespace M_Main.Questionnaire
{
    public partial class QuestionnaireInvestigateInfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QPID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden MobilePhone;
    }
}
