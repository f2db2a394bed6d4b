namespace M_Main.SysNew
{
    public partial class EmployeeCardPunchList_Excel
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
