/*
 * Code-behind for a page whose server side only declares its controls: original contract id,
 * customer id, charge user name and an auditing selector. Its Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace M_Main.RentalNew
{
    public class ContractChangeNew : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected HtmlInputHidden OriginalContID;
        protected HtmlInputHidden CustID;
        protected HtmlInputText ChargeUserName;
        protected HtmlSelect IsAuditing;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
