/*
 * Code-behind for a registration list page that declares hidden customer-type, trade-state and
 * follow-up-stage id inputs. Its load handler is empty, so their values come from the markup and
 * the posted form.
 */
namespace M_Main.Renting.Merchants.PotentialCustomers.Register
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public class List : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden CustTypeID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden TradeStateID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden FollowUpStageID;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
