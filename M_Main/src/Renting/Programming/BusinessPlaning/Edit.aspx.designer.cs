namespace M_Main.Renting.Programming.BusinessPlaning
{
    public partial class Edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText AssessmentYear;
        protected global::System.Web.UI.HtmlControls.HtmlInputText TreatyPlaningTypeCount;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RoomCount;
        protected global::System.Web.UI.HtmlControls.HtmlInputText BuildAreaCount;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden AssessmentCostItemIDs;
        protected global::System.Web.UI.HtmlControls.HtmlInputText GuaranteedIncomeTotal;
        protected global::System.Web.UI.HtmlControls.HtmlInputText TargetIncomeTotal;
    }
}
