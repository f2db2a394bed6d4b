/*
 * Code-behind whose Page_Load does nothing, so the page's hidden and text inputs get no server-set
 * values on load or postback.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace M_Main.Renting.Contract.Register
{
    public partial class List : System.Web.UI.Page
    {
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }
    }
}
