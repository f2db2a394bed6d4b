/*
 * Code-behind for a dialog page whose load handler is empty, so the server adds nothing beyond
 * what the page markup renders.
 */
namespace M_Main.Renting.Dialog
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public class CommSelect : System.Web.UI.Page
    {
        #region Page_Load

        protected void Page_Load(object sender, EventArgs e)
        {

        } 
        #endregion
    }

}
