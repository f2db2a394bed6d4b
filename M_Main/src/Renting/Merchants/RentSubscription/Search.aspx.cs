/*
 * Declares the same four controls as the list page, duty department and user codes plus audit and
 * formal-signup status, with an empty Page_Load, so the server does nothing with them here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace M_Main.Renting.Merchants.RentSubscription
{
    public class Search : System.Web.UI.Page
    {
        protected HtmlInputHidden DutyDepCode;
        protected HtmlInputHidden DutyUserCode;
        protected HtmlInputText AuditStatus;
        protected HtmlInputText IsFormalSignUp;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
