namespace M_Main.Questionnaire
{
    public partial class QuestionnaireInvestigateStatic
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CommIDs;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea CommNames;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QPStarTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QPEndTime;
    }
}
