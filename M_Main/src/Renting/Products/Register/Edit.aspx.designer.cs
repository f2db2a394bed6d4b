namespace M_Main.Renting.Products.Register
{
    public partial class Edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText ProductsName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText OwnerUnitName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText BusinessUnitName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText PropertyUnitName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText OpeningTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputText DeliveryTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputText GroundFloors;
        protected global::System.Web.UI.HtmlControls.HtmlInputText UnderFloors;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RoomNumber;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ParkingNumber;
        protected global::System.Web.UI.HtmlControls.HtmlInputText BuildArea;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RenoAttribute;
        protected global::System.Web.UI.HtmlControls.HtmlInputText PropertyCategory;
        protected global::System.Web.UI.HtmlControls.HtmlInputText PropertyFinelinesName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden PropertyFinelinesID;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RentAndSellType;
        protected global::System.Web.UI.HtmlControls.HtmlInputText BusinessFormName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden BusinessFormID;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RentQuote;
        protected global::System.Web.UI.HtmlControls.HtmlInputText PropertyManagementFeeQuote;
        protected global::System.Web.UI.HtmlControls.HtmlInputText HouseholdsNumbers;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RentalRate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText Distance;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CustomerOverlapDegree;
        protected global::System.Web.UI.HtmlControls.HtmlInputText InformationSource;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RefreshTime;
    }
}
