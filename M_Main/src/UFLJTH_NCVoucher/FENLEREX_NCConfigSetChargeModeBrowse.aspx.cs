/*
 * Page class with an empty load handler; on the server it only declares its form control and takes
 * everything else from Libraries.BasePage.
 */
using Aspose.Cells;
using BusinessRule;
using Comm;
using M_Main;
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace M_Main.UFLJTH_NCVoucher
{
    public class FENLEREX_NCConfigSetChargeModeBrowse : Libraries.BasePage
    {
        protected HtmlForm frmForm;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        
    }
}
