/*
 * Code-behind for a report list page that only exposes its server form; the load handler is empty
 * and sets nothing.
 */
namespace M_Main.Renting.Merchants.PotentialCustomers_ZJ.Report_ZJ
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public class List : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
