/*
 * Declares the form of a receiver browse page; its Page_Load does no server-side work.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace M_Main.UFLJTH_NCVoucher
{
    public class FENLEREX_NCReceiverBrowse : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
    }
}
