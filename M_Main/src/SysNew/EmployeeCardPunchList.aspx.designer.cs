namespace M_Main.SysNew
{
    public partial class EmployeeCardPunchList
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden DepCode;

        protected global::System.Web.UI.HtmlControls.HtmlInputText UserName;

        protected global::System.Web.UI.HtmlControls.HtmlSelect EmployeeStatus;

        protected global::System.Web.UI.HtmlControls.HtmlInputText BegDate;

        protected global::System.Web.UI.HtmlControls.HtmlInputText EndDate;
    }
}
