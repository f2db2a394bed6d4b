namespace M_Main.Renting.Contract.EarlyWarning
{
    public partial class List
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText CommName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CommID;
        protected global::System.Web.UI.HtmlControls.HtmlInputText StartContractEndTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden DutyDepCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden DutyUserCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputText IsRentOut;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CommName3;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CommID3;
        protected global::System.Web.UI.HtmlControls.HtmlInputText StartContractEndTime3;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden DutyDepCode3;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden DutyUserCode3;
        protected global::System.Web.UI.HtmlControls.HtmlInputText IsRentOut3;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidCommID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidCommName;
    }
}
