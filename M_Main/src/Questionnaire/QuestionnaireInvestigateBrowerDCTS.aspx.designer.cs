namespace M_Main.Questionnaire
{
    public partial class QuestionnaireInvestigateBrowerDCTS
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm CorpIncidentTypeBrowse;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiSelInvesigateType;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CommIDs;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hCommID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiCommNames;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea CommNames;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CloseTimeStart;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CloseTimeEnd;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QITTimeStart;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QITTimEnd;
    }
}
