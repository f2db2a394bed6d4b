/*
 * On the first request, copies ContractRoomIDs from the request into a hidden field when present.
 * It also pre-fills the check-in user name, user code and today's date in yyyy-MM-dd form from the
 * login session.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace M_Main.Renting.Contract.Handle
{
    public partial class RoomCheckIn : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(Request["ContractRoomIDs"]))
                {
                    ContractRoomIDs.Value = Request["ContractRoomIDs"].ToString();
                }

                CheckInUserName.Value = LoginUserName;
                CheckInUserCode.Value = LoginUserCode;
                CheckInTime.Value = System.DateTime.Now.ToString("yyyy-MM-dd");
            }
        }
    }
}
