namespace M_Main.Questionnaire
{
    public partial class QuestionnaireCommunityBrower
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CommIDs;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hCommID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiCommNames;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea CommNames;
    }
}
