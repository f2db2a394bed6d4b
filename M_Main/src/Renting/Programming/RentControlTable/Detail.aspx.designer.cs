namespace M_Main.Renting.Programming.RentControlTable
{
    public partial class Detail
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText BuildArea;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RentRoomState;
        protected global::System.Web.UI.HtmlControls.HtmlInputText TreatyPlaningType;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContractPeriod;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ChargeCalculationName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CalculationMethodName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ChargeStandard;
        protected global::System.Web.UI.HtmlControls.HtmlInputText GuaranteeAmount;
        protected global::System.Web.UI.HtmlControls.HtmlInputText GuaranteeAmountCollectionWay;
        protected global::System.Web.UI.HtmlControls.HtmlInputText BusinessRoyaltyRatio;
        protected global::System.Web.UI.HtmlControls.HtmlInputText BusinessRoyaltyRaiseAmount;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ChargingMode;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContPeriod;
        protected global::System.Web.UI.HtmlControls.HtmlInputText TenantryCustName;
        protected global::System.Web.UI.HtmlControls.HtmlInputText SigningType;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContractSign;
        protected global::System.Web.UI.HtmlControls.HtmlInputText TenantryConnectpeople;
        protected global::System.Web.UI.HtmlControls.HtmlInputText TenantryConnectTel;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContractBeginTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContractEndTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContractTotalPrice;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContractDepositPrice;
        protected global::System.Web.UI.HtmlControls.HtmlInputText PaidAmount;
        protected global::System.Web.UI.HtmlControls.HtmlInputText DebtsAmount;
    }
}
