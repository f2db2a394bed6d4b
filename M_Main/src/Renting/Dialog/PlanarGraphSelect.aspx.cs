/*
 * Page class with an empty load handler, so this code performs no work on each request.
 */
namespace M_Main.Renting.Dialog
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Common;

    public class PlanarGraphSelect : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
