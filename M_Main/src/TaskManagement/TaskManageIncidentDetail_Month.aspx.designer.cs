namespace M_Main.TaskManagement
{
    public partial class TaskManageIncidentDetail_Month
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden TaskUnit;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Title;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden EDate;

        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CommID;
    }
}
