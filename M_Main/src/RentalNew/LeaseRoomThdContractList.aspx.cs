/*
 * Copies the CustID query-string value, when present, into a hidden field so the page's client
 * side can read it; otherwise the field stays empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace M_Main.RentalNew
{
    public class LeaseRoomThdContractList : System.Web.UI.Page
    {
        protected HtmlInputHidden CustID;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["CustID"] != null)
            {
                this.CustID.Value = Request["CustID"].ToString();
            }

        }
    }
}
