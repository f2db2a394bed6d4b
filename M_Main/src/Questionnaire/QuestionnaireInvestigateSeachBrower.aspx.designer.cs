namespace M_Main.Questionnaire
{
    public partial class QuestionnaireInvestigateSeachBrower
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiSelInvesigateType;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CommIDs;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hCommID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiCommNames;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiQITQuestionType;
        protected global::System.Web.UI.HtmlControls.HtmlSelect QuestionaireType;
        protected global::System.Web.UI.HtmlControls.HtmlSelect IsParkCust;
        protected global::System.Web.UI.HtmlControls.HtmlInputText MobilePhone;
    }
}
