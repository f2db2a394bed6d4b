namespace M_Main.Questionnaire
{
    public partial class QuestionnairePublishBrower
    {
        protected global::System.Web.UI.HtmlControls.HtmlSelect QuestionaireType;
    }
}
