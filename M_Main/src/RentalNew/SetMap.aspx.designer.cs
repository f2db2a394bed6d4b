namespace M_Main.RentalNew
{
    public partial class SetMap
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiCommID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Title;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiRoomids;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hiCoordinates;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden hipoints;
    }
}
