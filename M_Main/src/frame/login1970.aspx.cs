/*
 * Copies the corpid request value into a hidden input, and redirects corporation 1829 to
 * Login1829.aspx with that CorpID; any other value, or none, renders this page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace M_Main.frame
{
    public partial class login1970 : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["corpid"] != null)
            {
                CorpId.Value = Request["corpid"].ToString();
                if (CorpId.Value == "1829")
                {
                    Response.Redirect("Login1829.aspx?CorpID=1829");
                }
            }
        }
    }
}
