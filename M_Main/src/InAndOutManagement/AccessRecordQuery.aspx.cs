/*
 * Code-behind for a query page that, on every request, copies the signed-in user's role codes and
 * user code into hidden fields.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Libraries;

namespace M_Main.InAndOutManagement
{
    public partial class AccessRecordQuery : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            LoginRoleCode.Value = new BasePage().LoginRoles;
            LoginUserCode.Value = new BasePage().LoginUserCode;
        }
    }
}
