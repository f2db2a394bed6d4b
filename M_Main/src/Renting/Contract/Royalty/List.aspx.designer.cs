namespace M_Main.Renting.Contract.Royalty
{
    public partial class List
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden DutyDepCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden DutyUserCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContractChangeType;
        protected global::System.Web.UI.HtmlControls.HtmlInputText IsRentOut;
    }
}
