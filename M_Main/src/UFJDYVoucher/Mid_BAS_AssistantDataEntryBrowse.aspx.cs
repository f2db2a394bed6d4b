/*
 * Code-behind for the assistant data browse page. It declares only the form and the FType
 * drop-down, and its Page_Load runs no code.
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
    public class Mid_BAS_AssistantDataEntryBrowse : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        protected HtmlSelect FType;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
       
    }
}
