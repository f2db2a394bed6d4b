namespace M_Main.Questionnaire
{
    public partial class QuestionnaireInvestigatefrmJF
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden type;
    }
}
