/*
 * Voucher list page whose only server work, on every request including postbacks, is copying
 * LoginCorpID into the hicorpID hidden field of the rendered page.
 */
using System;

namespace M_Main.UFLJTH_NCVoucher
{
    public partial class ListVoucher : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hicorpID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiRoomSigns;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            hicorpID.Value = LoginCorpID.ToString();
        }
    }
}
