/*
 * On the first request, copies ContractRoomIDs from the request into a hidden field when present.
 * It also pre-fills the rent-out user name, user code and today's date in yyyy-MM-dd form, and
 * leaves the reason input unset.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace M_Main.Renting.Contract.Handle
{
    public partial class RoomRentOut : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request["ContractRoomIDs"]))
                {
                    ContractRoomIDs.Value = Request["ContractRoomIDs"].ToString();
                }

                RentOutUserName.Value = LoginUserName;
                RentOutUserCode.Value = LoginUserCode;
                RentOutTime.Value = System.DateTime.Now.ToString("yyyy-MM-dd");
            }
        }
    }
}
