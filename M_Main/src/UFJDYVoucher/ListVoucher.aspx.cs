/*
 * Code-behind for the voucher list page. On every load, postbacks included, it writes the
 * logged-in corporation ID into the hidden hicorpID field, where the rendered page can read it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessRule;
using Comm;
using Newtonsoft.Json;
using System.Data.SqlClient;

namespace M_Main.UFJDYVoucher
{
    public class ListVoucher : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden hicorpID;
        protected HtmlInputHidden hiRoomSigns;

        protected void Page_Load(object sender, EventArgs e)
        {
            hicorpID.Value =LoginCorpID.ToString();

        }

    }
}
