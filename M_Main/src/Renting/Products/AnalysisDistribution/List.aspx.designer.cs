namespace M_Main.Renting.Products.AnalysisDistribution
{
    public partial class List
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText RenoAttribute;
        protected global::System.Web.UI.HtmlControls.HtmlInputText PropertyCategory;
        protected global::System.Web.UI.HtmlControls.HtmlInputText PropertyFinelinesName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden PropertyFinelinesID;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RentAndSellType;
        protected global::System.Web.UI.HtmlControls.HtmlInputText BusinessFormName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden BusinessFormID;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RentQuoteStart;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RentQuoteEnd;
    }
}
