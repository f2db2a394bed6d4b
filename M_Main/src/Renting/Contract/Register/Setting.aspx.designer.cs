namespace M_Main.Renting.Contract.Register
{
    public partial class Setting
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText CustName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CustID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden RoomIDs;
        protected global::System.Web.UI.HtmlControls.HtmlInputText BeginDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText EndDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText DueDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ChargeCalculationName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden ChargeCalculation;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CalculationMethodName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CalculationMethod;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContPeriod;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContPrice;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ChargeNumber;
        protected global::System.Web.UI.HtmlControls.HtmlInputText GuaranteeAmount;
        protected global::System.Web.UI.HtmlControls.HtmlInputText BusinessRoyaltyRatio;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContractDelinAmountStandard;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContractDelinBeginDay;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContractDelinBeginMonth;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContractDelinBeginMonth1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden RoomResult;
    }
}
