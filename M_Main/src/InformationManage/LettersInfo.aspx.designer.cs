namespace M_Main.InformationManage
{
    public partial class LettersInfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CommIds;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden OrganCode;
        protected global::System.Web.UI.HtmlControls.HtmlSelect LetterType;
        protected global::System.Web.UI.HtmlControls.HtmlInputText LetterMechanism;
        protected global::System.Web.UI.HtmlControls.HtmlInputText LetterCollector;
        protected global::System.Web.UI.HtmlControls.HtmlInputText LetterNo;
        protected global::System.Web.UI.HtmlControls.HtmlInputText LetterTimeBegin;
        protected global::System.Web.UI.HtmlControls.HtmlInputText LetterTimeEnd;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Undertaker;
    }
}
