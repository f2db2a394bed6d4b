namespace M_Main.Renting.Products.Register
{
    public partial class List
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText PropertyCategory;
        protected global::System.Web.UI.HtmlControls.HtmlInputText PropertyFinelinesName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden PropertyFinelinesID;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RentAndSellType;
        protected global::System.Web.UI.HtmlControls.HtmlInputText BusinessFormName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden BusinessFormID;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RentQuote;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Distance;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CustomerOverlapDegree;
    }
}
