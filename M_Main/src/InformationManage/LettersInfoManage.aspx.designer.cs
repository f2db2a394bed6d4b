namespace M_Main.InformationManage
{
    public partial class LettersInfoManage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm LettersForm;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CustName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CustID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiCustName;
        protected global::System.Web.UI.HtmlControls.HtmlSelect SelRoomID;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RoomSign;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden RoomID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiRoomSign;
        protected global::System.Web.UI.HtmlControls.HtmlInputText LetterTime;
        protected global::System.Web.UI.HtmlControls.HtmlSelect LetterType;
        protected global::System.Web.UI.HtmlControls.HtmlInputText LetterMechanism;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden LettersID;
        protected global::System.Web.UI.HtmlControls.HtmlInputText SentPeople;
        protected global::System.Web.UI.HtmlControls.HtmlInputText LetterCollector;
        protected global::System.Web.UI.HtmlControls.HtmlInputText LetterAddress;
        protected global::System.Web.UI.HtmlControls.HtmlSelect LetterReason;
        protected global::System.Web.UI.HtmlControls.HtmlInputText LetterNo;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Amounts;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea Contents;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Undertaker;
        protected global::System.Web.UI.HtmlControls.HtmlSelect LetterResult;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton btnSave;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton btnReturn;
    }
}
