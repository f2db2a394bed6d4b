/*
 * Code-behind with an empty load handler; its only server control is the IID hidden field.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace M_Main.RenovationNew
{
    public partial class RenoNoAuditRoleDetail : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
