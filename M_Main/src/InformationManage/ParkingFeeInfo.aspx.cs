/*
 * On the first request, sets the community id from the commId request value, or from the login's
 * community when that value is absent or empty.
 */
using System;
using Libraries;


namespace M_Main.InformationManage
{
    public partial class ParkingFeeInfo : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request["commId"] != null && Request["commId"] != "")
                {
                    CommIds.Value = Request["commId"];
                }
                else
                {
                    CommIds.Value = LoginCommID.ToString();
                }
            }
        }
    }
}
