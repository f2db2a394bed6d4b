/*
 * Code-behind that declares a hidden CustTypeID and a text input DistributorLevel_ZJ. Its
 * Page_Load is empty, so no server code here reads or writes them.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace M_Main.Renting.Merchants.PotentialCustomers_ZJ.Search_ZJ
{
    public class Assign : System.Web.UI.Page
    {
        protected HtmlInputHidden CustTypeID;
        protected HtmlInputText DistributorLevel_ZJ;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
