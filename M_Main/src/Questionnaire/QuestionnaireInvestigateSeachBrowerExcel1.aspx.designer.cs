namespace M_Main.Questionnaire
{
    public partial class QuestionnaireInvestigateSeachBrowerExcel1
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
