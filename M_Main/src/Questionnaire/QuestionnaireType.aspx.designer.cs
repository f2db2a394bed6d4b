namespace M_Main.Questionnaire
{
    public partial class QuestionnaireType
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText SNum;
    }
}
