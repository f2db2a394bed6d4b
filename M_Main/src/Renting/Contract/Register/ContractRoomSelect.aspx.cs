/*
 * Derives straight from Page, not BasePage, and its empty Page_Load adds no server-side work to
 * any request.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace M_Main.Renting.Contract.Register
{
    public class ContractRoomSelect : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
