namespace M_Main.Questionnaire
{
    public partial class QuestionnairePublishInFo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden IncidentID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiAnswer;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hioperation;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hioperationtype;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QPID;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QPTitle;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiQPType;
        protected global::System.Web.UI.HtmlControls.HtmlSelect QPType;
        protected global::System.Web.UI.HtmlControls.HtmlSelect QuestionType;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CustTypeName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CustTypeID;
        protected global::System.Web.UI.HtmlControls.HtmlInputText UnitType;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QPSlanguage;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QPElanguage;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QPStarTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiQPStarTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QPEndTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiQPEndTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiQPMaxQuestionNum;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QPMaxQuestionNum;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiQPQuestionNum;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QPQuestionNum;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiQPStandardScore;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QPStandardScore;
        protected global::System.Web.UI.HtmlControls.HtmlSelect IsPublish;
        protected global::System.Web.UI.HtmlControls.HtmlInputText PublishMan;
        protected global::System.Web.UI.HtmlControls.HtmlInputText publishTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hipublishTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Remarks;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton btnSave;
    }
}
