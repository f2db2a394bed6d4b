using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace M_Main.HouseNew
{
    public partial class RoomQRPrint : System.Web.UI.Page
    {
        /// <summary>
        /// Hidden field posted with the form; this page sets nothing on load.
        /// </summary>
        protected HtmlInputHidden path;
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
