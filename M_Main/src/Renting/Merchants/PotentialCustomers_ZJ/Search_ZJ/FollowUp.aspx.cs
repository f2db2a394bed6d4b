/*
 * Code-behind for a follow-up search page that declares five numbered groups of filter inputs,
 * each with its own customer type and distributor level. The empty load handler leaves every value
 * to the markup and the posted form.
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

    public class FollowUp : System.Web.UI.Page
    {
        /// <summary>
        /// The suffix keeps each group's element ids apart; group 1 also carries a follow-up stage
        /// id.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden CustTypeID1;
        protected System.Web.UI.HtmlControls.HtmlInputText DistributorLevel_ZJ1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden FollowUpStageID1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CustTypeID2;
        protected System.Web.UI.HtmlControls.HtmlInputText DistributorLevel_ZJ2;
        /// <summary>
        /// Groups 2, 3 and 5 add Year and Month inputs, which are never prefilled here, unlike the
        /// monthly follow-up forms that default to the previous month.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputText Year2;
        protected System.Web.UI.HtmlControls.HtmlInputText Month2;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CustTypeID3;
        protected System.Web.UI.HtmlControls.HtmlInputText DistributorLevel_ZJ3;
        protected System.Web.UI.HtmlControls.HtmlInputText Year3;
        protected System.Web.UI.HtmlControls.HtmlInputText Month3;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CustTypeID4;
        protected System.Web.UI.HtmlControls.HtmlInputText DistributorLevel_ZJ4;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CustTypeID5;
        protected System.Web.UI.HtmlControls.HtmlInputText DistributorLevel_ZJ5;
        protected System.Web.UI.HtmlControls.HtmlInputText Year5;
        protected System.Web.UI.HtmlControls.HtmlInputText Month5;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
