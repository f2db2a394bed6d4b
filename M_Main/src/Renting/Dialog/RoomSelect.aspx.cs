/*
 * Declares the TreatyPlaningID and IsOnTreatyPlaning hidden inputs. The load handler is empty and
 * touches neither of them.
 */
using System;
namespace M_Main.Renting.Dialog
{
    public class RoomSelect : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden TreatyPlaningID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden IsOnTreatyPlaning;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
