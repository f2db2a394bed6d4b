/*
 * Code-behind for the department browse page. It declares only the form, and its Page_Load runs no
 * code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace M_Main.UFJDYVoucher
{
    public class Mid_BD_DepartmentBrowse : Libraries.BasePage
    {
        protected HtmlForm frmForm;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
