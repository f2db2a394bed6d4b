/*
 * Code-behind for a frame page built on the shared BasePage. It declares only its form, and its
 * Page_Load does nothing.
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
    public class LeaseRoomThdContractAuditFrame : Libraries.BasePage
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
