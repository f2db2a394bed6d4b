namespace M_Main.Renting.Programming.TreatyPlaning
{
    public partial class List
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText ChargeCalculation;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CalculationMethod;
    }
}
