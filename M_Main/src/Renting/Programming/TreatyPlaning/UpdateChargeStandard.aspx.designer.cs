namespace M_Main.Renting.Programming.TreatyPlaning
{
    public partial class UpdateChargeStandard
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText ChargeStandard;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RentCostItemName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden RentCostItemID;
    }
}
