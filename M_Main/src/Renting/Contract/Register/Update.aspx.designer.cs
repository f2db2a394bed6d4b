namespace M_Main.Renting.Contract.Register
{
    public partial class Update
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText SignUpTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputText SignUpAddress;
        protected global::System.Web.UI.HtmlControls.HtmlInputText UpdateUserName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden UpdateUserId;
        protected global::System.Web.UI.HtmlControls.HtmlInputText UpdateTime;
    }
}
