/*
 * Code-behind whose load handler does nothing, so the page renders its declared controls as
 * written in markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace M_Main.TorroTix
{
    public partial class IncidentFreeApplyManage : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
