using System;
using System.Web;
using System.Web.UI;

namespace M_Main.frame.SelvaToAPP
{
    public partial class H5KanBan_8_More : System.Web.UI.Page
    {
        /// <summary>
        /// Empty handler: this class adds no server-side logic to the page.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
