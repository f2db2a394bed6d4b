/*
 * Page class whose load handler tests for a first request but does nothing either way; it declares
 * only its form control beyond Libraries.BasePage.
 */
using Aspose.Cells;
using BusinessRule;
using Comm;
using DBComTables.Sys;
using M_Main;
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace M_Main.UFLJTH_NCVoucher
{
    public class FENLEREX_NCConfigSetCustFilesBrowse : Libraries.BasePage
    {
        protected HtmlForm frmForm;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
            }

        }
    }
}
