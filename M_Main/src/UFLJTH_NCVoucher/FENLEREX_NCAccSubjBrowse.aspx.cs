/*
 * Browse page for FENLEREX_NCVoucherAccSubj items with no server-side logic; Page_Load is empty,
 * so the server adds nothing beyond the page markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace M_Main.UFLJTH_NCVoucher
{
    /// <summary>
    /// FENLEREX_NCVoucherAccSubj 数据项内容
    /// </summary>
    public partial class FENLEREX_NCAccSubjBrowse : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;

        protected void Page_Load(object sender, System.EventArgs e)
        {

        }
    }
}
