/*
 * Code-behind for a page whose server part only declares its form and does nothing on load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using BusinessRule;

namespace M_Main.UFJDYVoucher
{
    /// <summary>
    /// UFJDYChargeModeBrowse 的摘要说明
    /// </summary>
    public class UFJDYChargeModeBrowse : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
