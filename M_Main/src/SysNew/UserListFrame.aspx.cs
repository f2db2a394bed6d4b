/*
 * Code-behind with an empty load handler, so the page's markup is served unchanged.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using ELBELIA.DBUtility;

namespace M_Main.SysNew
{
    public partial class UserListFrame : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
