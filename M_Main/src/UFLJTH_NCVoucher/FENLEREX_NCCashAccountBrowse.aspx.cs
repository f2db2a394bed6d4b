/*
 * Code-behind for a browse page that only declares its form and does nothing on load.
 */
using System;
using BusinessRule;
using Comm;

namespace M_Main.UFLJTH_NCVoucher
{
public class FENLEREX_NCCashAccountBrowse : Libraries.BasePage
{
    protected System.Web.UI.HtmlControls.HtmlForm frmForm;
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }
}
}
