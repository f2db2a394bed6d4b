/*
 * Exposes the TreatyPlaningType and RoomIDs hidden inputs and the RoomSign and RoomName text
 * inputs. The empty load handler reads and sets none of them.
 */
namespace M_Main.Renting.Dialog
{
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public class RoomSelectWithTreatyPlaningType : System.Web.UI.Page
    {
        protected HtmlInputHidden TreatyPlaningType;
        protected HtmlInputHidden RoomIDs;
        protected HtmlInputText RoomSign;
        protected HtmlInputText RoomName;

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
