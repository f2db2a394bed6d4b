/*
 * Declares frmForm and an empty load handler, so no server logic runs on load.
 */
using System;
namespace M_Main.Renting.Contract.Search
{
    public class List : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
