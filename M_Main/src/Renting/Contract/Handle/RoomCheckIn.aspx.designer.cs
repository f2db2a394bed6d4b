namespace M_Main.Renting.Contract.Handle
{
    public partial class RoomCheckIn
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText CheckInTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputText CheckInUserName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CheckInUserCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden ContractRoomIDs;
    }
}
