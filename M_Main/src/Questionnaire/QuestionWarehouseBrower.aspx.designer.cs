namespace M_Main.Questionnaire
{
    public partial class QuestionWarehouseBrower
    {
        protected global::System.Web.UI.HtmlControls.HtmlSelect QuestionType;
    }
}
