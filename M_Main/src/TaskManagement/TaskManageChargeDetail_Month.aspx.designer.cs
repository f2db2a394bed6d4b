namespace M_Main.TaskManagement
{
    public partial class TaskManageChargeDetail_Month
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden TaskType;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden TaskUnit;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Title;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden EDate;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CommID;
    }
}
