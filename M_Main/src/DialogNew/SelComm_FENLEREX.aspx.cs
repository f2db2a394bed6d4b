/*
 * Copies the IsCheck request value into the hidden isCheck field for the dialog's script. This
 * runs on every request, postbacks included, so a request carrying IsCheck overwrites the field
 * each time.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace M_Main.DialogNew
{
    public class SelComm_FENLEREX : System.Web.UI.Page
    {
        protected HtmlInputHidden hiCommID;
        protected HtmlInputHidden hiOrganCode;
        protected HtmlInputHidden isCheck;

        protected HtmlInputHidden isCommID;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["IsCheck"] != null)
            {
                isCheck.Value = Request["IsCheck"].ToString();
            }
        }
    }
}
