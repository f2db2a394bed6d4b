/*
 * Code-behind for an organisation registration list page that declares filter inputs for customer
 * type, distributor level, brand, agent level, main car type and main address. The load handler is
 * empty, so the values come from the markup and the posted form.
 */
namespace M_Main.Renting.Merchants.PotentialCustomers_ZJ.OrganRegister_ZJ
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
        protected System.Web.UI.HtmlControls.HtmlInputText DistributorLevel_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputHidden BusinessBrand_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputHidden BrandAgentLevel_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputHidden MainCarType_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputHidden MainBussinessAddress_ZJ;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
