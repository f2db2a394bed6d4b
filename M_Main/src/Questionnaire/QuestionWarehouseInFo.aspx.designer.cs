namespace M_Main.Questionnaire
{
    public partial class QuestionWarehouseInFo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden IncidentID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiAnswer;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiQTIDs;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden QuestionID;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QWCode;
        protected global::System.Web.UI.HtmlControls.HtmlSelect QuestionType;
        protected global::System.Web.UI.HtmlControls.HtmlInputText QuestionName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText StandardScore;
        protected global::System.Web.UI.HtmlControls.HtmlSelect QTIDs;
        protected global::System.Web.UI.HtmlControls.HtmlSelect IsStopUsing;
        protected global::System.Web.UI.HtmlControls.HtmlInputText point;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton btnSave;
    }
}
