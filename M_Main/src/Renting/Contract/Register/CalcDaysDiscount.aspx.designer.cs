namespace M_Main.Renting.Contract.Register
{
    public partial class CalcDaysDiscount
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden ContractID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden DiscountDays;
        protected global::System.Web.UI.HtmlControls.HtmlSelect CostItem;
    }
}
