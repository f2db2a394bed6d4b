namespace M_Main.SysNew
{
    public partial class UserListFrame
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden AuditType;
    }
}
