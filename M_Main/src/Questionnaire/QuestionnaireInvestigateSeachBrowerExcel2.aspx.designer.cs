namespace M_Main.Questionnaire
{
    public partial class QuestionnaireInvestigateSeachBrowerExcel2
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
