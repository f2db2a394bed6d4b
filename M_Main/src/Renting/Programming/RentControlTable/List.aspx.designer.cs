namespace M_Main.Renting.Programming.RentControlTable
{
    public partial class List
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText RentRoomState;
    }
}
