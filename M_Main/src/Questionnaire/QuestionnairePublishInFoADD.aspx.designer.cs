namespace M_Main.Questionnaire
{
    public partial class QuestionnairePublishInFoADD
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden IncidentID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiAnswer;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden operationtype;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QPID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QTIDs;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hi_StateNames1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hi_StateNames2;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hi_StateNames3;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hi_StateNames4;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hi_StateNames5;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hi_StateNames6;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hi_StateNames7;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hi_StateNames8;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hi_StateNames9;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hi_StateNames10;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QuestionID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QWCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QPQWID;
        protected global::System.Web.UI.HtmlControls.HtmlInputText selQWCode;
        protected global::System.Web.UI.HtmlControls.HtmlSelect QPQWQuestionSelType;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QPQWName;
        protected global::System.Web.UI.HtmlControls.HtmlSelect IsMustAnswer;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QPQWpoint;
        protected global::System.Web.UI.HtmlControls.HtmlSelect QPQWQuestionType;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QPQWNum;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QPQWStandardScore;
        protected global::System.Web.UI.HtmlControls.HtmlInputText StateNames1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText StateNames2;
        protected global::System.Web.UI.HtmlControls.HtmlInputText StateNames3;
        protected global::System.Web.UI.HtmlControls.HtmlInputText StateNames4;
        protected global::System.Web.UI.HtmlControls.HtmlInputText StateNames5;
        protected global::System.Web.UI.HtmlControls.HtmlInputText StateNames6;
        protected global::System.Web.UI.HtmlControls.HtmlInputText StateNames7;
        protected global::System.Web.UI.HtmlControls.HtmlInputText StateNames8;
        protected global::System.Web.UI.HtmlControls.HtmlInputText StateNames9;
        protected global::System.Web.UI.HtmlControls.HtmlInputText StateNames10;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton btnSave;
    }
}
