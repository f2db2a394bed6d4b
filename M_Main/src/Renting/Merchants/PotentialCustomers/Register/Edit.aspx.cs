/*
 * Code-behind for a customer registration edit form that only declares its inputs. Page_Load is
 * empty, so no field is filled, checked or saved here, and all values come from the markup and the
 * posted form.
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

    public class Edit : System.Web.UI.Page
    {
        /// <summary>
        /// Hidden inputs such as this one, CustID, PaperNameID, TradeStateID and FollowUpUserCode
        /// hold ids that the user does not type, while the text inputs hold visible values.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden CustTypeID;
        protected System.Web.UI.HtmlControls.HtmlInputText UnitType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CustID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PaperNameID;
        protected System.Web.UI.HtmlControls.HtmlInputText PaperCode;
        protected System.Web.UI.HtmlControls.HtmlInputText Address;
        protected System.Web.UI.HtmlControls.HtmlInputText LegalRepr;
        protected System.Web.UI.HtmlControls.HtmlInputText LegalReprTel;
        protected System.Web.UI.HtmlControls.HtmlInputText ConnectPeople;
        protected System.Web.UI.HtmlControls.HtmlInputText ConnectPeopleTel;
        protected System.Web.UI.HtmlControls.HtmlInputText PostCode;
        protected System.Web.UI.HtmlControls.HtmlInputText EMail;
        protected System.Web.UI.HtmlControls.HtmlInputHidden TradeStateID;
        protected System.Web.UI.HtmlControls.HtmlInputText BusinessScope;
        protected System.Web.UI.HtmlControls.HtmlInputText BusinessBrand;
        protected System.Web.UI.HtmlControls.HtmlInputText BusinessLevel;
        protected System.Web.UI.HtmlControls.HtmlInputHidden FollowUpUserCode;
        /// <summary>
        /// The assignment fields are plain text; nothing here fills AssignTime or links
        /// AssignUserName to FollowUpUserCode.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputText AssignUserName;
        protected System.Web.UI.HtmlControls.HtmlInputText AssignTime;
        protected System.Web.UI.HtmlControls.HtmlInputText AssignRemark;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
