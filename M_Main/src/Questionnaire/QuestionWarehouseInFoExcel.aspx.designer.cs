namespace M_Main.Questionnaire
{
    public partial class QuestionWarehouseInFoExcel
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
