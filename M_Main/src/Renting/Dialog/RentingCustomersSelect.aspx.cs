/*
 * Declares the CustTypeID hidden input and three numbered groups of CustName, RoomSigns and
 * MobilePhone text inputs. The empty load handler assigns none of them, so any values they hold
 * come from the rendered page or a postback.
 */
namespace M_Main.Renting.Dialog
{
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public class RentingCustomersSelect : System.Web.UI.Page
    {
        protected HtmlInputHidden CustTypeID;
        protected HtmlInputText CustName2;
        protected HtmlInputText RoomSigns2;
        protected HtmlInputText MobilePhone2;
        protected HtmlInputText CustName3;
        protected HtmlInputText RoomSigns3;
        protected HtmlInputText MobilePhone3;
        protected HtmlInputText CustName4;
        protected HtmlInputText RoomSigns4;
        protected HtmlInputText MobilePhone4;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
