/*
 * Code-behind for a page whose Page_Load is empty, so the server side only declares the form
 * control that the markup uses.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessRule;

namespace M_Main.RALLETORVoucher
{
    public class RALLETORBudgetBrowse : Libraries.BasePage
    {
        protected HtmlForm frmForm;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
