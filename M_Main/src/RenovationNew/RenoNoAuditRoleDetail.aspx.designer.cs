namespace M_Main.RenovationNew
{
    public partial class RenoNoAuditRoleDetail
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden IID;
    }
}
