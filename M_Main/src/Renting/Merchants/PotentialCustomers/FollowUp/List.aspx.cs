/*
 * Code-behind for a follow-up list page that declares hidden inputs for two filter sets and does
 * nothing on load, so their values come only from the markup and the posted form.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace M_Main.Renting.Merchants.PotentialCustomers.FollowUp
{
    public class List : System.Web.UI.Page
    {
        protected HtmlInputHidden CustTypeID;
        protected HtmlInputHidden TradeStateID;
        protected HtmlInputHidden FollowUpStageID;

        protected HtmlInputHidden CustTypeID2;
        protected HtmlInputHidden FollowUpStageID2;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
