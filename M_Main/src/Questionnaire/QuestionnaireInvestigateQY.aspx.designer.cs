namespace M_Main.Questionnaire
{
    public partial class QuestionnaireInvestigateQY
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiSelInvesigateType;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CommIDs;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hCommID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiCommNames;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea CommNames;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContractTimeStart;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContractTimeEnd;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QITTimeStart;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QITTimEnd;
    }
}
