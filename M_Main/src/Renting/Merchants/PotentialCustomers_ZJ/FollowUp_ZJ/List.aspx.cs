/*
 * Code-behind for a follow-up list page that declares six groups of filter inputs, one unsuffixed
 * and five numbered 2 to 6. The load handler is empty, so all values come from the markup and the
 * posted form.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace M_Main.Renting.Merchants.PotentialCustomers_ZJ.FollowUp_ZJ
{
    public class List : System.Web.UI.Page
    {
        protected HtmlInputHidden CustTypeID;
        protected HtmlInputText DistributorLevel_ZJ;
        protected HtmlInputHidden BusinessBrand_ZJ;
        protected HtmlInputHidden BrandAgentLevel_ZJ;
        protected HtmlInputHidden MainCarType_ZJ;
        protected HtmlInputHidden MainBussinessAddress_ZJ;
        protected HtmlInputHidden FollowUpStageID;
        protected HtmlInputText IsOnContract_ZJ;

        /// <summary>
        /// Each numbered group repeats the customer-type and DistributorLevel_ZJ inputs with its
        /// own suffix, so the groups carry separate filters without clashing element ids.
        /// </summary>
        protected HtmlInputHidden CustTypeID2;
        protected HtmlInputText DistributorLevel_ZJ2;
        protected HtmlInputHidden FollowUpStageID2;

        protected HtmlInputHidden CustTypeID3;
        protected HtmlInputText DistributorLevel_ZJ3;
        /// <summary>
        /// Groups 3, 4 and 5 add Year and Month inputs; group 6 has only the type and the level.
        /// </summary>
        protected HtmlInputText Year3;
        protected HtmlInputText Month3;

        protected HtmlInputHidden CustTypeID4;
        protected HtmlInputText DistributorLevel_ZJ4;
        protected HtmlInputText Year4;
        protected HtmlInputText Month4;

        protected HtmlInputHidden CustTypeID5;
        protected HtmlInputText DistributorLevel_ZJ5;
        protected HtmlInputText Year5;
        protected HtmlInputText Month5;

        protected HtmlInputHidden CustTypeID6;
        protected HtmlInputText DistributorLevel_ZJ6;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
