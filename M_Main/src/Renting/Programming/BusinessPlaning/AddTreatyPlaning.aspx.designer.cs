namespace M_Main.Renting.Programming.BusinessPlaning
{
    public partial class AddTreatyPlaning
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText TreatyPlaningType;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden TreatyPlaningID;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RoomCount;
        protected global::System.Web.UI.HtmlControls.HtmlInputText BuildAreaCount;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ChargeStandard;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ChargeUnit;
        protected global::System.Web.UI.HtmlControls.HtmlInputText GuaranteedIncome;
        protected global::System.Web.UI.HtmlControls.HtmlInputText TargetIncome;
    }
}
