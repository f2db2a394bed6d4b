/*
 * Code-behind for a send page that exposes two text inputs, a customer type name and a customer
 * name; its empty load handler fills neither.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace M_Main.Renting.Merchants.PotentialCustomers_ZJ.OrganRegister_ZJ
{
    public class Send : System.Web.UI.Page
    {
        protected HtmlInputText CustTypeName;
        protected HtmlInputText CustName;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
