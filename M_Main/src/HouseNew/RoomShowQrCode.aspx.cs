using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace M_Main.HouseNew
{
    public partial class RoomShowQrCode : System.Web.UI.Page
    {
        /// <summary>
        /// Its value makes a round trip through the client on every post back.
        /// </summary>
        protected HtmlInputHidden path;
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
