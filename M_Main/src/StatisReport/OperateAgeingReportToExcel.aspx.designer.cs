namespace M_Main.StatisReport
{
    public partial class OperateAgeingReportToExcel
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
