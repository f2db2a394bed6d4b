/*
 * Code-behind for an edit page that only exposes its server form; the load handler is empty, so
 * nothing is set on the server.
 */
namespace M_Main.Renting.Merchants.PotentialCustomers.OrganRegister
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public class Edit : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
