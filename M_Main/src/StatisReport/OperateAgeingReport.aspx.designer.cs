namespace M_Main.StatisReport
{
    public partial class OperateAgeingReport
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hCommID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hBuildSNum;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hYearPeriod;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CommIDs;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea CommNames;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea CostNames;
        protected global::System.Web.UI.HtmlControls.HtmlInputText FeesStartDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText FeesEndDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText FeesCutDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputCheckBox CkIsDetail;
    }
}
