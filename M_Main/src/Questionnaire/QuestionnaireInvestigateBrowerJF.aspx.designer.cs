namespace M_Main.Questionnaire
{
    public partial class QuestionnaireInvestigateBrowerJF
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiSelInvesigateType;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CommIDs;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hCommID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiCommNames;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea CommNames;
        protected global::System.Web.UI.HtmlControls.HtmlInputText JFTimeStart;
        protected global::System.Web.UI.HtmlControls.HtmlInputText JFTimeEnd;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QITTimeStart;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QITTimEnd;
    }
}
