namespace M_Main.Questionnaire
{
    public partial class QuestionnaireInvestigateStaticMX
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CommIDs;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QPTitle;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea CommNames;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CustName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText MobilePhone;
    }
}
