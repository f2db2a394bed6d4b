/*
 * Code-behind for a customer search page that declares filter inputs for type, distributor level,
 * brand, agent level, car type, main address, follow-up stage and contract state. The empty load
 * handler leaves all values to the markup and the posted form.
 */
namespace M_Main.Renting.Merchants.PotentialCustomers_ZJ.Search_ZJ
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public class Customers : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden CustTypeID;
        /// <summary>
        /// DistributorLevel_ZJ and IsOnContract_ZJ are text inputs; the rest are hidden.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputText DistributorLevel_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputHidden BusinessBrand_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputHidden BrandAgentLevel_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputHidden MainCarType_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputHidden MainBussinessAddress_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputHidden FollowUpStageID;
        protected System.Web.UI.HtmlControls.HtmlInputText IsOnContract_ZJ;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
