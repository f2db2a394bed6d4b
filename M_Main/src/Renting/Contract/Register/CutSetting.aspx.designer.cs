namespace M_Main.Renting.Contract.Register
{
    public partial class CutSetting
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText OldBeginDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText OldEndDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText OldDueDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText OldContPrice;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CutNumbers;
        protected global::System.Web.UI.HtmlControls.HtmlInputText BeginDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText EndDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText DueDate;
        protected global::System.Web.UI.HtmlControls.HtmlInputText ContPrice;
    }
}
