/*
 * Code-behind whose Page_Load is empty, so the server runs no code on load for this settings page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace M_Main.InformationManage
{
    public partial class ConfiguratioRegisterSet : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
