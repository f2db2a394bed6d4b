namespace M_Main.Renting.Programming.TreatyPlaning
{
    public partial class Edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm mainForm;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden BussId;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden OpType;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden ID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden AuditStatus;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden SearchResult;
        protected global::System.Web.UI.HtmlControls.HtmlInputText TreatyPlaningType;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContractPeriod;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContractPeriodDay;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden ChargeCalculation;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CalculationMethod;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ChargeStandard;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ChargeUnit;
        protected global::System.Web.UI.HtmlControls.HtmlInputText GuaranteeAmount;
        protected global::System.Web.UI.HtmlControls.HtmlInputText GuaranteeAmountCollectionWay;
        protected global::System.Web.UI.HtmlControls.HtmlInputText BusinessRoyaltyRatio;
        protected global::System.Web.UI.HtmlControls.HtmlInputText BusinessRoyaltyRaiseAmount;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ChargingMode;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContPeriod;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RentCostItemName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden RentCostItemID;
        protected global::System.Web.UI.HtmlControls.HtmlInputText DepositCostItemName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden DepositCostItemID;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContractDepositPrice;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContractDelinAmountStandard;
        protected global::System.Web.UI.HtmlControls.HtmlInputText DiscountDays;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContractDelinBeginDay;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContractDelinBeginMonth;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContractDelinBeginMonth1;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HidRoomResult;
        protected global::M_Main.UserControl.BussListWorkFlow WorkFlowManage;
        protected global::M_Main.UserControl.BussApproved CheckLevelInfo;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit BtnReadOver;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit BtnCheckNoPass;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit btnJump;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit BtnReturnPrevious;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit BtnCheckPass;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit BtnSaveStartWorkFlow;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit BtnSave;
    }
}
