/*
 * Exposes the hidden Flag input to server code, but the empty load handler neither reads nor sets
 * it.
 */
namespace M_Main.Renting.Dialog
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    public class MinePotentialCustomerSelect_ZJ : System.Web.UI.Page
    {
        protected HtmlInputHidden Flag;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
