namespace M_Main.Renting.Contract.Handle
{
    public partial class RoomRentOut
    {
        protected global::System.Web.UI.HtmlControls.HtmlInputText RentOutTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RentOutUserName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden RentOutUserCode;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden ContractRoomIDs;
        protected global::System.Web.UI.HtmlControls.HtmlInputText RentOutReason;
    }
}
