namespace M_Main.Renting.Contract.Handle
{
    public partial class FeesTramsfer
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm LeaseRoomTransFee;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden LeaseRoomID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden CustID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden RoomID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden MasterID;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden FeesIDs;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden PrecIDs;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden LimitCount;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden SearchResult;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden SearchResult2;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden AllData;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl CustName;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl MasterName;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl RoomSign;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl ChargeTime;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton btnSave;
        protected global::System.Web.UI.HtmlControls.HtmlInputButton btnReturn;
        protected global::System.Web.UI.WebControls.DropDownList FeesYearMonth;
    }
}
