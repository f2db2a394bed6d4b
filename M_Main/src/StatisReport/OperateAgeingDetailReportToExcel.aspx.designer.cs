namespace M_Main.StatisReport
{
    public partial class OperateAgeingDetailReportToExcel
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
