namespace M_Main.Questionnaire
{
    public partial class QuestionnaireInvestigateStaticMXNewDetail
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CommIDs;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QPTitle;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden MobilePhone;
    }
}
